/*
 * Provides a WinForms base window that paints a gradient header with a caption and an embedded
 * icon, paints a gradient footer, and exposes two parameterless notifications. Alongside it sit a
 * folder subtype that reports its own object type, a lazily created registry that keeps
 * SecureContainer objects sorted together with their root GUID text, and a handler that moves
 * DocumentNode items between folders when they are dragged within a TreeView and a ListView. The
 * drag handler needs Attach before any of its event methods run. It checks drop targets during
 * DragOver. On drop it edits the folder model and the tree and list controls through MainForm,
 * then saves the active wallet through CDataManager.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;

/// <summary>
/// Subclasses implement ApplyTheme and call DrawHeader and DrawFooter while painting; the caption
/// and icon name are set only in the constructor.
/// </summary>
public abstract class BannerForm : Form
{
	private string caption;
	private string iconName;
	/// <summary>
	/// Handler chains change only through the Synchronized add and remove methods below, which lock
	/// on this instance; Delegate.Combine and Delegate.Remove return new delegates, so each call
	/// replaces the field.
	/// </summary>
	private BannerForm.SelectedChangedHandler selectedChanged;
	private BannerForm.RefreshedHandler refreshed;

	/// <summary>
	/// These are protected and not readonly, so subclasses can change them; DrawHeader draws the
	/// caption text in primaryColor.
	/// </summary>
	protected Color primaryColor = Color.FromArgb(0, 106, 155);
	protected Color secondaryColor = Color.FromArgb(57, 161, 209);
	protected Color accentColor = Color.FromArgb(160, 196, 235);

	public abstract void ApplyTheme();

	public BannerForm(string caption, string iconName, int width, int height)
	{
		// Layout is suspended while the cursor, font and size are set, then resumed without
		// forcing an immediate layout pass.
		SuspendLayout();
		Cursor = Cursors.Arrow;
		Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)177);
		this.caption = caption;
		this.iconName = iconName;
		Width = width;
		Height = height;
		ResumeLayout(false);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] public void AddSelectedChangedHandler(BannerForm.SelectedChangedHandler handler)
	{
		selectedChanged = (BannerForm.SelectedChangedHandler)System.Delegate.Combine(selectedChanged, handler);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] public void RemoveSelectedChangedHandler(BannerForm.SelectedChangedHandler handler)
	{
		selectedChanged = (BannerForm.SelectedChangedHandler)System.Delegate.Remove(selectedChanged, handler);
	}

	protected void RaiseSelectedChanged()
	{
		// Calls every registered handler in the order they were added; the field stays null until
		// a handler is added, so this needs at least one registered handler.
		selectedChanged.Invoke();
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] public void AddRefreshedHandler(BannerForm.RefreshedHandler handler)
	{
		refreshed = (BannerForm.RefreshedHandler)System.Delegate.Combine(refreshed, handler);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] public void RemoveRefreshedHandler(BannerForm.RefreshedHandler handler)
	{
		refreshed = (BannerForm.RefreshedHandler)System.Delegate.Remove(refreshed, handler);
	}

	protected void RaiseRefreshed()
	{
		// Needs at least one registered handler, as with RaiseSelectedChanged.
		refreshed.Invoke();
	}

	/// <summary>
	/// Paints an 84-pixel gradient band, a 1-pixel separator at y 84, the caption from x 82 on one
	/// line, and a 60 by 60 icon at (8, 13). Returns 86, two pixels below the separator, for
	/// callers that lay out content under the header.
	/// </summary>
	protected int DrawHeader(PaintEventArgs e)
	{
		Brush brush = new LinearGradientBrush(new Rectangle(0, 0, Width, 84), Color.FromArgb(242, 242, 242), Color.FromArgb(230, 230, 230), 90);
		Rectangle rect = new Rectangle(0, 0, Width, 84);
		e.Graphics.FillRectangle(brush, rect);

		Brush lineBrush = new SolidBrush(Color.FromArgb(212, 212, 212));
		rect = new Rectangle(0, 84, Width, 1);
		e.Graphics.FillRectangle(lineBrush, rect);

		Font captionFont = new Font("Tahoma", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
		Brush captionTextBrush = new SolidBrush(primaryColor);
		RectangleF captionRect = new RectangleF(82f, 34f, Width - 92, 20f);
		StringFormat captionFormat = new StringFormat();
		captionFormat.Alignment = StringAlignment.Near;
		captionFormat.FormatFlags = StringFormatFlags.NoWrap;
		captionFormat.LineAlignment = StringAlignment.Near;
		e.Graphics.DrawString(caption, captionFont, captionTextBrush, captionRect, captionFormat);

		// The icon is read on every paint from the embedded resource SafeWallet.Resources plus
		// iconName, so that resource must exist; the bitmap is disposed before its stream is
		// closed, because a GDI+ bitmap keeps reading from its source stream.
		Stream manifestResourceStream = GetType().Assembly.GetManifestResourceStream("SafeWallet.Resources." + iconName);
		Bitmap img = new Bitmap(manifestResourceStream);
		e.Graphics.DrawImage(img, 8, 13, 60, 60);
		img.Dispose();
		manifestResourceStream.Close();

		return 86;
	}

	/// <summary>
	/// Positions are measured from the client area: the separator sits 60 pixels above the bottom
	/// and the gradient fills the 59 pixels beneath it. For example, with a client height of 400
	/// the line is at y 340 and the fill covers y 341 to 399.
	/// </summary>
	protected void DrawFooter(PaintEventArgs e)
	{
		Brush lineBrush = new SolidBrush(Color.FromArgb(212, 212, 212));
		Rectangle rect = new Rectangle(0, ClientRectangle.Height - 60, Width, 1);
		e.Graphics.FillRectangle(lineBrush, rect);

		Brush brush = new LinearGradientBrush(new Rectangle(0, ClientRectangle.Height - 62, ClientRectangle.Width, 61), Color.FromArgb(242, 242, 242), Color.FromArgb(230, 230, 230), 90f);
		rect = new Rectangle(0, ClientRectangle.Height - 59, ClientRectangle.Width, 59);
		e.Graphics.FillRectangle(brush, rect);
	}

	public delegate void SelectedChangedHandler();

	public delegate void RefreshedHandler();
}

/// <summary>
/// A Folder variant whose ObjectType is ItemKind.botFolderWebsiteIgnores, converted to
/// EFileObjectType by its numeric value.
/// </summary>
public sealed class IgnoreFolderItem : Folder
{
	public IgnoreFolderItem(Guid guid, SecureContainer.EWalletType kind) : base(guid, kind)
	{
	}

	public IgnoreFolderItem(SecureContainer.EWalletType kind) : base(kind)
	{
	}

	public override SafeWallet.CFileObject.EFileObjectType ObjectType
	{
		get { return (SafeWallet.CFileObject.EFileObjectType)ItemKind.botFolderWebsiteIgnores; }
	}
}

/// <summary>
/// A single shared instance, created on the first GetInstance call.
/// </summary>
public sealed class ProfileRegistry
{
	private static ProfileRegistry instance;
	/// <summary>
	/// Keys are the containers, ordered by the SortedList comparer for SecureContainer; each value
	/// is the container's RootGUID in D format, which is lowercase hex with hyphens. Adding the
	/// same container twice throws ArgumentException.
	/// </summary>
	private SortedList<SecureContainer, string> profiles = new SortedList<SecureContainer, string>();

	private ProfileRegistry()
	{
	}

	public static ProfileRegistry GetInstance()
	{
		if (instance == null)
		{
			instance = new ProfileRegistry();
		}
		return instance;
	}

	/// <summary>
	/// The name is compared against the stored RootGUID text with a linear, case-sensitive
	/// IndexOfValue search, so an uppercase GUID string matches nothing and null is returned.
	/// </summary>
	public SecureContainer FindByName(string name)
	{
		int index = profiles.IndexOfValue(name);
		if (index != -1)
		{
			return profiles.Keys[index];
		}
		return null;
	}

	public int GetCount()
	{
		return profiles.Count;
	}

	/// <summary>
	/// Returns the position in sorted key order, or -1 when no value matches.
	/// </summary>
	public int IndexOfName(string name)
	{
		return profiles.IndexOfValue(name);
	}

	/// <summary>
	/// Writes each registered container to file through CDataManager, in sorted key order.
	/// </summary>
	public void ValidateAll()
	{
		foreach (SecureContainer profile in profiles.Keys)
		{
			CDataManager.GetDataManager().SaveWalletToFile(profile);
		}
	}

	public bool Remove(SecureContainer profile)
	{
		return profiles.Remove(profile);
	}

	public void Add(SecureContainer profile)
	{
		profiles.Add(profile, profile.RootGUID.ToString("D"));
	}

	/// <summary>
	/// Returns the SortedList key view, which is read-only and reflects later Add, Remove and Clear
	/// calls.
	/// </summary>
	public IList<SecureContainer> GetProfiles()
	{
		return profiles.Keys;
	}

	public void Clear()
	{
		profiles.Clear();
	}
}

/// <summary>
/// Attach must run before any event method, because those methods use the stored form, tree and
/// list. The dragging flag is set on DragEnter and cleared on drop or leave.
/// </summary>
public sealed class TreeListDragDropHandler
{
	private MainForm mainForm;
	private TreeView treeView;
	private ListView listView;
	private bool dragging = false;

	public TreeListDragDropHandler() { }

	public bool IsDragging()
	{
		return dragging;
	}

	public void Attach(MainForm form, TreeView tree, ListView list)
	{
		mainForm = form;
		treeView = tree;
		listView = list;
	}

	/// <summary>
	/// Starts a move only for ftNormal folders, or for cards whose containing folder is ftNormal.
	/// For a tree node that folder belongs to the parent node; for a list item it is the folder
	/// selected in the tree, which the list shows.
	/// </summary>
	public void OnItemDrag(object sender, ItemDragEventArgs e)
	{
		DocumentNode item = null;
		object dragged = e.Item;
		bool canMove = false;

		if(dragged is TreeNode)
		{
			TreeNode node = (TreeNode)dragged;
			item = (DocumentNode)node.Tag;
			// && binds tighter than ||, so this reads as (normal folder) or (card inside a normal
			// folder).
			canMove = item is Folder && ((Folder)item).FolderType == Folder.EFolderType.ftNormal || item is Card && ((Folder)node.Parent.Tag).FolderType == Folder.EFolderType.ftNormal;
		}
		else
		{
			ListViewItem listItem = (ListViewItem)dragged;
			item = (DocumentNode)listItem.Tag;
			canMove = item is Folder && ((Folder)item).FolderType == Folder.EFolderType.ftNormal || item is Card && ((Folder)treeView.SelectedNode.Tag).FolderType == Folder.EFolderType.ftNormal;
		}

		if (item != null)
		{
			if (canMove)
			{
				// The original TreeNode or ListViewItem is passed as the drag data, and its type
				// later decides how GetDraggedItem recovers the node.
				mainForm.DoDragDrop(e.Item, DragDropEffects.Move);
			}
		}
	}

	public void OnDragEnter(object sender, DragEventArgs e)
	{
		// Only TreeNode or ListViewItem payloads are accepted; any other payload shows no drop
		// effect.
		if (e.Data.GetDataPresent(typeof(TreeNode)) || e.Data.GetDataPresent(typeof(ListViewItem)))
		{
			dragging = true;
			e.Effect = DragDropEffects.Move;
			return;
		}
		e.Effect = DragDropEffects.None;
	}

	public void OnDragOver(object sender, DragEventArgs e)
	{
		e.Effect = DragDropEffects.None;
		DocumentNode item = GetDraggedItem(e.Data);

		if(item != null)
		{
			// Drag coordinates are in screen space; the effect helpers convert them to the
			// sender's client space.
			Point point = new Point(e.X, e.Y);

			if (sender is TreeView)
			{
				e.Effect = GetTreeDropEffect((TreeView)sender, point, item);
			}
			else 
			{
				e.Effect = GetListDropEffect((ListView)sender, point, item);
			}
		}
	}

	private DocumentNode GetDraggedItem(IDataObject data)
	{
		// A TreeNode payload is checked first, then a ListViewItem; any other payload yields null.
		if (data.GetData(typeof(TreeNode)) != null)
		{
			TreeNode node = (TreeNode)data.GetData(typeof(TreeNode));
			return (DocumentNode)node.Tag;
		}

		if (data.GetData(typeof(ListViewItem)) != null)
		{
			ListViewItem listItem = (ListViewItem)data.GetData(typeof(ListViewItem));
			return (DocumentNode)listItem.Tag;
		}
		return null;
	}
	
	/// <summary>
	/// Dropping on a card node targets that card's parent folder. Move is offered only when that
	/// folder is ftNormal and is neither the dragged item itself nor its direct parent. For
	/// example, dragging a card onto a sibling card gives None.
	/// </summary>
	public DragDropEffects GetTreeDropEffect(TreeView tree, Point p, DocumentNode item)
	{
		p = tree.PointToClient(p);
		
		TreeNode target = tree.GetNodeAt(p);
		if (target != null && target.Tag != null)
		{
			Folder targetFolder = target.Tag is Folder ? (Folder)target.Tag : (Folder)target.Parent.Tag;
			
			bool alreadyThere = IsTargetSelfOrParent(item, target);

			if (targetFolder.FolderType == Folder.EFolderType.ftNormal && !alreadyThere)
			{
				return DragDropEffects.Move;
			}
			return DragDropEffects.None;
		}
		return DragDropEffects.None;
	}

	private bool IsTargetSelfOrParent(DocumentNode item, TreeNode target)
	{
		Folder folder = (target.Tag is Folder) ? (Folder)target.Tag : (Folder)target.Parent.Tag;

		if(ReferenceEquals(folder, item) || folder.ChildObjects.Contains(item))
		{
			return true;
		}
		return false;
	}
	
	public DragDropEffects GetListDropEffect(ListView list, Point p, DocumentNode item)
	{
		p = list.PointToClient(p);
		ListViewItem lv = list.GetItemAt(p.X, p.Y);
		
		// A folder under the cursor is the target; a card or empty space means the folder selected
		// in the tree.
		Folder folderInfo = (lv != null && lv.Tag != null && lv.Tag is Folder) ? (Folder)lv.Tag : (Folder)treeView.SelectedNode.Tag;
		
		if(!ReferenceEquals(folderInfo, item) && !folderInfo.ChildObjects.Contains(item) && folderInfo.FolderType == Folder.EFolderType.ftNormal)
		{
			return DragDropEffects.Move;
		}
		return DragDropEffects.None;
	}
	
	public void OnDragDrop(object sender, DragEventArgs e)
	{
		dragging = false;
		DocumentNode item = GetDraggedItem(e.Data);

		if (item != null)
		{
			Point point = new Point(e.X, e.Y);
			
			if (sender is TreeView)
			{
				// The move's result overwrites ModifiedSinceLastSync, and the wallet is saved only
				// when a move took place.
				item.ModifiedSinceLastSync = MoveToTreeNode((TreeView)sender, point, item);
			} 
			else
			{
				item.ModifiedSinceLastSync = MoveToListView((ListView)sender, point, item);
			}
			
			if (item.ModifiedSinceLastSync)
			{
				CDataManager.GetDataManager().SaveWalletToFile(mainForm.ActiveWallet);
			}
		}
	}
	
	/// <summary>
	/// The item first leaves its old folder's child list, its tree node and its list item, then
	/// joins the target folder. The folder is sorted before IndexOf, so the new tree node lands at
	/// the model position: adding B to [A, C, D] sorts to [A, B, C, D] and inserts the node at
	/// index 1.
	/// </summary>
	public bool MoveToTreeNode(TreeView tree, Point p, DocumentNode item)
	{
		p = tree.PointToClient(p);
		TreeNode tn = tree.GetNodeAt(p);
		if (tn != null && tn.Tag != null)
		{
			Folder ownerFolder = FindOwnerFolder(item);
			// When no owning folder is found, nothing has been changed yet and false is returned.
			if (ownerFolder == null)
			{
				return false;
			}
			ownerFolder.ChildObjects.Remove(item);
			
			TreeNode treeNode = FindTreeNode(item);
			if (treeNode != null)
			{
				treeNode.Remove();
			}
			
			ListViewItem listViewItem = mainForm.GetListViewItem(item);
			if (listViewItem != null)
			{
				listView.Items.Remove(listViewItem);
			}
			
			TreeNode targetNode = (tn.Tag is Folder) ? tn : tn.Parent;
			Folder targetFolder = (Folder)targetNode.Tag;
			
			targetFolder.ChildObjects.Add(item);
			targetFolder.ChildObjects.Sort();
			mainForm.AddFileObjectToTreeView(item, targetNode.Nodes, targetFolder.ChildObjects.IndexOf(item));
			
			// The list shows the selected folder's children, so the item is re-added there only
			// when it landed in that folder.
			if (treeView.SelectedNode != null && treeView.SelectedNode.Tag is Folder)
			{
				Folder selectedFolder = (Folder)treeView.SelectedNode.Tag;
				if (selectedFolder.ChildObjects.Contains(item))
				{
					mainForm.InsertSyncObjToExpandView(item, false, false);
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
	/// Searches under each root node in turn and returns the first parent folder that
	/// MainForm.GetParentFolder finds.
	/// </summary>
	private Folder FindOwnerFolder(DocumentNode item)
	{
		foreach (TreeNode rootNode in treeView.Nodes)
		{
			Folder folderInfo = mainForm.GetParentFolder(item, (Folder)rootNode.Tag);
			if (folderInfo != null)
			{
				return folderInfo;
			}
		}
		return null;
	}

	/// <summary>
	/// Performs the same root-by-root search, this time for the TreeNode that holds the item,
	/// through MainForm.GetTreeNode.
	/// </summary>
	private TreeNode FindTreeNode(DocumentNode item)
	{
		foreach (TreeNode treeNode in treeView.Nodes)
		{
			TreeNode node = mainForm.GetTreeNode(treeNode, item, false);
			if (node != null)
			{
				return node;
			}
		}
		return null;
	}
	
	/// <summary>
	/// Removes and inserts the item as MoveToTreeNode does, but takes the target from the list: a
	/// folder item under the cursor, or else the folder selected in the tree. That folder's tree
	/// node is then looked up.
	/// </summary>
	public bool MoveToListView(ListView list, Point p, DocumentNode item)
	{
		Folder ownerFolder = FindOwnerFolder(item);
		if (ownerFolder == null)
		{
			return false;
		}
		ownerFolder.ChildObjects.Remove(item);
		
		TreeNode treeNode = FindTreeNode(item);
		if (treeNode != null)
		{
			treeNode.Remove();
		}
		
		ListViewItem listViewItem = mainForm.GetListViewItem(item);
		if (listViewItem != null)
		{
			listView.Items.Remove(listViewItem);
		}

		p = list.PointToClient(p);
		Folder targetFolder = null;
		ListViewItem lv = list.GetItemAt(p.X, p.Y);

		if (lv != null && lv.Tag != null && lv.Tag is Folder)
		{
			targetFolder = (Folder)lv.Tag;
		}
		else
		{
			targetFolder = (Folder)treeView.SelectedNode.Tag;
		}

		TreeNode targetNode = FindTreeNode(targetFolder);
		targetFolder.ChildObjects.Add(item);
		targetFolder.ChildObjects.Sort();
		mainForm.AddFileObjectToTreeView(item, targetNode.Nodes, targetFolder.ChildObjects.IndexOf(item));
		
		if (treeView.SelectedNode != null && treeView.SelectedNode.Tag is Folder)
		{
			Folder selectedFolder = (Folder)treeView.SelectedNode.Tag;
			if (selectedFolder.ChildObjects.Contains(item))
			{
				mainForm.InsertSyncObjToExpandView(item, false, false);
			}
		}
		return true;
	}

	/// <summary>
	/// Leaving the control ends the drag state set in OnDragEnter.
	/// </summary>
	public void OnDragLeave(object sender, EventArgs e)
	{
		dragging = false;
	}
}
