/*
 * A web-address card property that keeps the string property's behavior and only reports the
 * botCpWebAddress type code.
 */
namespace SafeWallet
{
    public class CWebAddressCardProperty : CStringCardProperty
    {
        #region CFileObject implementation

        //--------------------------------------------------------------------------
        public override CFileObject.EFileObjectType ObjectType
        {
            get { return CFileObject.EFileObjectType.botCpWebAddress; }
        }

        #endregion
    }
}
