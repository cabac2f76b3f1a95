/*
 * Static helpers for the import and export wizards. They propose a free file path in the Personal
 * folder, turn a file path back into a wallet name, and check a new wallet's name and password.
 * Each Verify method shows its own message box on failure and returns false, so a caller only
 * branches on the result. VerifyWalletName asks the CWalletsManager instance whether the name is
 * taken.
 */
using System;
using System.Windows.Forms;

using DorviFen;

namespace SafeWallet.ImportExportWizards
{
	public class WizardsHelperFunctions
	{
		/// <summary>
		/// Builds a path in the Personal folder and, while that file exists, adds a counter before
		/// the extension: "Home.ext", then "Home(2).ext", "Home(3).ext".
		/// </summary>
		public static string BuildRecommendedWalletFileName(string WalletName, string FileFormat)
		{
			string WalletPath = U3Interface.GetFolderPath(Environment.SpecialFolder.Personal);
			// Forbidden characters are removed before the path is built, so "My:Wallet" is
			// proposed as "MyWallet.ext".
			string WalletFileNameNoExt = GetValidFileName(WalletName);
			string WalletFilePathName = WalletPath + "\\" + WalletFileNameNoExt + "." + FileFormat;

			// The loop keeps probing until a name is free, so the result does not exist at the
			// moment of the check.
			int trialFileIndex = 2;
			while (System.IO.File.Exists(WalletFilePathName))
			{
				WalletFilePathName = WalletPath + "\\" + WalletFileNameNoExt + "(" + trialFileIndex.ToString() + ")." + FileFormat;
				trialFileIndex++;
			}

			return WalletFilePathName;
		}

		/// <summary>
		/// Removes the nine characters Windows forbids in file names.
		/// </summary>
		private static string GetValidFileName(string fileName)
		{
			// Characters are dropped, not replaced, so a name made only of them becomes "" and the
			// path becomes just "." plus the extension.
			foreach (string invalidChar in new string[] { "\\", "/", ":", "*", "?", "\"", "<", ">", "|" })
				fileName = fileName.Replace(invalidChar, "");
			return fileName;
		}

		/// <summary>
		/// The file name without folder and extension: "C:\W\Home.dat" gives "Home".
		/// </summary>
		public static string GetWalletName(string FileName)
		{
			System.IO.FileInfo fi = new System.IO.FileInfo(FileName);
			// Removing the extension's length from the end keeps inner dots: "a.b.dat" gives
			// "a.b", and a name with no extension is returned whole.
			return fi.Name.Remove(fi.Name.Length - fi.Extension.Length, fi.Extension.Length);
		}

		public static bool VerifyWalletName(string WalletName)
		{
			if (string.IsNullOrEmpty(WalletName))
			{
				LORRETRAMessageBox.Show("Wallet name missing", "Wallet name missing",
				"Wallet name must include at least one character. Please enter the desired wallet name.",
				MessageBoxButtons.OK);
				return false;
			}

			// Any code other than the two handled below, including aeNoError, lets the name pass.
			EAppErrors Error = CWalletsManager.GetInstance().WalletNameExists(WalletName);
			switch(Error)
			{
					
				case EAppErrors.aeMAIN_WALLETS_LIBRARY_FOLDER_MISSING:
					LORRETRAMessageBox.Show("Wallet Library folder missing", "Wallet Library folder missing",
					"SafeWallet failed to locate the main Wallet Library folder. Trying to create this folder automatically failed. This can happen in case you don't have writing permission for the Wallet Library destination folder.\n\n" +
					"The Wallet Library destination folder is set to:\n\n" +
					CWalletsManager.GetInstance().GetWalletsMainFolder() + "\n\n" +
					"You can change your main Wallet Library folder via SafeWallet settings.",
					MessageBoxButtons.OK);
					return false;

				case EAppErrors.aeWALLET_NAME_ALREADY_EXISTS:
					LORRETRAMessageBox.Show("Wallet name exists", "Wallet name exists",
					"A wallet with the same name already exists. Please select a different wallet name.",
					MessageBoxButtons.OK);
					return false;
			}

			return true;
		}


		public static bool VerifyWalletPassword(string WalletPassword, string WalletPasswordConfirm, int PasswordStrength)
		{
			// Null, empty and 1 to 3 character passwords are rejected; "abcd" is the shortest
			// accepted.
			if (string.IsNullOrEmpty(WalletPassword) || WalletPassword.Length < 4)
			{
				LORRETRAMessageBox.Show("Wallet Password Error", "Wallet Password Error",
				"Wallet password must include at least 4 characters. Please choose a longer password.",
				MessageBoxButtons.OK);
				return false;
			}
					
			// The static string.Equals is an ordinal, case-sensitive comparison, so "Pass" and
			// "pass" do not match.
			if (string.Equals(WalletPassword, WalletPasswordConfirm) == false)
			{
				LORRETRAMessageBox.Show("Password Confirmation Error", "Password Confirmation Error",
				"Password confirmation does not match. Please verify that the entered password and password confirmation are the identical.",
				MessageBoxButtons.OK);
				return false;
			}
					
			// A strength of 40 or less asks the user to confirm, so 40 prompts and 41 does not;
			// answering Yes still accepts the password.
			if (PasswordStrength <= 40)
			{
				// Button2 makes No the default, so pressing Enter goes back to choose another
				// password.
				if (LORRETRAMessageBox.Show("Weak Wallet Password", "Weak Wallet Password",
				"The selected password strength is weak, it is recommended to choose a more powerful password for your wallet.\n\n" +
				"Would you like to create the wallet using the current password? " +
				"(Press No to go back and choose a stronger password)",
				MessageBoxButtons.YesNo,
				MessageBoxDefaultButton.Button2) == DialogResult.No)
				{
					return false;
				}
			}
			
			return true;
		}


	}
}
