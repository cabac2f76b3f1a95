/*
 * Plain text field that adds nothing to TextField2; its constructor only forwards its arguments.
 */
using System.Windows.Forms;

public sealed class PlainTextField : TextField2
{
    public PlainTextField(BaseDataField dataField, int width, FieldBase.FieldMode fieldMode, System.Windows.Forms.ImageList images, FieldBase.ClickHandler clickHandler, bool hasDivider) : base(dataField, width, fieldMode, images, clickHandler, hasDivider)
    {
    }
}
