/// <summary>
/// A login saved for a website: its user name, password, address and a note.
/// </summary>
public sealed class CredentialCard : Card
{
	private string m_strLogin;
	private string m_strPassword;
	private string m_strWebAddress;
	private string m_strNote;

	public CredentialCard(SecureContainer.EWalletType kind) : base(kind)
	{
	}

	public override SafeWallet.CFileObject.EFileObjectType ObjectType
	{
		get { return (SafeWallet.CFileObject.EFileObjectType)ItemKind.botCardWebsiteLogin; }
	}

	public string GetLogin()
	{
		return m_strLogin;
	}

	public string GetPassword()
	{
		return m_strPassword;
	}

	public string GetWebAddress()
	{
		return m_strWebAddress;
	}

	public string GetNote()
	{
		return m_strNote;
	}
}
