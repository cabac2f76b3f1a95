using System;
using System.Windows.Forms;
using DorviFen;
using SafeWallet.ImportExportWizards;

namespace ZentaRix
{
	/// <summary>
	/// Asks what to do with a wallet found on the device that this PC does not sync. Synchronize
	/// also gives the file the wallet is saved to on this PC.
	/// </summary>
	public class SWBBSyncMsg_SyncNewBBWallet : LORRETRABaseMessageBox
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label labelWalletName;
		private System.Windows.Forms.Label labelFileName;
		private System.Windows.Forms.TextBox textWalletFileName;
		private System.Windows.Forms.Button buttonNeverSync;
		private System.Windows.Forms.Button buttonDontSync;
		private System.Windows.Forms.Button buttonSync;

		SyncNewBBWalletResult m_Result;

		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.labelWalletName = new System.Windows.Forms.Label();
			this.labelFileName = new System.Windows.Forms.Label();
			this.textWalletFileName = new System.Windows.Forms.TextBox();
			this.buttonNeverSync = new System.Windows.Forms.Button();
			this.buttonDontSync = new System.Windows.Forms.Button();
			this.buttonSync = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Location = new System.Drawing.Point(12, 50);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(441, 40);
			this.label1.TabIndex = 1;
			this.label1.Text = "A new wallet was located on your mobile device which is not synchronized with your PC. Would you like to synchronize this new wallet with your PC?";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label3.Location = new System.Drawing.Point(12, 100);
			this.label3.Name = "label3";
			this.label3.TabIndex = 6;
			this.label3.Text = "Wallet Name:";
			// 
			// labelWalletName
			// 
			this.labelWalletName.AutoEllipsis = true;
			this.labelWalletName.BackColor = System.Drawing.Color.Transparent;
			this.labelWalletName.Location = new System.Drawing.Point(100, 100);
			this.labelWalletName.Name = "labelWalletName";
			this.labelWalletName.Size = new System.Drawing.Size(353, 16);
			this.labelWalletName.TabIndex = 7;
			// 
			// labelFileName
			// 
			this.labelFileName.AutoSize = true;
			this.labelFileName.BackColor = System.Drawing.Color.Transparent;
			this.labelFileName.Location = new System.Drawing.Point(12, 130);
			this.labelFileName.Name = "labelFileName";
			this.labelFileName.TabIndex = 8;
			this.labelFileName.Text = "Save to file:";
			// 
			// textWalletFileName
			// 
			this.textWalletFileName.Location = new System.Drawing.Point(100, 127);
			this.textWalletFileName.Name = "textWalletFileName";
			this.textWalletFileName.Size = new System.Drawing.Size(353, 20);
			this.textWalletFileName.TabIndex = 9;
			// 
			// buttonNeverSync
			// 
			this.buttonNeverSync.BackColor = System.Drawing.Color.Transparent;
			this.buttonNeverSync.Location = new System.Drawing.Point(106, 180);
			this.buttonNeverSync.Name = "buttonNeverSync";
			this.buttonNeverSync.Size = new System.Drawing.Size(105, 25);
			this.buttonNeverSync.TabIndex = 13;
			this.buttonNeverSync.Text = "Never Sync";
			this.buttonNeverSync.UseVisualStyleBackColor = false;
			this.buttonNeverSync.Click += new System.EventHandler(this.buttonNeverSync_Click);
			// 
			// buttonDontSync
			// 
			this.buttonDontSync.BackColor = System.Drawing.Color.Transparent;
			this.buttonDontSync.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonDontSync.Location = new System.Drawing.Point(217, 180);
			this.buttonDontSync.Name = "buttonDontSync";
			this.buttonDontSync.Size = new System.Drawing.Size(125, 25);
			this.buttonDontSync.TabIndex = 12;
			this.buttonDontSync.Text = "Don\'t Sync This Time";
			this.buttonDontSync.UseVisualStyleBackColor = false;
			// 
			// buttonSync
			// 
			this.buttonSync.BackColor = System.Drawing.Color.Transparent;
			this.buttonSync.Location = new System.Drawing.Point(348, 180);
			this.buttonSync.Name = "buttonSync";
			this.buttonSync.Size = new System.Drawing.Size(105, 25);
			this.buttonSync.TabIndex = 11;
			this.buttonSync.Text = "Synchronize";
			this.buttonSync.UseVisualStyleBackColor = false;
			this.buttonSync.Click += new System.EventHandler(this.buttonSync_Click);
			// 
			// SWBBSyncMsg_SyncNewBBWallet
			// 
			this.Caption = "New Wallet Found On Mobile Device";
			this.ClientSize = new System.Drawing.Size(465, 217);
			this.Controls.Add(this.buttonNeverSync);
			this.Controls.Add(this.buttonDontSync);
			this.Controls.Add(this.buttonSync);
			this.Controls.Add(this.textWalletFileName);
			this.Controls.Add(this.labelFileName);
			this.Controls.Add(this.labelWalletName);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label1);
			this.Name = "SWBBSyncMsg_SyncNewBBWallet";
			this.Text = "New Mobile Wallet Detected";
			this.TopMost = true;
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		public SyncNewBBWalletResult Result
		{
			get { return m_Result; }
		}

		public string WalletFileName
		{
			get { return textWalletFileName.Text; }
		}

		/// <summary>
		/// The file offered is a free name made from the wallet's caption in the Documents folder.
		/// </summary>
		public SWBBSyncMsg_SyncNewBBWallet(string WalletCaption)
		{
			InitializeComponent();

			labelWalletName.Text = WalletCaption;
			textWalletFileName.Text = WizardsHelperFunctions.BuildRecommendedWalletFileName(WalletCaption, "swlt");
		}

		private void buttonSync_Click(object sender, EventArgs e)
		{
			m_Result = SyncNewBBWalletResult.snwrSync;
			DialogResult = DialogResult.OK;
			Close();
		}

		private void buttonNeverSync_Click(object sender, EventArgs e)
		{
			m_Result = SyncNewBBWalletResult.snwrNeverSynchronize;
			Close();
		}
	}
}
