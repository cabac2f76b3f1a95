/*
 * A base dialog form that paints its own striped background, an optional message image and a bold
 * caption, with positions and sizes chosen by a small or large style and scaled through DPIScale.
 * Setting Caption, MessageImage or the style repaints at once. It also tracks one modal child
 * dialog opened through it, so that dialog can later be cancelled and closed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SafeWalletControls
{
	public partial class SafeWalletBaseDialog : Form
	{
        protected Color RGB_TITLE = Color.FromArgb(0, 106, 155);
		private string m_Caption;
		private Image m_MessageImage;
		private SafeWalletBaseDialogStyle m_SafeWalletDialogStyle;
		private Form m_openedDialog;

		public enum SafeWalletBaseDialogStyle
		{
			BaseFormSmall = 0,
			BaseFormLarge = 1,
		}

		public SafeWalletBaseDialog()
		{
			InitializeComponent();
            // DPIScale is initialised here, before the first paint calls DPIScale.X or DPIScale.Y.
            DPIScale.Init(this.CreateGraphics());
		}

		public string Caption
		{
			set
			{
				m_Caption = value;
				// Invalidate followed by Update repaints synchronously, so the new value shows
				// before the setter returns.
				Invalidate();
				Update();
			}
			get { return m_Caption; }
		}

		public Image MessageImage
		{
			set
			{
				m_MessageImage = value;
				Invalidate();
				Update();
			}
			get { return m_MessageImage; }
		}

		public SafeWalletBaseDialogStyle SafeWalletDialogStyle
		{
			set
			{
				m_SafeWalletDialogStyle = value;
				Invalidate();
				Update();
			}
			get { return m_SafeWalletDialogStyle; }
		}

        private void SafeWalletBaseDialog_Paint(object sender, PaintEventArgs e)
        {
            // The stripe band sizes before scaling are 45 by 45 for the small style and 85 by 60
            // for the large one.
            if (SafeWalletDialogStyle == SafeWalletBaseDialogStyle.BaseFormSmall)
            {
                SafeWalletExtendedGrfx.DrawBackgroundStripes(e.Graphics,
                    ClientRectangle.Width, ClientRectangle.Height, DPIScale.X(45), DPIScale.Y(45));
            }
            else
            {
                SafeWalletExtendedGrfx.DrawBackgroundStripes(e.Graphics,
                    ClientRectangle.Width, ClientRectangle.Height, DPIScale.X(85), DPIScale.Y(60));
            }

            if (m_MessageImage != null)
            {
                if (SafeWalletDialogStyle == SafeWalletBaseDialogStyle.BaseFormSmall)
                {
                    e.Graphics.DrawImage(m_MessageImage,
                        DPIScale.X(12), DPIScale.Y(12),
                        DPIScale.X(m_MessageImage.Width),
                        DPIScale.Y(m_MessageImage.Height));
                }
                else
                {
                    e.Graphics.DrawImage(m_MessageImage,
                        DPIScale.X(8), DPIScale.Y(13),
                        DPIScale.X(m_MessageImage.Width),
                        DPIScale.Y(m_MessageImage.Height));
                }
            }

            float captionFontSize =
                (SafeWalletDialogStyle == SafeWalletBaseDialogStyle.BaseFormSmall)
                ? 9.75f : 12f;
            Font fnt = new Font("Tahoma", captionFontSize, FontStyle.Bold,
                    GraphicsUnit.Point, ((byte)(0)));
            Brush brsh = new SolidBrush(RGB_TITLE);
            // In the small style the caption starts at 98 when an image is shown and at 12
            // otherwise. The large style always starts at 82. The width is taken from the outer
            // form Width, not the client width.
            Rectangle rect =
                (SafeWalletDialogStyle == SafeWalletBaseDialogStyle.BaseFormSmall)
                ? new Rectangle((m_MessageImage != null)
                    ? DPIScale.X(98) : DPIScale.X(12), DPIScale.Y(14),
                    Width - DPIScale.X(85), DPIScale.Y(22))
                : new Rectangle(DPIScale.X(82), DPIScale.Y(32),
                    Width - DPIScale.X(92), DPIScale.Y(22));
            StringFormat sfmt = new StringFormat();
            sfmt.Alignment = StringAlignment.Near;
            // NoWrap keeps the caption on one line inside the 22-unit-high rectangle.
            sfmt.FormatFlags = StringFormatFlags.NoWrap;
            sfmt.LineAlignment = StringAlignment.Near;
            e.Graphics.DrawString(m_Caption, fnt, brsh, rect, sfmt);
            // The font, brush and format are created on every paint, so they are disposed here
            // each time.
            sfmt.Dispose();
            brsh.Dispose();
            fnt.Dispose();
        }

		private void SafeWalletBaseDialog_Resize(object sender, EventArgs e)
		{
			// The stripes and the caption rectangle depend on the form size, so the whole form is
			// repainted.
			Refresh();
		}

		protected DialogResult OpenChildDialog(Form formDialog)
		{
			// The field holds the child only while ShowDialog blocks. If CloseChildDialogIfExists
			// closes the child during that time, the returned result is Cancel.
			m_openedDialog = formDialog;
			formDialog.ShowDialog(this);
			m_openedDialog = null;
			return formDialog.DialogResult;
		}

		protected void CloseChildDialogIfExists()
		{
			if (m_openedDialog != null)
			{
				m_openedDialog.DialogResult = DialogResult.Cancel;
				m_openedDialog.Close();
				m_openedDialog = null;
			}
		}
	}
}
