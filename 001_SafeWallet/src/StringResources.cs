/*
 * Returns strings by integer id from an embedded resource and caches each decoded result. On the
 * first miss it opens the resource, reads the key header, records the assembly's public key token
 * and builds up a state value. Each lookup turns the id into a stream offset, reads an optional
 * per-entry key and a header, and follows redirect entries to another id. It then decrypts the
 * bytes with ResourceCipher, optionally XORs them with the token and decompresses them, builds the
 * string, interns it and caches it. Once the cache holds 2578 entries, the reader and keys are
 * released.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Reflection;
using System.Text;
using System.Threading;

internal static class StringResources {
    /// <summary>
    /// Open only while strings remain uncached; null means the next miss reopens the resource.
    /// </summary>
    private static BinaryReader reader;
    /// <summary>
    /// One key shared by all entries when the resource header gives it a nonzero length; otherwise
    /// each entry carries its own key.
    /// </summary>
    private static byte[] sharedKey;
    /// <summary>
    /// Fixed per-entry key length; -1 means each entry stores its own length.
    /// </summary>
    private static short keyLength;
    private static int state;
    /// <summary>
    /// Null when the assembly has no token, because an empty token is normalized to null.
    /// </summary>
    private static byte[] publicKeyToken;
    /// <summary>
    /// Its capacity matches the count that triggers closing the reader.
    /// </summary>
    private static readonly Dictionary<int, string> cache = new Dictionary<int, string>(2578);

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static string DecodeString(int id) {
        string text;
        int offset;
        int header;
        byte[] key;

        object lockObject;
        // The whole lookup runs under this lock because the reader's position is shared;
        // concurrent seeks would interleave reads.
        Monitor.Enter(lockObject = StringResources.cache);
        try
        {
            while (true) {
                if (StringResources.cache.TryGetValue(id, out text)) {
                    return text;
                }

                if (StringResources.reader == null) {
                    Assembly executingAssembly = Assembly.GetExecutingAssembly();
                    StringResources.state = 1610370;
                    Stream manifestResourceStream = executingAssembly.GetManifestResourceStream("\u2001\u2008\u2005\u2000\u2009\u2008\u2007\u2001\u2000\u2006\u2002\u2009");
                    int depth = 1;
                    // Examines the caller's frame and XORs different constants into state for each
                    // outcome, so the final state depends on how the method was reached.
                    StackTrace stackTrace = new StackTrace(depth, false);
                    StringResources.state ^= 6470 | depth;
                    depth--;
                    StackFrame frame = stackTrace.GetFrame(depth);
                    MethodBase methodBase = (frame != null) ? frame.GetMethod() : null;
                    StringResources.state ^= depth + 128;
                    Type type = ((object)methodBase != null) ? methodBase.DeclaringType : null;
                    if (frame == null) {
                        StringResources.state ^= 219315;
                    }
                    bool flag = (object)type == (object)typeof(RuntimeMethodHandle);
                    StringResources.state ^= 160;
                    if (!flag) {
                        flag = ((object)type == null);
                        if (flag) {
                            StringResources.state ^= 219283;
                        }
                    }
                    if (flag == (stackTrace != null)) {
                        StringResources.state ^= 32;
                    }
                    StringResources.state ^= 6502 | (depth + 1);
                    StringResources.reader = new BinaryReader(manifestResourceStream);
                    // A decoded zero means there is no shared key, and the next short gives the
                    // per-entry key length; otherwise that many bytes form the shared key.
                    short num = (short)(StringResources.reader.ReadInt16() ^ 5906);
                    if (num == 0) {
                        StringResources.keyLength = (short)(StringResources.reader.ReadInt16() ^ 30381);
                    } else {
                        StringResources.sharedKey = StringResources.reader.ReadBytes((int)num);
                    }
                    AssemblyName assemblyName;

                    try {
                        // GetName can throw, so the fallback parses FullName instead.
                        assemblyName = executingAssembly.GetName();
                    } catch {
                        assemblyName = new AssemblyName(executingAssembly.FullName);
                    }
                    StringResources.publicKeyToken = assemblyName.GetPublicKeyToken();
                    if (StringResources.publicKeyToken != null && StringResources.publicKeyToken.Length == 0) {
                        StringResources.publicKeyToken = null;
                    }
                    StringResources.state = ((StringResources.state & 268435314) ^ 6788);
                }

                // The id is XORed with a constant to give the entry's byte offset in the resource.
                offset = id ^ 1878198233;
                StringResources.reader.BaseStream.Position = (long)offset;
                short length;
                if (StringResources.sharedKey != null) {
                    key = StringResources.sharedKey;
                } else {
                    if (StringResources.keyLength == -1) {
                        // The stored length is also XORed with the offset, so identical bytes
                        // decode differently at different positions.
                        length = (short)((StringResources.reader.ReadInt16() ^ -3094) ^ offset);
                    } else {
                        length = StringResources.keyLength;
                    }
                    if (length == 0) {
                        key = null;
                    } else {
                        key = StringResources.reader.ReadBytes((int)length);
                    }
                }
                header = StringResources.reader.ReadInt32() ^ offset ^ -923915507;

                // Only a header of -2 marks a redirect; any other value ends the loop.
                if (header != -2) {
                    break;
                }

                byte[] redirect = StringResources.reader.ReadBytes(4);
                id = -923915507;
                // Assembles the four bytes as byte1 (high), byte3, byte0 and byte2 (low), then
                // XORs the result with 923915507. The loop repeats with this id and checks the
                // cache first, and the final text is cached under the redirected id.
                id = (int)((uint)redirect[2] | (uint)redirect[3] << 16 | (uint)redirect[0] << 8 | (uint)redirect[1] << 24) ^ -id;
            }

            // The top bit selects one byte per character, the next bit marks compressed data, and
            // the low 30 bits give the stored byte count.
            bool isAscii = (header & int.MinValue) != 0;
            bool isCompressed = (header & 1073741824) != 0;
            header &= 1073741823;
            byte[] decrypted = ResourceCipher.Decrypt(key, StringResources.reader.ReadBytes(header));
            // Runs when the presence of the token disagrees with the state check. Each byte is
            // XORed with a token byte (index i mod 8) rotated left by 3; for example, 0x81 becomes
            // 0x0C.
            if ((StringResources.publicKeyToken != null) != (StringResources.state != 1607814)) {
                for (int i = 0; i < header; i++) {
                    byte b = StringResources.publicKeyToken[i & 7];
                    b = (byte)((int)b << 3 | b >> 5);
                    decrypted[i] = (byte)(decrypted[i] ^ b);
                }
            }
            int check = StringResources.state - 12;
            byte[] content;
            int contentLength;
            if (isCompressed) {
                // The first four decrypted bytes hold the output length, with byte1 as the highest
                // byte, then byte0, byte3 and byte2; compressed data starts at index 4.
                contentLength = ((int)decrypted[2] | (int)decrypted[0] << 16 | (int)decrypted[3] << 8 | (int)decrypted[1] << 24);
                content = new byte[contentLength];
                StringResources.Decompress(decrypted, 4, content);
            } else {
                content = decrypted;
                contentLength = header;
            }
            // The one-byte-per-character path is taken only when the flag is set and the check
            // value matches; otherwise the bytes are read as UTF-16.
            if (isAscii && check == 1607802) {
                char[] chars = new char[contentLength];
                for (int i = 0; i < contentLength; i++) {
                    chars[i] = (char)content[i];
                }
                text = new string(chars);
            } else {
                text = Encoding.Unicode.GetString(content, 0, content.Length);
            }
            check += ((127 + (check & 3)) << 5);
            // A mismatched check value replaces the text with a hexadecimal number derived from
            // the offset, the header and the check value.
            if (check != 1611930) {
                text = (offset + header ^ 936568 ^ check & 1293).ToString("X");
            }
            // Interning makes equal decoded strings share one instance.
            text = string.Intern(text);
            StringResources.cache.Add(id, text);
            if (StringResources.cache.Count == 2578) {
                StringResources.reader.Close();
                StringResources.reader = null;
                StringResources.publicKeyToken = null;
                StringResources.sharedKey = null;
            }
        }
        finally
        {
            Monitor.Exit(lockObject);
        }

        return text;
    }

    /// <summary>
    /// Expands back-reference data. A flag byte governs the next eight items, lowest bit first;
    /// mask starts at 128 so the first shift loads a flag byte. A set bit means a two-byte copy:
    /// 0x08 0x05 gives count (0x08&gt;&gt;2)+3 = 5 and distance 0x0805 &amp; 0x3FF = 5. A clear bit
    /// copies one literal byte.
    /// </summary>
    private static int Decompress(byte[] source, int sourceIndex, byte[] destination) {
        int destinationIndex = 0;
        int flags = 0;
        int mask = 128;
        int destinationLength = destination.Length;
        while (destinationIndex < destinationLength) {
            if ((mask <<= 1) == 256) {
                mask = 1;
                flags = (int) source[sourceIndex++];
            }

            if ((flags & mask) != 0) {
                int count = ((int) source[sourceIndex] >> 2) + 3;
                int distance = (((int) source[sourceIndex] << 8) | (int) source[sourceIndex + 1]) & 0x3FF;
                sourceIndex += 2;
                int copyIndex = destinationIndex - distance;
                // Returns -1 when a distance points before the start of the output.
                if (copyIndex < 0) {
                    return -1;
                }

                // Copies byte by byte, so a distance shorter than the count repeats recent output.
                while (--count >= 0 && destinationIndex < destinationLength) {
                    destination[destinationIndex++] = destination[copyIndex++];
                }
            } else {
                destination[destinationIndex++] = source[sourceIndex++];
            }
        }

        return 0;
    }
}

internal static class ResourceCipher {
    /// <summary>
    /// Decrypts data in place and returns the same array, using key bytes 0 to 2, so the key needs
    /// at least three bytes.
    /// </summary>
    public static byte[] Decrypt(byte[] key, byte[] data) {
        byte seed = key[1];
        int length = data.Length;
        byte previous = (byte)((length + 11) ^ (seed + 7));
        uint generator = ((uint)key[0] | (uint)key[2] << 8) + ((uint)previous << 3);
        ushort bits = 0;
        for (int i = 0; i < length; i++) {
            if ((i & 1) == 0) {
                // Each linear congruential step yields 16 bits; even indices use the low byte and
                // odd indices the high byte.
                generator = generator * 214013u + 2531011u;
                bits = (ushort)(generator >> 16);
            }
            byte mask = (byte)bits;
            bits >>= 8;
            byte current = data[i];
            // Each byte is XORed with the seed, the previous ciphertext byte plus 3, and the mask;
            // previous keeps the original ciphertext byte, chaining each byte to the one before.
            data[i] = (byte)(current ^ seed ^ (previous + 3) ^ mask);
            previous = current;
        }

        return data;
    }
}
