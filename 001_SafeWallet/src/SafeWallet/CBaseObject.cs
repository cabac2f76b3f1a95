/*
 * Abstract base that holds a settable caption and makes each subclass report its file object type.
 */
namespace SafeWallet
{
    public abstract class CBaseObject
    {
        public abstract CFileObject.EFileObjectType ObjectType {get;}

        protected string m_Caption;
        public string Caption
        {
            get { return m_Caption; }
            set { m_Caption = value; }
        }

        protected CBaseObject() { }

    }
    
}
