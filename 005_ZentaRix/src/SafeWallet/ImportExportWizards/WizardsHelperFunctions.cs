/*
 * Helpers for the wallet import and export wizards. BuildRecommendedWalletFileName cleans a wallet
 * name into a file name and returns the first free path in the personal folder. GetWalletName
 * turns a file path back into a name by dropping the extension. The two Verify methods check user
 * input and show a message box on each failure. They return false so the caller can keep the user
 * on the current step.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace SafeWallet.ImportExportWizards
{
    class WizardsHelperFunctions
    {
        public static string BuildRecommendedWalletFileName(string WalletName, string FileFormat)
        {
            string FullPathName = "";
            // The base directory is whatever U3Interface returns for
            // Environment.SpecialFolder.Personal; paths are joined with a literal backslash.
            string MyDocumentsFolder = U3Interface.GetFolderPath(Environment.SpecialFolder.Personal);

            // Forbidden characters are stripped first so the wallet name can be used as a single
            // path segment.
            string GoodFileName = GetValidFileName(WalletName);

            string FileName = GoodFileName + "." + FileFormat;
            FullPathName = MyDocumentsFolder + @"\" + FileName;
            // Numbering starts at 2 because the unnumbered name is the first try: if "Home.xml"
            // exists, the next tries are "Home(2).xml" and then "Home(3).xml". FileFormat is
            // passed without its dot.
            int Index = 2;

            // The loop has no upper bound and stops at the first name that does not exist yet.
            while (File.Exists(FullPathName))
            {
                FileName = GoodFileName + "(" + Index.ToString() + ")." + FileFormat;
                FullPathName = MyDocumentsFolder + @"\" + FileName;
                Index++;
            }

            return FullPathName;
        }

        /// <summary>
        /// Removes the nine characters Windows forbids in file names. All other characters pass
        /// through, and a name made only of forbidden characters comes back empty. A null argument
        /// throws a NullReferenceException on the first Replace.
        /// </summary>
        private static string GetValidFileName(string fileName)
        {
            fileName = fileName.Replace(@"\", "");
            fileName = fileName.Replace(@"/", "");
            fileName = fileName.Replace(@":", "");
            fileName = fileName.Replace(@"*", "");
            fileName = fileName.Replace(@"?", "");
            fileName = fileName.Replace(@"""", "");
            fileName = fileName.Replace(@"<", "");
            fileName = fileName.Replace(@">", "");
            fileName = fileName.Replace(@"|", "");

            return fileName;
        }

        public static string GetWalletName(string FileName)
        {
            FileInfo fileInfo = new FileInfo(FileName);
            // Cuts the extension off the end of the file name, so "C:\w\Home.swf" gives "Home". A
            // name with no extension has an empty Extension and is returned unchanged.
            string newFileName = fileInfo.Name.Remove(fileInfo.Name.Length - fileInfo.Extension.Length, fileInfo.Extension.Length);

            return newFileName;
        }

        public static bool VerifyWalletName(string WalletName)
        {
            // Only null or empty input is rejected; a name of spaces passes.
            if (string.IsNullOrEmpty(WalletName))
            {
                MessageBox.Show("Wallet name must include at least one character. Please enter the desired wallet name.",
                                "Wallet Name Missing");

                return false;
            }

            return true;
        }

        /// <summary>
        /// Checks run in this order: length, then confirmation, then strength. The first failure
        /// shows its message and returns false.
        /// </summary>
        public static bool VerifyWalletPassword(string WalletPassword, string WalletPasswordConfirm, int PasswordStrength)
        {
            // Verify Wallet password 4 characters at least (Basic protection)
            if (string.IsNullOrEmpty(WalletPassword) || WalletPassword.Length < 4)
            {
                MessageBox.Show("Wallet password must include at least 4 characters. Please enter a longer wallet password.",
                                    "Wallet Password Error");

                return false;
            }

            // Verify password equals confirmation password
            bool PasswordMatch = (string.Equals(WalletPassword, WalletPasswordConfirm, StringComparison.Ordinal));
            if (!PasswordMatch)
            {
                MessageBox.Show("Password confirmation do not match. Please verify that the entered password and password confirmation are the identical.",
                                    "Password Confirmation Mismatch");

                return false;
            }

            // Verify password strength
            if (PasswordStrength <= 40)
            {
                DialogResult result = MessageBox.Show("The selected password strength is weak, it is recommended to choose a more powerful password for your wallet.\n\nWould you like to create the wallet using the current password? (Press No to go back and choose a stronger password)",
                                                      "Weak Wallet Password",
                                                      MessageBoxButtons.YesNo,
                                                      MessageBoxIcon.Asterisk);
                if (result == System.Windows.Forms.DialogResult.No)
                {
                    return false;
                }
            }

            
            return true;
        }
    }
}
