/*
 * Produces a ZIP archive on a base stream, one entry at a time. PutNextEntry writes an entry's
 * local header, with crc and sizes when they are known. Write feeds the data through the crc and
 * then either the compressing base class or straight out, encrypted when a password is set.
 * CloseEntry checks or records sizes and crc, then patches the header by seeking back or appends a
 * data descriptor, and queues the entry. FinishWriting writes a central directory record per
 * queued entry and the end record, using m_lOffset for every offset.
 */
using System;
using System.Collections;
using System.IO;
using System.Security.Cryptography;

/// <summary>
/// Writes a ZIP archive to a stream, optionally encrypting the entries.
/// </summary>
public sealed class ZipArchiveWriter : CryptoWriteStream
{
	/// <summary>
	/// Entry whose data is being written; null between CloseEntry and the next PutNextEntry, and
	/// Write throws while it is null.
	/// </summary>
	private ArchiveEntry m_entryCurrent;
	/// <summary>
	/// Uncompressed bytes written to the current entry, the same bytes that are fed to m_crc.
	/// </summary>
	private long m_lSize;
	/// <summary>
	/// Running count of bytes written to the base stream, starting at 0; it gives each entry's
	/// offset and finally the central directory start, so every header, data and descriptor write
	/// must add to it.
	/// </summary>
	private long m_lOffset;
	/// <summary>
	/// True when crc and sizes are unknown but the stream can seek, so CloseEntry goes back and
	/// rewrites them in the local header.
	/// </summary>
	private bool m_bPatchEntryHeader;
	/// <summary>
	/// Becomes null once FinishWriting has run; IsFinished and PutNextEntry test for that.
	/// </summary>
	private ArrayList m_listEntries = new ArrayList(); // Do *not* use null for empty lists
	private Crc32 m_crc = new Crc32();
	/// <summary>
	/// Level applied to each deflated entry when it starts; set through SetCompressionLevel.
	/// </summary>
	private int m_nLevel = -1;
	private CompressionMethod m_methodCurrent = CompressionMethod.Deflated;
	private byte[] m_commentBytes = new byte[0];
	/// <summary>
	/// Base stream positions of the crc and size fields to patch; -1 means not set.
	/// </summary>
	private long m_crcPatchPos = -1;
	private long m_sizePatchPos = -1;
	/// <summary>
	/// Dynamic forces Zip64 only for entries of unknown size; On forces it for every entry.
	/// </summary>
	private Zip64Mode m_zip64Mode = Zip64Mode.Dynamic;

	public ZipArchiveWriter(Stream baseOutputStream)
		: base(baseOutputStream, new ZlibDeflater(-1, true))
	{
	}

	public ZipArchiveWriter(Stream baseOutputStream, int bufferSize)
		: base(baseOutputStream, new ZlibDeflater(-1, true), bufferSize)
	{
	}

	/// <summary>
	/// Whether the central directory has been written.
	/// </summary>
	public bool IsFinished()
	{
		return m_listEntries == null;
	}

	/// <summary>
	/// Sets the comment of the zip file.
	/// </summary>
	public void SetComment(string strComment)
	{
		byte[] commentBytes = Compressor.ConvertToArray(strComment);
		// The comment length is stored in a 2-byte field of the end record, hence the 0xffff
		// limit.
		if (commentBytes.Length > 0xffff)
			throw new ArgumentOutOfRangeException(StringResources.DecodeString(1878234065));

		m_commentBytes = commentBytes;
	}

	/// <summary>
	/// Compression level. 0 is lowest and 9 is highest.
	/// </summary>
	public void SetCompressionLevel(int nLevel)
	{
		// The level is also stored because PutNextEntry resets the pipeline and reapplies m_nLevel
		// for each deflated entry.
		pipeline.SetLevel(nLevel);
		m_nLevel = nLevel;
	}

	/// <summary>
	/// Gets the compression level.
	/// </summary>
	/// <returns>the compression level</returns>
	public int GetCompressionLevel()
	{
		return pipeline.GetLevel();
	}

	/// <summary>
	/// Usage of Zip64 extensions.
	/// </summary>
	public Zip64Mode GetZip64Mode()
	{
		return m_zip64Mode;
	}

	/// <summary>
	/// Sets the use of zip64.
	/// </summary>
	public void SetZip64Mode(Zip64Mode mode)
	{
		m_zip64Mode = mode;
	}

	// Write a 2-byte little endian integer
	private void WriteLeShort(int n)
	{
		// Low byte first: 0x1234 is written as 0x34 then 0x12.
		baseStream.WriteByte((byte)(n & 0xff));
		baseStream.WriteByte((byte)((n >> 8) & 0xff));
	}

	// Write a 4-byte little endian integer
	private void WriteLeInt(int n)
	{
		WriteLeShort(n);
		WriteLeShort(n >> 16);
	}

	// Write an 8-byte little endian integer
	private void WriteLeLong(long n)
	{
		// The low 32 bits go first, then the high 32 bits, each half little-endian.
		WriteLeInt((int)n);
		WriteLeInt((int)(n >> 32));
	}

	/// <summary>
	/// Add a new entry to the archive.
	/// </summary>
	/// <remarks>
	/// Note that after calling this method all data written to the stream is assumed to
	/// belong to this entry, until <see cref="CloseEntry" /> is called.
	/// </remarks>
	public void PutNextEntry(ArchiveEntry entry)
	{
		if (entry == null)
			throw new ArgumentNullException(StringResources.DecodeString(1878210958));
		if (m_listEntries == null)
			throw new InvalidOperationException(StringResources.DecodeString(1878234063));

		// An open entry is closed first, so callers may call PutNextEntry repeatedly without
		// CloseEntry.
		if (m_entryCurrent != null)
			CloseEntry();

		if (m_listEntries.Count == int.MaxValue)
			throw new EmptyPathException(StringResources.DecodeString(1878234080));

		CompressionMethod method = entry.GetCompressionMethod();
		int nLevel = m_nLevel;

		// Clear flags that the library manages internally
		entry.SetFlags(entry.GetFlags() & 2048);
		m_bPatchEntryHeader = false;

		bool bHeaderInfoAvailable;
		if (entry.GetSize() == 0)
		{
			// No data for this entry; store it
			entry.SetCompressedSize(entry.GetSize());
			entry.SetCrc(0);
			method = CompressionMethod.Stored;
			bHeaderInfoAvailable = true;
		}
		else
		{
			// Header values count as known only when a non-negative size is declared and a crc is
			// present.
			bHeaderInfoAvailable = entry.GetSize() >= 0 && entry.HasCrc();
			// A stored entry whose sizes are unknown and cannot be patched by seeking is written
			// deflated at level 0 instead.
			if (method == CompressionMethod.Stored)
			{
				if (!bHeaderInfoAvailable)
				{
					if (!InnerCanSeek())
					{
						method = CompressionMethod.Deflated;
						nLevel = 0;
					}
				}
				else
				{
					// For stored data the compressed size equals the size.
					entry.SetCompressedSize(entry.GetSize());
					bHeaderInfoAvailable = entry.HasCrc();
				}
			}
		}

		// With header values unknown, they are either patched later on a seekable stream or flag 8
		// is set so a data descriptor follows the data.
		if (!bHeaderInfoAvailable)
		{
			if (!InnerCanSeek())
				entry.SetFlags(entry.GetFlags() | 8);
			else
				m_bPatchEntryHeader = true;
		}

		// Any non-null password encrypts the entry; with no crc known in advance, flag 8 is set so
		// the real crc goes into a data descriptor.
		if (GetPassword() != null)
		{
			entry.SetIsCrypted(true);
			if (entry.GetCrc() < 0)
				entry.SetFlags(entry.GetFlags() | 8);
		}

		// The entry's offset is where its local header starts, taken from m_lOffset before any
		// byte of this entry is written.
		entry.SetOffset(m_lOffset);
		entry.SetCompressionMethod(method);

		m_methodCurrent = method;
		m_sizePatchPos = -1;

		if (m_zip64Mode == Zip64Mode.On || (entry.GetSize() < 0 && m_zip64Mode == Zip64Mode.Dynamic))
			entry.ForceZip64();

		// Local file header
		WriteLeInt(67324752);
		WriteLeShort(entry.GetVersion());
		WriteLeShort(entry.GetFlags());
		WriteLeShort((byte)entry.GetHeaderCompressionMethod());
		WriteLeInt((int)entry.GetDosTime());

		if (bHeaderInfoAvailable)
		{
			WriteLeInt((int)entry.GetCrc());
			if (entry.LocalHeaderRequiresZip64())
			{
				WriteLeInt(-1);
				WriteLeInt(-1);
			}
			else
			{
				// Traditional encryption puts 12 header bytes before the data, so the recorded
				// compressed size includes them; 100 compressed bytes are recorded as 112.
				WriteLeInt(entry.IsCrypted() ? (int)entry.GetCompressedSize() + 12 : (int)entry.GetCompressedSize());
				WriteLeInt((int)entry.GetSize());
			}
		}
		else
		{
			// Positions are saved so CloseEntry can seek back; the sizes follow the crc directly
			// unless they move into the Zip64 extra record.
			if (m_bPatchEntryHeader)
				m_crcPatchPos = baseStream.Position;
			WriteLeInt(0); // Crc, patched later on

			if (m_bPatchEntryHeader)
				m_sizePatchPos = baseStream.Position;

			// These are placeholders; when patching, CloseEntry overwrites them or the Zip64
			// values.
			if (entry.LocalHeaderRequiresZip64() || m_bPatchEntryHeader)
			{
				WriteLeInt(-1);
				WriteLeInt(-1);
			}
			else
			{
				WriteLeInt(0);
				WriteLeInt(0);
			}
		}

		// The name bytes are produced from the name together with the entry flags.
		byte[] name = Compressor.ConvertToArray(entry.GetFlags(), entry.GetName());

		// The name length must fit the 2-byte length field.
		if (name.Length > 0xFFFF)
			throw new EmptyPathException(StringResources.DecodeString(1878213351));

		DeflateWriter ed = new DeflateWriter(entry.GetExtraData());

		// Zip64 entries get a tag 1 extra record holding size then compressed size, or -1
		// placeholders when unknown; otherwise any existing tag 1 record is removed.
		if (entry.LocalHeaderRequiresZip64())
		{
			ed.StartNewEntry();
			if (bHeaderInfoAvailable)
			{
				ed.AddLeLong(entry.GetSize());
				ed.AddLeLong(entry.GetCompressedSize());
			}
			else
			{
				ed.AddLeLong(-1);
				ed.AddLeLong(-1);
			}
			ed.AddNewEntry(1);

			// Find positions the extra-data reader on the new record, so GetCurrentReadIndex gives
			// where its size values sit inside the extra block.
			if (!ed.Find(1))
				throw new EmptyPathException(StringResources.DecodeString(1878233988));

			if (m_bPatchEntryHeader)
				m_sizePatchPos = ed.GetCurrentReadIndex();
		}
		else
		{
			ed.Delete(1);
		}

		if (entry.GetAesKeySize() > 0)
			AddExtraDataAes(entry, ed);

		byte[] extra = ed.GetEntryData();

		WriteLeShort(name.Length);
		WriteLeShort(extra.Length);

		if (name.Length > 0)
			baseStream.Write(name, 0, name.Length);

		// That index is relative to the extra block; adding the stream position just before the
		// extra bytes are written makes it an absolute position for the later seek.
		if (entry.LocalHeaderRequiresZip64() && m_bPatchEntryHeader)
			m_sizePatchPos += baseStream.Position;

		if (extra.Length > 0)
			baseStream.Write(extra, 0, extra.Length);

		m_lOffset += 30 + name.Length + extra.Length;

		if (entry.GetAesKeySize() > 0)
			m_lOffset += entry.GetAesOverheadSize();

		// Per-entry state starts fresh: crc, byte count and, for deflated entries, the compressor
		// with this entry's level.
		m_entryCurrent = entry;
		m_crc.Reset();
		if (method == CompressionMethod.Deflated)
		{
			pipeline.Reset();
			pipeline.SetLevel(nLevel);
		}
		m_lSize = 0;

		// Encryption header bytes are written right after the local header, ahead of the data.
		if (entry.IsCrypted())
		{
			if (entry.GetAesKeySize() > 0)
			{
				WriteAesHeader(entry);
				return;
			}
			// With no crc known, the check byte comes from the DOS time: shifting it left 16 means
			// the >> 24 in WriteEncryptionHeader takes time bits 8 to 15.
			if (entry.GetCrc() < 0)
			{
				WriteEncryptionHeader(entry.GetDosTime() << 16);
				return;
			}
			WriteEncryptionHeader(entry.GetCrc());
		}
	}

	/// <summary>
	/// Closes the current entry, writing sizes and crc.
	/// </summary>
	public void CloseEntry()
	{
		if (m_entryCurrent == null)
			throw new InvalidOperationException(StringResources.DecodeString(1878233950));

		// csize starts as the uncompressed count, which is correct for stored entries.
		long csize = m_lSize;

		// First finish the deflater, if appropriate
		if (m_methodCurrent == CompressionMethod.Deflated)
		{
			if (m_lSize >= 0)
			{
				// Finishing flushes the deflater so GetTotalOut gives the full compressed size.
				base.FinishWriting();
				csize = pipeline.GetTotalOut();
			}
			else
			{
				pipeline.Reset();
			}
		}

		// AES entries end with 10 bytes of finalHash after the data.
		if (m_entryCurrent.GetAesKeySize() > 0)
			baseStream.Write(finalHash, 0, 10);

		// Unknown size, compressed size and crc are filled in from what was written; declared
		// values must match exactly or the call throws with the entry still open.
		if (m_entryCurrent.GetSize() < 0)
		{
			m_entryCurrent.SetSize(m_lSize);
		}
		else if (m_entryCurrent.GetSize() != m_lSize)
		{
			throw new EmptyPathException(StringResources.DecodeString(1878233922) + m_lSize + StringResources.DecodeString(1878233970) + m_entryCurrent.GetSize());
		}

		if (m_entryCurrent.GetCompressedSize() < 0)
		{
			m_entryCurrent.SetCompressedSize(csize);
		}
		else if (m_entryCurrent.GetCompressedSize() != csize)
		{
			throw new EmptyPathException(StringResources.DecodeString(1878233882) + csize + StringResources.DecodeString(1878233970) + m_entryCurrent.GetCompressedSize());
		}

		if (m_entryCurrent.GetCrc() < 0)
		{
			m_entryCurrent.SetCrc(m_crc.GetValue());
		}
		else if (m_entryCurrent.GetCrc() != m_crc.GetValue())
		{
			throw new EmptyPathException(StringResources.DecodeString(1878233863) + m_crc.GetValue() + StringResources.DecodeString(1878233970) + m_entryCurrent.GetCrc());
		}

		// Encryption headers were already counted when written, so the overhead added to the
		// compressed size below is not added to m_lOffset again.
		m_lOffset += csize;

		if (m_entryCurrent.IsCrypted())
		{
			if (m_entryCurrent.GetAesKeySize() > 0)
				m_entryCurrent.SetCompressedSize(m_entryCurrent.GetCompressedSize() + m_entryCurrent.GetAesOverheadSize());
			else
				m_entryCurrent.SetCompressedSize(m_entryCurrent.GetCompressedSize() + 12);
		}

		// Patch the header if possible
		if (m_bPatchEntryHeader)
		{
			// The crc is rewritten first, then the sizes: for Zip64 in the extra record as size
			// then compressed size, otherwise right after the crc as compressed size then size;
			// the stream position is restored afterwards.
			m_bPatchEntryHeader = false;

			long curPos = baseStream.Position;
			baseStream.Seek(m_crcPatchPos, SeekOrigin.Begin);
			WriteLeInt((int)m_entryCurrent.GetCrc());

			if (m_entryCurrent.LocalHeaderRequiresZip64())
			{
				if (m_sizePatchPos == -1)
					throw new EmptyPathException(StringResources.DecodeString(1878233908));

				baseStream.Seek(m_sizePatchPos, SeekOrigin.Begin);
				WriteLeLong(m_entryCurrent.GetSize());
				WriteLeLong(m_entryCurrent.GetCompressedSize());
			}
			else
			{
				WriteLeInt((int)m_entryCurrent.GetCompressedSize());
				WriteLeInt((int)m_entryCurrent.GetSize());
			}
			baseStream.Seek(curPos, SeekOrigin.Begin);
		}

		// Add data descriptor if flagged as required
		if ((m_entryCurrent.GetFlags() & 8) != 0)
		{
			// Signature and crc, then compressed and uncompressed sizes as 8-byte values for Zip64
			// (24 bytes in all) or 4-byte values (16 bytes).
			WriteLeInt(134695760);
			WriteLeInt((int)m_entryCurrent.GetCrc());

			if (m_entryCurrent.LocalHeaderRequiresZip64())
			{
				WriteLeLong(m_entryCurrent.GetCompressedSize());
				WriteLeLong(m_entryCurrent.GetSize());
				m_lOffset += 24;
			}
			else
			{
				WriteLeInt((int)m_entryCurrent.GetCompressedSize());
				WriteLeInt((int)m_entryCurrent.GetSize());
				m_lOffset += 16;
			}
		}

		// Only closed entries join the list that FinishWriting turns into the central directory.
		m_listEntries.Add(m_entryCurrent);
		m_entryCurrent = null;
	}

	/// <summary>
	/// Writes 12 random bytes whose last byte is the top byte of crcValue, transformed with the key
	/// derived from the password; those 12 bytes are counted in m_lOffset.
	/// </summary>
	private void WriteEncryptionHeader(long crcValue)
	{
		m_lOffset += 12;

		InitializeKey(GetPassword());

		byte[] cryptBuffer = new byte[12];
		using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
		{
			rng.GetBytes(cryptBuffer);
		}
		cryptBuffer[11] = (byte)(crcValue >> 24);

		TransformBuffer(cryptBuffer, 0, cryptBuffer.Length);
		baseStream.Write(cryptBuffer, 0, cryptBuffer.Length);
	}

	/// <summary>
	/// Adds the AES extra record with the entry's strength and its actual compression method; the
	/// same record is built for both the local and central headers.
	/// </summary>
	private static void AddExtraDataAes(ArchiveEntry entry, DeflateWriter extraData)
	{
		extraData.StartNewEntry();
		extraData.AddLeShort(2);
		extraData.AddLeShort(17729);
		extraData.AddData(entry.GetAesEncryptionStrength());
		extraData.AddLeShort((int)entry.GetCompressionMethod());
		extraData.AddNewEntry(39169);
	}

	/// <summary>
	/// Salt and password verifier from InitializeEncryption are written in front of the entry data.
	/// </summary>
	private void WriteAesHeader(ArchiveEntry entry)
	{
		byte[] salt, pwdVerifier;
		InitializeEncryption(entry, GetPassword(), out salt, out pwdVerifier);
		baseStream.Write(salt, 0, salt.Length);
		baseStream.Write(pwdVerifier, 0, pwdVerifier.Length);
	}

	/// <summary>
	/// Writes the given buffer to the current entry.
	/// </summary>
	public override void Write(byte[] b, int off, int len)
	{
		if (m_entryCurrent == null)
			throw new InvalidOperationException(StringResources.DecodeString(1878233852));
		if (b == null)
			throw new ArgumentNullException(StringResources.DecodeString(1878202117));
		if (off < 0)
			throw new ArgumentOutOfRangeException(StringResources.DecodeString(1878201987), StringResources.DecodeString(1878203285));
		if (len < 0)
			throw new ArgumentOutOfRangeException(StringResources.DecodeString(1878202156), StringResources.DecodeString(1878203285));
		if ((b.Length - off) < len)
			throw new ArgumentException(StringResources.DecodeString(1878203324));

		// Crc and size always track the uncompressed input, whatever the method.
		m_crc.Update(b, off, len);
		m_lSize += len;

		switch (m_methodCurrent)
		{
			case CompressionMethod.Deflated:
				// Deflated data goes through the base class pipeline; stored data bypasses it.
				base.Write(b, off, len);
				return;

			case CompressionMethod.Stored:
				if (GetPassword() != null)
				{
					WriteEncrypted(b, off, len);
					return;
				}
				baseStream.Write(b, off, len);
				return;
		}
	}

	/// <summary>
	/// Copies into a 4096-byte scratch buffer before transforming, so the caller's array is not
	/// changed; 10000 bytes go out as 4096, 4096 and 1808.
	/// </summary>
	private void WriteEncrypted(byte[] b, int offset, int len)
	{
		byte[] buffer = new byte[4096];

		while (len > 0)
		{
			int size = (len < 4096) ? len : 4096;
			Array.Copy(b, offset, buffer, 0, size);

			TransformBuffer(buffer, 0, size);
			baseStream.Write(buffer, 0, size);
			len -= size;
			offset += size;
		}
	}

	/// <summary>
	/// Closes the open entry and writes the central directory.
	/// </summary>
	public override void FinishWriting()
	{
		// Runs only once, since the list is set to null at the end; later calls return at once.
		if (m_listEntries == null)
			return;

		if (m_entryCurrent != null)
			CloseEntry();

		long numEntries = m_listEntries.Count;
		long sizeEntries = 0;

		foreach (ArchiveEntry entry in m_listEntries)
		{
			// Central directory header
			WriteLeInt(33639248);
			// The version-made-by field is written as a fixed 51.
			WriteLeShort(51);
			WriteLeShort(entry.GetVersion());
			WriteLeShort(entry.GetFlags());
			WriteLeShort((short)entry.GetHeaderCompressionMethod());
			WriteLeInt((int)entry.GetDosTime());
			WriteLeInt((int)entry.GetCrc());

			// Values that do not fit in 32 bits, and sizes of a forced Zip64 entry, are written as
			// -1 (0xFFFFFFFF) and carried in the Zip64 extra record instead.
			if (entry.IsZip64Forced() || entry.GetCompressedSize() >= 0xffffffff)
				WriteLeInt(-1);
			else
				WriteLeInt((int)entry.GetCompressedSize());

			if (entry.IsZip64Forced() || entry.GetSize() >= 0xffffffff)
				WriteLeInt(-1);
			else
				WriteLeInt((int)entry.GetSize());

			byte[] name = Compressor.ConvertToArray(entry.GetFlags(), entry.GetName());

			if (name.Length > 0xffff)
				throw new EmptyPathException(StringResources.DecodeString(1878233827));

			DeflateWriter ed = new DeflateWriter(entry.GetExtraData());

			// The Zip64 record holds only the values written as -1 above, in the order size,
			// compressed size, offset.
			if (entry.CentralHeaderRequiresZip64())
			{
				ed.StartNewEntry();
				if (entry.IsZip64Forced() || entry.GetSize() >= 0xffffffff)
					ed.AddLeLong(entry.GetSize());

				if (entry.IsZip64Forced() || entry.GetCompressedSize() >= 0xffffffff)
					ed.AddLeLong(entry.GetCompressedSize());

				if (entry.GetOffset() >= 0xffffffff)
					ed.AddLeLong(entry.GetOffset());

				ed.AddNewEntry(1);
			}
			else
			{
				ed.Delete(1);
			}

			if (entry.GetAesKeySize() > 0)
				AddExtraDataAes(entry, ed);

			byte[] extra = ed.GetEntryData();

			byte[] entryComment = entry.GetComment() != null ? Compressor.ConvertToArray(entry.GetFlags(), entry.GetComment()) : new byte[0];

			if (entryComment.Length > 0xffff)
				throw new EmptyPathException(StringResources.DecodeString(1878233750));

			WriteLeShort(name.Length);
			WriteLeShort(extra.Length);
			WriteLeShort(entryComment.Length);
			WriteLeShort(0); // disk number
			WriteLeShort(0); // internal file attributes

			// -1 means no attributes were set; directories then get 16 and files 0.
			if (entry.GetExternalFileAttributes() != -1)
				WriteLeInt(entry.GetExternalFileAttributes());
			else if (entry.IsDirectory())
				WriteLeInt(16);
			else
				WriteLeInt(0);

			if (entry.GetOffset() >= 0xffffffff)
				WriteLeInt(-1);
			else
				WriteLeInt((int)entry.GetOffset());

			if (name.Length > 0)
				baseStream.Write(name, 0, name.Length);

			if (extra.Length > 0)
				baseStream.Write(extra, 0, extra.Length);

			if (entryComment.Length > 0)
				baseStream.Write(entryComment, 0, entryComment.Length);

			// 46 is the fixed central header size; the sum becomes the directory size in the end
			// record.
			sizeEntries += 46 + name.Length + extra.Length + entryComment.Length;
		}

		using (ZipArchiveStream zhs = new ZipArchiveStream(baseStream))
		{
			// m_lOffset now points just past the last entry, which is where the central directory
			// starts.
			zhs.WriteEndOfCentralDir(numEntries, sizeEntries, m_lOffset, m_commentBytes);
		}

		// Nulling the list marks the archive finished: PutNextEntry now throws and IsFinished
		// returns true.
		m_listEntries = null;
	}
}
