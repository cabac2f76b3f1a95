/*
 * Paints two gray gradients running top to bottom across the given width. The header band covers y
 * 0 to actualTop-1, with a 1-pixel border line at its bottom. The footer band is buttonHeight
 * pixels tall and ends at buttonTop, with a 1-pixel border line on its top row.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

static class HeaderBackgroundPainter
{
    public static void DrawHeaderBackground(Graphics g, int width, int actualTop, int buttonTop, int buttonHeight)
    {
        Brush bgBrush = new LinearGradientBrush(new Rectangle(0, 0, width, actualTop - 1), Color.FromArgb(242, 242, 242), Color.FromArgb(230, 230, 230), 90.0f);
        Brush borderBrush = new SolidBrush(Color.FromArgb(212, 212, 212));
        Rectangle rc = new Rectangle(0, 0, width, actualTop - 1);
        g.FillRectangle(bgBrush, rc);
        rc = new Rectangle(0, actualTop - 1, width, 1);
        g.FillRectangle(borderBrush, rc);
        rc = new Rectangle(0, buttonTop - buttonHeight, width, 1);
        g.FillRectangle(borderBrush, rc);
        bgBrush = new LinearGradientBrush(new Rectangle(0, buttonTop - buttonHeight, width, buttonHeight - 1), Color.FromArgb(242, 242, 242), Color.FromArgb(230, 230, 230), 90.0f);
        rc = new Rectangle(0, buttonTop - buttonHeight + 1, width, buttonHeight - 1);
        g.FillRectangle(bgBrush, rc);
    }
}
