/*
 * Provides static helpers for the wallet: a startup check that always succeeds, a folder lookup
 * that adds an application subfolder to the per-user and all-users application data paths, and an
 * integer kept under a current-user registry key. The getter and setter of that integer use the
 * same key path and value name, so a value written earlier is what later reads return. Both
 * accessors swallow every exception, so a failed read yields 0 and a failed write is silent.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;

namespace SafeWallet
{
    public static class U3Interface
    {
        #region Public Interface

        /// <summary>
        /// Returns true unconditionally, so any caller gating on it never takes its failure branch.
        /// </summary>
        public static bool IsStartedProperly()
        {
            return true;
        }

        public static string GetFolderPath(Environment.SpecialFolder idFolder)
        {
            string Path = Environment.GetFolderPath(idFolder);
            // Only these two folders get the subfolder: a root R becomes R\SBSH SafeWallet, and
            // every other folder is returned unchanged.
            if (idFolder == Environment.SpecialFolder.ApplicationData || idFolder == Environment.SpecialFolder.CommonApplicationData)
            {
                Path += @"\SBSH SafeWallet";
            }
            return Path;
        }

        public static int InitialInstallationDate
        {
            get
            {
                // Stays 0 when the key or value is absent or any step of the read throws.
                int InitialInstallationDate = 0;
                try
                {
                    RegistryKey CurrentUserRegKey = Registry.CurrentUser;
                    if (null != CurrentUserRegKey)
                    {
                        RegistryKey lorretraKey = CurrentUserRegKey.OpenSubKey(@"Software\Microsoft\AGP3", false);
                        if (null != lorretraKey)
                        {
                            // The cast expects a DWORD; a value of another type throws
                            // InvalidCastException before the assignment, so the catch below
                            // leaves the result at 0.
                            InitialInstallationDate = (int)lorretraKey.GetValue("{2602d7ac-a281-1ad1-e9a6-46805fca73d0}", InitialInstallationDate);
                            lorretraKey.Close();
                        }
                        CurrentUserRegKey.Close();
                    }
                }
                catch
                {
                }
                return InitialInstallationDate;
            }

            set
            {
                try
                {
                    RegistryKey CurrentUserRegKey = Registry.CurrentUser;
                    if (null != CurrentUserRegKey)
                    {
                        // CreateSubKey opens the key writable and creates it when absent, so the
                        // first write works on a profile that never had it.
                        RegistryKey lorretraKey = CurrentUserRegKey.CreateSubKey(@"Software\Microsoft\AGP3");
                        if (null != lorretraKey)
                        {
                            // An int is stored as a DWORD, which is what the getter's cast reads
                            // back.
                            lorretraKey.SetValue("{2602d7ac-a281-1ad1-e9a6-46805fca73d0}", value);
                            lorretraKey.Close();
                        }
                        CurrentUserRegKey.Close();
                    }
                }
                catch
                {
                }
            }
        }

        #endregion
    }
}
