using System;
using System.Windows.Forms;

/// <summary>
/// Static helper class for wallets.
/// </summary>
internal sealed class KeyValidator
{

    /// <summary>
    /// Verifies whether a wallet name is valid and tells the user when it's not.
    /// </summary>
    /// <param name="name">The wallet name.</param>
    public static bool ValidateKey(string name)
    {
        // Null and empty names are rejected here, so the store is never asked about an empty name.
        if (string.IsNullOrEmpty(name))
        {
            MessageBoxHelper.Show("Please provide a wallet name first.", "Please provide a wallet name first.", "A wallet name is required.", MessageBoxButtons.OK);
            return false;
        }
        // Any result other than aeMAIN_WALLETS_LIBRARY_FOLDER_MISSING or aeWALLET_NAME_ALREADY_EXISTS counts as valid, so further
        // ResultCode values pass by default.
        switch (WalletStore.Instance().CheckNameUnused(name))
        {
            case ResultCode.aeMAIN_WALLETS_LIBRARY_FOLDER_MISSING:
                MessageBoxHelper.Show("Sorry, but the wallet couldn't be created because the name contains unsupported characters.", "Sorry, but the wallet couldn't be created because the name contains unsupported characters.", "Wallet file path was denied in " + WalletStore.Instance().GetWalletsDirectory() + ".", MessageBoxButtons.OK);
                return false;
            case ResultCode.aeWALLET_NAME_ALREADY_EXISTS:
                MessageBoxHelper.Show("Sorry, but a wallet with that name already exists. You can't have two wallets with the same name.", "Sorry, but a wallet with that name already exists. You can't have two wallets with the same name.", "Wallet already exists", MessageBoxButtons.OK);
                return false;
            default:
                return true;
        }
    }

    /// <summary>
    /// Verifies whether a master password is equal to the repeat
    /// and sufficiently long. Also promts when the password is not very secure.
    /// </summary>
    /// <param name="password">Master password.</param>
    /// <param name="passwordRepeat">Repeat of master password.</param>
    /// <param name="entropy">Entropy of the master password.</param>
    /// <returns>True when the use wants to accept this password, otherwise false.</returns>
    public static bool ValidateConfirmation(string password, string passwordRepeat, int entropy)
    {
        // Length counts UTF-16 code units: "abc" is rejected, "abcd" passes this check.
        if (string.IsNullOrEmpty(password) || password.Length < 4)
        {
            MessageBoxHelper.Show("Please provide a master password which contains at least 4 characters.", "Please provide a master password which contains at least 4 characters.", "A master password is required.", MessageBoxButtons.OK);
            return false;
        }
        // Ordinal comparison, so case matters: "Pass" and "pass" don't match.
        if (!string.Equals(password, passwordRepeat, StringComparison.Ordinal))
        {
            MessageBoxHelper.Show("The master password confirmation doesn't match your master password.", "The master password confirmation doesn't match your master password.", "Retype your master password", MessageBoxButtons.OK);
            return false;
        }
        // Entropy of 40 or less needs explicit consent, while 41 skips the prompt. No is the
        // default button, so pressing Enter rejects the weak password.
        if (entropy <= 40 && MessageBoxHelper.ShowWithDefaultButton("The password you have specified is not very secure. Do you want to use it anyway?", "The password you have specified is not very secure. Do you want to use it anyway?", "Your password is unsafe", MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button2) == DialogResult.No)
        {
            return false;
        }
        return true;
    }
}
