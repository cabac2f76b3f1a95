/*
 * Keeps one selected UI object, set by the caller, and hands it back either raw or as a typed
 * view. GetSyncObject reads the CSyncObject stored in the Tag of a selected ListViewItem or
 * TreeNode. The typed getters return null when nothing is stored or the stored object is another
 * type.
 */
using System.Windows.Forms;

namespace SafeWallet
{
    public class CActiveObject
    {
        object m_SelectedObject = null;

        public void Set(object Obj)
        {//Set an object selected
            m_SelectedObject = Obj;            
        }

        public object Get()
        {//Get an object selected
            return m_SelectedObject;
        }

        /// <summary>
        /// A Tag that is not a CSyncObject makes the cast throw InvalidCastException, and a null
        /// Tag yields null.
        /// </summary>
        public CSyncObject GetSyncObject()
        {
            if (m_SelectedObject != null)
            {
                if (m_SelectedObject is ListViewItem)
                {
                    return (CSyncObject)((ListViewItem)m_SelectedObject).Tag;
                }
                else if (m_SelectedObject is TreeNode)
                {
                    return (CSyncObject)((TreeNode)m_SelectedObject).Tag;
                }
            }

            return null;
        }

        public TreeNode GetTreeNode()
        {
            // The is test is false for null, so an empty selection also returns null.
            if (m_SelectedObject is TreeNode)
            {
                return (TreeNode)m_SelectedObject;
            }
            
            return null;
        }

        public ListViewItem GetListViewItem()
        {
            if (m_SelectedObject is ListViewItem)
            {
                return (ListViewItem)m_SelectedObject;
            }

            return null;
        }
    }
}
