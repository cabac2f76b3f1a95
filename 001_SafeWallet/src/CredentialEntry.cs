/// <summary>
/// Plain holder for one wallet file's path, caption, Guid text, password settings and sync flag;
/// the constructor copies each argument into its public field unchecked.
/// </summary>
internal sealed class CredentialEntry
{
	public string FilePath;
	public string Caption;
	public string WalletGuid;
	public bool AutoValidatePswd;
	public int PswdType;
	public bool IsSynced;

	public CredentialEntry(string a_FilePath, string a_Caption, string a_WalletGuid,
		bool a_AutoValidatePswd, int a_PswdType, bool a_IsSynced)
	{
		FilePath = a_FilePath;
		Caption = a_Caption;
		WalletGuid = a_WalletGuid;
		AutoValidatePswd = a_AutoValidatePswd;
		PswdType = a_PswdType;
		IsSynced = a_IsSynced;
	}
}
