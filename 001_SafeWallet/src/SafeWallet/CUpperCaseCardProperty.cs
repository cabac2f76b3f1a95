/*
 * Holds an upper-case text field, stored and checked like plain text.
 */
namespace SafeWallet
{
    public class CUpperCaseCardProperty : CStringCardProperty
    {
        public override CFileObject.EFileObjectType ObjectType { get { return CFileObject.EFileObjectType.botCpUpperCaseString; } }
    }
} // namespace
