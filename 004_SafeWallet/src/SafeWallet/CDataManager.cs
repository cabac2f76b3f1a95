/*
 * Loads, saves and tracks wallets stored in a binary format: a version number, an object count and
 * a run of typed, size-prefixed header objects, then the wallet body that CWallet reads and writes
 * itself. Loading runs from a file or memory stream through LoadWalletFromStreamEx and
 * ReadWalletFileHeaders, builds a CWallet from the header values, and lets CWallet.LoadFromFile
 * continue from the same stream position. Saving mirrors this with SaveWalletFileHeaders and then
 * CWallet.SaveToFile. One shared instance keeps open wallets in m_wallets and up to four recently
 * opened paths in CSettings.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace SafeWallet
{
  public class CDataManager
  {
    private const int RIJNDAEL_KEY_SIZE = 32;
    /// <summary>
    /// Byte length of the wallet salt object; the header reader reads exactly this many bytes for
    /// botSalt, matching the 16 that SaveWalletFileHeaders records.
    /// </summary>
    private const int RIJNDAEL_IV_SIZE = 16;
    private static CDataManager m_Instance;
    /// <summary>
    /// Open wallets mapped to their GUID in "N" form (32 hex digits, no hyphens);
    /// LoadWalletFromFile adds on request, AddWallet adds after a GUID check, and CloseWallet
    /// removes.
    /// </summary>
    public SortedList<CWallet, string> m_wallets = new SortedList<CWallet, string>();

    private CDataManager() { }

    /// <summary>
    /// Creates the instance on first call; the constructor is private, so every caller shares one
    /// wallet list.
    /// </summary>
    public static CDataManager GetDataManager()
    {
      if (CDataManager.m_Instance == null)
        CDataManager.m_Instance = new CDataManager();
      return CDataManager.m_Instance;
    }

    /// <summary>
    /// The only header version ReadWalletFileHeaders accepts; fallback template wallets are created
    /// with it.
    /// </summary>
    public static int CURRENT_WALLET_FILE_VERSION
    {
      get
      {
        return 1;
      }
    }

    /// <summary>
    /// Opens the file read-only, loads the whole wallet through LoadWalletFromStreamEx, and closes
    /// the file before registering the result. Any exception while opening or reading becomes
    /// aeLOAD_WALLET_INVALID_FILE_FORMAT. A non-success code from the stream loader is passed back
    /// unchanged, and resultWallet then stays null.
    /// </summary>
    public EAppErrors LoadWalletFromFile(
      string fileName,
      string userPassword,
      bool StoreInWalletList,
      bool stringVerification,
      out CWallet resultWallet,
      CWallet.EWalletType walletType,
      byte[] pswdSalt)
    {
      EAppErrors eappErrors = EAppErrors.aeNoError;
      resultWallet = null;
      CWallet Wallet = null;
      FileStream fileStream = null;
      try
      {
        fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
        eappErrors = this.LoadWalletFromStreamEx(fileStream, userPassword, fileName, out Wallet, stringVerification, walletType, pswdSalt);
        // The file is closed only after loading, because the wallet body is read from this stream.
        fileStream.Close();
      }
      catch (Exception ex)
      {
        if (fileStream != null)
          fileStream.Close();
        Console.WriteLine("LoadWalletFromFile::exception {0}", ex.Message);
        return EAppErrors.aeLOAD_WALLET_INVALID_FILE_FORMAT;
      }
      // This check comes before Wallet is used, because the stream loader can leave a partly built
      // wallet assigned even when it returns an error.
      if (eappErrors != EAppErrors.aeNoError)
        return eappErrors;
      if (Wallet != null)
      {
        // This Add runs outside the try, so if m_wallets already holds an equal key, the
        // SortedList exception reaches the caller.
        if (StoreInWalletList)
          this.m_wallets.Add(Wallet, Wallet.RootGUID.ToString("N"));
        resultWallet = Wallet;
      }
      return eappErrors;
    }

    /// <summary>
    /// Loads from a stream positioned at a wallet header, with no password, file name or salt, and
    /// without string verification. The result is not added to m_wallets, and the stream is left
    /// open for the caller.
    /// </summary>
    public EAppErrors LoadWalletStructureFromMemory(
      MemoryStream memoryStream,
      out CWallet resultWallet,
      CWallet.EWalletType walletType)
    {
      EAppErrors eappErrors = EAppErrors.aeNoError;
      resultWallet = null;
      CWallet Wallet = null;
      try
      {
        eappErrors = this.LoadWalletFromStreamEx(memoryStream, null, null, out Wallet, false, walletType, null);
      }
      catch (Exception ex)
      {
        Console.WriteLine("LoadWalletFromFile::exception {0}", ex.Message);
        return EAppErrors.aeLOAD_WALLET_INVALID_FILE_FORMAT;
      }
      if (eappErrors != EAppErrors.aeNoError)
        return eappErrors;
      if (Wallet != null)
        resultWallet = Wallet;
      return eappErrors;
    }

    /// <summary>
    /// Reads the header objects, builds a CWallet from them plus the caller's password, type and
    /// salt, then lets the wallet read its body from the same stream, which must still be
    /// positioned right after the header. Every header error, including an unsupported version, is
    /// reported as aeLOAD_WALLET_INVALID_FILE_FORMAT. Exceptions map to unauthorized access or
    /// invalid format.
    /// </summary>
    public EAppErrors LoadWalletFromStreamEx(
      Stream readStream,
      string Password,
      string fileName,
      out CWallet Wallet,
      bool stringVerification,
      CWallet.EWalletType walletType,
      byte[] pswdSalt)
    {
      EAppErrors eappErrors = EAppErrors.aeNoError;
      Wallet = null;
      try
      {
        int FileVersion = 0;
        Guid GUID = new Guid();
        DateTime LastSyncDate = CAppConvertor.EpochTimeMinValue;
        string Caption;
        byte[] walletSalt;
        bool PswdModifiedSinceLastSync;
        Guid LastActiveItemGUID;
        bool AutoValidateWalletPswd;
        int PswdType;
        bool IncludeRecentlyUsedFolder;
        eappErrors = this.ReadWalletFileHeaders(readStream, out FileVersion, out GUID, out LastSyncDate, out Caption, out PswdModifiedSinceLastSync, out walletSalt, out LastActiveItemGUID, out AutoValidateWalletPswd, out PswdType, out IncludeRecentlyUsedFolder);
        if (eappErrors != EAppErrors.aeNoError)
          return EAppErrors.aeLOAD_WALLET_INVALID_FILE_FORMAT;
        try
        {
          Wallet = new CWallet(FileVersion, GUID, LastSyncDate, PswdModifiedSinceLastSync, walletSalt, Password, LastActiveItemGUID, walletType, pswdSalt, AutoValidateWalletPswd, PswdType, IncludeRecentlyUsedFolder);
          if (fileName != null)
            Wallet.RootFileName = fileName;
          Wallet.Caption = Caption;
          // The body load's code becomes this method's result; if the load fails, Wallet is
          // already assigned.
          eappErrors = Wallet.LoadFromFile(readStream, stringVerification);
        }
        finally
        {
          Console.WriteLine("LoadWalletFromStreamEx::Reached finally handling");
        }
      }
      catch (IndexOutOfRangeException ex)
      {
        Console.WriteLine("LoadWalletFromStreamEx::IndexOutOfRangeException exception: {0}", ex.Message);
        return EAppErrors.aeLOAD_WALLET_INVALID_FILE_FORMAT;
      }
      catch (CryptographicException ex)
      {
        Console.WriteLine("LoadWalletFromStreamEx::CryptographicException exception: {0}", ex.Message);
        return EAppErrors.aeLOAD_WALLET_INVALID_FILE_FORMAT;
      }
      catch (UnauthorizedAccessException ex)
      {
        Console.WriteLine("LoadWalletFromStreamEx::UnauthorizedAccessException exception: {0}", ex.Message);
        return EAppErrors.aeLOAD_WALLET_UNAUTHORIZED_ACCESS;
      }
      catch (Exception ex)
      {
        Console.WriteLine("LoadWalletFromStreamEx::exception: {0}", ex.Message);
        return EAppErrors.aeLOAD_WALLET_INVALID_FILE_FORMAT;
      }
      return eappErrors;
    }

    /// <summary>
    /// Parses version 1 headers: a count, then that many objects, each introduced by a CFileObject
    /// giving its type and size. Objects may come in any order, and a repeated type overwrites the
    /// earlier value. The outs are first set to defaults, so absent optional objects keep them; for
    /// example, AutoValidateWalletPswd stays true and PswdType stays 0.
    /// </summary>
    private EAppErrors ReadWalletFileHeaders(
      Stream readStream,
      out int FileVersion,
      out Guid GUID,
      out DateTime LastSyncDate,
      out string Caption,
      out bool PswdModifiedSinceLastSync,
      out byte[] walletSalt,
      out Guid LastActiveItemGUID,
      out bool AutoValidateWalletPswd,
      out int PswdType,
      out bool IncludeRecentlyUsedFolder)
    {
      EAppErrors eappErrors = EAppErrors.aeNoError;
      FileVersion = 0;
      // A fresh GUID is only a placeholder; a header without a botGuid object is rejected at the
      // end.
      GUID = Guid.NewGuid();
      walletSalt = null;
      LastSyncDate = DateTime.MinValue;
      Caption = "";
      PswdModifiedSinceLastSync = false;
      LastActiveItemGUID = Guid.Empty;
      AutoValidateWalletPswd = true;
      PswdType = 0;
      IncludeRecentlyUsedFolder = true;
      eappErrors = CSWStreamInterface.ReadInt(readStream, out FileVersion);
      if (eappErrors != EAppErrors.aeNoError)
        return eappErrors;
      // Any version other than 1 returns aeFILE_VERSION_IS_NOT_SUPPORTED without reading further.
      switch (FileVersion)
      {
        case 1:
          int Length = 0;
          eappErrors = CSWStreamInterface.ReadInt(readStream, out Length);
          if (eappErrors != EAppErrors.aeNoError)
            return eappErrors;
          // One CFileObject is reused; each LoadFromFile overwrites its type and size with the
          // next object's.
          CFileObject FileObject = new CFileObject();
          bool hasGuid = false;
          bool hasModificationDate = false;
          bool hasCaption = false;
          bool hasSalt = false;
          bool hasPswdModified = false;
          for (int index = 0; index < Length; ++index)
          {
            eappErrors = FileObject.LoadFromFile(readStream);
            if (eappErrors != EAppErrors.aeNoError)
              return eappErrors;
            switch (FileObject.FileObjectType)
            {
              case CFileObject.EFileObjectType.botGuid:
                eappErrors = CSWStreamInterface.ReadGuid(readStream, out GUID);
                if (eappErrors != EAppErrors.aeNoError)
                  return eappErrors;
                hasGuid = true;
                continue;
              case CFileObject.EFileObjectType.botSalt:
                eappErrors = CSWStreamInterface.ReadByteArray(readStream, out walletSalt, RIJNDAEL_IV_SIZE);
                if (eappErrors != EAppErrors.aeNoError)
                  return eappErrors;
                hasSalt = true;
                continue;
              case CFileObject.EFileObjectType.botModificationDate:
                eappErrors = CSWStreamInterface.ReadDateTime(readStream, out LastSyncDate);
                if (eappErrors != EAppErrors.aeNoError)
                  return eappErrors;
                hasModificationDate = true;
                continue;
              case CFileObject.EFileObjectType.botCaption:
                eappErrors = CSWStreamInterface.ReadString(readStream, out Caption);
                if (eappErrors != EAppErrors.aeNoError)
                  return eappErrors;
                hasCaption = true;
                continue;
              case CFileObject.EFileObjectType.botPswdModifiedSinceLastSync:
                eappErrors = CSWStreamInterface.ReadBool(readStream, out PswdModifiedSinceLastSync);
                if (eappErrors != EAppErrors.aeNoError)
                  return eappErrors;
                hasPswdModified = true;
                continue;
              // Last active item, auto-validate, password type and recently-used-folder set no
              // flag, so files without them still load with the defaults above.
              case CFileObject.EFileObjectType.botLastActiveItemGuid:
                eappErrors = CSWStreamInterface.ReadGuid(readStream, out LastActiveItemGUID);
                if (eappErrors != EAppErrors.aeNoError)
                  return eappErrors;
                continue;
              case CFileObject.EFileObjectType.botAutoValidatePswd:
                eappErrors = CSWStreamInterface.ReadBool(readStream, out AutoValidateWalletPswd);
                if (eappErrors != EAppErrors.aeNoError)
                  return eappErrors;
                continue;
              case CFileObject.EFileObjectType.botPswdType:
                // A password type object of size 1 is stepped over, and PswdType keeps 0; any
                // other size is read as an int.
                if (FileObject.Size == 1L)
                {
                  readStream.Position += FileObject.Size;
                  continue;
                }
                eappErrors = CSWStreamInterface.ReadInt(readStream, out PswdType);
                if (eappErrors != EAppErrors.aeNoError)
                  return eappErrors;
                continue;
              case CFileObject.EFileObjectType.botIncludeRecentlyUsedFolder:
                eappErrors = CSWStreamInterface.ReadBool(readStream, out IncludeRecentlyUsedFolder);
                if (eappErrors != EAppErrors.aeNoError)
                  return eappErrors;
                continue;
              // Unknown object types are skipped by their recorded size, which needs a seekable
              // stream and a correct Size.
              default:
                readStream.Position += FileObject.Size;
                continue;
            }
          }
          // Succeeds only if all five required objects were seen: GUID, modification date,
          // caption, salt and password-modified flag. For example, nine objects with no caption
          // fail here.
          return !hasGuid || !hasModificationDate || !hasCaption || !hasSalt || !hasPswdModified ? EAppErrors.aeLOAD_WALLET_INVALID_FILE_FORMAT : EAppErrors.aeNoError;
        default:
          return EAppErrors.aeFILE_VERSION_IS_NOT_SUPPORTED;
      }
    }

    /// <summary>
    /// Writes the header that ReadWalletFileHeaders parses: the version, the object count, then
    /// nine type/size markers, each followed by its value. The count must equal the number of
    /// objects written. Each recorded size must match the bytes of its value, because readers skip
    /// unknown objects by that size. Stops at the first write error and returns it.
    /// </summary>
    public EAppErrors SaveWalletFileHeaders(
      Stream writeStream,
      int FileVersion,
      Guid walletGuid,
      DateTime LastSyncDate,
      string WalletCaption,
      bool PswdModifiedSinceLastSync,
      byte[] walletSalt,
      Guid LastActiveItemGUID,
      bool AutoValidateWalletPswd,
      int PswdType,
      bool IncludeRecentlyUsedFolder)
    {
      EAppErrors error = EAppErrors.aeNoError;
      CFileObject fileObject = new CFileObject();
      error = CSWStreamInterface.WriteInt(writeStream, FileVersion);
      if (error != EAppErrors.aeNoError)
        return error;
      // Object count; it must change whenever an object is added or removed below.
      error = CSWStreamInterface.WriteInt(writeStream, 9);
      if (error != EAppErrors.aeNoError)
        return error;
      error = fileObject.SaveToFile(writeStream, 16L, CFileObject.EFileObjectType.botGuid);
      if (error != EAppErrors.aeNoError)
        return error;
      error = CSWStreamInterface.WriteByteArray(writeStream, walletGuid.ToByteArray());
      if (error != EAppErrors.aeNoError)
        return error;
      // The salt size is recorded as 16 whatever walletSalt's length, and the reader reads 16
      // bytes, so the salt must be exactly 16 bytes.
      error = fileObject.SaveToFile(writeStream, 16L, CFileObject.EFileObjectType.botSalt);
      if (error != EAppErrors.aeNoError)
        return error;
      error = CSWStreamInterface.WriteByteArray(writeStream, walletSalt);
      if (error != EAppErrors.aeNoError)
        return error;
      error = fileObject.SaveToFile(writeStream, 4L, CFileObject.EFileObjectType.botModificationDate);
      if (error != EAppErrors.aeNoError)
        return error;
      error = CSWStreamInterface.WriteDateTime(writeStream, LastSyncDate);
      if (error != EAppErrors.aeNoError)
        return error;
      // The caption size is 4 plus its big-endian UTF-16 byte count; for example, "Home" gives 4 +
      // 8 = 12. It has to equal what WriteString emits.
      long size = (long) (4 + Encoding.BigEndianUnicode.GetByteCount(WalletCaption));
      error = fileObject.SaveToFile(writeStream, size, CFileObject.EFileObjectType.botCaption);
      if (error != EAppErrors.aeNoError)
        return error;
      error = CSWStreamInterface.WriteString(writeStream, WalletCaption);
      if (error != EAppErrors.aeNoError)
        return error;
      error = fileObject.SaveToFile(writeStream, 1L, CFileObject.EFileObjectType.botPswdModifiedSinceLastSync);
      if (error != EAppErrors.aeNoError)
        return error;
      error = CSWStreamInterface.WriteBool(writeStream, PswdModifiedSinceLastSync);
      if (error != EAppErrors.aeNoError)
        return error;
      error = fileObject.SaveToFile(writeStream, 16L, CFileObject.EFileObjectType.botLastActiveItemGuid);
      if (error != EAppErrors.aeNoError)
        return error;
      error = CSWStreamInterface.WriteByteArray(writeStream, LastActiveItemGUID.ToByteArray());
      if (error != EAppErrors.aeNoError)
        return error;
      error = fileObject.SaveToFile(writeStream, 1L, CFileObject.EFileObjectType.botAutoValidatePswd);
      if (error != EAppErrors.aeNoError)
        return error;
      error = CSWStreamInterface.WriteBool(writeStream, AutoValidateWalletPswd);
      if (error != EAppErrors.aeNoError)
        return error;
      // Written as a 4-byte int; the reader reads an int only when the recorded size is not 1.
      error = fileObject.SaveToFile(writeStream, 4L, CFileObject.EFileObjectType.botPswdType);
      if (error != EAppErrors.aeNoError)
        return error;
      error = CSWStreamInterface.WriteInt(writeStream, PswdType);
      if (error != EAppErrors.aeNoError)
        return error;
      error = fileObject.SaveToFile(writeStream, 1L, CFileObject.EFileObjectType.botIncludeRecentlyUsedFolder);
      if (error != EAppErrors.aeNoError)
        return error;
      error = CSWStreamInterface.WriteBool(writeStream, IncludeRecentlyUsedFolder);
      if (error != EAppErrors.aeNoError)
        return error;
      return EAppErrors.aeNoError;
    }

    /// <summary>
    /// Writes header then body to RootFileName, replacing any existing file. Returns true only when
    /// the header write reported no error and no cryptographic or access exception occurred. Other
    /// exceptions, such as I/O errors, propagate to the caller.
    /// </summary>
    public bool SaveWalletToFile(CWallet baseWallet)
    {
      EAppErrors eappErrors = EAppErrors.aeNoError;
      try
      {
        string walletsMainFolder = CWalletsManager.GetInstance().GetWalletsMainFolder();
        // This creates the wallets main folder, not necessarily the folder named in RootFileName.
        if (!Directory.Exists(walletsMainFolder))
          Directory.CreateDirectory(walletsMainFolder);
        FileStream fileStream = new FileStream(baseWallet.RootFileName, FileMode.Create);
        // The whole file stays locked while writing; the finally block unlocks and closes it even
        // if the body write throws.
        fileStream.Lock(0L, long.MaxValue);
        eappErrors = this.SaveWalletFileHeaders(fileStream, baseWallet.RootFileVersion, baseWallet.RootGUID, baseWallet.RootLastSyncDate, baseWallet.Caption, baseWallet.PswdModifiedSinceLastSync, baseWallet.GetSalt(), baseWallet.LastActiveItemGUID, baseWallet.AutoValidateWalletPswd, baseWallet.PswdType, baseWallet.IncludeRecentlyUsedFolder);
        try
        {
          // The body is written only after a successful header.
          if (eappErrors == EAppErrors.aeNoError)
            baseWallet.SaveToFile(fileStream);
        }
        finally
        {
          fileStream.Unlock(0L, long.MaxValue);
          fileStream.Close();
        }
      }
      catch (CryptographicException)
      {
        eappErrors = EAppErrors.aeSAVE_WALLET_CRYPTOGRAPHIC_ERROR;
      }
      catch (UnauthorizedAccessException)
      {
        eappErrors = EAppErrors.aeSAVE_WALLET_UNAUTHORIZED_ACCESS;
      }
      return eappErrors == EAppErrors.aeNoError;
    }

    /// <summary>
    /// Same header-then-body sequence as SaveWalletToFile, written into the caller's stream at its
    /// current position, without rewinding or closing it. StreamLength is the stream's total
    /// length, so it also counts any earlier content. It is set in finally even if the body write
    /// throws.
    /// </summary>
    public bool SaveWalletToMemory(CWallet Wallet, ref MemoryStream streamWallet, out int StreamLength)
    {
      StreamLength = 0;
      EAppErrors eappErrors = EAppErrors.aeNoError;
      try
      {
        eappErrors = this.SaveWalletFileHeaders(streamWallet, Wallet.RootFileVersion, Wallet.RootGUID, Wallet.RootLastSyncDate, Wallet.Caption, Wallet.PswdModifiedSinceLastSync, Wallet.GetSalt(), Wallet.LastActiveItemGUID, Wallet.AutoValidateWalletPswd, Wallet.PswdType, Wallet.IncludeRecentlyUsedFolder);
        try
        {
          if (eappErrors == EAppErrors.aeNoError)
            Wallet.SaveToFile(streamWallet);
        }
        finally
        {
          StreamLength = (int) streamWallet.Length;
        }
      }
      catch (CryptographicException)
      {
        eappErrors = EAppErrors.aeSAVE_WALLET_CRYPTOGRAPHIC_ERROR;
      }
      catch (UnauthorizedAccessException)
      {
        eappErrors = EAppErrors.aeSAVE_WALLET_UNAUTHORIZED_ACCESS;
      }
      return eappErrors == EAppErrors.aeNoError;
    }

    /// <summary>
    /// Creates and registers a normal wallet with no salt and no last active item. Returns null
    /// without changes when m_wallets already holds the same GUID; that check is a linear
    /// ContainsValue scan over the "N" strings.
    /// </summary>
    public CWallet AddWallet(
      int walletFileVersion,
      Guid walletGuid,
      DateTime walletLastSync,
      string Password,
      bool AutoValidateWalletPswd,
      int PswdType,
      bool IncludeRecentlyUsedFolder)
    {
      if (this.m_wallets.ContainsValue(walletGuid.ToString("N")))
        return null;
      CWallet resultWallet = new CWallet(walletFileVersion, walletGuid, walletLastSync, false, null, Password, Guid.Empty, CWallet.EWalletType.wtNormal, null, AutoValidateWalletPswd, PswdType, IncludeRecentlyUsedFolder);
      this.m_wallets.Add(resultWallet, walletGuid.ToString("N"));
      return resultWallet;
    }

    /// <summary>
    /// As above, for a wallet that is saved to walletFileName and has no recently used folder.
    /// </summary>
    public CWallet AddWallet(
      string walletFileName,
      int walletFileVersion,
      Guid walletGuid,
      DateTime walletLastSync,
      string Password)
    {
      // RootFileName is set only when a wallet was created; on a duplicate GUID the file name is
      // discarded.
      CWallet resultWallet = this.AddWallet(walletFileVersion, walletGuid, walletLastSync, Password, true, 0, false);
      if (resultWallet != null)
        resultWallet.RootFileName = walletFileName;
      return resultWallet;
    }

    /// <summary>
    /// The recent wallets in slot order; empty slots and missing files are left out.
    /// </summary>
    public void GetLastOpenedWallets(out List<string> wallets)
    {
      wallets = new List<string>();
      this.TryToAddRecentlyUsedWalletFileToList(wallets, CSettings.Get.RecentWallet1);
      this.TryToAddRecentlyUsedWalletFileToList(wallets, CSettings.Get.RecentWallet2);
      this.TryToAddRecentlyUsedWalletFileToList(wallets, CSettings.Get.RecentWallet3);
      this.TryToAddRecentlyUsedWalletFileToList(wallets, CSettings.Get.RecentWallet4);
    }

    /// <summary>
    /// Existence is checked at call time, so a file deleted since it was recorded drops out of the
    /// list.
    /// </summary>
    private bool TryToAddRecentlyUsedWalletFileToList(List<string> walletsList, string walletFilePath)
    {
      if (string.IsNullOrEmpty(walletFilePath) || !System.IO.File.Exists(walletFilePath))
        return false;
      walletsList.Add(walletFilePath);
      return true;
    }

    /// <summary>
    /// Moves the file to the front and keeps at most 4. The settings change in memory only, until
    /// CSettings.Save runs.
    /// </summary>
    public void AddWalletToLastOpenedWallets(string newWalletFileName)
    {
      List<string> wallets;
      this.GetLastOpenedWallets(out wallets);
      wallets.Remove(newWalletFileName);
      // Example: with slots A, B, C, D, reopening C gives C, A, B, D, and a new file E gives E, A,
      // B, C, dropping D. Matching uses exact string equality, and missing files were already
      // removed before the shift.
      CSettings.Get.RecentWallet1 = newWalletFileName;
      CSettings.Get.RecentWallet2 = wallets.Count > 0 ? wallets[0] : "";
      CSettings.Get.RecentWallet3 = wallets.Count > 1 ? wallets[1] : "";
      CSettings.Get.RecentWallet4 = wallets.Count > 2 ? wallets[2] : "";
    }

    /// <summary>
    /// Closes the wallet first, which saves it and sets the caller's reference to null, so the path
    /// is captured beforehand. A delete failure is shown in a message box and returned as
    /// aeFAILD_TO_DELETE_WALLET_FILE.
    /// </summary>
    public EAppErrors DeleteWallet(ref CWallet wallet)
    {
      string rootFileName = wallet.RootFileName;
      this.CloseWallet(ref wallet);
      try
      {
        System.IO.File.Delete(rootFileName);
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message, "Error");
        return EAppErrors.aeFAILD_TO_DELETE_WALLET_FILE;
      }
      return EAppErrors.aeNoError;
    }

    /// <summary>
    /// Removes the wallet from m_wallets if present, saves it to its file, and clears the caller's
    /// reference. Returns aeNoError whatever SaveWalletToFile reports.
    /// </summary>
    public EAppErrors CloseWallet(ref CWallet Wallet)
    {
      if (this.m_wallets.ContainsKey(Wallet))
        this.m_wallets.Remove(Wallet);
      this.SaveWalletToFile(Wallet);
      Wallet = null;
      return EAppErrors.aeNoError;
    }

    /// <summary>
    /// This overload and the other short ones call the full overload and discard the outputs they
    /// don't expose.
    /// </summary>
    public bool GetWalletHeaders(string fileName, out string walletName, out string walletGuid)
    {
      bool walletAutoValidate;
      int walletPswdType;
      return this.GetWalletHeaders(fileName, out walletName, out walletGuid, out walletAutoValidate, out walletPswdType);
    }

    public bool GetWalletHeaders(string fileName, out string walletName)
    {
      string walletGuid;
      bool walletAutoValidate;
      int walletPswdType;
      return this.GetWalletHeaders(fileName, out walletName, out walletGuid, out walletAutoValidate, out walletPswdType);
    }

    public bool GetWalletHeaders(string fileName, out string walletName, out bool walletAutoValidate)
    {
      string walletGuid;
      int walletPswdType;
      return this.GetWalletHeaders(fileName, out walletName, out walletGuid, out walletAutoValidate, out walletPswdType);
    }

    /// <summary>
    /// Reads only the header, so no password is needed: walletName gets the caption and walletGuid
    /// the GUID in "N" form. Returns false on any header error or exception; the outs may then hold
    /// defaults or values read before the failure.
    /// </summary>
    public bool GetWalletHeaders(string fileName, out string walletName, out string walletGuid, out bool walletAutoValidate, out int walletPswdType)
    {
      walletName = "";
      walletGuid = "";
      walletAutoValidate = true;
      walletPswdType = 0;
      FileStream fileStream = null;
      try
      {
        fileStream = new FileStream(fileName, FileMode.Open);
        int FileVersion = 0;
        Guid GUID;
        DateTime LastSyncDate;
        bool PswdModifiedSinceLastSync;
        byte[] walletSalt = null;
        Guid LastActiveItemGUID;
        bool IncludeRecentlyUsedFolder;
        if (this.ReadWalletFileHeaders(fileStream, out FileVersion, out GUID, out LastSyncDate, out walletName, out PswdModifiedSinceLastSync, out walletSalt, out LastActiveItemGUID, out walletAutoValidate, out walletPswdType, out IncludeRecentlyUsedFolder) != EAppErrors.aeNoError)
        {
          fileStream.Close();
          return false;
        }
        walletGuid = GUID.ToString("N");
        fileStream.Close();
      }
      catch
      {
        if (fileStream != null)
          fileStream.Close();
        return false;
      }
      return true;
    }
  }
}
