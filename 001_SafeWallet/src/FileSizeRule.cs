using System;
using System.IO;

/// <summary>
/// File filter by the character with specific sizes.
/// </summary>
public sealed class FileSizeRule : FileRule
{
	/// <summary>
	/// The minimum size of the file in bytes.
	/// </summary>
	private long minSize = 0;

	/// <summary>
	/// The maximum size of the file in bytes.
	/// </summary>
	private long maxSize = Int64.MaxValue;

	/// <summary>
	/// Constructor.
	/// </summary>
	/// <param name="extensions">Allowed extensions.</param>
	/// <param name="minSize">The minimum size of the file in bytes</param>
	/// <param name="maxSize">The maximum size of the file in bytes</param>
	public FileSizeRule(string extensions, long minSize, long maxSize) : base(extensions)
	{
		// The minimum is set first, while the maximum still holds Int64.MaxValue, so its check
		// cannot fail against the old maximum. A minimum above the given maximum then throws in
		// SetMaxSize.
		SetMinSize(minSize);
		SetMaxSize(maxSize);
	}

	/// <summary>
	/// Check whether a file can be accept by the filter.
	/// </summary>
	public override bool IsValid(string fileFullName)
	{
		bool ret = base.IsValid(fileFullName);

		if (ret)
		{
			FileInfo file = new FileInfo(fileFullName);

			// Both bounds are inclusive, so a file exactly minSize or maxSize bytes long passes.
			// FileInfo.Length throws if the file does not exist.
			ret = GetMinSize() <= file.Length && GetMaxSize() >= file.Length;
		}

		return ret;
	}

	/// <summary>
	/// Minimum size of the file.
	/// </summary>
	public long GetMinSize()
	{
		return minSize;
	}

	/// <summary>
	/// Set minimum size of the file.
	/// </summary>
	/// <exception cref="ArgumentOutOfRangeException">Condition: minSize &lt; 0 || maxSize() &lt; minSize.</exception>
	public void SetMinSize(long minSize)
	{
		//"minSize" must belong to [0, maximum]
		if (minSize < 0 || maxSize < minSize)
			throw new ArgumentOutOfRangeException("Invalid file size.");

		this.minSize = minSize;
	}

	/// <summary>
	/// Maximum size of the file.
	/// </summary>
	public long GetMaxSize()
	{
		return maxSize;
	}

	/// <summary>
	/// Set maximum size of the file.
	/// </summary>
	/// <exception cref="ArgumentOutOfRangeException">Condition: maxSize &lt; 0 || maxSize &lt; minSize().</exception>
	public void SetMaxSize(long maxSize)
	{
		//"maxSize" must larger than both 0 and "minimum"
		if (maxSize < 0 || minSize > maxSize)
			throw new ArgumentOutOfRangeException("Invalid file size.");

		this.maxSize = maxSize;
	}
}
