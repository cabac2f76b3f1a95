using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Windows.Forms;

internal abstract class SyncProviderBase
{
	protected abstract Dictionary<string, SecureContainer> FetchEntries();

	protected abstract bool PushEntries(Dictionary<string, SecureContainer> p_dictEntries);

	private Dictionary<string, SecureContainer> m_dictReceived = new Dictionary<string, SecureContainer>();
	private Dictionary<string, SecureContainer> m_dictMerged = new Dictionary<string, SecureContainer>();

	public SyncProviderBase()
	{
	}

	public bool Synchronize(IWin32Window p_Owner)
	{
		m_dictReceived = FetchEntries();
		if (m_dictReceived == null) { return false; }

		m_dictMerged = MergeEntries(p_Owner, m_dictReceived);
		if (!PushEntries(m_dictMerged)) { return false; }

		WalletStore.Instance().SyncedWallets.Clear();
		foreach (SecureContainer dbMerged in m_dictMerged.Values)
		{
			WalletStore.Instance().SyncedWallets.AddItem(dbMerged.RootGUID.ToString("B"), StringResources.DecodeString(1878200910));
		}

		return true;
	}

	protected static Dictionary<string, SecureContainer> MergeEntries(IWin32Window p_Owner, Dictionary<string, SecureContainer> p_dictReceived)
	{
		Dictionary<string, SecureContainer> dictResult = new Dictionary<string, SecureContainer>();

		string strModuleFile = Path.Combine(WalletStore.Instance().GetWalletsDirectory(), ModuleLoader.Instance().GetApplicationModuleFileName());
		if (!File.Exists(strModuleFile))
		{
			ModuleLoader.Instance().FlushModule();
		}

		Dictionary<string, CredentialEntry> dictLocal;
		WalletStore.Instance().ListWallets(out dictLocal, true);

		ConfirmDialog2 dlgConfirm;
		foreach (SecureContainer dbReceived in p_dictReceived.Values)
		{
			string strId = dbReceived.RootGUID.ToString("B");

			if (!dictLocal.ContainsKey(strId) || !dictLocal[strId].IsSynced)
			{
				if (!WalletStore.Instance().NeverSyncedWallets.InList(strId))
				{
					dlgConfirm = new ConfirmDialog2(dbReceived.Caption);
					dlgConfirm.ShowDialog(p_Owner);

					if (dlgConfirm.Result == ConfirmOutcome.snwrSynchronize)
					{
						if (dictLocal.ContainsKey(strId))
						{
							MergeWithLocal(p_Owner, dictLocal, dictResult, dbReceived);
						}
						else
						{
							dbReceived.RootFileName = WalletStore.Instance().GetWalletPathById(dbReceived.RootGUID);
							if (!CDataManager.GetDataManager().SaveWalletToFile(dbReceived))
							{
								MessageBox.Show(StringResources.DecodeString(1878200902), StringResources.DecodeString(1878200800), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
							}
							else
							{
								dictResult.Add(strId, dbReceived);
							}
						}
					}
					else if (dlgConfirm.Result == ConfirmOutcome.snwrNeverSynchronize)
					{
						WalletStore.Instance().NeverSyncedWallets.AddItem(strId, dbReceived.Caption);
					}
				}
			}
			else
			{
				MergeWithLocal(p_Owner, dictLocal, dictResult, dbReceived);
			}
		}

		// add the remaining local wallets.

		SecureContainer dbLocal;
		ResultCode eResult;
		foreach (CredentialEntry ceLocal in dictLocal.Values)
		{
			if (!ceLocal.IsSynced)
			{
				if (string.Compare(ceLocal.WalletGuid, ModuleLoader.Instance().ModuleGuid().ToString("B"), true) != 0)
				{
					continue;
				}
			}

			eResult = CDataManager.GetDataManager().LoadWalletFromFile(ceLocal.FilePath, null, false, false, out dbLocal, SecureContainer.EWalletType.wtSyncedWallet, null);
			if (eResult == ResultCode.aeNoError)
			{
				dictResult.Add(dbLocal.RootGUID.ToString("B"), dbLocal);
			}
		}

		return dictResult;
	}

	private static void MergeWithLocal(IWin32Window p_Owner, Dictionary<string, CredentialEntry> p_dictLocal, Dictionary<string, SecureContainer> p_dictResult, SecureContainer p_dbReceived)
	{
		CredentialEntry ceLocal = p_dictLocal[p_dbReceived.RootGUID.ToString("B")];
		SecureContainer dbLocal;
		ResultCode eResult = CDataManager.GetDataManager().LoadWalletFromFile(ceLocal.FilePath, null, false, false, out dbLocal, SecureContainer.EWalletType.wtSyncedWallet, null);

		SecureContainer dbMerged;
		if (eResult == ResultCode.aeNoError)
		{
			dbMerged = null;
			MergeContainers(p_Owner, p_dbReceived, dbLocal, out dbMerged);
			if (CDataManager.GetDataManager().SaveWalletToFile(dbMerged))
			{
				p_dictResult.Add(dbMerged.RootGUID.ToString("B"), dbMerged);
			}
		}

		p_dictLocal.Remove(p_dbReceived.RootGUID.ToString("B"));
	}

	private static void MergeContainers(IWin32Window p_Owner, SecureContainer p_dbReceived, SecureContainer p_dbLocal, out SecureContainer p_dbMerged)
	{
		p_dbMerged = null;

		bool bKeepLocal = p_dbLocal.PswdModifiedSinceLastSync;
		ConfirmDialog dlgConfirm;
		if (p_dbLocal.PswdModifiedSinceLastSync && p_dbReceived.PswdModifiedSinceLastSync)
		{
			dlgConfirm = new ConfirmDialog(p_dbLocal);
			dlgConfirm.ShowDialog(p_Owner);
			bKeepLocal = dlgConfirm.Result == ConfirmDialog.ConfirmResult.Continue;
		}

		DateTime dtNow = DateTime.UtcNow;
		SecureContainer dbNew = new SecureContainer(p_dbLocal.RootFileVersion, p_dbLocal.RootGUID, dtNow, false, bKeepLocal ? p_dbLocal.GetSalt() : p_dbReceived.GetSalt(), null, p_dbLocal.LastActiveItemGUID, SecureContainer.EWalletType.wtSyncedWallet, null, p_dbLocal.AutoValidateWalletPswd, p_dbLocal.PswdType, false) { Caption = p_dbLocal.Caption };

		CacheMerger.MergeFolders(p_dbReceived, p_dbLocal, dbNew, false);
		dbNew.eoCipherKeyBlock = bKeepLocal ? p_dbLocal.eoCipherKeyBlock : p_dbReceived.eoCipherKeyBlock;

		p_dbMerged = dbNew;
	}

	protected void ReceiveExactly(Socket p_sSocket, byte[] p_baBuffer, int p_nSize)
	{
		byte[] baChunk = new byte[p_nSize];
		int nReceived = p_sSocket.Receive(baChunk, p_nSize, SocketFlags.None);
		while (nReceived > 0 && nReceived < p_nSize)
		{
			Array.ConstrainedCopy(baChunk, 0, p_baBuffer, p_baBuffer.Length - p_nSize, nReceived);
			p_nSize -= nReceived;
			nReceived = p_sSocket.Receive(baChunk, p_nSize, SocketFlags.None);
		}
		Array.ConstrainedCopy(baChunk, 0, p_baBuffer, p_baBuffer.Length - p_nSize, nReceived);
	}
}
