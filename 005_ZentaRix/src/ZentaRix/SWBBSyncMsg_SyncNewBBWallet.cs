using System;
using System.Windows.Forms;
using SafeWallet.ImportExportWizards;
using SafeWallet.SyncManager;

namespace ZentaRix
{
	/// <summary>
	/// Asks what to do with a wallet found on the device that this PC does not sync. Synchronize
	/// also gives the file the wallet is saved to on this PC.
	/// </summary>
	public class SWBBSyncMsg_SyncNewBBWallet : SyncNewWalletFoundOnDeviceForm
	{
		private System.Windows.Forms.Label labelFileName;
		private System.Windows.Forms.TextBox textWalletFileName;

		private void InitializeComponent()
		{
			this.labelFileName = new System.Windows.Forms.Label();
			this.textWalletFileName = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// labelFileName
			// 
			this.labelFileName.AutoSize = true;
			this.labelFileName.Location = new System.Drawing.Point(100, 156);
			this.labelFileName.Name = "labelFileName";
			this.labelFileName.TabIndex = 8;
			this.labelFileName.Text = "Save to file:";
			// 
			// textWalletFileName
			// 
			this.textWalletFileName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.textWalletFileName.Location = new System.Drawing.Point(187, 153);
			this.textWalletFileName.Name = "textWalletFileName";
			this.textWalletFileName.Size = new System.Drawing.Size(266, 20);
			this.textWalletFileName.TabIndex = 9;
			// 
			// SWBBSyncMsg_SyncNewBBWallet
			// 
			this.Controls.Add(this.textWalletFileName);
			this.Controls.Add(this.labelFileName);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// Only Synchronize closes the message with OK; closing it without a choice does not sync.
		/// </summary>
		public new SyncNewBBWalletResult Result
		{
			get
			{
				if (DialogResult == DialogResult.OK)
					return SyncNewBBWalletResult.snwrSync;
				if (base.Result == SyncNewWalletFoundOnDeviceResult.snwrNeverSynchronize)
					return SyncNewBBWalletResult.snwrNeverSynchronize;
				return SyncNewBBWalletResult.snwrDontSync;
			}
		}

		public string WalletFileName
		{
			get { return textWalletFileName.Text; }
		}

		/// <summary>
		/// The file offered is a free name made from the wallet's caption in the Documents folder.
		/// </summary>
		public SWBBSyncMsg_SyncNewBBWallet(string WalletCaption) : base(WalletCaption)
		{
			InitializeComponent();

			textWalletFileName.Text = WizardsHelperFunctions.BuildRecommendedWalletFileName(WalletCaption, "swlt");
		}
	}
}
