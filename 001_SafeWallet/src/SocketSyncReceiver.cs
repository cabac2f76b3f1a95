using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Windows.Forms;

internal sealed class SocketSyncReceiver : SyncProviderBase
{
	private Socket m_sServer;
	private Dictionary<string, SecureContainer> m_dbsReceived = new Dictionary<string, SecureContainer>();

	public SocketSyncReceiver(Socket p_sServer)
	{
		m_sServer = p_sServer;
	}

	protected override Dictionary<string, SecureContainer> FetchEntries()
	{
		int nTotalSent;
		byte[] buffer = BitConverter.GetBytes(1L);
		nTotalSent = m_sServer.Send(buffer, 8, SocketFlags.None);
		if (nTotalSent != 8) { return null; }

		buffer = BitConverter.GetBytes(2L);
		nTotalSent = m_sServer.Send(buffer, 8, SocketFlags.None);
		if (nTotalSent != 8) { return null; }

		ReceiveExactly(m_sServer, buffer, 8);
		if (BitConverter.ToInt64(buffer, 0) != 1L) { return null; }

		ReceiveExactly(m_sServer, buffer, 8);
		if (BitConverter.ToInt64(buffer, 0) != 2L) { return null; }

		buffer = BitConverter.GetBytes(2L);
		nTotalSent = m_sServer.Send(buffer, 8, SocketFlags.None);
		if (nTotalSent != 8) { return null; }

		buffer = BitConverter.GetBytes(3L);
		nTotalSent = m_sServer.Send(buffer, 8, SocketFlags.None);
		if (nTotalSent != 8) { return null; }

		// Find out how many databases are present.

		ReceiveExactly(m_sServer, buffer, 8);
		long nCount = BitConverter.ToInt64(buffer, 0);

		for (int nIndex = 0; nIndex < nCount; nIndex++)
		{
			ReceiveExactly(m_sServer, buffer, 8); // first 64-bit value of the package is size of the package.
			long nPackageSize = BitConverter.ToInt64(buffer, 0);
			MemoryStream msPackage = ReceivePackage(nPackageSize);
			if (msPackage == null) { return null; }

			SecureContainer dbThis;
			ResultCode eResult = CDataManager.GetDataManager().LoadWalletStructureFromMemory(msPackage, out dbThis, SecureContainer.EWalletType.wtSyncedWallet);
			if (eResult != ResultCode.aeNoError) { return null; }

			if (m_dbsReceived.ContainsKey(dbThis.RootGUID.ToString("B")))
			{
				MessageBoxHelper.Show(StringResources.DecodeString(1878207772), StringResources.DecodeString(1878207772), StringResources.DecodeString(1878207802), MessageBoxButtons.OK);
			}
			else
			{
				m_dbsReceived.Add(dbThis.RootGUID.ToString("B"), dbThis);
			}
		}

		return m_dbsReceived;
	}

	protected override bool PushEntries(Dictionary<string, SecureContainer> p_dictClient)
	{
		byte[] buffer = BitConverter.GetBytes(4L);
		int nTotalSent = m_sServer.Send(buffer, 8, SocketFlags.None);
		if (nTotalSent != 8) { return false; }

		// Eliminate databases already in current collection so they are not sent twice.

		foreach (SecureContainer dbCurrent in p_dictClient.Values)
		{
			m_dbsReceived.Remove(dbCurrent.RootGUID.ToString("B"));
		}

		buffer = BitConverter.GetBytes((long)(p_dictClient.Count + m_dbsReceived.Count));
		nTotalSent = m_sServer.Send(buffer, 8, SocketFlags.None);
		if (nTotalSent != 8) { return false; }

		foreach (SecureContainer dbCurrent in p_dictClient.Values)
		{
			if (!SendPackage(dbCurrent)) { return false; }
		}

		foreach (SecureContainer dbCurrent in m_dbsReceived.Values)
		{
			if (!SendPackage(dbCurrent)) { return false; }
		}

		buffer = BitConverter.GetBytes(5L);
		nTotalSent = m_sServer.Send(buffer, 8, SocketFlags.None);
		if (nTotalSent != 8) { return false; }

		m_sServer.Close(10);

		return true;
	}

	private MemoryStream ReceivePackage(long p_nSize)
	{
		if (p_nSize < 0 || p_nSize > int.MaxValue) { return null; }
		MemoryStream msPackage = new MemoryStream();
		byte[] baChunk = new byte[8192];
		long nRemaining = p_nSize;
		while (nRemaining > 0)
		{
			int nReceived = m_sServer.Receive(baChunk, (int)Math.Min(baChunk.Length, nRemaining), SocketFlags.None);
			if (nReceived <= 0) { return null; }
			msPackage.Write(baChunk, 0, nReceived);
			nRemaining -= nReceived;
		}
		msPackage.Position = 0;
		return msPackage;
	}

	private bool SendPackage(SecureContainer p_dbCurrent)
	{
		MemoryStream msCurrent = new MemoryStream();
		int dwSize = 0;
		bool bSuccess = CDataManager.GetDataManager().SaveWalletToMemory(p_dbCurrent, ref msCurrent, out dwSize);
		if (bSuccess)
		{
			msCurrent.Position = 0;
			byte[] baCurrent = msCurrent.ToArray();
			byte[] baSize = BitConverter.GetBytes((long)baCurrent.Length);
			int nTotalSent = m_sServer.Send(baSize, 8, SocketFlags.None);
			if (nTotalSent != 8) { return false; }

			nTotalSent = m_sServer.Send(baCurrent, baCurrent.Length, SocketFlags.None);
			if (nTotalSent != baCurrent.Length) { return false; }

			return true;
		}
		return false;
	}
}
