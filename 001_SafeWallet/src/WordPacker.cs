/// <summary>
/// Packs two 16-bit values into a 32-bit integer and extracts them again.
/// </summary>
internal sealed class WordPacker
{
	/// <summary>
	/// Pack width and height into 32-bit integer.
	/// </summary>
	/// <param name="width">Width, stored in the low 16 bits.</param>
	/// <param name="height">Height, stored in the high 16 bits.</param>
	/// <returns>32-bit integer containing 16 bits for width and 16 bits for height.</returns>
	public static int PackWords(int width, int height)
	{
		// The width keeps its low 16 bits and the height fills the top 16. For example, 800x600
		// packs to 600*65536 + 800 = 39322400.
		return (height << 16) | (width & (0xFFFF));
	}

	/// <summary>
	/// Extract the high word from 32-bit integer.
	/// </summary>
	/// <param name="encodedSize">32-bit integer containing 16 bits for width and 16 bits for height.</param>
	/// <returns>High word.</returns>
	public static int UnpackHighWord(int encodedSize)
	{
		// With bit 31 set, the arithmetic shift keeps the sign, so 0xFFFF0000 unpacks to -1.
		// Otherwise the result is 0–32767.
		if ((encodedSize & 0x80000000) == 0x80000000)	// Migration to longer storage
		{
			return (encodedSize >> 16);
		}
		else
		{
			return (encodedSize >> 16) & 0xFFFF;
		}
	}

	/// <summary>
	/// Extract the low word from 32-bit integer.
	/// </summary>
	/// <param name="encodedSize">32-bit integer containing 16 bits for width and 16 bits for height.</param>
	/// <returns>Low word.</returns>
	public static int UnpackLowWord(int encodedSize)
	{
		// The result is always 0–65535.
		return encodedSize & 0xFFFF;
	}
}
