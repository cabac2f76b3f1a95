using System;
using System.Windows.Forms;
using SafeWallet.ImportExportWizards;

namespace SafeWallet
{
	/// <summary>
	/// Asks for the name, the password (typed twice) and the file of a new wallet. The file
	/// defaults to a free name built from the wallet name in the user's documents folder. The
	/// caller creates the wallet from FileName, WalletName and Password after OK.
	/// </summary>
	public class NewWalletWizardForm : DevExpress.XtraEditors.XtraForm
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label labelTitle;
		private System.Windows.Forms.Label labelWalletName;
		private DevExpress.XtraEditors.TextEdit textWalletName;
		private WalletPasswordEntry walletPasswordEntry;
		private System.Windows.Forms.Label labelFileName;
		private DevExpress.XtraEditors.TextEdit textFileName;
		private DevExpress.XtraEditors.SimpleButton buttonBrowse;
		private DevExpress.XtraEditors.SimpleButton buttonOK;
		private DevExpress.XtraEditors.SimpleButton buttonCancel;

		public string FileName { get { return textFileName.Text; } }

		public string WalletName { get { return textWalletName.Text; } }

		public string Password { get { return walletPasswordEntry.Password; } }

		public NewWalletWizardForm()
		{
			InitializeComponent();
		}

		private void buttonBrowse_Click(object sender, EventArgs e)
		{
			SaveFileDialog diag = new SaveFileDialog();

			diag.DefaultExt = "swlt";
			diag.Filter = "SafeWallet files|*.swlt|All files|*.*";
			diag.InitialDirectory = U3Interface.GetFolderPath(Environment.SpecialFolder.Personal);
			diag.FileName = textWalletName.Text;

			if (diag.ShowDialog(this) == DialogResult.OK)
			{
				textFileName.Text = diag.FileName;
			}
		}

		/// <summary>
		/// The dialog closes only once the name and the password pass the same checks as the
		/// import wizard's. Each failed check shows its own message.
		/// </summary>
		private void buttonOK_Click(object sender, EventArgs e)
		{
			if (!WizardsHelperFunctions.VerifyWalletName(textWalletName.Text))
			{
				textWalletName.Focus();
				return;
			}

			if (!WizardsHelperFunctions.VerifyWalletPassword(walletPasswordEntry.Password, walletPasswordEntry.PasswordConfirm, walletPasswordEntry.PasswordStrength))
			{
				walletPasswordEntry.FocusPasswordEntry();
				return;
			}

			if (string.IsNullOrEmpty(textFileName.Text))
			{
				textFileName.Text = WizardsHelperFunctions.BuildRecommendedWalletFileName(textWalletName.Text, "swlt");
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
			this.labelWalletName = new System.Windows.Forms.Label();
			this.textWalletName = new DevExpress.XtraEditors.TextEdit();
			this.walletPasswordEntry = new SafeWallet.WalletPasswordEntry(this.components);
			this.labelFileName = new System.Windows.Forms.Label();
			this.textFileName = new DevExpress.XtraEditors.TextEdit();
			this.buttonBrowse = new DevExpress.XtraEditors.SimpleButton();
			this.buttonOK = new DevExpress.XtraEditors.SimpleButton();
			this.buttonCancel = new DevExpress.XtraEditors.SimpleButton();
			this.SuspendLayout();
			// 
			// labelTitle
			// 
			this.labelTitle.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelTitle.Location = new System.Drawing.Point(12, 15);
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.Size = new System.Drawing.Size(380, 16);
			this.labelTitle.TabIndex = 0;
			this.labelTitle.Text = "Create a new wallet";
			// 
			// labelWalletName
			// 
			this.labelWalletName.AutoSize = true;
			this.labelWalletName.Location = new System.Drawing.Point(12, 50);
			this.labelWalletName.Name = "labelWalletName";
			this.labelWalletName.TabIndex = 1;
			this.labelWalletName.Text = "Wallet name:";
			// 
			// textWalletName
			// 
			this.textWalletName.Location = new System.Drawing.Point(142, 47);
			this.textWalletName.Name = "textWalletName";
			this.textWalletName.Size = new System.Drawing.Size(250, 20);
			this.textWalletName.TabIndex = 2;
			// 
			// walletPasswordEntry
			// 
			this.walletPasswordEntry.Location = new System.Drawing.Point(12, 79);
			this.walletPasswordEntry.Name = "walletPasswordEntry";
			this.walletPasswordEntry.Size = new System.Drawing.Size(380, 92);
			this.walletPasswordEntry.TabIndex = 3;
			// 
			// labelFileName
			// 
			this.labelFileName.AutoSize = true;
			this.labelFileName.Location = new System.Drawing.Point(12, 183);
			this.labelFileName.Name = "labelFileName";
			this.labelFileName.TabIndex = 4;
			this.labelFileName.Text = "Wallet file:";
			// 
			// textFileName
			// 
			this.textFileName.Location = new System.Drawing.Point(142, 180);
			this.textFileName.Name = "textFileName";
			this.textFileName.Properties.ReadOnly = true;
			this.textFileName.Size = new System.Drawing.Size(219, 20);
			this.textFileName.TabIndex = 5;
			// 
			// buttonBrowse
			// 
			this.buttonBrowse.Location = new System.Drawing.Point(367, 179);
			this.buttonBrowse.Name = "buttonBrowse";
			this.buttonBrowse.Size = new System.Drawing.Size(25, 22);
			this.buttonBrowse.TabIndex = 6;
			this.buttonBrowse.Text = "...";
			this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(236, 222);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 7;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(317, 222);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 8;
			this.buttonCancel.Text = "Cancel";
			// 
			// NewWalletWizardForm
			// 
			this.AcceptButton = this.buttonOK;
			this.Appearance.Font = new System.Drawing.Font("Verdana", 8.25F);
			this.Appearance.Options.UseFont = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(404, 257);
			this.Controls.Add(this.labelTitle);
			this.Controls.Add(this.labelWalletName);
			this.Controls.Add(this.textWalletName);
			this.Controls.Add(this.walletPasswordEntry);
			this.Controls.Add(this.labelFileName);
			this.Controls.Add(this.textFileName);
			this.Controls.Add(this.buttonBrowse);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.LookAndFeel.SkinName = "Blue";
			this.LookAndFeel.UseDefaultLookAndFeel = false;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "NewWalletWizardForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "New Wallet";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
