public sealed class NumericRule : TextField
{
	public NumericRule()
	{
	}
	[System.Runtime.CompilerServices.SpecialName]
	public override ItemKind GetFieldKind()
	{
		return ItemKind.botCpNumeric;
	}
	/// <summary>
	/// Checks characters only, not their order or count, so "1-2..3" passes and empty text returns
	/// true. char.IsDigit also accepts non-ASCII decimal digits.
	/// </summary>
	public override bool Validate()
	{
		for (int i = 0; i < text.Length; i++) {
			if (!char.IsDigit(text[i]) && text[i] != '.' && text[i] != '-') {
				return false;
			}
		}
		return true;
	}
}
public sealed class UpperCaseRule : TextField
{
	[System.Runtime.CompilerServices.SpecialName]
	public override ItemKind GetFieldKind()
	{
		return ItemKind.botCpUpperCaseString;
	}
}
public sealed class PasswordRule : TextField
{
	[System.Runtime.CompilerServices.SpecialName]
	public override ItemKind GetFieldKind()
	{
		return ItemKind.botCpPassword;
	}
}
public sealed class EmailRule : TextField
{
	[System.Runtime.CompilerServices.SpecialName]
	public override ItemKind GetFieldKind()
	{
		return ItemKind.botCpEmail;
	}
}
public sealed class WebAddressRule : TextField
{
	[System.Runtime.CompilerServices.SpecialName]
	public override ItemKind GetFieldKind()
	{
		return ItemKind.botCpWebAddress;
	}
}
public sealed class PhoneNumberRule : TextField
{
	[System.Runtime.CompilerServices.SpecialName]
	public override ItemKind GetFieldKind()
	{
		return ItemKind.botCpPhoneNumber;
	}
}
public sealed class NoteRule : TextField
{
	[System.Runtime.CompilerServices.SpecialName]
	public override ItemKind GetFieldKind()
	{
		return ItemKind.botCpNote;
	}
}
