/// <summary>
/// Holds a field's text and maps a numeric type code to an ItemKind: codes 2, 4, 6, 7 and 8 select
/// upper-case string, password, web address, email and phone number, and any other code gives a
/// plain string.
/// </summary>
internal sealed class FieldDescriptor
{
	private string text;
	private ItemKind kind;

	public FieldDescriptor(string text, long type)
	{
		this.text = text;
		switch (type)
		{
			case 2:
				kind = ItemKind.botCpUpperCaseString;
				break;
			case 4:
				kind = ItemKind.botCpPassword;
				break;
			case 6:
				kind = ItemKind.botCpWebAddress;
				break;
			case 7:
				kind = ItemKind.botCpEmail;
				break;
			case 8:
				kind = ItemKind.botCpPhoneNumber;
				break;
			default:
				kind = ItemKind.botCpString;
				break;
		}
	}

	public string GetText()
	{
		return text;
	}

	public ItemKind GetKind()
	{
		return kind;
	}
}
