using System.Windows.Forms;

namespace DorviFen
{
    /// <summary>
    /// This class defines a MessageBox-like class.
    /// </summary>
    public static class LORRETRAMessageBox
    {
        ///<summary>
        /// Show a modal dialog MessageBox
        /// </summary>
        /// <param name="msgTitle">This is the title of the message dialog</param>
        /// <param name="msgCaption">This is the caption at the top of the message dialog</param>
        /// <param name="msgText">This is the message to display to the user</param>
        /// <example>To display a message dialog
        /// <code>
        ///  LORRETRAMessageBox.Show( "Title", "Caption", "Message" );
        /// </code>
        /// </example>
        public static void Show( string msgTitle, string msgCaption, string msgText )
        {
            // Title, caption and message are passed through unchanged to the dialog form.
            LORRETRAMessageBoxDefine msgBoxDlg = new LORRETRAMessageBoxDefine(msgTitle, msgCaption, msgText);


            // Blocks the caller until the user closes the dialog; its result is not returned.
            msgBoxDlg.ShowDialog();
        }
    }
}
