using DorviFen;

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
            SBSHMessageBox.Show(errFactory.Title(Id), errFactory.Caption(Id), errFactory.Text(Id));
        }

    }

}
