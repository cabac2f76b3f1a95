/*
 * Reads and writes the primitive values of the wallet file format on a Stream. Most calls catch
 * exceptions and return an EAppErrors code. Integers are four bytes in the machine's byte order
 * through BitConverter. Strings are a 4-byte byte count followed by big-endian UTF-16 bytes,
 * booleans are one byte, dates are an int of epoch seconds, and GUIDs are 16 raw bytes. A record
 * round-trips only if it is read back with the same calls in the same order it was written.
 * DumpMemoryObjectToStream wraps an object already serialized in memory with a CFileObject header
 * before copying its bytes out.
 */
using System;
using System.IO;
using System.Text;

namespace SafeWallet
{
    public static class CSWStreamInterface
    {
        #region Read Methods

        //--------------------------------------------------------------------------
        private static bool ReadExact(Stream readStream, Byte[] ArrBuffer, int count)
        {
            // Loops because Stream.Read may return fewer bytes than requested. A return of 0 means
            // the stream ended early, which is reported as false. For example, with count 4, reads
            // of 3 and then 1 succeed, while reads of 3 and then 0 fail.
            int total = 0;
            while (total < count)
            {
                int read = readStream.Read(ArrBuffer, total, count - total);
                if (read <= 0)
                    return false;
                total += read;
            }
            return true;
        }

        //--------------------------------------------------------------------------
        public static EAppErrors ReadInt(Stream readStream, out Int32 Val)
        {
            try
            {
                //Extract the Value
                Byte[] ArrBuffer = new Byte[sizeof(Int32)];
                // Reading repeats until all the bytes arrive; a stream that ends first is a
                // read error.
                if (!ReadExact(readStream, ArrBuffer, sizeof(Int32)))
                {
                    Val = 0;
                    return EAppErrors.aeERROR_READ;
                }
                // Uses the same machine byte order that WriteInt's BitConverter.GetBytes produces.
                Val = System.BitConverter.ToInt32(ArrBuffer, 0);
            }
            catch
            {
                Val = 0;
                return  EAppErrors.aeERROR_READ;               
            }

            return EAppErrors.aeNoError;
        }
        //--------------------------------------------------------------------------
        public static EAppErrors ReadString(Stream readStream, out String outVal)
        {
            // Starts as an empty string, so every failure path still leaves a non-null value.
            outVal = "";
            try
            {
                int stringLen = 0;
                // The prefix counts bytes, two per UTF-16 code unit. For example, "ab" is stored
                // as the length 4 followed by 00 61 00 62.
                EAppErrors Error = ReadInt(readStream, out stringLen); 
                if (Error != EAppErrors.aeNoError)
                    return Error;

                // Rejects a negative length before allocating. On a seekable stream it also
                // rejects a length that runs past the end, so a corrupt count cannot force a huge
                // buffer there.
                if (!IsAvailableLength(readStream, stringLen))
                    return EAppErrors.aeERROR_READ;

                //Extract the Value
                Byte[] ArrBuffer = new Byte[stringLen];

                if (!ReadExact(readStream, ArrBuffer, stringLen))
                    return EAppErrors.aeERROR_READ;

                //the concatenated string, as stored on the file
                outVal = System.Text.Encoding.BigEndianUnicode.GetString(ArrBuffer);
            }
                catch
            {
                return EAppErrors.aeERROR_READ;
            }

            return  EAppErrors.aeNoError;
        }
        //--------------------------------------------------------------------------
        public static EAppErrors ReadBool(Stream readStream, out Boolean outVal)
        {
            try
            {
                //Extract the Value
                Byte[] ArrBuffer = new Byte[sizeof(Boolean)];
                // A single Read with no end-of-stream check. At the end of the stream the buffer
                // stays zero, and the result is false with aeNoError.
                readStream.Read(ArrBuffer, 0, sizeof(Boolean));
                // Any non-zero byte counts as true.
                if (ArrBuffer[0] == 0)
                    outVal = false;
                else
                    outVal = true;
            }
            catch
            {
                outVal = false;
                return EAppErrors.aeERROR_READ;
            }

            return EAppErrors.aeNoError;
        }

        //--------------------------------------------------------------------------
        public static EAppErrors ReadGuid(Stream readStream, out Guid Val)
        {
            try
            {
                //Extract the Value
                Byte[] ArrBuffer = new Byte[16]; //Size of guid
                // At the end of the stream the zeroed buffer gives Guid.Empty with aeNoError; only
                // an exception reaches the catch.
                readStream.Read(ArrBuffer, 0, 16);
                Val = new Guid(ArrBuffer);
            }
            catch
            {
                // When an exception occurs, Val gets a new random GUID, not Guid.Empty.
                Val = Guid.NewGuid();
                return EAppErrors.aeERROR_READ;
            }

            return EAppErrors.aeNoError;
        }
        //--------------------------------------------------------------------------
        public static EAppErrors ReadDateTime(Stream readStream, out DateTime Val)
        {
            // Preset to the empty-date marker, so callers receive it on every failure path.
            Val = CAppConvertor.EpochTimeMinValue;

            try
            {
                int epochTime;
                EAppErrors Error = ReadInt(readStream, out epochTime);
                if (Error != EAppErrors.aeNoError)
                    return Error;

                // For example, reading 86400 gives the epoch plus one day.
                Val = CAppConvertor.EpochTimeToDateTime(epochTime);
            }
            catch
            {
                return EAppErrors.aeERROR_READ;
            }

            return EAppErrors.aeNoError; 
        }
        //--------------------------------------------------------------------------
        public static EAppErrors ReadByteArray(Stream readStream, out Byte[] Val, int cBytes)
        {
            try
            {
                // The same bounds check as in ReadString, but here the caller supplies cBytes; it
                // is not read from the stream.
                if (!IsAvailableLength(readStream, cBytes))
                {
                    Val = null;
                    return EAppErrors.aeERROR_READ;
                }

                //Extract the Value
                Val = new Byte[cBytes];
                // A single Read call. A short read leaves the tail of Val zero and still returns
                // aeNoError.
                readStream.Read(Val, 0, cBytes);
            }
            catch
            {
                Val = null;
                return EAppErrors.aeERROR_READ;
            }

            return EAppErrors.aeNoError;
        }     
        //--------------------------------------------------------------------------
        private static bool IsAvailableLength(Stream readStream, int cBytes)
        {
            // A negative length is always rejected. A non-seekable stream passes any non-negative
            // length, because its Length cannot be queried.
            if (cBytes < 0)
                return false;

            if (readStream.CanSeek && cBytes > readStream.Length - readStream.Position)
                return false;

            return true;
        }

        #endregion

        #region Write Methods
        //--------------------------------------------------------------------------
        public static EAppErrors WriteInt(Stream writeStream, Int32 Val)
        {
            try
            {
                Byte[] ArrBuffer = new Byte[sizeof(Int32)];
                ArrBuffer = BitConverter.GetBytes(Val);
                // Writes four bytes in the machine order that ReadInt's ToInt32 expects.
                writeStream.Write(ArrBuffer, 0, sizeof(Int32));
            }
            catch
            {
                return EAppErrors.aeERROR_WRITE;
            }

            return EAppErrors.aeNoError;
        }
        //--------------------------------------------------------------------------
        public static EAppErrors WriteByteArray(Stream writeStream, Byte[] Val)
        {
            try
            {
                // A null Val throws inside the try and is reported as aeERROR_WRITE.
                writeStream.Write(Val, 0, Val.Length);
            }
            catch
            {
                return EAppErrors.aeERROR_WRITE;
            }

            return EAppErrors.aeNoError;
        } 
        //--------------------------------------------------------------------------
        public static EAppErrors WriteDateTime(Stream writeStream, DateTime Val)
        {
            // Stored as epoch seconds through CAppConvertor, so anything below one second is lost;
            // ReadDateTime reverses the conversion.
            return WriteInt(writeStream, CAppConvertor.DateTimeToEpochTime(Val));
        }
        //--------------------------------------------------------------------------
        public static EAppErrors WriteBool(Stream writeStream, Boolean Val)
        {
            try
            {
                Byte[] ArrBuffer = new Byte[sizeof(Boolean)];
                // Writes 1 for true and 0 for false, while ReadBool accepts any non-zero byte as
                // true.
                if (Val)
                    ArrBuffer[0] = 1;
                else
                    ArrBuffer[0] = 0;

                writeStream.Write(ArrBuffer, 0, sizeof(Boolean));
            }
            catch
            {
                return EAppErrors.aeERROR_WRITE; 
            }

            return EAppErrors.aeNoError; 
        }
        //--------------------------------------------------------------------------
        public static EAppErrors WriteString(Stream writeStream, String Val)
        { 
            // we write the number of actual bytes written for reading purposes later:
            EAppErrors Error = WriteInt(writeStream, UnicodeEncoding.BigEndianUnicode.GetByteCount(Val)); 
            if (Error != EAppErrors.aeNoError)
                return Error;

            //Write the string
            return WriteByteArray(writeStream, System.Text.Encoding.BigEndianUnicode.GetBytes(Val));
        }
        #endregion

        #region Memory Handling Methods
        /// <summary>
        /// Writes the CFileObject header, which carries the payload length and FileObjectType, and
        /// then the payload itself. Only Length bytes of GetBuffer are copied, because the
        /// underlying buffer can be larger than the data. The payload Write is not wrapped in a
        /// try.
        /// </summary>
        public static EAppErrors DumpMemoryObjectToStream(Stream        writeStream, 
                                                          MemoryStream  memStream, 
                                                          CFileObject.EFileObjectType FileObjectType)
        {            
                CFileObject fileObj = new CFileObject();                
                memStream.Position = 0;
                EAppErrors Error = fileObj.SaveToFile(writeStream, (int)memStream.Length, FileObjectType);                    
                // A failed header write returns before any payload bytes go out.
                if (Error != EAppErrors.aeNoError)
                    return Error;
                    
                //Write the memory object
                writeStream.Write(memStream.GetBuffer(), 0, (int)memStream.Length);
                return EAppErrors.aeNoError;
        }

        #endregion
    }

}
