/*
 * Fixed int icon indexes that all fall within the store range of 1 to 262.
 */
namespace SafeWallet
{
    public enum EObjectIconIndexes : int
    {
        oiiWALLET_ICON_IDX                  =   23,
        oiiTEMPLATES_ICON_IDX               =   214,
        oiiFOLDER_ICON_IDX                  =   180,
        /// <summary>
        /// The default template and the default card both use 81, so ToString on 81 cannot tell
        /// them apart.
        /// </summary>
        oiiDEFAULT_TEMPLATE_ICON_IDX        =   81,
        oiiDEFAULT_CARD_ICON_IDX            =   81,
        oiiFAVORITES_FOLDER                 =   176,
        oiiRECENTLEY_USED_FOLDER            =   251,
        oiiSTORE_START_INDEX                =   1,
        oiiSTORE_END_INDEX                  =   262
    }

}
