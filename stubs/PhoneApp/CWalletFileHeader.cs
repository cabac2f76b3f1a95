// Part of the stand-in for the phone app: reads the root GUID of a wallet from the header of its
// file, the header that CDataManager writes (SaveWalletFileHeaders): the version (1), the number
// of records, then records of an int size, an int type and size bytes; the botGuid record (type
// 6) holds the GUID. Integers are little-endian.
using System;

namespace PhoneAppStandIn
{
    static class CWalletFileHeader
    {
        private const int WALLET_FILE_VERSION = 1;
        private const int RECORD_GUID = 6;

        /// <summary>
        /// The wallet's root GUID, or null when the bytes are no wallet.
        /// </summary>
        public static Guid? ReadRootGUID(byte[] wallet, int offset)
        {
            int position = offset;
            if (ReadInt(wallet, ref position) != WALLET_FILE_VERSION)
                return null;
            int records = ReadInt(wallet, ref position);
            for (int i = 0; i < records; i++)
            {
                int size = ReadInt(wallet, ref position);
                int type = ReadInt(wallet, ref position);
                if (size < 0 || position + size > wallet.Length)
                    return null;
                if (type == RECORD_GUID && size == 16)
                {
                    byte[] guid = new byte[16];
                    Array.Copy(wallet, position, guid, 0, 16);
                    return new Guid(guid);
                }
                position += size;
            }
            return null;
        }

        /// <summary>
        /// Reads an int, or -1 past the end.
        /// </summary>
        private static int ReadInt(byte[] data, ref int position)
        {
            if (position < 0 || position + 4 > data.Length)
                return -1;
            position += 4;
            return BitConverter.ToInt32(data, position - 4);
        }
    }
}
