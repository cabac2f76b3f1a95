using System;
using System.Collections.Generic;
using System.IO;

internal sealed class DirectorySyncProvider : SyncProviderBase
{
	private string m_strDirectory;
	private Dictionary<string, SecureContainer> m_dictEntries = new Dictionary<string, SecureContainer>();

	public DirectorySyncProvider(string p_strDirectory)
	{
		m_strDirectory = p_strDirectory;
	}

	protected override Dictionary<string, SecureContainer> FetchEntries()
	{
		DirectoryInfo diSource = new DirectoryInfo(m_strDirectory);
		if (!diSource.Exists) { return null; }

		FileInfo[] afiFiles = diSource.GetFiles(StringResources.DecodeString(1878207866));

		SecureContainer dbEntry;
		ResultCode eResult;
		foreach (FileInfo fiFile in afiFiles)
		{
			eResult = CDataManager.GetDataManager().LoadWalletFromFile(fiFile.FullName, null, false, false, out dbEntry, SecureContainer.EWalletType.wtSyncedWallet, null);
			if (eResult == ResultCode.aeNoError)
			{
				m_dictEntries.Add(dbEntry.RootGUID.ToString("B"), dbEntry);
			}
		}

		return m_dictEntries;
	}

	protected override bool PushEntries(Dictionary<string, SecureContainer> p_dictEntries)
	{
		string strBackup, strTarget, strPlainTarget;
		bool bPushed = true;
		foreach (SecureContainer dbEntry in p_dictEntries.Values)
		{
			strBackup = BuildFilePath(m_strDirectory, dbEntry, StringResources.DecodeString(1878207849), true);
			strTarget = BuildFilePath(m_strDirectory, dbEntry, StringResources.DecodeString(1878207843), true);
			strPlainTarget = BuildFilePath(m_strDirectory, dbEntry, StringResources.DecodeString(1878207843), false);

			if (File.Exists(strPlainTarget))
			{
				strBackup = BuildFilePath(m_strDirectory, dbEntry, StringResources.DecodeString(1878207849), false);
				strTarget = strPlainTarget;
			}

			// keep a backup while writing, restore it on failure.

			if (File.Exists(strTarget))
			{
				File.Copy(strTarget, strBackup, true);
			}

			dbEntry.RootFileName = strTarget;
			if (!CDataManager.GetDataManager().SaveWalletToFile(dbEntry))
			{
				if (File.Exists(strBackup))
				{
					File.Copy(strBackup, strTarget, true);
				}
				bPushed = false;
			}
			else if (File.Exists(strBackup))
			{
				File.Delete(strBackup);
			}
		}

		return bPushed;
	}

	private string BuildFilePath(string p_strDirectory, SecureContainer p_dbEntry, string p_strExtension, bool p_bScramble)
	{
		string strName = string.Empty;
		if (p_bScramble)
		{
			char[] acId;
			int[] anOrder;
			Guid gId = p_dbEntry.RootGUID;
			acId = gId.ToString("B").ToCharArray();
			anOrder = new int[] { 6, 5, 8, 7, 4, 3, 2, 1, 11, 12, 9, 10, 15, 16, 13, 14, 17, 18, 19, 20, 21, 22, 23, 24, 25, 26, 27, 28, 29, 30, 31, 32 };
			foreach (int nPosition in anOrder)
			{
				strName = string.Concat(strName, acId[nPosition - 1]);
			}
		}
		else
		{
			strName = p_dbEntry.RootGUID.ToString("B");
		}

		return Path.Combine(p_strDirectory, strName + StringResources.DecodeString(1878198009) + p_strExtension);
	}
}
