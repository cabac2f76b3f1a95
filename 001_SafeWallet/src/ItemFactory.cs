/// <summary>
/// Maps each listed ItemKind to a new folder or card object of the matching class, built with the
/// given wallet type; any other kind returns null, so callers must check.
/// </summary>
public static class ItemFactory
{
	public static DocumentNode CreateItem(ItemKind P_type, SecureContainer.EWalletType P_cardtype)
	{
		switch (P_type)
		{
			case ItemKind.botFolder:
				return new Folder(P_cardtype);

			case ItemKind.botCard:
				return new Card(P_cardtype);

			case ItemKind.botFolderWebsiteLogins:
				return new LoginFolder(P_cardtype);

			case ItemKind.botCardWebsiteLogin:
				return new CredentialCard(P_cardtype);

			case ItemKind.botFolderWebsiteIgnores:
				return new IgnoreFolderItem(P_cardtype);

			case ItemKind.botCardWebsiteIgnore:
				return new ListItemData(P_cardtype);

			default:
				return null;
		}
	}
}
