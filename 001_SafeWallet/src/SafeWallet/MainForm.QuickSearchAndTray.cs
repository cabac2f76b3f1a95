/*
 * Wires the main form's focus, tray, favorites, printing and quick-search events to the shared
 * search state and the wallet data. Focus changes in the template tree, wallet tree and list view
 * pick the active object that printing and the application menu later read. The tray icon restores
 * a hidden form and is then hidden by a one-shot timer. Toggling a favourite updates the wallet's
 * Favorites folder, the tree and the list, then saves the wallet. Quick search keeps one static
 * result list that text edits and saves clear, so the next "Next" press runs a fresh search and
 * later presses step through results with wrap-around.
 */
#region Using

using System;
using System.Security.Cryptography;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Windows.Forms;

using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;

using DorviFen;
using SafeWallet;

#endregion

namespace SafeWallet {
	public partial class MainForm : DevExpress.XtraBars.Ribbon.RibbonForm {

        #region Local PubVars

        /// <summary>
        /// Static, so every MainForm shares one result list; an empty m_SearchResults is what tells
        /// the Next button to run a new search instead of stepping.
        /// </summary>
        public static CSearchInterface SearchInterface = new CSearchInterface();

        #endregion

        #region Events

        private void tvTemplates_Enter(object sender, System.EventArgs e) {
            SetActiveObject(tvTemplates.SelectedNode);
        }

        private void tvWallets_Enter(object sender, System.EventArgs e) {
            SetActiveObject(tvWallets.SelectedNode);
        }

        /// <summary>
        /// Passes null when the list has focus but nothing is selected.
        /// </summary>
        private void lvExpandView_Enter(object sender, System.EventArgs e) {
            SetActiveObject((lvExpandView.SelectedItems.Count > 0) ? lvExpandView.SelectedItems[0] : null);
        }

        /// <summary>
        /// Acts only when the form is hidden; it shows and restores the window before forcing it to
        /// the foreground, and enables the timer that later hides the tray icon.
        /// </summary>
        private void SWNotifyIcon_DoubleClick(object sender, EventArgs e) {
            if (!this.Visible) {
                timerHideNotifyIconDelayService.Enabled = true;
                this.Show();
                this.WindowState = System.Windows.Forms.FormWindowState.Normal;
                this.BringToFront();
                CImportFunctions.SetForegroundWindow(Handle);

                PreFilterMessageMonitor.idelInit();

                // Reruns the form's shown logic with the same arguments.
                MainForm_Shown(sender, e);
            }
        }

        private void timerHideNotifyIconDelayService_Tick(object sender, EventArgs e) {
            // Disabling first makes the timer fire once per restore.
            timerHideNotifyIconDelayService.Enabled = false;
            SWNotifyIcon.Visible = false;
        }

        private void closeSafeWalletToolStripMenuItem_Click(object sender, EventArgs e) {
            // The flag is set before Close so it is already in place when closing starts.
            ForceClose = true;
            this.Close();
        }

        private void unlockWalletToolStripMenuItem_Click(object sender, EventArgs e) {
            // Unlocking reuses the restore path, which does nothing if the form is already
            // visible.
            SWNotifyIcon_DoubleClick(sender, e);
        }

        private void cmiToggleFavorite_Click(object sender, EventArgs e) {
            CCard Card = null;

            // The card comes from the first selected list item when the list has focus, otherwise
            // from the selected wallet tree node's Tag.
            if (lvExpandView.Focused) {
                if (lvExpandView.SelectedItems.Count > 0)
                    Card = (CCard)lvExpandView.SelectedItems[0].Tag;
            } else {
                Card = (CCard)tvWallets.SelectedNode.Tag;
            }

            if (Card != null) {
                Card.FavoriteCard = !(Card.FavoriteCard);
                // Every toggle marks the card as changed since the last sync.
                Card.ModifiedSinceLastSync = true;

                if (Card.FavoriteCard == true) {
                    this.ActiveWallet.FolderFavorites.Add(Card);
                    // Sorting right after the add lets IndexOf below return the card's sorted
                    // position, which is where the tree node is inserted.
                    this.ActiveWallet.FolderFavorites.ChildObjects.Sort();

                    // Cards are mirrored in the tree only when IncludeCardsDisplay is eicdNoCards, so
                    // the tree is updated only then.
                    if (CSettings.Get.IncludeCardsDisplay == CExpandedView.eicdNoCards) {
                        TreeNode node = GetTreeNode(this.ActiveWalletNode, this.ActiveWallet.FolderFavorites, true);
                        if (node != null) {
                            AddCardToTreeView(Card, node.Nodes, this.ActiveWallet.FolderFavorites.ChildObjects.IndexOf(Card));
                        }
                    }
                } else {
                    this.ActiveWallet.FolderFavorites.DeleteChild(Card);

                    // The list item is removed only while the Favorites folder itself is the
                    // selected tree node, since only then does the list show its contents.
                    if (tvWallets.SelectedNode.Tag == (object)this.ActiveWallet.FolderFavorites) {
                        ListViewItem item = GetListViewItem(Card);
                        if (item != null) {
                            lvExpandView.ItemsRemove(item);
                        }
                    }

                    if (CSettings.Get.IncludeCardsDisplay == CExpandedView.eicdNoCards) {
                        TreeNode node = GetTreeNode(this.ActiveWalletNode, this.ActiveWallet.FolderFavorites, true);
                        if (node != null) {
                            TreeNode nodeCard = GetTreeNode(node, Card, true);
                            if (nodeCard != null) {
                                nodeCard.Remove();
                            }
                        }
                    }
                }
				
				// Refreshes the card panel; the last argument is true only while the Templates
				// button of the Outlook bar is selected. The wallet is saved after every toggle.
				pnlCardContainer.ShowCard(Card, imageListLarge, OutlookBar.SelectedButton == OutlookBar.Buttons[(int)OutlookBarButtonIndex.Templates]);
                UpdateToggleFavoriteContextMenuItemText(Card);
                this.SaveWalletToFile(this.ActiveWallet);
            }
        }

        private void barButtonSyncManager_ItemClick(object sender, ItemClickEventArgs e) {
            // The path is rebuilt from the startup folder on each call, so it follows the install
            // location.
            if (File.Exists(GetSyncManagerPath())) {
                System.Diagnostics.Process.Start(GetSyncManagerPath());
            } else {
                LORRETRAMessageBox.Show("Component Missing", "Sync Manager Missing", "Sync Manager component is missing. Please try re-installing SafeWallet once again to fix this problem. If this error continues, please contact our support team at: support@vendor.example");
            }
        }
        private String GetSyncManagerPath() {
            return Path.Combine(Application.StartupPath, "SyncManager.exe");
        }

        private void barButtonPrintCard_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Walks from the selected node to the root, prefixing each parent; a card "Bank" under
            // "Personal" in "My Wallet" gives "My Wallet : Personal : Bank".
            if (this.activeObject.GetSyncObject() is CCard) {
                TreeNode nWalletNode = tvWallets.SelectedNode;
                String sWalletFolderStructureName = nWalletNode.Text;

                while (nWalletNode.Parent != null) {
                    nWalletNode = nWalletNode.Parent;
                    sWalletFolderStructureName = nWalletNode.Text + " : " + sWalletFolderStructureName;
                }

                CSyncObjectPrint cardPrint = new CSyncObjectPrint((CCard)this.activeObject.GetSyncObject(), sWalletFolderStructureName);
                PrintDialog printDialog = new PrintDialog();

                printDialog.Document = cardPrint;
                // Printing happens only when the user confirms the dialog.
                if (printDialog.ShowDialog() == DialogResult.OK) {
                    cardPrint.Print();
                };
            }
        }

        private void applicationMenu_BeforePopup(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Printing is enabled only for a card whose wallet type is wtNormal; this runs each
            // time the menu opens, so it tracks the current active object.
            this.barButtonPrintCard.Enabled = (this.activeObject.GetSyncObject() is CCard) && (((CCard)this.activeObject.GetSyncObject()).WalletType == CWallet.EWalletType.wtNormal);
        }

        private void printToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Both arguments go unused by the target handler, so null is passed for the event
            // args.
            barButtonPrintCard_ItemClick(sender, null);
        }

        private void buttonExitSafeWallet_Click(object sender, EventArgs e)
        {
            this.applicationMenu.HidePopup();
            ForceClose = true;
            this.Close();
        }

        private void panelQuickSearch_Paint(object sender, PaintEventArgs e)
        {
            // Draws a one-pixel line along the panel's top edge, spanning the form's width.
            Pen ItemDivPen = new Pen(Color.FromArgb(66, 118, 176), 1);
            e.Graphics.DrawLine(ItemDivPen, 0, 0, this.Width, 0);
        }

        private void pictureCloseQuickSearch_Click(object sender, EventArgs e)
        {
            SetQuickSearchPanelShowState(false, true);
        }

        private void buttonQuickSearchNext_Click(object sender, EventArgs e)
        {
            // No stored results means a new query: search, select the first hit, or report that
            // nothing matched. A false return from Search shows nothing here.
            if (SearchInterface.m_SearchResults.Count == 0) {
                if (SearchInterface.Search(textQuickSearchBox.Text, this.LookAndFeel)) {
                    LinkedListNode<CSearchResultItem> SelectedCard = SearchInterface.m_SearchResults.First;

                    if (SelectedCard != null) {
                        SearchInterface.SetSelectedCard(SelectedCard.Value.Card);
                        SelectCardItem(SelectedCard.Value.Card);
                        return;
                    } else {
                        XtraMessageBox.Show(this.LookAndFeel, "No results could be found to match your search criteria.", "No Result Found", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            } else {
                // A failed step means the end was passed, so selection wraps to the first result.
                if (!SearchInterface.SelecteNextCard()) {
                    SearchInterface.SetSelectedCard(SearchInterface.m_SearchResults.First.Value.Card);
                }

                // The notice appears when landing on the last result, warning that the next press
                // wraps; with three results it shows on the third and hides again after wrapping
                // to the first.
                if (SearchInterface.m_SearchResults.Last.Value.Card == SearchInterface.GetSelectedCard()) {
                    labelQSReachedEnd.Text = "Reached last result. Going back to first result.";
                    pictureQSReachedEnd.Show();
                    labelQSReachedEnd.Show();
                } else {
                    pictureQSReachedEnd.Hide();
                    labelQSReachedEnd.Hide();
                }

                SelectCardItem(SearchInterface.GetSelectedCard());
            }
        }

        private void textQuickSearchBox_EditValueChanged(object sender, EventArgs e)
        {
            // Any edit empties the results, so the next Next press searches with the new text.
            SearchInterface.ClearQuery();
        }

        private void textQuickSearchBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter runs Next; other keys go to the form's F3 handling, and focus is put back in
            // the box either way.
            if (e.KeyCode == Keys.Return) {
                buttonQuickSearchNext_Click(sender, null);
                textQuickSearchBox.Focus();
            } else {
                MainForm_KeyDown(sender, e);   
                textQuickSearchBox.Focus();
            }
        }

        private void buttonQuickSearchPrev_Click(object sender, EventArgs e)
        {
            // Mirrors Next but never starts a search; with no results it does nothing, and a
            // failed step wraps to the last result.
            if (SearchInterface.m_SearchResults.Count > 0) {
                if (!SearchInterface.SelectePrevCard()) {
                    SearchInterface.SetSelectedCard(SearchInterface.m_SearchResults.Last.Value.Card);
                }

                if (SearchInterface.m_SearchResults.First.Value.Card == SearchInterface.GetSelectedCard()) {
                    labelQSReachedEnd.Text = "Reached first result. Going back to last result.";
                    pictureQSReachedEnd.Show();
                    labelQSReachedEnd.Show();
                } else {
                    pictureQSReachedEnd.Hide();
                    labelQSReachedEnd.Hide();
                }

                SelectCardItem(SearchInterface.GetSelectedCard());
            }
        }

        private void MainForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F3) {
                // Only plain Shift counts as previous; other modifier combinations with F3 fall to
                // the Next path, which runs only when results already exist, so F3 never starts a
                // new search.
                if (e.Modifiers == Keys.Shift) {
                    buttonQuickSearchPrev_Click(sender, null);
                } else {
                    if (SearchInterface.m_SearchResults.Count > 0) {
                        buttonQuickSearchNext_Click(sender, null);
                    }
                }
            }
        }

        private void buttonQuickSearchAdvanced_Click(object sender, EventArgs e)
        {
            // Hides the quick-search panel before opening the full search form.
            SetQuickSearchPanelShowState(false, false);
            OpenSearchForm();
        }

        private bool SaveWalletToFile(CWallet Wallet) {
            // Results are cleared before every save, so a search after a change starts over.
            SearchInterface.ClearQuery();
            return m_dataManager.SaveWalletToFile(Wallet);
        }

        private void cmiWalletDetails_Click(object sender, EventArgs e)
        {
            WalletDetailsForm frmWalletDetails = new WalletDetailsForm(this.ActiveWallet);
            // Modal, so the form waits until the details window closes.
            frmWalletDetails.ShowDialog();
        }

        #endregion
    }
}
