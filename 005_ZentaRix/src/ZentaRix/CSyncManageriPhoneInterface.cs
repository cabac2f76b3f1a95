/*
 * Runs the PC side of a wallet exchange with a device over a TCP socket that is already connected.
 * GetHostWallets sends a root-GUID request, then reads length-prefixed replies (a root-GUID reply,
 * a number-of-GUIDs reply, a wallet count) and one blob per wallet, decoding each blob into
 * m_iPhoneWallets. DumpSyncedWalletsToHost then sends an update request, drops device wallets that
 * the synced set replaces, sends the combined count and every wallet, and closes the socket. The
 * shared dictionary ties the two overrides together, so the fetch has to run before the dump. All
 * integers go through BitConverter and so use the machine's byte order.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Net.Sockets;
using System.IO;

using SafeWallet;

namespace ZentaRix
{
    class CSyncManageriPhoneInterface : CSyncManagerPlatformInterface
    {
        public CSyncManageriPhoneInterface(Socket socClient)
        {
            // The socket is closed by DumpSyncedWalletsToHost, so this object holds the socket for
            // the rest of the exchange.
            m_socClient = socClient;
        }


        protected override Dictionary<string, CWallet> GetHostWallets()
        {
            int SentBytes;
            int ReceivedBytes;

            // Request wallet info from host:
            // Send structure:
            // - message length         bytes: 8
            // - eSWMessageRequest      bytes: 8
            // - eMsgSenderAppVersion   bytes: 8
            byte[] bytesMessageRequest = System.BitConverter.GetBytes((Int64)16);
            // The length 16 counts the two 8-byte fields that follow, not the prefix itself.
            SentBytes = m_socClient.Send(bytesMessageRequest, 8, System.Net.Sockets.SocketFlags.None);
            // Send can return fewer bytes than requested; any short send abandons the fetch with
            // null.
            if (SentBytes != 8)
            {
                return null;
            }

            Byte[] bytesRequest = System.BitConverter.GetBytes((Int64)eSWMessageRequest.eSWMessageRequest_RootGUIDs);
            SentBytes = m_socClient.Send(bytesRequest, 8, System.Net.Sockets.SocketFlags.None);
            if (SentBytes != 8)
            {
                return null;
            }

            // The request code is sent a second time in the slot the layout above names as the
            // sender version, so exactly the 16 promised bytes follow the prefix.
            SentBytes = m_socClient.Send(bytesRequest, 8, System.Net.Sockets.SocketFlags.None);
            if (SentBytes != 8)
            {
                return null;
            }


            // receive message request response
            byte[] bytesResponseLength = new byte[8];

            // A single Receive may legitimately return fewer than 8 bytes; here that counts as
            // failure, whereas payloads are read through ReceiveExact.
            ReceivedBytes = m_socClient.Receive(bytesResponseLength, 8, System.Net.Sockets.SocketFlags.None);
            if (ReceivedBytes != 8)
            {
                return null;
            }

            // The prefix is the byte count of the payload that follows, and the payload begins
            // with an 8-byte message type.
            Int64 responseLength = System.BitConverter.ToInt64(bytesResponseLength, 0);
            byte[] bytesResponse = ReceiveExact(responseLength);
            // With fewer than 8 bytes there is no type field and ToInt64 would throw, so the reply
            // is rejected first.
            if (bytesResponse == null || bytesResponse.Length < 8)
            {
                return null;
            }

            {
                Int64 MsgType = System.BitConverter.ToInt64(bytesResponse, 0);
                if (MsgType != (Int64)eSWMessageResponse.eSWMessageResponse_RootGUIDs)
                {
                    return null;
                }
            }


            // receive number of wallets
            bytesResponseLength = new byte[8];

            ReceivedBytes = m_socClient.Receive(bytesResponseLength, 8, System.Net.Sockets.SocketFlags.None);
            if (ReceivedBytes != 8)
            {
                return null;
            }

            responseLength = System.BitConverter.ToInt64(bytesResponseLength, 0);
            // Only the type of this second reply is checked; any further bytes in it are
            // discarded.
            bytesResponse = ReceiveExact(responseLength);
            if (bytesResponse == null || bytesResponse.Length < 8)
            {
                return null;
            }

            {
                Int64 MsgType = System.BitConverter.ToInt64(bytesResponse, 0);
                if (MsgType != (Int64)eSWMessageResponse.eSWMessageResponse_NumberOfGUIDs)
                {
                    return null;
                }
            }


            // receive root Guids
            {
                bytesResponseLength = new byte[8];

                ReceivedBytes = m_socClient.Receive(bytesResponseLength, 8, System.Net.Sockets.SocketFlags.None);
                if (ReceivedBytes != 8)
                {
                    return null;
                }

                responseLength = System.BitConverter.ToInt64(bytesResponseLength, 0);
                bytesResponse = ReceiveExact(responseLength);
                // This payload holds the wallet count as a 4-byte int, hence the minimum of 4
                // rather than 8.
                if (bytesResponse == null || bytesResponse.Length < 4)
                {
                    return null;
                }

                {
                    // For example, a payload beginning 02 00 00 00 on a little-endian machine
                    // gives 2, so two wallet blobs are read; a negative count gives no iterations
                    // and an empty result.
                    Int64 NumWallets = System.BitConverter.ToInt32(bytesResponse, 0);
                    for (int i = 0; i < NumWallets; ++i)
                    {
                        bytesResponseLength = new byte[8];

                        ReceivedBytes = m_socClient.Receive(bytesResponseLength, 8, System.Net.Sockets.SocketFlags.None);
                        if (ReceivedBytes != 8)
                        {
                            return null;
                        }

                        responseLength = System.BitConverter.ToInt64(bytesResponseLength, 0);
                        byte[] bytesWalletResponse = ReceiveExact(responseLength);
                        // A zero length yields an empty array, not null, and it is still passed to
                        // the loader.
                        if (bytesWalletResponse == null)
                        {
                            return null;
                        }

                        MemoryStream walletResponse = new MemoryStream();
                        walletResponse.Write(bytesWalletResponse, 0, bytesWalletResponse.Length);
                        // The stream is rewound to 0 so the loader reads the blob from its start.
                        walletResponse.Position = 0;

                        CWallet Wallet = null;

                        // Each blob is loaded as a synced-wallet type; any error code abandons the
                        // whole fetch with null.
                        EAppErrors res = CDataManager.GetDataManager().LoadWalletStructureFromMemory(walletResponse, out Wallet, CWallet.EWalletType.wtSyncedWallet);

                        if (res != EAppErrors.aeNoError)
                        {
                            return null;
                        }
                        // Keys are the GUID in "N" format (32 hex digits, no hyphens), the same
                        // form DumpSyncedWalletsToHost uses to remove entries; a repeated root
                        // GUID makes Add throw.
                        m_iPhoneWallets.Add(Wallet.RootGUID.ToString("N"), Wallet);
                    }
                }
            }

            // The field itself is returned, so the caller and the dump step see the same
            // dictionary.
            return m_iPhoneWallets;
        }


        protected override bool DumpSyncedWalletsToHost(Dictionary<string, CWallet> syncedWallets)
        {
            int SentBytes;

            // Add synced wallets:
            byte[] bytesMessageRequest = System.BitConverter.GetBytes((Int64)12);
            // The length 12 counts the 8-byte request code plus the 4-byte wallet count; each
            // wallet blob that follows carries its own prefix.
            SentBytes = m_socClient.Send(bytesMessageRequest, 8, System.Net.Sockets.SocketFlags.None);
            if (SentBytes != 8)
            {
                return false;
            }

            Byte[] bytesRequest = System.BitConverter.GetBytes((Int64)eSWMessageRequest.eSWMessageRequest_UpdateWallets);
            SentBytes = m_socClient.Send(bytesRequest, 8, System.Net.Sockets.SocketFlags.None);
            if (SentBytes != 8)
            {
                return false;
            }

            // remove synched wallets from iPhone wallet list
            foreach (CWallet iterWallet in syncedWallets.Values)
            {
                // Removing by the same key means a wallet present in both sets is sent once, in
                // its synced form.
                m_iPhoneWallets.Remove(iterWallet.RootGUID.ToString("N"));
            }

            // update number of wallets to send
            {
                // For example, device wallets A and B with synced wallets A' and C leave B after
                // the removal, so the count is 2 + 1 = 3 and A', C, B are sent in that order.
                int NumWallets = syncedWallets.Count + m_iPhoneWallets.Count;

                byte[] bytesNumWallets = System.BitConverter.GetBytes(NumWallets);
                SentBytes = m_socClient.Send(bytesNumWallets, 4, System.Net.Sockets.SocketFlags.None);
                if (SentBytes != 4)
                {
                    return false;
                }
            
                foreach (CWallet Wallet in syncedWallets.Values)
                {
                    DumpWalletToSocket(Wallet);
                }

                foreach (CWallet Wallet in m_iPhoneWallets.Values)
                {
                    DumpWalletToSocket(Wallet);
                }

                // Close with a timeout waits up to 10 seconds for queued data before closing; the
                // socket can't be used afterwards, so this step has to come last.
                m_socClient.Close(10); // 10 seconds timeout for "pending" data to reach iphone

                return true;
            }
        }


        private bool DumpWalletToSocket(CWallet Wallet)
        {
            MemoryStream FullWallet = new MemoryStream();
            int EncDataLen = 0;
            // SaveWalletToMemory fills the stream; EncDataLen is not used by this method.
            bool bRez = CDataManager.GetDataManager().SaveWalletToMemory(Wallet, ref FullWallet, out EncDataLen);
            if (bRez == true)
            {
                FullWallet.Position = 0;
                Byte[] bytesFullWallet = FullWallet.ToArray();

                // The prefix counts the 8-byte type plus the blob: a 1000-byte wallet is framed as
                // 1008, the type, then 1000 bytes, matching the framing GetHostWallets reads.
                byte[] bytesLen = System.BitConverter.GetBytes((Int64)bytesFullWallet.Length + 8);
                int SentBytes = m_socClient.Send(bytesLen, 8, System.Net.Sockets.SocketFlags.None);
                if (SentBytes != 8)
                {
                    return false;
                }

                bytesLen = System.BitConverter.GetBytes((Int64)eSWMessageResponse.eSWMessageResponse_Wallet);
                SentBytes = m_socClient.Send(bytesLen, 8, System.Net.Sockets.SocketFlags.None);
                if (SentBytes != 8)
                {
                    return false;
                }

                SentBytes = m_socClient.Send(bytesFullWallet, bytesFullWallet.Length, System.Net.Sockets.SocketFlags.None);
                // A partial send is reported as failure and not retried.
                if (SentBytes != bytesFullWallet.Length)
                {
                    return false;
                }

                return true;
            }
            
            return false;
        }


        /// <summary>
        /// Reads exactly length bytes, looping because TCP Receive returns only what has arrived so
        /// far. It returns null for a negative length, a length above int.MaxValue, or a peer that
        /// closes (Receive returns 0) before all bytes arrive; a length of 0 gives an empty array.
        /// </summary>
        private byte[] ReceiveExact(Int64 length)
        {
            if (length < 0 || length > int.MaxValue)
            {
                return null;
            }

            MemoryStream received = new MemoryStream();
            // The buffer is capped at 64 KiB, so a large declared length is not allocated in one
            // piece: a length of 100000 is read as 65536 bytes and then at most 34464.
            byte[] chunk = new byte[(int)Math.Min(length, 65536)];
            while (received.Length < length)
            {
                // Each read is capped at the bytes still missing, so it never consumes the prefix
                // of the next message.
                int count = m_socClient.Receive(chunk, (int)Math.Min(chunk.Length, length - received.Length), System.Net.Sockets.SocketFlags.None);
                if (count <= 0)
                {
                    return null;
                }
                received.Write(chunk, 0, count);
            }
            return received.ToArray();
        }


        private Socket m_socClient;
        /// <summary>
        /// Device wallets from the last fetch, keyed by root GUID in "N" form; filled by
        /// GetHostWallets and pruned and sent by DumpSyncedWalletsToHost.
        /// </summary>
        private Dictionary<string, CWallet> m_iPhoneWallets = new Dictionary<string, CWallet>();
    }
}
