/*
 * Reads and writes the wallet file's primitive fields on a Stream and reports problems as
 * EAppErrors values instead of exceptions. Ints are 4 bytes in BitConverter's machine byte order.
 * Strings are a 4-byte byte count followed by UTF-16 big-endian bytes, dates are an int of seconds
 * since 1970, bools are one byte, and Guids are read as sixteen bytes. Each reader must be paired
 * with its writer in the same order, because nothing in the stream marks a field's type.
 * DumpMemoryObjectToStream frames a body built in a MemoryStream with a size-and-type header from
 * CFileObject.
 */
using System;
using System.Text;
using System.IO;

namespace SafeWallet
{
    public static class CSWStreamInterface
    {
        /// <summary>
        /// Rejects negative counts and, on seekable streams, counts larger than the bytes left; for
        /// example, Length 100 and Position 96 allow at most 4. Non-seekable streams pass any
        /// non-negative count and rely on ReadExact to detect short data.
        /// </summary>
        private static bool FitsInStream(Stream readStream, int count)
        {
            if (count < 0)
                return false;
            if (readStream.CanSeek && count > readStream.Length - readStream.Position)
                return false;
            return true;
        }

        /// <summary>
        /// Stream.Read may return fewer bytes than asked, so this loops until count bytes are in
        /// ba. A return of 0 means the stream ended early and gives false.
        /// </summary>
        private static bool ReadExact(Stream readStream, byte[] ba, int count)
        {
            int total = 0;
            while (total < count)
            {
                int n = readStream.Read(ba, total, count - total);
                if (n <= 0)
                    return false;
                total += n;
            }
            return true;
        }
        /// <summary>
        /// reads an int from file
        /// </summary>
        /// <param name="readStream"></param>
        /// <param name="Val"></param>
        /// <returns></returns>
        public static EAppErrors ReadInt(Stream readStream, out int Val)
        {
            try
            {
                byte[] ba = new byte[4];
                // Reading repeats until all 4 bytes arrive; a short read at the end of the
                // stream is reported as an error.
                if (!ReadExact(readStream, ba, 4))
                {
                    Val = 0;
                    return EAppErrors.aeERROR_READ;
                }
                // BitConverter uses the machine's byte order, the same as GetBytes in WriteInt, so
                // files round-trip on machines of the same endianness.
                Val = BitConverter.ToInt32(ba, 0);
            }
            catch
            {
                Val = 0;
                return EAppErrors.aeERROR_READ;
            }

            return EAppErrors.aeNoError;
        }

        /// <summary>
        /// reads a string from file
        /// </summary>
        /// <param name="readStream"></param>
        /// <param name="outVal"></param>
        /// <returns></returns>
        public static EAppErrors ReadString(Stream readStream, out string outVal)
        {
            // Set first so that every failure path returns an empty string.
            outVal = "";

            try
            {
                int nLen = 0;
                EAppErrors appError = ReadInt(readStream, out nLen);
                if (appError != EAppErrors.aeNoError)
                    return appError;

                // Checked before allocating, so a corrupt length, such as a negative or very large
                // value, fails with aeERROR_READ instead of allocating a buffer bigger than the
                // remaining data.
                if (!FitsInStream(readStream, nLen))
                    return EAppErrors.aeERROR_READ;

                byte[] ba = new byte[nLen];
                if (!ReadExact(readStream, ba, nLen))
                    return EAppErrors.aeERROR_READ;

                // nLen is a byte count, so a stored 6 yields a three-character string.
                outVal = Encoding.BigEndianUnicode.GetString(ba);
            }
            catch
            {
                return EAppErrors.aeERROR_READ;
            }

            return EAppErrors.aeNoError;
        }

        /// <summary>
        /// reads a bool from file
        /// </summary>
        /// <param name="readStream"></param>
        /// <param name="outVal"></param>
        /// <returns></returns>
        public static EAppErrors ReadBool(Stream readStream, out bool outVal)
        {
            try
            {
                byte[] ba = new byte[1];
                readStream.Read(ba, 0, 1);
                // Any non-zero byte reads as true, while WriteBool writes only 0 or 1.
                outVal = (ba[0] == 0 ? false : true);
            }
            catch
            {
                outVal = false;
                return EAppErrors.aeERROR_READ;
            }

            return EAppErrors.aeNoError;
        }

        /// <summary>
        /// reads a guid from file
        /// </summary>
        /// <param name="readStream"></param>
        /// <param name="Val"></param>
        /// <returns></returns>
        public static EAppErrors ReadGuid(Stream readStream, out Guid Val)
        {
            try
            {
                byte[] ba = new byte[16];
                readStream.Read(ba, 0, 16);
                Val = new Guid(ba);
            }
            catch
            {
                // On an exception the out value is a new random Guid, not Guid.Empty.
                Val = Guid.NewGuid();
                return EAppErrors.aeERROR_READ;
            }

            return EAppErrors.aeNoError;
        }

        /// <summary>
        /// reads a datetime from file
        /// </summary>
        /// <param name="readStream"></param>
        /// <param name="Val"></param>
        /// <returns></returns>
        public static EAppErrors ReadDateTime(Stream readStream, out DateTime Val)
        {
            // Preloads the empty-date marker that CDateTimeCardProperty treats as no value, so a
            // failed read leaves that marker.
            Val = CAppConvertor.EpochTimeToDateTime(Int32.MinValue);

            try
            {
                int ibytes = 0;
                EAppErrors appError = ReadInt(readStream, out ibytes);
                if (appError != EAppErrors.aeNoError)
                    return appError;

                Val = CAppConvertor.EpochTimeToDateTime(ibytes);
            }
            catch
            {
                return EAppErrors.aeERROR_READ;
            }

            return EAppErrors.aeNoError;
        }


        /// <summary>
        /// reads a byte array from file
        /// </summary>
        /// <param name="readStream"></param>
        /// <param name="Val"></param>
        /// <returns></returns>
        public static EAppErrors ReadByteArray(Stream readStream, out byte[] Val, int cBytes)
        {
            try
            {
                // A negative cBytes throws here and is reported as aeERROR_READ with Val set to
                // null.
                Val = new byte[cBytes];
                readStream.Read(Val, 0, cBytes);
            }
            catch
            {
                Val = null;
                return EAppErrors.aeERROR_READ;
            }

            return EAppErrors.aeNoError;
        }

        /// <summary>
        /// writes an int to file
        /// </summary>
        /// <param name="writeStream"></param>
        /// <param name="Val"></param>
        /// <returns></returns>
        public static EAppErrors WriteInt(Stream writeStream, int Val)
        {
            try
            {
                byte[] ba = new byte[4];
                ba = BitConverter.GetBytes(Val);
                writeStream.Write(ba, 0, 4);
            }
            catch
            {
                return EAppErrors.aeERROR_WRITE;
            }

            return EAppErrors.aeNoError;
        }


        /// <summary>
        /// writes a byte array to file
        /// </summary>
        /// <param name="writeStream"></param>
        /// <param name="Val"></param>
        /// <returns></returns>
        public static EAppErrors WriteByteArray(Stream writeStream, byte[] Val)
        {
            try
            {
                writeStream.Write(Val, 0, Val.Length);
            }
            catch
            {
                return EAppErrors.aeERROR_WRITE;
            }

            return EAppErrors.aeNoError;
        }

        /// <summary>
        /// writes a datetime to file
        /// </summary>
        /// <param name="writeStream"></param>
        /// <param name="Val"></param>
        /// <returns></returns>
        public static EAppErrors WriteDateTime(Stream writeStream, DateTime Val)
        {
            // Fractions of a second are dropped by the epoch conversion.
            return (WriteInt(writeStream, CAppConvertor.DateTimeToEpochTime(Val)));
        }

        /// <summary>
        /// Writes a boolean to file
        /// </summary>
        /// <param name="writeStream"></param>
        /// <param name="Val"></param>
        /// <returns></returns>
        public static EAppErrors WriteBool(Stream writeStream, bool Val)
        {
            try
            {
                byte[] ba = new byte[1];
                if (Val)
                    ba[0] = 1;
                else
                    ba[0] = 0;
                writeStream.Write(ba, 0, 1);
            }
            catch
            {
                return EAppErrors.aeERROR_WRITE;
            }

            return EAppErrors.aeNoError;
        }

        /// <summary>
        /// writes a string to file
        /// </summary>
        /// <param name="writeStream"></param>
        /// <param name="Val"></param>
        /// <returns></returns>
        public static EAppErrors WriteString(Stream writeStream, string Val)
        {
            EAppErrors appError;

            // The prefix is the byte count, not the character count: "ab" is written as 4 followed
            // by the four bytes 00 61 00 62.
            appError = WriteInt(writeStream, Encoding.BigEndianUnicode.GetByteCount(Val));
            if (appError != EAppErrors.aeNoError)
                return appError;

            return (WriteByteArray(writeStream, Encoding.BigEndianUnicode.GetBytes(Val)));
        }

        /// <summary>
        /// The body is assembled in memStream first because the header must carry its length before
        /// the body bytes are written.
        /// </summary>
        public static EAppErrors DumpMemoryObjectToStream(
            Stream writeStream, 
            MemoryStream memStream, 
            CFileObject.EFileObjectType FileObjectType)
        {
            CFileObject objFileObject = new CFileObject();

            memStream.Position = 0;
            EAppErrors appError = objFileObject.SaveToFile(writeStream, (int)memStream.Length, FileObjectType);
            if (appError != EAppErrors.aeNoError)
                return appError;

            // GetBuffer returns the whole internal buffer, which can be longer than the data, so
            // only Length bytes are copied. memStream must be one whose buffer may be exposed, or
            // GetBuffer throws.
            writeStream.Write(memStream.GetBuffer(), 0, (int)memStream.Length);
            return EAppErrors.aeNoError;
        }
    }
}
