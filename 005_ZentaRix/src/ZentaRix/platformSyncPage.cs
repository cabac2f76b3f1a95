/*
 * An abstract control that concrete sync pages build on by implementing Init. The constructor sets
 * the page's font, size, title and the resource name of its header icon. During a paint pass,
 * derived pages can call the protected helpers with the PaintEventArgs to draw a grey gradient
 * header holding the icon and title, and a footer band under a separator line. The forceClose and
 * forceBack events take no arguments and are raised through DoForceClose and DoForceBack.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace ZentaRix
{
    abstract public class platformSyncPage : System.Windows.Forms.Control
    {
        private string itemTitle;
        /// <summary>
        /// This name is appended to "SyncManager.Resources." to find the embedded header image.
        /// </summary>
        private string itemImageName;

        public delegate void ForceCloseSCEventHandler();
        /// <summary>
        /// This is the backing delegate, and the forceClose accessors add handlers to it and remove
        /// them from it.
        /// </summary>
        private event ForceCloseSCEventHandler ForceCloseSCEvent;

        public abstract void Init();

        /// <summary>
        /// The add and remove accessors use Delegate.Combine and Delegate.Remove, so a handler
        /// added twice is called twice.
        /// </summary>
        public event ForceCloseSCEventHandler forceClose
        {
            add
            {
                ForceCloseSCEvent = (ForceCloseSCEventHandler)System.Delegate.Combine(ForceCloseSCEvent, value);
            }
            remove
            {
                ForceCloseSCEvent = (ForceCloseSCEventHandler)System.Delegate.Remove(ForceCloseSCEvent, value);
            }
        }
        /// <summary>
        /// Derived pages call this to run each forceClose handler synchronously, in the order the
        /// handlers were added.
        /// </summary>
        protected void DoForceClose()
        {
            ForceCloseSCEvent();
        }

        public delegate void ForceBackSCEventHandler();
        private event ForceBackSCEventHandler ForceBackSCEvent;

        public event ForceBackSCEventHandler forceBack
        {
            add
            {
                ForceBackSCEvent = (ForceBackSCEventHandler)System.Delegate.Combine(ForceBackSCEvent, value);
            }
            remove
            {
                ForceBackSCEvent = (ForceBackSCEventHandler)System.Delegate.Remove(ForceBackSCEvent, value);
            }
        }
        /// <summary>
        /// This works like DoForceClose, but for the forceBack handlers.
        /// </summary>
        protected void DoForceBack()
        {
            ForceBackSCEvent();
        }

        /// COLOURS
        protected Color RGB_TITLE = Color.FromArgb(0, 106, 155);
        /// <summary>
        /// RGB_TITLE sets the header title text colour, and these protected colours are open to
        /// derived pages.
        /// </summary>
        protected Color RGB_CONTENT = Color.FromArgb(57, 161, 209);
        protected Color RGB_SEPARATOR = Color.FromArgb(160, 196, 235);

        public platformSyncPage(string lTitle, string lImageName, int lWidth, int lHeight)
        {
            // The layout is suspended so the property changes below cause one layout pass, not
            // several.
            this.SuspendLayout();
            this.Cursor = Cursors.Arrow;
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
                ((byte)(177)));
            itemTitle = lTitle;
            itemImageName = lImageName;
            this.Width = lWidth;
            this.Height = lHeight;
            this.ResumeLayout(false);
        }
        protected int platformSyncPage_paintTitle(PaintEventArgs e)
        {
            // The 90 degree angle makes the gradient vertical, going from light grey at the top of
            // the 84 pixel header to a slightly darker grey at the bottom.
            Brush gradientBrush = new System.Drawing.Drawing2D.LinearGradientBrush(new Rectangle(0, 0, this.Width, 84), System.Drawing.Color.FromArgb(242, 242, 242),
                System.Drawing.Color.FromArgb(230, 230, 230), 90.0F);
            Rectangle r = new Rectangle(0, 0, this.Width, 84);
            e.Graphics.FillRectangle(gradientBrush, r);

            Brush lineBrush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(212, 212, 212));
            r = new Rectangle(0, 84, this.Width, 1);
            e.Graphics.FillRectangle(lineBrush, r);

            Font txtFont = new System.Drawing.Font("Tahoma", 12.0F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            Brush txtBrush = new System.Drawing.SolidBrush(RGB_TITLE);
            // The title starts at x 82, just right of the 60 pixel icon at x 8, and leaves a 10
            // pixel right margin; for a page 500 pixels wide, the title box is 408 pixels wide.
            RectangleF rtxtTitle = new Rectangle(82, 34, this.Width - 92, 20);
            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Near;
            sf.FormatFlags = StringFormatFlags.NoWrap;
            sf.LineAlignment = StringAlignment.Near;
            e.Graphics.DrawString(itemTitle, txtFont, txtBrush, rtxtTitle, sf);

            // The resource must exist, because new Bitmap is given the stream that is returned.
            Stream iStream = this.GetType().Assembly.GetManifestResourceStream("SyncManager.Resources." + itemImageName);
            Bitmap image = new Bitmap(iStream);
            e.Graphics.DrawImage(image, 8, 13, 60, 60);
            // The bitmap is disposed before its stream is closed, because a Bitmap may read from
            // its source stream for as long as it lives.
            image.Dispose();
            iStream.Close();

            // The header fills rows 0 to 83 and the line sits on row 84, so 86 is the first free y
            // coordinate for page content after a 1 pixel gap.
            return 86;
        }
        protected void platformSyncPage_paintBottomSeparator(PaintEventArgs e)
        {
            ///// do the footer
            Brush lineBrush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(212, 212, 212));
            // The separator sits 60 pixels above the bottom; for a client height of 400, the line
            // is on row 340 and the band below fills rows 341 to 399.
            Rectangle r = new Rectangle(0, this.ClientRectangle.Height - 60, this.Width, 1);
            e.Graphics.FillRectangle(lineBrush, r);

            // The brush rectangle begins 3 pixels above the filled area, so the gradient colours
            // are offset slightly from the band they fill.
            Brush gradientBrush = new System.Drawing.Drawing2D.LinearGradientBrush(new Rectangle(0, this.ClientRectangle.Height - 62,
                    this.ClientRectangle.Width, 61), System.Drawing.Color.FromArgb(242, 242, 242),
                System.Drawing.Color.FromArgb(230, 230, 230), 90.0F);
            r = new Rectangle(0, this.ClientRectangle.Height - 59, this.ClientRectangle.Width, 59);
            e.Graphics.FillRectangle(gradientBrush, r);
        }
    }
}
