/*
 * Carries out the main window's ribbon and context-menu commands: pasting and removing cards,
 * folders and wallets, opening and closing wallets, switching the list layout, the settings
 * dialog, locking on minimise, search, and jumping to a given card. Paste and remove read the
 * shared swClipboard and activeObject state. Each model change goes into the destination CFolder's
 * child list first, then into the tree or list view, and is then written out with SaveWalletToFile
 * or Templates.SaveCustomTemplates. The context-menu handlers forward to the ribbon handlers with
 * null event arguments. Most handlers write into CSettings.Get in memory, and only the lock and
 * settings paths call CSettings.Save.
 */
using System;
using System.Reflection.Emit;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.Remoting;
using SafeWallet;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraBars.Ribbon;
using OutlookStyleControls;
using DorviFen;
using DevExpress.XtraEditors.Controls;

namespace SafeWallet
{
    public partial class MainForm : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        //
        // Event Handler : Handles paste commad request.
        //
        private void barButtonPaste_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The tree node whose folder receives the pasted object. When a card node is selected,
            // its parent folder node is used, so the paste lands beside the selected card rather
            // than inside it.
            TreeNode DestinationParentNode = null;

            // The active Outlook bar button chooses the target. Templates mode pastes only cards
            // into tvTemplates. Any other mode pastes cards or folders into tvWallets.
            if (OutlookBar.SelectedButton == OutlookBar.Buttons[(int)OutlookBarButtonIndex.Templates])
            {
                //
                // List mode is Template, paste new template item
                //
                if (swClipboard.GetSyncObject() is CCard)
                {
                    CCard ClipboardCard = (CCard)swClipboard.GetSyncObject();

                    // The copy is made with the custom-template wallet type, so the pasted card
                    // belongs to the template set rather than to a wallet.
                    CCard FileObjectToInsert = (CCard)ClipboardCard.Copy(CWallet.EWalletType.wtCustomTemplate);

                    // SelectedNode is dereferenced directly, so a template node must be selected
                    // before paste is invoked.
                    DestinationParentNode = tvTemplates.SelectedNode.Tag is CCard ?
                        tvTemplates.SelectedNode.Parent : tvTemplates.SelectedNode;

                    // The destination node's Tag is cast to CFolder, so the chosen node must carry
                    // a folder object.
                    CFolder DestinationParentFolder = (CFolder)DestinationParentNode.Tag;

                    // The card is added before sorting so that IndexOf below returns its sorted
                    // position. For example, with children [A, C], adding B gives [A, B, C] after
                    // Sort, IndexOf returns 1, and the tree node is inserted at index 1 to match
                    // the model order.
                    DestinationParentFolder.Add(FileObjectToInsert);
                    DestinationParentFolder.ChildObjects.Sort();

                    // Add card to tree view
                    AddFileObjectToTreeView(
                        FileObjectToInsert,
                        DestinationParentNode.Nodes, DestinationParentFolder.ChildObjects.IndexOf(FileObjectToInsert));

                    // Templates are written out immediately after every template paste.
                    Templates.SaveCustomTemplates();

                    // Refreshes the content pane for the destination folder so it shows the new
                    // card.
                    ExpandFolderContent((CFolder)DestinationParentNode.Tag, false);
                }
            }
            else
            {
                //
                // List mode is List, paste new list item
                //
                if (swClipboard.GetSyncObject() is CCard)
                {
                    CCard ClipboardCard = (CCard)swClipboard.GetSyncObject();

                    // Wallet cards are copied with the parameterless Copy, unlike the template
                    // branch above.
                    CCard FileObjectToInsert = (CCard)ClipboardCard.Copy();

                    DestinationParentNode = tvWallets.SelectedNode.Tag is CCard ?
                        tvWallets.SelectedNode.Parent : tvWallets.SelectedNode;

                    CFolder DestinationParentFolder = (CFolder)DestinationParentNode.Tag;

                    DestinationParentFolder.Add(FileObjectToInsert);
                    DestinationParentFolder.ChildObjects.Sort();

                    // When IncludeCardsDisplay is eicdNoCards, cards live as tree nodes. Otherwise they
                    // are shown only in the list view, and the tree holds folders alone.
                    if (CSettings.Get.IncludeCardsDisplay == CExpandedView.eicdNoCards)
                    {
                        // Add card to tree view
                        tvWallets.SelectedNode = AddFileObjectToTreeView(
                            FileObjectToInsert,
                            DestinationParentNode.Nodes, DestinationParentFolder.ChildObjects.IndexOf(FileObjectToInsert));
                    }
                    else
                    {
                        // Add folder to tree view and list view
                        InsertSyncObjToExpandView(FileObjectToInsert, false, false);
                    }

                    // On cut, the original card is removed only after its copy has been inserted,
                    // using the tree node and list item the clipboard recorded at cut time.
                    // Passing false differs from the delete command, which passes true.
                    if (swClipboard.GetClipboardOperation() == SWClipboard.swcOperation.swcCutItem)
                    {
                        RemoveCard(
                            ClipboardCard, swClipboard.GetTreeNode(), swClipboard.GetListViewItem(), false);
                    }

                    // The active wallet is saved once, after both the insertion and any cut
                    // removal have been applied.
                    SaveWalletToFile(ActiveWallet);
                }
                else if (swClipboard.GetSyncObject() is CFolder)
                {
                    CFolder ClipboardFolder = (CFolder)swClipboard.GetSyncObject();

                    DestinationParentNode = (tvWallets.SelectedNode.Tag is CCard) ?
                        tvWallets.SelectedNode.Parent : tvWallets.SelectedNode;

                    // Refuses to paste a folder into itself or into one of its own descendants.
                    // For example, copying folder F and selecting F/Sub makes the walk Sub → F
                    // match F, so the warning is shown.
                    if (IsTreePathIncludesFolder(DestinationParentNode, ClipboardFolder))
                    {
                        XtraMessageBox.Show(
                            this.LookAndFeel,
                            "Cannot paste folder inside its parent folder. Pasting action cannot be completed.",
                            "Paste Action Canceled", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);

                        // Returning here skips the clipboard clearing at the end, so a refused cut
                        // keeps its content on the clipboard.
                        return;
                    }

                    CFolder DestinationParentFolder = (CFolder)DestinationParentNode.Tag;

                    // The copy is made only after the path check, so a refused paste creates
                    // nothing.
                    CFolder FileObjectToInsert = (CFolder)ClipboardFolder.Copy();

                    DestinationParentFolder.Add(FileObjectToInsert);
                    DestinationParentFolder.ChildObjects.Sort();

                    // Read after Sort, so the tree node goes to the folder's sorted position, as
                    // in the card branch.
                    int ObjectInsertionIndex = DestinationParentFolder.ChildObjects.IndexOf(FileObjectToInsert);

                    // Add folder to tree view
                    tvWallets.SelectedNode = AddFolderToTreeView(
                        FileObjectToInsert, DestinationParentNode.Nodes,
                        ObjectInsertionIndex);

                    // Same cut handling as for cards: the source folder is removed after the copy
                    // is in the tree, and false marks it as a paste-driven removal.
                    if (swClipboard.GetClipboardOperation() == SWClipboard.swcOperation.swcCutItem)
                    {
                        RemoveFolder(
                            ClipboardFolder, swClipboard.GetTreeNode(), swClipboard.GetListViewItem(), false);
                    }

                    SaveWalletToFile(ActiveWallet);
                }
            }

            // Only a cut clears the clipboard, so a cut item can be pasted once while a copied
            // item can be pasted repeatedly. After clearing, the current active object is applied
            // again through SetActiveObject.
            if (swClipboard.GetClipboardOperation() == SWClipboard.swcOperation.swcCutItem)
            {
                // If source of paste operation was cut : clear clipboard
                swClipboard.Clear();
                SetActiveObject(activeObject.Get());
            }
        }

        /// <summary>
        /// Walks from BaseNode up through Parent to the root and compares each node's Tag with
        /// Folder by reference, returning true at the first match. Every tag on that path must be a
        /// CFolder or null, because the explicit cast throws otherwise. A null BaseNode gives false
        /// without entering the loop.
        /// </summary>
        private bool IsTreePathIncludesFolder(TreeNode BaseNode, CFolder Folder)
        {
            for (TreeNode SearchNode = BaseNode; SearchNode != null; SearchNode = SearchNode.Parent)
            {
                if (Folder == (CFolder)SearchNode.Tag)
                {
                    // Found same folder in path
                    return true;
                }
            }

            // Reached when the root has been passed without finding Folder.
            return false;
        }

        //
        // Event Handler : Handles delete commad request.
        //
        private void barButtonRemove_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Clear clipboard
            swClipboard.Clear();

            // In Templates mode the active object is always treated as a card, and the
            // active-object null check below is not applied.
            if (OutlookBar.SelectedButton == OutlookBar.Buttons[(int)OutlookBarButtonIndex.Templates])
            {
                RemoveCard(activeObject.GetSyncObject(), activeObject.GetTreeNode(), activeObject.GetListViewItem(), true);
                return;
            }

            // In wallet mode, nothing selected means nothing to remove.
            if (activeObject.Get() == null)
                return;

            // Dispatches on the active object's type. The true last argument marks these as
            // user-initiated removals, unlike the cut-driven removals in paste, which pass false.
            if (activeObject.GetSyncObject() is CWallet)
            {
                RemoveWallet(activeObject.GetSyncObject(), activeObject.GetTreeNode(), true);
            }
            else if (activeObject.GetSyncObject() is CFolder)
            {
                RemoveFolder(activeObject.GetSyncObject(), activeObject.GetTreeNode(), activeObject.GetListViewItem(), true);
            }
            else if (activeObject.GetSyncObject() is CCard)
            {
                RemoveCard(activeObject.GetSyncObject(), activeObject.GetTreeNode(), activeObject.GetListViewItem(), true);
            }
        }

        private void barButtonPasswordGenerator_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            OpenKeyGenerator(this);
        }

        //
        // Event Handler : Handles menu item click for editing an object.
        //
        private void cmiEditSelected_Click(object sender, System.EventArgs e)
        {
            // Each context-menu handler forwards to its ribbon counterpart with null event
            // arguments, so the ribbon handlers must not read e.
            barButtonEditSelected_ItemClick(sender, null);
        }

        //
        // Event Handler : Handles menu item click for cutting an object to the clipboard.
        //
        private void cmiCutObject_Click(object sender, System.EventArgs e)
        {
            barButtonCut_ItemClick(sender, null);
        }

        //
        // Event Handler : Handles menu item click for copying an object to the clipboard.
        //
        private void cmiCopyObject_Click(object sender, System.EventArgs e)
        {
            barButtonCopy_ItemClick(sender, null);
        }

        //
        // Event Handler : Handles menu item click for pasting an object from clipboard.
        //
        private void cmiPasteObject_Click(object sender, System.EventArgs e)
        {
            barButtonPaste_ItemClick(sender, null);
        }

        //
        // Event Handler : Handles menu item click for removing an object.
        //
        private void cmiRemoveObject_Click(object sender, System.EventArgs e)
        {
            barButtonRemove_ItemClick(sender, null);
        }

        private void cmiNewCard_Click(object sender, System.EventArgs e)
        {
            barButtonNewCard_ItemClick(sender, null);
        }

        //
        // Event Handler : Handles open command request.
        //
        private void barButtonOpen_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            OpenFileDialog diag = new OpenFileDialog();

            diag.DefaultExt = "swlt";
            diag.Filter = "SafeWallet files|*.swlt|All files|*.*";
            // The dialog starts in the personal folder as reported by U3Interface.GetFolderPath.
            diag.InitialDirectory = U3Interface.GetFolderPath(Environment.SpecialFolder.Personal);

            // Only Cancel aborts; any other dialog result opens the chosen file.
            if (diag.ShowDialog() == DialogResult.Cancel)
                return;

            OpenWallet(diag.FileName, null);
        }

        //
        // Event Handler : Handles wallet closing command request.
        //
        private void barButtonCloseWallet_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // CloseWallet takes the wallet by ref, so a local copy of ActiveWallet is passed; the
            // property itself is not assigned through that reference. The active object and views
            // are then reset because the closed wallet's content is gone.
            CWallet Wallet = ActiveWallet;
            CloseWallet(ref Wallet, ActiveWalletNode);

            SetActiveObject(null);
            ClearViews();
        }

        private void barButtonCloseAll_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // close popup after clicking
            applicationMenu.HidePopup();
            // Hides the application menu popup first, then closes every open wallet.
            CloseAll();
        }

        //
        // Event Handler : Handles new wallet command request.
        //
        private void barButtonCreateNewWallet_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // close popup after clicking
            applicationMenu.HidePopup();
            // Reuses the ribbon's new-wallet handler with null event arguments.
            barButtonNewWallet_ItemClick(sender, null);
        }

        private void barButtonNewTemplate_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Passing null for both arguments opens the template editor to create a template
            // rather than edit an existing one.
            EditTemplateItem(null, null);
        }

        private void barButtonItemViewSmallIcons_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            lvExpandView.View = System.Windows.Forms.View.List;
            lvExpandView.LabelWrap = false;
            // A width of -2 tells the list view to size the first column automatically. In List
            // view this column width sets how wide each item column is.
            lvExpandView.Columns[0].Width = -2;
            barButtonItemViewSmallIcons.Down = true;
            barButtonItemViewLargeIcons.Down = false;
            barButtonItemViewDetails.Down = false;
            // The three view handlers keep exactly one Down flag set. The stored ELayoutType must
            // match the layout applied.
            CSettings.Get.ViewLayout = (int)CExpandedView.ELayoutType.ltTiles; // list layout
        }

        private void barButtonItemViewLargeIcons_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            lvExpandView.View = System.Windows.Forms.View.LargeIcon;
            // Label wrapping is turned on for large icons so long captions wrap under the icon.
            // The small-icons handler turns it off.
            lvExpandView.LabelWrap = true;
            barButtonItemViewSmallIcons.Down = false;
            barButtonItemViewLargeIcons.Down = true;
            barButtonItemViewDetails.Down = false;
            CSettings.Get.ViewLayout = (int)CExpandedView.ELayoutType.ltLargeIcon; // icons layout
        }

        private void barButtonItemViewDetails_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            lvExpandView.View = System.Windows.Forms.View.Details;
            // Details uses a fixed 180-pixel first column, replacing the automatic width set by
            // the small-icons handler.
            lvExpandView.Columns[0].Width = 180;
            barButtonItemViewSmallIcons.Down = false;
            barButtonItemViewLargeIcons.Down = false;
            barButtonItemViewDetails.Down = true;
            CSettings.Get.ViewLayout = (int)CExpandedView.ELayoutType.ltDetails; // details layout
        }

        /// <summary>
        /// The size is packed into one value by CMathExtension.MakeLong, from width and height.
        /// Minimising locks the application only when LockSWWhenClosed is non-zero and
        /// LockWalletAction is exactly 1. Any other LockWalletAction value leaves the wallets open
        /// on minimise.
        /// </summary>
        private void MainForm_Resize(object sender, System.EventArgs e)
        {
            // store new window size
            CSettings.Get.WindowSize = CMathExtension.MakeLong(this.Size.Width, this.Size.Height);

            if (this.WindowState == FormWindowState.Minimized)
            {
                if (CSettings.Get.LockSWWhenClosed != 0)
                {
                    if (CSettings.Get.LockWalletAction == 1)
                    {
                        LockSafeWallet(true);
                    }
                }
            }
        }

        /// <summary>
        /// The notification dialog appears only when the DisplayLockMessageNotify setting is 1 and
        /// the caller asks for it. Ticking its do-not-show option turns the setting off. The method
        /// then closes the search form and every wallet, hides the window, saves settings, shows
        /// the tray icon and stops idle tracking.
        /// </summary>
        private void LockSafeWallet(bool DisplayNotification)
        {
            // this method is called when SW is minimized or when the auto close interval expires
            if (CSettings.Get.DisplayLockMessageNotify == 1)
            {
                if (DisplayNotification)
                {
                    WalletLockMessage msg = new WalletLockMessage();

                    msg.ShowDialog();

                    if (msg.DoNotShowAgain)
                        CSettings.Get.DisplayLockMessageNotify = 0;
                }
            }

            // close search form if open.
            if (searchForm != null)
            {
                searchForm.Close();
                // Cleared so that OpenSearchForm creates a fresh form on the next search.
                searchForm = null;
            }

            // close opened wallets.
            CloseAll();

            // hide the main form
            this.Hide();

            // Saved after the do-not-show change above, so that choice persists.
            CSettings.Save();

            // display toolbar icon
            SWNotifyIcon.Visible = true;

            // Idle tracking is turned off once the application is locked and hidden.
            PreFilterMessageMonitor.idelTrackingEnabled = false;
        }

        private void splitContainer_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
        {
            // Stored in memory only; it reaches disk when CSettings.Save runs, for example on lock
            // or after the settings dialog.
            CSettings.Get.SplitterDistance = this.splitContainer.SplitterDistance; // store splitter distance
        }

        private void splitContainerRightSide_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
        {
            CSettings.Get.Splitter2Distance = this.splitContainerRightSide.SplitterDistance; // store splitter distance
        }

        private void cmiNewTemplate_Click(object sender, System.EventArgs e)
        {
            EditTemplateItem(null, null);
        }

        private void MainForm_LocationChanged(object sender, System.EventArgs e)
        {
            // Clamps the stored position so the window fits the primary working area; the form
            // itself is not moved. For example, with width 1920, form width 800 and X 1500, 1500 +
            // 800 > 1920 gives x = 1120, and a negative X gives 0.
            int nScreenWidth, nScreenHeight, x, y;

            // get primary screen's width & height
            nScreenWidth = Screen.PrimaryScreen.WorkingArea.Width;
            nScreenHeight = Screen.PrimaryScreen.WorkingArea.Height;

            x = this.Location.X >= 0 ?
                (this.Location.X + this.Size.Width <= nScreenWidth ?
                this.Location.X : nScreenWidth - this.Size.Width) : 0;

            y = this.Location.Y >= 0 ?
                (this.Location.Y + this.Size.Height <= nScreenHeight ?
                this.Location.Y : nScreenHeight - this.Size.Height) : 0;

            // store new window location
            CSettings.Get.WindowLocation = CMathExtension.MakeLong(Math.Max(x, 0), Math.Max(y, 0));
        }

        private void MainForm_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
        {
            // store new window state.
            CSettings.Get.WindowState = (int)this.WindowState;
        }

        private void tvWallets_AfterExpand(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            TreeNodeFoldingStateChanged(true, e.Node); // update expansion state.
        }

        private void tvWallets_AfterCollapse(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            TreeNodeFoldingStateChanged(false, e.Node); // update expansion state.
        }

        //
        // Method : Updates folder expansion state.
        //
        private void TreeNodeFoldingStateChanged(bool Expanded, TreeNode Node)
        {
            // A null node is ignored, and only folder nodes carry an expansion state; card nodes
            // change nothing.
            if (Node == null)
                return;

            if (Node.Tag is CFolder)
            {
                CFolder Folder = (CFolder)Node.Tag;
                Folder.Expanded = Expanded; // update folder's expansion state.
            }
        }

        private void barButtonApplicationSettings_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The old values are captured before the dialog so the checks below can detect
            // changes. The checks run whatever the dialog result; only the Save call depends on
            // OK.
            int OldInerval = CSettings.Get.AutoCloseInterval;
            int OldUseAutoClose = CSettings.Get.UseAutoClose;
            int OldMaskPasswordsSetting = CSettings.Get.MaskPasswords;
            int OldMaskPasswordsLenSetting = CSettings.Get.MaskPasswordsLen;

            SettingsForm settingsForm = new SettingsForm();

            if (settingsForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                CSettings.Save();

            // if auto close interval changed, or auto close was turned on or off, reset the auto timer.
            if ((OldInerval != CSettings.Get.AutoCloseInterval && PreFilterMessageMonitor.idelTrackingEnabled == true)
                || OldUseAutoClose != CSettings.Get.UseAutoClose)
                PreFilterMessageMonitor.idelInit();

            // When either masking setting changed, the card on display is redrawn so the new
            // masking applies. The last argument is true in Templates mode.
            if (OldMaskPasswordsSetting != CSettings.Get.MaskPasswords || OldMaskPasswordsLenSetting != CSettings.Get.MaskPasswordsLen)
                if (activeObject.GetSyncObject() is CCard)
                    pnlCardContainer.ShowCard((CCard)activeObject.GetSyncObject(), imageListLarge, OutlookBar.SelectedButton == OutlookBar.Buttons[(int)OutlookBarButtonIndex.Templates]);

            // change quick search panel display state.
            SetQuickSearchPanelShowState((CSettings.Get.QuickSearchVisible == 1)
                 && (CSettings.Get.UseQuickSearchPanel == 1), false);
        }

        private void barButtonSettings_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Reuses the application-settings handler with null event arguments.
            this.barButtonApplicationSettings_ItemClick(sender, null);
        }

        private void barButtonImportWizard_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SafeWallet.ImportExportWizards.WalletImportWizard wiz = new SafeWallet.ImportExportWizards.WalletImportWizard();

            // On OK the imported wallet is registered with the data manager together with its root
            // GUID in "N" format (32 hex digits without hyphens), and its new root node is
            // selected.
            if (wiz.ShowDialog() == DialogResult.OK)
            {
                m_dataManager.m_wallets.Add(wiz.newWallet, wiz.newWallet.RootGUID.ToString("N"));
                tvWallets.SelectedNode = AddCRootToTreeView(wiz.newWallet, tvWallets);
            }
        }

        //
        // Event Handler : "Include Cards in Display" menu item clicked.
        //
        private void barButtonItemIncludeCards_CheckedChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // change action according to inclusion checkbox state.

            CSettings.Get.IncludeCardsDisplay = CSettings.Get.IncludeCardsDisplay == CExpandedView.eicdNoCards ? CExpandedView.eicdNoFoldersCards : CExpandedView.eicdNoCards;

            // When cards live in the tree, the left panel is collapsed and the list occupies the
            // right panel alone.
            splitContainerRightSide.Panel1Collapsed = CSettings.Get.IncludeCardsDisplay == CExpandedView.eicdNoCards; // show/hide left panel.

            // The empty-list label follows the layout: all items when the list stands alone, only
            // cards when it sits beside the card panel.
            lvExpandView.SetNoItemsLabel(splitContainerRightSide.Panel1Collapsed == true ? "No Items Available" : "No Cards Available");
            lvExpandView.ItemsClear();

            // The list's placement follows the button's Checked state rather than the setting
            // toggled above.
            if (barButtonItemIncludeCards.Checked)
            {
                // remove from panel 2
                splitContainerRightSide.Panel2.Controls.Remove(lvExpandView);
                // draw in panel 1
                splitContainerRightSide.Panel1.Controls.Add(lvExpandView);
            }
            else
            {
                splitContainerRightSide.Panel1.Controls.Remove(lvExpandView);
                splitContainerRightSide.Panel2.Controls.Add(lvExpandView);
            }

            // flush tree views
            tvWallets.Nodes.Clear();

            // load objects from wallets in manager
            foreach (CWallet CurrentWallet in m_dataManager.m_wallets.Keys)
            {
                // The whole tree is rebuilt because card nodes exist only when IncludeCardsDisplay
                // is eicdNoCards. Existing nodes would not match the new mode.
                AddCRootToTreeView(CurrentWallet, tvWallets);
            }

            // load templates.
            LoadTemplatesToTree();

            //
            // Re select the currently selected node in current mode.
            //
            System.Windows.Forms.TreeView ActiveTree = (OutlookBar.SelectedButton == OutlookBar.Buttons[(int)OutlookBarButtonIndex.Wallets]) ? tvWallets : tvTemplates;

            // Selection is reset to the first root node of whichever tree is active. An empty tree
            // is left with no selection.
            if (ActiveTree.Nodes.Count > 0)
            {
                ActiveTree.Focus();
                ActiveTree.SelectedNode = ActiveTree.Nodes[0];
            }
        }

        private void lvExpandView_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The active object follows the list only while the list has focus. An empty selection
            // sets it to null.
            if (lvExpandView.Focused)
                SetActiveObject(lvExpandView.SelectedItems.Count > 0 ? lvExpandView.SelectedItems[0] : null);

            // In include-cards mode the item's Tag is cast to CCard, so every list item must then
            // carry a card. Clearing the selection clears the card panel.
            if (barButtonItemIncludeCards.Checked)
            {
                if (lvExpandView.SelectedItems.Count > 0)
                {
                    ListViewItem ItemToExpand = lvExpandView.SelectedItems[0];

                    ExpandCardContent((CCard)ItemToExpand.Tag);
                }
                else
                {
                    pnlCardContainer.ClearCard();
                }
            }
        }

        private void cmiChangeWalletPassword_Click(object sender, System.EventArgs e)
        {
            // ActiveWallet must be set, because its Caption is read before the dialog opens. On OK
            // the new password is applied and the wallet is flagged as modified since the last
            // sync before saving.
            FormModifyWalletPassword fmwp = new FormModifyWalletPassword(ActiveWallet.Caption);

            if (fmwp.ShowDialog() == DialogResult.OK)
            {
                ActiveWallet.SetPswdSalt(fmwp.Password);
                ActiveWallet.PswdModifiedSinceLastSync = true;

                //
                // Try to save to wallet file
                //
                SaveWalletToFile(ActiveWallet);
            }
        }

        private void barButtonExportWizard_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The wizard is built for the active wallet and shown modally, owned by this form.
            SafeWallet.ImportExportWizards.WalletExportWizard wiz = new SafeWallet.ImportExportWizards.WalletExportWizard(ActiveWallet);
            wiz.ShowDialog(this);

        }

        private void barButtonApplicationAbout_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The about box receives the registered licence so it can display it.
            AboutBoxForm aboutBox = new AboutBoxForm(m_RegisteredLicense);

            aboutBox.ShowDialog();
        }

        private void barButtonApplicationRegister_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // launch registration form.
            RegistrationForm registerForm = new RegistrationForm(RegistrationForm.RegistrationFormPages.rfpRegister);
            // Opens the registration form on its register page.
            registerForm.ShowDialog();
        }

        private void barButtonApplicationSupport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Any exception from launching the support page is swallowed, so a failure there
            // leaves the application running.
            try
            {
                // launch support web page.
                Help.ShowHelp(this, "http://www.vendor.example/products/"
                    + CompilationInfo.CompilationInfo.SUPPORT_URL + "/support");
            }
            catch
            { }
        }

        private void barButtonSearch_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // With the quick search panel enabled, the panel is shown, its visible state is stored
            // and its text is selected for overtyping. Otherwise the separate search form opens.
            if (CSettings.Get.UseQuickSearchPanel == 1)
            {
                SetQuickSearchPanelShowState(true, true);
                this.textQuickSearchBox.Focus();
                this.textQuickSearchBox.SelectAll();
            }
            else
            {
                OpenSearchForm();
            }
        }

        private void OpenSearchForm()
        {
            // At most one search form exists at a time. An existing one is only brought into
            // focus.
            if (searchForm == null)
            {
                if (CSettings.Get.IncludeCardsDisplay == CExpandedView.eicdNoFoldersCards)
                    lvExpandView.Focus();

                // The form gets the small image list, the shared SearchInterface and this window,
                // and is shown modeless with this window as owner.
                searchForm = new SearchForm(imageListSmall, SearchInterface, this);

                searchForm.Show(this);
            }
            else
            {
                // just focus search form
                searchForm.Focus();
            }
        }

        //
        // Method : Sets show state of quick search panel.
        //
        private void SetQuickSearchPanelShowState(bool Show, bool StoreNewState)
        {
            if (Show)
            {
                panelQuickSearch.Show();
                // Showing the panel copies the current SearchInterface query into the box so the
                // text matches the last search.
                textQuickSearchBox.Text = SearchInterface.Query; // set search query in text field.
            }
            else
            {
                // hide quick search panel.
                panelQuickSearch.Hide();
            }

            // Callers choose whether to persist the state. The search command passes true, and the
            // settings handler passes false.
            if (StoreNewState)
                CSettings.Get.QuickSearchVisible = Show ? 1 : 0; // update quick search display state setting
        }

        /// <summary>
        /// Switches to Wallets mode if needed and calls OutlookBar_Click directly. It then looks
        /// for the card either as a tree node, when cards live in the tree, or as a list item under
        /// the folder that holds it. If no match is found, it returns without changing the
        /// selection.
        /// </summary>
        public void SelectCardItem(CCard Card)
        {
            // change to list mode.
            if (OutlookBar.SelectedButton != OutlookBar.Buttons[(int)OutlookBarButtonIndex.Wallets])
            {
                OutlookBar.SelectedButton = OutlookBar.Buttons[(int)OutlookBarButtonIndex.Wallets];
                OutlookBar_Click(null, null);
            }

            if (CSettings.Get.IncludeCardsDisplay == CExpandedView.eicdNoCards)
            {
                //
                // Use tree view...
                //
                foreach (TreeNode baseNode in tvWallets.Nodes)
                {
                    TreeNode cardNode = LocateCardNode(baseNode, Card);

                    if (cardNode != null)
                    {
                        // was found, set this node as selected node in tree.
                        tvWallets.Focus();
                        tvWallets.SelectedNode = cardNode;
                        return;
                    }
                }
            }
            else
            {
                //
                // Use List View ...
                //
                foreach (TreeNode baseNode in tvWallets.Nodes)
                {
                    TreeNode folderNode = LocateCardFolderNode(baseNode, Card);

                    if (folderNode != null)
                    {
                        tvWallets.Focus();
                        tvWallets.SelectedNode = folderNode;

                        // Matches by reference. If this folder's list lacks the card, the outer
                        // loop moves on to the next root node.
                        foreach (ListViewItem item in lvExpandView.Items)
                        {
                            if ((item.Tag is CCard) && (CCard)item.Tag == Card)
                            {
                                // set list view item selected.
                                lvExpandView.Focus();
                                // The form keeps the list as its active control, so that the list
                                // has the focus again once the search dialog has closed.
                                ActiveControl = lvExpandView;
                                item.Selected = true; // set item
                                // Scrolls so the selected card is visible in the list.
                                lvExpandView.EnsureVisible(item.Index);
                                return;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Depth-first search that checks children before the node itself and returns the first
        /// node whose Tag is the same card instance, or null if none. For example, with root → F →
        /// card X, the call on root recurses into F and then X, and returns X's node.
        /// </summary>
        private TreeNode LocateCardNode(TreeNode baseNode, CCard Card)
        {

            foreach (TreeNode node in baseNode.Nodes)
            {
                TreeNode scanNode = LocateCardNode(node, Card);

                if (scanNode != null)
                {
                    return scanNode;
                }
            }

            return (baseNode.Tag is CCard) && (CCard)baseNode.Tag == Card ? baseNode : null;
        }

        /// <summary>
        /// Depth-first search that checks descendants before the node itself, so the deepest folder
        /// whose direct ChildObjects contain the card wins. It reads the model rather than tree
        /// nodes, so it also works when cards are not shown in the tree. Non-folder nodes yield
        /// null.
        /// </summary>
        private TreeNode LocateCardFolderNode(TreeNode baseNode, CCard Card)
        {
            foreach (TreeNode node in baseNode.Nodes)
            {
                TreeNode scanNode = LocateCardFolderNode(node, Card);

                if (scanNode != null)
                {
                    return scanNode;
                }
            }

            if (baseNode.Tag is CFolder)
            {
                CFolder Folder = (CFolder)baseNode.Tag;

                foreach (CSyncObject SyncObject in Folder.ChildObjects)
                {
                    if (SyncObject is CCard && (CCard)SyncObject == Card)
                    {
                        return baseNode;
                    }
                }
            }

            return null;
        }

        private void cmiExportWallet_Click(object sender, System.EventArgs e)
        {
            // Reuses the export wizard handler with null event arguments.
            barButtonExportWizard_ItemClick(sender, null);
        }

    }
}
