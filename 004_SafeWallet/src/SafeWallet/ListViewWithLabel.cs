/*
 * A ListView that shows a centered bold label filling its area while it has no items. The label is
 * visible when the control is built and is shown or hidden only by ItemsAdd, ItemsRemove and
 * ItemsClear. Changes made straight through Items leave the label as it was.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SafeWallet
{
	public class ListViewWithLabel : System.Windows.Forms.ListView
	{
		public Label labelNoItems;

		public ListViewWithLabel()
		{
			this.labelNoItems = new System.Windows.Forms.Label();

			// The label is a child control docked to fill the list, so it covers the items area
			// while visible.
			this.Controls.Add(this.labelNoItems);

			// initialize the noitemslabel
			this.labelNoItems.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelNoItems.Font = new System.Drawing.Font("Tahoma", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelNoItems.Location = new System.Drawing.Point(0, 0);
			this.labelNoItems.Name = "labelNoItems";
			this.labelNoItems.Text = "";
			this.labelNoItems.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelNoItems.Padding = new Padding(30);
			this.labelNoItems.Visible = true;
			this.labelNoItems.BringToFront();

			this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
			// OnNotifyMessage below is only called because this style is set.
			this.SetStyle(ControlStyles.EnableNotifyMessage, true);
		}

		protected override void OnNotifyMessage(Message m)
		{
			//Filter out the WM_ERASEBKGND message
			if (m.Msg != 0x14)
			{
				base.OnNotifyMessage(m);
			}
		}

		public void SetNoItemsLabel(string labelText)
		{
			this.labelNoItems.Text = labelText;
		}

		/// <summary>
		/// iItem is the insert position in Items, from 0 up to the current count.
		/// </summary>
		public ListViewItem ItemsAdd(ListViewItem value, int iItem)
		{

			ListViewItem itemReturn = Items.Insert(iItem, value);

			labelNoItems.Visible = (Items.Count == 0);

			return itemReturn;

		}

		public void ItemsRemove(ListViewItem value)
		{

			Items.Remove(value);

			labelNoItems.Visible = (Items.Count == 0);

		}

		public void ItemsClear()
		{

			// The selection is cleared before the items themselves.
			SelectedItems.Clear();

			Items.Clear();

			labelNoItems.Visible = (Items.Count == 0);

		}

	}
}
