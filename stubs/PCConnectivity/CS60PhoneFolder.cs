// Part of the stand-in for Nokia's PC Connectivity API: the one S60 phone it plays. The phone's
// file system is the folder that the SAFEWALLET_S60_FOLDER environment variable names; its
// drives are subfolders (\\c:\Data\x.txt is <folder>/c/Data/x.txt), and names match in any case,
// as on the phone. Without the variable the API counts as not installed: every call throws
// DllNotFoundException, as a call into a missing native library does. The phone is connected
// while the folder exists.
using System;
using System.IO;

namespace CONADefinitions
{
    internal static class CS60PhoneFolder
    {
        public const string FOLDER_VARIABLE = "SAFEWALLET_S60_FOLDER";
        public const string SERIAL_NUMBER = "S60FOLDER0001";
        public const string FRIENDLY_NAME = "S60 phone";
        public const string MANUFACTURER = "Nokia";

        /// <summary>
        /// The phone's root folder; throws when the API is not installed.
        /// </summary>
        public static string GetRootFolder()
        {
            string folder = Environment.GetEnvironmentVariable(FOLDER_VARIABLE);
            if (string.IsNullOrEmpty(folder))
                throw new DllNotFoundException("Nokia PC Connectivity API is not installed (" + FOLDER_VARIABLE + " is not set)");
            return folder;
        }

        public static bool IsConnected()
        {
            return Directory.Exists(GetRootFolder());
        }

        /// <summary>
        /// The local path of a phone path such as \\c:\Data\Others\, with an optional file name in
        /// it. Each part that exists in another case is taken as it exists.
        /// </summary>
        public static string GetLocalPath(string phoneFolder, string fileName)
        {
            string path = GetRootFolder();
            string[] parts = (phoneFolder + "\\" + fileName).Split(new char[] { '\\', '/' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string part in parts)
            {
                string name = part.TrimEnd(':');
                string found = null;
                if (Directory.Exists(path))
                {
                    foreach (string entry in Directory.GetFileSystemEntries(path))
                    {
                        if (string.Equals(Path.GetFileName(entry), name, StringComparison.OrdinalIgnoreCase))
                        {
                            found = entry;
                            break;
                        }
                    }
                }
                path = found ?? Path.Combine(path, name);
            }
            return path;
        }
    }
}
