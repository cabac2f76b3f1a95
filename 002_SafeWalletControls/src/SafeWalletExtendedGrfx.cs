/*
 * Paints a header band and a footer band across a client area, each with a vertical gradient and a
 * one-pixel gray line facing the middle, then disposes its brushes.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace SafeWalletControls
{
  public class SafeWalletExtendedGrfx
  {
    public static void DrawBackgroundStripes(Graphics g, int xClient, int yClient, int cyTop, int cyBottom)
    {

      Brush brBorder = new SolidBrush(Color.FromArgb(212, 212, 212));

      LinearGradientBrush brTop = 
        new LinearGradientBrush(new Rectangle(0, 0, xClient, cyTop - 1), 
                                Color.FromArgb(242, 242, 242), 
                                Color.FromArgb(230, 230, 230), 
                                90.0f);

      LinearGradientBrush brBottom = 
        new LinearGradientBrush(new Rectangle(0, yClient - cyBottom, xClient, cyBottom - 1), 
                                Color.FromArgb(242, 242, 242), 
                                Color.FromArgb(230, 230, 230), 
                                90.0f);

      // The top gradient fills rows 0 to cyTop-2 and the border takes row cyTop-1; cyTop 30 gives
      // gradient rows 0-28 and border row 29.
      Rectangle toDraw = new Rectangle(0, 0, xClient, cyTop - 1);
      g.FillRectangle(brTop, toDraw);
      toDraw = new Rectangle(0, cyTop - 1, xClient, 1);
      g.FillRectangle(brBorder, toDraw);
      // The bottom border sits on the footer's first row, yClient-cyBottom, so the footer gradient
      // starts one row lower.
      toDraw = new Rectangle(0, yClient - cyBottom, xClient, 1);
      g.FillRectangle(brBorder, toDraw);
      toDraw = new Rectangle(0, yClient - cyBottom + 1, xClient, cyBottom - 1);
      g.FillRectangle(brBottom, toDraw);
      brBottom.Dispose();
      brTop.Dispose();
      brBorder.Dispose();
    }
  }
}
