// Stands in for the phone app that the Sync Manager's iPhone/iPod Touch page syncs with
// (CSyncManageriPhoneInterface): it listens on 127.0.0.1, gives the wallet files (*.swlt) of its
// folder to the PC and writes the wallets that the PC sends back into that folder.
//   PhoneAppStandIn.exe <port> <wallets folder>
// Every message is an 8-byte length followed by that many bytes; integers are little-endian.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace PhoneAppStandIn
{
    class Program
    {
        // The message numbers of the exchange (the Sync Manager's eSWMessageRequest and
        // eSWMessageResponse): the values that SocketSyncSender.cs of the other version of the
        // program sends and expects in the same sequence.
        private const long eSWMessageRequest_RootGUIDs = 1;
        private const long eSWMessageRequest_UpdateWallets = 3;
        private const long eSWMessageResponse_NumberOfGUIDs = 1;
        private const long eSWMessageResponse_RootGUIDs = 2;
        private const long eSWMessageResponse_Wallet = 4;

        private const string WALLET_FILES = "*.swlt";
        private const string WALLET_FILE_EXTENSION = ".swlt";

        private static string m_WalletsFolder;
        private static object m_FolderLock = new object();

        static int Main(string[] args)
        {
            int port;
            if (args.Length != 2 || !int.TryParse(args[0], out port) || !Directory.Exists(args[1]))
            {
                Console.Error.WriteLine("Usage: PhoneAppStandIn.exe <port> <wallets folder>");
                return 1;
            }
            m_WalletsFolder = Path.GetFullPath(args[1]);

            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("Listening on {0}, wallets in {1}", listener.LocalEndpoint, m_WalletsFolder);
            while (true)
            {
                Socket client = listener.AcceptSocket();
                // A PC that stops half way leaves its connection open, so each one has its own
                // thread.
                Thread session = new Thread(delegate () { SyncSession(client); });
                session.IsBackground = true;
                session.Start();
            }
        }

        private static void SyncSession(Socket client)
        {
            try
            {
                Console.WriteLine("Connected: {0}", client.RemoteEndPoint);
                byte[] request = ReceiveMessage(client);
                if (request == null || request.Length < 8 || BitConverter.ToInt64(request, 0) != eSWMessageRequest_RootGUIDs)
                {
                    Console.WriteLine("Not a wallets request: closed");
                    return;
                }

                Dictionary<Guid, string> walletFiles = new Dictionary<Guid, string>();
                List<byte[]> wallets = new List<byte[]>();
                MemoryStream rootGUIDs = new MemoryStream();
                rootGUIDs.Write(BitConverter.GetBytes(eSWMessageResponse_RootGUIDs), 0, 8);
                lock (m_FolderLock)
                {
                    foreach (string file in Directory.GetFiles(m_WalletsFolder, WALLET_FILES))
                    {
                        byte[] wallet = File.ReadAllBytes(file);
                        Guid? rootGUID = CWalletFileHeader.ReadRootGUID(wallet, 0);
                        if (rootGUID == null || walletFiles.ContainsKey(rootGUID.Value))
                        {
                            Console.WriteLine("Skipped {0}: no wallet, or a wallet given already", file);
                            continue;
                        }
                        walletFiles.Add(rootGUID.Value, file);
                        wallets.Add(wallet);
                        rootGUIDs.Write(rootGUID.Value.ToByteArray(), 0, 16);
                    }
                }

                SendMessage(client, rootGUIDs.ToArray());
                SendMessage(client, BitConverter.GetBytes(eSWMessageResponse_NumberOfGUIDs));
                SendMessage(client, BitConverter.GetBytes(wallets.Count));
                foreach (byte[] wallet in wallets)
                    SendMessage(client, wallet);
                Console.WriteLine("Sent {0} wallet(s)", wallets.Count);

                // The update request: its type and the number of wallets that follow.
                byte[] update = ReceiveMessage(client);
                if (update == null || update.Length < 12 || BitConverter.ToInt64(update, 0) != eSWMessageRequest_UpdateWallets)
                {
                    Console.WriteLine("No wallets sent back: closed");
                    return;
                }
                int count = BitConverter.ToInt32(update, 8);
                for (int i = 0; i < count; i++)
                {
                    byte[] message = ReceiveMessage(client);
                    if (message == null || message.Length < 8 || BitConverter.ToInt64(message, 0) != eSWMessageResponse_Wallet)
                    {
                        Console.WriteLine("Wallet {0} of {1} missing: closed", i + 1, count);
                        return;
                    }
                    Guid? rootGUID = CWalletFileHeader.ReadRootGUID(message, 8);
                    if (rootGUID == null)
                    {
                        Console.WriteLine("Wallet {0} of {1} is no wallet: skipped", i + 1, count);
                        continue;
                    }
                    lock (m_FolderLock)
                    {
                        string file;
                        if (!walletFiles.TryGetValue(rootGUID.Value, out file))
                            file = Path.Combine(m_WalletsFolder, rootGUID.Value.ToString("N") + WALLET_FILE_EXTENSION);
                        using (FileStream stream = new FileStream(file, FileMode.Create))
                            stream.Write(message, 8, message.Length - 8);
                        Console.WriteLine("Wrote {0}", file);
                    }
                }
                Console.WriteLine("Received {0} wallet(s)", count);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Sync failed: {0}", ex.Message);
            }
            finally
            {
                client.Close();
            }
        }

        private static void SendMessage(Socket client, byte[] message)
        {
            client.Send(BitConverter.GetBytes((long)message.Length));
            client.Send(message);
        }

        /// <summary>
        /// One message without its length, or null when the connection ends first.
        /// </summary>
        private static byte[] ReceiveMessage(Socket client)
        {
            byte[] length = ReceiveExact(client, 8);
            if (length == null)
                return null;
            long size = BitConverter.ToInt64(length, 0);
            if (size < 0 || size > int.MaxValue)
                return null;
            return ReceiveExact(client, (int)size);
        }

        private static byte[] ReceiveExact(Socket client, int size)
        {
            byte[] data = new byte[size];
            int received = 0;
            while (received < size)
            {
                int count = client.Receive(data, received, size - received, SocketFlags.None);
                if (count <= 0)
                    return null;
                received += count;
            }
            return data;
        }
    }
}
