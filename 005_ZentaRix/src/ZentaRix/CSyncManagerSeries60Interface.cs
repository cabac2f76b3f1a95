/*
 * Reads and writes wallet files on an S60 phone through the CONA file-system API, overriding two
 * members of CSyncManagerPlatformInterface. GetHostWallets opens the device and finds the wallets
 * folder on drive C, or else on E. It reads every file with the wallet extension into a CWallet
 * keyed by its root GUID. DumpSyncedWalletsToHost reopens the device and writes each wallet back
 * in a backup-then-replace sequence. Every later read and write reuses the folder found during the
 * scan, held in m_walletsFolder. GetHostWallets therefore has to run first; until then the folder
 * is empty.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using CONAFileSystem;
using SafeWallet;

namespace ZentaRix
{
    class CSyncManagerSeries60Interface : CSyncManagerPlatformInterface
    {
        private string m_deviceSerialNumber;
        private string m_walletsFolder;
        /// <summary>
        /// These paths are passed as the folder argument of the CONA calls. The C path is tried
        /// first; the E path is tried only when C is not found.
        /// </summary>
        private string S60_WALLETS_FOLDER_C = @"\\c:\Data\Others\SafeWallet\";
        private string S60_WALLETS_FOLDER_E = @"\\e:\Data\Others\SafeWallet\";
        private string S60_WALLET_FILES_EXTENSION = "SWL";

        private CONAFileSystem.CONAFileSystem pCONAFileSystem = new CONAFileSystem.CONAFileSystem();
                                         
        public CSyncManagerSeries60Interface(string deviceSerialNumber)
        {
            m_deviceSerialNumber = deviceSerialNumber;
            m_walletsFolder = "";
        }
        /// <summary>
        /// Every failure shows an error and returns null rather than a partial dictionary.
        /// </summary>
        protected override Dictionary<string, CWallet> GetHostWallets()
        {
            int hDevice = 0;
            int numUnits = 1;
            int bitFlag = 0;
            // numUnits, hDevice and bitFlag are passed by reference; only hDevice is used
            // afterwards, as the handle for find, read and close.
            int iStatus = pCONAFileSystem.CONAOpenFS(m_deviceSerialNumber, ref numUnits, ref hDevice, ref bitFlag);
            if (iStatus != 0)
            {
                ErrorMsg.Show(EAppErrors.aeFailedToAccessS60DeviceErrorDefault);
                return null;
            }

            int findOptions = 0;
            int hFindHandle = 0;

            m_walletsFolder = S60_WALLETS_FOLDER_C;

            iStatus = pCONAFileSystem.CONAFindBegin(hDevice, findOptions, ref hFindHandle, S60_WALLETS_FOLDER_C);
            // Only a not-found result moves the search to drive E; any other error from C falls
            // through to the generic check below.
            if (iStatus == (int)CONADefinitions.CONADefinitions.CONAResult.aeFFSFileNotFound)
            {   // try to check on E drive the wallets folder
                // e.g. some memory cards can be set on different memory drive
                m_walletsFolder = S60_WALLETS_FOLDER_E;
                iStatus = pCONAFileSystem.CONAFindBegin(hDevice, findOptions, ref hFindHandle, S60_WALLETS_FOLDER_E);
                if (iStatus == (int)CONADefinitions.CONADefinitions.CONAResult.aeFFSFileNotFound)
                {
                    m_walletsFolder = "";
                    ErrorMsg.Show(EAppErrors.aeNoWalletsFolderErrorDefault);
                    return null;
                }
            }

            if (iStatus != 0)
            {
                ErrorMsg.Show(EAppErrors.aeFailedToParseDeviceWalletsErrorDefault);
                return null;
            }

            Dictionary<string, CWallet> walletsS60 = new Dictionary<string, CWallet>();
            bool continueScan = SearchForWalletsOnDevice(hFindHandle, walletsS60, S60_WALLET_FILES_EXTENSION, hDevice);
            if (!continueScan)
            {
                return null;
            }

            // The find handle is closed before the file system, and the dictionary is returned
            // only when both close calls succeed.
            iStatus = pCONAFileSystem.CONAFindEnd(hFindHandle);
            if (iStatus != 0)
            {
                ErrorMsg.Show(EAppErrors.aeFailedToFinishScanningDeviceWalletsErrorDefault);
                return null;
            }

            iStatus = pCONAFileSystem.CONACloseFS(hDevice);
            if (iStatus != 0)
            {
                ErrorMsg.Show(EAppErrors.aeFailedToCloseDeviceWalletsErrorDefault);
                return null;
            }
            return walletsS60;
        }

        /// <summary>
        /// Walks the find handle one entry at a time with a single unmanaged CONAPI_FILE_INFO
        /// buffer. Each entry is copied into a managed struct and matched against the extension. A
        /// match is read, then the entry is released with CONAFreeFileInfoStructure before the next
        /// one is fetched. The scan ends normally when the API reports no more files.
        /// </summary>
        public bool SearchForWalletsOnDevice(int hFindHandle, Dictionary<string, CWallet> walletsS60, string lookUpExtension, int hFS)
        {
            IntPtr pFileInfo = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(CONADefinitions.CONADefinitions.CONAPI_FILE_INFO)));
            int result = pCONAFileSystem.CONAFindNextFile(hFindHandle, pFileInfo);
            while (result == (int)CONADefinitions.CONADefinitions.CONAResult.aeFFSSuccess)
            {
                CONADefinitions.CONADefinitions.CONAPI_FILE_INFO nextFileInfo = (CONADefinitions.CONADefinitions.CONAPI_FILE_INFO) Marshal.PtrToStructure(pFileInfo, typeof(CONADefinitions.CONADefinitions.CONAPI_FILE_INFO));
                // Case-insensitive suffix test, so both "x.SWL" and "x.swl" match. The dot is
                // added here, so the extension is passed without one.
                if (nextFileInfo.pstrName.EndsWith("." + lookUpExtension, true, null))
                {
                    CWallet wallet = ReadCWalletFromS60Device(nextFileInfo, pFileInfo, hFS);
                    // A file that fails to read or parse is skipped after its error is shown, and
                    // the scan goes on.
                    if (wallet != null)
                    {
                        // The key is the root GUID as 32 hex digits without hyphens, the same stem
                        // GetWalletFileNameOnS60 uses. Dictionary.Add throws if two files carry
                        // the same root GUID.
                        walletsS60.Add(wallet.RootGUID.ToString("N"), wallet);
                    }
                }
                // Releases what the API placed in the info structure so the next find call can
                // fill the same buffer.
                result = pCONAFileSystem.CONAFreeFileInfoStructure(pFileInfo);
                if (result != 0)
                {
                    ErrorMsg.Show(EAppErrors.aeFailedToReleaseTheFileInfoStructureErrorDefault);
                    return false;
                }
                result = pCONAFileSystem.CONAFindNextFile(hFindHandle, pFileInfo);
            }
            // After the loop, result holds the last find status; only the end-of-list code counts
            // as a clean finish.
            if ((result != (int)CONADefinitions.CONADefinitions.CONAResult.aeFFSNoMoreFiles) &
                (result != (int)CONADefinitions.CONADefinitions.CONAResult.aeFFSSuccess))
            {
                ErrorMsg.Show(EAppErrors.aeFailedToScanDeviceWalletsErrorDefault);
                return false;
            }
            Marshal.FreeHGlobal(pFileInfo);
            return true;
        }

        /// <summary>
        /// Copies the file into unmanaged memory, then into a byte array, then into a MemoryStream
        /// rewound to 0, and parses that stream as a synced wallet.
        /// </summary>
        private CWallet ReadCWalletFromS60Device(CONADefinitions.CONADefinitions.CONAPI_FILE_INFO FileInfo, IntPtr pFileInfo, int hFS)
        {
            // Rejects a negative size before it is used as an allocation length.
            if (FileInfo.iFileSize < 0)
            {
                ErrorMsg.Show(EAppErrors.aeFailedToReadWalletErrorDefault);
                return null;
            }
            IntPtr pWalletBuffer = Marshal.AllocHGlobal(FileInfo.iFileSize);
            // The find-info pointer identifies the file, and m_walletsFolder supplies the folder
            // found during the scan.
            int result = pCONAFileSystem.CONAReadFile(hFS, pFileInfo, ref pWalletBuffer, FileInfo.iFileSize, m_walletsFolder);
            if (result != 0)
            {
                Marshal.FreeHGlobal(pWalletBuffer);
                ErrorMsg.Show(EAppErrors.aeFailedToReadWalletErrorDefault);
                return null;
            }
            byte[] walletBytes = new byte[FileInfo.iFileSize];
            Marshal.Copy(pWalletBuffer, walletBytes, 0, FileInfo.iFileSize);
            Marshal.FreeHGlobal(pWalletBuffer);

            MemoryStream memStream = new MemoryStream();
            memStream.Write(walletBytes, 0, FileInfo.iFileSize);
            memStream.Position = 0;

            CWallet readWallet;
            EAppErrors errReadWallet = CDataManager.GetDataManager().LoadWalletStructureFromMemory(memStream, out readWallet, CWallet.EWalletType.wtSyncedWallet);

            if (errReadWallet != EAppErrors.aeNoErrorDefault)
            {
                ErrorMsg.Show(EAppErrors.aeFailedToLoadWalletFromFileErrorDefault);
                return null;
            }
            return readWallet;
        }
        /// <summary>
        /// Opens the device again because GetHostWallets closes its handle before it returns
        /// successfully.
        /// </summary>
        protected override bool DumpSyncedWalletsToHost(Dictionary<string, CWallet> syncedWallets)
        {
            int hDevice = 0;
            int numUnits = 1;
            int bitFlag = 0;
            int iStatus = pCONAFileSystem.CONAOpenFS(m_deviceSerialNumber, ref numUnits, ref hDevice, ref bitFlag);
            if (iStatus != 0)
            {
                ErrorMsg.Show(EAppErrors.aeFailedToOpenDeviceForWritingSyncedWalletsErrorDefault);
                return false;
            }

            // Each wallet is tried in turn. A failed write shows its own error and the loop moves
            // on, so the method returns true whenever the open and close succeed.
            foreach (CWallet wallet in syncedWallets.Values)
            {
                WriteCWalletToS60Device(hDevice, wallet);
            }
            iStatus = pCONAFileSystem.CONACloseFS(hDevice);
            if (iStatus != 0)
            {
                ErrorMsg.Show(EAppErrors.aeFailedToWriteSyncedWalletsFilesErrorDefault);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Serializes first, so nothing on the device changes if serialization fails. Then it
        /// deletes the old .BAK, renames the current .SWL to .BAK, writes the new .SWL and deletes
        /// the .BAK. If the write fails, the previous contents stay in the .BAK file. The delete
        /// and rename steps accept a does-not-exist result, so a first write with no existing files
        /// passes through.
        /// </summary>
        private bool WriteCWalletToS60Device(int hFS, CWallet Wallet)
        {
            MemoryStream memStream = new MemoryStream();
            int dataSize = 0;
            bool success = CDataManager.GetDataManager().SaveWalletToMemory(Wallet, ref memStream, out dataSize);
            memStream.Position = 0;
            if (!success)
            {
                ErrorMsg.Show(EAppErrors.aeFailedToCreateNewWalletFileErrorDefault);
                return false;
            }

            int result = pCONAFileSystem.CONADeleteFile(hFS, GetWalletBAKFileNameOnS60(Wallet), m_walletsFolder);
            if (result != 0 && result != (int)CONADefinitions.CONADefinitions.CONAResult.aeFFSFileDoesNotExists)
            {
                ErrorMsg.Show(EAppErrors.aeFailedToDeleteTheBackupWalletFileErrorDefault);
                return false;
            }
            result = pCONAFileSystem.CONARenameFile(hFS, GetWalletFileNameOnS60(Wallet), GetWalletBAKFileNameOnS60(Wallet), m_walletsFolder);
            if (result != 0 && result != (int)CONADefinitions.CONADefinitions.CONAResult.aeFFSFileDoesNotExists)
            {
                ErrorMsg.Show(EAppErrors.aeFailedToRenameTheOldWalletFileFoldersErrorDefault);
                return false;
            }

            IntPtr pWalletFileInfo = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(CONADefinitions.CONADefinitions.CONAPI_FILE_INFO)));
            CONADefinitions.CONADefinitions.CONAPI_FILE_INFO walletFileInfo;
            walletFileInfo = new CONADefinitions.CONADefinitions.CONAPI_FILE_INFO();
            // GetBuffer returns the whole internal buffer, which can be longer than the data
            // written, so the size is taken from the stream length instead.
            walletFileInfo.iFileSize = (int) memStream.Length;
            walletFileInfo.pstrName = GetWalletFileNameOnS60(Wallet);
            // false because the target memory is freshly allocated and holds no earlier structure
            // to free.
            Marshal.StructureToPtr(walletFileInfo, pWalletFileInfo, false);

            // The bytes are copied from the stream's internal buffer into unmanaged memory exactly
            // as long as the stream.
            IntPtr pWallet = Marshal.AllocHGlobal(walletFileInfo.iFileSize);
            Marshal.Copy(memStream.GetBuffer(), 0, pWallet, walletFileInfo.iFileSize);

            result = pCONAFileSystem.CONAWriteFile(hFS, pWalletFileInfo, pWallet, m_walletsFolder);
            if (result != 0)
            {
                ErrorMsg.Show(EAppErrors.aeFailedToWriteTheNewWalletFileErrorDefault);
                return false;
            }

            result = pCONAFileSystem.CONADeleteFile(hFS, GetWalletBAKFileNameOnS60(Wallet), m_walletsFolder);
            if (result != 0 && result != (int)CONADefinitions.CONADefinitions.CONAResult.aeFFSFileDoesNotExists)
            {
                ErrorMsg.Show(EAppErrors.aeFailedToDeleteTheBackupWalletFileAfterWriteErrorDefault);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Each name is the root GUID in "N" form plus an extension, so each wallet maps to one
        /// fixed file name that matches the key used while reading.
        /// </summary>
        private string GetWalletFileNameOnS60(CWallet Wallet)
        {
            return Wallet.RootGUID.ToString("N") + "." + S60_WALLET_FILES_EXTENSION;
        }
        private string GetWalletBAKFileNameOnS60(CWallet Wallet)
        {
            return Wallet.RootGUID.ToString("N") + ".BAK";
        }
    }
}
