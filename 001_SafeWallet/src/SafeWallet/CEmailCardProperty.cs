/*
 * Holds an e-mail field, stored and checked like plain text.
 */
namespace SafeWallet
{
    public class CEmailCardProperty : CStringCardProperty
    {
        public override CFileObject.EFileObjectType ObjectType { get { return CFileObject.EFileObjectType.botCpEmail; } }
    }
} // namespace
