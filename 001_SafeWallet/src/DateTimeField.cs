/*
 * A date/time field kept as text that round-trips through a binary stream as a DateTime. Empty
 * text means no value: WriteValue stores UnixTime.NotSet() for it and ReadValue maps that marker
 * back to empty text. Non-empty text is parsed with Convert.ToDateTime in the current culture on
 * write and re-checked with Validate after read. DateField and TimeField inherit all of this and
 * change only the kind they report.
 */
using System;
using System.IO;

public class DateTimeField : BaseDataField
{
    public DateTimeField()
    {
        this.text = string.Empty;
    }

    public override ItemKind GetFieldKind() { return ItemKind.botCpDateTime; }

    protected override int GetValueSize()
    {
        return 4;
    }

    public override bool Validate()
    {
        try
        {
            // Empty text is valid and stands for an unset value.
            if (string.IsNullOrEmpty(text))
            {
                return true;
            }

            // The parsed value is discarded; only whether parsing throws matters, and any
            // exception gives false.
            Convert.ToDateTime(text);
        }
        catch
        {
            return false;
        }

        return true;
    }

    protected override ResultCode WriteValue(Stream stream)
    {
        // The default is the NotSet marker, Int32.MinValue seconds from the Unix epoch, so empty
        // text writes that marker.
        DateTime univ = UnixTime.NotSet();
        if (!string.IsNullOrEmpty(text))
        {
            univ = Convert.ToDateTime(text);
        }
        return BinaryRecordBase.WriteDateTime(stream, univ);
    }

    protected override ResultCode ReadValue(Stream stream)
    {
        DateTime univ;
        ResultCode returnCode = BinaryRecordBase.ReadDateTime(stream, out univ);
        if (returnCode != ResultCode.aeNoError)
        {
            return returnCode;
        }

        // Reading the marker back gives empty text, so an unset value survives a write and read.
        if (univ == UnixTime.NotSet())
        {
            text = string.Empty;
        }
        else
        {
            // The text is formatted in the current culture, matching how Validate and WriteValue
            // parse it.
            text = Convert.ToString(univ);
        }

        // Text is assigned before this check, so a failed check returns
        // aeINVALID_DATE_VALUE_LOADED but leaves the formatted text in place.
        if (this.Validate() == false)
        {
            return ResultCode.aeINVALID_DATE_VALUE_LOADED;
        }

        return ResultCode.aeNoError;
    }

    protected override void CopyTo(BaseDataField source)
    {
    }

    protected override void OnCloned(BaseDataField target)
    {
    }
}

public sealed class DateField : DateTimeField
{
    public DateField()
    {
    }

    public override ItemKind GetFieldKind() { return ItemKind.botCpDate; }
}

public sealed class TimeField : DateTimeField
{
    public TimeField() { 
    }

    public override ItemKind GetFieldKind() { return ItemKind.botCpTime; }
}
