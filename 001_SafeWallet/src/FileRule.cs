using System;
using System.IO;

/// <summary>
/// File filter.
/// </summary>
public class FileRule : IStringValidator
{
	/// <summary>
	/// Filter of the file name (expecting full file name).
	/// </summary>
	private RegexFilter extensionFilter;

	/// <summary>
	/// Default constructor.
	/// </summary>
	/// <param name="extensions">Allowed extensions.</param>
	public FileRule(string extensions)
	{
		extensionFilter = new RegexFilter(extensions);
	}

	/// <summary>
	/// Check whether a file can be accept by the filter.
	/// </summary>
	/// <remarks>
	/// Note: Subclass should call this function first to check whether file with allowed extension.
	/// </remarks>
	public virtual bool IsValid(string fileFullName)
	{
		// A null name is always rejected.
		bool ret = false;

		if (fileFullName != null)
		{
			// Relative names are expanded to a full path before matching. An empty name is passed
			// on as empty, because GetFullPath throws on an empty string.
			string fullName = fileFullName.Length > 0 ? System.IO.Path.GetFullPath(fileFullName) : String.Empty;
			ret = extensionFilter.IsValid(fullName);
		}

		return ret;
	}
}
