using System;
using System.Collections.Generic;
using System.Text;
using System.Net.Sockets;
using System.IO;

internal sealed class SocketSyncSender :
	SyncProviderBase
{
	Socket m_sClient;
	Dictionary<string, SecureContainer> m_dbsToRetain = new Dictionary<string, SecureContainer>();

	public SocketSyncSender(Socket p_sClient)
		: base()
	{
		m_sClient = p_sClient;
	}

	protected override Dictionary<string, SecureContainer> FetchEntries()
	{
		int nTotalSent;
		Byte[] buffer = BitConverter.GetBytes(16L); // tells server what commands to send.
		nTotalSent = m_sClient.Send(buffer, 8, SocketFlags.None);
		if (nTotalSent != 8) { return null; }

		buffer = BitConverter.GetBytes(1L); // tells server that client tells next what type of data is being sent.
		nTotalSent = m_sClient.Send(buffer, 8, SocketFlags.None);
		if (nTotalSent != 8) { return null; }
		nTotalSent = m_sClient.Send(buffer, 8, SocketFlags.None);
		if (nTotalSent != 8) { return null; }

		// Confirm packet type.

		Byte[] bufferPacketType = new Byte[8];
		ReceiveExactly(m_sClient, bufferPacketType, 8);
		long nPackageSize = BitConverter.ToInt64(bufferPacketType, 0);
		MemoryStream msValue = ReceivePackage(nPackageSize);
		if (msValue == null || msValue.Length < 8) { return null; }
		Byte[] bufferPacketTypeValue = msValue.ToArray();
		if (BitConverter.ToInt64(bufferPacketTypeValue, 0) != 2) { return null; }

		// Confirm what type of packet is next. Database should follow.

		bufferPacketType = new Byte[8];
		ReceiveExactly(m_sClient, bufferPacketType, 8);
		nPackageSize = BitConverter.ToInt64(bufferPacketType, 0);
		msValue = ReceivePackage(nPackageSize);
		if (msValue == null || msValue.Length < 8) { return null; }
		bufferPacketTypeValue = msValue.ToArray();
		if (BitConverter.ToInt64(bufferPacketTypeValue, 0) != 1) { return null; }

		// Find out how many databases are present.

		bufferPacketType = new Byte[8];
		ReceiveExactly(m_sClient, bufferPacketType, 8);
		nPackageSize = BitConverter.ToInt64(bufferPacketType, 0);
		msValue = ReceivePackage(nPackageSize);
		if (msValue == null || msValue.Length < 4) { return null; }
		bufferPacketTypeValue = msValue.ToArray();
		long nCount = BitConverter.ToInt32(bufferPacketTypeValue, 0);

		// receive databases.

		for (int nIndex = 0; nIndex < nCount; nIndex++) {
			bufferPacketType = new Byte[8]; // first 64-bit value of the package is size of the package.
			ReceiveExactly(m_sClient, bufferPacketType, 8);
			nPackageSize = BitConverter.ToInt64(bufferPacketType, 0);
			MemoryStream msPackage = ReceivePackage(nPackageSize);
			if (msPackage == null) { return null; }
			SecureContainer dbThis;
			ResultCode eResult = CDataManager.GetDataManager().LoadWalletStructureFromMemory(msPackage, out dbThis, SecureContainer.EWalletType.wtSyncedWallet);
			if (eResult != ResultCode.aeNoError) { return null; }

			m_dbsToRetain.Add(dbThis.RootGUID.ToString("B"), dbThis);
		}

		return m_dbsToRetain;
	}

	protected override Boolean PushEntries( Dictionary<string, SecureContainer> p_dictClient )
	{
		Byte[] buffer = BitConverter.GetBytes( 12L ); // tells server what commands to send.
		int nTotalSent = m_sClient.Send(buffer, 8, SocketFlags.None);
		if (nTotalSent != 8) { return false; }

		buffer = BitConverter.GetBytes( 3L ); // tells server packets are being sent.
		nTotalSent = m_sClient.Send(buffer, 8, SocketFlags.None);
		if (nTotalSent != 8) { return false; }

        // Eliminate databases already in current collection so they are not sent twice.

        foreach (SecureContainer dbCurrent in p_dictClient.Values)
        {
            m_dbsToRetain.Remove(dbCurrent.RootGUID.ToString("B"));
        }

        buffer = BitConverter.GetBytes(p_dictClient.Count + m_dbsToRetain.Count);
        nTotalSent = m_sClient.Send(buffer, 4, SocketFlags.None);
        if (nTotalSent != 4) { return false; }

        foreach (SecureContainer dbCurrent in p_dictClient.Values)
        {
            if (!SendPackage(dbCurrent)) { return false; }
        }

        foreach (SecureContainer dbCurrent in m_dbsToRetain.Values)
        {
            if (!SendPackage(dbCurrent)) { return false; }
        }

		m_sClient.Close(10); // close after sending data to flush.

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
			int nReceived = m_sClient.Receive(baChunk, (int)Math.Min(baChunk.Length, nRemaining), SocketFlags.None);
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
		Int32 dwSize = 0;
		bool bSuccess = CDataManager.GetDataManager().SaveWalletToMemory(p_dbCurrent, ref msCurrent, out dwSize);
		if (bSuccess)
		{
			msCurrent.Position = 0;
			byte[] baCurrent = msCurrent.ToArray();
			byte[] baSend = BitConverter.GetBytes(baCurrent.Length + 8L);
			int nTotalSent = m_sClient.Send(baSend, 8, SocketFlags.None);
			if (nTotalSent != 8) { return false; }

			baSend = BitConverter.GetBytes(4L); // tells server packets are being sent.
			nTotalSent = m_sClient.Send(baSend, 8, SocketFlags.None);
			if (nTotalSent != 8) { return false; }

			nTotalSent = m_sClient.Send(baCurrent, baCurrent.Length, SocketFlags.None);
			if (nTotalSent != baCurrent.Length) { return false; }
		}
		else
		{
			return false;
		}
		return true;
	}
}
