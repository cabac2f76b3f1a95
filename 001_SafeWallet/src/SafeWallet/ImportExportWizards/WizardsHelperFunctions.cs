/*
 * Shared helpers for the import/export wizards. One builds a wallet file path in the user's
 * personal folder that does not clash with an existing file, and one derives a wallet name from a
 * file name. Others check a wallet name and a password and its confirmation, showing a message box
 * and returning false whenever the user must correct the input.
 */
using System;
using System.Collections.Generic;

using DorviFen;

namespace SafeWallet.ImportExportWizards
{
    class WizardsHelperFunctions
    {
        #region Common Routines

        /// <summary>
        /// FileFormat is the extension without its dot, because the dot is added here.
        /// </summary>
        public static string BuildRecommendedWalletFileName(string WalletName, string FileFormat)
        {
            string WalletFilePathName = "";
            string WalletPath = U3Interface.GetFolderPath(Environment.SpecialFolder.Personal);
            string WalletFileNameNoExt = GetValidFileName(WalletName);
            string WalletFilename = WalletFileNameNoExt + "." + FileFormat;
            WalletFilePathName = WalletPath + "\\" + WalletFilename;

            // Clashing names are numbered from 2, so if "Home.dat" exists the result is
            // "Home(2).dat", then "Home(3).dat" and so on.
            int trialFileIndex = 2;

            // Existence is checked only at call time, so the returned path is free only as of this
            // loop.
            while (System.IO.File.Exists(WalletFilePathName))
            {
                WalletFilename = WalletFileNameNoExt + "(" + trialFileIndex.ToString() + ")." + FileFormat;
                WalletFilePathName = WalletPath + "\\" + WalletFilename;
                trialFileIndex++;
            }

            return WalletFilePathName;
        }

        private static string GetValidFileName(string fileName)
        {
            // Strips the characters Windows forbids in file names, so "a/b:c" becomes "abc".
            fileName = fileName.Replace("\\", "");
            fileName = fileName.Replace("/", "");
            fileName = fileName.Replace(":", "");
            fileName = fileName.Replace("*", "");
            fileName = fileName.Replace("?", "");
            fileName = fileName.Replace("\"", "");
            fileName = fileName.Replace("<", "");
            fileName = fileName.Replace(">", "");
            fileName = fileName.Replace("|", "");
            return fileName;
        }

        public static string GetWalletName(string FileName)
        {
            System.IO.FileInfo fi = new System.IO.FileInfo(FileName);
            // Removes the extension from the bare file name, so a path ending in "Home.dat" gives
            // "Home". A name with no extension has an empty Extension and is returned whole.
            string lWalletName = fi.Name.Remove(fi.Name.Length - fi.Extension.Length, fi.Extension.Length);

            return lWalletName;
        }

        public static bool VerifyWalletName(string WalletName)
        {
            // Verify that a valid wallet name provided
            if (string.IsNullOrEmpty(WalletName))
            {
                System.Windows.Forms.MessageBox.Show("Wallet name must include at least one character. Please enter the desired wallet name.", "Wallet Name Missing");
                return false;
            }

            return true;
        }

        public static bool VerifyWalletPassword(string WalletPassword, string WalletPasswordConfirm, int PasswordStrength)
        {
            // Verify that a valid Wallet Password provided
            if (string.IsNullOrEmpty(WalletPassword) || WalletPassword.Length < 4)
            {
                System.Windows.Forms.MessageBox.Show("Wallet password must include at least 4 characters. Please enter a longer wallet password.", "Wallet Password Error");
                return false;
            }

            // The ordinal comparison means case and every character must match exactly.
            if (!string.Equals(WalletPassword, WalletPasswordConfirm, StringComparison.Ordinal))
            {
                System.Windows.Forms.MessageBox.Show("Password confirmation do not match. Please verify that the entered password and password confirmation are the identical.", "Password Confirmation Mismatch");
                return false;
            }

            // Weak password. Notify user and wait for her response.
            if ((PasswordStrength <= 40) &&
                System.Windows.Forms.MessageBox.Show("The selected password strength is weak, it is recommended to choose a more powerful password for your wallet.\n\nWould you like to create the wallet using the current password? (Press No to go back and choose a stronger password)", "Weak Wallet Password", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Asterisk) == System.Windows.Forms.DialogResult.No)
            {
                // Reached only when the strength is 40 or less and the user answers No. Answering
                // Yes, or any strength above 40, falls through and accepts the password.
                return false;
            }
            return true;
        }

        #endregion
    }
}
