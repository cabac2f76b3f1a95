using System;
using System.IO;
using System.Text;

/// <summary>
/// The base class of all kind of data.
/// </summary>
public abstract class BaseDataField : DataItem
{
	/// <summary>
	/// Size of the data.
	/// </summary>
	protected uint Size;

	/// <summary>
	/// Text of the data.
	/// </summary>
	protected string text;

	/// <summary>
	/// Write the body of the data to the stream.
	/// </summary>
	protected abstract ResultCode WriteValue(Stream stream);

	/// <summary>
	/// Read the body of the data from the stream.
	/// </summary>
	protected abstract ResultCode ReadValue(Stream stream);

	/// <summary>
	/// Continue copying data in derived classes.
	/// </summary>
	protected abstract void CopyTo(BaseDataField dest);

	/// <summary>
	/// Continue reset data in derived classes.
	/// </summary>
	protected abstract void OnCloned(BaseDataField dest);

	/// <summary>
	/// Default constructor.
	/// </summary>
	public BaseDataField()
	{

	}

	/// <summary>
	/// Name of a kind of data.
	/// </summary>
	public static string GetTypeName(ItemKind dataType)
	{
		// Kinds not listed here return null, so callers must handle a missing name.
		switch (dataType)
		{
			case ItemKind.botCpString:
				return "StringData";

			case ItemKind.botCpNumeric:
				return "NumericData";

			case ItemKind.botCpDate:
				return "DateData";

			case ItemKind.botCpTime:
				return "TimeData";

			case ItemKind.botCpDateTime:
				return "DateTimeData";

			case ItemKind.botCpUpperCaseString:
				return "UpperCaseStringData";

			case ItemKind.botCpPassword:
				return "PasswordData";

			case ItemKind.botCpWebAddress:
				return "WebAddressData";

			case ItemKind.botCpEmail:
				return "EmailData";

			case ItemKind.botCpPhoneNumber:
				return "PhoneNumberData";

			case ItemKind.botCpNote:
				return "NoteData";
		}

		return null;
	}

	/// <summary>
	/// Get the text of the data.
	/// </summary>
	public string GetText()
	{
		return text;
	}

	/// <summary>
	/// Set the text of the data.
	/// </summary>
	public void SetText(string value)
	{
		text = value;
	}

	/// <summary>
	/// Write the data to the stream.
	/// </summary>
	/// <returns><code>ResultCode.aeNoError</code> if succeeded; corresponding error code otherwise.</returns>
	public ResultCode Write(Stream stream)
	{
		ResultCode ret = ResultCode.aeNoError;

		// The name goes to the stream before the value. Read reads them back in that
		// same order, so both methods must change together.
		if ((ret = BinaryRecordBase.WriteString(stream, name)) != ResultCode.aeNoError)
			return ret;

		return WriteValue(stream);
	}

	/// <summary>
	/// Read the data from the stream.
	/// </summary>
	/// <returns><code>ResultCode.aeNoError</code> if succeeded; corresponding error code otherwise.</returns>
	public ResultCode Read(Stream stream)
	{
		//clean data
		text = null;

		//header
		ResultCode ret = BinaryRecordBase.ReadString(stream, out name);
		// If reading the name fails, the value is not read and text stays null.
		if (ret != ResultCode.aeNoError)
			return ret;

		return ReadValue(stream);
	}

	/// <summary>
	/// Expected size of the data.
	/// </summary>
	public int GetSize()
	{
		// Size is 4 bytes, plus the name as big-endian UTF-16, plus the value size. For example,
		// the name "PIN" gives 4 + 6 + value size. A null or empty name counts as 0 bytes.
		int length = String.IsNullOrEmpty(GetName()) ? 0 : Encoding.BigEndianUnicode.GetByteCount(GetName());

		return 4 + length + GetValueSize();
	}

	/// <summary>
	/// Get an independent identical copy of this data.
	/// </summary>
	public BaseDataField Clone()
	{
		//header and body
		BaseDataField ret = FieldFactory.CreateField(name, text, GetFieldKind());
		//continue reset
		OnCloned(ret);

		// The copy is built from name, text and kind only. Any other state a derived type holds
		// must be handled in OnCloned.
		return ret;
	}

	/// <summary>
	/// Copy the text of the data to the clipboard.
	/// </summary>
	public virtual bool CopyToClipboard()
	{
		// Null or empty text leaves the clipboard untouched and returns false.
		if (!String.IsNullOrEmpty(this.GetText()))
		{
			System.Windows.Forms.Clipboard.SetText(this.GetText());
			return true;
		}
		
		return false;
	}
}
