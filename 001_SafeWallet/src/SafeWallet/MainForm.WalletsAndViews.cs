/*
 * Drives the main window's wallet tree, folder list view and card panel, and keeps the ribbon
 * buttons and context menu in step with whatever is selected. Opening a wallet loads it through
 * the data manager and builds its tree nodes, folders recursively and cards only in one display
 * mode. It then reselects the wallet's last active item, which feeds SetActiveObject and the list
 * view. Deletes change both the views and the data model and then save the wallet. The idle
 * monitor's events lock the application, bring the window forward on a second launch, or close and
 * reopen every wallet after a sync.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Drawing;

namespace SafeWallet
{
    using SafeWallet.Properties;
    using SafeWallet.ImportExportWizards;
    using CardProperties = Dictionary<string, CCardProperty>;
    using WalletProperties = Dictionary<string, object>;
    using DevExpress.XtraBars.Ribbon;
    using DevExpress.XtraBars;
    using OutlookStyleControls;
    using System.Xml.Serialization;
    using System.Security.Cryptography.X509Certificates;
    using System.Runtime.InteropServices;
    using DevExpress.XtraEditors;
    using DevExpress.Utils;
    
    //------------------------------------------------------------
    public partial class MainForm : RibbonForm
    {
        /// <summary>
        /// Shared store of the open wallets; its m_wallets collection maps each CWallet to its root
        /// GUID string and is read by opening, saving, closing and resync.
        /// </summary>
        private CDataManager m_dataManager = CDataManager.GetDataManager();
        private CDragAndDropInterface DragAndDropInterface = new CDragAndDropInterface();
        private CTemplates Templates = new CTemplates();
        private CPreFilterMessageMonitor PreFilterMessageMonitor = new CPreFilterMessageMonitor();
        /// <summary>
        /// Holds the current selection; SetActiveObject writes it and other handlers read it back
        /// through GetSyncObject.
        /// </summary>
        private CActiveObject activeObject = new CActiveObject();
        /// <summary>
        /// Application-level clipboard for cut, copy and paste of tree objects; Get returning null
        /// means there is nothing to paste, which disables Paste.
        /// </summary>
        private SWClipboard swClipboard = new SWClipboard();
         //------------------------------------------------------------
        private void SetActiveObject(object Obj)
        {
            // The selection is stored before any other work, so helpers called later in this
            // method read the new object rather than the old one.
            activeObject.Set(Obj); //do this as fast as possible at the begining, so it is available for the other functions which called in this function
            // A null object, as passed by ClearViews, CloseAll and resync, leaves every flag below
            // false, so nearly all edit actions end up disabled.
            CSyncObject syncObject = activeObject.GetSyncObject();
            if (ActiveWallet != null && syncObject != null)
            {
                ActiveWallet.LastActiveItemGUID = syncObject.ItemGuid;
            }

            // These flags depend on which Outlook bar pane is shown: the Wallets pane classifies
            // the object as wallet, folder or card, and the Templates pane classifies it as
            // template folder or template.
            bool WalletEnable = false, FolderEnable = false, CardEnable = false;
            bool IsTemplatesFolder = false, IsTemplate = false, IsCustomTemplateFolder = false, IsCustomTemplate = false;
            if (syncObject != null)
            {
                if (OutlookBar.SelectedButton == OutlookBar.Buttons[(int)OutlookBarButtonIndex.Wallets])
                {
                    if (syncObject is CWallet)
                        WalletEnable = true;
                    else if (syncObject is CFolder)
                        FolderEnable = true;
                    else if (syncObject is CCard)
                        CardEnable = true;
                }
                else
                {
                    // Fixed templates and custom templates are told apart by WalletType, and the
                    // two template folders by reference equality with the Templates instance.
                    IsTemplatesFolder = (syncObject == Templates.SafeWalletTemplatesFolder);
                    IsTemplate = syncObject is CCard && syncObject.WalletType == CWallet.EWalletType.wtFixedTemplate;
                    IsCustomTemplateFolder = (syncObject == Templates.CustomTemplatesFolder);
                    IsCustomTemplate = syncObject is CCard && syncObject.WalletType == CWallet.EWalletType.wtCustomTemplate;
                }
            }

            //This logic covers the case in which cut and paste perfomed within a favorite folder
            bool CutPasteWithinFavoritesFolder = false;
            // True when the selected tree node is the Favorites folder itself, or a card whose
            // parent node is the Favorites folder; creating, cutting and pasting are then blocked
            // there.
            if (OutlookBar.SelectedButton == OutlookBar.Buttons[(int)OutlookBarButtonIndex.Wallets] && tvWallets.SelectedNode != null && ActiveWallet != null)
            {
                if (tvWallets.SelectedNode.Tag is CFolder)
                    CutPasteWithinFavoritesFolder = ((CFolder)tvWallets.SelectedNode.Tag).FolderType == CFolder.EFolderType.ftFavorites;
                else if (tvWallets.SelectedNode.Tag is CCard)
                    CutPasteWithinFavoritesFolder = ((CFolder)tvWallets.SelectedNode.Parent.Tag).FolderType == CFolder.EFolderType.ftFavorites;
            }
            
            // These chained assignments give the bar buttons and menu items one value each: New
            // Wallet and the New Card and New Folder menu items appear only in the Wallets pane,
            // and New Folder and New Card are also disabled inside Favorites.
            barButtonNewWallet.Enabled = cmiNewCard.Visible = cmiNewFolder.Visible = OutlookBar.SelectedButton == OutlookBar.Buttons[(int)OutlookBarButtonIndex.Wallets];
            barButtonNewFolder.Enabled = barButtonNewCard.Enabled = cmiNewCard.Enabled = cmiNewFolder.Enabled = barButtonNewWallet.Enabled && !CutPasteWithinFavoritesFolder;
            barButtonNewTemplate.Enabled = cmiNewTemplate.Visible = OutlookBar.SelectedButton == OutlookBar.Buttons[(int)OutlookBarButtonIndex.Templates];
            // New Template is offered in the Templates pane but can only be used on the custom
            // templates folder or on a custom template.
            cmiNewTemplate.Enabled = IsCustomTemplateFolder || IsCustomTemplate;

            // Wallet details, password change and export appear only when a wallet is selected;
            // print and favorite toggling appear only for a card.
            cmiWalletDetails.Visible = cmiChangeWalletPassword.Visible = cmiExportWallet.Visible = WalletEnable;
            cmiPrintCard.Visible = CardEnable;
            cmiToggleFavorite.Visible = CardEnable;
            if(CardEnable)
                UpdateToggleFavoriteContextMenuItemText((CCard)syncObject);
            toolStripSeparator10.Visible = WalletEnable || CardEnable;

            // The Favorites folder can't be edited, copied or removed, unlike other folders.
            // ActiveWallet is dereferenced only when FolderEnable is true, because && stops at
            // false.
            barButtonEditSelected.Enabled = cmiEditSelected.Enabled = WalletEnable || CardEnable || IsCustomTemplate || (FolderEnable && syncObject != ActiveWallet.FolderFavorites);
            // Example: a card selected inside Favorites gives CardEnable true and
            // CutPasteWithinFavoritesFolder true, so Cut is disabled while Copy, Edit and Remove
            // stay enabled.
            barButtonCut.Enabled = cmiCutObject.Enabled = (FolderEnable || CardEnable) && !CutPasteWithinFavoritesFolder; 
            barButtonCopy.Enabled = cmiCopyObject.Enabled = CardEnable || IsCustomTemplate || IsTemplate || (FolderEnable && syncObject != ActiveWallet.FolderFavorites);

            // True when the Templates pane is shown and its selected node holds a fixed template;
            // pasting onto fixed templates is then blocked.
            bool IsFixedTemplateCopy = 
                tvTemplates.SelectedNode != null &&
                ((CSyncObject)tvTemplates.SelectedNode.Tag).WalletType == CWallet.EWalletType.wtFixedTemplate && 
                OutlookBar.SelectedButton == OutlookBar.Buttons[(int)OutlookBarButtonIndex.Templates];
            // Paste needs a non-empty clipboard and a target that is not Favorites, the fixed
            // templates folder, a fixed template or a fixed-template node.
            barButtonPaste.Enabled = cmiPasteObject.Enabled = !IsTemplatesFolder && !IsTemplate && !CutPasteWithinFavoritesFolder && swClipboard.Get() != null && !IsFixedTemplateCopy;
            barButtonRemove.Enabled = cmiRemoveObject.Enabled = WalletEnable || CardEnable || IsCustomTemplate || (FolderEnable && syncObject != ActiveWallet.FolderFavorites);
            // Only the Export Wizard button depends on this; it is enabled for a wallet, folder or
            // card in the Wallets pane and for nothing in the Templates pane.
            barButtonExportWizard.Enabled = WalletEnable || FolderEnable || CardEnable;
        }

        //------------------------------------------------------------
        private void UpdateToggleFavoriteContextMenuItemText(CCard Card)
        {
            // The menu text follows the card's current FavoriteCard state, so the single item adds
            // or removes depending on the card.
            this.cmiToggleFavorite.Text = Card.FavoriteCard ? "Remove From Favorites" : "Make Favorite";
        }
        //------------------------------------------------------------
        private TreeNode ActiveWalletNode
        {
            get { return m_activeWalletNode; }
        }
        //------------------------------------------------------------
        public CWallet ActiveWallet
        {
            get
            {
                // With no active wallet node there is no active wallet; otherwise the node's Tag
                // is expected to hold the CWallet.
                if (m_activeWalletNode == null)
                {
                    return null;
                }

                return (CWallet)m_activeWalletNode.Tag;
            }
        }

        //------------------------------------------------------------
        public MainForm(string argsWalletPath)
        {
            // A wallet path from the command line is only added to the recent-wallets list here;
            // it is not opened in the constructor.
            if (!string.IsNullOrEmpty(argsWalletPath))
            {
                m_dataManager.AddWalletToLastOpenedWallets(argsWalletPath);
            }

            // The idle, second-instance and sync-finished events are subscribed and the idle timer
            // is started before the form's controls are created.
            PreFilterMessageMonitor.event_IdelFired += new EventHandler(PreFilterMessageMonitor_IdelFired);
            PreFilterMessageMonitor.event_InstanceInitiatedFired += new EventHandler(PreFilterMessageMonitor_event_InstanceInitiatedFired);
            PreFilterMessageMonitor.event_WalletSyncFinished += new EventHandler(PreFilterMessageMonitor_event_WalletSyncFinished);
            PreFilterMessageMonitor.idelInit();

            InitializeComponent();
            // If the U3Interface check fails, the process ends right away with exit code 0 and the
            // rest of the setup does not run.
            if (!U3Interface.IsStartedProperly())
            {
                System.Environment.Exit(0);
            }

            pnlCardContainer.imageListCardDetails = imageListCardDetails;

            splitContainer.Panel2MinSize = 265;

            // A saved minimized state is restored as maximized, so the window never starts
            // minimized; any other saved state is used as stored.
            this.WindowState = CSettings.Get.WindowState == (int)FormWindowState.Minimized ? FormWindowState.Maximized : (FormWindowState)CSettings.Get.WindowState;
            int windowSize = CSettings.Get.WindowSize;
            // The saved size packs the width in the low word and the height in the high word, and
            // each is raised to at least the form's MinimumSize.
            Size = new Size(Math.Max(CMathExtension.LoWord(windowSize), MinimumSize.Width), Math.Max(CMathExtension.HiWord(windowSize), MinimumSize.Height));
            int winLoc = CSettings.Get.WindowLocation;
            // The saved location is used only when neither word equals 65535; otherwise the form
            // is centered on screen.
            if (CMathExtension.LoWord(winLoc) != 65535 && CMathExtension.HiWord(winLoc) != 65535)
            {
                this.StartPosition = FormStartPosition.Manual;
                this.Location = new Point(CMathExtension.LoWord(winLoc), CMathExtension.HiWord(winLoc));
            }
            else
            {
                this.StartPosition = FormStartPosition.CenterScreen;
            }

            // Both saved splitter distances are clamped against the panel minimums and the current
            // width before they are assigned.
            splitContainer.SplitterDistance = VeirfySplitterDistance(CSettings.Get.SplitterDistance, splitContainer.Panel1MinSize, splitContainer.Panel2MinSize, splitContainer.Width);
            splitContainerRightSide.SplitterDistance = VeirfySplitterDistance(CSettings.Get.Splitter2Distance, splitContainerRightSide.Panel1MinSize, splitContainerRightSide.Panel2MinSize, splitContainerRightSide.Width);
            
            // The SplitterMoved, Resize, Layout and LocationChanged handlers are attached only
            // after the restored sizes and distances are applied, so those assignments don't reach
            // the handlers.
            splitContainer.SplitterMoved += new SplitterEventHandler(splitContainer_SplitterMoved);
            splitContainerRightSide.SplitterMoved += new SplitterEventHandler(splitContainerRightSide_SplitterMoved);
            this.Resize += new EventHandler(MainForm_Resize);
            this.Layout += new LayoutEventHandler(MainForm_Layout);
            this.LocationChanged += new EventHandler(MainForm_LocationChanged);

            // The saved layout is applied by calling the same handlers that the view buttons use,
            // with null arguments; any other stored value keeps the designer's layout.
            switch (CSettings.Get.ViewLayout)
            {
                case (int)CExpandedView.ELayoutType.ltTiles:
                    barButtonItemViewSmallIcons_ItemClick(null, null);
                    break;
                case (int)CExpandedView.ELayoutType.ltLargeIcon:
                    barButtonItemViewLargeIcons_ItemClick(null, null);
                    break;
                case (int)CExpandedView.ELayoutType.ltDetails:
                    barButtonItemViewDetails_ItemClick(null, null);
                    break;
            }

            // With the no-cards setting, the upper right panel is collapsed. Otherwise the list
            // view is moved from Panel2 into Panel1, so the list sits above the card panel.
            splitContainerRightSide.Panel1Collapsed = CSettings.Get.IncludeCardsDisplay == CExpandedView.eicdNoCards;
            barButtonItemIncludeCards.Checked = !splitContainerRightSide.Panel1Collapsed;
            if (barButtonItemIncludeCards.Checked)
            {
                splitContainerRightSide.Panel2.Controls.Remove(lvExpandView);
                splitContainerRightSide.Panel1.Controls.Add(lvExpandView);
            }
            lvExpandView.SetNoItemsLabel(splitContainerRightSide.Panel1Collapsed ? "No Items Available" : "No Cards Available");
            // The CheckedChanged handler is attached only after Checked is set from the settings,
            // so restoring the state does not run it.
            barButtonItemIncludeCards.CheckedChanged += new ItemClickEventHandler(barButtonItemIncludeCards_CheckedChanged);

            // The quick search panel is shown only when both settings equal 1.
            SetQuickSearchPanelShowState(CSettings.Get.QuickSearchVisible == 1 && CSettings.Get.UseQuickSearchPanel == 1, false);
        }

        #region IdelChecker
        //------------------------------------------------------------
        private void PreFilterMessageMonitor_IdelFired(object sender, EventArgs e)
        {
            // The dialog is modal, so the decision to lock or continue is made before the handler
            // returns.
            AutoLockNotification dlg = new AutoLockNotification();
            dlg.ShowDialog();
            if (dlg.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                LockSafeWallet(false);
            }
            else
            {
                // The idle time starts again after Cancel.
                PreFilterMessageMonitor.idelInit();
            }
        }
        //------------------------------------------------------------
        private void PreFilterMessageMonitor_event_InstanceInitiatedFired(object argsExists, EventArgs e)
        {
            // The sender of this event carries a count that is cast to int. When the app sits in
            // the tray, the tray double-click handler restores the window; otherwise the window is
            // shown and forced to the foreground.
            if (SWNotifyIcon.Visible)
            {
                SWNotifyIcon_DoubleClick(this, null);
            }
            else
            {
                Show();
                WindowState = FormWindowState.Normal;
                BringToFront();
                CImportFunctions.SetForegroundWindow(this.Handle);

                // When the count is positive and a most recent wallet is recorded, that wallet is
                // opened, with a password prompt because no salt is passed.
                if ((int)argsExists > 0 && !string.IsNullOrEmpty(CSettings.Get.RecentWallet1))
                    OpenWallet(CSettings.Get.RecentWallet1, null);
            }
        }
        //------------------------------------------------------------
        private void PreFilterMessageMonitor_event_WalletSyncFinished(object sender, EventArgs e)
        {
            // Nothing is reloaded unless a wallet is active and an object is selected.
            if (ActiveWallet == null || activeObject.GetSyncObject() == null)
                return;
            
            // The active wallet's root GUID is kept so its node can be reselected after all
            // wallets are reopened as new objects.
            Guid SelectedRootNodeGuid =ActiveWallet.RootGUID;
            TreeNode ReloadSelectingNode = null;

            //Close wallets
            List<string> FilesToReopen = new List<string>();
            // Each wallet's password salt is stored at the same index as its file name, so the
            // wallets can be reopened below without asking for passwords.
            List<byte[]> PswdsSalts = new List<byte[]>();
            foreach (CWallet wallet in m_dataManager.m_wallets.Keys)
            {
                FilesToReopen.Add(wallet.RootFileName);
                PswdsSalts.Add(wallet.GetPswdSalt());
            }
            // The collection is emptied before reopening because OpenWallet refuses any file whose
            // GUID is still in m_wallets.
            m_dataManager.m_wallets.Clear();

            //Clear and dismiss active object
            SetActiveObject(null);
            ClearViews();
            tvWallets.Nodes.Clear();
            
            //Open Wallets
            int i = 0;
            CWallet Wallet;
            foreach (string fileToReopen in FilesToReopen)
            {
                // OpenWallet selects the node of the wallet it just added, so right after the
                // matching wallet opens, SelectedNode is the node to restore.
                Wallet = OpenWallet(fileToReopen, PswdsSalts[i]);
                if (Wallet != null && Wallet.RootGUID == SelectedRootNodeGuid)
                    ReloadSelectingNode = tvWallets.SelectedNode;
                i++;
            }

            // The node is reassigned only if a later wallet moved the selection, so the original
            // wallet stays selected at the end.
            if (ReloadSelectingNode != null && tvWallets.SelectedNode != ReloadSelectingNode)
                tvWallets.SelectedNode = ReloadSelectingNode;
        }
        #endregion

        //------------------------------------------------------------
        private int VeirfySplitterDistance(int Distance, int minWidthPanel1, int minWidthPanel2, int width)
        {
            // Clamps the distance into [minWidthPanel1, width - minWidthPanel2]. Example with
            // width 800 and minimums 100 and 265: 50 becomes 100, 700 becomes 535, and 300 stays
            // 300.
            if (Distance < minWidthPanel1)
            {
                return minWidthPanel1;
            }
            else
                if (Distance > (width - minWidthPanel2))
                {
                    return (width - minWidthPanel2);
                }

            return Distance;
        }
        //------------------------------------------------------------
        private TreeNode AddCRootToTreeView(CWallet Wallet, TreeView treeView)
        {
            // Adds a loaded wallet to the tree, records it as recently opened, and returns the
            // node selected for its last active item, or null for a null wallet.
            if (Wallet == null)
            {
                return null;
            }

            if (Wallet != null)
            {
                m_dataManager.AddWalletToLastOpenedWallets(Wallet.RootFileName);
            }

            // The image lists are filled when the first wallet is shown.
            if (imageListSmall.Images.Count == 0)
            {
                InitImageLists();
            }

            // The wallet's position among the stored GUID values, in 32-digit "N" format, becomes
            // its insertion index, so tree order follows the collection's order.
            int iWallet = m_dataManager.m_wallets.IndexOfValue(Wallet.RootGUID.ToString("N"));
            TreeNode nodeNewWallet = AddFileObjectToTreeView(Wallet, tvWallets.Nodes, iWallet);

            Guid gLastActiveItem = Wallet.LastActiveItemGUID;

            // Selecting the node restores the wallet's last active item, or the wallet itself when
            // that item is not in the tree.
            treeView.SelectedNode = GetLastActiveObjectNode(nodeNewWallet, Wallet);

            // In the mode where the tree shows folders only, a card can't be selected in the tree,
            // so the matching card is looked for in the list view instead and selected there.
            if (CSettings.Get.IncludeCardsDisplay == CExpandedView.eicdNoFoldersCards)
            {
                //select item on right hand side panel as well.
                foreach (ListViewItem lvItem in lvExpandView.Items)
                {
                    if (((CSyncObject)lvItem.Tag).ItemGuid == gLastActiveItem)
                    {
                        // The list view receives focus before the item is selected, and the loop
                        // stops at the first item whose GUID matches.
                        lvExpandView.Focus();
                        lvItem.Selected = true;
                        break;
                    }
                }
            }

            return treeView.SelectedNode;
        }
        //------------------------------------------------------------
        public TreeNode AddFileObjectToTreeView(CSyncObject syncObject, TreeNodeCollection nodesCollection, int iObject)
        {
            if (syncObject == null)
            {
                return null;
            }
            
            // Folders are always added, recursively. Cards get tree nodes only with the no-cards
            // setting, where the list view is hidden. Any other object adds nothing and gives
            // null.
            switch (syncObject.ObjectType)
            {
                case CFileObject.EFileObjectType.botFolder:
                    return AddFolderToTreeView((CFolder)syncObject, nodesCollection, iObject);
                case CFileObject.EFileObjectType.botCard:
                    if (CSettings.Get.IncludeCardsDisplay == CExpandedView.eicdNoCards)
                    {
                        return AddCardToTreeView((CCard)syncObject, nodesCollection, iObject);
                    }
                    break;
            }

            return null;
        }

        //------------------------------------------------------------
        private TreeNode AddFolderToTreeView(CFolder folder, TreeNodeCollection nodesCollection, int iObject)
        {
            if (folder == null)
            {
                return null;
            }

            // The caption and icon come from the folder object; both image index arguments are the
            // same, so the icon doesn't change when the node is selected.
            TreeNode folderNode = new TreeNode(folder.Caption, folder.IconIndex, folder.IconIndex); //leave two images even though they are the same one
            folderNode.Tag = folder;

            int i = 0;
            // Children are added to the new node before the node is inserted, so the whole subtree
            // enters the tree in one insert; each child's loop counter is its insertion index.
            foreach (CSyncObject item in folder.ChildObjects)
            {
                AddFileObjectToTreeView(item, folderNode.Nodes, i);
                i++;
            }

            // The saved Expanded flag restores each folder's expanded or collapsed state.
            if (folder.Expanded)
            {
                folderNode.Expand();
            }
            else
            {
                folderNode.Collapse();
            }
            nodesCollection.Insert(iObject, folderNode);

            return folderNode;
        }

        //------------------------------------------------------------
        private TreeNode AddCardToTreeView(CCard card, TreeNodeCollection nodesCollection, int iCard)
        {
            if (card == null || nodesCollection == null)
            {
                return null;
            }

            // Insert places the card at position iCard with the caption as its text; a null card
            // or collection returns null and adds nothing.
            TreeNode cardNode = nodesCollection.Insert(iCard, card.Caption);
            cardNode.Tag = card;

            cardNode.SelectedImageIndex = cardNode.ImageIndex = card.IconIndex;

            return cardNode;
        }
        
        //------------------------------------------------------------
        private TreeNode GetLastActiveObjectNode(TreeNode nodeNewWallet, CWallet Wallet)
        {
            TreeNode NodeToReturn = nodeNewWallet;

            // The stored GUID is searched depth-first from the wallet root; with the current
            // display setting, a card may resolve to its containing folder.
            CSyncObject lastActiveObject = GetTreeViewItemToSelectByItemGuid(Wallet, Wallet.LastActiveItemGUID);
            if (lastActiveObject == null)
                return NodeToReturn;//This might happen if the last item we selected is card, and settings changed to while in wallet level, so get cards only execluded 

            // The node holding the resolved object is looked up under the new wallet node.
            return GetTreeNode(nodeNewWallet, lastActiveObject, true);
       }

        //------------------------------------------------------------
        private CSyncObject GetTreeViewItemToSelectByItemGuid(CFolder Folder, Guid LastActiveItemGUID)
        {
            //search for item and folder+card view
            foreach (CSyncObject icSubObj in Folder.ChildObjects)
            {
                // Subfolders are searched before this child's own GUID is compared, so a match
                // deeper in a subfolder is found first.
                if (icSubObj is CFolder)
                {
                    CSyncObject foundObject = GetTreeViewItemToSelectByItemGuid((CFolder)icSubObj, LastActiveItemGUID);
                    if (foundObject != null)
                        return foundObject;
                }
                // Only the no-cards setting puts card nodes in the tree. Otherwise a matched card
                // maps to the folder that holds it. Example: card X in folder F under the
                // folders-only setting returns F.
                if (icSubObj.ItemGuid == LastActiveItemGUID)
                    return CSettings.Get.IncludeCardsDisplay == CExpandedView.eicdNoCards ? icSubObj : ((icSubObj is CCard) ? (CSyncObject)Folder : icSubObj);
            }

            return null;
        }

        //------------------------------------------------------------
        private TreeNode GetActiveWalletNode(TreeNode Node)
        {
            if (Node == null)
            {
                return null;
            }

            // Level 0 marks a root node, so climbing parents from any node reaches the wallet node
            // that contains it.
            while (Node.Level > 0)
            {
                Node = Node.Parent;
            }

            return Node;
        }

        //------------------------------------------------------------
        private CWallet OpenWallet(string fileName, byte[] pswdSalt)
        {
            CWallet wallet = null;
            String walletCaption;
            string walletGUID;

            // The file's header GUID is read first; if a wallet with that GUID is already open,
            // the user is told and nothing is loaded.
            if (m_dataManager.GetWalletHeaders(fileName, out walletCaption, out walletGUID) && !string.IsNullOrEmpty(walletGUID) && m_dataManager.m_wallets.ContainsValue(walletGUID))
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(LookAndFeel, "The selected wallet file: " + fileName + " is already opened. Wallet opening operation canceled.", "Wallet Already Opened", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                return null;
            }

            string password = string.Empty;
            // A password is asked for only when no salt is given; a salt from a previous session
            // reopens the wallet with an empty password string.
            if (pswdSalt == null)
            {
                password = AskForUserPassword(fileName);
                // Cancel returns null from AskForUserPassword; both null and an empty entry stop
                // the open.
                if (string.IsNullOrEmpty(password))
                {
                    return null;
                }
            }

            // Load failures are shown by error type; a canceled load is silent, and every failure
            // returns null.
            EAppErrors ret = m_dataManager.LoadWalletFromFile(fileName, password, true, false, out wallet, CWallet.EWalletType.wtNormal, pswdSalt);
            if (ret != EAppErrors.aeSUCCESS || wallet == null)
            {
                switch (ret)
                {
                    case EAppErrors.aeLOAD_WALLET_INVALID_FILE_FORMAT:
                        DevExpress.XtraEditors.XtraMessageBox.Show(LookAndFeel, "Failed to open wallet file " + fileName + ". File format seems to be corrupted.", "File Format Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                        break;
                    case EAppErrors.aeLOAD_WALLET_INVALID_PASSWORD:
                        DevExpress.XtraEditors.XtraMessageBox.Show( LookAndFeel, "Failed to open " + fileName + ". Password is invalid", "Invalid Password", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                        break;
                    case EAppErrors.aeLOAD_WALLET_UNAUTHORIZED_ACCESS:
                        DevExpress.XtraEditors.XtraMessageBox.Show(LookAndFeel, "Failed to open " + fileName + ". You are unauthorized to access the file.", "Unauthorized Access", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                        break;
                    case EAppErrors.aeLOAD_WALLET_CANCELED:
                        //treat error of canceled loading as silent
                        break;
                    default:
                        DevExpress.XtraEditors.XtraMessageBox.Show(LookAndFeel, "Failed to open " + fileName + ". Password is invalid or the file was corrupted.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                        break;
                }

                return null;
            }

            //Need to focus on the tvWallets in order to get the select event (otherwise we wont get it!)
            tvWallets.Focus();
            // The tree is focused before selecting, as the comment above explains, so that
            // selecting the new wallet node raises the select event.
            tvWallets.SelectedNode = AddCRootToTreeView(wallet, tvWallets);

            //restart monitor
            PreFilterMessageMonitor.idelInit();
            return wallet;
        }

        //------------------------------------------------------------
        private string AskForUserPassword(string fileName)
        {
            // The dialog receives the file path and the wallet name derived from it.
            OpenPasswordForm openPasswordForm = new OpenPasswordForm(fileName, WizardsHelperFunctions.GetWalletName(fileName));

            // Any result other than OK gives null, which OpenWallet treats as a cancel.
            if (openPasswordForm.ShowDialog() != DialogResult.OK)
                return null;
            else
                return openPasswordForm.Password;
        }

        //------------------------------------------------------------
        private void SaveWallet_Click(object sender, EventArgs e)
        {
            // Saves only the wallet of the current tree selection.
            SaveWalletToFile(ActiveWallet);
        }
        //------------------------------------------------------------
        private void SaveAll_Click(object sender, EventArgs e)
        {
            // Saves every open wallet in the data manager's order.
            foreach (CWallet wallet in m_dataManager.m_wallets.Keys)
            {
                SaveWalletToFile(wallet);
            }
        }

        //------------------------------------------------------------
        private void miStatusBar_Click(object sender, EventArgs e)
        {
        }
        //------------------------------------------------------------
        private void miToolBars_Click(object sender, EventArgs e)
        {
        }
        //------------------------------------------------------------
        private void CloseWallet(ref CWallet wallet, TreeNode walletNode)
        {
            // A null wallet is ignored; a null node still lets the data manager close the wallet,
            // with no tree change.
            if (wallet == null)
            {
                return;
            }
            
            // Passed by ref, so the data manager can update the caller's variable.
            m_dataManager.CloseWallet(ref wallet);

            if (walletNode == null)
            {
                return;
            }

            walletNode.Remove();
        }
        //------------------------------------------------------------
        private void DeleteText_Click(object sender, EventArgs e)
        {
            DeleteText();
        }

        //------------------------------------------------------------
        private void CopyText_Click(object sender, EventArgs e)
        {
            CopyText();
        }

        //------------------------------------------------------------
        private void CutText_Click(object sender, EventArgs e)
        {
            CutText();
        }

        //------------------------------------------------------------
        private void PasteText_Click(object sender, EventArgs e)
        {
            PasteText();
        }

        //------------------------------------------------------------
        private void UndoTextEdit_Click(object sender, EventArgs e)
        {
            UndoTextEdit();
        }

        //------------------------------------------------------------
        private void RedoTextEdit_Click(object sender, EventArgs e)
        {
            RedoTextEdit();
        }
        
        //------------------------------------------------------------
        private void CloseAll()
        { 
            CWallet Wallet;

            // A copy of the nodes is walked, because closing a wallet removes its node.
            foreach (TreeNode node in new System.Collections.ArrayList(tvWallets.Nodes))
            {
                // Each root node's Tag is expected to hold its CWallet.
                Wallet = (CWallet)node.Tag;
                CloseWallet(ref Wallet, node);
            }

            // Once every wallet is closed, the selection is cleared and the views are reset, so
            // the menus end up disabled.
            SetActiveObject(null);
            ClearViews();
        }
        
        //------------------------------------------------------------
        private void OutlookBar_Click(object sender, OutlookBar.ButtonClickEventArgs e)
        {
            // Switching panes empties the clipboard, so an object cut or copied in one pane can't
            // be pasted in the other.
            swClipboard.Clear();

            if (OutlookBar.SelectedButton == OutlookBar.Buttons[(int)OutlookBarButtonIndex.Wallets])
            {
                tvWallets.BringToFront();
                tvWallets.Focus();
                // The AfterSelect handler is called directly with null arguments to rebuild the
                // views and commands for the pane that is now shown.
                tvWallets_AfterSelect(sender, null);
            }
            else
            {
                // Templates are loaded into their tree the first time that pane is opened.
                if (tvTemplates.Nodes.Count <= 0)
                {
                    LoadTemplatesToTree();
                }

                tvTemplates.BringToFront();
                tvTemplates.Focus();
                tvTemplates_AfterSelect(sender, null);
            }
        }

        //------------------------------------------------------------
        private bool IsWalletNodeSelected(TreeView treeView)
        {
            // False when nothing is selected or the selected node has no Tag.
            if (treeView.SelectedNode == null || treeView.SelectedNode.Tag == null)
            {
                return false;
            }

            return (treeView.SelectedNode.Tag is CWallet);
        }

        //------------------------------------------------------------
        private bool IsFolderNodeSelected(TreeView treeView)
        {
            // Wallet nodes are ruled out first, so only folder nodes that are not wallets count.
            if (IsWalletNodeSelected(treeView) || treeView.SelectedNode == null || treeView.SelectedNode.Tag == null)
            {
                return false;
            }

            return (treeView.SelectedNode.Tag is CFolder);
        }

        //------------------------------------------------------------
        private bool IsCardNodeSelected(TreeView treeView)
        {
            if (treeView.SelectedNode == null || treeView.SelectedNode.Tag == null)
            {
                return false;
            }

            return (treeView.SelectedNode.Tag is CCard);
        }

        //------------------------------------------------------------
        private bool RenameWallet(CWallet wallet, string newName)
        {
            // These rename helpers only set Caption and report success unconditionally; no check
            // or save is done here.
            wallet.Caption = newName;
            return true;
        }

        //------------------------------------------------------------
        private bool RenameCard(CCard card, CFolder parent, string newName)
        {
            card.Caption = newName;
            return true;
        }

        //------------------------------------------------------------
        private bool RenameFolder(CFolder folder, CFolder parent, string newName)
        {
            folder.Caption = newName;
            return true;
        }

        //------------------------------------------------------------
        private bool RenameProperty(CCardProperty property, string newName)
        {
            property.Caption = newName;
            return true;
        }
        #region lvView Expand logic
        //------------------------------------------------------------
        private void ExpandFolderContent(CFolder Folder, bool HideDateModifiedColumn)
        {
            // Drawing of the list view is turned off while it is rebuilt and turned back on at the
            // end, so it repaints once instead of once per item.
            CImportFunctions.SendMessage((int)lvExpandView.Handle, CImportFunctions.WM_SETREDRAW, 0, 0); //redraw off
            pnlCardContainer.ClearCard();
            
            // The list has three fixed columns and a fourth, Date Modified, column that is removed
            // or added again; checking the count keeps the column from being removed twice or
            // added twice.
            if (HideDateModifiedColumn)
            {
                if (lvExpandView.Columns.Count == 4)
                {
                    lvExpandView.Columns.RemoveAt(3);
                }
            }
            else if (lvExpandView.Columns.Count == 3)
            {
                lvExpandView.Columns.Add("columnHeaderDateModified", "Date Modified", 100);
            }

            // The empty-list text is chosen from the folder's wallet type and, for normal wallets,
            // from whether the folder is Favorites and from the display setting.
            switch (Folder.WalletType)
            {
                case CWallet.EWalletType.wtNormal:
                    if (Folder == ActiveWallet.FolderFavorites)
                    {
                        lvExpandView.SetNoItemsLabel("No favorite cards defined. Right click any of your cards and use the Mark Favorite menu item to mark favorite cards.");
                    }
                    else
                        lvExpandView.SetNoItemsLabel(CSettings.Get.IncludeCardsDisplay == CExpandedView.eicdNoFoldersCards ? "No Cards Available" : "No Items Available");

                    break;
                case CWallet.EWalletType.wtFixedTemplate:
                    lvExpandView.SetNoItemsLabel("No Fixed Templates Available");
                    break;
                case CWallet.EWalletType.wtCustomTemplate:
                    lvExpandView.SetNoItemsLabel("No Custom Templates Available");
                    break;
            }
            
            // Clear the items, so they wont be cumulative
            lvExpandView.ItemsClear();

            // Fill the view with the new values, that are the items in the folder
            foreach (CSyncObject subSyncObj in Folder.ChildObjects)
            {
                // Items are appended in the folder's own child order rather than placed by
                // comparison.
                InsertSyncObjToExpandView(subSyncObj, HideDateModifiedColumn, true);
            }
            
            lvExpandView.BringToFront();
            CImportFunctions.SendMessage((int)lvExpandView.Handle, CImportFunctions.WM_SETREDRAW, 1, 0); //redraw on
            lvExpandView.Refresh();
        }
        /// <summary>
        /// Insert Sync Object to the expanded view
        /// </summary>
        /// <param name="SyncObject">Data to be appended</param>
        /// <param name="HideDateModifiedColumn">Should the item hide the last modified column</param>
        /// <param name="AppendItem">TRUE item would be appended otherwise item would be added to position based on comparison</param>
        /// <returns>Appened item</returns>
        public ListViewItem InsertSyncObjToExpandView(CSyncObject SyncObject, bool HideDateModifiedColumn, bool AppendItem)
        {
            // With the no-cards setting, the list shows folders and cards; in every other mode it
            // shows cards only, and a folder returns null without being inserted.
            if (CSettings.Get.IncludeCardsDisplay == CExpandedView.eicdNoCards || SyncObject is CCard)
            {
                //Initialize Item
                ListViewItem lvItem = new ListViewItem(SyncObject.Caption, SyncObject.IconIndex);
                lvItem.Tag = SyncObject;

                // The count column shows, for a card in the Templates pane, all its properties;
                // for a card elsewhere, the properties with a value; and for a folder, its number
                // of children.
                lvItem.SubItems.Add((SyncObject is CCard ? (OutlookBar.SelectedButton == OutlookBar.Buttons[(int)OutlookBarButtonIndex.Templates] ? ((CCard)SyncObject).Properties.Count.ToString() : ((CCard)SyncObject).GetCountPropertiesWithValue().ToString()) : ((CFolder)SyncObject).ChildObjects.Count.ToString()));
                lvItem.SubItems.Add((SyncObject is CCard ? "Card" : "Folder"));
                if (!HideDateModifiedColumn)
                {
                    lvItem.SubItems.Add(SyncObject.LastModificationDate.ToShortDateString());
                }

                if (AppendItem)
                {
                    // In append mode the item goes to the end of the list.
                    return lvExpandView.ItemsAdd(lvItem, lvExpandView.Items.Count);
                }

                // Otherwise the item goes before the first item that compares greater. Example:
                // existing items A, C, E and new item D stop at E, so D is inserted at index 2.
                int i = 0;
                foreach (ListViewItem subLVItem in lvExpandView.Items)
                {
                    if (((CSyncObject)subLVItem.Tag).CompareTo((CSyncObject)lvItem.Tag) > 0)
                    {
                        break;
                    }
                    i++;
                }

                return lvExpandView.ItemsAdd(lvItem, i);
            }
            else
            {
                return null;
            }
        }
        #endregion
        //------------------------------------------------------------
        private void ExpandCardContent(CCard Card)
        {
            // The last argument tells the card panel whether a template from the Templates pane is
            // shown.
            pnlCardContainer.ShowCard(Card, imageListLarge, (OutlookBar.SelectedButton == OutlookBar.Buttons[(int)OutlookBarButtonIndex.Templates]));
            pnlCardContainer.BringToFront();

            // With the no-cards setting, if the list view had focus, focus is handed back to the
            // tree of the pane that is shown.
            if (CSettings.Get.IncludeCardsDisplay == CExpandedView.eicdNoCards && lvExpandView.Focused)
            {
                if (OutlookBar.SelectedButton == OutlookBar.Buttons[(int)OutlookBarButtonIndex.Templates])
                {
                    tvTemplates.Focus();
                    return;
                }

                tvWallets.Focus();
            }
        }

        //------------------------------
        private void ClearViews()
        {
            // Empties the list, shows it in front of the card panel and clears the card panel,
            // then runs the wallet tree's select handler with null arguments to refresh.
            lvExpandView.ItemsClear();
            lvExpandView.BringToFront();
            pnlCardContainer.ClearCard();
            tvWallets_AfterSelect(this, null);
        }

        #region DeleteLogic
        //------------------------------------------------------------
        private void RemoveWallet(CSyncObject syncObject, TreeNode nodeItem, bool IncludeConfirmation)
        {
            // Passing false skips the question; otherwise the delete goes ahead only on Yes.
            if (!IncludeConfirmation || DevExpress.XtraEditors.XtraMessageBox.Show(LookAndFeel, "Are you sure you want to delete wallet: " + syncObject.Caption + "?", "Confirm Wallet Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                CWallet wallet = (CWallet)syncObject;

                // The tree node is removed first, then the data manager deletes the wallet through
                // the ref variable.
                nodeItem.Remove();
                m_dataManager.DeleteWallet(ref wallet);
            }
        }

        //------------------------------------------------------------
        private void RemoveFolder(CSyncObject syncObject, TreeNode nodeItem, ListViewItem lvItem, bool IncludeConfirmation)
        {
            // A tree node means the delete started from the tree; without one, the folder's node
            // is found under the active wallet node and its list item is removed as well.
            if (!IncludeConfirmation || DevExpress.XtraEditors.XtraMessageBox.Show(LookAndFeel, "Are you sure you want to delete folder: " + syncObject.Caption + "?", "Confirm Folder Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                // Removing a node can select a node of another wallet, so the wallet is taken first.
                CWallet wallet = ActiveWallet;
                if (nodeItem != null)
                {
                    CFolder folder = (CFolder)syncObject;
                    // The parent folder is read from the node before Remove, since a removed node
                    // no longer has a parent.
                    CFolder parent = (CFolder)nodeItem.Parent.Tag;

                    tvWallets.Focus();
                    nodeItem.Remove();

                    parent.DeleteChild(folder);
                    // The wallet is saved after each folder delete.
                    SaveWalletToFile(wallet);
                }
                else
                {
                    //Find node and item to be removed
                    CFolder folder = (CFolder)syncObject;
                    TreeNode node = GetTreeNode(ActiveWalletNode, folder, true);
                    CFolder parent = (CFolder)node.Parent.Tag;

                    node.Remove();
                    RemoveLVItem(lvItem);
                    parent.DeleteChild(folder);

                    SaveWalletToFile(wallet);
                }
            }
        }

        //------------------------------------------------------------
        private void RemoveCard(CSyncObject syncObject, TreeNode nodeItem, ListViewItem lvItem, bool IncludeConfirmation)
        {
            CCard card = (CCard)syncObject;
            // Custom templates are deleted through this method as well; only the wording of the
            // question changes.
            bool IsTemplate = card.WalletType == CWallet.EWalletType.wtCustomTemplate;

            if (!IncludeConfirmation || DevExpress.XtraEditors.XtraMessageBox.Show(LookAndFeel, "Are you sure you want to delete the " + (IsTemplate ? "template" : "card") + ": " + syncObject.Caption + "?", "Confirm Card Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                // Removing a node can select a node of another wallet (or the fixed templates), so
                // the wallet and its node are taken first.
                TreeNode walletNode = ActiveWalletNode;
                CWallet wallet = ActiveWallet;
                if (nodeItem != null)
                {
                    tvWallets.Focus();
                    // Removes the card from the parent folder of the given node and then removes
                    // that node.
                    RemoveCard_RemoveCardBasedOnNode(nodeItem, card);

                    //If this card exists under Favorites folder, it should be removed as well
                    if (card.FavoriteCard)
                    {
                        // The first node was already removed, so this lookup finds the card's
                        // other node, the one under Favorites, and removes it and its entry in
                        // that folder.
                        TreeNode favoriteTN = GetTreeNode(walletNode, card, true);
                        if (favoriteTN != null) //should not be null - logic to make sure the DB ha updated accordingly
                        {
                            RemoveCard_RemoveCardBasedOnNode(favoriteTN, card);
                        }
                    }
                }
                else
                {
                    TreeNode cardTN = GetTreeNode(walletNode, card, true);
                    // Without a tree node, the data parent is found from the card and the wallet;
                    // the card may have no tree node here, so a null lookup is allowed.
                    CFolder parent = GetParentFolder(card, wallet);

                    if (cardTN != null)
                    {
                        cardTN.Remove();
                    }
                    RemoveLVItem(lvItem);
                    parent.DeleteChild(card);
                    
                    //If this card exists under Favorites folder, it should be removed as well
                    if (card.FavoriteCard)
                    {
                        // After the first node is removed, a second lookup finds the Favorites
                        // copy, if it has a node, and the card is also deleted from the wallet's
                        // Favorites folder.
                        TreeNode cardFavoriteTN = GetTreeNode(walletNode, card, true);
                        if (cardFavoriteTN != null) 
                        {
                            cardFavoriteTN.Remove();
                        }
                        wallet.FolderFavorites.DeleteChild(card);   
                    }
                }

                // The wallet captured before the removal is saved, whichever path ran.
                SaveWalletToFile(wallet);
            }
        }

        //------------------------------------------------------------
        private void RemoveCard_RemoveCardBasedOnNode(TreeNode nodeItem, CCard Card)
        {
            // The parent is read before the node is removed because a removed node no longer has a
            // parent; the card leaves the data model before the node leaves the tree.
            CFolder parent = (CFolder)nodeItem.Parent.Tag;
            parent.DeleteChild(Card);
            nodeItem.Remove();
        }



        //------------------------------------------------------------
        private void RemoveLVItem(ListViewItem lvItem)
        {
            // The index is read before Remove; a negative index means the item is not in the list,
            // and nothing happens.
            int index = lvItem.Index;
            if (index < 0)
            {
                return;
            }

            lvItem.Remove();

            if (lvExpandView.Items.Count > 0)
            {
                // The item that moved into the removed slot is selected, or the new last item.
                // Example: with five items, removing index 1 selects the new index 1, and removing
                // index 4 selects index 3.
                int itemIndexToSelect = (index < lvExpandView.Items.Count) ? index : lvExpandView.Items.Count - 1;    
                lvExpandView.Items[itemIndexToSelect].Selected = true;
            }
        }
        #endregion
    }
}
