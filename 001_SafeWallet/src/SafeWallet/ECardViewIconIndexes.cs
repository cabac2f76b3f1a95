/*
 * Four int indexes, 0 to 3, name the card view icons.
 */
namespace SafeWallet
{
    public enum ECardViewIconIndexes : int
    {
        cviiCOPY_TO_CLIPBOARD = 0,
        cviiEXPAND_NOTE_CONTENT = 1,
        cviiOPEN_DATE_PICKER = 2,
        cviiOPEN_PASS_GENERATOR = 3,
    }
}
