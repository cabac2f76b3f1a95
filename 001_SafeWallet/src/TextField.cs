using System;
using System.IO;
using System.Text;

/// <summary>
/// String data.
/// </summary>
public class TextField : BaseDataField
{
	/// <summary>
	/// Default constructor.
	/// </summary>
	public TextField()
	{
		// Starts as empty rather than null, so a new field sizes and writes as zero-length text.
		text = String.Empty;
	}

	/// <summary>
	/// <code>ItemKind</code> of the data.
	/// </summary>
	public override ItemKind GetFieldKind()
	{
		return ItemKind.botCpString;
	}

	/// <summary>
	/// Expected size of the body of the data in bytes.
	/// </summary>
	protected override int GetValueSize()
	{
		// Value size is 4 bytes plus two bytes per UTF-16 unit. For example, "abc" gives 4 + 6 =
		// 10, and null or empty gives 4.
		int length = String.IsNullOrEmpty(text) ? 0 : Encoding.BigEndianUnicode.GetByteCount(text);

		return 4 + length;
	}

	/// <summary>
	/// Write the body of the string data to the stream.
	/// </summary>
	/// <returns><code>ResultCode.aeNoError</code> if succeeded; corresponding error code otherwise.</returns>
	protected override ResultCode WriteValue(Stream stream)
	{
		return BinaryRecordBase.WriteString(stream, text);
	}

	/// <summary>
	/// Read the body of the string data from the stream.
	/// </summary>
	/// <returns><code>ResultCode.aeNoError</code> if succeeded; corresponding error code otherwise.</returns>
	protected override ResultCode ReadValue(Stream stream)
	{
		return BinaryRecordBase.ReadString(stream, out text);
	}

	//nothing special to copy
	protected override void CopyTo(BaseDataField dest)
	{

	}

	//nothing special to reset
	protected override void OnCloned(BaseDataField dest)
	{

	}
}
