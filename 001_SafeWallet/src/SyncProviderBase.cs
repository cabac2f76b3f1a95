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
		PushEntries(m_dictMerged);

		WalletStore.Instance().PrimaryHasher.Clear();
		foreach (SecureContainer dbMerged in m_dictMerged.Values)
		{
			WalletStore.Instance().PrimaryHasher.Add(dbMerged.GetHeader().GetId().ToString("B"), StringResources.DecodeString(1878200910));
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
			string strId = dbReceived.GetHeader().GetId().ToString("B");

			if (!dictLocal.ContainsKey(strId) || !dictLocal[strId].IsExpanded)
			{
				if (!WalletStore.Instance().SecondaryHasher.Contains(strId))
				{
					dlgConfirm = new ConfirmDialog2(dbReceived.GetHeader().GetName());
					dlgConfirm.ShowDialog(p_Owner);

					if (dlgConfirm.GetResult() == ConfirmOutcome.Yes)
					{
						if (dictLocal.ContainsKey(strId))
						{
							MergeWithLocal(p_Owner, dictLocal, dictResult, dbReceived);
						}
						else
						{
							dbReceived.SetChecksum(WalletStore.Instance().GetWalletPathById(dbReceived.GetHeader().GetId()));
							if (dbReceived.SaveToDisk() != ResultCode.OK)
							{
								MessageBox.Show(StringResources.DecodeString(1878200902), StringResources.DecodeString(1878200800), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
							}
							else
							{
								dictResult.Add(strId, dbReceived);
							}
						}
					}
					else if (dlgConfirm.GetResult() == ConfirmOutcome.Never)
					{
						WalletStore.Instance().SecondaryHasher.Add(strId, dbReceived.GetHeader().GetName());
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
			if (!ceLocal.IsExpanded)
			{
				if (string.Compare(ceLocal.Password, ModuleLoader.Instance().ModuleGuid().ToString("B"), true) != 0)
				{
					continue;
				}
			}

			dbLocal = new SecureContainer(SecureContainer.GroupKind.Standard);
			eResult = dbLocal.LoadFileWithKey(ceLocal.Title, null, null);
			if (eResult == ResultCode.OK)
			{
				dictResult.Add(dbLocal.GetHeader().GetId().ToString("B"), dbLocal);
			}
		}

		return dictResult;
	}

	private static void MergeWithLocal(IWin32Window p_Owner, Dictionary<string, CredentialEntry> p_dictLocal, Dictionary<string, SecureContainer> p_dictResult, SecureContainer p_dbReceived)
	{
		CredentialEntry ceLocal = p_dictLocal[p_dbReceived.GetHeader().GetId().ToString("B")];
		SecureContainer dbLocal = new SecureContainer(SecureContainer.GroupKind.Standard);
		ResultCode eResult = dbLocal.LoadFileWithKey(ceLocal.Title, null, null);

		SecureContainer dbMerged;
		if (eResult == ResultCode.OK)
		{
			dbMerged = null;
			MergeContainers(p_Owner, p_dbReceived, dbLocal, out dbMerged);
			if (dbMerged.SaveToDisk() == ResultCode.OK)
			{
				p_dictResult.Add(dbMerged.GetHeader().GetId().ToString("B"), dbMerged);
			}
		}

		p_dictLocal.Remove(p_dbReceived.GetHeader().GetId().ToString("B"));
	}

	private static void MergeContainers(IWin32Window p_Owner, SecureContainer p_dbReceived, SecureContainer p_dbLocal, out SecureContainer p_dbMerged)
	{
		p_dbMerged = null;

		bool bKeepLocal = p_dbLocal.GetHeader().IsModified();
		ConfirmDialog dlgConfirm;
		if (p_dbLocal.GetHeader().IsModified() && p_dbReceived.GetHeader().IsModified())
		{
			dlgConfirm = new ConfirmDialog(p_dbLocal);
			dlgConfirm.ShowDialog(p_Owner);
			bKeepLocal = dlgConfirm.Result == ConfirmDialog.ConfirmResult.KeepLocal;
		}

		DateTime dtNow = DateTime.UtcNow;
		SecureContainer dbNew = new SecureContainer(p_dbLocal.GetHeader().GetName(), p_dbLocal.GetHeader().GetHint(), p_dbLocal.GetHeader().GetId(), dtNow, false, bKeepLocal ? p_dbLocal.GetHeader().GetKeyData() : p_dbReceived.GetHeader().GetKeyData(), null, p_dbLocal.GetHeader().GetColor(), SecureContainer.GroupKind.Standard, null, p_dbLocal.GetHeader().IsSyncEnabled(), p_dbLocal.GetHeader().GetRevision(), false);

		CacheMerger.MergeFolders(p_dbReceived, p_dbLocal, dbNew, false);
		dbNew.payloadBytes = bKeepLocal ? p_dbLocal.payloadBytes : p_dbReceived.payloadBytes;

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
