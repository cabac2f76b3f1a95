/*
 * Three int modes: date only, time only, or date with time.
 */
namespace SafeWallet
{
    public enum dtpDialogMode : int
    {
        dtpdmDateSelection = 0,
        dtpdmTimeSelection = 1,
        dtpdmDateAndTimeSelection = 2,
    }
}
