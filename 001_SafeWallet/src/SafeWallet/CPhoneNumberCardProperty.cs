/*
 * Holds a phone number field, stored and checked like plain text.
 */
namespace SafeWallet
{
    public class CPhoneNumberCardProperty : CStringCardProperty
    {
        public override CFileObject.EFileObjectType ObjectType { get { return CFileObject.EFileObjectType.botCpPhoneNumber; } }
    }
} // namespace
