/*
 * Paints a top band and a bottom band across the client width, each with a light-to-darker
 * vertical gradient and a one-pixel gray divider line facing the middle area.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DorviFen
{
    internal static class LORRETRAExtendedGrfx
    {
        public static void DrawBackgroundStripes(Graphics g, int xClient, int yClient, int cyTop, int cyBottom)
        {
            Brush boxBrush, lineBrush;
            Rectangle boxRect;

            // The 90-degree angle runs the gradient top to bottom. With cyTop 40, the gradient
            // fills rows 0 to 38 and the divider takes row 39.
            boxBrush = new System.Drawing.Drawing2D.LinearGradientBrush(new Rectangle(0, 0, xClient, cyTop - 1), Color.FromArgb(0xF2, 0xF2, 0xF2), Color.FromArgb(0xE6, 0xE6, 0xE6), 90f);
            lineBrush = new SolidBrush(Color.FromArgb(0xD4, 0xD4, 0xD4));
            boxRect = new Rectangle(0, 0, xClient, cyTop - 1);
            g.FillRectangle(boxBrush, boxRect);
            boxRect = new Rectangle(0, cyTop - 1, xClient, 1);
            g.FillRectangle(lineBrush, boxRect);
            // The bottom divider sits on row yClient - cyBottom, so the bottom gradient starts one
            // row lower and is cyBottom - 1 rows tall.
            boxRect = new Rectangle(0, yClient - cyBottom, xClient, 1);
            g.FillRectangle(lineBrush, boxRect);
            boxBrush = new System.Drawing.Drawing2D.LinearGradientBrush(new Rectangle(0, yClient - cyBottom, xClient, cyBottom - 1), Color.FromArgb(0xF2, 0xF2, 0xF2), Color.FromArgb(0xE6, 0xE6, 0xE6), 90f);
            boxRect = new Rectangle(0, yClient - cyBottom + 1, xClient, cyBottom - 1);
            g.FillRectangle(boxBrush, boxRect);
        }
    }
}
