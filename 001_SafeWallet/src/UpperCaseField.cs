/*
 * Text field whose Edit-mode input box turns every typed character to upper case through
 * TextBox.CharacterCasing before it is written back.
 */
using System.Windows.Forms;

public sealed class UpperCaseField : TextField2
{
	#region Constructors

    public UpperCaseField(BaseDataField _tag, int _width, FieldMode _mode, ImageList _imageList, ClickHandler _click, bool _hasDivider) : base(_tag, _width, _mode, _imageList, _click, _hasDivider)
    {
        if (_mode == FieldMode.Edit)
        {
             if (inputBox != null)
            {
                inputBox.CharacterCasing = CharacterCasing.Upper;
            }
        }
    }
    #endregion
}
