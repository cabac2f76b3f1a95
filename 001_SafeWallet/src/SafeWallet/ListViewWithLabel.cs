/*
 * A ListView with a child Label that fills the view and shows a message while the list is empty.
 * The Items wrapper methods change the list and then set the label to visible exactly when Count
 * is zero. Items changed directly through Items do not update the label.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace SafeWallet
{
    class ListViewWithLabel : ListView
    {
        public Label labelNoItems;
        
        public ListViewWithLabel() : base()
        {
            labelNoItems = new Label();
            
            this.Controls.Add(this.labelNoItems);
            this.labelNoItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelNoItems.Font = new System.Drawing.Font("Tahoma", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelNoItems.Location = new System.Drawing.Point(0, 0);
            this.labelNoItems.Name = "labelNoItems";            
            this.labelNoItems.Text = "";
            this.labelNoItems.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelNoItems.Padding = new System.Windows.Forms.Padding(30);
            // The list starts with no items, so the label starts out shown.
            this.labelNoItems.Visible = true;

            this.labelNoItems.BringToFront();
        }

        public void SetNoItemsLabel(string labelText)
        {
            labelNoItems.Text = labelText;
        }

        public ListViewItem ItemsAdd(ListViewItem value, int iItem)
        {
            // Valid indexes run from 0 to Count, so with 3 items an iItem of 3 appends; an index
            // outside that range throws before the label is touched.
            ListViewItem rtVal = this.Items.Insert(iItem, value);

            // After a successful insert Count is at least 1, so this always hides the label.
            labelNoItems.Visible = (Items.Count == 0);
            return rtVal;
        }

        public void ItemsRemove(ListViewItem value)
        {
            this.Items.Remove(value);
            labelNoItems.Visible = (Items.Count == 0);
        }

        public void ItemsClear()
        {
            // Clears the selection first, then the items.
            this.SelectedItems.Clear();
            this.Items.Clear();

            // Count is zero after Clear, so this always shows the label.
            labelNoItems.Visible = (Items.Count == 0);
        }
        
    }
}
