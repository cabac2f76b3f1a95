/*
 * Scales sizes laid out at 96 DPI to the screen's DPI; until Init runs both factors are 1, and at
 * 144 DPI X(10) gives 15.
 */
using System.Drawing;

namespace SafeWallet
{
  internal static class DPIScale
  {
    private static float m_xScale = 1f;
    private static float m_yScale = 1f;

    public static void Init(Graphics g)
    {
      DPIScale.m_xScale = g.DpiX / 96f;
      DPIScale.m_yScale = g.DpiY / 96f;
    }

    public static int Y(int y)
    {
      return (int) ((double) y * (double) DPIScale.m_yScale);
    }

    public static int X(int x)
    {
      return (int) ((double) x * (double) DPIScale.m_xScale);
    }
  }
}
