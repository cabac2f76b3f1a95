/*
 * Compresses input Deflate-style over a 65536-byte sliding window with hash chains. SetInput hands
 * over a buffer, and each Deflate call runs FillWindow to copy unread input into the window before
 * running the routine picked by compressionFunction: DeflateStored, DeflateFast or DeflateSlow.
 * Shared state drives every routine: strStart is the current position, lookahead counts
 * unprocessed bytes after it, and blockStart marks where the pending block begins. hashHead and
 * hashPrev link each position to earlier positions with the same three-byte hash, and
 * FindLongestMatch walks those chains. SetLevel loads tuning values from DeflateTables and writes
 * out the pending block before switching routines.
 */
using System;

public sealed class DeflateCompressor : DeflateTables
{
	/// <summary>
	/// Running hash seeded by UpdateHash from the bytes at strStart and strStart+1; InsertString
	/// folds in the third byte.
	/// </summary>
	private int hashIndex;

	/// <summary>
	/// Indexed by a 15-bit hash, it holds the latest position with that hash, 0 meaning none;
	/// positions above 32767 wrap negative in a short, so reads mask with 0xFFFF.
	/// </summary>
	private short[] hashHead;

	/// <summary>
	/// Indexed by position &amp; 0x7FFF, it holds the previous position with the same hash, forming
	/// the chain FindLongestMatch follows.
	/// </summary>
	private short[] hashPrev;

	private int matchStart;

	private int matchLength;

	/// <summary>
	/// Used by DeflateSlow: true while the byte at strStart-1 is still waiting to be written as a
	/// literal or as the start of a match.
	/// </summary>
	private bool prevAvailable;

	private int blockStart;

	private int strStart;

	private int lookahead;

	private byte[] window;

	private DeflateFlush strategy;

	private int maxChain;

	private int maxLazy;

	private int niceLength;

	private int goodLength;

	/// <summary>
	/// 0, 1 and 2 select DeflateStored, DeflateFast and DeflateSlow; any other value makes Deflate
	/// throw.
	/// </summary>
	private int compressionFunction;

	private byte[] inputBuffer;

	private long totalIn;

	private int inputOffset;

	private int inputEnd;

	private DeflaterHuffman output;

	private Bits encoder;

	private Checksum32 checksum;

	public DeflateCompressor(DeflaterHuffman sink)
	{
		output = sink;
		encoder = new Bits(sink);
		checksum = new Checksum32();
		window = new byte[65536];
		hashHead = new short[32768];
		hashPrev = new short[32768];
		// Positions start at 1 because a chain entry of 0 means "no earlier position", and
		// candidates of 0 are skipped.
		blockStart = (strStart = 1);
	}

	public bool Deflate(bool flush, bool finish)
	{
		bool progress;
		do
		{
			FillWindow();
			// A flush is passed on only once all input is in the window, so it never cuts ahead of
			// unread bytes.
			bool canFlush = flush && inputOffset == inputEnd;
			switch (compressionFunction)
			{
			case 0:
				progress = DeflateStored(canFlush, finish);
				break;
			case 1:
				progress = DeflateFast(canFlush, finish);
				break;
			case 2:
				progress = DeflateSlow(canFlush, finish);
				break;
			default:
				throw new InvalidOperationException(StringResources.DecodeString(1878136795));
			}
		}
		while (output.dre() && progress != false);
		// Returns the last routine's result; the loop also stops as soon as output.dre() returns
		// false.
		return progress;
	}

	public void SetInput(byte[] buffer, int offset, int count)
	{
		if (buffer == null)
		{
			throw new ArgumentNullException(StringResources.DecodeString(1878202117));
		}
		if (offset < 0)
		{
			throw new ArgumentOutOfRangeException(StringResources.DecodeString(1878201987));
		}
		if (count < 0)
		{
			throw new ArgumentOutOfRangeException(StringResources.DecodeString(1878202156));
		}
		// New input is refused while bytes from the previous SetInput are still unread.
		if (inputOffset < inputEnd)
		{
			throw new InvalidOperationException(StringResources.DecodeString(1878261437));
		}
		int end = offset + count;
		// offset > end catches int overflow: offset 2,000,000,000 plus count 500,000,000 wraps
		// negative.
		if (offset > end || end > buffer.Length)
		{
			throw new ArgumentOutOfRangeException(StringResources.DecodeString(1878202156));
		}
		inputBuffer = buffer;
		inputOffset = offset;
		inputEnd = end;
	}

	public bool NeedsInput()
	{
		return inputEnd == inputOffset;
	}

	/// <summary>
	/// Only the last 32506 bytes are kept; every position whose three bytes lie inside the
	/// dictionary is hashed. Example length 5: three inserts, then strStart advances 3 + 2 = 5.
	/// </summary>
	public void SetDictionary(byte[] dictionary, int offset, int length)
	{
		checksum.__n0174ae10480fb15be0457e87(dictionary, offset, length);
		if (length < 3)
		{
			return;
		}
		if (length > 32506)
		{
			offset += length - 32506;
			length = 32506;
		}
		Array.Copy(dictionary, offset, window, strStart, length);
		UpdateHash();
		length--;
		while (--length > 0)
		{
			InsertString();
			strStart++;
		}
		strStart += 2;
		blockStart = strStart;
	}

	/// <summary>
	/// Clears hash chains and positions but leaves the window, pending input, level values and
	/// compressionFunction as they are.
	/// </summary>
	public void Reset()
	{
		encoder.coj();
		checksum.__n0174ae10480fb15be0457e87();
		blockStart = (strStart = 1);
		lookahead = 0;
		totalIn = 0L;
		prevAvailable = false;
		// 2 is the "no match" value, one below the shortest accepted match of 3.
		matchLength = 2;
		for (int i = 0; i < 32768; i++)
		{
			hashHead[i] = 0;
		}
		for (int j = 0; j < 32768; j++)
		{
			hashPrev[j] = 0;
		}
	}

	public void ResetChecksum()
	{
		checksum.__n0174ae10480fb15be0457e87();
	}

	public int GetChecksum()
	{
		return (int)checksum.__n0174ae10480fb15be0457e87();
	}

	public long BytesRead()
	{
		return totalIn;
	}

	public DeflateFlush GetStrategy()
	{
		return strategy;
	}

	public void SetStrategy(DeflateFlush value)
	{
		strategy = value;
	}

	/// <summary>
	/// Accepts levels 0 to 9; before a routine change it writes out pending bytes under the old
	/// routine's rules.
	/// </summary>
	public void SetLevel(int level)
	{
		if (level < 0 || level > 9)
		{
			throw new ArgumentOutOfRangeException(StringResources.DecodeString(1878201968));
		}
		goodLength = DeflateTables.ConfigGoodLength[level];
		maxLazy = DeflateTables.ConfigMaxLazy[level];
		niceLength = DeflateTables.ConfigNiceLength[level];
		maxChain = DeflateTables.ConfigMaxChain[level];
		if (DeflateTables.ConfigFunction[level] != compressionFunction)
		{
			switch (compressionFunction)
			{
			case 0:
				if (strStart > blockStart)
				{
					encoder.coj(window, blockStart, strStart - blockStart, false);
					blockStart = strStart;
				}
				// Stored mode never hashes, so the hash is reseeded before a hashing routine takes
				// over.
				UpdateHash();
				break;
			case 1:
				if (strStart > blockStart)
				{
					encoder.cok(window, blockStart, strStart - blockStart, false);
					blockStart = strStart;
				}
				break;
			case 2:
				if (prevAvailable)
				{
					// DeflateSlow may be holding back one literal, which must be written before
					// its block is closed.
					encoder.eaw(window[strStart - 1] & 0xFF);
				}
				if (strStart > blockStart)
				{
					encoder.cok(window, blockStart, strStart - blockStart, false);
					blockStart = strStart;
				}
				prevAvailable = false;
				matchLength = 2;
				break;
			}
			compressionFunction = DeflateTables.ConfigFunction[level];
		}
	}

	public void FillWindow()
	{
		// 65274 is 65536 - 262; sliding here keeps room for a full lookahead after strStart.
		if (strStart >= 65274)
		{
			SlideWindow();
		}
		while (lookahead < 262 && inputOffset < inputEnd)
		{
			// Free space at the window's end, capped below by the unread input.
			int more = 65536 - lookahead - strStart;
			if (more > inputEnd - inputOffset)
			{
				more = inputEnd - inputOffset;
			}
			Array.Copy(inputBuffer, inputOffset, window, strStart + lookahead, more);
			checksum.__n0174ae10480fb15be0457e87(inputBuffer, inputOffset, more);
			inputOffset += more;
			totalIn += more;
			lookahead += more;
		}
		if (lookahead >= 3)
		{
			UpdateHash();
		}
	}

	private void UpdateHash()
	{
		hashIndex = ((window[strStart] << 5) ^ window[strStart + 1]);
	}

	private int InsertString()
	{
		short match;
		int hash = ((hashIndex << 5) ^ window[strStart + 2]) & 0x7FFF;
		hashPrev[strStart & 0x7FFF] = (match = hashHead[hash]);
		hashHead[hash] = (short)strStart;
		hashIndex = hash;
		return match & 0xFFFF;
	}

	/// <summary>
	/// Moves the upper 32768 bytes down and shifts every position by the same amount; chain entries
	/// in the dropped half become 0. Example: 40000 becomes 7232, 1000 becomes 0.
	/// </summary>
	private void SlideWindow()
	{
		Array.Copy(window, 32768, window, 0, 32768);
		matchStart -= 32768;
		strStart -= 32768;
		blockStart -= 32768;
		for (int i = 0; i < 32768; i++)
		{
			int head = hashHead[i] & 0xFFFF;
			hashHead[i] = (short)((head >= 32768) ? (head - 32768) : 0);
		}
		for (int j = 0; j < 32768; j++)
		{
			int prev = hashPrev[j] & 0xFFFF;
			hashPrev[j] = (short)((prev >= 32768) ? (prev - 32768) : 0);
		}
	}

	/// <summary>
	/// Follows the chain from curMatch for at most maxChain candidates, a quarter as many once the
	/// match already reaches goodLength, and stops at positions no further back than limit. A
	/// candidate is compared in full only if its two bytes at the current best end and its first
	/// two bytes agree. Stops early at nice, which is capped at lookahead. Stores the best result
	/// in matchStart and matchLength and returns true for 3 or more.
	/// </summary>
	private bool FindLongestMatch(int curMatch)
	{
		int chainLength = maxChain;
		int nice = niceLength;
		short[] prev = hashPrev;
		int scan = strStart;
		int bestEnd = strStart + matchLength;
		int bestLength = Math.Max(matchLength, 2);
		int limit = Math.Max(strStart - 32506, 0);
		int strEnd = strStart + 258 - 1;
		byte scanEnd1 = window[bestEnd - 1];
		byte scanEnd = window[bestEnd];
		if (bestLength >= goodLength)
		{
			chainLength >>= 2;
		}
		if (nice > lookahead)
		{
			nice = lookahead;
		}
		do
		{
			if (window[curMatch + bestLength] == scanEnd && window[curMatch + bestLength - 1] == scanEnd1 && window[curMatch] == window[scan] && window[curMatch + 1] == window[scan + 1])
			{
				int match = curMatch + 2;
				scan += 2;
				// Compares eight bytes between bound checks; scan ends on the first differing byte
				// or once the bound is passed.
				while (window[++scan] == window[++match] && window[++scan] == window[++match] && window[++scan] == window[++match] && window[++scan] == window[++match] && window[++scan] == window[++match] && window[++scan] == window[++match] && window[++scan] == window[++match] && window[++scan] == window[++match] && scan < strEnd)
				{
				}
				if (scan > bestEnd)
				{
					matchStart = curMatch;
					bestEnd = scan;
					bestLength = scan - strStart;
					if (bestLength >= nice)
					{
						break;
					}
					scanEnd1 = window[bestEnd - 1];
					scanEnd = window[bestEnd];
				}
				scan = strStart;
			}
		}
		while ((curMatch = prev[curMatch & 0x7FFF] & 0xFFFF) > limit && --chainLength != 0);
		// Bytes beyond lookahead are not input yet, so the match length is capped there.
		matchLength = Math.Min(bestLength, lookahead);
		return matchLength >= 3;
	}

	/// <summary>
	/// Gathers lookahead into the pending block and writes it out at MaxStoredLength, on flush, or
	/// when a block starting below 32768 reaches 32506 bytes, before a slide would reach it.
	/// </summary>
	private bool DeflateStored(bool flush, bool finish)
	{
		if (!flush && lookahead == 0)
		{
			return false;
		}
		strStart += lookahead;
		lookahead = 0;
		int storedLength = strStart - blockStart;
		if (storedLength < DeflateTables.MaxStoredLength && (blockStart >= 32768 || storedLength < 32506) && !flush)
		{
			return true;
		}
		bool lastBlock = finish;
		if (storedLength > DeflateTables.MaxStoredLength)
		{
			storedLength = DeflateTables.MaxStoredLength;
			lastBlock = false;
		}
		encoder.coj(window, blockStart, storedLength, lastBlock);
		blockStart += storedLength;
		// False after the final block tells Deflate to stop.
		return !lastBlock;
	}

	/// <summary>
	/// Greedy: each step writes either a match or one literal. With under 262 bytes of lookahead
	/// and no flush it returns false to wait for more input.
	/// </summary>
	private bool DeflateFast(bool flush, bool finish)
	{
		if (lookahead < 262 && !flush)
		{
			return false;
		}
		do
		{
			if (lookahead == 0)
			{
				encoder.cok(window, blockStart, strStart - blockStart, finish);
				blockStart = strStart;
				return false;
			}
			if (strStart > 65274)
			{
				SlideWindow();
			}
			int candidate;
			// Matching is skipped if the chain is empty, the strategy is Fast, or the candidate is
			// more than 32506 bytes back.
			if (lookahead >= 3 && (candidate = InsertString()) != 0 && strategy != DeflateFlush.Fast && strStart - candidate <= 32506 && FindLongestMatch(candidate))
			{
				bool full = encoder.coj(strStart - matchStart, matchLength);
				lookahead -= matchLength;
				if (matchLength <= maxLazy && lookahead >= 3)
				{
					// Short matches hash every covered position. Example length 4: inserts at +1,
					// +2, +3, then the final increment makes +4.
					while (--matchLength > 0)
					{
						strStart++;
						InsertString();
					}
					strStart++;
				}
				else
				{
					// Long matches skip hashing and reseed the hash at the new position.
					strStart += matchLength;
					if (lookahead >= 2)
					{
						UpdateHash();
					}
				}
				matchLength = 2;
				if (!full)
				{
					// If coj returned false, continue jumps to the loop test and skips the eav
					// check.
					continue;
				}
			}
			else
			{
				encoder.eaw(window[strStart] & 0xFF);
				strStart++;
				lookahead--;
			}
			if (encoder.eav())
			{
				// Marked last only when finishing with nothing left in lookahead.
				bool lastBlock = finish && lookahead == 0;
				encoder.cok(window, blockStart, strStart - blockStart, lastBlock);
				blockStart = strStart;
				return !lastBlock;
			}
		}
		while (lookahead >= 262 || flush);
		return true;
	}

	/// <summary>
	/// Lazy matching: the match found at the previous position is written only if the current
	/// position does not find a longer one; otherwise the previous byte becomes a literal.
	/// </summary>
	private bool DeflateSlow(bool flush, bool finish)
	{
		if (lookahead < 262 && !flush)
		{
			return false;
		}
		do
		{
			if (lookahead == 0)
			{
				if (prevAvailable)
				{
					encoder.eaw(window[strStart - 1] & 0xFF);
				}
				prevAvailable = false;
				encoder.cok(window, blockStart, strStart - blockStart, finish);
				blockStart = strStart;
				return false;
			}
			if (strStart >= 65274)
			{
				SlideWindow();
			}
			int prevMatch = matchStart;
			int prevLength = matchLength;
			if (lookahead >= 3)
			{
				int candidate = InsertString();
				// Setting matchLength to 2 drops matches of 5 or less under strategy Best, and
				// length-3 matches more than 4096 back.
				if (strategy != DeflateFlush.Fast && candidate != 0 && strStart - candidate <= 32506 && FindLongestMatch(candidate) && matchLength <= 5 && (strategy == DeflateFlush.Best || (matchLength == 3 && strStart - matchStart > 4096)))
				{
					matchLength = 2;
				}
			}
			if (prevLength >= 3 && matchLength <= prevLength)
			{
				// The match began one byte back, hence strStart - 1.
				encoder.coj(strStart - 1 - prevMatch, prevLength);
				// The match covers prevLength bytes from strStart-1. Example prevLength 4: two
				// loop steps plus one makes strStart advance by 3.
				for (prevLength -= 2; prevLength > 0; prevLength--)
				{
					strStart++;
					lookahead--;
					if (lookahead >= 3)
					{
						InsertString();
					}
				}
				strStart++;
				lookahead--;
				prevAvailable = false;
				matchLength = 2;
			}
			else
			{
				if (prevAvailable)
				{
					encoder.eaw(window[strStart - 1] & 0xFF);
				}
				prevAvailable = true;
				strStart++;
				lookahead--;
			}
			if (encoder.eav())
			{
				int length = strStart - blockStart;
				if (prevAvailable)
				{
					// A held-back literal at strStart-1 is kept out of this block and goes into
					// the next one.
					length--;
				}
				bool lastBlock = finish && lookahead == 0 && !prevAvailable;
				encoder.cok(window, blockStart, length, lastBlock);
				blockStart += length;
				return !lastBlock;
			}
		}
		while (lookahead >= 262 || flush);
		return true;
	}
}
