namespace SafeWallet
{
    /// <summary>
    /// Stored under its own object type so a loaded wallet can tell password fields apart from
    /// plain strings; the value handling is inherited unchanged.
    /// </summary>
    public class CPasswordCardProperty : CStringCardProperty
    {
        #region CFileObject implementation

        //--------------------------------------------------------------------------
        public override CFileObject.EFileObjectType ObjectType
        {
            get { return CFileObject.EFileObjectType.botCpPassword; }
        }

        #endregion
    }
}
