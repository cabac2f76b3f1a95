using System;

public sealed class ZlibDeflater
{
	private int compressLevel;

	private bool userRawDeflate;
	private int STATE;

	// The total bytes of output written.
	private long totalOut;

	// The pending output.
	private DeflaterHuffman pending;
	private DeflateCompressor engine;

	/// <summary>
	/// Compression level for no compression.
	/// </summary>
	private const int NO_COMPRESSION = 0;

	/// <summary>
	/// Compression level used when none is given.
	/// </summary>
	private const int DEFAULT_COMPRESSION = -1;

	/// <summary>
	///  Compression level for best compression.
	/// </summary>
	private const int BEST_COMPRESSION = 9;

	/// <summary>
	/// Compression method identifier written into the header.
	/// </summary>
	private const int DEFLATED = 8;

	/// <summary>
	/// Flags that may be combined with the low level states.
	/// </summary>
	private const int IS_FLUSHING = 4;
	private const int IS_FINISHING = 8;

	/// <summary>
	/// Low level compression states.
	/// </summary>
	private const int INIT_STATE = 0;
	private const int SETDICT_STATE = 1;
	private const int BUSY_STATE = 0x10;
	private const int FLUSHING_STATE = 0x14;
	private const int FINISHING_STATE = 0x1c;
	private const int FINISHED_STATE = 0x1e;
	private const int CLOSED_STATE = 0x7f;


	/// <summary>
	/// Creates a new deflater with default compression level.
	/// </summary>
	public ZlibDeflater() : this(DEFAULT_COMPRESSION, false)
	{
	}


	/// <summary>
	/// Creates a new deflater with given compression level.
	/// </summary>
	/// <param name="level">
	/// the compression level, a value between NO_COMPRESSION
	/// and BEST_COMPRESSION, or DEFAULT_COMPRESSION.
	/// </param>
	/// <exception cref="ArgumentOutOfRangeException">if lvl is out of range.</exception>
	public ZlibDeflater(int level) : this(level, false)
	{
	}


	/// <summary>
	/// Creates a new deflater with given compression level.
	/// </summary>
	/// <param name="level">
	/// the compression level, a value between NO_COMPRESSION
	/// and BEST_COMPRESSION.
	/// </param>
	/// <param name="noZlibHeaderOrFooter">
	/// true, if we should suppress the Zlib/RFC1950 header at the
	/// beginning and the adler checksum at the end of the output.
	/// </param>
	/// <exception cref="ArgumentOutOfRangeException">if lvl is out of range.</exception>
	public ZlibDeflater(int level, bool noZlibHeaderOrFooter)
	{
		// -1 stands for the default and becomes level 6.
		if (level == DEFAULT_COMPRESSION)
		{
			level = 6;
		}

		else if (level < NO_COMPRESSION || level > BEST_COMPRESSION)
		{
			throw new System.ArgumentOutOfRangeException("level");
		}

		pending = new DeflaterHuffman();
		engine = new DeflateCompressor(pending);
		this.userRawDeflate = noZlibHeaderOrFooter;
		SetStrategy(DeflateFlush.Default);
		SetLevel(level);
		Reset();
	}

	/// <summary>
	/// Resets the deflater.  The deflater acts afterwards as if it was
	/// just created with the same compression level and strategy as it
	/// had before.
	/// </summary>
	public void Reset()
	{
		// Raw output starts busy, so Deflate never writes the two-byte header in that mode.
		STATE = (userRawDeflate) ? BUSY_STATE : INIT_STATE;
		totalOut = 0L;
		pending.Reset();
		engine.Reset();
	}

	/// <summary>
	/// Gets the current adler checksum of the data that was processed so far.
	/// </summary>
	public int GetAdler()
	{
		return engine.GetChecksum();
	}

	/// <summary>
	/// Gets the number of input bytes processed so far.
	/// </summary>
	public long GetTotalIn()
	{
		return engine.BytesRead();
	}

	/// <summary>
	/// Gets the number of output bytes so far.
	/// </summary>
	public long GetTotalOut()
	{
		return totalOut;
	}

	/// <summary>
	/// Requests that the pending data is flushed.
	/// </summary>
	public void RequestSyncFlush()
	{
		STATE |= IS_FLUSHING;
	}

	/// <summary>
	/// Requests that the pending data is flushed and the stream is finished.
	/// </summary>
	public void RequestFullFlush()
	{
		STATE |= IS_FLUSHING | IS_FINISHING;
	}

	/// <summary>
	/// Returns true, if the stream was finished and no more output bytes
	/// are available.
	/// </summary>
	public bool IsFinished()
	{
		// The finished state alone is not enough: bytes may still wait in pending until Deflate
		// drains them.
		return (STATE == FINISHED_STATE) && pending.IsFlushed();
	}

	/// <summary>
	/// Returns true, if the input buffer is empty.
	/// </summary>
	public bool NeedsInput()
	{
		return engine.NeedsInput();
	}

	/// <summary>
	/// Sets the input.
	/// </summary>
	/// <param name = "input">The buffer containing input data.</param>
	public void SetDictionary(byte[] input)
	{
		SetDictionary(input, 0, input.Length);
	}

	/// <summary>
	/// Sets the input.
	/// </summary>
	/// <param name = "input">The buffer containing input data.</param><param name = "offset">The index in <paramref name = "input">input</paramref> of the data to deflate.</param><param name = "count">The number of bytes to deflate.</param>
	public void SetDictionary(byte[] input, int offset, int count)
	{
		if ((STATE & IS_FINISHING) != 0)
		{
			throw new InvalidOperationException(
				 "Finish() already called");
		}
		engine.SetInput(input, offset, count);
	}

	/// <summary>
	/// Sets the compression level.  There is no guarantee of the exact
	/// position of the change, but if you call this when needed, you are
	/// probably relatively close.
	/// </summary> 
	/// <param name="level">
	/// the new compression level, a value between NO_COMPRESSION
	/// and BEST_COMPRESSION.
	/// </param>
	public void SetLevel(int level)
	{
		if (level == DEFAULT_COMPRESSION)
		{
			level = 6;
		}

		else if (level < NO_COMPRESSION || level > BEST_COMPRESSION)
		{
			throw new System.ArgumentOutOfRangeException("level");
		}

		// The engine is told only when the level actually changes.
		if (compressLevel != level)
		{
			compressLevel = level;
			engine.SetLevel(level);
		}
	}

	/// <summary>
	/// Get current compression Level
	/// </summary> 
	/// <returns>
	/// The current compression level
	/// </returns>
	public int GetLevel()
	{
		return compressLevel;
	}


	/// <summary>
	/// Sets the compression strategy.
	/// </summary> 
	/// <param name="strategy">
	/// The new compression strategy.
	/// </param>
	public void SetStrategy(DeflateFlush strategy)
	{
		engine.SetStrategy(strategy);
	}

	/// <summary>
	/// Deflates the current input block with to the given array.
	/// </summary> 
	/// <param name="output">
	/// The buffer where compressed data is stored
	/// </param>
	/// <returns>
	/// The number of compressed bytes added to the output.
	/// </returns>
	public int Deflate(byte[] output)
	{
		return Deflate(output, 0, output.Length);
	}

	/// <summary>
	/// Deflates the current input block to the given array.
	/// </summary> 
	/// <param name="output">
	/// Buffer to store the compressed data.
	/// </param> 
	/// <param name="offset">
	/// Offset into the output array.
	/// </param> 
	/// <param name="length">
	/// The maximum number of bytes that may be stored.
	/// </param>
	/// <returns>
	/// The number of compressed bytes added to the output.
	/// </returns>
	/// <exception cref="InvalidOperationException">
	/// If the deflater was closed.
	/// </exception>
	public int Deflate(byte[] output, int offset, int length)
	{
		int origLength = length;

		if (STATE == CLOSED_STATE)
		{
			throw new InvalidOperationException("Deflater closed");
		}

		// States below BUSY_STATE are INIT or SETDICT, possibly with flush or finish bits set, so
		// the header is written once, on the first call.
		if (STATE < BUSY_STATE)
		{
			// output header
			int header = (DEFLATED + (7 << 4)) << 8;
			// Levels map to header flags 1-2 -> 0, 3-4 -> 1, 5-6 -> 2, 7-8 -> 3; level 0 gives -1
			// and level 9 gives 4, and both become 3.
			int level_flags = (compressLevel - 1) >> 1;

			if (level_flags < 0 || level_flags > 3)
			{
				level_flags = 3;
			}

			header |= level_flags << 6;

			if ((STATE & SETDICT_STATE) != 0)
			{
				// Dictionary was set
				header |= 1 << 5;
			}

			// Rounds the 16-bit header up to a multiple of 31. For level 6 without a dictionary:
			// 0x7800 | (2 << 6) = 0x7880 = 30848; 30848 % 31 = 3, so 28 is added, giving 0x789C.
			header += 31 - (header % 31);

			pending.WriteShortMSB(header);

			if ((STATE & SETDICT_STATE) != 0)
			{
				// The checksum held here goes out as the dictionary id, and is then restarted so
				// the trailer covers only the compressed data.
				int chksum = engine.GetChecksum();
				engine.ResetChecksum();

				pending.WriteShortMSB(chksum >> 16);
				pending.WriteShortMSB(chksum & 0xffff);
			}

			// Enters the busy state but keeps any flush or finish request made before the header
			// was written.
			STATE = BUSY_STATE | (STATE & (IS_FLUSHING | IS_FINISHING));
		}

		for (;;)
		{
			// Pending bytes are copied out first; the loop ends when the output buffer is full or
			// the stream is finished.
			int count = pending.Flush(output, offset, length);
			offset += count;
			totalOut += count;
			length -= count;

			if (length == 0 || STATE == FINISHED_STATE)
			{
				break;
			}

			// A false result means the engine can make no further progress with the input it has;
			// what happens next depends on the pending flush or finish request.
			if (!engine.Deflate((STATE & IS_FLUSHING) != 0, (STATE & IS_FINISHING) != 0))
			{
				// No flush or finish was requested, so the caller has to supply more input.
				if (STATE == BUSY_STATE)
				{
					// We need more input now
					return origLength - length;
				}

				if (STATE == FLUSHING_STATE)
				{
					if (compressLevel != NO_COMPRESSION)
					{

						/* We have to supply some lookahead.  8 bit lookahead
						 * is needed by the zlib inflater, and we must fill
						 * the next byte, so that all bits are flushed.
						 */

						int neededbits = 8 + ((-pending.GetBitCount()) & 7);

						while (neededbits > 0)
						{
							// write a static tree block consisting solely of an EOF:
							pending.WriteBits(2, 10);
							neededbits -= 10;
						}
					}

					// Clears the flush request once the flush has been written.
					STATE = BUSY_STATE;
				}

				else if (STATE == FINISHING_STATE)
				{
					// The trailer has to start on a byte boundary.
					pending.AlignToByte();


					// Compressed data is complete.  Write footer information if required.
					if (!userRawDeflate)
					{
						int adler = engine.GetChecksum();
						pending.WriteShortMSB(adler >> 16);
						pending.WriteShortMSB(adler & 0xffff);
					}

					STATE = FINISHED_STATE;
				}
			}
		}

		return origLength - length;
	}

	/// <summary>
	/// Sets the current dictionary.
	/// </summary>
	/// <param name="dictionary">
	/// the dictionary.
	/// </param>
	public void SetInput(byte[] dictionary)
	{
		SetInputRange(dictionary, 0, dictionary.Length);
	}

	/// <summary>
	/// Sets the current dictionary.
	/// </summary> 
	/// <param name="dictionary">
	/// the dictionary.
	/// </param> 
	/// <param name="offset">
	/// the offset into the dictionary.
	/// </param> 
	/// <param name="length">
	/// the length of the dictionary
	/// </param>
	public void SetInputRange(byte[] dictionary, int offset, int length)
	{
		// Allowed only in the initial state, so only before any output, only once, and never in
		// raw mode, which starts busy.
		if (STATE != INIT_STATE)
		{
			throw new InvalidOperationException();
		}

		STATE = SETDICT_STATE;
		engine.SetDictionary(dictionary, offset, length);
	}
}
