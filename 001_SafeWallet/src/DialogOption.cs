/// <summary>
/// The tile chosen in a SelectionDialog, by its row; None when the dialog closed without one.
/// </summary>
public enum DialogOption
{
	None = 0,
	First = 1,
	Second = 2,
	Third = 3
}
