using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using System.Security.Cryptography;


namespace SafeWallet
{
    /// <summary>
    /// This is our base sync class. All fundamental Sync object share the same structure for
    /// file storage encoding/decoding, this class abstracts that so derived classes need not
    /// take that into consideration, they need only worry about the actual information their
    /// class supports.
    /// Each CSyncObject has its cipher key and IV for AES encryption (each object has encrypted header and content).
    /// In order to decrypt the content (when asked to) of one CSyncObject the Parent object will give its cipher
    /// key or null if none exists and thus no encryption will be used.
    /// Every CSyncObject has its unique GUID and timestamp of last_modification.
    /// Each CSyncObject has an index to its icon in the Icon List available
    /// </summary>
    public abstract class CSyncObject : CBaseObject , IComparable<CSyncObject>
    {
        #region Protected Variables
        protected Guid m_Guid;

        protected DateTime m_LastModificationDate;

        protected bool m_ModifiedSinceLastSync;

        protected int m_IconIndex;
        #endregion

        public byte[] eoContent; // this is used just to hold outdate *_EncryptedObject blocks after conversion to v2

        private CWallet.EWalletType m_WalletType;
        public CWallet.EWalletType WalletType { get { return m_WalletType; } }

        public int CompareTo(CSyncObject guestObj)
        {
            if (guestObj is CFolder && this is CCard) return 1;
            if (guestObj is CCard && this is CFolder) return -1;
            if (guestObj is CFolder && this is CFolder)
            {
                if (((CFolder)guestObj).FolderType == CFolder.EFolderType.ftFavorites) return 1;
                if (((CFolder)this).FolderType == CFolder.EFolderType.ftFavorites) return -1;
            }
            return String.Compare(this.Caption, guestObj.Caption);
        }

        #region Public Getters and Setters
        public Guid ItemGuid
        {
            get { return m_Guid; }
            set { m_Guid = value; }
        }

        public DateTime LastModificationDate
        {
            get { return m_LastModificationDate; }
            set { m_LastModificationDate = value; }
        }

        public bool ModifiedSinceLastSync
        {
            get { return m_ModifiedSinceLastSync; }
            set { m_ModifiedSinceLastSync = value; }
        }

        public int IconIndex
        {
            get { return m_IconIndex; }
            set { m_IconIndex = value; }
        }
        #endregion

        #region Constructors
        public CSyncObject(CWallet.EWalletType lWalletType)
        {
            m_Guid = Guid.NewGuid();
            InitParams(lWalletType);
        }

        /// <summary>
        /// When/if needed to build a CSyncObject with an a certain GUID
        /// </summary>
        public CSyncObject(Guid lGuid, CWallet.EWalletType lWalletType)
        {
            m_Guid = lGuid;
            InitParams(lWalletType);
        }
        #endregion

        #region File Methods
        #region Loading stuff
        /// <summary>
        /// CFileObjects hold their ending position after saving themselves into a file. This allows us
        /// to quickly read the object list at CSyncObject load time by loading the CFileObject header
        /// then delegating the deserialization of that chunk of data coming next to the designated 
        /// worker and continuing on the next object of the parent file list.
        /// This should be very efficient as it relies mainly on File Seeking operations instead of loading
        /// data locally, saving memory resources and computing power
        /// </summary>
        /// <param name="readingStream">The opened file stream</param>
        /// <param name="walletCipherKey">Used to decrypt encrypted objects</param>
        /// <returns>Returns a non negative error code if something went wrong.</returns>
        public EAppErrors LoadFromFile(Stream readingStream, byte[] walletCipherKey, int ObjSize, CWallet ownerWallet)
        {
            EAppErrors err = EAppErrors.aeNoError;
            
            // first read the number of file objects to deserialize
            int objectCount = 0;
            CSWStreamInterface.ReadInt(readingStream, out objectCount);
            if (err != EAppErrors.aeNoError) return err;

            // deserialize and delegate work
            CFileObject fo = new CFileObject();
            for (int i = 0; i < objectCount; i++)
            {
                err = fo.LoadFromFile(readingStream);
                if (err != EAppErrors.aeNoError) return err;

                switch (fo.FileObjectType)
                {
                    case CFileObject.EFileObjectType.botGuid:
                        err = CSWStreamInterface.ReadGuid(readingStream, out m_Guid);
                        if (err != EAppErrors.aeNoError) return err;
                        break;
                    case CFileObject.EFileObjectType.botModificationDate:
                        err = CSWStreamInterface.ReadDateTime(readingStream, out m_LastModificationDate);
                        if (err != EAppErrors.aeNoError) return err;
                        break;
                    case CFileObject.EFileObjectType.botModifiedSinceSync:
                        err = CSWStreamInterface.ReadBool(readingStream, out m_ModifiedSinceLastSync);
                        if (err != EAppErrors.aeNoError) return err;
                        break;
                    case CFileObject.EFileObjectType.botEncryptedBlock:
                        err = LoadFromFileEncryptedObject(readingStream, walletCipherKey, fo.Size);
                        if (err != EAppErrors.aeNoError) return err;
                        break;
                    case CFileObject.EFileObjectType.botSalt:
                    default:
                        this.LoadFromFileEx(readingStream, walletCipherKey, fo.FileObjectType, fo.Size, ownerWallet);
                        break;
                }
            }

            return err;
        }

        /// <summary>
        /// Another special method for encrypted objects 'cause we don't know if we will have a
        /// valid cihper key val, this needs to be null towards older versions of the Wallet file
        /// format which do not have any encryption implemented. Created for better readability 
        /// at the object deserialization procedures
        /// </summary>
        protected EAppErrors LoadFromFileEncryptedObject(Stream readingStream, byte[] walletCipherKey, int ObjSize)
        {
            if (walletCipherKey == null)
            {
                return CSWStreamInterface.ReadByteArray(readingStream, out eoContent, ObjSize);
            }
            else
            {
                EAppErrors err;
                byte[] IV;
                err = CSWStreamInterface.ReadByteArray(readingStream, out IV, 16); //IV is 16 bytes
                if (err != EAppErrors.aeNoError) return err;
                
                byte[] inputBuffer;
                err = CSWStreamInterface.ReadByteArray(readingStream, out inputBuffer, ObjSize-16);
                if (err != EAppErrors.aeNoError) return err;
                MemoryStream decodeStream = new MemoryStream();
                decodeStream.Write(inputBuffer, 0, inputBuffer.Length);
                decodeStream.Position = 0;
                
                //AES encryption
                Rijndael rDael = Rijndael.Create();
                rDael.Key = walletCipherKey;
                rDael.IV = IV;
                rDael.Padding = PaddingMode.None;
                CryptoStream cStream = new CryptoStream(decodeStream, rDael.CreateDecryptor(rDael.Key, rDael.IV), CryptoStreamMode.Read);
                
                int objectCount = 0;
                err = CSWStreamInterface.ReadInt(cStream, out objectCount);
                if (err != EAppErrors.aeNoError) return err;

                // deserialize and delegate work
                CFileObject fo = new CFileObject();
                for (int i = 0; i < objectCount; i++)
                {
                    err = fo.LoadFromFile(cStream);
                    if (err != EAppErrors.aeNoError) return err;

                    switch (fo.FileObjectType)
                    {
                        case CFileObject.EFileObjectType.botCaption:
                            err = CSWStreamInterface.ReadString(cStream, out m_Caption);
                            if (err != EAppErrors.aeNoError) return err;
                            break;
                        case CFileObject.EFileObjectType.botIconIndex:
                            err = CSWStreamInterface.ReadInt(cStream, out m_IconIndex);
                            if (err != EAppErrors.aeNoError) return err;
                            break;
                        default:
                            err = this.LoadFromFileEncryptedObjectEx(cStream, fo.FileObjectType, fo.Size);
                            break;
                    }
                }

                cStream.Close();
                decodeStream.Close();
            }

            return EAppErrors.aeNoError;
        }
        #endregion
        #region Save Operations
        /// <summary>
        /// Serializes the CSyncObject internal data in order to save it in the appropriated format
        /// for easy retrieval.
        /// </summary>
        /// <param name="writingStream">The already opened for writing file handle</param>
        /// <param name="walletCipherKey">Used to encrypt encrypted objects</param>
        public EAppErrors SaveToFile(Stream writingStream, byte[] walletCipherKey)
        {
            EAppErrors err = EAppErrors.aeNoError;
            CFileObject fo = new CFileObject();
            MemoryStream memoryStr = new MemoryStream();
            
            // first save the count of file objects in this CSyncObject
            err = CSWStreamInterface.WriteInt(memoryStr, this.GetObjectsCount());
            if (err != EAppErrors.aeNoError) return err;

            // then save up the data
            err = fo.SaveToFile(memoryStr, 16, CFileObject.EFileObjectType.botGuid);
            if (err != EAppErrors.aeNoError) return err;
            err = CSWStreamInterface.WriteByteArray(memoryStr, m_Guid.ToByteArray());
            if (err != EAppErrors.aeNoError) return err;
            
            err = fo.SaveToFile(memoryStr, 4, CFileObject.EFileObjectType.botModificationDate);
            if (err != EAppErrors.aeNoError) return err;
            err = CSWStreamInterface.WriteDateTime(memoryStr, m_LastModificationDate);
            if (err != EAppErrors.aeNoError) return err;
            
            err = fo.SaveToFile(memoryStr, 1, CFileObject.EFileObjectType.botModifiedSinceSync);
            if (err != EAppErrors.aeNoError) return err;
            err = CSWStreamInterface.WriteBool(memoryStr, m_ModifiedSinceLastSync);
            if (err != EAppErrors.aeNoError) return err;
            
            err = this.SaveToFileEncryptedObject(memoryStr, walletCipherKey);
            if (err != EAppErrors.aeNoError) return err;
            
            err = this.SaveToFileEx(memoryStr, walletCipherKey);
            if (err != EAppErrors.aeNoError) return err;

            // and finally dump everything to the file.
            CSWStreamInterface.DumpMemoryObjectToStream(writingStream, memoryStr, this.ObjectType);
            memoryStr.Close();
            return EAppErrors.aeNoError;
        }

        /// <summary>
        /// A special save procedure to encrypt objects (in our case SyncObjects).
        /// Only common information to all SyncObjects are to be serialized by this function
        /// so it can be over-ridden without the need to rewrite common code.
        /// </summary>
        /// <param name="walletCipherKey">null if saving a public file or file with no encryption</param>
        private EAppErrors SaveToFileEncryptedObject(Stream writingStream, byte[] walletCipherKey)
        {
            EAppErrors err = EAppErrors.aeNoError;
            CFileObject fo = new CFileObject();

            if (walletCipherKey == null)
            {
                //if no encryption is to be used then simply write the object
                err = fo.SaveToFile(writingStream, this.eoContent.Length, CFileObject.EFileObjectType.botEncryptedBlock);
                if (err != EAppErrors.aeNoError) return err;
                return CSWStreamInterface.WriteByteArray(writingStream, this.eoContent);
            }
            else
            {
                MemoryStream pot = new MemoryStream();
                
                //AES encryption
                Rijndael rDael = Rijndael.Create();
                rDael.Key = walletCipherKey;
                rDael.Padding = PaddingMode.PKCS7;
                
                // first, write IV to memory stream in plaintext
                err = CSWStreamInterface.WriteByteArray(pot, rDael.IV);
                if (err != EAppErrors.aeNoError) return err;
                
                // then layer on encryption to continue writing the cipherblock into the pot
                CryptoStream oven = new CryptoStream(pot, rDael.CreateEncryptor(rDael.Key, rDael.IV), CryptoStreamMode.Write);
                
                // first write out the number of objects encoded in this encrypted block to streams
                err = CSWStreamInterface.WriteInt(oven, this.GetObjectsCountEncryptedObject());
                if (err != EAppErrors.aeNoError) return err;

                // then save up the data
                err = fo.SaveToFile(oven, 4 + System.Text.Encoding.BigEndianUnicode.GetByteCount(m_Caption), CFileObject.EFileObjectType.botCaption);
                if (err != EAppErrors.aeNoError) return err;
                err = CSWStreamInterface.WriteString(oven, m_Caption);
                if (err != EAppErrors.aeNoError) return err;

                err = fo.SaveToFile(oven, 4, CFileObject.EFileObjectType.botIconIndex);
                if (err != EAppErrors.aeNoError) return err;
                err = CSWStreamInterface.WriteInt(oven, m_IconIndex);
                if (err != EAppErrors.aeNoError) return err;
                
                err = this.SaveToFileEncryptedObjectEx(oven);
                if (err != EAppErrors.aeNoError) return err;

                // burn all excess data
                oven.FlushFinalBlock();
                // and finally dump everything to the file.
                CSWStreamInterface.DumpMemoryObjectToStream(writingStream, pot, CFileObject.EFileObjectType.botEncryptedBlock);
                oven.Close();
                pot.Close();
            }

            return EAppErrors.aeNoError;
        }
        #endregion

        public CSyncObject Copy()
        {
            CSyncObject copyObject = CSyncObjectFactory.GetFileObject(this.ObjectType, Guid.NewGuid(), this.WalletType);
            return this.CopyEx(copyObject);
        }

        public CSyncObject Copy(CWallet.EWalletType newWalletType)
        {
            CSyncObject copyObject = CSyncObjectFactory.GetFileObject(this.ObjectType, Guid.NewGuid(), newWalletType);
            return this.CopyEx(copyObject);
        }

        private CSyncObject CopyEx(CSyncObject copyObject)
        {
            copyObject.Caption = this.Caption;
            copyObject.IconIndex = this.IconIndex;
            
            CopyInt(copyObject);

            return copyObject;
        }
        #endregion

        #region Private Functions
        private void InitParams(CWallet.EWalletType lWalletType)
        {
            m_ModifiedSinceLastSync = true;
            m_LastModificationDate = DateTime.Now;
            IconIndex = 81;
            m_WalletType = lWalletType;
        }
        #endregion

        #region Funcs which are to be over-ridden in deriving classes
        protected abstract EAppErrors LoadFromFileEx(Stream readingStream, byte[] walletCipherKey, CFileObject.EFileObjectType FileObjectType, int ObjSize, CWallet ownerWallet);
        protected abstract EAppErrors LoadFromFileEncryptedObjectEx(Stream encryptedReadStream, CFileObject.EFileObjectType FileObjectType, int objSize);
        protected abstract int GetObjectsCount();
        public abstract EAppErrors SaveToFileEx(Stream writingStream, byte[] walletCipherKey);
        protected abstract int GetObjectsCountEncryptedObject();
        public abstract EAppErrors SaveToFileEncryptedObjectEx(Stream encryptedWriteStream);
        protected abstract void CopyInt(CSyncObject copyObject);
        #endregion
    }
}
