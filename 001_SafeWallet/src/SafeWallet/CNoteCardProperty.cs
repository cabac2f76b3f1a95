/*
 * Holds a note field, stored and checked like plain text.
 */
namespace SafeWallet
{
    public class CNoteCardProperty : CStringCardProperty
    {
        public override CFileObject.EFileObjectType ObjectType { get { return CFileObject.EFileObjectType.botCpNote; } }
    }
} // namespace
