/*
 * Appends a timestamped message to a file; the Conditional attribute drops every WriteLog call
 * compiled without the LOG symbol.
 */
using System;
using System.IO;

public sealed class DebugLog
{
	public DebugLog()
	{
	}

	[System.Diagnostics.Conditional("LOG")]
	public static void WriteLog(String P_msg, String P_path)
	{
		StreamWriter writer = File.AppendText(P_path);
		String line = DateTime.Now.ToString(StringResources.DecodeString(1878141744)) + StringResources.DecodeString(1878141649) + P_msg;
		writer.WriteLine(line);
		writer.Close();
	}
}
