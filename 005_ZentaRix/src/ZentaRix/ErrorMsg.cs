using DorviFen;
using SafeWallet;

namespace ZentaRix
{

    internal static class ErrorMsg
    {

        private static ErrorMsgsFactory errFactory = new ErrorMsgsFactory();

        /// <summary>
        /// Title, caption and text are all looked up with the same number.
        /// </summary>
        public static void Show(int Id)
        {
            LORRETRAMessageBox.Show(errFactory.Title(Id), errFactory.Caption(Id), errFactory.Text(Id));
        }

        /// <summary>
        /// The S60 error codes carry the number of their message.
        /// </summary>
        public static void Show(EAppErrors Id)
        {
            Show((int)Id);
        }

    }

}
