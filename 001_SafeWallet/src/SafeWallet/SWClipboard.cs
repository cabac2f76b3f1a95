namespace SafeWallet
{
    /// <summary>
    /// The program's own clipboard for wallet items: the tree node or list row that was cut or
    /// copied, and which of the two was done. A cut item is removed from its place only when
    /// it is pasted.
    /// </summary>
    public class SWClipboard : CActiveObject
    {
        public enum swcOperation : int
        {
            swcCutItem = 0,
            swcCopyItem = 1,
        }

        swcOperation m_Operation = swcOperation.swcCopyItem;

        public void SetClipboardItem(object Obj, swcOperation Operation)
        {
            Set(Obj);
            m_Operation = Operation;
        }

        public swcOperation GetClipboardOperation()
        {
            return m_Operation;
        }

        public void Clear()
        {
            Set(null);
        }
    }
}
