/*
 * Manages two lists of wallets for syncing with a device: wallets chosen for synchronization and
 * wallets on the device set not to sync with the PC. The constructor fills the synced view from
 * the file paths stored in SyncedWalletsList, opening each file through the data manager to read
 * its name and GUID, and fills the unsynced view from UnSyncedWalletsList, whose keys are GUIDs
 * and whose values are names. Each add or remove handler changes the view and the stored list in
 * the same step, so closing the dialog needs no separate save. In the synced view, sub-item 1
 * holds the file path and sub-item 2 the GUID; the duplicate check and removal both read them by
 * these indices.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.ComponentModel;

namespace ZentaRix
{
    /// <summary>
    /// Управление мобильной синхронизацией
    /// </summary>
    public class SWBBSyncManagerForm : Form
    {
        /// <summary>
        /// Container that owns the image list; it is created in InitializeComponent and disposed in
        /// Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ImageList imageListWalletIcon;
        private System.Windows.Forms.OpenFileDialog openFileDialogWalletSelection;
        private System.Windows.Forms.TabControl xtraTabControl1;
        private System.Windows.Forms.TabPage xtraTabPage1;
        private System.Windows.Forms.TabPage xtraTabPage2;
        private System.Windows.Forms.Button buttonRemoveWallet;
        private System.Windows.Forms.Button buttonAddWallet;
        /// <summary>
        /// Rows hold the name, then the file path at sub-item 1, then the GUID at sub-item 2; the
        /// GUID has no column header, so Details view does not show it, but it is still kept for
        /// the duplicate check.
        /// </summary>
        private SafeWallet.ListViewWithLabel listViewSyncedWallets;
        private System.Windows.Forms.ColumnHeader columnHeaderWalletName;
        private System.Windows.Forms.ColumnHeader columnHeaderFilePath;
        private System.Windows.Forms.Button bttonRemoveUnsyncedWallet;
        /// <summary>
        /// Rows hold the name, then the GUID at sub-item 1, which is the key passed to
        /// UnSyncedWalletsList.RemoveWallet.
        /// </summary>
        private SafeWallet.ListViewWithLabel listViewUnsynchronizedWallets;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.Label labelSyncWalletsText;
        private System.Windows.Forms.Label labelUnSyncWalletsText;
        private System.Windows.Forms.Button buttonClose;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is null until InitializeComponent runs, so the check keeps Dispose from
            // failing on a form that was never set up.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SWBBSyncManagerForm));
            this.imageListWalletIcon = new System.Windows.Forms.ImageList(this.components);
            this.openFileDialogWalletSelection = new System.Windows.Forms.OpenFileDialog();
            this.xtraTabControl1 = new System.Windows.Forms.TabControl();
            this.xtraTabPage1 = new System.Windows.Forms.TabPage();
            this.labelSyncWalletsText = new System.Windows.Forms.Label();
            this.buttonRemoveWallet = new System.Windows.Forms.Button();
            this.buttonAddWallet = new System.Windows.Forms.Button();
            this.listViewSyncedWallets = new SafeWallet.ListViewWithLabel();
            this.columnHeaderWalletName = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderFilePath = new System.Windows.Forms.ColumnHeader();
            this.xtraTabPage2 = new System.Windows.Forms.TabPage();
            this.labelUnSyncWalletsText = new System.Windows.Forms.Label();
            this.bttonRemoveUnsyncedWallet = new System.Windows.Forms.Button();
            this.listViewUnsynchronizedWallets = new SafeWallet.ListViewWithLabel();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.buttonClose = new System.Windows.Forms.Button();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            this.xtraTabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageListWalletIcon
            // 
            this.imageListWalletIcon.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListWalletIcon.ImageStream")));
            this.imageListWalletIcon.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListWalletIcon.Images.SetKeyName(0, "18.png");
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Controls.Add(this.xtraTabPage1);
            this.xtraTabControl1.Controls.Add(this.xtraTabPage2);
            this.xtraTabControl1.Location = new System.Drawing.Point(12, 12);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedIndex = 0;
            this.xtraTabControl1.Size = new System.Drawing.Size(466, 344);
            this.xtraTabControl1.TabIndex = 4;
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.labelSyncWalletsText);
            this.xtraTabPage1.Controls.Add(this.buttonRemoveWallet);
            this.xtraTabPage1.Controls.Add(this.buttonAddWallet);
            this.xtraTabPage1.Controls.Add(this.listViewSyncedWallets);
            this.xtraTabPage1.Location = new System.Drawing.Point(4, 22);
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new System.Drawing.Size(458, 318);
            this.xtraTabPage1.TabIndex = 0;
            this.xtraTabPage1.Text = "Synchronized Wallets";
            // 
            // labelSyncWalletsText
            // 
            this.labelSyncWalletsText.Location = new System.Drawing.Point(3, 12);
            this.labelSyncWalletsText.Name = "labelSyncWalletsText";
            this.labelSyncWalletsText.Size = new System.Drawing.Size(451, 42);
            this.labelSyncWalletsText.TabIndex = 9;
            this.labelSyncWalletsText.Text = resources.GetString("labelSyncWalletsText.Text");
            // 
            // buttonRemoveWallet
            // 
            this.buttonRemoveWallet.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right))));
            this.buttonRemoveWallet.Location = new System.Drawing.Point(258, 285);
            this.buttonRemoveWallet.Name = "buttonRemoveWallet";
            this.buttonRemoveWallet.Size = new System.Drawing.Size(95, 23);
            this.buttonRemoveWallet.TabIndex = 8;
            this.buttonRemoveWallet.Text = "Remove Wallet";
            this.buttonRemoveWallet.Click += new System.EventHandler(this.buttonRemoveWallet_Click);
            // 
            // buttonAddWallet
            // 
            this.buttonAddWallet.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right))));
            this.buttonAddWallet.Location = new System.Drawing.Point(359, 285);
            this.buttonAddWallet.Name = "buttonAddWallet";
            this.buttonAddWallet.Size = new System.Drawing.Size(95, 23);
            this.buttonAddWallet.TabIndex = 7;
            this.buttonAddWallet.Text = "Add Wallet...";
            this.buttonAddWallet.Click += new System.EventHandler(this.buttonAddWallet_Click);
            // 
            // listViewSyncedWallets
            // 
            this.listViewSyncedWallets.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewSyncedWallets.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderWalletName,
            this.columnHeaderFilePath});
            this.listViewSyncedWallets.FullRowSelect = true;
            this.listViewSyncedWallets.Location = new System.Drawing.Point(3, 63);
            this.listViewSyncedWallets.Name = "listViewSyncedWallets";
            this.listViewSyncedWallets.Size = new System.Drawing.Size(451, 216);
            this.listViewSyncedWallets.SmallImageList = this.imageListWalletIcon;
            this.listViewSyncedWallets.TabIndex = 6;
            this.listViewSyncedWallets.UseCompatibleStateImageBehavior = false;
            this.listViewSyncedWallets.View = System.Windows.Forms.View.Details;
            // 
            // columnHeaderWalletName
            // 
            this.columnHeaderWalletName.Text = "Wallet Name";
            this.columnHeaderWalletName.Width = 160;
            // 
            // columnHeaderFilePath
            // 
            this.columnHeaderFilePath.Text = "File Path";
            this.columnHeaderFilePath.Width = 280;
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add(this.labelUnSyncWalletsText);
            this.xtraTabPage2.Controls.Add(this.bttonRemoveUnsyncedWallet);
            this.xtraTabPage2.Controls.Add(this.listViewUnsynchronizedWallets);
            this.xtraTabPage2.Location = new System.Drawing.Point(4, 22);
            this.xtraTabPage2.Name = "xtraTabPage2";
            this.xtraTabPage2.Size = new System.Drawing.Size(458, 318);
            this.xtraTabPage2.TabIndex = 1;
            this.xtraTabPage2.Text = "Unsynchronized Wallets";
            // 
            // labelUnSyncWalletsText
            // 
            this.labelUnSyncWalletsText.Location = new System.Drawing.Point(3, 12);
            this.labelUnSyncWalletsText.Name = "labelUnSyncWalletsText";
            this.labelUnSyncWalletsText.Size = new System.Drawing.Size(451, 42);
            this.labelUnSyncWalletsText.TabIndex = 11;
            this.labelUnSyncWalletsText.Text = resources.GetString("labelUnSyncWalletsText.Text");
            // 
            // bttonRemoveUnsyncedWallet
            // 
            this.bttonRemoveUnsyncedWallet.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right))));
            this.bttonRemoveUnsyncedWallet.Location = new System.Drawing.Point(359, 285);
            this.bttonRemoveUnsyncedWallet.Name = "bttonRemoveUnsyncedWallet";
            this.bttonRemoveUnsyncedWallet.Size = new System.Drawing.Size(95, 23);
            this.bttonRemoveUnsyncedWallet.TabIndex = 10;
            this.bttonRemoveUnsyncedWallet.Text = "Remove Wallet";
            this.bttonRemoveUnsyncedWallet.Click += new System.EventHandler(this.bttonRemoveUnsyncedWallet_Click);
            // 
            // listViewUnsynchronizedWallets
            // 
            this.listViewUnsynchronizedWallets.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewUnsynchronizedWallets.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.listViewUnsynchronizedWallets.FullRowSelect = true;
            this.listViewUnsynchronizedWallets.Location = new System.Drawing.Point(3, 63);
            this.listViewUnsynchronizedWallets.Name = "listViewUnsynchronizedWallets";
            this.listViewUnsynchronizedWallets.Size = new System.Drawing.Size(451, 216);
            this.listViewUnsynchronizedWallets.SmallImageList = this.imageListWalletIcon;
            this.listViewUnsynchronizedWallets.TabIndex = 9;
            this.listViewUnsynchronizedWallets.UseCompatibleStateImageBehavior = false;
            this.listViewUnsynchronizedWallets.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Wallet Name";
            this.columnHeader1.Width = 160;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "GUID";
            this.columnHeader2.Width = 280;
            // 
            // buttonClose
            // 
            this.buttonClose.Location = new System.Drawing.Point(393, 363);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(85, 23);
            this.buttonClose.TabIndex = 5;
            this.buttonClose.Text = "Close";
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // SWBBSyncManagerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(488, 396);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.xtraTabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SWBBSyncManagerForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SafeWallet Synchronize Manager";
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            this.xtraTabPage2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Конструктор формы
        /// </summary>
        /// <param name="platformName">Название платформы PocketPC или SmartPhone</param>
        public SWBBSyncManagerForm(string platformName)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            //
            // Initializing controls based on the current selected platform
            //
            labelSyncWalletsText.Text = "Use the list below to determine which wallets will be synchronized with your "+platformName+
                " device. Use the Add Wallet button to add new wallets for synchronization and "+
                "Remove Wallet to remove wallets synchronization with your "+platformName+" device.";
            // The platform name is built into each label so the text names the device type passed
            // to the constructor.
            this.labelUnSyncWalletsText.Text = "The list below specify wallets that exists on your " + platformName + " device and were configured "+
            "not to sync with your PC. Use the Remove Wallet button to remove wallets from this"+
            " list and have them synchronized with your PC computer in future synchronizations.";
            this.listViewSyncedWallets.SetNoItemsLabel("No wallets configured for synchronization with " + platformName+" device.\n\nUse the Add Wallet button to add new wallets for syncing with your device.");
            //
            // Loading synchronized wallets list
            //
            Dictionary<string, string> WalletsList = new Dictionary<string, string>();
            // Keys are wallet file paths; the values are not used here.
            SyncedWalletsList.GetList(ref WalletsList, false);
            foreach (string key in WalletsList.Keys)
            {
                string walletName, walletGuid;
                // A file whose headers cannot be read is left out of the view, but nothing here
                // removes it from the stored list; a file that repeats a path or GUID already
                // shown is also dropped silently, because the return value of AddWalletToListView
                // is ignored.
                if (SafeWallet.CDataManager.GetDataManager().GetWalletHeaders(key, out walletName, out walletGuid))
                {
                    AddWalletToListView(key, walletName, walletGuid);
                }
            }
            //
            // Loading non - synchronized wallets list
            //
            Dictionary<string, string> unsyncList = new Dictionary<string, string>();
            UnSyncedWalletsList.GetList(ref unsyncList);
            foreach (string key in unsyncList.Keys)
            {
                // Image index 0 is the one icon in imageListWalletIcon; the dictionary value is
                // the name and the key is the GUID, which goes into the second column.
                ListViewItem walletItem = new ListViewItem(unsyncList[key], 0);
                walletItem.SubItems.Add(key);
                listViewUnsynchronizedWallets.ItemsAdd(walletItem, listViewUnsynchronizedWallets.Items.Count);
            }
        }


        /// <summary>
        /// Добавление кошелька к списку кошельков
        /// </summary>
        /// <param name="fileNameWallet">Имя файла</param>
        /// <param name="WalletName">Имя кошелька</param>
        /// <param name="walletGUID">Уникальный ID</param>
        private bool AddWalletToListView(string fileNameWallet, string WalletName, string walletGUID)
        {
            //
            // Checking if the wallet exists in the wallet synchronized list
            //
            if (IsWalletExistsInSyncedWalletsList(fileNameWallet, walletGUID))
            {
                // Returning false leaves the view unchanged, and the Add handler then tells the
                // user the wallet is a duplicate.
                return false;
            }
            ListViewItem walletItem = new ListViewItem(WalletName, 0);
            walletItem.SubItems.Add(fileNameWallet);
            walletItem.SubItems.Add(walletGUID);
            // Passing Items.Count as the position appends the row at the end of the list.
            listViewSyncedWallets.ItemsAdd(walletItem, listViewSyncedWallets.Items.Count);
            return true;
        }


        /// <summary>
        /// Обработка клавиши Add Wallet...
        /// </summary>
        /// <param name="sender">Источник события</param>
        /// <param name="e">Аргументы события</param>
        private void buttonAddWallet_Click(object sender, System.EventArgs e)
        {
            //
            // Preparation for file dialog selection and initialization
            //
            this.openFileDialogWalletSelection.AddExtension = true;
            // The dialog settings are set again on every click, so the dialog always opens
            // filtered to .swlt files in the user's documents folder.
            this.openFileDialogWalletSelection.CheckFileExists = true;
            this.openFileDialogWalletSelection.CheckPathExists = true;
            this.openFileDialogWalletSelection.DefaultExt = ".swlt";
            this.openFileDialogWalletSelection.Filter = "SafeWallet Wallet File (*.swlt)|*.swlt";
            this.openFileDialogWalletSelection.ValidateNames = true;
            this.openFileDialogWalletSelection.InitialDirectory = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            //
            // showing file dialog box
            //
            if (openFileDialogWalletSelection.ShowDialog(this) == DialogResult.OK)
            {
                string walletName, walletGuid;
                // The headers must be read before adding, because the name and GUID are needed for
                // the duplicate check; a false result means the file could not be read.
                if (SafeWallet.CDataManager.GetDataManager().GetWalletHeaders(openFileDialogWalletSelection.FileName, out walletName, out walletGuid))
                {
                    if (AddWalletToListView(openFileDialogWalletSelection.FileName, walletName, walletGuid))
                    {
                        // The stored list is written only after the view has accepted the wallet,
                        // so a rejected duplicate never reaches SyncedWalletsList.
                        SyncedWalletsList.AddWallet(openFileDialogWalletSelection.FileName);
                    }
                    else
                    {
                        MessageBox.Show("A wallet with the same file name or same unique ID already exists in the list of synchronized wallets.", "Problem Adding Wallet", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    }
                }
                else
                {
                    MessageBox.Show("Problem loading wallet file information. File format is either corrupt"+
                        "ed or that the file is locked and can't be accessed.", "Problem Adding Wallet", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                }
            }
        }


        /// <summary>
        /// Проверяет на существование кошелька с таким именем файла или уникальным кодом в списке синхронизируемых кошельков
        /// </summary>
        /// <param name="walletFileName">Имя файла кошелька</param>
        /// <param name="walletGUID">Уникальный ID кошелька</param>
        private bool IsWalletExistsInSyncedWalletsList(string walletFileName, string walletGUID)
        {
            foreach (ListViewItem item in listViewSyncedWallets.Items)
            {
                // The comparison ignores case, so a path typed in different letter case still
                // counts as the same file. Either a path match or a GUID match counts as a
                // duplicate, so a copy of a wallet under a new path is rejected too.
                if (String.Compare(item.SubItems[1].Text, walletFileName, true) == 0)
                {
                    return true;
                }
                if (String.Compare(item.SubItems[2].Text, walletGUID, true) == 0)
                {
                    return true;
                }
            }
            // An empty list, or no match on any row, gives false.
            return false;
        }


        #region Handling the Remove Wallets...
        /// <summary>
        /// Обработка клавиши Remove Wallet
        /// </summary>
        /// <param name="sender">Источник события</param>
        /// <param name="e">Аргументы события</param>
        private void buttonRemoveWallet_Click(object sender, System.EventArgs e)
        {
            // Only the first selected row is removed, and nothing happens when no row is selected.
            if (listViewSyncedWallets.SelectedItems.Count > 0)
            {
                ListViewItem item = listViewSyncedWallets.SelectedItems[0];
                // The synced stored list is keyed by file path, so sub-item 1 is passed; the
                // stored entry is removed before the row.
                SyncedWalletsList.RemoveWallet(item.SubItems[1].Text);
                listViewSyncedWallets.ItemsRemove(item);
            }
        }
        #endregion

        /// <summary>
        /// Обработка клавиши Remove Wallet для несинхронизируемых кошельков
        /// </summary>
        /// <param name="sender">Источник события</param>
        /// <param name="e">Аргументы события</param>
        private void bttonRemoveUnsyncedWallet_Click(object sender, System.EventArgs e)
        {
            if (listViewUnsynchronizedWallets.SelectedItems.Count > 0)
            {
                ListViewItem item = listViewUnsynchronizedWallets.SelectedItems[0];
                // The unsynced stored list is keyed by GUID, so removing it here means the wallet
                // is synchronized again in later syncs.
                UnSyncedWalletsList.RemoveWallet(item.SubItems[1].Text);
                listViewUnsynchronizedWallets.ItemsRemove(item);
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            // Every change was already written to the stored lists when it was made, so closing
            // has nothing left to save.
            this.Close();
        }
    }
}
