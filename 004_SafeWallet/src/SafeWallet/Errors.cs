/*
 * Defines the application's error codes and a helper that shows a message box for some of them.
 * The codes are split into groups, each bracketed by START and END markers, where every START
 * reuses the previous group's END value so the numbering runs on without gaps.
 * EAppErrorsInterface.Show has text for just two codes and returns without showing anything for
 * all others.
 */
using System.Windows.Forms;

using DorviFen;

namespace SafeWallet
{
	public enum EAppErrors
	{
		// General Errors
		aeNoError = 0,
		/// <summary>
		/// aeNoError is 0, while every error code is 0x1000 or above.
		/// </summary>
		aeUnknownError = 0x1000,

		/// <summary>
		/// This marker shares its value with aeUnknownError, so the next entry,
		/// aeFilePermissionDenied, is 0x1001.
		/// </summary>
		aeGENERAL_ERRORS_START = aeUnknownError,

		aeFilePermissionDenied,
		aeInvalidFile,
		aeFileInUse,
		aeFileCorrupted,
		aeInvalidWalletFile,

		/// <summary>
		/// Ends the general group at 0x1006; the password group starts at that same value, so
		/// aeINPUT_PASSWORD_INVALID_OR_CANCELED is 0x1007.
		/// </summary>
		aeGENERAL_ERRORS_END,

		// Password Errors
		aePASSWORDS_ERRORS_START = aeGENERAL_ERRORS_END,

		aeINPUT_PASSWORD_INVALID_OR_CANCELED,

		aePASSWORDS_ERRORS_END,

		// Cryptography Errors
		aeCRYPTO_ERRORS_START = aePASSWORDS_ERRORS_END,

		aeCRYPTO_INVALID_KEY_FORMAT,
		aeCRYPTO_INVALID_IV_FORMAT,
		aeCRYPTO_INVALID_LAST_BLOCK_SIZE,
		aeINVALID_RECOVERY_ANSWER,

		

		aeCRYPTO_ERRORS_END,

		// wallets library and files errors
		aeWALLET_LIBRARY_ERRORS_START = aeCRYPTO_ERRORS_END,

		aeWALLETS_LIBRARY_PATH_NOT_SPECIFIED,
		aeWALLETS_LIBRARY_PATH_INVALID,
		aeMAIN_WALLETS_LIBRARY_FOLDER_MISSING,
		aeWALLET_NAME_ALREADY_EXISTS,
		aeMAX_NUMBER_OF_WALLETS_REACHED,
		aeCOULD_NOT_SAVE_NEW_WALLET,
		aeLOAD_WALLET_INVALID_FILE_FORMAT,
		aeWALLET_EXISTS_IN_WALLETS_LIBRARY,
		aeDUPLICATE_WALLET_GUID,
		aeCANNOT_ACCESS_SELECTED_WALLET,

		aeWALLET_LIBRARY_ERRORS_END,

		//folder errors
		aeFOLDER_ERRORS_START = aeWALLET_LIBRARY_ERRORS_END,

		aeFOLDER_ALREADY_EXISTS,
		aeFOLDER_CAPTION_MISSING,
		aeDUPLICATE_FOLDER,

		aeFOLDER_ERRORS_END,

		// card and card property errors
		aeCARDS_ERRORS_START = aeFOLDER_ERRORS_END,

		aeCARD_CAPTION_MISSING,
		aeCARD_PROPERTY_CAPTION_MISSING,
		aeCARD_PROPERTY_INVALID_FORMAT,
		aeDUPLICATE_CARD,

		aeCARDS_ERRORS_END,

		// Find ERRORS
		aeFIND_ERRORS_START = aeCARDS_ERRORS_END,
		aeINVALID_RADIUS_RATE,
		aeFIND_ERRORS_END,

		aeSTATS_ERRORS_START = aeFIND_ERRORS_END,
		aeSTATS_FILE_NOT_FOUND,
		aeSTATS_ERRORS_END
	};

	// shows a message box describing an application error.
	class EAppErrorsInterface
	{
		public static void Show(EAppErrors err)
		{
			// Only the two cases below show a box; any other code, aeNoError included, falls
			// through and returns silently.
			switch (err)
			{
				case EAppErrors.aeLOAD_WALLET_INVALID_FILE_FORMAT:
					LORRETRAMessageBox.Show("Failed To Read Wallet Headers", "Failed To Read Wallet Headers",
					"SafeWallet failed to read wallet headers. Wallet file seems to be corrupted or not a valid SafeWallet wallet file. Operation canceled.",
					MessageBoxButtons.OK);
					return;

				case EAppErrors.aeWALLET_EXISTS_IN_WALLETS_LIBRARY:
					LORRETRAMessageBox.Show("Wallet exists in Library", "Wallet exists in Library",
					"The wallet file you tried to open already exists in SafeWallet Wallet Library. Operation canceled.",
					MessageBoxButtons.OK);
					return;
			}
		}
	}

}
