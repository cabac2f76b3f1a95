using System.Windows.Forms;

/// <summary>
/// A panel that holds a card's rows and the rows themselves; painted double-buffered so rows do not
/// flicker when they redraw on hover.
/// </summary>
public class ContentPanel : Panel
{
	public ContentPanel()
	{
		DoubleBuffered = true;
	}
}
