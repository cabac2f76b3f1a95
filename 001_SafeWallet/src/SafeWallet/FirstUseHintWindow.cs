using System;
using System.Windows.Forms;

namespace SafeWallet
{
	/// <summary>
	/// Shows hints on the first use of the main window. dontDisplayAnymore is the choice to
	/// stop showing it at start.
	/// </summary>
	public class FirstUseHintWindow : DevExpress.XtraEditors.XtraForm
	{
		private System.ComponentModel.IContainer components = null;
		protected System.Windows.Forms.Label labelTitle;
		protected System.Windows.Forms.Label labelMessage;
		protected System.Windows.Forms.CheckBox checkDoNotShowAgain;
		private DevExpress.XtraEditors.SimpleButton buttonOK;

		public bool dontDisplayAnymore { get { return checkDoNotShowAgain.Checked; } }

		public FirstUseHintWindow()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.labelTitle = new System.Windows.Forms.Label();
			this.labelMessage = new System.Windows.Forms.Label();
			this.checkDoNotShowAgain = new System.Windows.Forms.CheckBox();
			this.buttonOK = new DevExpress.XtraEditors.SimpleButton();
			this.SuspendLayout();
			// 
			// labelTitle
			// 
			this.labelTitle.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelTitle.Location = new System.Drawing.Point(12, 15);
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.Size = new System.Drawing.Size(380, 16);
			this.labelTitle.TabIndex = 0;
			this.labelTitle.Text = "Getting started";
			// 
			// labelMessage
			// 
			this.labelMessage.Location = new System.Drawing.Point(12, 42);
			this.labelMessage.Name = "labelMessage";
			this.labelMessage.Size = new System.Drawing.Size(380, 84);
			this.labelMessage.TabIndex = 1;
			this.labelMessage.Text = "The Wallets and Templates buttons at the bottom left switch between your wallets and the card templates. Use the Wallet, Folder and Card buttons of the ribbon to add items, double-click a card or press F2 to edit it, and right-click an item for more commands. Ctrl+F searches your cards and Ctrl+G opens the password generator.";
			// 
			// checkDoNotShowAgain
			// 
			this.checkDoNotShowAgain.Location = new System.Drawing.Point(12, 136);
			this.checkDoNotShowAgain.Name = "checkDoNotShowAgain";
			this.checkDoNotShowAgain.Size = new System.Drawing.Size(280, 20);
			this.checkDoNotShowAgain.TabIndex = 2;
			this.checkDoNotShowAgain.Text = "Do not display this window anymore";
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(317, 136);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 3;
			this.buttonOK.Text = "OK";
			// 
			// FirstUseHintWindow
			// 
			this.AcceptButton = this.buttonOK;
			this.Appearance.Font = new System.Drawing.Font("Verdana", 8.25F);
			this.Appearance.Options.UseFont = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonOK;
			this.ClientSize = new System.Drawing.Size(404, 171);
			this.Controls.Add(this.labelTitle);
			this.Controls.Add(this.labelMessage);
			this.Controls.Add(this.checkDoNotShowAgain);
			this.Controls.Add(this.buttonOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.LookAndFeel.SkinName = "Blue";
			this.LookAndFeel.UseDefaultLookAndFeel = false;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FirstUseHintWindow";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "SafeWallet Hints";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
