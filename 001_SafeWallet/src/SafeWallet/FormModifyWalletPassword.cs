using System;
using System.Windows.Forms;
using SafeWallet.ImportExportWizards;

namespace SafeWallet
{
	/// <summary>
	/// Asks for a new password of an open wallet, typed twice. The dialog closes with OK only
	/// once the password passes the same checks as a new wallet's; the caller then reads
	/// Password.
	/// </summary>
	public class FormModifyWalletPassword : DevExpress.XtraEditors.XtraForm
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label labelTitle;
		private WalletPasswordEntry walletPasswordEntry;
		private DevExpress.XtraEditors.SimpleButton buttonOK;
		private DevExpress.XtraEditors.SimpleButton buttonCancel;

		public string Password { get { return walletPasswordEntry.Password; } }

		public FormModifyWalletPassword(string WalletCaption)
		{
			InitializeComponent();

			labelTitle.Text = "Enter the new password of wallet: " + WalletCaption;
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			if (!WizardsHelperFunctions.VerifyWalletPassword(walletPasswordEntry.Password, walletPasswordEntry.PasswordConfirm, walletPasswordEntry.PasswordStrength))
			{
				walletPasswordEntry.FocusPasswordEntry();
				return;
			}

			DialogResult = DialogResult.OK;
			Close();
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
			this.components = new System.ComponentModel.Container();
			this.labelTitle = new System.Windows.Forms.Label();
			this.walletPasswordEntry = new SafeWallet.WalletPasswordEntry(this.components);
			this.buttonOK = new DevExpress.XtraEditors.SimpleButton();
			this.buttonCancel = new DevExpress.XtraEditors.SimpleButton();
			this.SuspendLayout();
			// 
			// labelTitle
			// 
			this.labelTitle.AutoEllipsis = true;
			this.labelTitle.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelTitle.Location = new System.Drawing.Point(12, 15);
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.Size = new System.Drawing.Size(380, 16);
			this.labelTitle.TabIndex = 0;
			// 
			// walletPasswordEntry
			// 
			this.walletPasswordEntry.Location = new System.Drawing.Point(12, 45);
			this.walletPasswordEntry.Name = "walletPasswordEntry";
			this.walletPasswordEntry.Size = new System.Drawing.Size(380, 92);
			this.walletPasswordEntry.TabIndex = 1;
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(236, 150);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 2;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(317, 150);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 3;
			this.buttonCancel.Text = "Cancel";
			// 
			// FormModifyWalletPassword
			// 
			this.AcceptButton = this.buttonOK;
			this.Appearance.Font = new System.Drawing.Font("Verdana", 8.25F);
			this.Appearance.Options.UseFont = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(404, 185);
			this.Controls.Add(this.labelTitle);
			this.Controls.Add(this.walletPasswordEntry);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.LookAndFeel.SkinName = "Blue";
			this.LookAndFeel.UseDefaultLookAndFeel = false;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormModifyWalletPassword";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Change Wallet Password";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
