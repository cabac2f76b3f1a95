/*
 * A time card property that reuses all of the date-time storage, validation and loading logic and
 * only reports the botCpTime type code.
 */
namespace SafeWallet
{
    public class CTimeCardProperty : CDateTimeCardProperty
    {
        #region CFileObject implementation

        //--------------------------------------------------------------------------
        public override CFileObject.EFileObjectType ObjectType
        {
            get { return CFileObject.EFileObjectType.botCpTime; }
        }

        #endregion
    }
}
