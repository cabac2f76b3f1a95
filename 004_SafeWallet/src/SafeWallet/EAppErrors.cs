/*
 * Defines the application's error codes as an unsigned enum, with aeNoError at zero and the
 * general errors numbered upward in declaration order. Three aliases share the zero value for
 * success. A second block of sync errors restarts its numbering at 6, so its values overlap those
 * of the first block.
 */
namespace SafeWallet
{
    public enum EAppErrors : uint 
	{ 
		aeNoError = 0, 
		/// <summary>
		/// Each member is one more than the one before it, so this is 1 and
		/// aeWALLET_EXISTS_IN_WALLETS_LIBRARY is 31.
		/// </summary>
		aeFILE_VERSION_IS_NOT_SUPPORTED, 
		aeFILE_VERIFICATION_STRING_INCORRECT,
		aeEND_OF_STREAM, 
		aeFAILED_WRITING_VERIFICATION_STRING, 
		aeLOAD_TEMPLATES_INVALID_FILE_FORMAT, 
		aeERROR_READ, 
		aeERROR_WRITE,
		aeFAILD_TO_INIT_PROP_FROM_STREAM, 
		aeNULL_PROPERTY_NOT_ALLOWED, 
		aeDUPLICATE_NAME_NOT_ALLOWED, 
		aePROPERTY_NOT_FOUND, 
		aeFAILD_TO_INIT_FILEOBJECT_FROM_STREAM,
		aeSAVE_WALLET_CRYPTOGRAPHIC_ERROR, 
		aeSAVE_WALLET_UNAUTHORIZED_ACCESS, 
		aeLOAD_WALLET_CANCELED, 
		aeLOAD_WALLET_INVALID_PASSWORD, 
		aeLOAD_WALLET_INVALID_FILE_FORMAT,
		aeLOAD_WALLET_UNAUTHORIZED_ACCESS,
		aeINVALID_DATE_VALUE_LOADED,
		aeINVALID_TIME_VALUE_LOADED,
		aeCOPY_FILEOBJECT_FAILED, 
		aeFAILED_OPEN_TEMPLATES_FILE, 
		aeINVALID_TEMPLATE_NAME,
		aeFAILD_TO_DELETE_WALLET_FILE,
		aeCANT_DELETE_OLD_BAK_FILE,
		aeCANT_RENAME_OLD_TEMPLATE_FILE,
		aeCANT_DELETE_BAD_TEMPLATE_FILE,
		aeCANT_RESTORE_OLD_TEMPLATE_FILE,
		aeMAIN_WALLETS_LIBRARY_FOLDER_MISSING, 
		aeWALLET_NAME_ALREADY_EXISTS, 
		aeWALLET_EXISTS_IN_WALLETS_LIBRARY,

		/// <summary>
		/// All three equal aeNoError, so a check against any of them matches 0; Enum.ToString on 0
		/// may return any of the four names.
		/// </summary>
		aeSUCCESS = aeNoError,
		aeSuccess = aeNoError,
		aeNoErrorDefault = aeNoError,

		// Sync Manager S60 errors, numbered as the ids of its error messages.
		aeFailedToInitializePCSConnectivityErrorDefault = 6,
		/// <summary>
		/// Counts on from 6, so this is 7 and the last member is 28. For example, 6 is both
		/// aeFailedToInitializePCSConnectivityErrorDefault and aeERROR_READ, so a stored number
		/// alone cannot tell the two blocks apart.
		/// </summary>
		aeFailedToOpenDeviceManagerErrorDefault,
		aeFailedToRegisterNotificationCallbackErrorDefault,
		aeFailedToGetDeviceCountFromDeviceManagerErrorDefault,
		aeFailedToGetConnectedDevicesFromDeviceManagerErrorDefault,
		aeFailedToReleaseTheConnectedDevicesArrayErrorDefault,
		aeFailedToRebuildPhoneListViewErrorDefault,
		aeFailedToAccessS60DeviceErrorDefault,
		aeNoWalletsFolderErrorDefault,
		aeFailedToParseDeviceWalletsErrorDefault,
		aeFailedToFinishScanningDeviceWalletsErrorDefault,
		aeFailedToCloseDeviceWalletsErrorDefault,
		aeFailedToReleaseTheFileInfoStructureErrorDefault,
		aeFailedToScanDeviceWalletsErrorDefault,
		aeFailedToReadWalletErrorDefault,
		aeFailedToLoadWalletFromFileErrorDefault,
		aeFailedToOpenDeviceForWritingSyncedWalletsErrorDefault,
		aeFailedToWriteSyncedWalletsFilesErrorDefault,
		aeFailedToCreateNewWalletFileErrorDefault,
		aeFailedToDeleteTheBackupWalletFileErrorDefault,
		aeFailedToRenameTheOldWalletFileFoldersErrorDefault,
		aeFailedToWriteTheNewWalletFileErrorDefault,
		aeFailedToDeleteTheBackupWalletFileAfterWriteErrorDefault
	}; 
}
