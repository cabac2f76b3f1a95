/*
 * Lists and locates wallet files in the wallets library folder. That folder is either the
 * configured local path or a subfolder of the Dropbox folder, depending on the settings. A library
 * wallet must be named after its own GUID plus .swlt. GetWalletsList scans the folder, reads each
 * file's header through CDataManager and keeps only files whose name matches their GUID; on
 * request it also skips the custom-templates file, and it drops repeated GUIDs. The other methods
 * use that list, or the same header read, to check names, detect GUID clashes, and compute or move
 * a file to its library path. One shared instance comes from GetInstance.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace SafeWallet
{
    /// <summary>
    /// A plain record of one library wallet, stored under WalletGUID as the key in GetWalletsList's
    /// dictionary.
    /// </summary>
    internal class CWalletDetails
    {
        #region Constructor(s) & Destructor

        //----------------------------------------------------------------------
        public CWalletDetails(string fullFileName, 
                              string walletName, 
                              string walletGUID,
                              bool inLocalSync)
        {
            FullFileName = fullFileName;
            WalletName = walletName;
            WalletGUID = walletGUID;
            // Holds the localSyncList lookup made at the time of listing; it does not update
            // afterwards.
            InLocalSync = inLocalSync;
        }

        #endregion

        #region Public Members

        public string FullFileName;
        public string WalletName;
        public string WalletGUID;
        public bool InLocalSync;

        #endregion
    }

    internal class CWalletsManager
    {
        #region Construction & Destruction

        //----------------------------------------------------------------------
        public static CWalletsManager GetInstance()
        {
            // Created on first call; every later caller shares this instance and its two list
            // fields.
            if (m_Instance == null)
                m_Instance = new CWalletsManager();

            return m_Instance;
        }

        #endregion

        #region public members

        /// <summary>
        /// returns a dictionary that maps from wallet Guid to its details
        /// </summary>
        public EAppErrors GetWalletsList(out Dictionary<string, CWalletDetails> walletsDic, 
                                         bool includeCustomTemplates)
        {
            walletsDic = new Dictionary<string,CWalletDetails>();

            // An empty folder path, returned when the Dropbox database cannot be found, gives an
            // empty list with aeNoError.
            string walletsMainFolder = GetWalletsMainFolder();
            if (String.IsNullOrEmpty(walletsMainFolder))
                return EAppErrors.aeNoError;

            DirectoryInfo di = new DirectoryInfo(walletsMainFolder);
            if (!di.Exists)
            {
                // 
                // attempt to create the directory, in case it was deleted since last run
                try
                {
                    // Only IOException is caught. Other failures, such as access denial, propagate
                    // to the caller.
                    di.Create();
                }
                catch (System.IO.IOException e)
                {
                    System.Console.WriteLine("CWalletsManager::GetWalletsList::exception {0}", e.Message);
                    return EAppErrors.aeMAIN_WALLETS_LIBRARY_FOLDER_MISSING;
                }
            }
            
            // Searches only the top folder, not subfolders.
            FileInfo[] walletFiles = di.GetFiles("*.swlt");
            foreach (FileInfo fi in walletFiles)
            {
                // Files whose header cannot be read are skipped without an error.
                string walletName;
                string walletGUID;
                //Load just the wallet header
                if (CDataManager.GetDataManager().GetWalletHeaders(fi.FullName,
                                                                   out walletName,
                                                                   out walletGUID))
                {

                    bool include = true;
                    #region validation of wallet

                    // disregard the Custom Templates file
                    if (!includeCustomTemplates &&
                        String.Compare(fi.Name, 
                                       CTemplates.GetInstance().FileNameCustomTemplates, 
                                       true) == 0)
                    {
                        // The templates file name is compared ignoring case.
                        include = false;
                    }

                    // file name should be the same as the wallet's Guid 
                    // file names are the wallet Guid + ".swlt"
                    if (include && String.Compare(fi.Name, walletGUID + ".swlt", true) != 0)
                    {
                        // For example, a file named abc.swlt whose header GUID is def is dropped;
                        // the comparison ignores case.
                        include = false;
                    }
                    // The first file seen for a GUID wins.
                    if (include && walletsDic.ContainsKey(walletGUID))
                    {
                        include = false;
                    }

                    #endregion

                    if (include)
                    {
                        CWalletDetails wd = new CWalletDetails(fi.FullName,
                                                               walletName,
                                                               walletGUID,
                                                               localSyncList.InList(walletGUID)
                                                               );
                        // walletsDic starts empty on every call, so the result reflects only the
                        // current folder contents.
                        walletsDic.Add(walletGUID, wd);
                    }
                }
            }

            return EAppErrors.aeNoError;
        }

        /// <summary>
        /// Check if the wallet's name is already exists
        /// </summary>
        public EAppErrors WalletNameExists(string walletName)
        {
            Dictionary<string, CWalletDetails> walletsDic;
            // The custom templates file is left out of the comparison.
            EAppErrors Error = GetWalletsList(out walletsDic, false);
            if (Error != EAppErrors.aeNoError)
                return Error;

            foreach (CWalletDetails wd in walletsDic.Values)
            {
                // Ignores case, so "Bank" clashes with "bank".
                if (String.Compare(walletName, wd.WalletName, true) == 0)
                    return EAppErrors.aeWALLET_NAME_ALREADY_EXISTS;
            }

            return EAppErrors.aeNoError;
        }

        public EAppErrors ExistsInWalletsLibrary(string walletFullPath)
        {
            string duplicatedWalletPath;
        	// A convenience overload that discards the path of the clashing file.
        	return ExistsInWalletsLibrary(walletFullPath, out duplicatedWalletPath);
        }
     
        /// <summary>
        /// Check if a wallet with this Guid already exists in the wallets library
        /// </summary>
        public EAppErrors ExistsInWalletsLibrary(string walletFullPath, out string duplicatedWalletPath)
        {
            duplicatedWalletPath = null;
            string walletName;
            string walletGUID;
            // An unreadable header is reported as an invalid format before the library is scanned.
            if (!CDataManager.GetDataManager().GetWalletHeaders(walletFullPath, out walletName, out walletGUID))
                return EAppErrors.aeLOAD_WALLET_INVALID_FILE_FORMAT;

            Dictionary<string, CWalletDetails> walletsDic;
            // The list's error code is ignored here. On failure walletsDic is empty, so no clash
            // is reported.
            GetWalletsList(out walletsDic, false);
            // Matches by GUID only. A walletFullPath that already sits in the library matches
            // itself.
            if (walletsDic.ContainsKey(walletGUID))
            {
                CWalletDetails wd = walletsDic[walletGUID];
                duplicatedWalletPath = wd.FullFileName;
                return EAppErrors.aeWALLET_EXISTS_IN_WALLETS_LIBRARY;
            }

            return EAppErrors.aeNoError;
        }

        /// <returns>The wallets' path in the wallets library as should be opened by the</returns>
        public string MoveWalletFileToWalletsLibrary(string srcWalletFullPath)
        {
            string walletsMainFolder = GetWalletsMainFolder();
            // If the header cannot be read, the file name is null and Path.Combine throws
            // ArgumentNullException.
            string dstWalletFullPath = Path.Combine(walletsMainFolder, WalletPathToWalletsLibraryFileName(srcWalletFullPath));
            // Moves the file only when it is elsewhere and the target name is free. An existing
            // library file with that GUID is kept, the source stays in place, and the library path
            // is still returned.
            if (String.Compare(srcWalletFullPath, dstWalletFullPath, true) != 0 &&
                !File.Exists(dstWalletFullPath))
            {
                // Overwrite is false. A copy failure throws before the delete, so the source is
                // not removed.
                File.Copy(srcWalletFullPath, dstWalletFullPath, false);
                File.Delete(srcWalletFullPath);
            }

            return dstWalletFullPath;
        }

        public bool ValidateWalletPathInWalletsLibrary(string walletFullPath)
        {
            // Null when the header is unreadable, which compares unequal and so returns false.
            string libraryFullPath = WalletPathToWalletsLibraryFullPath(walletFullPath);

            // True only when the file already sits at its GUID-based library path, compared
            // ignoring case.
            return String.Compare(libraryFullPath, walletFullPath, true) == 0;
        }

        public string WalletPathToWalletsLibraryFileName(string walletPath)
        {
            String walletName;
            String walletGUID;
            if (CDataManager.GetDataManager().GetWalletHeaders(walletPath, out walletName, out walletGUID))
                return walletGUID + ".swlt";

            // Null when the header cannot be read.
            return null;
        }

        /// <returns>The wallet's full path in the wallets library based on the information stored</returns>
        /// on this wallet  
        private string WalletPathToWalletsLibraryFullPath(string walletPath)
        {
            String walletName;
            String walletGUID;
            if (CDataManager.GetDataManager().GetWalletHeaders(walletPath, out walletName, out walletGUID))
                return Path.Combine(GetWalletsMainFolder(), walletGUID + ".swlt");

            return null;
        }

        /// <summary>
        /// Returns the expected (library) full path for a wallet, based on its root Guid
        /// </summary>
        public string GetWalletFullPath(CWallet Wallet)
        {
            // Format "N" gives 32 hex digits with no hyphens or braces.
            return Path.Combine(GetWalletsMainFolder(), Wallet.RootGUID.ToString("N") + ".swlt");
        }

        public string GetWalletsMainFolder()
        {
            // Evaluated on every call, so changing UseDropboxDataStore changes the library folder
            // on the next call.
            if (CSettings.Get.UseDropboxDataStore != 0)
            {
                string pszPath;
                bool bRes = CDropBoxInterface.GetDropBoxFolder(out pszPath);
                // An empty string here is the value GetWalletsList turns into an empty list.
                if (!bRes)
                    return String.Empty;

                // Appended with a literal backslash, not with Path.Combine.
                return pszPath + @"\SafeWallet Wallets";
            }

            return CSettings.Get.LocalWalletsLibraryPath;
        }

        #endregion

        #region Public Members

        /// <summary>
        /// GetWalletsList calls localSyncList.InList to fill each wallet's InLocalSync.
        /// </summary>
        public Reglist localSyncList = new Reglist(@"Software\LORRETRA\SafeWallet\SyncedWallets");
        public Reglist localUnsyncList = new Reglist(@"Software\LORRETRA\SafeWallet\UnsyncedWallets");

        #endregion

        #region private members

        private static CWalletsManager m_Instance;
        
        #endregion
    }
}
