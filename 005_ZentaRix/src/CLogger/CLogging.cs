/*
 * Appends one timestamped line to a text file per call. The Conditional attribute drops every call
 * unless the calling code is compiled with LOG defined.
 */
using System;
using System.IO;
using System.Diagnostics;

namespace CLogger
{
    public class CLogging
    {
        [Conditional("LOG")]// Save only in the log version of DLL
        public static void Log(string line, string FilePath)
        {
            StreamWriter myFile = File.AppendText(FilePath);
            string logLine = System.DateTime.Now.ToString("yyyy_MM_dd HH:mm:ss.ffff") + ":: " + line;
            myFile.WriteLine(logLine);
            myFile.Close();
        }
    }
}
