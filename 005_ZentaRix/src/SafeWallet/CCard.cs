/*
 * A wallet card holds an ordered list of card properties and a favorite flag, and reads and writes
 * them as typed, sized records in the encrypted part of a wallet file. Saving writes a favorite
 * record, then one child-objects record that nests a header and a body for each property. Loading
 * walks the same records, builds each property through CCardPropertyFactory from its header type,
 * and skips record types it does not handle by their stored size. The plain-stream overrides
 * neither read nor write card data.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace SafeWallet
{
    public class CCard : CSyncObject
    {
        /// <summary>
        /// Properties stay in insertion and load order, which is also the order
        /// SaveToFileEncryptedObjectEx writes them. The Properties getter returns this same list,
        /// so callers such as CopyInt change it directly.
        /// </summary>
        List<CCardProperty> m_CardProperties = new List<CCardProperty>();
        protected bool m_FavoriteCard = false;

        public List<CCardProperty> Properties { get { return m_CardProperties; } }

        #region Construction
        public CCard(SafeWallet.CWallet.EWalletType WalletType)
            : base(WalletType)
        {
            InitParams();
        }
        public CCard(Guid lGuid, SafeWallet.CWallet.EWalletType WalletType)
            : base(lGuid, WalletType)
        {
            InitParams();
        }
        /// <summary>
        /// A default set here applies to cards made by either constructor, because both call this
        /// method.
        /// </summary>
        private void InitParams()
        {
            m_FavoriteCard = false;
        }
        #endregion Construction

        #region Properties
        public override CFileObject.EFileObjectType ObjectType
        {
            get { return CFileObject.EFileObjectType.botCard; }
        }

        public bool FavoriteCard
        {
            get { return m_FavoriteCard; }
            set { m_FavoriteCard = value; }
        }
        #endregion Properties

        /// <summary>
        /// Counts the properties whose Value is neither null nor the empty string. Whitespace-only
        /// values still count, and an empty list gives 0.
        /// </summary>
        public int GetCountPropertiesWithValue()
        {
            int count = 0;
            foreach (CCardProperty property in Properties)
            {
                if (!string.IsNullOrEmpty(property.Value))
                {
                    count++;
                }
            }
            return count;
        }
        #region Load
        /// <summary>
        /// Card data in the unencrypted section is not read. The stream is moved past the record's
        /// ObjSize bytes, and any exception while seeking is reported as an invalid file format
        /// instead of being thrown.
        /// </summary>
        protected override EAppErrors LoadFromFileEx(Stream readingStream, byte[] walletCipherKey, CFileObject.EFileObjectType FileObjectType, int ObjSize, CWallet ownerWallet)
        {
            EAppErrors err = EAppErrors.aeNoError;
            try
            {
                readingStream.Position += ObjSize;
            }
            catch
            { err = EAppErrors.aeLOAD_WALLET_INVALID_FILE_FORMAT; }
            return err;
        }
        protected override EAppErrors LoadFromFileEncryptedObjectEx(Stream encryptedReadStream, CFileObject.EFileObjectType FileObjectType, int objSize)
        {
            EAppErrors lRes = EAppErrors.aeNoError;
            // Each call handles one record whose type and size the caller has already read.
            switch (FileObjectType)
            {
                case CFileObject.EFileObjectType.botFavoriteCard:
                    // The favorite flag is read straight into the field, and a read failure is
                    // returned at once.
                    lRes = CSWStreamInterface.ReadBool(encryptedReadStream, out m_FavoriteCard);
                    if (lRes != EAppErrors.aeNoError) { return lRes; }
                    break;
                case CFileObject.EFileObjectType.botChildObjects:
                    int lChildObjectsCount = 0;
                    // The child record holds an int count, then for each property a CFileObject
                    // header with its type and size, followed by that property's body.
                    lRes = CSWStreamInterface.ReadInt(encryptedReadStream, out lChildObjectsCount);
                    if (lRes != EAppErrors.aeNoError) { return lRes; ; }
                    // One header object is reused for every child, and LoadFromFile refills its
                    // type and size each time.
                    CFileObject lChildObject = new CFileObject();
                    for (int iChildObject = 0; iChildObject < lChildObjectsCount; iChildObject++)
                    {
                        lRes = lChildObject.LoadFromFile(encryptedReadStream);
                        if (lRes != EAppErrors.aeNoError) { return lRes; }
                        switch (lChildObject.FileObjectType)
                        {
                            case CFileObject.EFileObjectType.botCpString:
                            case CFileObject.EFileObjectType.botCpNumeric:
                            case CFileObject.EFileObjectType.botCpDate:
                            case CFileObject.EFileObjectType.botCpTime:
                            case CFileObject.EFileObjectType.botCpDateTime:
                            case CFileObject.EFileObjectType.botCpUpperCaseString:
                            case CFileObject.EFileObjectType.botCpPassword:
                            case CFileObject.EFileObjectType.botCpWebAddress:
                            case CFileObject.EFileObjectType.botCpEmail:
                            case CFileObject.EFileObjectType.botCpPhoneNumber:
                            case CFileObject.EFileObjectType.botCpNote:
                                {
                                    // The factory instantiates each recognized property type from
                                    // the header type, and the property is then loaded from the
                                    // stream and appended. A null from the factory aborts the
                                    // whole load.
                                    CCardProperty lProp = CCardPropertyFactory.GetProperty(lChildObject.FileObjectType);
                                    if (lProp == null) { return EAppErrors.aeFAILD_TO_INIT_PROP_FROM_STREAM; }
                                    lRes = lProp.LoadFromFile(encryptedReadStream);
                                    if (lRes != EAppErrors.aeNoError) { return lRes; }
                                    m_CardProperties.Add(lProp);
                                    lProp = null;
                                    break;
                                }
                            default:
                                {
                                    // Unknown child types are skipped by the size in their header,
                                    // so the records after them stay aligned.
                                    encryptedReadStream.Position += lChildObject.Size;
                                    break;
                                }
                        }

                    }
                    break;
                case CFileObject.EFileObjectType.botFoldingState:
                default:
                    // Folding state and any unhandled record type are skipped by objSize, so the
                    // folding state is not kept on load.
                    encryptedReadStream.Position += objSize;
                    break;
            }

            return EAppErrors.aeNoError;
        }
        #endregion Load

        #region Proprties
        public EAppErrors AddProperty(CCardProperty CardProperty)
        {
            // A null is rejected. A property that List.Contains already finds, by the property's
            // Equals, is rejected as a duplicate; otherwise it is appended at the end.
            if (CardProperty == null) { return EAppErrors.aeNULL_PROPERTY_NOT_ALLOWED; }
            if (m_CardProperties.Contains(CardProperty)) { return EAppErrors.aeDUPLICATE_NAME_NOT_ALLOWED; }
            m_CardProperties.Add(CardProperty);
            return EAppErrors.aeNoError;
        }
        // AddProperty with parameters
        public EAppErrors AddProperty(string Caption, string Value, CFileObject.EFileObjectType ObjectType)
        {
            // If the factory returns null, the other overload reports aeNULL_PROPERTY_NOT_ALLOWED.
            return AddProperty(CCardPropertyFactory.GetProperty(Caption, Value, ObjectType));
        }

        public EAppErrors RemoveProperty(string propertyName)
        {
            // Only the first property whose Caption equals propertyName is removed, using an
            // ordinal, case-sensitive comparison. Later properties with the same caption stay.
            for (int i = 0; i < m_CardProperties.Count; i++)
            {
                if (m_CardProperties[i].Caption == propertyName)
                {
                    m_CardProperties.RemoveAt(i);
                    return EAppErrors.aeNoError;
                }
            }
            return EAppErrors.aePROPERTY_NOT_FOUND;
        }
        #endregion Proprties

        protected override void CopyInt(CSyncObject copyObject)
        {
            // The cast throws InvalidCastException when copyObject is not a CCard. Each property
            // is cloned, so the copy shares no property objects. The clones are appended after
            // whatever the target list already holds.
            CCard lNewCard = (CCard)copyObject;
            foreach (CCardProperty lCardProp in Properties)
            { lNewCard.Properties.Add(lCardProp.Clone()); }
        }

        public void RemoveProperty(CCardProperty property)
        {
            // Removes the first entry equal to property. Nothing happens when it is absent, unlike
            // the caption overload, which returns aePROPERTY_NOT_FOUND.
            m_CardProperties.Remove(property);
        }

        protected override int GetObjectsCount()
        {
            return 1 + 1 + 1 + 1;//Favorite+ChildObjectsCount+multiple(number of properties)+FoldingState
        }

        public override EAppErrors SaveToFileEx(Stream writingStream, byte[] walletCipherKey)
        {
            return EAppErrors.aeNoError;
        }
        protected override int GetObjectsCountEncryptedObject()
        {
            return 1 + 1 + 1 + 1;//Favorite+ChildObjectsCount+multiple(number of properties)+FoldingState
        }

        public override EAppErrors SaveToFileEncryptedObjectEx(Stream encryptedWriteStream)
        {
            EAppErrors lRes;
            CFileObject lFileObject = new CFileObject();
            // The favorite record is a header declaring a body of size 1, followed by the flag
            // itself.
            lRes = lFileObject.SaveToFile(encryptedWriteStream, 1, CFileObject.EFileObjectType.botFavoriteCard);
            if (lRes != EAppErrors.aeNoError) { return lRes; }
            lRes = CSWStreamInterface.WriteBool(encryptedWriteStream, m_FavoriteCard);
            if (lRes != EAppErrors.aeNoError) { return lRes; }

            // The child record size counts the 4-byte property count plus, for each property, its
            // 8-byte header and its body. Example: two properties with GetSize 10 and 20 give 4 +
            // (8+10) + (8+20) = 50.
            int lSize = 4;

            foreach (CCardProperty lProp in m_CardProperties)
            {
                lSize += 8 + lProp.GetSize();
            }

            lRes = lFileObject.SaveToFile(encryptedWriteStream, lSize, CFileObject.EFileObjectType.botChildObjects);//4 for size, 8 for code and size for each property (+8)
            if (lRes != EAppErrors.aeNoError) { return lRes; }
            lRes = CSWStreamInterface.WriteInt(encryptedWriteStream, m_CardProperties.Count);
            if (lRes != EAppErrors.aeNoError) { return lRes; }

            foreach (CCardProperty lProp in m_CardProperties)
            {
                // Each property gets its own header, so the loader can pick the property class by
                // type and skip unknown types by size. GetSize must match the bytes SaveToFile
                // writes, or every later record is read at the wrong offset.
                lRes = lFileObject.SaveToFile(encryptedWriteStream, lProp.GetSize(), lProp.ObjectType);
                if (lRes != EAppErrors.aeNoError) { return lRes; }
                lRes = (lProp.SaveToFile(encryptedWriteStream));
                if (lRes != EAppErrors.aeNoError) { return lRes; }
            }

            return EAppErrors.aeNoError;
        }
    }
}
