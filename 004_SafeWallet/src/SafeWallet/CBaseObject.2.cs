/*
 * Abstract base that adds a settable caption and an abstract object type to file objects.
 */
namespace SafeWallet
{
	public abstract class CBaseObject : CFileObject
	{
		protected string m_Caption = null;

		public string Caption
		{
			get { return m_Caption; }
			set { m_Caption = value; }
		}

		public abstract CFileObject.EFileObjectType ObjectType
		{
			get;
		}
	}
}
