/*
 * Holds a Card together with a page-name label and returns both unchanged through two getters.
 */
using System.Windows.Forms;

public sealed class ProfileReference
{
	private Card profile;
	private string label = string.Empty;

	public ProfileReference(Card card, string pageName)
	{
		this.profile = card;
		this.label = pageName;
	}

	public Card GetProfile() { return this.profile; }
	public string GetLabel() { return this.label; }
}
