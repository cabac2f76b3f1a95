using System;
using System.IO;
using System.Windows.Forms;

public sealed class ModuleLoader
{
	static ModuleLoader obStashMgr;
	private const int StashIconIndex = (int)SafeWallet.EObjectIconIndexes.oiiTEMPLATES_ICON_IDX;
	private Boolean m_boInit;
	private SecureContainer m_obNewStash;
	private SecureContainer m_obCurrStash;
	private String m_sNewFriendlyName = StringResources.DecodeString(1878202905);
	private String m_sCurrFriendlyName = StringResources.DecodeString(1878202758);
	private String m_sStashPass = StringResources.DecodeString(1878146018);
	private System.Guid m_uidCurrStashId = new System.Guid("{04030201-0605-0807-090a-0b0c0d0e0f10}");
	private System.Guid m_uidNewStashId = new System.Guid("{04030201-0605-0807-090a-0b0c0d0e0f11}");
	private string m_sFilePath = @"SafeWallet.bstash";


	public ModuleLoader()
	{
	}


	/// <summary>
	/// Creates the single instance lazily, without locking. Callers on different threads could each
	/// create one.
	/// </summary>
	public static ModuleLoader Instance()
	{
		if (obStashMgr == null)
			obStashMgr = new ModuleLoader();

		return obStashMgr;
	}


	private System.Guid BotCurrentStashIdentifier()
	{
		return m_uidCurrStashId;
	}


	private String BotCurrentStashFilename()
	{
		return StringResources.DecodeString(1878146001);
	}


	public System.Guid ModuleGuid()
	{
		return m_uidNewStashId;
	}


	public String GetApplicationModuleFileName()
	{
		return ModuleGuid().ToString("D") + ".bstash";
	}


	public Folder GetApplicationModule()
	{
		// Initialise if not already
		InitStashes();

		return m_obNewStash;
	}


	public Folder GetStartupModule()
	{
		// Initialise if not already
		InitStashes();

		return m_obCurrStash;
	}


	/// <summary>
	/// Runs its body once per Reset cycle. The legacy move runs first, so any relocated file is
	/// already in the wallets directory before that directory is loaded from.
	/// </summary>
	private void InitStashes()
	{
		// On first run
		if (m_boInit == false)
		{
			MoveLegacyStash();

			// Open or create the current stash
			if (m_obCurrStash == null)
				LoadStash(out m_obCurrStash, Application.StartupPath, BotCurrentStashFilename(), BotCurrentStashIdentifier(), m_sCurrFriendlyName, SecureContainer.EWalletType.wtFixedTemplate, StashIconIndex);

			// Open or create the new stash
			if (m_obNewStash == null)
				LoadStash(out m_obNewStash, WalletStore.Instance().GetWalletsDirectory(), GetApplicationModuleFileName(), ModuleGuid(), m_sNewFriendlyName, SecureContainer.EWalletType.wtCustomTemplate, StashIconIndex);

			m_boInit = true;
		}
	}


	/// <summary>
	/// If the target already exists, the copy is skipped but the old file is still deleted, so the
	/// file already at the new place wins. If the wallets directory cannot be created, the method
	/// returns and leaves the old file untouched.
	/// </summary>
	private void MoveLegacyStash()
	{
		String sAppData = EnvironmentHelper.GetSpecialFolderPath(Environment.SpecialFolder.ApplicationData);
		if (!Directory.Exists(sAppData))
			return;

		String sOldFile = sAppData + StringResources.DecodeString(1878233404) + m_sFilePath;
		if (File.Exists(sOldFile))
		{
			String sWalletDir = WalletStore.Instance().GetWalletsDirectory();
			String sFileName = WalletStore.Instance().GetCanonicalFileName(sOldFile);
			if (!String.IsNullOrEmpty(sWalletDir) && !String.IsNullOrEmpty(sFileName))
			{
				if (!Directory.Exists(sWalletDir))
				{
					try
					{
						Directory.CreateDirectory(sWalletDir);
					}
					catch
					{
						return;
					}
				}

				// sFileName comes from GetCanonicalFileName of the old path, not from
				// GetApplicationModuleFileName.
				String sNewFile = Path.Combine(sWalletDir, sFileName);
				if (!File.Exists(sNewFile))
					File.Copy(sOldFile, sNewFile);

				File.Delete(sOldFile);
			}
		}
	}


	/// <summary>
	/// Any failed load, whether the file is missing, unreadable or wrong, silently replaces the
	/// stash with a fresh empty one under the given id and name.
	/// </summary>
	private void LoadStash(out SecureContainer obStash, String sFolder, String sFile, System.Guid uidId, String sFriendlyName, SecureContainer.EWalletType kind, int iIconIndex)
	{
		if (!Directory.Exists(sFolder))
			Directory.CreateDirectory(sFolder);

		String sPath = Path.Combine(sFolder, sFile);

		// Open the stash, create a fresh one if that fails
		ResultCode result = CDataManager.GetDataManager().LoadWalletFromFile(sPath, m_sStashPass, false, false, out obStash, kind, null);
		if (result != ResultCode.aeNoError)
			obStash = new SecureContainer(CDataManager.CURRENT_WALLET_FILE_VERSION, uidId, UnixTime.NotSet(), false, null, m_sStashPass, System.Guid.Empty, kind, null, true, 0, false) { Caption = sFriendlyName };

		// The icon is applied to both loaded and fresh stashes.
		obStash.IconIndex = iIconIndex;
	}


	public void FlushModule()
	{
		CDataManager.GetDataManager().SaveWalletToFile((SecureContainer)GetApplicationModule());
	}


	public void RegisterPath(String s)
	{
		// Before the stashes are initialised, or after Reset, this does nothing.
		if (m_obNewStash != null)
			m_obNewStash.RootFileName = s;
	}


	/// <summary>
	/// Only the application stash is dropped, and the startup stash is kept. The next InitStashes
	/// reloads just the application stash and repeats the legacy move.
	/// </summary>
	public void Reset()
	{
		m_obNewStash = null;
		m_boInit = false;
	}
}
