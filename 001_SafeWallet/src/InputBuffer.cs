/*
 * Buffers bytes read from a stream and can run them through an ICryptoTransform into a separate
 * output buffer. FillBuffer reads into rawData until it is full or the stream ends, transforms the
 * bytes when a transform is set, and resets available. Consumers take bytes from the tail, where
 * the next unread byte sits at the buffer length minus available. Read and ReadByte take from the
 * raw buffer, CopyFromOutput and FlushPending from the output buffer, and the little-endian
 * integer readers build on ReadByte.
 */
using System;
using System.IO;
using System.Security.Cryptography;

public sealed class InputBuffer
{
	private int rawLength;
	private byte[] rawData;
	
	private int clearTextLength;
	private byte[] clearText;
	private byte[] internalClearText;

	/// <summary>
	/// Counts the unconsumed bytes at the end of the current fill; raw and output reads share it,
	/// so both advance the same position.
	/// </summary>
	private int available;

	private ICryptoTransform cryptoTransform;

	private Stream inputStream;

	public InputBuffer (Stream stream) : this(stream, 4096)
	{
	}

	public InputBuffer (Stream stream, int bufferSize)
	{
		inputStream = stream;
		// Requests below 1024 bytes are raised to 1024.
		if (bufferSize < 1024) {
			bufferSize = 1024;
		}
		rawData = new byte[bufferSize];
		// Without a transform, the output buffer is the same array as the raw buffer.
		clearText = rawData;
	}

	public int GetBytesRead()
	{
		return rawLength;
	}

	public byte[] GetBuffer()
	{
		return rawData;
	}

	public int GetTransformedLength()
	{
		return clearTextLength;
	}

	public byte[] GetOutputBuffer()
	{
		return clearText;
	}

	public int GetPendingBytes()
	{
		return available;
	}

	public void SetPendingBytes(int value)
	{
		available = value;
	}

	public void FlushPending(IDataWriter sink)
	{
		if (available > 0) {
			sink.Write(clearText, clearTextLength - available, available);
			available = 0;
		}
	}

	public void FillBuffer()
	{
		rawLength = 0;
		int toRead = rawData.Length;

		// Loops because Stream.Read may return fewer bytes than requested, and stops once a read
		// returns nothing.
		while (toRead > 0) {
			int count = inputStream.Read(rawData, rawLength, toRead);
			if (count <= 0) {
				break;
			}
			rawLength += count;
			toRead -= count;
		}
		
		if (cryptoTransform != null) {
			clearTextLength = cryptoTransform.TransformBlock(rawData, 0, rawLength, clearText, 0);
		} else {
			clearTextLength = rawLength;
		}
		
		available = clearTextLength;
	}

	public int Read(byte[] buffer)
	{
		return Read(buffer, 0, buffer.Length);
	}

	public int Read(byte[] buffer, int offset, int length)
	{
		if (length < 0) {
			throw new ArgumentOutOfRangeException("length");
		}

		int currentOffset = offset;
		int currentLength = length;

		while (currentLength > 0) {
			if (available <= 0) {
				FillBuffer();
				// A refill that yields nothing returns 0; bytes copied before that point remain in
				// the caller's buffer.
				if (available <= 0) {
					return 0;
				}
			}
			int toCopy = Math.Min(currentLength, available);
			Array.Copy(rawData, rawLength - available, buffer, currentOffset, toCopy);
			currentOffset += toCopy;
			currentLength -= toCopy;
			available -= toCopy;
		}
		return length;
	}
	
	public int CopyFromOutput(byte[] buffer, int offset, int length)
	{
		if (length < 0) {
			throw new ArgumentOutOfRangeException("length");
		}

		int currentOffset = offset;
		int currentLength = length;

		while (currentLength > 0) {
			if (available <= 0) {
				FillBuffer();
				if (available <= 0) {
					return 0;
				}
			}
			int toCopy = Math.Min(currentLength, available);
			Array.Copy(clearText, clearTextLength - available, buffer, currentOffset, toCopy);
			currentOffset += toCopy;
			currentLength -= toCopy;
			available -= toCopy;
		}
		return length;
	}

	public int ReadByte()
	{
		if (available <= 0)
		{
			FillBuffer();
			if (available <= 0)
			{
				// Running out of input here throws EmptyPathException rather than returning a
				// marker.
				throw new EmptyPathException("EOF in header/footer");
			}
		}
		byte result = rawData[rawLength - available];
		available -= 1;
		return result;
	}

	public int ReadUInt16()
	{
		// C# evaluates the left operand first, so the first byte is the low one: bytes 0x34 then
		// 0x12 give 0x1234.
		return ReadByte() | (ReadByte() << 8);
	}

	public int ReadUInt32()
	{
		return ReadUInt16() | (ReadUInt16() << 16);
	}

	public long ReadUInt64()
	{
		// The uint cast stops the low half from sign-extending; a low word of 0x80000000 read as
		// int would otherwise fill the upper 32 bits with ones.
		return (uint)ReadUInt32() | ((long)ReadUInt32() << 32);
	}

	public void SetTransform(ICryptoTransform cryptoTransform)
	{
		this.cryptoTransform = cryptoTransform;
		if (cryptoTransform != null) {
			// Switches to a separate output array, reusing internalClearText across calls.
			if (rawData == clearText) {
				if (internalClearText == null) {
					internalClearText = new byte[rawData.Length];
				}
				clearText = internalClearText;
			}

			// The pending bytes are transformed at the same offsets, so clearTextLength minus
			// available points at the same byte in both buffers.
			clearTextLength = rawLength;

			if (available > 0) {
				cryptoTransform.TransformBlock(rawData, rawLength - available, available, clearText, rawLength - available);
			}
		} else {
			// Clearing the transform makes the output buffer share the raw array again.
			clearText = rawData;
			clearTextLength = rawLength;
		}
	}
}
