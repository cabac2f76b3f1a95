using System;
using System.IO;

/// <summary>
/// File filter by both sizes and modified time.
/// </summary>
public sealed class FileDateSizeRule : FileRule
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
	/// The minimum modified local time of the file.
	/// </summary>
	private DateTime minTime = DateTime.MinValue;

	/// <summary>
	/// The maximum modified local time of the file.
	/// </summary>
	private DateTime maxTime = DateTime.MaxValue;

	/// <summary>
	/// Constructor.
	/// </summary>
	/// <param name="extensions">Allowed extensions.</param>
	/// <param name="minTime">The minimum modified local time of the file.</param>
	/// <param name="maxTime">The maximum modified local time of the file.</param>
	public FileDateSizeRule(string extensions, DateTime minTime, DateTime maxTime)
		: base(extensions)
	{
		// The minimum is set while the maximum is still DateTime.MaxValue, so a minTime later than
		// maxTime throws in SetMaxDate. The size range stays at 0 to Int64.MaxValue, which accepts
		// any file length.
		SetMinDate(minTime);
		SetMaxDate(maxTime);
	}

	/// <summary>
	/// Constructor.
	/// </summary>
	/// <param name="extensions">Allowed extensions.</param>
	/// <param name="minSize">The minimum size of the file in bytes</param>
	/// <param name="maxSize">The maximum size of the file in bytes.</param>
	public FileDateSizeRule(string extensions, long minSize, long maxSize)
		: base(extensions)
	{
		// Only the size bounds are set. The time range stays at DateTime.MinValue to
		// DateTime.MaxValue, so every modification time passes.
		SetMinSize(minSize);
		SetMaxSize(maxSize);
	}

	/// <summary>
	/// Constructor.
	/// </summary>
	/// <param name="extensions">Allowed extensions.</param>
	/// <param name="minSize">The minimum size of the file in bytes</param>
	/// <param name="maxSize">The maximum size of the file in bytes.</param>
	/// <param name="minTime">The minimum modified local time of the file.</param>
	/// <param name="maxTime">The maximum modified local time of the file.</param>
	public FileDateSizeRule(string extensions, long minSize, long maxSize, DateTime minTime, DateTime maxTime)
		: base(extensions)
	{
		// Sizes first, then dates, each minimum before its maximum. Each minimum is therefore
		// checked against the default opposite bound, and an inverted pair throws on the maximum.
		SetMinSize(minSize);
		SetMaxSize(maxSize);
		SetMinDate(minTime);
		SetMaxDate(maxTime);
	}

	/// <summary>
	/// Check whether a file can be accept by the filter
	/// </summary>
	public override bool IsValid(string fileFullName)
	{
		bool ret = base.IsValid(fileFullName);

		if (ret)
		{
			FileInfo file = new FileInfo(fileFullName);

			// All four bounds are inclusive. LastWriteTime is local time, so minTime and maxTime
			// are compared as local times. FileInfo.Length throws if the file does not exist.
			ret = GetMinDate() <= file.LastWriteTime
				&& GetMaxDate() >= file.LastWriteTime
				&& GetMinSize() <= file.Length
				&& GetMaxSize() >= file.Length;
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

	/// <summary>
	/// Minimum modified time of the file.
	/// </summary>
	public DateTime GetMinDate()
	{
		return minTime;
	}

	/// <summary>
	/// Set minimum modified time of the file.
	/// </summary>
	/// <exception cref="ArgumentOutOfRangeException">Condition: minTime &gt; maxTime().</exception>
	public void SetMinDate(DateTime minTime)
	{
		//"minTime" must not be greater than "maxTime"
		if (minTime > maxTime)
			throw new ArgumentOutOfRangeException("Invalid file size.", "maxTime");

		// Equal minimum and maximum times are accepted, which leaves a window of a single instant.
		this.minTime = minTime;
	}

	/// <summary>
	/// Maximum modified time of the file.
	/// </summary>
	public DateTime GetMaxDate()
	{
		return maxTime;
	}

	/// <summary>
	/// Set maximum modified time of the file.
	/// </summary>
	/// <exception cref="ArgumentOutOfRangeException">Condition: maxTime &lt; minTime().</exception>
	public void SetMaxDate(DateTime maxTime)
	{
		//"maxTime" must not less than "minTime"
		if (minTime > maxTime)
			throw new ArgumentOutOfRangeException("Invalid file size.", "minTime");

		this.maxTime = maxTime;
	}
}
