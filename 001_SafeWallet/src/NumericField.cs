/*
 * Text field that, in Edit mode, strips any character other than digits, '.' and '-' from the
 * input and shows a tooltip when it does.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;


public sealed class NumericField : TextField2
{
    #region Component
    /// <summary>
    /// Created only in Edit mode, the only mode that has an input box.
    /// </summary>
    private ToolTip _tooltip;
    #endregion
    #region Constructor

    public NumericField(BaseDataField _tag, int _width, FieldMode _mode, ImageList _imageList, ClickHandler _click, bool _hasDivider) : base(_tag, _width, _mode, _imageList, _click, _hasDivider)
    {
        if (_mode == FieldMode.Edit)
        {
            _tooltip = new System.Windows.Forms.ToolTip();
        }
    }
    #endregion
    #region EventHandling

    /// <summary>
    /// Dots and minus signs pass in any position and any number. Typing "12a3" with the caret at 3
    /// gives "123" with the caret at 2. Setting Text re-enters this handler with clean text, which
    /// hides the tooltip before this call shows it again and writes the value to the record.
    /// </summary>
    protected override void SettingsTextBox_TextChanged(object sender, EventArgs e)
    {
        int _caretPos = inputBox.SelectionStart;
        string _text = String.Empty;
        bool valid = true;
        for (int j = 0; j < inputBox.Text.Length; j++)
        {
            if (!Char.IsDigit(inputBox.Text[j]) && inputBox.Text[j] != '.' && inputBox.Text[j] != '-')
            {
                valid = false;
            }
            else
            {
                _text += inputBox.Text[j];
            }
        }

        if (!valid)
        {
            inputBox.Text = _text;
            inputBox.SelectionStart = Math.Max(0, _caretPos - 1);
            _tooltip.Show(StringResources.DecodeString(1878141065), inputBox, 20, 24 , 5000);
        }
        else
        {
            _tooltip.Hide(inputBox);
        }

        ((TextField)Tag).SetText(inputBox.Text);
    }
    #endregion
}
