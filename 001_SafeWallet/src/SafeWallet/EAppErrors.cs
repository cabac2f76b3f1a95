/*
 * Numbers the application's error codes as a uint enum. Zero means success, and the other codes
 * name failures with wallet files, streams, properties, wallet load and save, dates and times, and
 * template files. Only the general block, which the region heading reserves as 0 to 499, has
 * members.
 */
namespace SafeWallet
{
    #region EAppErrors

    #region Application Defined Error Codes (0 - 65535)

    /// <summary>
    /// Backing by uint rules out negative codes. Because every value is explicit, reordering
    /// members does not change any number, and default(EAppErrors) is aeNoError.
    /// </summary>
    public enum EAppErrors : uint 
    {
        #region General App Errors (0 - 499)

        /// <summary>
        /// aeNoError: Not an error!
        /// </summary>
        aeNoError                                               = 0,

        /// <summary>
        /// aeFILE_VERSION_IS_NOT_SUPPORTED: Wallet file version is not supported. Upgrade is needed.
        /// </summary>
        aeFILE_VERSION_IS_NOT_SUPPORTED                         = 1,

        /// <summary>
        /// aeFILE_VERIFICATION_STRING_INCORRECT: Wallet file version verification string is incorrect - bad file format.
        /// </summary>
        aeFILE_VERIFICATION_STRING_INCORRECT                    = 2,

        /// <summary>
        /// Values run without gaps from 0 to 28, so the next free general code is 29.
        /// </summary>
        aeEND_OF_STREAM                                         = 3,

        aeFAILED_WRITING_VERIFICATION_STRING                    = 4,

        aeLOAD_TEMPLATES_INVALID_FILE_FORMAT                    = 5,

        aeERROR_READ                                            = 6,

        aeERROR_WRITE                                           = 7,

        aeFAILD_TO_INIT_PROP_FROM_STREAM                        = 8,

        aeNULL_PROPERTY_NOT_ALLOWED                             = 9,

        aeDUPLICATE_NAME_NOT_ALLOWED                            = 10,

        aePROPERTY_NOT_FOUND                                    = 11,

        aeFAILD_TO_INIT_FILEOBJECT_FROM_STREAM                  = 12,

        aeSAVE_WALLET_CRYPTOGRAPHIC_ERROR                       = 13,

        aeSAVE_WALLET_UNAUTHORIZED_ACCESS                       = 14,

        aeLOAD_WALLET_CANCELED                                  = 15,

        aeLOAD_WALLET_INVALID_PASSWORD                          = 16,

        aeLOAD_WALLET_INVALID_FILE_FORMAT                       = 17,

        aeLOAD_WALLET_UNAUTHORIZED_ACCESS                       = 18,

        aeINVALID_DATE_VALUE_LOADED                             = 19,

        aeINVALID_TIME_VALUE_LOADED                             = 20,

        aeCOPY_FILEOBJECT_FAILED                                = 21,

        aeFAILED_OPEN_TEMPLATES_FILE                            = 22,

        aeINVALID_TEMPLATE_NAME                                 = 23,

        aeFAILD_TO_DELETE_WALLET_FILE                           = 24,

        aeCANT_DELETE_OLD_BAK_FILE                              = 25,

        aeCANT_RENAME_OLD_TEMPLATE_FILE                         = 26,

        aeCANT_DELETE_BAD_TEMPLATE_FILE                         = 27,

        /// <summary>
        /// This is the last member and has no trailing comma, so adding a member after it means
        /// adding a comma here first.
        /// </summary>
        aeCANT_RESTORE_OLD_TEMPLATE_FILE                        = 28

        #endregion


    }

    #endregion


    #endregion
}
