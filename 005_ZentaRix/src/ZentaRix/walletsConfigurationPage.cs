/*
 * Builds a settings page that picks which wallet files sync with the device, using two tabs. One
 * tab lists the synced wallets kept in SyncedWalletsList, and the other lists the entries kept in
 * UnSyncedWalletsList. The constructor places every control by hand from the page's current size,
 * and Init fills both lists from storage once the controls exist. The add and remove handlers keep
 * each list view and its backing list in step, and the synced view acts as the duplicate check
 * before anything is persisted. Back and Done hand control to the base page through DoForceBack
 * and DoForceClose.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SafeWallet;


namespace ZentaRix
{
	internal class walletsConfigurationPage : platformSyncPage
	{
		private System.Windows.Forms.Button cButtonCancel;
		private System.Windows.Forms.Button cButtonBack;
		private System.Windows.Forms.ImageList imageListWalletIcon;
		private System.Windows.Forms.TabControl TabsControl;

		private System.Windows.Forms.TabPage TabPage1;
		private System.Windows.Forms.Label labelSyncWalletsText;

	    private System.Windows.Forms.Button buttonRemoveWallet;
		private System.Windows.Forms.Button buttonAddWallet;
		/// <summary>
		/// Row layout in this list is: text is the wallet name, subitem 1 the file path, subitem 2
		/// the wallet GUID. Only the first two have column headers, yet the duplicate check and the
		/// remove handler both index subitems by this order.
		/// </summary>
		private SafeWallet.ListViewWithLabel listViewSyncedWallets;
		private System.Windows.Forms.ColumnHeader  columnHeaderWalletName;
		private System.Windows.Forms.ColumnHeader  columnHeaderFilePath;

		private System.Windows.Forms.TabPage TabPage2;
		private System.Windows.Forms.Label labelUnSyncWalletsText;

		private System.Windows.Forms.Button bttonRemoveUnsyncedWallet;
		/// <summary>
		/// Row layout in this list is: text is the stored display name, subitem 1 the key from
		/// UnSyncedWalletsList, which is passed back unchanged when the row is removed.
		/// </summary>
		private SafeWallet.ListViewWithLabel listViewUnsynchronizedWallets;
		private System.Windows.Forms.ColumnHeader  columnHeader1;
		private System.Windows.Forms.ColumnHeader  columnHeader2;

		private System.Windows.Forms.OpenFileDialog openFileDialogWalletSelection;

		/// <summary>
		/// Every position and size below is derived from the page's size at this point, so that
		/// size decides the whole layout.
		/// </summary>
		public walletsConfigurationPage(int lWidth, int lHeight) : base("Configure Wallets for Synchronization", "configure_syncing.png", lWidth, lHeight)
		{
			// Layout stays suspended while controls are created and added, and ResumeLayout(false)
			// at the end resumes it without forcing an immediate layout pass.
			this.SuspendLayout();
            labelUnSyncWalletsText = new Label();
            bttonRemoveUnsyncedWallet = new Button();
            columnHeader1 = new ColumnHeader();
            columnHeader2 = new ColumnHeader();
            listViewUnsynchronizedWallets = new SafeWallet.ListViewWithLabel();
            TabPage2 = new TabPage();
            columnHeaderWalletName = new ColumnHeader();
            columnHeaderFilePath = new ColumnHeader();
            listViewSyncedWallets = new SafeWallet.ListViewWithLabel();
            buttonAddWallet = new Button();
            buttonRemoveWallet = new Button();
            labelSyncWalletsText = new Label();
            TabPage1 = new TabPage();
            TabsControl = new TabControl();

			//
			// xtraTabControl1
			//
            TabsControl.Location = new Point(6, 90);
			this.TabsControl.Name = "xtraTabControl1";
            this.TabsControl.SelectedTab = this.TabPage1;
            // The tab control is 16 px narrower and 156 px shorter than the client area and starts
            // at y 90. For example, a 600x450 client area gives a 584x294 tab control.
            this.TabsControl.Size = new Size(this.ClientRectangle.Width - 16, this.ClientRectangle.Height - 156);
			this.TabsControl.TabIndex = 4;
            this.TabsControl.TabPages.AddRange(new System.Windows.Forms.TabPage[] {
                        this.TabPage1,
                        this.TabPage2});
            this.Controls.Add(this.TabsControl);

			//
			// TabPage1
			//
			this.TabPage1.Controls.Add(this.labelSyncWalletsText);
			this.TabPage1.Controls.Add(this.buttonRemoveWallet);
			this.TabPage1.Controls.Add(this.buttonAddWallet);
			this.TabPage1.Controls.Add(this.listViewSyncedWallets);
			this.TabPage1.BackColor = System.Drawing.Color.White;
			this.TabPage1.Name = "TabPage1";
            // The tab page is sized explicitly, before its children, because every child below
            // computes its bounds from TabPage1.ClientRectangle. Setting it later would lay the
            // children out against the default page size.
            this.TabPage1.Size = new Size(this.TabsControl.ClientRectangle.Width - 10, this.TabsControl.ClientRectangle.Height - 26);
			this.TabPage1.Text = "Synchronized Wallets";

            //
			// labelSyncWalletsText
			//
            labelSyncWalletsText.Location = new System.Drawing.Point(3, 12);
			this.labelSyncWalletsText.Name = "labelSyncWalletsText";
            labelSyncWalletsText.Size = new Size(TabPage1.ClientRectangle.Width - 6, 40);
			this.labelSyncWalletsText.TabIndex = 9;
			this.labelSyncWalletsText.Text = "Use the list below to determine which wallet files will be synchronized with your Smartphone device. Use the Add Wallet button to add new wallets for synchronization and Remove Wallet to remove wallets from synchronization with your Smartphone.";

			//
			// columnHeaderWalletName
			//
			this.columnHeaderWalletName.Text = "Wallet Name";
			this.columnHeaderWalletName.Width = 160;

			//
			// columnHeaderFilePath
			//
			this.columnHeaderFilePath.Text = "File Path";
            // The path column takes what the 160 px name column leaves, less 10. At a 500 px page
            // width it is 330, so the two columns span 490 of the 494 px list.
            this.columnHeaderFilePath.Width = TabPage1.ClientRectangle.Width - 170;

			//
			// listViewSyncedWallets
			//
			this.listViewSyncedWallets.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                        this.columnHeaderWalletName,
                        this.columnHeaderFilePath});
			this.listViewSyncedWallets.FullRowSelect = true;
            this.listViewSyncedWallets.Location = new System.Drawing.Point(3, 60);
			this.listViewSyncedWallets.Name = "listViewSyncedWallets";
            // The list runs from y 60 to 45 px above the page's bottom edge, leaving the strip
            // where the Add and Remove buttons sit at Height - 35.
            this.listViewSyncedWallets.Size = new Size(TabPage1.ClientRectangle.Width - 6, TabPage1.ClientRectangle.Height - 105);
			this.listViewSyncedWallets.TabIndex = 6;
			this.listViewSyncedWallets.UseCompatibleStateImageBehavior = false;
			this.listViewSyncedWallets.View = System.Windows.Forms.View.Details;

			//
			// buttonAddWallet
			//
            this.buttonAddWallet.Location = new System.Drawing.Point(TabPage1.ClientRectangle.Width - 115, TabPage1.ClientRectangle.Height - 35);
			this.buttonAddWallet.Name = "buttonAddWallet";
			this.buttonAddWallet.Size = new System.Drawing.Size(105,25);
			this.buttonAddWallet.TabIndex = 7;
			this.buttonAddWallet.Text = "Add Wallet...";
			this.buttonAddWallet.BackColor = Color.Transparent;
			this.buttonAddWallet.Click += new System.EventHandler(this.buttonAddWallet_Click);

			//
			// buttonRemoveWallet
			//
			this.buttonRemoveWallet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			// Remove sits 120 px left of Add. Both are 105 px wide, so a 15 px gap separates them
			// and Add ends 10 px from the right edge.
			this.buttonRemoveWallet.Location = new System.Drawing.Point(TabPage1.ClientRectangle.Width - 235, TabPage1.ClientRectangle.Height - 35);
			this.buttonRemoveWallet.Name = "buttonRemoveWallet";
			this.buttonRemoveWallet.Size = new System.Drawing.Size(105,25);
			this.buttonRemoveWallet.TabIndex = 8;
			this.buttonRemoveWallet.Text = "Remove Wallet";
			this.buttonRemoveWallet.BackColor = Color.Transparent;
            this.buttonRemoveWallet.Click += new EventHandler(this.buttonRemoveWallet_Click);

			this.TabPage2.Controls.Add(this.labelUnSyncWalletsText);
			this.TabPage2.Controls.Add(this.bttonRemoveUnsyncedWallet);
			this.TabPage2.Controls.Add(this.listViewUnsynchronizedWallets);
			this.TabPage2.BackColor = System.Drawing.Color.White;
			this.TabPage2.Name = "TabPage2";
            // This uses the same sizing rule as the first tab page, and it must likewise precede
            // the children that read its client rectangle.
            this.TabPage2.Size = new System.Drawing.Size(this.TabsControl.ClientRectangle.Width - 10, this.TabsControl.ClientRectangle.Height - 26);
			this.TabPage2.Text = "Unsynchronized Wallets";

			//
			// labelUnSyncWalletsText
			//
			this.labelUnSyncWalletsText.Location = new System.Drawing.Point(3, 12);
			this.labelUnSyncWalletsText.Name = "labelUnSyncWalletsText";
            this.labelUnSyncWalletsText.Size = new Size(this.TabPage2.ClientRectangle.Width - 6, 40);
			this.labelUnSyncWalletsText.TabIndex = 11;
			this.labelUnSyncWalletsText.Text = "Listed below are wallets identified on your Smartphone that you asked not to sync with your PC. Use the Remove Wallet button to remove wallets from this list and have them synchronized with your PC computer in upcoming synchronizations.";

			//
			// columnHeader1
			//
            this.columnHeader1.Text = "Wallet Name";
            this.columnHeader1.Width = 160;

			//
			// columnHeader2
			//
            this.columnHeader2.Text = "GUID";
            // The ID column uses the same width rule as the path column on the first tab.
            this.columnHeader2.Width = TabPage2.ClientRectangle.Width - 170;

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
            this.listViewUnsynchronizedWallets.Location = new System.Drawing.Point(3, 60);
			this.listViewUnsynchronizedWallets.Name = "listViewUnsynchronizedWallets";
            // Anchored to all four sides, this list follows any later resize of its tab page,
            // while its initial width is 8 px less than the page.
            this.listViewUnsynchronizedWallets.Size = new System.Drawing.Size(TabPage2.ClientRectangle.Width - 8, TabPage2.ClientRectangle.Height - 105);
			this.listViewUnsynchronizedWallets.TabIndex = 9;
			this.listViewUnsynchronizedWallets.UseCompatibleStateImageBehavior = false;
			this.listViewUnsynchronizedWallets.View = System.Windows.Forms.View.Details;
			//
			// bttonRemoveUnsyncedWallet
			//
            this.bttonRemoveUnsyncedWallet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bttonRemoveUnsyncedWallet.Location = new System.Drawing.Point(TabPage2.ClientRectangle.Width - 117, TabPage2.ClientRectangle.Height - 35);
			this.bttonRemoveUnsyncedWallet.Name = "bttonRemoveUnsyncedWallet";
			this.bttonRemoveUnsyncedWallet.Size = new System.Drawing.Size(105,25);
			this.bttonRemoveUnsyncedWallet.TabIndex = 10;
			this.bttonRemoveUnsyncedWallet.Text = "Remove Wallet";
			this.bttonRemoveUnsyncedWallet.BackColor = Color.Transparent;
			this.bttonRemoveUnsyncedWallet.Click += new System.EventHandler(this.bttonRemoveUnsyncedWallet_Click);

			// 
			// openFileDialogWalletSelection
			// 
			this.openFileDialogWalletSelection = new System.Windows.Forms.OpenFileDialog();

            this.cButtonBack = new Button();
			// 
			// cButtonBack
			// 
			this.cButtonBack.Location = new System.Drawing.Point(30, this.Height - 42);
			this.cButtonBack.Name = "cButtonBack";
			this.cButtonBack.Size = new System.Drawing.Size(90, 25);
			this.cButtonBack.TabIndex = 1;
			this.cButtonBack.Text = "Back";
			this.cButtonBack.UseVisualStyleBackColor = true;
				this.cButtonBack.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
			this.cButtonBack.Click += new System.EventHandler(this.cButtonBack_Click);
			this.Controls.Add(this.cButtonBack);

            this.cButtonCancel = new Button();
			// 
			// cButtonCancel
			// 
			this.cButtonCancel.Location = new System.Drawing.Point(this.Width - 120, this.Height - 42);
			this.cButtonCancel.Name = "cButtonCancel";
			this.cButtonCancel.Size = new System.Drawing.Size(90, 25);
			this.cButtonCancel.TabIndex = 1;
			// Shown as Done, this button closes the page through DoForceClose.
			this.cButtonCancel.Text = "Done";
			this.cButtonCancel.UseVisualStyleBackColor = true;
				this.cButtonCancel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
			this.cButtonCancel.Click += new System.EventHandler(this.cButtonCancel_Click);
			this.Controls.Add(this.cButtonCancel);

			// The page draws its own title and bottom separator on each paint through the base
			// helpers.
			this.Paint += new PaintEventHandler(walletsConfigurationPage_Paint);
			this.ResumeLayout(false);
		}

		/////////////////////////////////////////

		public override void Init()
		{
			// Gives the synced list its empty-state text before any rows are added.
			this.listViewSyncedWallets.SetNoItemsLabel("No wallets configured for synchronization with Smartphone device.\n\nUse the Add Wallet button to add new wallets for syncing with your device.");
			System.Collections.Generic.Dictionary<string, string> walletList = new System.Collections.Generic.Dictionary<string, string>();

			// The keys are used as wallet file paths; the dictionary values are not read here.
			SyncedWalletsList.GetList(ref walletList, false);

			string walletName, walletGUID;
            foreach (string key in walletList.Keys)
			{
                // A wallet whose headers cannot be read is skipped without a message.
                // AddWalletToListView also drops any entry whose path or GUID is already shown, so
                // the view can list fewer wallets than storage holds.
                if (CDataManager.GetDataManager().GetWalletHeaders(key, out walletName, out walletGUID))
				{
                    AddWalletToListView(key, walletName, walletGUID);
				}
			}

			{
				System.Collections.Generic.Dictionary<string, string> walletListUnSync = new System.Collections.Generic.Dictionary<string, string>();

				ListViewItem listItem;
				// Each entry's value becomes the displayed name and its key the second column. No
				// header lookup or duplicate check is made for these rows.
				UnSyncedWalletsList.GetList(ref walletListUnSync);

				foreach (string key in walletListUnSync.Keys)
				{
						listItem = new System.Windows.Forms.ListViewItem(walletListUnSync[key], 0);
						listItem.SubItems.Add(key);
						// Passing Items.Count as the index appends each row at the end, keeping
						// storage order.
						this.listViewUnsynchronizedWallets.ItemsAdd(listItem, this.listViewUnsynchronizedWallets.Items.Count);
				}
			}
		}

		/// <summary>
		/// Returns false and adds nothing when the path or GUID is already listed. A true result
		/// only changes the view, so persisting is left to the caller: buttonAddWallet_Click stores
		/// the file, while Init does not because its entries came from storage.
		/// </summary>
		private bool AddWalletToListView(string fileNameWallet, string WalletName, string walletGUID)
		{
            if (IsWalletExistsInSyncedWalletsList(fileNameWallet, walletGUID)) // Check whether we already have the same wallets in our list to avoid duplicates
			{
				return false;
			}

			System.Windows.Forms.ListViewItem listItem = new System.Windows.Forms.ListViewItem(WalletName, 0);
            listItem.SubItems.Add(fileNameWallet);
            listItem.SubItems.Add(walletGUID);
            this.listViewSyncedWallets.ItemsAdd(listItem, this.listViewSyncedWallets.Items.Count);

			return true;
		}

        /// <summary>
        /// A linear scan that matches a row when either its path or its GUID equals the given
        /// value, ignoring case. So C:\W\a.swlt and c:\w\A.SWLT count as the same file, and two
        /// different files sharing a GUID count as duplicates.
        /// </summary>
        private bool IsWalletExistsInSyncedWalletsList(string walletFileName, string walletGUID)
		{
            foreach (ListViewItem item in this.listViewSyncedWallets.Items)
			{
                if (string.Compare(item.SubItems[1].Text, walletFileName, true) == 0)
                {
                    return true;
                }

                if (string.Compare(item.SubItems[2].Text, walletGUID, true) == 0)
                {
                    return true;
                }
            }
            return false;
		}

		/// <summary>
		/// Draws the base page's title and bottom separator on each paint.
		/// </summary>
		private void walletsConfigurationPage_Paint(object sender, PaintEventArgs e)
		{
			platformSyncPage_paintTitle(e);

			platformSyncPage_paintBottomSeparator(e);
		}

		private void cButtonCancel_Click(object sender, EventArgs args)
		{
			// Detaching the handler first means a repeated click cannot trigger the close a second
			// time.
			cButtonCancel.Click -= this.cButtonCancel_Click;
			DoForceClose();
		}

		private void cButtonBack_Click(object sender, EventArgs args)
		{
			// Detaching the handler first means a repeated click cannot trigger the back
			// navigation a second time.
			cButtonBack.Click -= this.cButtonBack_Click;
			DoForceBack();
		}

		private void cLinkLabelSyncingTutorial_LinkClicked(object sender, LinkLabelLinkClickedEventArgs args)
		{
			Help.ShowHelp(this, "http://www.vendor.example/products/blackberry/safewallet_pro/configuring_wallets_for_synchronization");
		}

		private void buttonAddWallet_Click(object sender, System.EventArgs args)
		{
			// The dialog only accepts existing .swlt files with valid names, and it starts in the
			// user's Personal folder.
			this.openFileDialogWalletSelection.AddExtension = true;
			this.openFileDialogWalletSelection.CheckFileExists = true;
			this.openFileDialogWalletSelection.CheckPathExists = true;
			this.openFileDialogWalletSelection.DefaultExt = ".swlt";
			this.openFileDialogWalletSelection.Filter = "SafeWallet Wallet File (*.swlt)|*.swlt";
			this.openFileDialogWalletSelection.ValidateNames = true;
			this.openFileDialogWalletSelection.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

			if (DialogResult.OK == openFileDialogWalletSelection.ShowDialog(this))
			{
                string WalletName, WalletGUID;

                // Headers are read before anything is added, so a file that cannot be read is
                // rejected with a message and never reaches the list or storage.
                if (CDataManager.GetDataManager().GetWalletHeaders(openFileDialogWalletSelection.FileName, out WalletName, out WalletGUID))
                {
                    // The view is updated first, and SyncedWalletsList.AddWallet runs only if that
                    // succeeded, so a duplicate path or GUID is never persisted.
                    if (this.AddWalletToListView(openFileDialogWalletSelection.FileName, WalletName, WalletGUID))
                    {
                        SyncedWalletsList.AddWallet(openFileDialogWalletSelection.FileName);
                    }
                    else
                    {
                        MessageBox.Show("A wallet with the same file name or same unique ID already exists in the list of synchronized wallets.", "Problem Adding Wallet", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                    }
                }
                else
                {
                    MessageBox.Show("Problem loading wallet file information. File format is either corrupted or that the file is locked and can't be accessed.", "Problem Adding Wallet", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                }
			}
		}

        private void buttonRemoveWallet_Click(object sender, EventArgs args)
		{
			// Only the first selected row is removed, and a click with nothing selected does
			// nothing. Storage is updated by file path, subitem 1, before the row leaves the view.
			if (this.listViewSyncedWallets.SelectedItems.Count > 0)
			{
				ListViewItem item = this.listViewSyncedWallets.SelectedItems[0];
                SyncedWalletsList.RemoveWallet(item.SubItems[1].Text);
				this.listViewSyncedWallets.ItemsRemove(item);
			}
		}

		private void bttonRemoveUnsyncedWallet_Click(object sender, EventArgs args)
		{
			// As with the synced list, only the first selected row is handled, and a click with
			// nothing selected does nothing.
			if (this.listViewUnsynchronizedWallets.SelectedItems.Count > 0)
			{
				ListViewItem item = this.listViewUnsynchronizedWallets.SelectedItems[0];
				// The key in subitem 1 is the one UnSyncedWalletsList supplied in Init, so the
				// same value is removed from storage and then from the view.
				UnSyncedWalletsList.RemoveWallet(item.SubItems[1].Text);
				this.listViewUnsynchronizedWallets.ItemsRemove(item);
			}
		}

	}
}
