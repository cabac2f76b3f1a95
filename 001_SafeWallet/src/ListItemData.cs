/// <summary>
/// A website for which no login is to be saved.
/// </summary>
public sealed class ListItemData : Card
{
	public ListItemData(SecureContainer.EWalletType kind) : base(kind)
	{
	}

	public override SafeWallet.CFileObject.EFileObjectType ObjectType
	{
		get { return (SafeWallet.CFileObject.EFileObjectType)ItemKind.botCardWebsiteIgnore; }
	}
}
