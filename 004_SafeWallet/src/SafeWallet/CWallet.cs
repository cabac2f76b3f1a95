using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;

namespace SafeWallet
{
    /// <summary>
    /// A wallet is the root folder of its file. CDataManager writes the file header; the body
    /// written here is the cipher key record (the wallet cipher key encrypted with the key derived
    /// from the password) followed by the root folder. Without a password nothing is decrypted:
    /// the key record and every encrypted block are kept as read and written back unchanged.
    /// </summary>
    public class CWallet : CFolder
    {
        public enum EWalletType
        {
            wtNormal,
            wtSyncedWallet,
            wtCustomTemplate,
            wtFixedTemplate
        };

        private const int RECENTLY_USED_MAX_CARDS = 10;

        private string m_RootFileName;
        public string RootFileName
        {
            get { return m_RootFileName; }
            set { m_RootFileName = value; }
        }

        private int m_RootFileVersion;
        public int RootFileVersion
        {
            get { return m_RootFileVersion; }
        }

        public Guid RootGUID
        {
            get { return m_Guid; }
        }

        private DateTime m_RootLastSyncDate;
        public DateTime RootLastSyncDate
        {
            get { return m_RootLastSyncDate; }
        }

        private bool m_PswdModifiedSinceLastSync;
        public bool PswdModifiedSinceLastSync
        {
            get { return m_PswdModifiedSinceLastSync; }
            set { m_PswdModifiedSinceLastSync = value; }
        }

        private Guid m_LastActiveItemGUID;
        public Guid LastActiveItemGUID
        {
            get { return m_LastActiveItemGUID; }
            set { m_LastActiveItemGUID = value; }
        }

        private bool m_AutoValidateWalletPswd;
        public bool AutoValidateWalletPswd
        {
            get { return m_AutoValidateWalletPswd; }
        }

        private int m_PswdType;
        public int PswdType
        {
            get { return m_PswdType; }
            set { m_PswdType = value; }
        }

        private bool m_IncludeRecentlyUsedFolder;
        public bool IncludeRecentlyUsedFolder
        {
            get { return m_IncludeRecentlyUsedFolder; }
        }

        //the cipher key record as read, kept when the wallet has no password
        private byte[] m_eoCipherKeyBlock;
        public byte[] eoCipherKeyBlock
        {
            get { return m_eoCipherKeyBlock; }
            set { m_eoCipherKeyBlock = value; }
        }

        private CFolder m_FolderFavorites;
        public CFolder FolderFavorites
        {
            get { return m_FolderFavorites; }
        }

        private CFolder m_FolderRecentlyUsed;

        private CWalletPassword m_WalletPassword;

        public CWallet(string fileName, int fileVersion, Guid rootGuid, DateTime lastSyncDate, bool pswdModifiedSinceLastSync,
            byte[] salt, string password, Guid lastActiveItemGuid, EWalletType type, byte[] pswdSalt)
            : this(fileVersion, rootGuid, lastSyncDate, pswdModifiedSinceLastSync, salt, password, lastActiveItemGuid, type, pswdSalt, true, 0, false)
        {
            m_RootFileName = fileName;
        }

        public CWallet(int fileVersion, Guid rootGuid, DateTime lastSyncDate, bool pswdModified, byte[] salt, string password,
            Guid lastActiveItemGuid, EWalletType type, byte[] pswdSalt, bool autoValidateWalletPswd, int pswdType, bool includeRecentlyUsedFolder)
            : base(rootGuid, type)
        {
            m_RootFileVersion = fileVersion;
            m_RootLastSyncDate = lastSyncDate;
            m_PswdModifiedSinceLastSync = pswdModified;
            m_LastActiveItemGUID = lastActiveItemGuid;
            m_AutoValidateWalletPswd = autoValidateWalletPswd;
            m_PswdType = pswdType;
            m_IncludeRecentlyUsedFolder = includeRecentlyUsedFolder;
            IconIndex = (int)EObjectIconIndexes.oiiWALLET_ICON_IDX;

            m_WalletPassword = new CWalletPassword(salt);
            if (pswdSalt != null)
                m_WalletPassword.SetPswdSalt(pswdSalt);
            else
                m_WalletPassword.SetPswdSalt(password, type == EWalletType.wtCustomTemplate);

            m_RootFileName = CWalletsManager.GetInstance().GetWalletFullPath(this);

            //the favorites and recently used folders are rebuilt on every load and never saved
            if (type == EWalletType.wtNormal)
            {
                m_FolderFavorites = AddSpecialFolder("Favorites", EObjectIconIndexes.oiiFAVORITES_FOLDER, EFolderType.ftFavorites);
                if (includeRecentlyUsedFolder)
                    m_FolderRecentlyUsed = AddSpecialFolder("Recently Used", EObjectIconIndexes.oiiRECENTLEY_USED_FOLDER, EFolderType.ftRecentleyUsed);
            }
        }

        private CFolder AddSpecialFolder(string caption, EObjectIconIndexes iconIndex, EFolderType folderType)
        {
            CFolder folder = AddFolder(caption, (int)iconIndex, Guid.NewGuid());
            folder.FolderType = folderType;
            return folder;
        }

        public byte[] GetSalt()
        {
            return m_WalletPassword.Salt;
        }

        public byte[] GetPswdSalt()
        {
            return m_WalletPassword.PswdSalt;
        }

        /// <summary>
        /// Derives the key of a new password; the cipher key of the folders and cards stays.
        /// </summary>
        public byte[] SetPswdSalt(string newPassword)
        {
            return m_WalletPassword.SetPswdSalt(newPassword, WalletType == EWalletType.wtCustomTemplate);
        }

        /// <summary>
        /// Puts the card first in the recently used folder, which keeps the last
        /// RECENTLY_USED_MAX_CARDS cards.
        /// </summary>
        public void UpdateRecentlyUsedFolder(CCard card)
        {
            if (m_FolderRecentlyUsed == null)
                return;

            m_FolderRecentlyUsed.ChildObjects.Remove(card);
            m_FolderRecentlyUsed.ChildObjects.Insert(0, card);
            if (m_FolderRecentlyUsed.ChildObjects.Count > RECENTLY_USED_MAX_CARDS)
                m_FolderRecentlyUsed.ChildObjects.RemoveAt(RECENTLY_USED_MAX_CARDS);
        }

        public EAppErrors LoadFromFile(Stream readStream, bool stringVerification)
        {
            CFileObject loadingObject = new CFileObject();
            EAppErrors result = loadingObject.LoadFromFile(readStream);
            if (result != EAppErrors.aeNoError) return result;
            if (loadingObject.FileObjectType != CFileObject.EFileObjectType.botCipherKey)
                return EAppErrors.aeLOAD_WALLET_INVALID_FILE_FORMAT;

            result = CSWStreamInterface.ReadByteArray(readStream, out m_eoCipherKeyBlock, loadingObject.Size);
            if (result != EAppErrors.aeNoError) return result;

            byte[] cipherKey = null;
            if (m_WalletPassword.PswdSalt != null)
            {
                cipherKey = DecryptCipherKey(m_eoCipherKeyBlock, m_WalletPassword.PswdSalt);
                if (cipherKey == null)
                    return EAppErrors.aeLOAD_WALLET_INVALID_PASSWORD;
            }
            m_WalletPassword.CipherKey = cipherKey;

            result = loadingObject.LoadFromFile(readStream);
            if (result != EAppErrors.aeNoError) return result;
            if (loadingObject.FileObjectType != CFileObject.EFileObjectType.botFolder)
                return EAppErrors.aeLOAD_WALLET_INVALID_FILE_FORMAT;

            return LoadFromFile(readStream, cipherKey, loadingObject.Size, this);
        }

        public EAppErrors SaveToFile(Stream writeStream)
        {
            byte[] cipherKey = m_WalletPassword.CipherKey;
            if (cipherKey != null)
                m_eoCipherKeyBlock = EncryptCipherKey(cipherKey, m_WalletPassword.PswdSalt);

            CFileObject savingObject = new CFileObject();
            EAppErrors result = savingObject.SaveToFile(writeStream, m_eoCipherKeyBlock.Length, CFileObject.EFileObjectType.botCipherKey);
            if (result != EAppErrors.aeNoError) return result;
            result = CSWStreamInterface.WriteByteArray(writeStream, m_eoCipherKeyBlock);
            if (result != EAppErrors.aeNoError) return result;

            return SaveToFile(writeStream, cipherKey);
        }

        public override EAppErrors SaveToFileEx(Stream writingStream, byte[] walletCipherKey)
        {
            List<CSyncObject> childObjects = new List<CSyncObject>(ChildObjects);
            ChildObjects.Remove(m_FolderFavorites);
            ChildObjects.Remove(m_FolderRecentlyUsed);
            try
            {
                return base.SaveToFileEx(writingStream, walletCipherKey);
            }
            finally
            {
                ChildObjects.Clear();
                ChildObjects.AddRange(childObjects);
            }
        }

        //the record is the init vector followed by the cipher key encrypted with the password key
        private static byte[] EncryptCipherKey(byte[] cipherKey, byte[] pswdKey)
        {
            Rijndael rijndael = Rijndael.Create();
            rijndael.Key = pswdKey;
            rijndael.Padding = PaddingMode.PKCS7;

            MemoryStream keyStream = new MemoryStream();
            keyStream.Write(rijndael.IV, 0, rijndael.IV.Length);
            CryptoStream cryptoStream = new CryptoStream(keyStream, rijndael.CreateEncryptor(rijndael.Key, rijndael.IV), CryptoStreamMode.Write);
            cryptoStream.Write(cipherKey, 0, cipherKey.Length);
            cryptoStream.FlushFinalBlock();
            byte[] keyBlock = keyStream.ToArray();
            cryptoStream.Close();

            return keyBlock;
        }

        //returns null when the password key does not open the record
        private static byte[] DecryptCipherKey(byte[] keyBlock, byte[] pswdKey)
        {
            if (keyBlock.Length <= 16)
                return null;

            Rijndael rijndael = Rijndael.Create();
            rijndael.Key = pswdKey;
            rijndael.Padding = PaddingMode.PKCS7;
            byte[] initVector = new byte[16];
            Array.Copy(keyBlock, initVector, 16);

            try
            {
                byte[] cipherKey = rijndael.CreateDecryptor(rijndael.Key, initVector).TransformFinalBlock(keyBlock, 16, keyBlock.Length - 16);
                return cipherKey.Length == 32 ? cipherKey : null;
            }
            catch (CryptographicException)
            {
                return null;
            }
        }
    }
}
