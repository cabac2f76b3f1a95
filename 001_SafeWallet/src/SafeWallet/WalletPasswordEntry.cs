using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace SafeWallet
{
	/// <summary>
	/// Password and confirmation boxes for a new wallet password, with a meter that shows the
	/// strength of the typed password (0 to 100). The owner checks the entries, for example with
	/// WizardsHelperFunctions.VerifyWalletPassword.
	/// </summary>
	public class WalletPasswordEntry : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label labelPassword;
		private System.Windows.Forms.Label labelPasswordConfirm;
		private System.Windows.Forms.Label labelPasswordStrength;
		private DevExpress.XtraEditors.TextEdit textPassword;
		private DevExpress.XtraEditors.TextEdit textPasswordConfirm;
		private CPasswordStrengthControl passwordStrengthControl;

		public string Password { get { return textPassword.Text; } }

		public string PasswordConfirm { get { return textPasswordConfirm.Text; } }

		public int PasswordStrength { get { return passwordStrengthControl.Position; } }

		public WalletPasswordEntry()
		{
			InitializeComponent();
		}

		public WalletPasswordEntry(IContainer container) : this()
		{
			container.Add(this);
		}

		public void FocusPasswordEntry()
		{
			textPassword.Focus();
			textPassword.SelectAll();
		}

		private void textPassword_TextChanged(object sender, EventArgs e)
		{
			passwordStrengthControl.SetPassword(textPassword.Text);
		}

		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			FocusPasswordEntry();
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

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.labelPassword = new System.Windows.Forms.Label();
			this.labelPasswordConfirm = new System.Windows.Forms.Label();
			this.labelPasswordStrength = new System.Windows.Forms.Label();
			this.textPassword = new DevExpress.XtraEditors.TextEdit();
			this.textPasswordConfirm = new DevExpress.XtraEditors.TextEdit();
			this.passwordStrengthControl = new SafeWallet.CPasswordStrengthControl();
			this.SuspendLayout();
			// 
			// labelPassword
			// 
			this.labelPassword.AutoSize = true;
			this.labelPassword.Location = new System.Drawing.Point(0, 6);
			this.labelPassword.Name = "labelPassword";
			this.labelPassword.TabIndex = 0;
			this.labelPassword.Text = "Password:";
			// 
			// textPassword
			// 
			this.textPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.textPassword.Location = new System.Drawing.Point(130, 3);
			this.textPassword.Name = "textPassword";
			this.textPassword.Size = new System.Drawing.Size(220, 20);
			this.textPassword.TabIndex = 1;
			this.textPassword.UseSystemPasswordChar = true;
			this.textPassword.TextChanged += new System.EventHandler(this.textPassword_TextChanged);
			// 
			// labelPasswordConfirm
			// 
			this.labelPasswordConfirm.AutoSize = true;
			this.labelPasswordConfirm.Location = new System.Drawing.Point(0, 38);
			this.labelPasswordConfirm.Name = "labelPasswordConfirm";
			this.labelPasswordConfirm.TabIndex = 2;
			this.labelPasswordConfirm.Text = "Confirm password:";
			// 
			// textPasswordConfirm
			// 
			this.textPasswordConfirm.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.textPasswordConfirm.Location = new System.Drawing.Point(130, 35);
			this.textPasswordConfirm.Name = "textPasswordConfirm";
			this.textPasswordConfirm.Size = new System.Drawing.Size(220, 20);
			this.textPasswordConfirm.TabIndex = 3;
			this.textPasswordConfirm.UseSystemPasswordChar = true;
			// 
			// labelPasswordStrength
			// 
			this.labelPasswordStrength.AutoSize = true;
			this.labelPasswordStrength.Location = new System.Drawing.Point(0, 70);
			this.labelPasswordStrength.Name = "labelPasswordStrength";
			this.labelPasswordStrength.TabIndex = 4;
			this.labelPasswordStrength.Text = "Password strength:";
			// 
			// passwordStrengthControl
			// 
			this.passwordStrengthControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.passwordStrengthControl.Location = new System.Drawing.Point(130, 67);
			this.passwordStrengthControl.Name = "passwordStrengthControl";
			this.passwordStrengthControl.Size = new System.Drawing.Size(220, 20);
			this.passwordStrengthControl.TabIndex = 5;
			this.passwordStrengthControl.TabStop = false;
			// 
			// WalletPasswordEntry
			// 
			this.Controls.Add(this.labelPassword);
			this.Controls.Add(this.textPassword);
			this.Controls.Add(this.labelPasswordConfirm);
			this.Controls.Add(this.textPasswordConfirm);
			this.Controls.Add(this.labelPasswordStrength);
			this.Controls.Add(this.passwordStrengthControl);
			this.Name = "WalletPasswordEntry";
			this.Size = new System.Drawing.Size(350, 92);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
