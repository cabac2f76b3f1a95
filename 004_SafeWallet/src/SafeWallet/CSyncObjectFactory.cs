/*
 * Maps a file object type to a new folder or card sync object with the given GUID and owner wallet
 * type, and returns null for any other type.
 */
namespace SafeWallet
{
  public static class CSyncObjectFactory
  {
    public static CSyncObject GetFileObject(CFileObject.EFileObjectType ObjectType, System.Guid ItemGuid, CWallet.EWalletType ownerWalletType)
    {
      switch (ObjectType)
      {
        case CFileObject.EFileObjectType.botFolder:
          return new CFolder(ItemGuid, ownerWalletType);

        case CFileObject.EFileObjectType.botCard:
          return new CCard(ItemGuid, ownerWalletType);
      }
      
      return null;
    }
  }
}
