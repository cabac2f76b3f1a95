/*
 * A date-only card property that reuses all of the date-time storage, validation and loading logic
 * and only reports the botCpDate type code.
 */
namespace SafeWallet
{
    public class CDateCardProperty : CDateTimeCardProperty
    {
        #region CFileObject implementation

        //--------------------------------------------------------------------------
        public override CFileObject.EFileObjectType ObjectType
        {
            get { return CFileObject.EFileObjectType.botCpDate; }
        }

        #endregion
    }
}
