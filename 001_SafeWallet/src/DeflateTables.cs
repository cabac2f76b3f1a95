using System;
using System.Linq;

/// <summary>
/// Each array is indexed by compression level 0-9; the entries at the same index make up one level.
/// </summary>
public class DeflateTables
{
	public DeflateTables() { }
	/// <summary>
	/// Evaluates to 65531.
	/// </summary>
	public static int MaxStoredLength = Math.Min(65535, 65531);
	public static int[] ConfigGoodLength = { 0, 4, 4, 4, 4, 8, 8, 8, 32, 32 };
	public static int[] ConfigMaxLazy = { 0, 4, 5, 6, 4, 16, 16, 32, 128, 258 };
	public static int[] ConfigNiceLength = { 0, 8, 16, 32, 16, 32, 128, 128, 258, 258 };
	public static int[] ConfigMaxChain = { 0, 4, 8, 32, 16, 32, 128, 256, 1024, 4096 };
	public static int[] ConfigFunction = { 0, 1, 1, 1, 1, 2, 2, 2, 2, 2 };
}
