using System.Drawing.Drawing2D;
using System.Security.Cryptography;
using System.Security.Policy;
using System.Timers;
using System.Windows.Forms;
using System.Windows.Forms.Design;

/// <summary>
/// Holds a tree node or list view item and gives access to the
/// document node stored in its tag.
/// </summary>
public class TreeItemHandle
{
	/// <summary>
	/// Expected to hold a ListViewItem or a TreeNode. Any other object still makes the getters
	/// below return null.
	/// </summary>
	private object m_oData;

	/// <summary>
	/// Construct a new empty handle.
	/// </summary>
	public TreeItemHandle()
	{

	}

	/// <summary>
	/// Sets the dataobject in this object.
	/// </summary>
	/// <param name="oValue">object that will be the dataobject.</param>
	public void SetTarget(object oValue)
	{
		m_oData=oValue;
	}

	/// <summary>
	/// Gets the dataobject.
	/// </summary>
	/// <returns>the dataobject</returns>
	public object GetTarget()
	{
		return m_oData;
	}

	/// <summary>
	/// Gets the document node stored in the tag of the dataobject.
	/// </summary>
	/// <returns>the node associated with the listview item or tree node
	/// or null if no dataobject was associated</returns>
	public DocumentNode GetEntry()
	{
		// A null Tag gives null. A non-null Tag that is not a DocumentNode makes the cast throw
		// InvalidCastException.
		if(m_oData!=null)
		{
			if(m_oData is ListViewItem)
				return (DocumentNode)(((ListViewItem)m_oData).Tag);
			if(m_oData is TreeNode)
				return (DocumentNode)(((TreeNode)m_oData).Tag);
		}
		return null;
	}

	/// <summary>
	/// Returns the dataobject cast as a Treenode if that was what it was set as.
	/// </summary>
	/// <returns>A treenode if that is what the dataobject is at or null if it is not a treenode</returns>
	public TreeNode GetTreeNode()
	{
		if(m_oData is TreeNode)
			return (TreeNode)m_oData;
		return null;
	}

	/// <summary>
	/// Returns the dataobject cast as a listViewItem if that is what the dataobject is.
	/// </summary>
	/// <returns>A listviewitem if that is what was set as the dataobject or null if it is not a ListViewItem</returns>
	public ListViewItem GetListViewItem()
	{
		if(m_oData is ListViewItem)
			return (ListViewItem)m_oData;
		return null;
	}
}
