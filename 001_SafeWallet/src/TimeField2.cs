/*
 * Time-only variant of the date/time field. The picker opens in time selection, and stored values
 * are shown as short times; a fixed string is shown when the value is empty.
 */
using System;
using System.Windows.Forms;

public sealed class TimeField2 : DateTimeField2
{
    public TimeField2(BaseDataField dataField, int width, FieldBase.FieldMode fieldMode, System.Windows.Forms.ImageList images, FieldBase.ClickHandler clickHandler, bool hasDivider) : base(dataField, width, fieldMode, images, clickHandler, hasDivider)
    {
    }

    protected override ValueKind GetFormatKind()
    {
        return ValueKind.dtpdmTimeSelection;
    }

    protected override string FormatDisplayValue(string value)
    {
        if (string.IsNullOrEmpty(value))
        {
            return StringResources.DecodeString(1878144911);
        }

        return System.Convert.ToDateTime(value).ToShortTimeString();
    }
}
