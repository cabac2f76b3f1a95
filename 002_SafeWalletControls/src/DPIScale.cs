/*
 * Scales sizes laid out at 96 DPI to a device's DPI; until Init runs, both factors stay 1.0.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace SafeWalletControls
{
  internal static class DPIScale
  {
    static float m_xScale = 1.0F;
    static float m_yScale = 1.0F;

    public static void Init(Graphics g)
    {
      m_xScale = g.DpiX / 96.0F;
      m_yScale = g.DpiY / 96.0F;
    }

    public static int Y(int y)
    {
      // Truncates toward zero: at 144 DPI, Y(7) gives 10.
      return (int)(y * m_yScale);
    }

    public static int X(int x)
    {
      return (int)(x * m_xScale);
    }
  }
}
