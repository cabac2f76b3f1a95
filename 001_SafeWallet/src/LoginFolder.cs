using System;

/// <summary>
/// The folder of a wallet that holds the logins saved for websites.
/// </summary>
public sealed class LoginFolder : Folder
{
	public LoginFolder(Guid guid, SecureContainer.EWalletType kind) : base(guid, kind)
	{
	}

	public LoginFolder(SecureContainer.EWalletType kind) : base(kind)
	{
	}

	public override SafeWallet.CFileObject.EFileObjectType ObjectType
	{
		get { return (SafeWallet.CFileObject.EFileObjectType)ItemKind.botFolderWebsiteLogins; }
	}
}
