using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace SafeWallet
{
    /// <summary>
    /// Class that handles drag & drop of items in the UI in SafeWallet
    /// </summary>
    public class CDragAndDropInterface
    {        
        /// <summary>
        /// Reference to SafeWallet main form object
        /// </summary>
        private MainForm m_MainForm = null;        
        /// <summary>
        /// Reference to TreeView object in SafeWallet
        /// </summary>
        private TreeView m_TreeView = null;
        
        /// <summary>
        /// Reference to ListView object in SafeWallet
        /// </summary>
        private ListView m_ListView = null;
        /// <summary>
        /// True from a DragEnter that carries a tree node or list item until DragDrop or DragLeave
        /// clears it.
        /// </summary>
        public bool DragInAction { get { return m_DragInAction; } }
        /// <summary>
        /// Method that must be called once for the interface object to initialize with the necessary
        /// UI object references
        /// </summary>
        /// <param name="MainForm">Reference to SafeWallet main form</param>
        /// <param name="treeView">Reference to TreeView object in SafeWallet</param>
        /// <param name="listView">Reference to ListView object in SafeWallet</param>
        public void Init(MainForm MainForm, TreeView treeView, ListView listView)
        {
            // Every handler below uses these references, so Init has to run before the first drag
            // event reaches this object.
            m_MainForm = MainForm;
            m_TreeView = treeView;
            m_ListView = listView;
        }

        /// <summary>
        /// Called when a user starts dragging something inside TreeView or ListView in SafeWallet
        /// </summary>
        /// <param name="sender">Reference to TreeView or ListView sending the message</param>
        /// <param name="e"></param>
        public void ItemDrag(object sender, ItemDragEventArgs e)
        {
            CSyncObject SyncObject = null;
            bool bAllowDrag = false;
            object Item = e.Item;
            if (Item is TreeNode)
            {
                // A card node may be dragged only when its parent node's folder is a normal
                // folder.
                TreeNode Node = (TreeNode) Item;
                SyncObject = (CSyncObject) Node.Tag;
                bAllowDrag = (SyncObject is CFolder && ((CFolder)SyncObject).FolderType == CFolder.EFolderType.ftNormal) ||                             
                             (SyncObject is CCard && ((CFolder)Node.Parent.Tag).FolderType == CFolder.EFolderType.ftNormal);
            }
            else
            {
                // For list items, the card's folder is taken to be the folder of the node selected
                // in the tree, not the item's own parent.
                ListViewItem LvItem = (ListViewItem) Item;
                SyncObject = (CSyncObject) LvItem.Tag;
                bAllowDrag = (SyncObject is CFolder && ((CFolder)SyncObject).FolderType == CFolder.EFolderType.ftNormal) ||
                             (SyncObject is CCard && ((CFolder)m_TreeView.SelectedNode.Tag).FolderType == CFolder.EFolderType.ftNormal);
            }
            if (SyncObject != null)
            {                                
                // Only normal folders, and cards contained in normal folders, may be dragged
                if (bAllowDrag)
                {
                    // The TreeNode or ListViewItem itself is the drag data, which is why DragEnter
                    // and GetDraggedObjFromDataObject test for exactly those two types. Only Move
                    // is offered, so a drop never copies.
                    m_MainForm.DoDragDrop(e.Item, DragDropEffects.Move);
                }
            }
        }

        private bool m_DragInAction = false;
        public void DragEnter(object sender, DragEventArgs e)
        {
            // Data not made from a tree node or list item, such as files from the shell, gets None
            // and cannot be dropped.
            if (e.Data.GetDataPresent(typeof(TreeNode)) ||
                e.Data.GetDataPresent(typeof(ListViewItem)))
            {
                m_DragInAction = true;
                e.Effect = DragDropEffects.Move;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }


        /// <summary>
        /// Called when user drags something over the TreeView or ListView component in SafeWallet
        /// </summary>
        /// <param name="sender">Reference to TreeView or ListView object</param>
        /// <param name="e">Event arguments</param>
        public void DragOver(Object sender, DragEventArgs e)
        {
            // Starts as None so that any early exit leaves the drop refused.
            e.Effect = DragDropEffects.None;

            // Must be a valid drag object            
            CSyncObject DraggedObj = GetDraggedObjFromDataObject(e.Data);
            if (DraggedObj != null)
            {
                // e.X and e.Y are screen coordinates. The DragOver helpers convert them with
                // PointToClient.
                Point DragPoint = new Point(e.X, e.Y);
                // If hoovered over TreeView
                if (sender is TreeView)
                {
                    // Any sender that is not a TreeView is cast to ListView.
                    e.Effect = DragOverTreeView((TreeView) sender, DragPoint, DraggedObj);
                }
                else
                {
                    e.Effect = DragOverListView((ListView) sender, DragPoint, DraggedObj);
                }
            }
        }

        /// <summary>
        /// Gets reference to object being dragged
        /// </summary>
        /// <param name="Data">Source data object</param>
        /// <returns>Reference to CSyncObject object being dragged</returns>
        private CSyncObject GetDraggedObjFromDataObject(IDataObject Data)
        {
            // A tree node is looked for first, then a list item.
            if (Data.GetData(typeof(TreeNode)) != null)
            {
                TreeNode node = (TreeNode)Data.GetData(typeof(TreeNode));
                // The Tag of every node and item holds its CSyncObject. A null Tag gives null, and
                // the callers then do nothing.
                return (CSyncObject) node.Tag;
            }
            if (Data.GetData(typeof(ListViewItem)) != null)
            {
                ListViewItem item = (ListViewItem) Data.GetData(typeof(ListViewItem));
                return (CSyncObject) item.Tag;                
            }
            return null;
        }

        /// <summary>
        /// Checks if something being dragged is being dragged over a valid 
        /// target in the TreeView (i.e. a folder in normalfolder mode with the
        /// object being dragged not being the hoovered folder or a folder in
        /// a folder hierarchy above the object being hoovered.
        /// </summary>
        /// <param name="treeView">TreeView object, either TreeItems or TrashItems</param>
        /// <param name="dragPoint">Current drag point </param>
        /// <param name="DraggedObj">Object being dragged</param>
        /// <returns>Valid drag/drop event</returns>
        public DragDropEffects DragOverTreeView(TreeView treeView, Point dragPoint, CSyncObject DraggedObj)
        {                
            // Convert the current drag point to treeview coordinates
            dragPoint = treeView.PointToClient(dragPoint);
            
            // Get the tree node on mouse hoover
            TreeNode HooveredNode = treeView.GetNodeAt(dragPoint);
            // Nodes without a Tag are never drop targets.
            if (HooveredNode != null && HooveredNode.Tag != null)
            {
                // Hovering over a card node targets the folder that holds the card.
                CFolder SelectedFolder = (HooveredNode.Tag is CFolder) ? (CFolder)HooveredNode.Tag : (CFolder) HooveredNode.Parent.Tag;
                bool IsObjDraggedOnOrToSelf = DragOverTreeView_IsObjDraggedOnOrToSelf(DraggedObj, HooveredNode);
                // Only in normal folders may system objects be dragged to
                if (SelectedFolder.FolderType == CFolder.EFolderType.ftNormal && !IsObjDraggedOnOrToSelf)
                {                    
                    return DragDropEffects.Move;
                }
                else
                {
                    return DragDropEffects.None;
                }
            }
            else
            {
                return DragDropEffects.None;
            }
        }

        /// <summary>
        /// Checks if the object being dragged from either Treeview or ListView is being hoovered over itself
        /// or any sub-item in the item being dragged. 
        /// 
        /// I.e.:
        /// Moving folderA to folderC is not allowed in the scenario below:
        /// 
        /// folderA
        ///   folderB
        ///     folderC
        /// </summary>
        /// <param name="DraggedObj">Object being dragged</param>
        /// <param name="HooveredNode">Treeview object on which the object is being hoovered</param>
        /// <returns>True If HooverdNode is a subfolder in DraggedObj or if they are the same object</returns>
        private bool DragOverTreeView_IsObjDraggedOnOrToSelf(CSyncObject DraggedObj, TreeNode HooveredNode)
        {
            // Same target rule as DragOverTreeView: a card node stands for its parent folder.
            CFolder HooveredObj = (HooveredNode.Tag is CFolder) ? (CFolder) HooveredNode.Tag : (CFolder)HooveredNode.Parent.Tag;

            // Object being hoovered is the same as the object being dragged
            if (HooveredObj == DraggedObj)
            {
                return true;
            }

            // Object being dragged is contained in the object being hoovered
            if (HooveredObj.ChildObjects.Contains(DraggedObj))
            {
                // Dropping into the folder that already holds the object would move nothing, so
                // this is refused as well.
                return true;
            }

            // Object being hoovered is contained somewhere in the object being dragged
            if (IsObjContainedInFolder(HooveredObj, DraggedObj))
            {
                // Moving a folder into one of its own descendants would cut that subtree off from
                // the tree, so this is refused.
                return true;
            }
            return false;
        }

        /// <summary>
        /// Checks if an object is contained anywhere in the folder hierarchy below a folder
        /// </summary>
        /// <param name="Obj">Object to look for</param>
        /// <param name="Folder">Folder to search</param>
        /// <returns>True if the object is found below the folder</returns>
        private bool IsObjContainedInFolder(CSyncObject Obj, CSyncObject Folder)
        {
            // Cards have no children. The recursion therefore ends at cards and at empty folders,
            // and a non-folder never contains anything.
            if (!(Folder is CFolder))
            {
                return false;
            }
            foreach (CSyncObject Child in ((CFolder)Folder).ChildObjects)
            {
                // Searches depth first. With A holding B and B holding C,
                // IsObjContainedInFolder(C, A) recurses into B, finds C there and returns true.
                if (Child == Obj || IsObjContainedInFolder(Obj, Child))
                {
                    return true;
                }
            }
            return false;
        }

        public DragDropEffects DragOverListView(ListView listView, Point dragPoint, CSyncObject DraggedObj)
        {                        
            dragPoint = listView.PointToClient(dragPoint);
            ListViewItem HooveredItem = listView.GetItemAt(dragPoint.X, dragPoint.Y);            
            
            // Over a folder item, that folder is the target. Over a card or empty space, the
            // folder selected in the tree is the target.
            CFolder TargetFolder = (HooveredItem != null && HooveredItem.Tag is CFolder) ? (CFolder)HooveredItem.Tag : (CFolder) m_TreeView.SelectedNode.Tag;
            // Check that the target isn't the folder beeing dragged, that the folder doesn't contain the object being beeing dragged, and that the target folder is of normal type
            if (TargetFolder != DraggedObj && !TargetFolder.ChildObjects.Contains(DraggedObj) && !IsObjContainedInFolder(TargetFolder, DraggedObj) && TargetFolder.FolderType == CFolder.EFolderType.ftNormal)
            {
                return DragDropEffects.Move;
            }
            else
            {
                return DragDropEffects.None;
            }
        }

        /// <summary>
        /// Event handler that interprets a drag and drop operation in SafeWallet
        /// </summary>
        /// <param name="sender">Object sending the command</param>
        /// <param name="e">Event arguments</param>
        public void DragDrop(Object sender, DragEventArgs e)
        {
            // A drop ends the drag whether or not it moves anything.
            m_DragInAction = false;
            // Must be a valid drag object            
            CSyncObject DraggedObj = GetDraggedObjFromDataObject(e.Data);
            if (DraggedObj != null)
            {
                Point DragPoint = new Point(e.X, e.Y);
                // If hoovered over TreeView
                if (sender is TreeView)
                {
                    // The move result is assigned, so a refused drop sets ModifiedSinceLastSync to
                    // false.
                    DraggedObj.ModifiedSinceLastSync = DragDrop_TreeView((TreeView)sender, DragPoint, DraggedObj);
                }
                else
                {
                    DraggedObj.ModifiedSinceLastSync = DragDrop_ListView((ListView)sender, DragPoint, DraggedObj);
                }

                // Save to file
                if (DraggedObj.ModifiedSinceLastSync)
                {
                    // The whole active wallet is written, and only after a move actually happened.
                    CDataManager.GetDataManager().SaveWalletToFile(m_MainForm.ActiveWallet);
                }
            }
        }


        /// <summary>
        /// Method that handles the drag and drop event that ultimately caused a TreeView in SafeWallet to call its DragDrop
        /// delegate. Only Folders of type ftNormal may have events dropped on them and only objects contained
        /// in Normal folders may be dragged.
        /// </summary>
        /// <param name="treeView">Reference to the TreeView in SafeWallet (either TreeItems or TrashItems)</param>
        /// <param name="dragPoint">Drag point in screen coordinates</param>
        /// <param name="draggedObj">Object that is being dragged in the UI</param>
        /// <returns>True if something was dragged in the TreeView. For all other scenarios (I.e. ListView) false</returns>
        public bool DragDrop_TreeView(TreeView treeView, Point dragPoint, CSyncObject draggedObj)
        {                        
            // Convert drag point coordinates to TreeView
            dragPoint = treeView.PointToClient(dragPoint);
            
            // The folder-type and self checks are not repeated here. DragDrop is raised only when
            // DragOver last set an effect other than None.
            TreeNode HooveredNode = treeView.GetNodeAt(dragPoint);

            // Is the treeViex object valid?
            if (HooveredNode != null && HooveredNode.Tag != null)
            {
                // Get the current parent folder of the object being dragged                
                CFolder ParentFolder = DragDrop_TreeView_GetParentFolder(draggedObj);
                // If no root folder holds the object, nothing has been changed yet and false is
                // returned.
                if (ParentFolder == null)
                {
                    return false;
                }

                // Remove dragged object from the folder list in TreeView
                ParentFolder.ChildObjects.Remove(draggedObj);

                // Get treenode corresponding to the dragged sync objecte agains and remove it from the UI
                TreeNode dgTreeNode = DragDrop_TreeView_GetTreeNode(draggedObj);
                // The object is first taken out of the model, the tree and the list. Only then is
                // it added to the target, so it never appears twice.
                if (dgTreeNode != null)
                {
                    dgTreeNode.Remove();
                }

                // Remove dragged object from the ListView
                ListViewItem dgListItem = m_MainForm.GetListViewItem(draggedObj);
                if (dgListItem != null)
                {
                    m_ListView.Items.Remove(dgListItem);
                }

                // Add dragged object to the folder where it is being dragged to                
                // Is hoovered over treenode a folder or a card?
                TreeNode TreeFolderObj = (HooveredNode.Tag is CFolder) ? HooveredNode : HooveredNode.Parent;
                CFolder TargetFolder = (CFolder)TreeFolderObj.Tag;
                                
                TargetFolder.ChildObjects.Add(draggedObj);
                // Sorting after the add lets IndexOf give the object's sorted position. The new
                // tree node is inserted there, so the tree keeps the model's order.
                TargetFolder.ChildObjects.Sort();                
                
                // Did we just add an item to the currently selected folder in the tree view?
                m_MainForm.AddFileObjectToTreeView(draggedObj, TreeFolderObj.Nodes, TargetFolder.ChildObjects.IndexOf(draggedObj));
                // The list item was removed above. It is put back only when the selected folder
                // now holds the object, which keeps the list showing the selected folder's
                // contents.
                if (m_TreeView.SelectedNode != null && m_TreeView.SelectedNode.Tag is CFolder)
                {
                    CFolder SelectedFolder = (CFolder)m_TreeView.SelectedNode.Tag;
                    if (SelectedFolder.ChildObjects.Contains(draggedObj))
                    {
                        m_MainForm.InsertSyncObjToExpandView(draggedObj, false, false);
                    }
                }

                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Gets the folder object that contains a certail object
        /// </summary>
        /// <param name="SyncObject">SyncObject that needs to be contained somewhere in the child folders</param>
        /// <returns>Null if not found, reference to CFolder that has the object as a child if found</returns>
        private CFolder DragDrop_TreeView_GetParentFolder(CSyncObject SyncObject)
        {            
            foreach (TreeNode node in m_TreeView.Nodes)
            {
                // Each root node's folder is searched in turn, and the first folder found that
                // holds the object is returned.
                CFolder ParentFolder = m_MainForm.GetParentFolder(SyncObject, (CFolder)node.Tag);
                if (ParentFolder != null)
                {
                    return ParentFolder;
                }
            }
            return null;            
        }

        /// <summary>
        /// Finds the TreeNode object corresponding to a CSyncObject
        /// </summary>
        /// <param name="SyncObject">Object to get the corresponding treenode for</param>
        /// <returns>Valid TreeNode object or null if not existing</returns>
        private TreeNode DragDrop_TreeView_GetTreeNode(CSyncObject SyncObject)
        {
            foreach (TreeNode node in m_TreeView.Nodes)
            {
                // The first matching node under any root is returned.
                TreeNode retVal = m_MainForm.GetTreeNode(node, SyncObject, false);
                if (retVal != null)
                {
                    return retVal;
                }
            }
            return null;
        }

        /// <summary>
        /// Method that handles the drag and drop event that ultimately caused a ListView in SafeWallet to call its DragDrop
        /// delegate. Only Folders of type ftNormal may have events dropped on them and only objects contained
        /// in Normal folders may be dragged.
        /// </summary>
        /// <param name="listView">Reference to the ListView in SafeWallet</param>
        /// <param name="dragPoint">Drag point in screen coordinates</param>
        /// <param name="draggedObj">Object that is being dragged in the UI</param>
        /// <returns>True if something was dragged in the ListView. For all other scenarios (I.e. TreeView) false</returns>
        public bool DragDrop_ListView(ListView listView, Point dragPoint, CSyncObject draggedObj)
        {                        
            // Get the current parent folder of the object being dragged
            CFolder ParentFolder = DragDrop_TreeView_GetParentFolder(draggedObj);
            // Unlike the tree path, this path removes the object before the target is determined.
            if (ParentFolder == null)
            {
                return false;
            }

            // Remove dragged object from the folder list in TreeView
            ParentFolder.ChildObjects.Remove(draggedObj);

            // Get treenode corresponding to thr dragged sync objecte agains and remove it from the UI
            TreeNode dgTreeNode = DragDrop_TreeView_GetTreeNode(draggedObj);
            if (dgTreeNode != null)
            {
                dgTreeNode.Remove();
            }

            // Remove dragged object from the ListView
            ListViewItem dgListItem = m_MainForm.GetListViewItem(draggedObj);
            if (dgListItem != null)
            {
                m_ListView.Items.Remove(dgListItem);
            }
                        
            // Add dragged object to the folder where it is being dragged to             
            dragPoint = listView.PointToClient(dragPoint);
            CFolder TargetFolder = null;
            ListViewItem HooveredItem = listView.GetItemAt(dragPoint.X, dragPoint.Y);
            // A folder object in the listview was hoovered
            if (HooveredItem != null && HooveredItem.Tag != null && HooveredItem.Tag is CFolder)
            {
                TargetFolder = (CFolder) HooveredItem.Tag;                
            }
            // The selected folder in the tree view is the target folder
            else
            {
                // A drop on a card or on empty space goes into the folder selected in the tree.
                TargetFolder = (CFolder) m_TreeView.SelectedNode.Tag; 
            }
            // The target folder's tree node is needed because the new child node is inserted into
            // its Nodes collection.
            TreeNode TreeFolderObj = DragDrop_TreeView_GetTreeNode(TargetFolder);                        
            
            TargetFolder.ChildObjects.Add(draggedObj);
            TargetFolder.ChildObjects.Sort();
            
            // Did we just add an item to the currently selected folder in the tree view?
            m_MainForm.AddFileObjectToTreeView(draggedObj, TreeFolderObj.Nodes, TargetFolder.ChildObjects.IndexOf(draggedObj));
            // Same rule as the tree drop: the object is shown in the list only if the selected
            // folder now holds it.
            if (m_TreeView.SelectedNode != null && m_TreeView.SelectedNode.Tag is CFolder)
            {                
                CFolder SelectedFolder = (CFolder)m_TreeView.SelectedNode.Tag;
                if (SelectedFolder.ChildObjects.Contains(draggedObj))
                {
                    m_MainForm.InsertSyncObjToExpandView(draggedObj, false, false);
                }
            }

            return true;
        }

        public void DragLeave(object sender, EventArgs e)
        {
            // Leaving the control without dropping also ends the drag state.
            m_DragInAction = false;
        }
    }
}
