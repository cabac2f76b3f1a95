/*
 * Base for wallet items that are saved, loaded, sorted and copied as a tree. Each object is
 * written as a counted list of typed records: GUID, modification date and sync flag, then an
 * encrypted block, then any records the derived class adds. The encrypted block holds caption,
 * icon index and derived fields, encrypted with Rijndael under the wallet key, with a plain
 * 16-byte IV in front. Subclasses plug in through the abstract Ex, count and CopyInt members and
 * must keep their declared record counts in step with what they write. Without a key, the
 * encrypted block is kept as opaque bytes in eoContent and written back unchanged.
 */
using System;
using System.IO;
using System.Security.Cryptography;

namespace SafeWallet
{
    public abstract class CSyncObject : CBaseObject, IComparable<CSyncObject>
    {
        /// <summary>
        /// Ordering for List.Sort: a folder sorts before a card; between folders, a recently-used
        /// folder comes before a favorites folder and either special folder comes before a normal
        /// one; other cases fall back to the culture-sensitive String.Compare on captions. Example:
        /// a normal folder compared with a favorites folder gets 1, so it sorts after it.
        /// </summary>
        public int CompareTo(SafeWallet.CSyncObject guestObj)
        {
            if (guestObj is CFolder && this is CCard) return 1;
            if (guestObj is CCard && this is CFolder) return -1;

            if (guestObj is CFolder && this is CFolder)
            {
                if (((CFolder)guestObj).FolderType == CFolder.EFolderType.ftFavorites && ((CFolder)this).FolderType == CFolder.EFolderType.ftRecentleyUsed) return -1;
                if (((CFolder)guestObj).FolderType == CFolder.EFolderType.ftRecentleyUsed && ((CFolder)this).FolderType == CFolder.EFolderType.ftFavorites) return 1;
                if (((CFolder)guestObj).FolderType != CFolder.EFolderType.ftNormal) return 1;
                if (((CFolder)this).FolderType != CFolder.EFolderType.ftNormal) return -1;
            }

            return String.Compare(this.Caption, guestObj.Caption);
        }

        /// <summary>
        /// These fields are protected and passed as out arguments while loading, so reads write
        /// straight into them.
        /// </summary>
        protected Guid m_Guid;
        public Guid ItemGuid
        {
            get { return m_Guid; }
            set { m_Guid = value; }
        }

        protected DateTime m_LastModificationDate;
        public DateTime LastModificationDate
        {
            get { return m_LastModificationDate; }
            set { m_LastModificationDate = value; }
        }

        protected bool m_ModifiedSinceLastSync;
        public bool ModifiedSinceLastSync
        {
            get { return m_ModifiedSinceLastSync; }
            set { m_ModifiedSinceLastSync = value; }
        }

        protected int m_IconIndex;
        public int IconIndex
        {
            get { return m_IconIndex; }
            set { m_IconIndex = value; }
        }

        /// <summary>
        /// Holds the raw encrypted block read from file when no key was supplied; a keyless save
        /// writes it back verbatim, so the object round-trips without being decrypted.
        /// </summary>
        public byte[] eoContent;

        /// <summary>
        /// Set only at construction; Copy(newWalletType) is the way to get an equivalent object of
        /// another wallet type.
        /// </summary>
        private CWallet.EWalletType m_WalletType;
        public CWallet.EWalletType WalletType
        {
            get { return m_WalletType; }
        }

        public CSyncObject(CWallet.EWalletType lWalletType)
        {
            m_Guid = Guid.NewGuid();

            InitParams(lWalletType);
        }

        public CSyncObject(Guid lGuid, CWallet.EWalletType lWalletType)
        {
            m_Guid = lGuid;

            InitParams(lWalletType);
        }

        /// <summary>
        /// A new object counts as modified since the last sync, is stamped with the current local
        /// time and gets the default card icon; loading overwrites these values from file records.
        /// </summary>
        private void InitParams(CWallet.EWalletType lWalletType)
        {
            m_ModifiedSinceLastSync = true;
            m_LastModificationDate = DateTime.Now;
            IconIndex = (int)EObjectIconIndexes.oiiDEFAULT_CARD_ICON_IDX;
            m_WalletType = lWalletType;
        }

        protected abstract EAppErrors LoadFromFileEx(Stream readingStream, byte[] walletCipherKey, CFileObject.EFileObjectType FileObjectType, int ObjSize, CWallet ownerWallet);
        /// <summary>
        /// Reads a count, then that many records, each a CFileObject header (type and size)
        /// followed by its payload. Base fields are read here, the encrypted block is delegated,
        /// and every other type, botSalt included, goes to the derived LoadFromFileEx. Stops at the
        /// first failing base read and returns its error.
        /// </summary>
        public EAppErrors LoadFromFile(Stream readingStream, byte[] walletCipherKey, int ObjSize, CWallet ownerWallet)
        {
            EAppErrors result = EAppErrors.aeNoError;

            int ChildObjectsCount = 0;
            result = CSWStreamInterface.ReadInt(readingStream, out ChildObjectsCount);
            if (result != EAppErrors.aeNoError) return result;

            // One header object is reused for every record; each LoadFromFile call overwrites its
            // type and size.
            CFileObject loadingObject = new CFileObject();
            for (int i = 0; i < ChildObjectsCount; ++i)
            {
                result = loadingObject.LoadFromFile(readingStream);
                if (result != EAppErrors.aeNoError) return result;

                switch (loadingObject.FileObjectType)
                {
                    case CFileObject.EFileObjectType.botGuid:
                        result = CSWStreamInterface.ReadGuid(readingStream, out m_Guid);
                        if (result != EAppErrors.aeNoError) return result;
                        break;

                    case CFileObject.EFileObjectType.botModificationDate:
                        result = CSWStreamInterface.ReadDateTime(readingStream, out m_LastModificationDate);
                        if (result != EAppErrors.aeNoError) return result;
                        break;

                    case CFileObject.EFileObjectType.botModifiedSinceSync:
                        result = CSWStreamInterface.ReadBool(readingStream, out m_ModifiedSinceLastSync);
                        if (result != EAppErrors.aeNoError) return result;
                        break;

                    case CFileObject.EFileObjectType.botEncryptedBlock:
                        result = LoadFromFileEncryptedObject(readingStream, walletCipherKey, loadingObject.Size);
                        if (result != EAppErrors.aeNoError) return result;
                        break;

                    case CFileObject.EFileObjectType.botSalt:
                    default:
                        LoadFromFileEx(readingStream, walletCipherKey, loadingObject.FileObjectType, loadingObject.Size, ownerWallet);
                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// Block layout: a 16-byte IV in clear, then ObjSize - 16 bytes of ciphertext. Example:
        /// ObjSize 64 gives a 16-byte IV and 48 ciphertext bytes.
        /// </summary>
        protected EAppErrors LoadFromFileEncryptedObject(Stream readingStream, byte[] walletCipherKey, int ObjSize)
        {
            // Without a key the whole block is stored as opaque bytes for
            // SaveToFileEncryptedObject to write back.
            if (walletCipherKey == null)
            {
                return CSWStreamInterface.ReadByteArray(readingStream, out eoContent, ObjSize);
            }

            EAppErrors result;

            byte[] encInitVector;
            result = CSWStreamInterface.ReadByteArray(readingStream, out encInitVector, 16);
            if (result != EAppErrors.aeNoError) return result;

            byte[] encData;
            result = CSWStreamInterface.ReadByteArray(readingStream, out encData, ObjSize - 16);
            if (result != EAppErrors.aeNoError) return result; 
                
            // The ciphertext is copied into its own memory stream and rewound, so decryption
            // starts at its first byte regardless of the outer stream's position.
            MemoryStream encMemStream = new MemoryStream();
            encMemStream.Write(encData, 0, encData.Length);
            encMemStream.Position = 0;

            Rijndael rijndael = Rijndael.Create(); // use Rijndael
            rijndael.Key = walletCipherKey;
            rijndael.IV = encInitVector;
            // Padding is not stripped when decrypting; the record count stops parsing before the
            // PKCS7 padding added on save, so those bytes are never read.
            rijndael.Padding = PaddingMode.None;

            CryptoStream cryptostream = new CryptoStream(encMemStream, rijndael.CreateDecryptor(rijndael.Key, rijndael.IV), CryptoStreamMode.Read);

            // Inside the plaintext the same scheme repeats: a count, then header-plus-payload
            // records.
            int ChildObjectsCount = 0;
            result = CSWStreamInterface.ReadInt(cryptostream, out ChildObjectsCount);
            if (result != EAppErrors.aeNoError) return result;

            CFileObject loadingObject = new CFileObject();
            for (int i = 0; i < ChildObjectsCount; ++i)
            {
                result = loadingObject.LoadFromFile(cryptostream);
                if (result != EAppErrors.aeNoError) return result;
                switch (loadingObject.FileObjectType)
                {
                    case CFileObject.EFileObjectType.botCaption:
                        result = CSWStreamInterface.ReadString(cryptostream, out m_Caption);
                        if (result != EAppErrors.aeNoError) return result;
                        break;

                    case CFileObject.EFileObjectType.botIconIndex:
                        result = CSWStreamInterface.ReadInt(cryptostream, out m_IconIndex);
                        if (result != EAppErrors.aeNoError) return result;
                        break;
                    default:
                        // Derived records, such as a folder's folding state, are handed to the
                        // subclass with their size.
                        result = LoadFromFileEncryptedObjectEx(cryptostream, loadingObject.FileObjectType, loadingObject.Size);
                        break;
                }
            }
            cryptostream.Close();
            encMemStream.Close();

            return EAppErrors.aeNoError;
        }

        protected abstract EAppErrors LoadFromFileEncryptedObjectEx(Stream encryptedReadStream, CFileObject.EFileObjectType FileObjectType, int objSize);

        protected abstract int GetObjectsCount();

        public abstract EAppErrors SaveToFileEx(Stream writingStream, byte[] walletCipherKey);
        /// <summary>
        /// Builds the object in memory as a counted record list: GUID, modification date, sync
        /// flag, encrypted block, then whatever SaveToFileEx adds; GetObjectsCount must cover all
        /// of them. The buffer then goes to DumpMemoryObjectToStream tagged with ObjectType, the
        /// type a parent folder's loader dispatches on.
        /// </summary>
        public EAppErrors SaveToFile(Stream writingStream, byte[] walletCipherKey)
        {
            EAppErrors result = EAppErrors.aeNoError;
            CFileObject savingObject = new CFileObject();

            MemoryStream objectSaveStream = new MemoryStream();

            result = CSWStreamInterface.WriteInt(objectSaveStream, GetObjectsCount());
            if (result != EAppErrors.aeNoError) return result;

            // Guid.ToByteArray returns 16 bytes, matching the declared size.
            result = savingObject.SaveToFile(objectSaveStream, 16, CFileObject.EFileObjectType.botGuid);  //16 is size of Guid
            if (result != EAppErrors.aeNoError) return result;
            result = CSWStreamInterface.WriteByteArray(objectSaveStream, m_Guid.ToByteArray());
            if (result != EAppErrors.aeNoError) return result;

            result = savingObject.SaveToFile(objectSaveStream, 4, CFileObject.EFileObjectType.botModificationDate);
            if (result != EAppErrors.aeNoError) return result;
            result = CSWStreamInterface.WriteDateTime(objectSaveStream, m_LastModificationDate);
            if (result != EAppErrors.aeNoError) return result;

            result = savingObject.SaveToFile(objectSaveStream, 1, CFileObject.EFileObjectType.botModifiedSinceSync);
            if (result != EAppErrors.aeNoError) return result;
            result = CSWStreamInterface.WriteBool(objectSaveStream, m_ModifiedSinceLastSync);
            if (result != EAppErrors.aeNoError) return result;

            // The loader dispatches on each record's type rather than its position, but the count
            // written first must include this block and the derived records.
            result = SaveToFileEncryptedObject(objectSaveStream, walletCipherKey);
            if (result != EAppErrors.aeNoError) return result;

            //save derived class parameters
            result = SaveToFileEx(objectSaveStream, walletCipherKey);
            if (result != EAppErrors.aeNoError) return result;
            
            CSWStreamInterface.DumpMemoryObjectToStream(writingStream, objectSaveStream, ObjectType);

            objectSaveStream.Close();

            return EAppErrors.aeNoError;
        }

        protected abstract int GetObjectsCountEncryptedObject();
        public abstract EAppErrors SaveToFileEncryptedObjectEx(Stream encryptedWriteStream);
        /// <summary>
        /// Writes the botEncryptedBlock record. Without a key it re-emits eoContent, which a
        /// keyless load fills. With a key it writes a fresh IV followed by the Rijndael ciphertext
        /// of a counted list: caption, icon index, then the derived fields.
        /// </summary>
        private EAppErrors SaveToFileEncryptedObject(Stream writingStream, byte[] walletCipherKey)
        {
            EAppErrors result = EAppErrors.aeNoError;
            CFileObject savingObject = new CFileObject();

            if (walletCipherKey == null)
            {
                result = savingObject.SaveToFile(writingStream, eoContent.Length, CFileObject.EFileObjectType.botEncryptedBlock);
                if (result != EAppErrors.aeNoError) return result;
                return CSWStreamInterface.WriteByteArray(writingStream,eoContent);
            }

            MemoryStream objectSaveStream = new MemoryStream();

            // The wallet key replaces the generated one, while the IV getter supplies a random
            // 16-byte IV (default 128-bit block) for each save.
            Rijndael rijndael = Rijndael.Create(); // use Rijndael
            rijndael.Key = walletCipherKey;
            rijndael.Padding = PaddingMode.PKCS7;

            // The IV goes into the buffer before the crypto stream wraps it, so it stays in clear
            // and the loader can read it first.
            result = CSWStreamInterface.WriteByteArray(objectSaveStream, rijndael.IV);
            if (result != EAppErrors.aeNoError) return result;

            CryptoStream cryptoStream = new CryptoStream(objectSaveStream, rijndael.CreateEncryptor(rijndael.Key, rijndael.IV), CryptoStreamMode.Write);

            result = CSWStreamInterface.WriteInt(cryptoStream, GetObjectsCountEncryptedObject());
            if (result != EAppErrors.aeNoError) return result;

            // The declared size is 4 plus the caption's big-endian UTF-16 byte count; for "Bank"
            // that is 4 + 8 = 12. A null caption makes GetByteCount throw ArgumentNullException.
            result = savingObject.SaveToFile(cryptoStream, 4 + System.Text.Encoding.BigEndianUnicode.GetByteCount(this.m_Caption), CFileObject.EFileObjectType.botCaption);
            if (result != EAppErrors.aeNoError) return result;
            result = CSWStreamInterface.WriteString(cryptoStream, this.m_Caption);
            if (result != EAppErrors.aeNoError) return result;

            result = savingObject.SaveToFile(cryptoStream, 4, CFileObject.EFileObjectType.botIconIndex);
            if (result != EAppErrors.aeNoError) return result;
            result = CSWStreamInterface.WriteInt(cryptoStream, this.m_IconIndex);
            if (result != EAppErrors.aeNoError) return result;

            result = SaveToFileEncryptedObjectEx(cryptoStream);
            if (result != EAppErrors.aeNoError) return result;

            // Pads and encrypts the final block; this must run before the buffer is dumped, or the
            // last ciphertext block would be missing.
            cryptoStream.FlushFinalBlock();
            CSWStreamInterface.DumpMemoryObjectToStream(writingStream, objectSaveStream, CFileObject.EFileObjectType.botEncryptedBlock);

            cryptoStream.Close();
            objectSaveStream.Close();

            return EAppErrors.aeNoError;
        }

        /// <summary>
        /// Clones through the factory with a fresh GUID so the copy is a distinct item; Caption and
        /// IconIndex are copied here and the subclass copies the rest in CopyInt.
        /// </summary>
        public CSyncObject Copy()
        {
            CSyncObject copyObject = CSyncObjectFactory.GetFileObject(this.ObjectType, Guid.NewGuid(), this.WalletType);

            return CopyEx(copyObject);
        }
        /// <summary>
        /// Same as Copy, except that the new object gets the given wallet type.
        /// </summary>
        public CSyncObject Copy(CWallet.EWalletType newWalletType)
        {
            CSyncObject copyObject = CSyncObjectFactory.GetFileObject(this.ObjectType, Guid.NewGuid(), newWalletType);

            return CopyEx(copyObject);
        }
        private CSyncObject CopyEx(CSyncObject copyObject)
        {
            copyObject.Caption = Caption;
            copyObject.IconIndex = IconIndex;

            CopyInt(copyObject);
            return copyObject;
        }
        protected abstract void CopyInt(CSyncObject copyObject);
    }
}
