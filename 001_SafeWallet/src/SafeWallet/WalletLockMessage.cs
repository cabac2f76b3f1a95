using System;
using System.Windows.Forms;

namespace SafeWallet
{
	/// <summary>
	/// Tells the user that the wallets were locked to the system tray. DoNotShowAgain is the
	/// choice to skip this message next time.
	/// </summary>
	public class WalletLockMessage : DevExpress.XtraEditors.XtraForm
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label labelTitle;
		private System.Windows.Forms.Label labelMessage;
		private System.Windows.Forms.CheckBox checkDoNotShowAgain;
		private DevExpress.XtraEditors.SimpleButton buttonOK;

		public bool DoNotShowAgain { get { return checkDoNotShowAgain.Checked; } }

		public WalletLockMessage()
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
			this.labelTitle.Text = "SafeWallet is locked";
			// 
			// labelMessage
			// 
			this.labelMessage.Location = new System.Drawing.Point(12, 42);
			this.labelMessage.Name = "labelMessage";
			this.labelMessage.Size = new System.Drawing.Size(380, 56);
			this.labelMessage.TabIndex = 1;
			this.labelMessage.Text = "Your wallets were closed and SafeWallet keeps running in the system tray. Double-click the SafeWallet icon in the system tray, or use its Unlock menu item, to open your wallets again.";
			// 
			// checkDoNotShowAgain
			// 
			this.checkDoNotShowAgain.Location = new System.Drawing.Point(12, 108);
			this.checkDoNotShowAgain.Name = "checkDoNotShowAgain";
			this.checkDoNotShowAgain.Size = new System.Drawing.Size(280, 20);
			this.checkDoNotShowAgain.TabIndex = 2;
			this.checkDoNotShowAgain.Text = "Do not show this message again";
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(317, 108);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 3;
			this.buttonOK.Text = "OK";
			// 
			// WalletLockMessage
			// 
			this.AcceptButton = this.buttonOK;
			this.Appearance.Font = new System.Drawing.Font("Verdana", 8.25F);
			this.Appearance.Options.UseFont = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonOK;
			this.ClientSize = new System.Drawing.Size(404, 143);
			this.Controls.Add(this.labelTitle);
			this.Controls.Add(this.labelMessage);
			this.Controls.Add(this.checkDoNotShowAgain);
			this.Controls.Add(this.buttonOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.LookAndFeel.SkinName = "Blue";
			this.LookAndFeel.UseDefaultLookAndFeel = false;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "WalletLockMessage";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "SafeWallet Locked";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
