/*
 * Cleans text into a relative backslash path and can root it under a base folder. SanitizePath
 * converts slashes, trims outer backslashes, collapses doubled ones, replaces each character in
 * invalidChars and throws past 260 characters. Encode adds the file-name-only and base-path steps.
 * Decode calls Encode, strips trailing backslashes and rejects an empty result.
 */
using System;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;

public sealed class PathSanitizer : ITextCodec
{
	private string basePath;
	private bool fileNameOnly;
	private char replacementChar = '_';
	/// <summary>
	/// Built once from the platform's invalid path characters plus ':', '?' and '*'; because of the
	/// colon, a drive prefix such as C: becomes C_.
	/// </summary>
	private static readonly char[] invalidChars;

	/// <summary>
	/// Path
	/// </summary>
	/// <param name="path"></param>
	public PathSanitizer(string path)
	{
		if (path == null)
			throw new ArgumentNullException("path", "Arg_ParamName_Name");
		this.SetBasePath(path);
	}

	public PathSanitizer() { }

	static PathSanitizer()
	{
		char[] chInvalidPathChars = Path.GetInvalidPathChars();
		int len = chInvalidPathChars.Length + 3;

		invalidChars = new char[len];
		Array.Copy(chInvalidPathChars, 0, invalidChars, 0, chInvalidPathChars.Length);

		invalidChars[len-1] = '*';
		invalidChars[len-2] = '?';
		invalidChars[len-3] = ':';
	}

	/// <summary>
	/// Path
	/// </summary>
	/// <returns></returns>
	public string GetBasePath() { return this.basePath; }

	/// <summary>
	/// Path
	/// </summary>
	/// <param name="value"></param>
	public void SetBasePath(string value)
	{
		if (value == null)
			throw new ArgumentNullException(StringResources.DecodeString(1878213570));
		// A relative value is resolved against the current directory at the time of this call, not
		// when Encode runs.
		this.basePath = Path.GetFullPath(value);
	}

	/// <summary>
	/// StripSource property.  If true only the file without path will be returned.
	/// </summary>
	/// <returns></returns>
	public bool GetFileNameOnly() { return this.fileNameOnly; }

	/// <summary>
	/// StripSource property.  If true only the file without path will be returned.
	/// </summary>
	/// <param name="value"></param>
	public void SetFileNameOnly(bool value)
	{
		this.fileNameOnly = value;
	}

	public string Decode(string path)
	{
		path = this.Encode(path);
		if (path.Length > 0)
		{
			// SanitizePath already trimmed its own trailing backslashes, so any left here come
			// from the base path, as when it is a drive root.
			while (path.EndsWith(@"\"))
				path = path.Remove(path.Length - 1, 1);
		}
		else
		{
			// Reached only when Encode returned empty: either null input, or input that sanitized
			// to nothing with no base path set.
			throw new EmptyPathException(StringResources.DecodeString(1878242044));
		}
		return path;
	}

	public string Encode(string path)
	{
		if (path != null)
		{
			path = SanitizePath(path, this.replacementChar);
			if (this.fileNameOnly)
				path = Path.GetFileName(path);
			if (basePath != null)
				path = Path.Combine(this.basePath, path);
		}
		else
			path = String.Empty;
		return path;
	}

	////////////////////////////////////////////////////////////////////////
	// Static
	//

	public static bool IsValidPath(string path)
	{
		// The cleaned string never contains ':' and never starts with a backslash, so C:\x and \a
		// both fail.
		bool b = (path != null && path.Length <= 260 && String.Compare(path, SanitizePath(path, '_')) == 0);
		return b;
	}

	public static string SanitizePath(string path, char replacement)
	{
		if (path == null)
			throw new ArgumentNullException(StringResources.DecodeString(1878211093));

		path = PathNormalizer.bdp(path.Replace(@"/", @"\"));

		int num;

		// Trace from the string bdp returns: \a\\b:c\ trims to a\\b:c, collapses to a\b:c, and
		// replacing with '_' gives a\b_c.
		while (path.Length > 0 && path[0] == '\\')
			path = path.Remove(0, 1);
		while (path.Length > 0 && path[path.Length - 1] == '\\')
			path = path.Remove(path.Length - 1, 1);

		// no double "\\"
		num = path.IndexOf(@"\\");
		while (num >= 0)
		{
			path = path.Remove(num, 1);
			num = path.IndexOf(@"\\");
		}

		num = path.IndexOfAny(invalidChars);

		if (num >= 0)
		{
			StringBuilder sb = new StringBuilder(path);
			while (num >= 0)
			{
				sb[num] = replacement;
				if (num >= path.Length)
					num = -1;
				else
					num = path.IndexOfAny(invalidChars, num + 1);
			}
			path = sb.ToString();
		}

		if (path.Length > 260)
		{
			throw new PathTooLongException();
		}

		return path;
	}

	public char GetReplacementChar() { return this.replacementChar; }

	public void SetReplacementChar(char value)
	{
		// The replacement may be neither an invalid character nor a separator; otherwise
		// sanitizing would leave invalid characters behind or create new path levels.
		for (int i = 0; i < invalidChars.Length; i++)
		{
			if (invalidChars[i] == value)
				throw new ArgumentException(StringResources.DecodeString(1878137292));
		}
		if (value == '\\' || value == '/')
			throw new ArgumentException(StringResources.DecodeString(1878137323));
		this.replacementChar = value;
	}
}
