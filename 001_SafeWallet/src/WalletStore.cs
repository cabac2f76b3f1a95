/*
 * Finds the wallet library directory and lists the wallet files in it. GetWalletsDirectory returns
 * either a fixed subfolder of the folder that DropboxStorage locates, when that setting is
 * nonzero, or the local library path from settings. ListWallets loads the header of each *.sfw
 * file there and keeps a file only when its name equals the name built from its header Guid. It
 * keys each kept file by that Guid string. The name check, the duplicate lookup and the move into
 * the directory all reuse this listing and the same Guid-based naming.
 */
using System;
using System.Collections.Generic;

sealed class WalletStore
{
    static WalletStore instance = null;
    /// <summary>
    /// ListWallets checks each wallet's Guid string against SyncedWallets to set the last
    /// CredentialEntry argument.
    /// </summary>
    public RegistrySettings SyncedWallets = new RegistrySettings(StringResources.DecodeString(1878141293));
    public RegistrySettings NeverSyncedWallets = new RegistrySettings(StringResources.DecodeString(1878141240));

    public WalletStore() { 
    }

    /// <summary>
    /// Created on the first call and reused after that; the public constructor can still make other
    /// instances.
    /// </summary>
    public static WalletStore Instance()
    {
        if (instance == null)
        {
            instance = new WalletStore();
        }

        return instance;
    }

    public string GetWalletsDirectory()
    {

        if (SettingsManager.Current().UseDropboxDataStore != 0)
        {
            string dropboxFolder = null;
            bool found = DropboxStorage.GetDropBoxFolder(out dropboxFolder);
            // If the folder is not found, the result is empty, and ListWallets then returns no
            // wallets and no error.
            if (found == false)
            {
                return string.Empty;
            }
            return dropboxFolder + @"\Dropbox\SafeWallet";
        }

        return SettingsManager.Current().LocalWalletsLibraryPath;
    }

    public ResultCode ListWallets(out Dictionary<string, CredentialEntry> localTags, bool cloudAccountSupport)
    {
        localTags = new Dictionary<string, CredentialEntry>();

        string libPath = GetWalletsDirectory();
        // An empty directory gives an empty dictionary and aeNoError.
        if (string.IsNullOrEmpty(libPath))
        {
            return ResultCode.aeNoError;
        }

        //ensure library path exist
        System.IO.DirectoryInfo libDir = new System.IO.DirectoryInfo(libPath);
        if (!libDir.Exists)
        {
            try
            {
                // A missing directory is created. Only IOException maps to
                // aeMAIN_WALLETS_LIBRARY_FOLDER_MISSING; other exceptions pass to the caller.
                libDir.Create();
            }
            catch (System.IO.IOException ioex)
            {
                Console.WriteLine("Failed to create wallet library directory, error:{0}", ioex.Message);

                return ResultCode.aeMAIN_WALLETS_LIBRARY_FOLDER_MISSING;
            }
        }

        System.IO.FileInfo[] sfwFiles = libDir.GetFiles("*.sfw");
        foreach (System.IO.FileInfo sfwFile in sfwFiles)
        {
            DatabaseHeader formatDetector = new DatabaseHeader();

            // Files whose header does not load are skipped without any report.
            if (formatDetector.Load(sfwFile.FullName) == ResultCode.aeNoError)
            {
                bool add = true;

                if (cloudAccountSupport == false)
                {
                    // When cloudAccountSupport is false, a file named, ignoring case, like
                    // ModuleLoader's application module file is left out.
                    if (string.Compare(sfwFile.Name, ModuleLoader.Instance().GetApplicationModuleFileName(), true) == 0)
                    {
                        add = false;
                    }
                }

                if (add == true)
                {
                    // A file is kept only under its canonical name, the Guid string plus extension
                    // that GetCanonicalFileName builds, compared ignoring case.
                    if (string.Compare(sfwFile.Name, formatDetector.GetGuid().ToString(StringResources.DecodeString(1878200918)) + StringResources.DecodeString(1878249526), true) != 0)
                    {
                        add = false;
                    }
                }

                if (add == true)
                {
                    // A later file with a Guid already listed is skipped, so the first one in
                    // GetFiles order is kept.
                    if (localTags.ContainsKey(formatDetector.GetGuid().ToString(StringResources.DecodeString(1878200918))))
                    {
                        add = false;
                    }
                }

                //check pass
                if (add == true)
                {
                    CredentialEntry tag = new CredentialEntry(sfwFile.FullName,
                                    formatDetector.GetCaption(),
                                    formatDetector.GetGuid().ToString(StringResources.DecodeString(1878200918)),
                                    formatDetector.GetAutoValidatePswd(),
                                    formatDetector.GetPswdType(),
                                    SyncedWallets.InList(formatDetector.GetGuid().ToString(StringResources.DecodeString(1878200918))));
                    localTags.Add(formatDetector.GetGuid().ToString(StringResources.DecodeString(1878200918)), tag);
                }
            }
        }

        return ResultCode.aeNoError;
    }

    /// <summary>
    /// Returns wallet_file_already_exist when filePath equals, ignoring case, the Caption of any
    /// listed wallet.
    /// </summary>
    public ResultCode CheckNameUnused(string filePath)
    {
        Dictionary<string, CredentialEntry> localTags;
        // Listing passes false for cloudAccountSupport, and any listing error is returned
        // unchanged.
        ResultCode re = ListWallets(out localTags, false);
        if (re != ResultCode.aeNoError)
        {
            return re;
        }

        foreach (CredentialEntry tag in localTags.Values)
        {
            if (string.Compare(filePath, tag.Caption, true) == 0)
            {
                return ResultCode.aeWALLET_NAME_ALREADY_EXISTS;
            }
        }

        return ResultCode.aeNoError;
    }

    public ResultCode CheckWalletExists(string walletID)
    {
        return this.FindExistingWallet(walletID, out string _unused);
    }

    /// <summary>
    /// walletID is loaded as a file path. If a wallet with the same Guid is already listed, its
    /// FilePath is returned in metaFilePath. The ListWallets result is not checked, so a listing
    /// failure leaves the dictionary empty and gives no_error.
    /// </summary>
    public ResultCode FindExistingWallet(string walletID, out string metaFilePath)
    {
        metaFilePath = null;

        DatabaseHeader formatDetector = new DatabaseHeader();
        // A file that cannot be loaded gives aeLOAD_WALLET_INVALID_FILE_FORMAT before any listing
        // is done.
        if (formatDetector.Load(walletID) != ResultCode.aeNoError)
        {
            return ResultCode.aeLOAD_WALLET_INVALID_FILE_FORMAT;
        }

        Dictionary<string, CredentialEntry> localTags;
        this.ListWallets(out localTags, false);

        if (localTags.ContainsKey(formatDetector.GetGuid().ToString(StringResources.DecodeString(1878200918))))
        {
            CredentialEntry tag = localTags[formatDetector.GetGuid().ToString(StringResources.DecodeString(1878200918))];
            metaFilePath = tag.FilePath;
            return ResultCode.aeWALLET_EXISTS_IN_WALLETS_LIBRARY;
        }

        return ResultCode.aeNoError;
    }

    public string MoveToWalletsDirectory(string walletSubfilePath)
    {
        string walletsDirectory = GetWalletsDirectory();
        // The source must have a loadable header; otherwise the name is null and Path.Combine
        // throws.
        string targetPath = System.IO.Path.Combine(walletsDirectory, GetCanonicalFileName(walletSubfilePath));
        // Nothing moves when the source already is the target, ignoring case. If the target
        // exists, the source stays where it is and the target path is still returned. The file is
        // copied and then the source deleted, so a failed copy leaves the source intact.
        if (string.Compare(walletSubfilePath, targetPath, true) != 0)
        {
            if (!System.IO.File.Exists(targetPath))
            {
                System.IO.File.Copy(walletSubfilePath, targetPath, false);
                System.IO.File.Delete(walletSubfilePath);
            }
        }

        return targetPath;
    }

    public bool IsCanonicalName(string filePath)
    {
        // The full path is compared, ignoring case, so a relative path never matches. A header
        // that fails to load gives a null canonical path, and any non-null path then compares as
        // false.
        string canonicalPath = GetCanonicalPath(filePath);
        return string.Compare(canonicalPath, filePath, true) == 0;
    }

    public string GetCanonicalFileName(string walletSubfilePath)
    {
        DatabaseHeader formatDetector = new DatabaseHeader();
        if (formatDetector.Load(walletSubfilePath) == ResultCode.aeNoError)
        {
            return formatDetector.GetGuid().ToString(StringResources.DecodeString(1878200918)) + StringResources.DecodeString(1878249526);
        }

        // Null means the header did not load.
        return null;
    }

    private string GetCanonicalPath(string walletSubfilePath)
    {
        DatabaseHeader formatDetector = new DatabaseHeader();
        if (formatDetector.Load(walletSubfilePath) == ResultCode.aeNoError)
        {
            return System.IO.Path.Combine(GetWalletsDirectory(), formatDetector.GetGuid().ToString(StringResources.DecodeString(1878200918)) + StringResources.DecodeString(1878249526));
        }

        return null;
    }

    public string GetWalletPathById(Guid walletGuid)
    {
        // Builds the path with the same naming rule but does not check that the file exists.
        return System.IO.Path.Combine(GetWalletsDirectory(), walletGuid.ToString(StringResources.DecodeString(1878200918)) + StringResources.DecodeString(1878249526));
    }
}
