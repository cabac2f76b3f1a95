using System;
using System.Windows.Forms;
using System.Drawing;

namespace DorviFen
{
    /// <summary>
    /// MessageBox display object;
    /// Base dialog that draws the background stripes, the message image
    /// and the title.
    /// </summary>
    public class LORRETRABaseMessageBox : System.Windows.Forms.Form
    {
        #region "Visuals"
        /// <summary>
        /// Color to use for the title text.
        /// </summary>
        protected Color RGB_TITLE = Color.FromArgb(0, 106, 155);

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never creates components, so it may still be null here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(467, 266);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LORRETRABaseMessageBox";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.LORRETRAMessageBox_Paint);
            this.Resize += new System.EventHandler(this.LORRETRABaseMessageBox_Resize);
            this.ResumeLayout(false);

        }
        #endregion

        #region "Public Properties"

        private string m_Caption;
        /// <summary>
        /// Sets or returns the main message-box title.
        /// </summary>
        public string Caption
        {
            get
            {
                return m_Caption;
            }
            set
            {
                m_Caption = value;
                // Update after Invalidate repaints at once instead of waiting for the message
                // loop, so the new caption shows even while the caller is still busy.
                this.Invalidate();
                this.Update();
            }
        }

        private Image m_MessageImage;
        /// <summary>
        /// Sets or returns the main message image.
        /// </summary>
        public Image MessageImage
        {
            get
            {
                return m_MessageImage; 
            }
            set
            {
                m_MessageImage = value;
                this.Invalidate();
                this.Update();
            }
        }

        /// <summary>
        /// Defaults to the small layout, the first enum member.
        /// </summary>
        private LORRETRABaseDialogStyle m_LORRETRADialogStyle;
        /// <summary>
        /// Sets the style of Dialog to be used {LORRETRABaseDialogSmall,LORRETRABaseDialogLarge}.
        /// </summary>
        public LORRETRABaseDialogStyle LORRETRADialogStyle
        {
            get
            {
                return m_LORRETRADialogStyle;
            }
            set
            {
                m_LORRETRADialogStyle = value;
                this.Invalidate();
                this.Update();
            }
        }

        /// <summary>
        /// Determines the style of Dialog to be used.
        /// </summary>
        public enum LORRETRABaseDialogStyle
        {
            /// <summary>
            /// 467px(w) x 266px(h)
            /// </summary>
            LORRETRABaseDialogSmall,
            LORRETRABaseDialogLarge
        };
        #endregion

        /// <summary>
        /// Base Constructor.
        /// </summary>
        public LORRETRABaseMessageBox()
        {
            // Every paint offset goes through DPIScale, so it is initialised here before the form
            // can first paint.
            InitializeComponent();

            //
            // Adjust dpi scalling.
            SafeWallet.DPIScale.Init(this.CreateGraphics());
        }

        #region "Paint Event Handler"
        /// <summary>
        /// Stripes are drawn first so the image and title land on top of them.
        /// </summary>
        private void LORRETRAMessageBox_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            //
            // First insert the background stripes to enhance the visual appeal of
            // this dialog box.
            if (this.LORRETRADialogStyle == LORRETRABaseDialogStyle.LORRETRABaseDialogSmall)
            {
                LORRETRAExtendedGrfx.DrawBackgroundStripes(e.Graphics,
                   this.ClientRectangle.Width, this.ClientRectangle.Height,
                   SafeWallet.DPIScale.X(45), SafeWallet.DPIScale.Y(45));
            }
            else
            {
                LORRETRAExtendedGrfx.DrawBackgroundStripes(e.Graphics,
                   this.ClientRectangle.Width, this.ClientRectangle.Height,
                   SafeWallet.DPIScale.X(85), SafeWallet.DPIScale.Y(60));
            }
            // 
            //draw message image
            if (m_MessageImage != null)
            {
                if (this.LORRETRADialogStyle == LORRETRABaseDialogStyle.LORRETRABaseDialogSmall)
                {
                    // The image is drawn at its pixel size scaled to the screen DPI, not at its
                    // own stored resolution.
                    e.Graphics.DrawImage(m_MessageImage, SafeWallet.DPIScale.X(12),
                       SafeWallet.DPIScale.Y(12), SafeWallet.DPIScale.X(m_MessageImage.Width),
                       SafeWallet.DPIScale.Y(m_MessageImage.Height));
                }
                else
                {
                    e.Graphics.DrawImage(m_MessageImage, SafeWallet.DPIScale.X(8),
                        SafeWallet.DPIScale.Y(13), SafeWallet.DPIScale.X(m_MessageImage.Width),
                        SafeWallet.DPIScale.Y(m_MessageImage.Height));
                }
            }
            //
            // Draw the Message Title
            // and position it depending upon the DialogStyle specified
            float fntTitlesSize = (this.LORRETRADialogStyle == LORRETRABaseDialogStyle.LORRETRABaseDialogSmall) ? 9.75f : 12f;
            Font fontTitle = new Font("Tahoma", fntTitlesSize, FontStyle.Bold, GraphicsUnit.Point,
                ((Byte)(0)));
            System.Drawing.Brush MessageTitleBrush = new SolidBrush(RGB_TITLE);
            // The small layout moves the title right to clear the image and starts it near the
            // left edge without one. The large layout always starts at the same offset, with or
            // without an image. Width is taken from the outer form width, not the client width.
            Rectangle rect =
               (this.LORRETRADialogStyle == LORRETRABaseDialogStyle.LORRETRABaseDialogSmall) ?
               new Rectangle((m_MessageImage != null) ? SafeWallet.DPIScale.X(98) : SafeWallet.DPIScale.X(12), SafeWallet.DPIScale.Y(14),
                   this.Width - SafeWallet.DPIScale.X(85), SafeWallet.DPIScale.Y(22)) :
               new Rectangle(SafeWallet.DPIScale.X(82), SafeWallet.DPIScale.Y(34),
                   this.Width - SafeWallet.DPIScale.X(92), SafeWallet.DPIScale.Y(22));
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Near;
            // A caption too long for the rectangle is cut off rather than wrapped, since the
            // rectangle is one line high.
            format.FormatFlags = StringFormatFlags.NoWrap;
            format.LineAlignment = StringAlignment.Near;
            e.Graphics.DrawString(m_Caption, fontTitle, MessageTitleBrush,
               rect, format);
            format.Dispose();
            MessageTitleBrush.Dispose();
            fontTitle.Dispose();
        }
        #endregion

        /// <summary>
        /// Stripes and the title rectangle depend on the form size, so the whole client area is
        /// repainted rather than only the newly exposed strip.
        /// </summary>
        private void LORRETRABaseMessageBox_Resize(object sender, EventArgs e)
        {
            this.Refresh();
        }
    }
}
