/*
 * Builds a lookup table for decoding canonical Huffman codes from an array of per-symbol code
 * lengths, and reads symbols from a BitReader with it. The first 512 entries are indexed by the
 * next 9 input bits. Codes longer than 9 bits go through a second-level block whose position is
 * stored as a negative root entry. Two shared static tables are built once from fixed code
 * lengths.
 */
using System;

public sealed class HuffmanTree
{
	/// <summary>
	/// A leaf entry packs the symbol shifted left by 4 with the code length in the low 4 bits; a
	/// negative entry holds the negated block start shifted left by 4, with a length in the low
	/// bits.
	/// </summary>
	private short[] tree;

	public static HuffmanTree FixedLiteralTree;
	public static HuffmanTree FixedDistanceTree;

	static HuffmanTree()
	{
		// Any failure while building the fixed tables is rethrown as AppException, so type
		// initialization fails.
		try {
			byte[] codeLengths = new byte[288];
			int ch = 0;
			while (ch < 144)
				codeLengths[ch++] = 8;
			while (ch < 256)
				codeLengths[ch++] = 9;
			while (ch < 280)
				codeLengths[ch++] = 7;
			while (ch < 288)
				codeLengths[ch++] = 8;

			FixedLiteralTree = new HuffmanTree(codeLengths);

			codeLengths = new byte[32];
			ch = 0;
			while (ch < 32)
				codeLengths[ch++] = 5;

			FixedDistanceTree = new HuffmanTree(codeLengths);
		} catch (Exception) {
			throw new AppException("HuffmanTree: static tree length illegal");
		}
	}

	public HuffmanTree(byte[] codeLengths)
	{
		BuildTree(codeLengths);
	}

	private void BuildTree(byte[] codeLengths)
	{
		int[] blCount = new int[16];
		int[] nextCode = new int[16];

		for (int i = 0; i < codeLengths.Length; i++)
		{
			int bits = codeLengths[i];
			if (bits > 0)
				blCount[bits]++;
		}

		// Codes are kept left-aligned in 16 bits, so each length adds its count shifted by 16
		// minus the length. For the fixed literal lengths no code reaches 10 bits, so treeSize
		// stays at 512.
		int code = 0;
		int treeSize = 512;
		for (int bits = 1; bits <= 15; bits++)
		{
			nextCode[bits] = code;
			code += blCount[bits] << (16 - bits);
			if (bits >= 10)
			{
				/* We need an extra table for bit lengths >= 10. */
				int start = nextCode[bits] & 0x1ff80;
				int end   = code & 0x1ff80;
				treeSize += (end - start) >> (16 - bits);
			}
		}

		tree = new short[treeSize];
		
		int treePtr = 512;
		
		/* Lay out the codes in order of decreasing length.
		 * Non-leaf nodes (meaning > 9 bits) are encoded with a block
		 * indirection.
		 */
		for (int bits = 15; bits >= 10; bits--) {
			int end   = code & 0x1ff80;
			code -= blCount[bits] << (16 - bits);
			int start = code & 0x1ff80;

			// Each 9-bit prefix used by long codes gets one root entry that points at a block of 1
			// << (bits - 9) slots; code walks back from the running total to the first code of
			// each length.
			for (int i = start; i < end; i += 1 << 7) {
				tree[Bits.BitReverse(i)] = (short)
					(-(treePtr << 4) | bits);
				treePtr += 1 << (bits-9);
			}
		}

		for (int i = 0; i < codeLengths.Length; i++) {
			int bits = codeLengths[i];
			if (bits == 0)
				continue;

			code = nextCode[bits];
			int revcode = Bits.BitReverse(code);
			// A short code is replicated into every 9-bit index that shares its low bits; for
			// example, an 8-bit code fills 2 slots and a 7-bit code fills 4.
			if (bits <= 9) {
				do {
					// For example, symbol 65 with an 8-bit code stores 65 * 16 + 8 = 1048.
					tree[revcode] = (short)((i << 4) | bits);
					revcode += 1 << bits;
				} while (revcode < 512);
			} else {
				// A long code finds its block through the root entry for its low 9 reversed bits;
				// the length stored in that entry bounds how far the code is replicated inside the
				// block.
				int subTree = tree[revcode & 511];
				int treeLen = 1 << (subTree & 15);
				subTree = -(subTree >> 4);
				do {
					tree[subTree | (revcode >> 9)] = (short)((i << 4) | bits);
					revcode += 1 << bits;
				} while (revcode < treeLen);
			}
			// Moves on to the next left-aligned code of the same length.
			nextCode[bits] = code + (1 << (16 - bits));
		}
	}

	/// <summary>
	/// Reads the next symbol from input.  The symbol is encoded using the
	/// huffman tree.
	/// </summary>
	/// <param name="input">
	/// input the input source.
	/// </param>
	/// <returns>
	/// the next symbol, or -1 if not enough input is available.
	/// </returns>
	public int DecodeSymbol(BitReader input)
	{
		int lookahead, symbol;
		if ((lookahead = input.PeekBits(9)) >= 0) {
			// A non-negative entry is a leaf, so its length is consumed directly.
			if ((symbol = tree[lookahead]) >= 0) {
				input.SkipBits(symbol & 15);
				return symbol >> 4;
			}
			int subtree = -(symbol >> 4);
			int bitlen = symbol & 15;
			if ((lookahead = input.PeekBits(bitlen)) >= 0) {
				symbol = tree[subtree | (lookahead >> 9)];
				input.SkipBits(symbol & 15);
				return symbol >> 4;
			} else {
				// When too few bits remain for a full long code, the lookup uses whatever is
				// buffered and succeeds only if the code found fits.
				int bits = input.BufferedBitCount();
				lookahead = input.PeekBits(bits);
				symbol = tree[subtree | (lookahead >> 9)];
				if ((symbol & 15) <= bits) {
					input.SkipBits(symbol & 15);
					return symbol >> 4;
				} else {
					return -1;
				}
			}
		}
		// Fewer than 9 bits are buffered, so only a short code that fits can be decoded.
		int availableBits = input.BufferedBitCount();
		lookahead = input.PeekBits(availableBits);
		symbol = tree[lookahead];
		if (symbol >= 0 && (symbol & 15) <= availableBits) {
			input.SkipBits(symbol & 15);
			return symbol >> 4;
		} else {
			return -1;
		}
	}
}
