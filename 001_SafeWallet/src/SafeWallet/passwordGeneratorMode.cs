/*
 * Two int modes: standalone utility, or associated with a field.
 */
namespace SafeWallet
{
    public enum passwordGeneratorMode : int
    {
        pgmStandaloneUtility = 0,
        pgmFieldAssociated = 1
    }

}
