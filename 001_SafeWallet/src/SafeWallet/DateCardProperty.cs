/*
 * Date-only and time-only fields that reuse the date/time storage and checks and differ only in
 * the object type they report.
 */
namespace SafeWallet
{
	public class CDateCardProperty : CDateTimeCardProperty
	{
        public override CFileObject.EFileObjectType ObjectType { get { return CFileObject.EFileObjectType.botCpDate; } }
    }

	public class CTimeCardProperty : CDateTimeCardProperty
	{
        public override CFileObject.EFileObjectType ObjectType { get { return CFileObject.EFileObjectType.botCpTime; } }
    }
} // namespace
