/*
 * Keeps X and Y scale factors relative to 96 DPI, set by ApplyDpi; until then both are 1 and
 * results are truncated.
 */
using System.Drawing;

static class DpiScaler
{
    private static float scaleX = 1f;
    private static float scaleY = 1f;

    public static void ApplyDpi(Graphics g)
    {
        scaleX = g.DpiX / 96.0f;
        scaleY = g.DpiY / 96.0f;
    }

    public static int ScaleY(int x)
    {
        return (int)(((float)x) * scaleY);
    }

    public static int ScaleX(int x)
    {
        return (int)(((float)x) * scaleX);
    }
}
