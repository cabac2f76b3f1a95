/*
 * Paints a top band and a bottom band across a client area that is xClient wide and yClient tall.
 * Each band gets a vertical light-grey gradient, and a one-pixel darker line separates it from the
 * middle area. The single static method creates its three brushes, fills four rectangles in turn
 * and disposes of the brushes itself. The caller passes only the Graphics and the sizes.
 */
using System.Drawing.Drawing2D;
using System.Drawing;

namespace DorviFen
{
    static class LORRETRAExtendedGrfx
    {
        #region public members
        //----------------------------------------------------------------------
        public static void DrawBackgroundStripes(Graphics g,
                                                 int xClient,
                                                 int yClient,
                                                 int cyTop,
                                                 int cyBottom)
        {
            //--------------------------------------------------
            Brush GbshTopStripe = 
                new LinearGradientBrush(
                    new Rectangle(0, 0, xClient, cyTop - 1),
                    Color.FromArgb(242, 242, 242), 
                    Color.FromArgb(230, 230, 230), 
                    90.0F 
                    );

            // The separator grey is darker than both gradient ends, so the one-pixel lines stand
            // out from the stripes on either side.
            Brush Sep = new SolidBrush(Color.FromArgb(212, 212, 212));

            //--------------------------------------------------
            Brush GbshBottomStripe =
                new LinearGradientBrush(
                    new Rectangle(0, yClient - cyBottom, xClient, cyBottom - 1),
                    Color.FromArgb(242, 242, 242), 
                    Color.FromArgb(230, 230, 230), 
                    90.0F 
                    );

            // The top band covers rows 0 to cyTop-2, which leaves row cyTop-1 for the separator.
            // For example, cyTop 30 gives a 29-row gradient with the separator on row 29.
            Rectangle Rect = new Rectangle(0, 0, xClient, cyTop - 1);
            g.FillRectangle(GbshTopStripe, Rect);
            Rect = new Rectangle(0, cyTop - 1, xClient, 1);
            g.FillRectangle(Sep, Rect);

            // The bottom separator sits on the first row of the bottom band. For example, yClient
            // 500 and cyBottom 40 put it on row 460 and the gradient on rows 461 to 499.
            Rect = new Rectangle(0, yClient - cyBottom, xClient, 1);
            g.FillRectangle(Sep, Rect);

            Rect = new Rectangle(0, yClient - cyBottom + 1, xClient, cyBottom - 1);
            g.FillRectangle(GbshBottomStripe, Rect);
            // The brushes hold GDI+ resources, so they are released here, after all four fills are
            // done.
            GbshBottomStripe.Dispose();
            Sep.Dispose();
            GbshTopStripe.Dispose();
        }
        #endregion
    }
}
