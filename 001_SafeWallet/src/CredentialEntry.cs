/// <summary>
/// Plain record. All fields are public and mutable, and the constructor copies each argument
/// unchanged.
/// </summary>
internal sealed class CredentialEntry
{
	public string Title;
	public string Username;
	public string Password;
	public bool IsProtected;
	public int IconId;
	public bool IsExpanded;

	public CredentialEntry(string a_Title, string a_Username, string a_Password,
		bool a_IsProtected, int a_IconId, bool a_IsExpanded)
	{
		Title = a_Title;
		Username = a_Username;
		Password = a_Password;
		IsProtected = a_IsProtected;
		IconId = a_IconId;
		IsExpanded = a_IsExpanded;
	}
}
