/*
 * Holds a web address field, stored and checked like plain text.
 */
namespace SafeWallet
{
    public class CWebAddressCardProperty : CStringCardProperty
    {
        public override CFileObject.EFileObjectType ObjectType { get { return CFileObject.EFileObjectType.botCpWebAddress; } }
    }
} // namespace
