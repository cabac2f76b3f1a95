/*
 * Partial MainForm code that handles browsing and editing wallets, folders, cards and templates in
 * the two tree views and the expanded list view, plus startup, closing and the ribbon buttons.
 * Most edits follow one path: a dialog returns OK, the model object is changed, its parent's
 * ChildObjects is sorted, and the old tree node or list item is removed and a new one inserted at
 * the object's new index. The change is then written out through SaveWalletToFile or
 * Templates.SaveCustomTemplates. CSettings.Get.IncludeCardsDisplay decides whether cards are shown
 * as tree nodes or as list items, and the code branches on it throughout. Several steps give the
 * tree focus before setting SelectedNode, because the AfterSelect handlers skip most of their work
 * when the tree is not focused.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Security.Cryptography;
using OutlookStyleControls;

namespace SafeWallet
{
	public partial class MainForm : DevExpress.XtraBars.Ribbon.RibbonForm
    {
		#region Get Functions

		/// <summary>
		/// Walks the folder hierarchy recursively, starting at BaseFolder.
		/// </summary>
		public CFolder GetParentFolder(CSyncObject SyncObject, CFolder BaseFolder)
		{
			CFolder childParentFolder;

			foreach (CSyncObject child in BaseFolder.ChildObjects)
			{
				// Uses reference comparison and searches depth-first. Returns the folder that
				// directly contains SyncObject, or null if it is nowhere under BaseFolder. The special
				// folders (Favorites, Recently Used) only mirror cards kept elsewhere and are skipped.
				if (child == SyncObject)
					return BaseFolder;
				else if (child is CFolder && ((CFolder)child).FolderType == CFolder.EFolderType.ftNormal)
				{
					// A null result only means this subfolder lacks the object, so the search
					// moves on to the next sibling instead of returning.
					childParentFolder = GetParentFolder(SyncObject, (CFolder)child);
					if (childParentFolder != null)
						return childParentFolder;
				}
			}
			return null;
		}

		/// <summary>
		/// Depth-first search of baseNode's subtree for the node whose Tag is SyncObject. The
		/// IncludeSpecialFolders filter applies only to baseNode itself, because recursive calls
		/// pass true. For a card node, the folder type tested is that of the card's parent node.
		/// </summary>
		public TreeNode GetTreeNode(TreeNode baseNode, CSyncObject SyncObject, bool IncludeSpecialFolders)
		{
			TreeNode findNode;

            if (SyncObject == baseNode.Tag)
			{
                bool IsIncludedNode = true;

                if (!IncludeSpecialFolders)
                {
                    CFolder folder = baseNode.Tag is CCard ? (CFolder)baseNode.Parent.Tag : (CFolder)baseNode.Tag;
                    IsIncludedNode = folder.FolderType == CFolder.EFolderType.ftNormal;
                }

                // When a match at baseNode is rejected, the search carries on into its children
                // rather than returning null.
                if (IsIncludedNode)
                {
                    return baseNode;
                }
			}

			foreach (TreeNode node in baseNode.Nodes)
			{
				findNode = GetTreeNode(node, SyncObject, true);
				if (findNode != null)
					return findNode;
			}

			return null;
		}

		/// <summary>
		/// Linear scan comparing Tag by reference. Returns null when the object is not shown in the
		/// list view.
		/// </summary>
		public ListViewItem GetListViewItem(CSyncObject SyncObject)
		{
			for (int i = 0; i < lvExpandView.Items.Count; i++)
			{
				if (lvExpandView.Items[i].Tag == SyncObject)
					return lvExpandView.Items[i];
			}
			return null;
		}
		#endregion

		#region Template View Functions
		/// <summary>
		/// Rebuilds the template tree. Custom templates go at root index 0 and SafeWallet templates
		/// at index 1. EditTemplateItem relies on Nodes[0] being the custom templates root.
		/// </summary>
		private void LoadTemplatesToTree()
		{
			this.tvTemplates.Nodes.Clear();

			// The image lists are filled on demand, so the nodes below have icons even if this
			// runs before they were set up.
			if (imageListSmall.Images.Count == 0)
				InitImageLists();

			TreeNode customTemplates = AddFileObjectToTreeView(Templates.CustomTemplatesFolder, tvTemplates.Nodes, 0);
			customTemplates.Expand();

			TreeNode swTemplates = AddFileObjectToTreeView(Templates.SafeWalletTemplatesFolder, tvTemplates.Nodes, 1);
			swTemplates.Expand();


			tvTemplates.SelectedNode = customTemplates;
		}
		#endregion

		#region Edit Functions
		//Parameter cannot be inital value, inorder to change this, it must be a copy
		// and then when the caller saves the wallet, content of Folder will overwrite.
		private void EditFolder(ref CFolder Folder, CFolder parentFolder)
		{
			// The parent folder is passed first and the folder being edited second.
			// barButtonNewFolder_ItemClick passes null in the second place to create a new folder.
			EditCFolderForm editCFolderForm = new EditCFolderForm(parentFolder, Folder, imageListLarge, imageListSmall);
			editCFolderForm.ShowDialog(this);

			if (editCFolderForm.DialogResult == DialogResult.OK)
			{
				//Inform the TreeView to not draw the control
				CImportFunctions.SendMessage((int)tvWallets.Handle, CImportFunctions.WM_SETREDRAW, 0, 0);

				// Both view elements are captured before the node is removed, because the
				// reinsertion below needs the old parent node and the selection state.
				ListViewItem lvFolderItem = GetListViewItem(Folder);
				// The search starts at the selected node, so the edited folder must be the
				// selected node or lie beneath it. A null result would fail at the next line.
				TreeNode folderTreeNode = GetTreeNode(tvWallets.SelectedNode, Folder, true);
				TreeNode parentNode = folderTreeNode.Parent;
				bool UpdatedNodeSelected = folderTreeNode == tvWallets.SelectedNode;

				folderTreeNode.Remove();

				//Edit object
				Folder.Caption = editCFolderForm.FolderCaption;
				Folder.IconIndex = editCFolderForm.ImageIndex;

				Folder.LastModificationDate = DateTime.Today;
				Folder.ModifiedSinceLastSync = true;

				int index = -1;
				CWallet editCWallet; //just in case node removed is a root node.
				//parentFolder means that is not a root node
				if (parentFolder != null)
				{
					// The folder is sorted after its caption changes, so IndexOf gives the
					// position at which the rebuilt node must be inserted among its siblings.
					parentFolder.ChildObjects.Sort();
					index = parentFolder.ChildObjects.IndexOf(Folder);
				}
				else
				{
					// A null parentFolder means the object is a wallet root, so the cast to
					// CWallet relies on that.
					editCWallet = (CWallet)Folder;
					// Remove old wallet and replace with new wallet. Need to do this because Key had changed.
					index = m_dataManager.m_wallets.IndexOfValue(editCWallet.RootGUID.ToString("N"));
					m_dataManager.m_wallets.RemoveAt(index);
					m_dataManager.m_wallets.Add(editCWallet, editCWallet.RootGUID.ToString("N"));

					index = m_dataManager.m_wallets.IndexOfValue(editCWallet.RootGUID.ToString("N"));
				}

				// Without a parent node, the rebuilt folder is a root and goes straight into
				// tvWallets.Nodes.
				TreeNode newItem =  AddFileObjectToTreeView(Folder, parentNode != null ? parentNode.Nodes:tvWallets.Nodes, index);

				// If the edited folder is currently selected, set the focus to the
				// recently inserted node.
				if (UpdatedNodeSelected)
				{
					tvWallets.SelectedNode = newItem;
				}

				if (lvFolderItem != null)
				{
					lvFolderItem.Remove();
					// The list item is rebuilt from the changed folder rather than edited in
					// place, so its caption and icon match the model.
					lvFolderItem = InsertSyncObjToExpandView(Folder, false, false);
					lvFolderItem.Selected = true;
				}

				SaveWalletToFile(ActiveWallet);

				//Inform the TreeView that we're finished!
				CImportFunctions.SendMessage((int)tvWallets.Handle, CImportFunctions.WM_SETREDRAW, 1, 0);

				this.tvWallets.Refresh();
			}
		}

		//Cannot be inital value, inorder to change this, it must be a copy
		// and then when the caller saves the wallet, content of Card will overwrite.
		private void EditCard(ref CCard Card, CFolder ParentFolder)
		{
			CardEditForm dlg = new CardEditForm(Card, imageListSmall, imageListLarge, imageListCardDetails);
			if (dlg.ShowDialog(this) == DialogResult.OK)
			{
                CCard cloneCard = (CCard)Card.Copy();
                cloneCard.LastModificationDate = Card.LastModificationDate;

                bool isEdited = string.Compare(Card.Caption, dlg.CardCaption) != 0;

                // Properties are emptied and rebuilt from the dialog's panels, each of which
                // carries its CCardProperty in Tag. Each property is cloned, so the card does not
                // share objects with the dialog.
                Card.Properties.Clear();

				//Edit card
				Card.Caption = dlg.CardCaption;
				Card.IconIndex = dlg.CardIconIndex;

				Card.LastModificationDate = DateTime.Today;
				Card.ModifiedSinceLastSync = true;

				foreach(Control panelControl in dlg.CardPanels)
				{
					CCardProperty cardProperty = (CCardProperty) panelControl.Tag;

					/*  The properties of the card are cleared above and every property of the
					 *  edit form is added again, so that changed titles and validation methods
					 *  are kept and no remnants stay in the card.
					 */
					Card.AddProperty(cardProperty.Clone());
				}

				if (isEdited) ParentFolder.ChildObjects.Sort();

				// On a failed save, the card's fields are put back from the snapshot and the error
				// is shown. The view elements already replaced by SaveEditedCard stay as rebuilt.
				if (!SaveEditedCard(Card))
				{
					Card.Properties.Clear();
					Card.Caption = cloneCard.Caption;
					Card.IconIndex = cloneCard.IconIndex;
					Card.LastModificationDate = cloneCard.LastModificationDate;
					Card.ModifiedSinceLastSync = false;

					foreach (CCardProperty cardProperty in cloneCard.Properties)
						Card.AddProperty(cardProperty.Clone());

					MessageBox.Show("Failed to save changes to the card.", APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				}
			}
		}

		/// <summary>
		/// Saves card to wallet and updates the active view.
		/// Calls SaveWalletToFile.
		/// </summary>
		/// <param name="Card">Card</param>
		private bool SaveEditedCard(CCard Card)
		{
			// Refreshes the views for an edited card and then saves the active wallet, returning
			// whether the save succeeded. In eicdNoCards mode cards are tree nodes, so the tree is
			// updated as well as the list view.
			TreeNode findNode = null;

			if (CSettings.Get.IncludeCardsDisplay == CExpandedView.eicdNoCards)
			{
				// The card itself is selected: its node is swapped for a new one at the card's
				// index in the parent folder, and the new node becomes the selection.
				if (tvWallets.SelectedNode.Tag is CCard)
				{
					findNode = tvWallets.SelectedNode;
					TreeNode parentNode = findNode.Parent;
					findNode.Remove();

					tvWallets.SelectedNode = AddFileObjectToTreeView(Card, parentNode.Nodes, ((CFolder)parentNode.Tag).ChildObjects.IndexOf(Card));
				}
				else
				{
					// Otherwise the selected node is taken to be the card's folder. Its child node
					// for this card, if there is one, is replaced, and the list item is refreshed
					// too.
					TreeNode parentNode = tvWallets.SelectedNode;

					foreach (TreeNode checkNode in parentNode.Nodes)
					{
						if (checkNode.Tag == Card)
						{
							findNode = checkNode;
							break;
						}
					}

					if (findNode != null)
						findNode.Remove();

					AddFileObjectToTreeView(Card, parentNode.Nodes,	 ((CFolder)parentNode.Tag).ChildObjects.IndexOf(Card));
					UpdateCardItemOnExpandView(Card);
				}
			}
			else
				UpdateCardItemOnExpandView(Card);

			return SaveWalletToFile(ActiveWallet);
		}

		/// <summary>
		/// Assumes the first selected list item shows Card. Nothing happens when no item is
		/// selected.
		/// </summary>
		private void UpdateCardItemOnExpandView(CCard Card)
		{
			if (lvExpandView.SelectedItems.Count > 0)
			{
				lvExpandView.SelectedItems[0].Remove();
				ListViewItem viewItem = InsertSyncObjToExpandView(Card, false, false);

				//Gets scrollbar/panel to position of ListViewItem
				ExpandCardContent(Card);

				if (viewItem != null) viewItem.Selected = true;
				lvExpandView.Focus();
			}
		}
		#endregion

		#region Event Functions
		/// <summary>
		/// Writes each keystroke straight into the CCardProperty held in the TextBox's Tag. A
		/// TextBox without a Tag is ignored.
		/// </summary>
		private void txtDateTimeValue_TextChanged(object sender, EventArgs e)
		{
			TextBox textBox = (TextBox)sender;
			if (textBox.Tag == null) return;

			CCardProperty ccp = (CCardProperty)textBox.Tag;
			ccp.Value = textBox.Text;


		}

		//*******************************************************************************
		//ItemActivate fires irrespective of how the user clicks or searches the Selected item.
		//Use Item Double click
		//*******************************************************************************
		private void lvExpandView_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			ListViewItem clickedItem;
			TreeView useTreeView;

			clickedItem = lvExpandView.GetItemAt(e.X, e.Y);
			// A double-click on empty space in the list does nothing.
			if (clickedItem == null) return;

            // When folders and cards are shown only as list items, a double-click opens the
            // editor, as long as the edit button is enabled.
            if (CSettings.Get.IncludeCardsDisplay == CExpandedView.eicdNoFoldersCards && barButtonEditSelected.Enabled)
            {
                barButtonEditSelected_ItemClick(sender, null);
				return;
            }

			// Otherwise the double-click drills down: the matching child of the selected node, in
			// whichever tree the Outlook bar shows, becomes the selection.
			useTreeView = OutlookBar.SelectedButton == OutlookBar.Buttons[(int)OutlookBarButtonIndex.Templates] ? tvTemplates : tvWallets;

			foreach (TreeNode wTNode in useTreeView.SelectedNode.Nodes)
			{
				if (wTNode.Tag == clickedItem.Tag)
				{
					// Focus must come first, because the AfterSelect handlers return early when
					// their tree is not focused, and then the list view would not be refreshed.
					useTreeView.Focus();
					useTreeView.SelectedNode = wTNode;
					break;
				}
			}
		}

		#endregion

		#region Load/Shown Form and UI
		private void MainForm_Shown(object sender, EventArgs e)
		{
			// List View Drag and Drop Interface
			tvWallets.DragEnter += new DragEventHandler(DragAndDropInterface.DragEnter);
			tvWallets.DragDrop += new DragEventHandler(DragAndDropInterface.DragDrop);
			tvWallets.ItemDrag += new ItemDragEventHandler(DragAndDropInterface.ItemDrag);
			tvWallets.DragOver += new DragEventHandler(DragAndDropInterface.DragOver);
			tvWallets.DragLeave += new EventHandler(DragAndDropInterface.DragLeave);

			lvExpandView.DragEnter += new DragEventHandler(DragAndDropInterface.DragEnter);
			lvExpandView.DragDrop += new DragEventHandler(DragAndDropInterface.DragDrop);
			lvExpandView.ItemDrag += new ItemDragEventHandler(DragAndDropInterface.ItemDrag);
			lvExpandView.DragOver += new DragEventHandler(DragAndDropInterface.DragOver);
			lvExpandView.DragLeave += new EventHandler(DragAndDropInterface.DragLeave);

			// Initilize Drag and Drop Interface
			DragAndDropInterface.Init(this, tvWallets, lvExpandView);

			// Initilize Status String
			UpdateToolStripStatusLable();
			// Initilize Active Object
			SetActiveObject(null);

            tvWallets.BringToFront();

			//Initlize Recent Opened Wallets In Main Menu
			List<string> lastOpened;
			// Recent wallets are rebuilt as application-menu labels.
			m_dataManager.GetLastOpenedWallets(out lastOpened);

			this.pcAppMenuWalletLabels.Controls.Clear();
			if (lastOpened != null && lastOpened.Count > 0)
			{
				// Labels are added from the end of the list back to index 0. SetElementsRange then
				// numbers them so the last one added, lastOpened[0], gets accelerator &1. With
				// three entries, labels for [2], [1], [0] get &3, &2, &1.
				for (int i = lastOpened.Count - 1; i >= 0; i--)
				{
					DevExpress.XtraBars.Ribbon.AppMenuFileLabel fileLabel = new DevExpress.XtraBars.Ribbon.AppMenuFileLabel();
					pcAppMenuWalletLabels.Controls.Add(fileLabel);

					fileLabel.Tag = lastOpened[i];
					fileLabel.Text = SafeWallet.ImportExportWizards.WizardsHelperFunctions.GetWalletName((string)fileLabel.Tag);
					fileLabel.AutoHeight = true;
					fileLabel.Dock = System.Windows.Forms.DockStyle.Top;
					fileLabel.LabelClick += new EventHandler(recentWallet_LabelClick);
				}
				SetElementsRange();
			}
			// With no recent wallets, a single disabled "(Empty)" label fills the menu.
			if (pcAppMenuWalletLabels.Controls.Count == 0)
			{
				DevExpress.XtraBars.Ribbon.AppMenuFileLabel fileLabel = new DevExpress.XtraBars.Ribbon.AppMenuFileLabel();
				pcAppMenuWalletLabels.Controls.Add(fileLabel);

				fileLabel.Text = "(Empty)";
				fileLabel.Enabled = false;
				fileLabel.AutoHeight = true;
				fileLabel.Dock = System.Windows.Forms.DockStyle.Top;
			}

			// A value of 1 shows the hint window. Choosing not to see it again sets 0 and saves
			// settings at once.
			if( CSettings.Get.DisplayHintWindow == 1)
			{
				FirstUseHintWindow hintWindow = new FirstUseHintWindow();
				hintWindow.ShowDialog(this);
				if (hintWindow.dontDisplayAnymore)
				{
					CSettings.Get.DisplayHintWindow = 0;
					CSettings.Save();
				}
			}

			// Startup order: hint window, then license check, which may close the form. Only then
			// is the last wallet opened, or the new-wallet wizard shown.
			if (VerifyTrialExpired(out m_RegisteredLicense) == true)
			{
				Close();
				return;
			}
			else if (m_RegisteredLicense == true)
			{
				barButtonApplicationRegister.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			}
			// Open the most recently opened wallet if it still exists
			if (lastOpened != null && lastOpened.Count > 0 && !string.IsNullOrEmpty(lastOpened[0]) && File.Exists(lastOpened[0]))
			{
				this.OpenWallet(lastOpened[0], null);
			}
			else
			{
				// show new wallet wizard when program starts, if no wallet is open
				barButtonNewWallet_ItemClick(sender, null);
			}
		}

		/// <summary>
		/// Returns true when the trial has expired. Stored settings skip the dialog only when the
		/// username is non-empty, the key is exactly 16 characters and IsRegistrationCorrect
		/// accepts both. Otherwise the registration dialog decides both results.
		/// </summary>
		private bool VerifyTrialExpired(out bool RegisteredLicense)
		{
			RegisteredLicense = false;
			RegistrationForm registrationForm = new RegistrationForm(RegistrationForm.RegistrationFormPages.rfpTrial);
			string username = CSettings.Get.RegUsername;
			string key = CSettings.Get.RegKey;
			if ((username != null) && (key != null) && (username.Length > 0) && (key.Length == 16) && registrationForm.IsRegistrationCorrect(username, key))
			{
				RegisteredLicense = true;
				return false;
			}

			registrationForm.ShowDialog();
			RegisteredLicense = registrationForm.resultVersionRegistered;

			return registrationForm.resultTrialExpired;
		}

		private void recentWallet_LabelClick(object sender, EventArgs e)
		{
			// The menu popup is hidden before opening, since OpenWallet may show its own dialogs.
			applicationMenu.HidePopup();
			DevExpress.XtraBars.Ribbon.AppMenuFileLabel fileLabel = (DevExpress.XtraBars.Ribbon.AppMenuFileLabel)sender;
			string walletFullPath = (string)fileLabel.Tag;
			this.OpenWallet(walletFullPath, null);
		}

		/// <summary>
		/// Numbers labels in collection order, counting down from Controls.Count to 1.
		/// </summary>
		private void SetElementsRange()
		{
			int i = 0;
			foreach (DevExpress.XtraBars.Ribbon.AppMenuFileLabel fileLabel in this.pcAppMenuWalletLabels.Controls)
			{
				fileLabel.Caption = string.Format("&{0}", pcAppMenuWalletLabels.Controls.Count - i);
				i++;
			}
		}

		private void miRecentWallets_Click(object sender, EventArgs e)
		{
			// The menu item's text is used as the wallet path.
			this.OpenWallet(((ToolStripMenuItem)sender).Text, null);
		}
		#endregion
		#region Wallet & Template Page Functions
		private void tvWallets_AfterSelect(object sender, TreeViewEventArgs e)
		{
            // The active wallet and status bar are updated even for selections made from code. The
            // view refresh below runs only for user-focused selections.
            m_activeWalletNode = GetActiveWalletNode(tvWallets.SelectedNode);

			UpdateToolStripStatusLable();

            if (!tvWallets.Focused) return;

			// Update Active Object
			SetActiveObject(tvWallets.SelectedNode);

			// With no selection, the list view is cleared.
			if (tvWallets.SelectedNode == null)
			{
				this.lvExpandView.ItemsClear();
				return;
			}

			// Wallet roots and folders are both expanded as folder contents, with the second
			// argument false.
			if (IsWalletNodeSelected(tvWallets))
			{
                ExpandFolderContent((CFolder)tvWallets.SelectedNode.Tag, false);
			}
			else if (IsFolderNodeSelected(tvWallets))
			{
                ExpandFolderContent((CFolder)tvWallets.SelectedNode.Tag, false);
			}
			else if (IsCardNodeSelected(tvWallets))
			{
				ExpandCardContent((CCard)tvWallets.SelectedNode.Tag);
			}
		}

		private void UpdateToolStripStatusLable()
		{
			if (ActiveWalletNode != null)
			{
                toolStripStatusLabel.Caption = "Active Wallet: " + ActiveWalletNode.Text;
				ribbonControl1.ApplicationCaption = "SafeWallet - " + ActiveWalletNode.Text;
			}
			else
			{
                toolStripStatusLabel.Caption = "No Active Wallet";
				ribbonControl1.ApplicationCaption = APPLICATION_NAME;
			}
		}

		/// <summary>
		/// A null or empty label leaves the caption unchanged and skips the save. Otherwise the new
		/// caption is written to the object and the active wallet is saved. The node is not
		/// re-sorted.
		/// </summary>
		private void tvWallets_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
		{
			//Cast check Tag
			if (e.Label == "" || e.Label == null) return;

            if (e.Node.Tag is CBaseObject)
			{
				((CBaseObject)e.Node.Tag).Caption = e.Label;
			}
			SaveWalletToFile(ActiveWallet);
		}

		private void tvWallets_KeyUp(object sender, KeyEventArgs e)
		{
			// F2 starts in-place renaming of the selected node, which ends in
			// tvWallets_AfterLabelEdit.
			if (Keys.F2 == e.KeyCode)
			{
				if (tvWallets.SelectedNode != null)
				{
					tvWallets.SelectedNode.BeginEdit();
				}
			}
		}

		private void tvWallets_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
		{
			// do the click
			if (e.Button == MouseButtons.Right)
			{
				// A right-click selects the node first, so context-menu commands work on the node
				// under the mouse.
				tvWallets.SelectedNode = e.Node;
			}
		}

		private void tvWallets_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
		{
			CCard editCard = null;

			// Works when edit from browse view
			if (e.Node.Tag is CCard)
			{
				// A card's parent node must hold a CFolder, since its Tag is cast for EditCard.
				e.Node.Expand();
				editCard = (CCard)e.Node.Tag;
				EditCard(ref editCard, (CFolder)e.Node.Parent.Tag);
			}
		}

		//******************************************************************
		// OUTLOOK BAR for Template View
		//******************************************************************
		private void tvTemplates_AfterSelect(object sender, TreeViewEventArgs e)
		{
			// Mirrors tvWallets_AfterSelect for the template tree, but returns before touching the
			// list view when nothing is selected.
			m_activeWalletNode = GetActiveWalletNode(tvTemplates.SelectedNode);

			if (tvTemplates.SelectedNode == null) return;
			if (!tvTemplates.Focused) return;

			// Update Active Object
			SetActiveObject(tvTemplates.SelectedNode);

			if (tvTemplates.SelectedNode.Tag is CCard)
			{
				ExpandCardContent((CCard)tvTemplates.SelectedNode.Tag);
			}
			else
			{
				// AllUsers is true only for a node at level 1 with index 1, the second child of a
				// root node.
				bool AllUsers = tvTemplates.SelectedNode.Level == 1 && tvTemplates.SelectedNode.Index == 1;
				ExpandFolderContent((CFolder)tvTemplates.SelectedNode.Tag, AllUsers);
			}
		}


		private void tvTemplates_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
		{
			// A null label means the edit was cancelled.
			if (e.Label == null) return;

			TreeNode parentNode = e.Node.Parent;

			// Sibling names are compared with ordinal, case-sensitive equality. A duplicate
			// cancels the edit, so the node keeps its old text.
			foreach (TreeNode existingNode in parentNode.Nodes)
			{
				if (existingNode.Text == e.Label && existingNode != e.Node)
				{
					e.CancelEdit = true;
					MessageBox.Show(this, "Template with the name you specified already exists in the " + parentNode.Text + " group. Specify adifferent name.", "Error Renaming Template", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
			}

			e.CancelEdit = false;
            ((CSyncObject)e.Node.Tag).Caption = e.Label;
		}

		private void tvTemplates_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
		{
			// do the click
			if (e.Button == MouseButtons.Right)
			{
				tvTemplates.SelectedNode = e.Node;
			}
		}

		private void tvTemplates_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
		{
			// Only cards whose WalletType is wtCustomTemplate open in the editor. Built-in
			// templates are ignored.
			if (tvTemplates.SelectedNode != null && tvTemplates.SelectedNode.Tag is CCard && ((CCard)tvTemplates.SelectedNode.Tag).WalletType == CWallet.EWalletType.wtCustomTemplate)
			{
				EditTemplateItem(tvTemplates.SelectedNode, null);
			}
		}
		#endregion

		#region Static Methods
		/// <summary>
		/// The clipboard and edit helpers send key chords to whichever control has focus, so they
		/// act on the focused text box rather than on wallet objects.
		/// </summary>
		public static void CopyText()
		{
			SendKeys.Send("^c");
		}

		public static void CutText()
		{
			SendKeys.Send("^x");
		}

		public static void PasteText()
		{
			SendKeys.Send("^v");
		}

		public static void UndoTextEdit()
		{
			SendKeys.Send("^z");
		}

		public static void RedoTextEdit()
		{
			// Redo is sent as Ctrl+Shift+Z.
			SendKeys.Send("^+z");
		}

		public static void DeleteText()
		{
			SendKeys.Send("{DELETE}");
		}

		public static void OpenKeyGenerator(IWin32Window owner)
		{
			PasswordGeneratorForm dlg = new PasswordGeneratorForm(passwordGeneratorMode.pgmStandaloneUtility);
			dlg.ShowDialog(owner);
		}

		#endregion
		#region Function Buttons
		private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// When lock-on-close is set, LockWalletAction is 0 and the close is not forced, the
			// close is cancelled and the wallet is locked instead. A Windows shutdown always
			// proceeds to a real close.
			if (CSettings.Get.LockSWWhenClosed != 0 && CSettings.Get.LockWalletAction == 0 && !ForceClose)
				if (e.CloseReason != CloseReason.WindowsShutDown)
				{
					LockSafeWallet(true);
					e.Cancel = true;
					return;
				}

			// Wallets are closed before settings are saved.
			CloseAll();
			CSettings.Save();
		}

		private void templateToolStripMenuItem_Click(object sender, EventArgs e)
		{
			EditTemplateItem(null, null);
		}

		//This function only expects the following overload pair i.e. selectedNode and selectedLVItem must evaluate if the UserControl is clicked.
		private void EditTemplateItem(TreeNode selectedNode, ListViewItem selectedLVItem)
		{
			// The card comes from the tree node or the list item. If neither holds a CCard, a new
			// custom template is made, which is the path when both arguments are null.
			CCard card = null;

			//Remember: both cannot be true
			if (selectedNode != null && selectedNode.Tag is CCard)
			{
				card = (CCard)selectedNode.Tag;
			}
			else if (selectedLVItem != null && selectedLVItem.Tag is CCard)
			{
				card = (CCard)selectedLVItem.Tag;
			}
			#region Create New Template
			//If both are true then we click on the UserControl to create a new template.
			else
			{
				card = new CCard(CWallet.EWalletType.wtCustomTemplate);
			}
			#endregion

			EditCTemplateItem dlg = new EditCTemplateItem(card, imageListLarge, imageListSmall);
			if (dlg.ShowDialog(this) == DialogResult.OK)
			{
				card.Caption = dlg.TemplateCaption;
				card.IconIndex = dlg.IconIndex;

				// Fields are rebuilt from the dialog's list, with empty values and the field type
				// taken from each item's Tag, so a template never carries values.
				card.Properties.Clear();
				for (int i = 0; i < dlg.fieldsListView.Items.Count; i++)
				{
					card.AddProperty(dlg.fieldsListView.Items[i].Text, "", (CFileObject.EFileObjectType)dlg.fieldsListView.Items[i].Tag);
				}

				// The old view element is removed. Only a new card is added to
				// CustomTemplatesFolder; an edited card is already in it.
				if (selectedNode != null)
				{
					selectedNode.Remove();
				}
				else if (selectedLVItem != null)
				{
					selectedLVItem.Remove();
				}
				else
				{
					Templates.CustomTemplatesFolder.Add(card);
				}
				// The folder is sorted before IndexOf below, so the rebuilt node lands at the
				// card's sorted position.
				Templates.CustomTemplatesFolder.ChildObjects.Sort();

				if(CSettings.Get.IncludeCardsDisplay == CExpandedView.eicdNoFoldersCards)
				{
					ListViewItem viewItem = InsertSyncObjToExpandView(card, true, false);
					ExpandCardContent(card);

					if (viewItem != null) viewItem.Selected = true;
					lvExpandView.Focus();
				}
				else
				{
					// Root node 0 is the custom templates root set up by LoadTemplatesToTree.
					TreeNode rootNode = tvTemplates.Nodes[0];
					selectedNode = AddFileObjectToTreeView(card, rootNode.Nodes, ((CFolder)rootNode.Tag).ChildObjects.IndexOf(card));
					if (selectedNode != null)
					{
						tvTemplates.SelectedNode = selectedNode;
						selectedNode.Expand();
						ExpandCardContent((CCard)selectedNode.Tag);
					}
				}



				Templates.SaveCustomTemplates();
			}
		}

		private void contextMenuStripTVTemplates_Edit_Click(object sender, EventArgs e)
		{
			if (tvTemplates.SelectedNode.Tag is CCard)
			{
				EditTemplateItem(tvTemplates.SelectedNode, null);
			}
		}

		private void barButtonNewWallet_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			NewWalletWizardForm wizard = new NewWalletWizardForm();
			if (DialogResult.Cancel == wizard.ShowDialog(this))
				return;

			// The new wallet is registered with the data manager using the current file version, a
			// fresh root GUID, CAppConvertor.EpochTimeMinValue and the wizard's password.
			CWallet newWallet = m_dataManager.AddWallet(wizard.FileName, CDataManager.CURRENT_WALLET_FILE_VERSION, Guid.NewGuid(),	CAppConvertor.EpochTimeMinValue, wizard.Password);
			newWallet.Caption = wizard.WalletName;

			// Every new wallet starts with two default folders, sorted before the first save.
			newWallet.AddFolder("Business", (int)EObjectIconIndexes.oiiFOLDER_ICON_IDX, Guid.NewGuid());
			newWallet.AddFolder("Personal", (int)EObjectIconIndexes.oiiFOLDER_ICON_IDX, Guid.NewGuid());
			newWallet.ChildObjects.Sort();

			SaveWalletToFile(newWallet);

			//Generates new Wallet
			tvWallets.SelectedNode = AddCRootToTreeView(newWallet, tvWallets);
		}

		private void cmiNewFolder_Click(object sender, EventArgs e)
		{
			barButtonNewFolder_ItemClick(sender, null);
		}

		private void barButtonNewFolder_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			TreeNode treeNode = null;

			// The target folder is the selected folder, or the parent folder of a selected card.
			// With any other selection the command does nothing.
			if (tvWallets.SelectedNode != null)
			{
				if (tvWallets.SelectedNode.Tag is CFolder)
				{
					treeNode = tvWallets.SelectedNode; //We're on a CFolder.
				}
				else if (tvWallets.SelectedNode.Tag is CCard
							&& tvWallets.SelectedNode.Parent != null
							&& tvWallets.SelectedNode.Parent.Tag is CFolder)
				{
					treeNode = tvWallets.SelectedNode.Parent; //We're on a CCard.
				}
			}
			if (treeNode == null)
			{
				return;
			}

			CFolder folder = (CFolder)treeNode.Tag;
			EditCFolderForm dlg = new EditCFolderForm(folder, null, imageListLarge, imageListSmall);
			if (dlg.ShowDialog(this) == DialogResult.OK)
			{
				// Sort and then IndexOf give the insert position for the new folder's node.
				CFolder newFolder = folder.AddFolder(dlg.FolderCaption, dlg.ImageIndex, Guid.NewGuid());
				folder.ChildObjects.Sort();

				// Focus comes before selection so tvWallets_AfterSelect refreshes the views.
				tvWallets.Focus();

				tvWallets.SelectedNode = AddFileObjectToTreeView(newFolder, treeNode.Nodes, folder.ChildObjects.IndexOf(newFolder));
				SaveWalletToFile(ActiveWallet);
			}
		}

		private void barButtonNewCard_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			if (tvWallets.SelectedNode == null || tvWallets.SelectedNode.Tag == null)
			{
				return;
			}

			TreeNode treeNode = null;
			CFolder folder = null;

			//User Selected Folder
			if (tvWallets.SelectedNode.Tag is CFolder)
			{
				treeNode = tvWallets.SelectedNode;
				folder = (CFolder)tvWallets.SelectedNode.Tag;
			}
			else if (tvWallets.SelectedNode.Tag is CCard)
			{
				// User selected Card
				treeNode = tvWallets.SelectedNode.Parent;
				if (treeNode != null)
					folder = (CFolder)treeNode.Tag;
			}
			if (treeNode == null ||
				folder == null)
			{
				return;
			}

			TemplateContainerForm dlg_Template = new TemplateContainerForm(Templates, imageListSmall, imageListLarge);
			if (dlg_Template.ShowDialog(this) == DialogResult.OK)
			{
				CCard selectedCard = (CCard)dlg_Template.SelectedObject;
				if (selectedCard != null)
				{
					// A copy of the chosen template is edited, so the template itself stays
					// unchanged.
					CCard newCard = (CCard)selectedCard.Copy();
					newCard.Caption = dlg_Template.SelectedObjectName;

					CardEditForm dlg = new CardEditForm(newCard, imageListSmall, imageListLarge, imageListCardDetails);
					if (dlg.ShowDialog(this) == DialogResult.OK)
					{
						newCard.Properties.Clear();

						newCard.Caption = dlg.CardCaption;
						newCard.IconIndex = dlg.CardIconIndex;

						foreach (Control controlPanel in dlg.CardPanels)
						{
							newCard.AddProperty(((CCardProperty)controlPanel.Tag).Clone());
						}

						folder.Add(newCard);
						folder.ChildObjects.Sort();

						// Only a successful save updates the views. If the save fails, the card is
						// taken out of the folder again, leaving the model as it was.
						if (SaveWalletToFile(ActiveWallet))
						{
							// In eicdNoCards mode the card is shown as a tree node; otherwise it
							// is inserted into the list view and becomes the active object.
							if (CSettings.Get.IncludeCardsDisplay == CExpandedView.eicdNoCards)
							{
								tvWallets.Focus();
								tvWallets.SelectedNode = AddFileObjectToTreeView(newCard, treeNode.Nodes, folder.ChildObjects.IndexOf(newCard));
							}
							else
							{
								ListViewItem listViewItem = InsertSyncObjToExpandView(newCard, false, false);
								if (listViewItem != null)
								{
									listViewItem.Selected = true;
									SetActiveObject(listViewItem);

									lvExpandView.Focus();
								}
							}
						}
						else
						{
							folder.DeleteChild(newCard);

							MessageBox.Show("Failed to save new card addition to wallet file.", "SafeWallet Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
						}
					}
				}
			}
		}

		private void barButtonEditSelected_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// On the templates page only cards can be edited, taken from the list view or the tree
			// depending on the display mode.
			if (OutlookBar.SelectedButton == OutlookBar.Buttons[(int)OutlookBarButtonIndex.Templates])
			{
				if (CSettings.Get.IncludeCardsDisplay == CExpandedView.eicdNoFoldersCards)
				{
					if(lvExpandView.SelectedItems.Count > 0 && lvExpandView.SelectedItems[0].Tag is CCard)
					{
						EditTemplateItem(null, lvExpandView.SelectedItems[0]);
						return;
					}
				}
				else if (tvTemplates.SelectedNode != null && tvTemplates.SelectedNode.Tag is CCard)
				{
					EditTemplateItem(tvTemplates.SelectedNode, null);
					return;
				}
			}
			else
			{
				object edit = null;
				CFolder parentFolder = null;

				// When the list view has focus, the selected item's parent is taken to be the
				// folder selected in the tree. Otherwise the tree selection is edited, with its
				// parent node's folder.
				if (lvExpandView.Focused)
				{
					if (lvExpandView.SelectedItems.Count > 0)
					{
						edit = lvExpandView.SelectedItems[0].Tag;
						parentFolder = (CFolder)tvWallets.SelectedNode.Tag;
					}
				}
				else
				{
					edit = tvWallets.SelectedNode.Tag;
					// A wallet root has no parent node, so parentFolder stays null, which sends
					// EditFolder down its wallet-replacement branch.
					if (tvWallets.SelectedNode.Parent != null)
					{
						parentFolder = (CFolder)tvWallets.SelectedNode.Parent.Tag;
					}
				}
				if (edit is CCard)
				{
					CCard card = (CCard)edit;

					EditCard(ref card, parentFolder);
				}
				else
				{
					// Anything that is not a CCard is treated as a CFolder.
					CFolder folder = (CFolder)edit;
					EditFolder(ref folder, parentFolder);
				}
			}
		}

		private void barButtonCut_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// Records the active object with a cut operation, then passes the same object back to
			// SetActiveObject so whatever it derives from that object is recomputed.
			swClipboard.SetClipboardItem(activeObject.Get(), SWClipboard.swcOperation.swcCutItem);
			SetActiveObject(activeObject.Get());
		}

		private void barButtonCopy_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			swClipboard.SetClipboardItem(activeObject.Get(), SWClipboard.swcOperation.swcCopyItem);
			SetActiveObject(activeObject.Get());
		}
		#endregion
    }
}
