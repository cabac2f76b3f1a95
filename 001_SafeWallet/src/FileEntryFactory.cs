using System;

public sealed partial class FileEntryFactory : IEntryStore
{
	private ITextCodec codec;
	private TimeSource timeSource;
	private bool enabled;
	private int extraAttributes;
	/// <summary>
	/// Used by the custom time source. The DateTime constructor and SetTimestamp apply the 1970
	/// rule; this default does not.
	/// </summary>
	private DateTime timestamp = DateTime.Now;
	/// <summary>
	/// -1 keeps every attribute bit read from disk.
	/// </summary>
	private int attributeMask = -1;
	public FileEntryFactory()
	{
		codec = new DefaultFileSource();
	}
	public FileEntryFactory(TimeSource timeSource)
	{
		this.timeSource = timeSource;
		codec = new DefaultFileSource();
	}
	public FileEntryFactory(DateTime timestamp)
	{
		// The timestamp is used even for paths that do not exist on disk.
		timeSource = TimeSource.botCustom;
		SetTimestamp(timestamp);
		codec = new DefaultFileSource();
	}
	[System.Runtime.CompilerServices.SpecialName]
	public ITextCodec GetEncoder()
	{
		return codec;
	}
	[System.Runtime.CompilerServices.SpecialName]
	public void SetEncoder(ITextCodec value)
	{
		// Null restores the default codec, so GetEntry and GetDirectoryEntry always have one.
		if (value == null) {
			codec = new DefaultFileSource();
		} else {
			codec = value;
		}
	}
	public TimeSource GetTimeSource()
	{
		return timeSource;
	}
	public void SetTimeSource(TimeSource value)
	{
		timeSource = value;
	}
	public DateTime GetTimestamp()
	{
		return timestamp;
	}
	public void SetTimestamp(DateTime value)
	{
		// Only the year is checked, so any date in 1970 passes.
		if (value.Year < 1970) {
			throw new ArgumentException("Unix time must be on or after 1970", "value");
		}
		timestamp = value;
	}
	public int GetAttributeMask()
	{
		return attributeMask;
	}
	public void SetAttributeMask(int value)
	{
		attributeMask = value;
	}
	public int GetExtraAttributes()
	{
		return extraAttributes;
	}
	public void SetExtraAttributes(int value)
	{
		extraAttributes = value;
	}
	public bool GetEnabled()
	{
		return enabled;
	}
	public void SetEnabled(bool value)
	{
		enabled = value;
	}
	public ArchiveEntry GetEntry(String path)
	{
		return GetEntry(path, true);
	}
	public ArchiveEntry GetEntry(String path, bool shouldMapFile)
	{
		ArchiveEntry file = new ArchiveEntry(codec.Encode(path));
		file.SetEnabled(enabled);
		int attribs = 0;
		// Entries with no file on disk get attributes only when extraAttributes is nonzero. A
		// found file always gets them.
		bool hasAttributes = extraAttributes != 0;
		System.IO.FileInfo f = null;
		// With shouldMapFile false there is no disk lookup, so only a custom timestamp can be set.
		if (shouldMapFile) {
			f = new System.IO.FileInfo(path);
		}
		if (f != null && f.Exists) {
			switch (timeSource) {
				case TimeSource.botCreationTime:
					file.SetFileTime(f.CreationTime);
					break;
				case TimeSource.botCreationTimeUtc:
					file.SetFileTime(f.CreationTimeUtc);
					break;
				case TimeSource.botLastAccessTime:
					file.SetFileTime(f.LastAccessTime);
					break;
				case TimeSource.botLastAccessTimeUtc:
					file.SetFileTime(f.LastAccessTimeUtc);
					break;
				case TimeSource.botLastWriteTime:
					file.SetFileTime(f.LastWriteTime);
					break;
				case TimeSource.botLastWriteTimeUtc:
					file.SetFileTime(f.LastWriteTimeUtc);
					break;
				case TimeSource.botCustom:
					file.SetFileTime(timestamp);
					break;
				default:
					// An unknown time source throws only for paths that exist. For missing ones it
					// is ignored.
					throw new EmptyPathException("time type is unknown");
			}
			file.SetFileSize(f.Length);
			hasAttributes = true;
			// For example, disk attributes 0x21 with mask 0x01 give 0x01, and extraAttributes is
			// ORed in below.
			attribs = (int)f.Attributes & attributeMask;
		} else {
			if (timeSource == TimeSource.botCustom)
			{
				file.SetFileTime(timestamp);
			}
		}
		if (hasAttributes) {
			attribs |= extraAttributes;
			file.SetFileAttributes(attribs);
		}
		return file;
	}
	public ArchiveEntry GetDirectoryEntry(String path)
	{
		return GetDirectoryEntry(path, true);
	}
	public ArchiveEntry GetDirectoryEntry(String path, bool shouldMapDirectory)
	{
		ArchiveEntry directory = new ArchiveEntry(codec.Encode(path));
		directory.SetEnabled(enabled);
		directory.SetFileSize(0L);
		int attribs = 0;
		System.IO.DirectoryInfo d = null;
		if (shouldMapDirectory) {
			d = new System.IO.DirectoryInfo(path);
		}
		if (d != null && d.Exists) {
			switch (timeSource) {
				case TimeSource.botCreationTime:
					directory.SetFileTime(d.CreationTime);
					break;
				case TimeSource.botCreationTimeUtc:
					directory.SetFileTime(d.CreationTimeUtc);
					break;
				case TimeSource.botLastAccessTime:
					directory.SetFileTime(d.LastAccessTime);
					break;
				case TimeSource.botLastAccessTimeUtc:
					directory.SetFileTime(d.LastAccessTimeUtc);
					break;
				case TimeSource.botLastWriteTime:
					directory.SetFileTime(d.LastWriteTime);
					break;
				case TimeSource.botLastWriteTimeUtc:
					directory.SetFileTime(d.LastWriteTimeUtc);
					break;
				case TimeSource.botCustom:
					directory.SetFileTime(timestamp);
					break;
				default:
					throw new EmptyPathException("time type is unknown");
			}
			attribs = (int)d.Attributes & attributeMask;
		} else {
			if (timeSource == TimeSource.botCustom)
			{
				directory.SetFileTime(timestamp);
			}
		}
		// 16 is FileAttributes.Directory, so directory entries always carry it, whatever the mask.
		attribs = attribs | extraAttributes | 16;
		directory.SetFileAttributes(attribs);
		return directory;
	}
}
