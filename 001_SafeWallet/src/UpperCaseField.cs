using System.Windows.Forms;

public sealed class UpperCaseField : TextField2
{
	#region Constructors

    public UpperCaseField(BaseDataField _tag, int _w, FieldMode _type, ImageList _imageList, ClickHandler _click, bool _brd) : base(_tag, _w, _type, _imageList, _click, _brd)
    {
        // Only edit rows have a box to set casing on. View rows draw the value as stored.
        if (_type == FieldMode.Edit)
        {
             if (inputBox != null)
            {
                inputBox.CharacterCasing = CharacterCasing.Upper;
            }
        }
    }
    #endregion
}
