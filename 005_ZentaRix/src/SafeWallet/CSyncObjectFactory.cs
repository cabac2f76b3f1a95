/*
 * Builds an empty CFolder or CCard sync object, depending on the file object type, from the item's
 * GUID and its owner wallet type.
 */
using System;
using SafeWallet;

namespace SafeWallet
{
    public static class CSyncObjectFactory
    {
        public static CSyncObject GetFileObject(CFileObject.EFileObjectType ObjectType, Guid ItemGuid,
            CWallet.EWalletType ownerWalletType)
        {
            switch (ObjectType)
            {
                case CFileObject.EFileObjectType.botFolder:
                    {
                        return new CFolder(ItemGuid, ownerWalletType);
                    }
                case CFileObject.EFileObjectType.botCard:
                    {
                        return new CCard(ItemGuid, ownerWalletType);
                    }
            }
            // Any other object type returns null, so callers must check the result.
            return null;
        }
    }
}
