/*
 * Shows a dialog of read-only statistics and file details for one wallet. The constructor builds
 * the controls and then fills them from the wallet: the folder and card counts from a recursive
 * walk of the tree, the last sync date in local time, the format version, the file size read from
 * disk, and the path. The buttons close the dialog, copy the path, or open Explorer with the file
 * selected. Escape closes the dialog from any control wired to the shared KeyDown handler.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;

namespace SafeWallet
{
	/// <summary>
	/// Summary description for WalletDetailsForm.
	/// </summary>

	public class WalletDetailsForm : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public WalletDetailsForm(CWallet Wallet) : base()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// This must run after InitializeComponent, because the labels it fills are created
			// there.
			LoadWalletDetails(Wallet);
		}

		private void LoadWalletDetails(CWallet Wallet)
		{
			int cFolders = 0;
			int cCards = 0;
			// The counters start at zero and are accumulated across the recursion through ref
			// parameters.
			GetItemsCount(Wallet, ref cFolders, ref cCards);
			labelFoldersCount.Text = cFolders.ToString();
			labelCardsCount.Text = cCards.ToString();

			DateTime lastSyncDate = Wallet.RootLastSyncDate.ToLocalTime();
			labelLastSyncDate.Text = lastSyncDate.ToShortDateString() + ", " + lastSyncDate.ToShortTimeString();
			labelWalletVersion.Text = Wallet.RootFileVersion.ToString();

			// FileInfo.Length throws if no file exists at the wallet's path, so the dialog then
			// fails to open.
			System.IO.FileInfo fi = new System.IO.FileInfo(Wallet.RootFileName);
			labelFileSize.Text = FileSizeToString(fi.Length);

			editFilePath.Text = Wallet.RootFileName;
		}

		/// <summary>
		/// Only folders whose FolderType is ftDefault are counted and descended into. Cards inside
		/// other folder types are not counted, and other child objects are ignored.
		/// </summary>
		private void GetItemsCount(CFolder Folder, ref int cFolders, ref int cCards)
		{
			CFolder childFolder;
			foreach (CSyncObject childObject in Folder.ChildObjects) {
				if (childObject is CCard) {
					cCards++;
					continue;
				}
				if (childObject is CFolder) {
					childFolder = (CFolder)childObject;
					if (childFolder.FolderType == CFolder.EFolderType.ftDefault) {
						GetItemsCount(childFolder, ref cFolders, ref cCards);
						cFolders++;
					}
					continue;
				}
			}
		}

		/// <summary>
		/// Uses the largest unit the size strictly exceeds, with two decimals. For example, 1536
		/// bytes is more than 1024 and gives "1.50 KB", while exactly 1024 stays "1024 Bytes".
		/// </summary>
		private string FileSizeToString(long bytes)
		{
			long KB = 1024;
			long MB = 1024 * KB;
			long GB = 1024 * MB;
			long TB = 1024 * GB;

			if (bytes > TB) {
				double tbytes = (double)bytes / (double)TB;
				return tbytes.ToString("0.00 TB");
			}
			if (bytes > GB) {
				double gbytes = (double)bytes / (double)GB;
				return gbytes.ToString("0.00 GB");
			}
			if (bytes > MB) {
				double mbytes = (double)bytes / (double)MB;
				return mbytes.ToString("0.00 MB");
			}
			if (bytes > KB) {
				double kbytes = (double)bytes / (double)KB;
				return kbytes.ToString("0.00 KB");
			}
		  
			return bytes.ToString() + " Bytes";
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void buttonCopyToClipboard_Click(object sender, EventArgs e)
		{
			Clipboard.SetText(editFilePath.Text);
		}

		private void buttonOpen_Click(object sender, EventArgs e)
		{
			// The /select switch opens the containing folder with the file highlighted, and the
			// quotes keep a path with spaces as one argument.
			string command = "/select, \"" + editFilePath.Text + "\"";
			Process.Start("explorer.exe", command);
		}

		/// <summary>
		/// This handler is attached to the form and to each button and the path box, so Escape
		/// closes the dialog whichever control has focus.
		/// </summary>
		private void WalletDetailsForm_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape) {
				Close();
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if(disposing && components != null){
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
			this.labelWalletVersion = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.labelLastSyncDate = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.labelCardsCount = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.labelFoldersCount = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
			this.buttonCopyToClipboard = new DevExpress.XtraEditors.SimpleButton();
			this.buttonOpen = new DevExpress.XtraEditors.SimpleButton();
			this.editFilePath = new DevExpress.XtraEditors.TextEdit();
			this.label3 = new System.Windows.Forms.Label();
			this.labelFileSize = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.btnClose = new DevExpress.XtraEditors.SimpleButton();
			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
			this.groupControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
			this.groupControl2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.editFilePath.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// groupControl1
			// 
			this.groupControl1.Controls.Add(this.labelWalletVersion);
			this.groupControl1.Controls.Add(this.label7);
			this.groupControl1.Controls.Add(this.labelLastSyncDate);
			this.groupControl1.Controls.Add(this.label6);
			this.groupControl1.Controls.Add(this.labelCardsCount);
			this.groupControl1.Controls.Add(this.label2);
			this.groupControl1.Controls.Add(this.labelFoldersCount);
			this.groupControl1.Controls.Add(this.label1);
			this.groupControl1.Location = new System.Drawing.Point(8, 12);
			this.groupControl1.Name = "groupControl1";
			this.groupControl1.Size = new System.Drawing.Size(360, 127);
			this.groupControl1.TabIndex = 6;
			this.groupControl1.Text = "Wallet Statistics";
			// 
			// labelWalletVersion
			// 
			this.labelWalletVersion.AutoSize = true;
			this.labelWalletVersion.Font = new System.Drawing.Font("Tahoma", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Regular))));
			this.labelWalletVersion.Location = new System.Drawing.Point(115, 101);
			this.labelWalletVersion.Name = "labelWalletVersion";
			this.labelWalletVersion.Size = new System.Drawing.Size(14, 13);
			this.labelWalletVersion.TabIndex = 11;
			this.labelWalletVersion.Text = "0";
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(30, 101);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(79, 13);
			this.label7.TabIndex = 10;
			this.label7.Text = "Format version";
			// 
			// labelLastSyncDate
			// 
			this.labelLastSyncDate.AutoSize = true;
			this.labelLastSyncDate.Font = new System.Drawing.Font("Tahoma", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Regular))));
			this.labelLastSyncDate.Location = new System.Drawing.Point(115, 78);
			this.labelLastSyncDate.Name = "labelLastSyncDate";
			this.labelLastSyncDate.Size = new System.Drawing.Size(14, 13);
			this.labelLastSyncDate.TabIndex = 9;
			this.labelLastSyncDate.Text = "0";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(32, 78);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(77, 13);
			this.label6.TabIndex = 8;
			this.label6.Text = "Last sync date";
			// 
			// labelCardsCount
			// 
			this.labelCardsCount.AutoSize = true;
			this.labelCardsCount.Font = new System.Drawing.Font("Tahoma", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Regular))));
			this.labelCardsCount.Location = new System.Drawing.Point(115, 55);
			this.labelCardsCount.Name = "labelCardsCount";
			this.labelCardsCount.Size = new System.Drawing.Size(14, 13);
			this.labelCardsCount.TabIndex = 7;
			this.labelCardsCount.Text = "0";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(23, 55);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(86, 13);
			this.label2.TabIndex = 6;
			this.label2.Text = "Number of cards";
			// 
			// labelFoldersCount
			// 
			this.labelFoldersCount.AutoSize = true;
			this.labelFoldersCount.Font = new System.Drawing.Font("Tahoma", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Regular))));
			this.labelFoldersCount.Location = new System.Drawing.Point(115, 32);
			this.labelFoldersCount.Name = "labelFoldersCount";
			this.labelFoldersCount.Size = new System.Drawing.Size(14, 13);
			this.labelFoldersCount.TabIndex = 5;
			this.labelFoldersCount.Text = "0";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(16, 32);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(93, 13);
			this.label1.TabIndex = 4;
			this.label1.Text = "Number of folders";
			// 
			// groupControl2
			// 
			this.groupControl2.Controls.Add(this.buttonCopyToClipboard);
			this.groupControl2.Controls.Add(this.buttonOpen);
			this.groupControl2.Controls.Add(this.editFilePath);
			this.groupControl2.Controls.Add(this.label3);
			this.groupControl2.Controls.Add(this.labelFileSize);
			this.groupControl2.Controls.Add(this.label4);
			this.groupControl2.Location = new System.Drawing.Point(8, 149);
			this.groupControl2.Name = "groupControl2";
			this.groupControl2.Size = new System.Drawing.Size(359, 116);
			this.groupControl2.TabIndex = 9;
			this.groupControl2.Text = "File Details";
			// 
			// buttonCopyToClipboard
			// 
			this.buttonCopyToClipboard.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonCopyToClipboard.Location = new System.Drawing.Point(152, 82);
			this.buttonCopyToClipboard.Name = "buttonCopyToClipboard";
			this.buttonCopyToClipboard.Size = new System.Drawing.Size(112, 25);
			this.buttonCopyToClipboard.TabIndex = 40;
			this.buttonCopyToClipboard.Text = "Copy To Clipboard";
			this.buttonCopyToClipboard.Click += new System.EventHandler(this.buttonCopyToClipboard_Click);
			this.buttonCopyToClipboard.KeyDown += new System.Windows.Forms.KeyEventHandler(this.WalletDetailsForm_KeyDown);
			// 
			// buttonOpen
			// 
			this.buttonOpen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonOpen.Location = new System.Drawing.Point(270, 82);
			this.buttonOpen.Name = "buttonOpen";
			this.buttonOpen.Size = new System.Drawing.Size(84, 25);
			this.buttonOpen.TabIndex = 39;
			this.buttonOpen.Text = "Open Folder";
			this.buttonOpen.Click += new System.EventHandler(this.buttonOpen_Click);
			this.buttonOpen.KeyDown += new System.Windows.Forms.KeyEventHandler(this.WalletDetailsForm_KeyDown);
			// 
			// editFilePath
			// 
			this.editFilePath.Location = new System.Drawing.Point(115, 53);
			this.editFilePath.Name = "editFilePath";
			this.editFilePath.Properties.ReadOnly = true;
			this.editFilePath.Size = new System.Drawing.Size(239, 20);
			this.editFilePath.TabIndex = 12;
			this.editFilePath.KeyDown += new System.Windows.Forms.KeyEventHandler(this.WalletDetailsForm_KeyDown);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(61, 57);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(48, 13);
			this.label3.TabIndex = 11;
			this.label3.Text = "File Path";
			// 
			// labelFileSize
			// 
			this.labelFileSize.AutoSize = true;
			this.labelFileSize.Font = new System.Drawing.Font("Tahoma", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Regular))));
			this.labelFileSize.Location = new System.Drawing.Point(115, 34);
			this.labelFileSize.Name = "labelFileSize";
			this.labelFileSize.Size = new System.Drawing.Size(14, 13);
			this.labelFileSize.TabIndex = 10;
			this.labelFileSize.Text = "0";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(64, 34);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(45, 13);
			this.label4.TabIndex = 9;
			this.label4.Text = "File Size";
			// 
			// btnClose
			// 
			this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnClose.Location = new System.Drawing.Point(277, 274);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(90, 25);
			this.btnClose.TabIndex = 39;
			this.btnClose.Text = "Close";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			this.btnClose.KeyDown += new System.Windows.Forms.KeyEventHandler(this.WalletDetailsForm_KeyDown);
			// 
			// WalletDetailsForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(378, 309);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.groupControl2);
			this.Controls.Add(this.groupControl1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.LookAndFeel.SkinName = "Blue";
			this.LookAndFeel.UseDefaultLookAndFeel = false;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "WalletDetailsForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Wallet Details";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.WalletDetailsForm_KeyDown);
			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
			this.groupControl1.ResumeLayout(false);
			this.groupControl1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
			this.groupControl2.ResumeLayout(false);
			this.groupControl2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.editFilePath.Properties)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// These controls are created in InitializeComponent; LoadWalletDetails writes only to the
		/// count, date, version, size and path controls.
		/// </summary>
		private DevExpress.XtraEditors.GroupControl groupControl1;
		private System.Windows.Forms.Label labelCardsCount;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label labelFoldersCount;
		private System.Windows.Forms.Label label1;
		private DevExpress.XtraEditors.GroupControl groupControl2;
		private System.Windows.Forms.Label labelFileSize;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
		private DevExpress.XtraEditors.SimpleButton buttonOpen;
		private DevExpress.XtraEditors.TextEdit editFilePath;
		private DevExpress.XtraEditors.SimpleButton buttonCopyToClipboard;
		private System.Windows.Forms.Label labelLastSyncDate;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label labelWalletVersion;
		private System.Windows.Forms.Label label7;
		private DevExpress.XtraEditors.SimpleButton btnClose;
	}
}
