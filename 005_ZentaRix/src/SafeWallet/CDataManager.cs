/*
 * Reads and writes wallet files and tracks which wallets are open. Loading runs from
 * LoadWalletFromFile or LoadWalletStructureFromMemory into LoadWalletFromStreamEx. That method
 * calls ReadWalletFileHeaders to parse a versioned header of typed, sized objects, then lets
 * CWallet.LoadFromFile read the rest from the same stream position. Saving mirrors this:
 * SaveWalletFileHeaders writes the header, then CWallet.SaveToFile follows in the same stream,
 * which is either a locked file or a caller's memory stream. Open wallets live in m_wallets on the
 * one shared instance, and the recent-file list is kept in four CSettings slots.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Collections;
using System.IO;
using System.Security.Cryptography;

namespace SafeWallet
{
    /// <summary>
    /// Singleton class that serves as Data Mannager layer between physical file and the application.
    /// </summary>
    public class CDataManager
    {
        /// <summary>
        /// Created on the first GetDataManager call and reused after that.
        /// </summary>
        private static CDataManager m_Instance = null;

        #region consts
        private const int RIJNDAEL_KEY_SIZE = 32;
        /// <summary>
        /// Also serves as the 16-byte length of the GUID objects and of the salt object in the
        /// header.
        /// </summary>
        private const int RIJNDAEL_IV_SIZE = 16;
        #endregion

        #region members
        /// <summary>
        /// Key is the wallet object and value is its GUID in "N" format (32 hex digits, no dashes).
        /// SortedList orders keys with the default comparer for CWallet, and Add throws if an equal
        /// key is already present.
        /// </summary>
        public SortedList<CWallet, string> m_wallets = new SortedList<CWallet, string>();
        #endregion

        #region constructor

        /// <summary>
        /// Private so that instances come only from GetDataManager.
        /// </summary>
        private CDataManager()
        {

        }

        #endregion

        #region static methods
        /// <summary>
        /// Lazily creates the instance on the first call and returns that same object on every
        /// later call.
        /// </summary>
        public static CDataManager GetDataManager()
        {
            if (m_Instance == null)
            {
                m_Instance = new CDataManager();
            }
            return m_Instance;
        }
        #endregion

        #region properties
        /// <summary>
        /// ReadWalletFileHeaders rejects any file whose first int differs from this value, and the
        /// save methods write the wallet's RootFileVersion in that position.
        /// </summary>
        public static int CURRENT_WALLET_FILE_VERSION
        {
            get
            {
                return 1;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Loads a wallet from a file.
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="userPassword"></param>
        /// <param name="resultWallet"></param>
        /// <param name="stringVerification">Indicates whether to check the string verification</param>        
        /// <returns></returns>
        public EAppErrors LoadWalletFromFile(string fileName, string userPassword, bool StoreInWalletList, bool stringVerification, out CWallet resultWallet, CWallet.EWalletType walletType, byte[] pswdSalt)
        {
            EAppErrors resultCode = EAppErrors.aeNoError;
            resultWallet = null;
            CWallet newWallet = null;
            FileStream rdr = null;
            try
            {
                // Read-only access; a missing file or denied access throws here and is reported as
                // an invalid file format by the catch below.
                rdr = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                // The file name is passed through so the new CWallet knows its own path for later
                // saves.
                resultCode = LoadWalletFromStreamEx(rdr, userPassword, fileName, out newWallet, stringVerification, walletType, pswdSalt);
                rdr.Close();
            }
            catch (Exception ex)
            {
                // rdr is null when the constructor itself threw, so there is nothing to close in
                // that case.
                if (rdr != null)
                {
                    rdr.Close();
                }
                System.Console.WriteLine("LoadWalletFromFile::exception {0}", ex.Message);
                return EAppErrors.aeLOAD_WALLET_INVALID_FILE_FORMAT;
            }

            // A non-success code from the stream loader returns before the wallet is registered or
            // handed out, so resultWallet stays null.
            if (resultCode != EAppErrors.aeNoError)
            {
                return resultCode;
            }

            // if we succeeded to open/load the wallet - add it to the list of 'currently loaded wallets'
            if (newWallet != null)
            {
                if (StoreInWalletList)
                {
                    // This Add sits outside the try, so a duplicate key here throws to the caller
                    // instead of becoming an error code.
                    m_wallets.Add(newWallet, newWallet.RootGUID.ToString("N"));
                }
                resultWallet = newWallet;
            }

            return resultCode;
        }

        /// <summary>
        /// Loads a wallet structure from a memory stream - without encryption.
        /// </summary>
        /// <param name="memoryStream"></param>
        /// <param name="resultWallet"></param>
        /// <param name="walletType"></param>
        /// <returns></returns>
        public EAppErrors LoadWalletStructureFromMemory(MemoryStream memoryStream, out CWallet resultWallet, CWallet.EWalletType walletType)
        {
            // Unlike LoadWalletFromFile, this path never adds the wallet to m_wallets.
            EAppErrors resultCode = EAppErrors.aeNoError;
            resultWallet = null;
            CWallet newWallet = null;
            try
            {
                // Passes no password, file name or salt and turns string verification off, so the
                // wallet is built only from the structure in the stream. Reading starts at the
                // stream's current Position.
                resultCode = LoadWalletFromStreamEx(memoryStream, null, null, out newWallet, false, walletType, null);
            }
            catch (Exception ex)
            {
                System.Console.WriteLine("LoadWalletFromFile::exception {0}", ex.Message);
                return EAppErrors.aeLOAD_WALLET_INVALID_FILE_FORMAT;
            }

            if (resultCode != EAppErrors.aeNoError)
            {
                return resultCode;
            }

            // if we succeeded to load the wallet - return it
            if (newWallet != null)
            {
                resultWallet = newWallet;
            }

            return resultCode;
        }

        /// <summary>
        /// Load a wallet from any stream.
        /// </summary>
        /// <param name="readStream"></param>
        /// <param name="Password"></param>
        /// <param name="fileName"></param>
        /// <param name="Wallet"></param>
        /// <param name="stringVerification">Indicates whether to check the string verification</param>
        /// <returns></returns>
        public EAppErrors LoadWalletFromStreamEx(Stream readStream, string Password, string fileName, out CWallet Wallet, bool stringVerification, CWallet.EWalletType walletType, byte[] pswdSalt)
        {
            EAppErrors eRetVal = EAppErrors.aeNoError;
            // Wallet is assigned before its body is read, so it can be non-null even when an error
            // code is returned; callers must check the code first.
            Wallet = null;
            try
            {
                int FileVersion = 0;
                Guid GUID;
                // Placeholder only; ReadWalletFileHeaders assigns every out parameter before
                // returning.
                DateTime LastSyncDate = CAppConvertor.EpochTimeToDateTime(int.MinValue);
                string Caption;
                byte[] walletSalt;
                bool PswdModifiedSinceLastSync;
                Guid LastActiveItemGUID;

                eRetVal = ReadWalletFileHeaders(readStream, out FileVersion, out GUID, out LastSyncDate, out Caption,
                    out PswdModifiedSinceLastSync, out walletSalt, out LastActiveItemGUID);
                // Every header failure, including aeFILE_VERSION_IS_NOT_SUPPORTED, is reported to
                // the caller as an invalid file format.
                if (eRetVal != EAppErrors.aeNoError)
                {
                    return EAppErrors.aeLOAD_WALLET_INVALID_FILE_FORMAT;
                }
                try
                {
                    // The header values together with the caller's password, type and salt go into
                    // the constructor, and the caption is set afterwards.
                    Wallet = new CWallet(fileName, FileVersion, GUID, LastSyncDate,
                        PswdModifiedSinceLastSync, walletSalt, Password, LastActiveItemGUID, walletType, pswdSalt);
                    Wallet.Caption = Caption;
                    // The stream is now positioned just past the header objects, which is where
                    // the wallet body begins.
                    eRetVal = Wallet.LoadFromFile(readStream, stringVerification);
                }
                finally
                {
                    System.Console.WriteLine("LoadWalletFromStreamEx::Reached finally handling");
                }
            }
            catch (System.IndexOutOfRangeException iex)
            {
                // this might be a sign that the file isn't of the right format: this might be, for example,
                // when we try to load an individual item file.
                System.Console.WriteLine("LoadWalletFromStreamEx::IndexOutOfRangeException exception: {0}", iex.Message);
                // All exception types except UnauthorizedAccessException map to invalid format, so
                // callers can tell only access failures apart.
                return EAppErrors.aeLOAD_WALLET_INVALID_FILE_FORMAT;
            }
            catch (CryptographicException cex)
            {
                System.Console.WriteLine("LoadWalletFromStreamEx::CryptographicException exception: {0}", cex.Message);
                return EAppErrors.aeLOAD_WALLET_INVALID_FILE_FORMAT;
            }
            catch (UnauthorizedAccessException uaex)
            {
                System.Console.WriteLine("LoadWalletFromStreamEx::UnauthorizedAccessException exception: {0}", uaex.Message);
                return EAppErrors.aeLOAD_WALLET_UNAUTHORIZED_ACCESS;
            }
            catch (System.Exception ex)
            {
                System.Console.WriteLine("LoadWalletFromStreamEx::exception: {0}", ex.Message);
                return EAppErrors.aeLOAD_WALLET_INVALID_FILE_FORMAT;
            }

            return eRetVal;
        }

        /// <summary>
        /// Reads the headers of a wallet file.
        /// </summary>
        /// <param name="readStream"></param>
        /// <param name="FileVersion"></param>
        /// <param name="GUID"></param>
        /// <param name="LastSyncDate"></param>
        /// <param name="Caption"></param>
        /// <param name="PswdModifiedSinceLastSync"></param>
        /// <param name="walletSalt"></param>
        /// <param name="LastActiveItemGUID"></param>
        /// <returns></returns>
        private EAppErrors ReadWalletFileHeaders(Stream readStream, out int FileVersion, out Guid GUID, out DateTime LastSyncDate,
            out string Caption, out bool PswdModifiedSinceLastSync, out byte[] walletSalt, out Guid LastActiveItemGUID)
        {
            // Every out parameter gets a default first so that each early return leaves them
            // assigned.
            EAppErrors eRetVal = EAppErrors.aeNoError;
            FileVersion = 0;
            // A fresh GUID is only a default; if no GUID object is found, the mandatory check
            // below rejects the file.
            GUID = Guid.NewGuid();
            walletSalt = null;
            LastSyncDate = DateTime.MinValue;
            Caption = "";
            PswdModifiedSinceLastSync = false;
            LastActiveItemGUID = Guid.Empty;

            // Header layout: version int, object count int, then that many objects, each a
            // CFileObject type/size record followed by its payload.
            eRetVal = CSWStreamInterface.ReadInt(readStream, out FileVersion);
            if (eRetVal != EAppErrors.aeNoError)
            {
                return eRetVal;
            }
            if (FileVersion != CDataManager.CURRENT_WALLET_FILE_VERSION)
            {
                return EAppErrors.aeFILE_VERSION_IS_NOT_SUPPORTED;
            }

            int FileObjectCount = 0;
            // A count of zero or less skips the loop and leaves every flag false, so the header is
            // rejected as invalid.
            eRetVal = CSWStreamInterface.ReadInt(readStream, out FileObjectCount);
            if (eRetVal != EAppErrors.aeNoError)
            {
                return eRetVal;
            }

            // since we need to read the length of the file objects (in order
            // to preserve compatibility with current and future versions)
            // I'm using the following helper object 
            CFileObject tmpFileObject = new CFileObject();

            // the rest of the file should be comprised of GUIDefs of different types:
            bool bFoundFilePartGuid = false;
            bool bFoundModificationDate = false;
            bool bFoundWalletTitle = false;
            bool bFoundSalt = false;
            bool bFoundPswdModifiedSinceLastSync = false;

            // If an object type appears more than once, the later value overwrites the earlier
            // one.
            for (int i = 0; i < FileObjectCount; i++)
            {
                // Reads only the type/size record; each case below then reads its own payload, so
                // known objects advance by what their reader consumes rather than by Size.
                eRetVal = tmpFileObject.LoadFromFile(readStream);
                if (eRetVal != EAppErrors.aeNoError)
                {
                    return eRetVal;
                }

                // Five of the object types are mandatory and tracked by flags;
                // botLastActiveItemGuid is optional and stays Guid.Empty when absent.
                switch (tmpFileObject.FileObjectType)
                {
                    case CFileObject.EFileObjectType.botGuid:
                        eRetVal = CSWStreamInterface.ReadGuid(readStream, out GUID);
                        if (eRetVal != EAppErrors.aeNoError)
                        {
                            return eRetVal;
                        }
                        else bFoundFilePartGuid = true;
                        break;
                    case CFileObject.EFileObjectType.botSalt:
                        // Reads the salt with the RIJNDAEL_IV_SIZE length, the same size
                        // SaveWalletFileHeaders records for this object.
                        eRetVal = CSWStreamInterface.ReadByteArray(readStream, out walletSalt, RIJNDAEL_IV_SIZE);
                        if (eRetVal != EAppErrors.aeNoError)
                        {
                            return eRetVal;
                        }
                        else bFoundSalt = true;
                        break;
                    case CFileObject.EFileObjectType.botModificationDate:
                        eRetVal = CSWStreamInterface.ReadDateTime(readStream, out LastSyncDate);
                        if (eRetVal != EAppErrors.aeNoError)
                        {
                            return eRetVal;
                        }
                        else bFoundModificationDate = true;
                        break;
                    case CFileObject.EFileObjectType.botCaption:
                        eRetVal = CSWStreamInterface.ReadString(readStream, out Caption);
                        if (eRetVal != EAppErrors.aeNoError)
                        {
                            return eRetVal;
                        }
                        else bFoundWalletTitle = true;
                        break;
                    case CFileObject.EFileObjectType.botPswdModifiedSinceLastSync:
                        eRetVal = CSWStreamInterface.ReadBool(readStream, out PswdModifiedSinceLastSync);
                        if (eRetVal != EAppErrors.aeNoError)
                        {
                            return eRetVal;
                        }
                        else bFoundPswdModifiedSinceLastSync = true;
                        break;
                    case CFileObject.EFileObjectType.botLastActiveItemGuid:
                        eRetVal = CSWStreamInterface.ReadGuid(readStream, out LastActiveItemGUID);
                        if (eRetVal != EAppErrors.aeNoError)
                        {
                            return eRetVal;
                        }
                        break;
                    // Unknown types are skipped by their recorded Size so the remaining objects
                    // still line up. This needs a seekable stream.
                    default:
                        // just advance the stream in case we don't know this structure:
                        readStream.Position += tmpFileObject.Size;
                        break;
                }
            }

            // Example: the six objects written by SaveWalletFileHeaders set all five flags, while
            // a header without a caption object fails here.
            if (!bFoundFilePartGuid || !bFoundModificationDate || !bFoundWalletTitle || !bFoundSalt || !bFoundPswdModifiedSinceLastSync)
            {
                // the file didn't contain all the mandatory information:
                return EAppErrors.aeLOAD_WALLET_INVALID_FILE_FORMAT;
            }

            return EAppErrors.aeNoError;
        }

        /// <summary>
        /// Saves the headers of a wallet file.
        /// </summary>
        /// <param name="writeStream"></param>
        /// <param name="FileVersion"></param>
        /// <param name="walletGuid"></param>
        /// <param name="LastSyncDate"></param>
        /// <param name="walletCaption"></param>
        /// <param name="PswdModifiedSinceLastSync"></param>
        /// <param name="walletSalt"></param>
        /// <param name="LastActiveItemGUID"></param>
        /// <returns></returns>
        public EAppErrors SaveWalletFileHeaders(Stream writeStream, int FileVersion, Guid walletGuid, DateTime LastSyncDate,
            string WalletCaption, bool PswdModifiedSinceLastSync, byte[] walletSalt, Guid LastActiveItemGUID)
        {
            // Objects are written in a fixed order, each as a type/size record followed by its
            // payload, matching what ReadWalletFileHeaders parses in any order.
            EAppErrors eRetVal = EAppErrors.aeNoError;

            // helper object to save the 'dummy' file objects:
            CFileObject tmpFileObject = new CFileObject();

            // Any failed write returns at once, leaving a partial header in the stream.
            eRetVal = CSWStreamInterface.WriteInt(writeStream, FileVersion);
            if (eRetVal != EAppErrors.aeNoError)
            {
                return eRetVal;
            }

            // Object count; it must equal the six SaveToFile calls below, so adding or removing an
            // object means changing this number too.
            eRetVal = CSWStreamInterface.WriteInt(writeStream, 6);
            if (eRetVal != EAppErrors.aeNoError)
            {
                return eRetVal;
            }

            // Guid.ToByteArray yields 16 bytes, which matches the RIJNDAEL_IV_SIZE size recorded
            // here.
            eRetVal = tmpFileObject.SaveToFile(writeStream, RIJNDAEL_IV_SIZE, CFileObject.EFileObjectType.botGuid);
            if (eRetVal != EAppErrors.aeNoError)
            {
                return eRetVal;
            }

            eRetVal = CSWStreamInterface.WriteByteArray(writeStream, walletGuid.ToByteArray());
            if (eRetVal != EAppErrors.aeNoError)
            {
                return eRetVal;
            }

            // The recorded size is fixed at RIJNDAEL_IV_SIZE, so the salt from GetSalt must be
            // that many bytes for the following objects to stay aligned.
            eRetVal = tmpFileObject.SaveToFile(writeStream, RIJNDAEL_IV_SIZE, CFileObject.EFileObjectType.botSalt);
            if (eRetVal != EAppErrors.aeNoError)
            {
                return eRetVal;
            }

            eRetVal = CSWStreamInterface.WriteByteArray(writeStream, walletSalt);
            if (eRetVal != EAppErrors.aeNoError)
            {
                return eRetVal;
            }

            // Records a size of 4 for the date payload written next.
            eRetVal = tmpFileObject.SaveToFile(writeStream, 4, CFileObject.EFileObjectType.botModificationDate);
            if (eRetVal != EAppErrors.aeNoError)
            {
                return eRetVal;
            }

            eRetVal = CSWStreamInterface.WriteDateTime(writeStream, LastSyncDate);
            if (eRetVal != EAppErrors.aeNoError)
            {
                return eRetVal;
            }

            // the caption:
            eRetVal = tmpFileObject.SaveToFile(writeStream, 4 + Encoding.BigEndianUnicode.GetByteCount(WalletCaption), // 4 bytes are attributed to the caption lenghth - it's just unicode encoding
                CFileObject.EFileObjectType.botCaption);
            // The caption size is a 4-byte length plus the UTF-16 big-endian bytes; for example
            // "Home" gives 4 + 8 = 12.
            if (eRetVal != EAppErrors.aeNoError)
            {
                return eRetVal;
            }

            eRetVal = CSWStreamInterface.WriteString(writeStream, WalletCaption);
            if (eRetVal != EAppErrors.aeNoError)
            {
                return eRetVal;
            }

            // The boolean payload is recorded as 1 byte.
            eRetVal = tmpFileObject.SaveToFile(writeStream, 1, CFileObject.EFileObjectType.botPswdModifiedSinceLastSync);
            if (eRetVal != EAppErrors.aeNoError)
            {
                return eRetVal;
            }

            eRetVal = CSWStreamInterface.WriteBool(writeStream, PswdModifiedSinceLastSync);
            if (eRetVal != EAppErrors.aeNoError)
            {
                return eRetVal;
            }

            // Optional on load, but always written here; Guid.Empty is written when no item was
            // active.
            eRetVal = tmpFileObject.SaveToFile(writeStream, RIJNDAEL_IV_SIZE, CFileObject.EFileObjectType.botLastActiveItemGuid);
            if (eRetVal != EAppErrors.aeNoError)
            {
                return eRetVal;
            }

            eRetVal = CSWStreamInterface.WriteByteArray(writeStream, LastActiveItemGUID.ToByteArray());
            if (eRetVal != EAppErrors.aeNoError)
            {
                return eRetVal;
            }

            // everything's peachy:
            return EAppErrors.aeNoError;
        }

        /// <summary>
        /// This function with create a file (with overwriting) and save the contents of the relevant wallet
        /// </summary>
        /// <param name="baseWallet"></param>
        /// <returns></returns>
        public bool SaveWalletToFile(CWallet baseWallet)
        {
            // Only cryptographic and access exceptions are turned into codes below; any other
            // exception propagates to the caller.
            EAppErrors eErr = EAppErrors.aeNoError;
            // always overwrite
            try
            {
                // open the stream:
                FileStream writeStream = new FileStream(baseWallet.RootFileName, FileMode.Create);
                // FileMode.Create has already truncated or created the file, and the lock covers
                // the whole range while the headers and body are written.
                writeStream.Lock(0L, long.MaxValue);

                // save the header section:
                eErr = SaveWalletFileHeaders(writeStream, baseWallet.RootFileVersion, baseWallet.RootGUID,
                    baseWallet.RootLastSyncDate, baseWallet.Caption, baseWallet.PswdModifiedSinceLastSync,
                    baseWallet.GetSalt(), baseWallet.LastActiveItemGUID);

                // The body is written only after the headers succeed; the finally unlocks and
                // closes the file on both paths.
                try
                {
                    // save the rest of the wallet:
                    if (eErr == EAppErrors.aeNoError)
                    {
                        baseWallet.SaveToFile(writeStream);
                    }
                }
                finally
                {
                    writeStream.Unlock(0L, long.MaxValue);
                    writeStream.Close();
                }
            }
            catch (CryptographicException)
            {
                eErr = EAppErrors.aeSAVE_WALLET_CRYPTOGRAPHIC_ERROR;
            }
            catch (UnauthorizedAccessException)
            {
                eErr = EAppErrors.aeSAVE_WALLET_UNAUTHORIZED_ACCESS;
            }

            // Returns true only when the headers were written and no cryptographic or access
            // exception occurred.
            return eErr == EAppErrors.aeNoError;
        }

        /// <summary>
        /// Saves a wallet (headers and contents) into a memory stream.
        /// </summary>
        /// <param name="Wallet"></param>
        /// <param name="streamWallet"></param>
        /// <param name="StreamLength"></param>
        /// <returns></returns>
        public bool SaveWalletToMemory(CWallet Wallet, ref MemoryStream streamWallet, out int StreamLength)
        {
            // Writes at the stream's current position and does not rewind it, so the caller has to
            // reset Position before reading back.
            StreamLength = 0;
            EAppErrors eErr = EAppErrors.aeNoError;

            try
            {
                // Same header-then-body sequence as SaveWalletToFile, but without file locking.
                eErr = SaveWalletFileHeaders(streamWallet, Wallet.RootFileVersion, Wallet.RootGUID,
                    Wallet.RootLastSyncDate, Wallet.Caption, Wallet.PswdModifiedSinceLastSync,
                    Wallet.GetSalt(), Wallet.LastActiveItemGUID);

                try
                {
                    if (eErr == EAppErrors.aeNoError)
                    {
                        Wallet.SaveToFile(streamWallet);
                    }
                }
                finally
                {
                    // Set even when writing fails, and it is the full stream length, which
                    // includes any bytes that were in the stream before this call.
                    StreamLength = (int)streamWallet.Length;
                }
            }
            catch (CryptographicException)
            {
                eErr = EAppErrors.aeSAVE_WALLET_CRYPTOGRAPHIC_ERROR;
            }
            catch (UnauthorizedAccessException)
            {
                eErr = EAppErrors.aeSAVE_WALLET_UNAUTHORIZED_ACCESS;
            }

            return (eErr == EAppErrors.aeNoError);
        }

        /// <summary>
        /// Add a new wallet to the list of currently opened wallets
        /// </summary>
        /// <param name="walletFileName"></param>
        /// <param name="walletFileVersion"></param>
        /// <param name="walletGUID"></param>
        /// <param name="walletLastSync"></param>
        /// <param name="Password"></param>
        /// <returns></returns>
        public CWallet AddWallet(string walletFileName, int walletFileVersion, Guid walletGUID, DateTime walletLastSync, string Password)
        {
            // check if there's an old wallet with the same guid
            if (m_wallets.ContainsValue(walletGUID.ToString("N")))
            {
                // A wallet whose GUID is already open is refused with null; the check scans the
                // values of m_wallets.
                return null;
            }

            // New wallets start with no salt, no password-modified flag, no active item and the
            // normal type.
            CWallet wallet = new CWallet(walletFileName, walletFileVersion, walletGUID, walletLastSync, false, null,
                Password, Guid.Empty, CWallet.EWalletType.wtNormal, null);
            // Registered under the same "N" GUID string that the duplicate check above looks for.
            m_wallets.Add(wallet, walletGUID.ToString("N"));
            return wallet;
        }

        /// <summary>
        /// Gets the list of the last opened wallets (up to 4).
        /// </summary>
        /// <returns></returns>
        public void GetLastOpenedWallets(out List<string> wallets)
        {
            // Slot 1 is checked first, so the list runs from newest to oldest, and blank or
            // missing files are left out, so it can hold fewer than four entries.
            wallets = new List<string>();
            TryToAddRecentlyUsedWalletFileToList(wallets, CSettings.Get.RecentWallet1);
            TryToAddRecentlyUsedWalletFileToList(wallets, CSettings.Get.RecentWallet2);
            TryToAddRecentlyUsedWalletFileToList(wallets, CSettings.Get.RecentWallet3);
            TryToAddRecentlyUsedWalletFileToList(wallets, CSettings.Get.RecentWallet4);
        }

        /// <summary>
        /// Helper method for the above.
        /// </summary>
        /// <param name="walletsList"></param>
        /// <param name="walletFilePath"></param>
        private bool TryToAddRecentlyUsedWalletFileToList(List<string> walletsList, string walletFilePath)
        {
            // check that the string is not empty and that the file exists
            if (!string.IsNullOrEmpty(walletFilePath) && File.Exists(walletFilePath))
            {
                // Only non-empty paths to existing files are added; the bool result is not used by
                // GetLastOpenedWallets.
                walletsList.Add(walletFilePath);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Moves the given file to the front of the four recent slots, with no duplicates, and only
        /// changes the in-memory settings.
        /// </summary>
        public void AddWalletToLastOpenedWallets(string newWalletFileName)
        {
            List<string> wallets = null;
            GetLastOpenedWallets(out wallets);
            // Removing any earlier occurrence first prevents the same path from taking two slots.
            wallets.Remove(newWalletFileName);

            // Example: slots A,B,C,D and opening C give C,A,B,D; opening a new file E gives
            // E,A,B,C and drops D.
            CSettings.Get.RecentWallet1 = newWalletFileName;
            CSettings.Get.RecentWallet2 = (wallets.Count > 0 ? wallets[0] : "");
            CSettings.Get.RecentWallet3 = (wallets.Count > 1 ? wallets[1] : "");
            CSettings.Get.RecentWallet4 = (wallets.Count > 2 ? wallets[2] : "");
        }

        /// <summary>
        /// Close a wallet session and delete its file
        /// </summary>
        /// <param name="wallet"></param>
        /// <returns></returns>
        public EAppErrors DeleteWallet(ref CWallet wallet)
        {
            // The name must be read before CloseWallet, because that call sets the reference to
            // null.
            string fileName = wallet.RootFileName;
            // CloseWallet saves the wallet to its file before the file is deleted here.
            CloseWallet(ref wallet);

            try
            {
                // The failure message is shown in a dialog here as well as returned as a code.
                File.Delete(fileName);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error");
                return EAppErrors.aeFAILD_TO_DELETE_WALLET_FILE;
            }

            return EAppErrors.aeNoError;
        }

        public EAppErrors CloseWallet(ref CWallet Wallet)
        {
            // Removal is by key, so it depends on the CWallet comparer finding the same wallet.
            if (m_wallets.ContainsKey(Wallet))
            {
                m_wallets.Remove(Wallet);
            }

            // The wallet is written back to its file on every close, and the outcome of that save
            // does not change the returned code.
            SaveWalletToFile(Wallet);

            // Clears the caller's variable through the ref parameter.
            Wallet = null;
            return EAppErrors.aeNoError;
        }

        /// <summary>
        /// Reads only the header of a wallet file, without a password, to get its caption and GUID;
        /// it returns false for a header that cannot be read or fails the checks.
        /// </summary>
        public bool GetWalletHeaders(string fileName, out string walletName, out string walletGUID)
        {
            walletName = "";
            walletGUID = "";
            FileStream rdr = null;
            try
            {
                // The catch below closes the stream and returns false for any exception, including
                // a missing file.
                rdr = new FileStream(fileName, FileMode.Open);
                int FileVersion = 0;
                Guid GUID;
                DateTime LastSyncDate;
                bool PswdModifiedSinceLastSync;
                byte[] walletSalt = null;
                Guid LastActiveItemGUID;

                // walletName receives the caption object from the header.
                EAppErrors eRetVal = ReadWalletFileHeaders(rdr, out FileVersion, out GUID, out LastSyncDate, out walletName,
                    out PswdModifiedSinceLastSync, out walletSalt, out LastActiveItemGUID);

                if (eRetVal != EAppErrors.aeNoError)
                {
                    rdr.Close();
                    return false;
                }

                // Formatted in "N" form, the same form used for the values in m_wallets.
                walletGUID = GUID.ToString("N");
                rdr.Close();
            }
            catch
            {
                if (rdr != null)
                {
                    rdr.Close();
                }
                return false;
            }
            return true;
        }
        #endregion
    }

}
