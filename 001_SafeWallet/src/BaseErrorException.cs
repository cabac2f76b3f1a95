using System;

/// <summary>
/// The file that a FileTreeWalker reached, handed to its handlers; the walk goes on while
/// CanContinue() is true.
/// </summary>
public class BaseErrorException : EventArgs
{
	private string m_strPath;
	private bool m_bContinue = true;

	public BaseErrorException(string path)
	{
		m_strPath = path;
	}

	public bool CanContinue()
	{
		return m_bContinue;
	}
}
