/*
 * Static helpers for finding per-user data folders and for keeping an integer under the current
 * user's registry hive. GetFolderPath appends an application subfolder only for the two
 * application data folders, and CSettings builds its settings path on it. InitialInstallationDate
 * reads and writes one named value under a fixed subkey, and both of its accessors swallow every
 * exception.
 */
using System;
using System.Windows.Forms;

namespace SafeWallet
{
    public static class U3Interface
    {
        public static bool IsStartedProperly()
        {
            return true;
        }
        public static string GetFolderPath(Environment.SpecialFolder idFolder)
        {
            string folderPath = Environment.GetFolderPath(idFolder);
            // Other folders are returned unchanged, and for these two the result is the system
            // path plus a fixed subfolder name.
            if (idFolder == Environment.SpecialFolder.ApplicationData || idFolder == Environment.SpecialFolder.CommonApplicationData)
            {
                folderPath += "\\LORRETRA SafeWallet";
            }
            return folderPath;
        }
        /// <summary>
        /// Gets or sets the initial installation date of the application
        /// </summary>
        public static int InitialInstallationDate
        {
            get
            {
                int val = 0;

                try
                {
                    Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser;
                    if (key != null)
                    {
                        Microsoft.Win32.RegistryKey subKey = key.OpenSubKey("Software\\Microsoft\\AGP3", false);
                        if (subKey != null)
                        {
                            // The stored value is returned as it is, and the getter yields 0 when
                            // the subkey or value is absent or any error occurs.
                            val = (int)subKey.GetValue("{2602d7ac-a281-1ad1-e9a6-46805fca73d0}", val);
                            subKey.Close();
                        }
                        key.Close();
                    }
                }
                catch { }

                return val;
            }
            set
            {
                try
                {
                    Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser;
                    if (key != null)
                    {
                        // CreateSubKey opens the subkey or creates it, so the first set succeeds
                        // where the getter would find nothing.
                        Microsoft.Win32.RegistryKey subKey = key.CreateSubKey("Software\\Microsoft\\AGP3");
                        if (subKey != null)
                        {
                            subKey.SetValue("{2602d7ac-a281-1ad1-e9a6-46805fca73d0}", value);
                            subKey.Close();
                        }
                        key.Close();
                    }
                }
                catch { }
            }
        }
    }
}
