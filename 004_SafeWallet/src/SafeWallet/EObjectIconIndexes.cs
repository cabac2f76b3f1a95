/*
 * Indices into an icon store for wallet objects; the store runs from 1 to 262, and the default
 * template and card icons share index 81.
 */
namespace SafeWallet
{
	public enum EObjectIconIndexes : int
	{
		oiiWALLET_ICON_IDX = 23,
		oiiTEMPLATES_ICON_IDX = 214,
		oiiFOLDER_ICON_IDX = 180,
		oiiDEFAULT_TEMPLATE_ICON_IDX = 81,
		oiiDEFAULT_CARD_ICON_IDX = 81,
		oiiFAVORITES_FOLDER = 176,
		oiiRECENTLEY_USED_FOLDER = 251,
		oiiDEFAULT_WEBSITE_ICON_IDX = 91,
		oiiSTORE_START_INDEX = 1,
		oiiSTORE_END_INDEX = 262,
	}; 
}
