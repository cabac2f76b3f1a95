/*
 * Resolves special folders and stores an install-date integer in the current user's registry.
 * GetFolderPath appends the program subfolder to the per-user and all-users application-data
 * folders and returns every other special folder unchanged. InitialInstallationDate reads and
 * writes an int under a fixed registry key and returns 0 when the value is absent or unreadable.
 * IsStartedProperly always returns true.
 */
using System;

namespace SafeWallet
{
    public static class U3Interface
    {

        public static bool IsStartedProperly()
        {
            return true;
        }

        public static string GetFolderPath(System.Environment.SpecialFolder idFolder)
        {
            var pszPath = Environment.GetFolderPath(idFolder);
            // For example, ApplicationData becomes the roaming folder plus the program subfolder,
            // while Personal is returned as is.
            if (idFolder == Environment.SpecialFolder.ApplicationData ||
                idFolder == Environment.SpecialFolder.CommonApplicationData)
            {
                pszPath += @"\SBSH SafeWallet";
            }

            return pszPath;
        }

        public static int InitialInstallationDate
        {
            get
            {
                // 0 is both the default passed to GetValue and the result after any error.
                int nTimestamp = 0;
                try
                {
                    var ci = Microsoft.Win32.Registry.CurrentUser;
                    if (ci != null)
                    {
                        var sk = ci.OpenSubKey(@"Software\Microsoft\AGP3", false);
                        if (sk != null)
                        {
                            // The cast throws if the stored value is not an int, and the catch
                            // then leaves 0.
                            nTimestamp = (int)sk.GetValue(
                                "{2602d7ac-a281-1ad1-e9a6-46805fca73d1}", nTimestamp);
                            sk.Close();
                        }

                        ci.Close();
                    }
                }
                catch
                {
                }
                
                return nTimestamp;
            }

            set
            {
                try
                {
                    var ci = Microsoft.Win32.Registry.CurrentUser;
                    if (ci != null)
                    {
                        // CreateSubKey opens the key or creates it, so the first write works on a
                        // fresh profile.
                        var sk = ci.CreateSubKey(@"Software\Microsoft\AGP3");
                        if (sk != null)
                        {
                            // An int value is stored as a DWORD, which the getter's cast reads
                            // back.
                            sk.SetValue("{2602d7ac-a281-1ad1-e9a6-46805fca73d1}", value);
                            sk.Close();
                        }

                        ci.Close();
                    }
                }
                catch
                {
                }
            }
        }
    }
}
