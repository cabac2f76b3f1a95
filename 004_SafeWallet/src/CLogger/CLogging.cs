using System;
using System.Diagnostics;
using System.IO;

namespace CLogger
{
/// <summary>
/// General purpose C# logger. This class can be used by any C# based project to perform detailed debugging logging.
/// </summary>
public class CLogging
{
    /// <summary>
    /// Writes a line to log file, the line is written only if the LOG symbol is defined.
    /// </summary>
    /// <param name="line">Text to add to the log file. Timestamp is automatically added.</param>
    /// <param name="FilePath">Full file path to log file.</param>
    [Conditional("LOG")]
    public static void Log(string line, string FilePath)
    {
		// Calls, including argument evaluation, are compiled away unless LOG is defined. The file
		// is opened and closed for each line, so every entry is written out immediately.
		StreamWriter w = File.AppendText(FilePath);

		string ln = DateTime.Now.ToString("yyyy_MM_dd HH:mm:ss.ffff") + ":: " + line;

		w.WriteLine(ln);
		w.Close();
    }

}
}
