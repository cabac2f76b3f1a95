using System;
using System.Windows.Forms;

/// <summary>
/// The masked input box of a password row. Its context menu fills in a generated password or
/// opens the password generator, through the handlers the row adds.
/// </summary>
public sealed class PasswordBox : TextBox
{
	public delegate void ValueProvider(object sender, EventArgs e);

	public delegate void ActionCallback(object sender, EventArgs e);

	public PasswordBox()
	{
		UseSystemPasswordChar = true;
		ContextMenuStrip = new ContextMenuStrip();
	}

	public void SetPassword(string password)
	{
		Text = password;
	}

	public string GetPassword()
	{
		return Text;
	}

	public void AddGenerateHandler(ValueProvider handler)
	{
		ContextMenuStrip.Items.Add("Generate password", null, new EventHandler(handler));
	}

	public void AddDialogHandler(ActionCallback handler)
	{
		ContextMenuStrip.Items.Add("Password generator...", null, new EventHandler(handler));
	}

	/// <summary>
	/// A selected row puts the caret in its box.
	/// </summary>
	public void ApplyState(bool active, bool selected)
	{
		if (selected)
			Focus();
	}
}
