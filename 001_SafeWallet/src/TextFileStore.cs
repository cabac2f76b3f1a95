using System;
using System.Windows.Forms;

#region TextFileStore - Command a stash file to be loaded next run

internal sealed class TextFileStore
{
	/// <summary>
	/// Writes stashFile as the only line, overwriting any earlier request.
	/// </summary>
	public TextFileStore(String stashFile)
	{
		// Create our load stash file to tell a new instance to load the given stash
		System.IO.StreamWriter oFile = new System.IO.StreamWriter(LoadStashFileFile(), false);

		// Write the file name string
		oFile.WriteLine(stashFile);

		// Close the file
		oFile.Close();
	}

	/// <summary>
	/// Hands the stored path over exactly once; the file is deleted afterwards. If the file is
	/// missing, stashFile stays empty. If the file is empty, ReadLine returns null.
	/// </summary>
	public TextFileStore(out String stashFile)
	{
		stashFile = String.Empty;

		try
		{
			// Open the file
			System.IO.StreamReader oFile = new System.IO.StreamReader(LoadStashFileFile());

			// Read in the stash file next to load
			stashFile = oFile.ReadLine();

			// Close
			oFile.Close();
		}
		catch
		{
			// Do nothing - file must not exist, etc.
		}

		// Delete the file
		System.IO.File.Delete(LoadStashFileFile());
	}

	String LoadStashFileFile()
	{
		return LoadStashFileAppInfo() + @"\SafeWalletLoadStash.txt";
	}

	String LoadStashFileAppInfo()
	{
		return EnvironmentHelper.GetSpecialFolderPath(System.Environment.SpecialFolder.ApplicationData);
	}
}

#endregion
