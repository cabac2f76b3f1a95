/*
 * Draws one clickable list entry as a custom control: a bold title, a wrapping description and a
 * 60-pixel image from the assembly's embedded resources, above a thin separator line. The
 * constructor stores the text, image name and id and hooks the paint and mouse handlers, and all
 * drawing happens in the paint handler. Mouse movement or hover tints the background light blue,
 * leaving restores white, and each BackColor change repaints the control.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace ZentaRix
{
    internal class LargeListItem : Control
    {

        //* GUI *
        private string itemTitle;
        private string itemDescription;
        private string itemImageName;
        private int itemId;

        public int GetItemId()
        {
            return itemId;
        }

        private Color RGB_ACTIVE_TITLE = Color.FromArgb(0, 106, 155);
        private Color RGB_ACTIVE_DESCRIPTION = Color.FromArgb(57, 161, 209);


        public LargeListItem(string lTitle, string lDescription, string lImageName, int Width, int Height, int lId)
        {

            // Layout stays suspended while fields and handlers are set, and ResumeLayout(false)
            // returns without forcing a layout pass.
            this.SuspendLayout();

            this.itemTitle = lTitle;
            this.itemDescription = lDescription;
            this.itemImageName = lImageName;
            this.itemId = lId;

            this.Width = Width;
            this.Height = Height;

            this.Cursor = Cursors.Hand;

            this.Paint += new PaintEventHandler(LargeListItem_Paint);
            this.MouseMove += new MouseEventHandler(LargeListItem_MouseMove);
            this.MouseHover += new EventHandler(LargeListItem_MouseHover);
            this.MouseLeave += new EventHandler(LargeListItem_MouseLeave);

            this.ResumeLayout(false);

        }

        private void LargeListItem_Paint(object sender, PaintEventArgs e)
        {

            Font fnt = new Font("Tahoma", 9.75f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            Brush brush = new SolidBrush(RGB_ACTIVE_TITLE);
            // Text starts at x 75, just right of the image, and Width - 85 leaves a 10-pixel right
            // margin; NoWrap keeps the title on one 16-pixel line.
            RectangleF textRect = new RectangleF(75, 14, Width - 85, 16);
            StringFormat format = new System.Drawing.StringFormat();
            format.Alignment = StringAlignment.Near;
            format.FormatFlags = StringFormatFlags.NoWrap;
            format.LineAlignment = StringAlignment.Near;
            e.Graphics.DrawString(this.itemTitle, fnt, brush, textRect, format);

            fnt = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            brush = new SolidBrush(RGB_ACTIVE_DESCRIPTION);
            // Without NoWrap, the description wraps within this 48-pixel-high box.
            textRect = new RectangleF(75, 42, Width - 85, 48);
            format = new StringFormat();
            format.Alignment = StringAlignment.Near;
            format.LineAlignment = StringAlignment.Near;
            e.Graphics.DrawString(this.itemDescription, fnt, brush, textRect, format);

            // itemImageName must name a resource embedded in this assembly, because it is reopened
            // and decoded on every paint.
            Stream istream = this.GetType().Assembly.GetManifestResourceStream(this.itemImageName);
            Image img = new Bitmap(istream);
            // Centres the image vertically: with Height 90 its top is 45 - 30 = 15, so it spans
            // rows 15 to 75.
            e.Graphics.DrawImage(img, 8, Height / 2 - 30, 60, 60);
            img.Dispose();
            istream.Close();


            Pen pen = new Pen(Color.FromArgb(160, 196, 235), 1);
            // Drawing at Height - 1 keeps the separator on the last visible pixel row.
            e.Graphics.DrawLine(pen, 0, Height - 1, Width, Height - 1);

        }

        private void LargeListItem_MouseMove(object sender, MouseEventArgs e)
        {
            this.BackColor = Color.FromArgb(209, 234, 245);
        }

        private void LargeListItem_MouseHover(object sender, EventArgs e)
        {
            this.BackColor = Color.FromArgb(209, 234, 245);
        }

        private void LargeListItem_MouseLeave(object sender, EventArgs e)
        {
            this.BackColor = Color.FromArgb(255, 255, 255);
        }

    }

}
