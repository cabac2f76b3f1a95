/*
 * Date-only variant of the date/time field. The picker opens in date selection, and stored values
 * are shown as short dates; a fixed string is shown when the value is empty.
 */
using System;
using System.Windows.Forms;

public sealed class DateField2 : DateTimeField2
{
    public DateField2(BaseDataField dataField, int width, FieldBase.FieldMode fieldMode, System.Windows.Forms.ImageList images, FieldBase.ClickHandler clickHandler, bool hasDivider) : base(dataField, width, fieldMode, images, clickHandler, hasDivider)
    {
    }

    protected override ValueKind GetFormatKind()
    {
        return ValueKind.dtpdmDateSelection;
    }

    protected override string FormatDisplayValue(string value)
    {
        if (string.IsNullOrEmpty(value))
        {
            return StringResources.DecodeString(1878144999);
        }

        return System.Convert.ToDateTime(value).ToShortDateString();
    }
}
