/*
 * Plays the system exclamation sound, then shows a modal LORRETRAMessageBoxDefine dialog and
 * returns the DialogResult the user picked. The two shorter Show overloads fill in defaults, first
 * the OK button and then Button1 as the default button, and pass everything on to the
 * five-argument overload. That overload beeps, builds the dialog and blocks in ShowDialog until it
 * closes.
 */
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace DorviFen
{
    /// <summary>
    /// Static helper that beeps, then shows a modal LORRETRAMessageBoxDefine dialog and returns the
    /// button the user chose.
    /// </summary>
    public static class LORRETRAMessageBox
    {
        #region MessageBeep
        /// <summary>
        /// MessageBeep takes one of the MB_ constants below to pick which system sound plays; only
        /// MB_ICONEXCLAMATION is passed here.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern void MessageBeep(uint uType);
        private const uint MB_OK = 0x000000;
        private const uint MB_ICONHAND = 0x00000010;
        private const uint MB_ICONQUESTION = 0x00000020;
        private const uint MB_ICONEXCLAMATION = 0x00000030;
        private const uint MB_ICONASTERISK = 0x00000040;
        #endregion
        public static DialogResult Show(string msgTitle, string msgCaption, string msgText)
        {
            return LORRETRAMessageBox.Show(msgTitle, msgCaption, msgText, MessageBoxButtons.OK);
        }
        public static DialogResult Show(string msgTitle, string msgCaption, string msgText, MessageBoxButtons msgBoxButtons)
        {
            return LORRETRAMessageBox.Show(msgTitle, msgCaption, msgText, msgBoxButtons, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult Show(string msgTitle, string msgCaption, string msgText, MessageBoxButtons msgBoxButtons, MessageBoxDefaultButton msgDefaultButton)
        {
            MessageBeep(MB_ICONEXCLAMATION);// plays alert when the msg box is presented
            LORRETRAMessageBoxDefine MsgBoxDefn = new LORRETRAMessageBoxDefine(msgTitle, msgCaption, msgText, msgBoxButtons, msgDefaultButton);
            return MsgBoxDefn.ShowDialog();
        }
    }
}
