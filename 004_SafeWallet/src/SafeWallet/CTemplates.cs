/*
 * Provides two template wallets: fixed templates read from the application's startup folder, and
 * custom templates kept in the wallets main folder. Both load lazily the first time either folder
 * property is read. VerifyInit first moves a custom templates file from its old application data
 * location, then loads through CDataManager each wallet not yet in memory. When loading fails, it
 * falls back to an empty wallet with a preset GUID and caption. ResetCustomTemplates drops only
 * the custom wallet so the next access reloads it, and SaveCustomTemplates writes it back.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace SafeWallet
{
  public class CTemplates
  {
    /// <summary>
    /// Shared instance from GetInstance; the constructor is public, so a separately constructed
    /// instance loads its own copies.
    /// </summary>
    private static CTemplates m_Instance;
    private bool Initialized;
    private CWallet CustomTemplates;
    private CWallet FixedTemplates;
    private string strCustomTemplates = "Custom Templates";
    private string strFixedTemplates = "Fixed Templates";
    /// <summary>
    /// Password passed both when loading template files and when creating fallback template
    /// wallets.
    /// </summary>
    private string STR_TEMPLATES_PSWD = "SWTemplates";
    /// <summary>
    /// GUID given to a fallback fixed templates wallet when its file can't be loaded.
    /// </summary>
    private Guid m_GuidFixedTemplates = new Guid(67305985, (short) 1541, (short) 2055, (byte) 9, (byte) 10, (byte) 11, (byte) 12, (byte) 13, (byte) 14, (byte) 15, (byte) 16);
    /// <summary>
    /// GUID given to a fallback custom templates wallet; its "N" form also names the custom
    /// templates file.
    /// </summary>
    private Guid m_GuidCustomTemplates = new Guid(67305985, (short) 1541, (short) 2055, (byte) 9, (byte) 10, (byte) 11, (byte) 12, (byte) 13, (byte) 14, (byte) 15, (byte) 17);
    /// <summary>
    /// Name of the custom templates file in the old application data location.
    /// </summary>
    private string CUSTOM_TEMPLATES_FILE_NAME = "cstmtmplt.tpt";

    public static CTemplates GetInstance()
    {
      if (CTemplates.m_Instance == null)
        CTemplates.m_Instance = new CTemplates();
      return CTemplates.m_Instance;
    }

    public CTemplates() { }

    private Guid GuidFixedTemplates
    {
      get
      {
        return this.m_GuidFixedTemplates;
      }
    }

    private string FileNameFixedTemplates
    {
      get
      {
        return "0403020106050807090a0b0c0d0e0f10.english.tpt";
      }
    }

    public Guid GuidCustomTemplates
    {
      get
      {
        return this.m_GuidCustomTemplates;
      }
    }

    public string FileNameCustomTemplates
    {
      get
      {
        return this.GuidCustomTemplates.ToString("N") + ".swlt";
      }
    }

    /// <summary>
    /// Reading this property triggers the lazy load in VerifyInit.
    /// </summary>
    public CFolder CustomTemplatesFolder
    {
      get
      {
        this.VerifyInit();
        return this.CustomTemplates;
      }
    }

    public CFolder FixedTemplatesFolder
    {
      get
      {
        this.VerifyInit();
        return this.FixedTemplates;
      }
    }

    /// <summary>
    /// Same wallet as FixedTemplatesFolder.
    /// </summary>
    public CFolder SafeWalletTemplatesFolder
    {
      get
      {
        return this.FixedTemplatesFolder;
      }
    }

    /// <summary>
    /// Where the custom templates are loaded from and saved to.
    /// </summary>
    public static string GetCustomTemplatesFilePath()
    {
      return Path.Combine(CWalletsManager.GetInstance().GetWalletsMainFolder(), CTemplates.GetInstance().FileNameCustomTemplates);
    }

    /// <summary>
    /// The move runs first so the custom load finds the file in its new place. Only wallets still
    /// null are loaded, so after ResetCustomTemplates the fixed templates are kept. If the move
    /// throws, Initialized stays false and the step is retried on the next access.
    /// </summary>
    private void VerifyInit()
    {
      if (this.Initialized)
        return;
      this.V2CompatibilityMoveCustomTemplatesFilePath();
      if (this.FixedTemplates == null)
        this.LoadCTemplatesFolderFromFile(out this.FixedTemplates, Application.StartupPath, this.FileNameFixedTemplates, this.GuidFixedTemplates, this.strFixedTemplates, CWallet.EWalletType.wtFixedTemplate, EObjectIconIndexes.oiiTEMPLATES_ICON_IDX);
      if (this.CustomTemplates == null)
        this.LoadCTemplatesFolderFromFile(out this.CustomTemplates, CWalletsManager.GetInstance().GetWalletsMainFolder(), this.FileNameCustomTemplates, this.GuidCustomTemplates, this.strCustomTemplates, CWallet.EWalletType.wtCustomTemplate, EObjectIconIndexes.oiiTEMPLATES_ICON_IDX);
      this.Initialized = true;
    }

    private void V2CompatibilityMoveCustomTemplatesFilePath()
    {
      string appDataFolder = U3Interface.GetFolderPath(Environment.SpecialFolder.ApplicationData);
      if (!Directory.Exists(appDataFolder))
        return;
      string oldTemplatesPath = appDataFolder + "\\" + this.CUSTOM_TEMPLATES_FILE_NAME;
      if (!System.IO.File.Exists(oldTemplatesPath))
        return;
      string walletsMainFolder = CWalletsManager.GetInstance().GetWalletsMainFolder();
      string libraryFileName = CWalletsManager.GetInstance().WalletPathToWalletsLibraryFileName(oldTemplatesPath);
      if (string.IsNullOrEmpty(walletsMainFolder) || string.IsNullOrEmpty(libraryFileName))
        return;
      if (!Directory.Exists(walletsMainFolder))
      {
        try
        {
          Directory.CreateDirectory(walletsMainFolder);
        }
        catch
        {
          return;
        }
      }
      string destFileName = Path.Combine(walletsMainFolder, libraryFileName);
      // An existing file at the destination wins; the old file is deleted either way.
      if (!System.IO.File.Exists(destFileName))
        System.IO.File.Copy(oldTemplatesPath, destFileName);
      System.IO.File.Delete(oldTemplatesPath);
    }

    /// <summary>
    /// Loads with the templates password, without adding to the wallet list and without string
    /// verification. Any error or null result yields a new empty wallet with defaultGuid, the epoch
    /// minimum sync date and defaultCaption, so the out value is non-null unless an exception is
    /// thrown.
    /// </summary>
    private void LoadCTemplatesFolderFromFile(
      out CWallet walletTemplates,
      string srcFolder,
      string srcFileName,
      Guid defaultGuid,
      string defaultCaption,
      CWallet.EWalletType walletType,
      EObjectIconIndexes IconIndex)
    {
      walletTemplates = null;
      if (!Directory.Exists(srcFolder))
        Directory.CreateDirectory(srcFolder);
      string filePath = Path.Combine(srcFolder, srcFileName);
      if (CDataManager.GetDataManager().LoadWalletFromFile(filePath, this.STR_TEMPLATES_PSWD, false, false, out walletTemplates, walletType, null) != EAppErrors.aeNoError || walletTemplates == null)
      {
        walletTemplates = new CWallet(CDataManager.CURRENT_WALLET_FILE_VERSION, defaultGuid, CAppConvertor.EpochTimeMinValue, false, null, this.STR_TEMPLATES_PSWD, Guid.Empty, walletType, null, true, 0, false);
        walletTemplates.Caption = defaultCaption;
      }
      // Set on both a loaded wallet and a fallback wallet.
      walletTemplates.IconIndex = (int) IconIndex;
    }

    public void SaveCustomTemplates()
    {
      // Going through the property loads the templates first if needed.
      CDataManager.GetDataManager().SaveWalletToFile((CWallet) this.CustomTemplatesFolder);
    }

    public void UpdateTemplatesPathIfLoaded(string newCustomTemplatesPath)
    {
      // If nothing is loaded yet, nothing changes; the next load reads FileNameCustomTemplates
      // from the wallets main folder.
      if (this.CustomTemplates == null)
        return;
      this.CustomTemplates.RootFileName = newCustomTemplatesPath;
    }

    public void ResetCustomTemplates()
    {
      // Unsaved in-memory changes to the custom wallet are dropped; the fixed wallet stays loaded.
      this.CustomTemplates = null;
      this.Initialized = false;
    }
  }
}
