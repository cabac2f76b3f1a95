/*
 * A ListView with a docked label over it that shows a message while the list is empty. Visibility
 * is updated only by ItemsAdd, ItemsRemove and ItemsClear, so changes made straight through Items
 * leave the label as it was.
 */
using System.Windows.Forms;
using System.Drawing;

namespace SafeWallet
{
    class ListViewWithLabel : ListView
    {
        public Label labelNoItems;

        public ListViewWithLabel()
        {
            labelNoItems = new Label();
            this.Controls.Add(labelNoItems);
            labelNoItems.Dock = DockStyle.Fill;
            labelNoItems.Font = new Font("Tahoma", 8.5f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            labelNoItems.Location = new Point(0, 0);
            labelNoItems.Name = "labelNoItems";
            labelNoItems.Text = "";
            labelNoItems.TextAlign = ContentAlignment.MiddleCenter;
            labelNoItems.Padding = new Padding(30);
            // The label starts visible because a new list has no items.
            labelNoItems.Visible = true;
            labelNoItems.BringToFront();
        }

        public void SetNoItemsLabel(string labelText)
        {
            labelNoItems.Text = labelText;
        }

        public ListViewItem ItemsAdd(ListViewItem value, int iItem)
        {
            // Items.Insert throws if iItem is outside 0 to Count.
            ListViewItem listViewItem = Items.Insert(iItem, value);
            labelNoItems.Visible = Items.Count == 0;
            return listViewItem;
        }
        public void ItemsRemove(ListViewItem value)
        {
            Items.Remove(value);
            labelNoItems.Visible = Items.Count == 0;
        }
        public void ItemsClear()
        {
            // The selection is cleared before the items are removed.
            SelectedItems.Clear();
            Items.Clear();
            labelNoItems.Visible = Items.Count == 0;
        }
    }
}
