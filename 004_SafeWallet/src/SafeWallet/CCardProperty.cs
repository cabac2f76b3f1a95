/*
 * Card properties are captioned values that write themselves to a stream and read themselves back.
 * The base class writes the caption first and then hands the stream to the subclass hook for its
 * own payload; loading reads in the same order. Clone builds the copy through CCardPropertyFactory
 * from caption, value and ObjectType, then lets the subclass add any further state through
 * CloneInt. The string, numeric and upper-case variants share the same storage and differ only in
 * validation and reported type.
 */
using System;
using System.IO;
using System.Text;

namespace SafeWallet
{
	public abstract class CCardProperty : CBaseObject
	{
		protected uint m_Flags = 0;
		protected string m_Value;

		abstract public bool Validate();

		public string Value
		{
			get { return m_Value; }
			set { m_Value = value; }
		}

		/// <summary>
		/// Subclass hooks that write or read whatever follows the caption; each must read back
		/// exactly what the other wrote.
		/// </summary>
		protected abstract EAppErrors SaveToFileEx(Stream writeStream);
		protected abstract EAppErrors LoadFromFileEx(Stream readStream);

		/// <summary>
		/// The caption is written before the payload, and LoadFromFile reads in that same order, so
		/// changing one order without the other misreads every stored property.
		/// </summary>
		public EAppErrors SaveToFile(Stream writeStream)
		{
			EAppErrors ret = EAppErrors.aeNoError;

			ret = CSWStreamInterface.WriteString(writeStream, m_Caption);
			if (ret != EAppErrors.aeNoError)
				return ret;

			return SaveToFileEx(writeStream);
		}

		public EAppErrors LoadFromFile(Stream readStream)
		{
			// The value is cleared first, so a failure while reading the caption leaves m_Value
			// null instead of the old value.
			m_Value = null;

			EAppErrors ret = CSWStreamInterface.ReadString(readStream, out m_Caption);
			if (ret != EAppErrors.aeNoError)
				return ret;

			return LoadFromFileEx(readStream);
		}

		public abstract int GetSize();
		protected abstract void CopyInt(CCardProperty copyProperty);

		protected abstract void CloneInt(CCardProperty copyProperty);

		/// <summary>
		/// The factory receives the caption, the value and this object's ObjectType; CloneInt then
		/// copies anything beyond those, and for string-based properties it copies nothing.
		/// </summary>
		public CCardProperty Clone()
		{
			CCardProperty newProperty;

			newProperty = CCardPropertyFactory.GetProperty(m_Caption, m_Value, ObjectType);

			CloneInt(newProperty);

			return newProperty;
		}

		/// <summary>
		/// Returns null for any type outside the listed property kinds, such as botFolder or the
		/// botCpItemsStart and botCpItemsEnd markers.
		/// </summary>
		public static string GetCardPropertyTypeCaption(CFileObject.EFileObjectType CardType)
		{
			switch(CardType)
			{
				case EFileObjectType.botCpString:
					return "String";

				case EFileObjectType.botCpNumeric:
					return "Numeric";

				case EFileObjectType.botCpDate:
					return "Date";

				case EFileObjectType.botCpTime:
					return "Time";

				case EFileObjectType.botCpDateTime:
					return "Date and Time";

				case EFileObjectType.botCpUpperCaseString:
					return "UPPER CASE";

				case EFileObjectType.botCpPassword:
					return "Password";

				case EFileObjectType.botCpWebAddress:
					return "Web Address";

				case EFileObjectType.botCpEmail:
					return "Email";

				case EFileObjectType.botCpPhoneNumber:
					return "Phone Number";

				case EFileObjectType.botCpNote:
					return "Note";
			}

			return null;
		}

		/// <summary>
		/// Returns false and leaves the clipboard untouched when the value is null or empty.
		/// </summary>
		public virtual bool CopyValue()
		{
			if (Value != null && Value.Length > 0)
			{
				System.Windows.Forms.Clipboard.SetText(Value);
				return true;
			}

			return false;
		}
	}

	public class CStringCardProperty : CCardProperty
	{
		public CStringCardProperty()
		{
			m_Value = "";
		}

		public override CFileObject.EFileObjectType ObjectType
		{
			get { return EFileObjectType.botCpString; }
		}

		/// <summary>
		/// The size is a 4-byte length field plus the UTF-16 big-endian bytes of the value: "abc"
		/// gives 4 + 6 = 10, and null or "" gives 4.
		/// </summary>
		public override int GetSize()
		{
			int stringSize;

			if (m_Value == null || m_Value.Length == 0)
			{
				stringSize = 4;
			}
			else
			{	//if the value string is not empty
				//string length field + string bytes
				stringSize = 4 + Encoding.BigEndianUnicode.GetByteCount(m_Value);
			}

			return stringSize;
		}

		/// <summary>
		/// Plain strings accept any value.
		/// </summary>
		public override bool Validate()
		{
			return true;
		}

		protected override EAppErrors SaveToFileEx(Stream writeStream)
		{
			return CSWStreamInterface.WriteString(writeStream, m_Value);
		}

		protected override EAppErrors LoadFromFileEx(Stream readStream)
		{
			return CSWStreamInterface.ReadString(readStream, out m_Value);
		}

		protected override void CopyInt(CCardProperty copyProperty)
		{
			//no need to save anything more than the caption and the value of the string
		}

		protected override void CloneInt(CCardProperty copyProperty)
		{
			//no need to clone anything more than the caption and the value of the string
		}
	}

	/// <summary>
	/// Stores, sizes and saves its value as a plain string; only the reported type and Validate
	/// change.
	/// </summary>
	public class CNumericCardProperty : CStringCardProperty
	{
		public override CFileObject.EFileObjectType ObjectType
		{
			get { return EFileObjectType.botCpNumeric; }
		}


		/// <summary>
		/// Accepts only digits, '.' and '-' in any count and order, so "-1.5" and "1-2.." pass,
		/// "1,5" fails, and an empty value passes. char.IsDigit also accepts Unicode decimal digits
		/// from other scripts.
		/// </summary>
		public override bool Validate()
		{
			for (int index = 0; index < m_Value.Length; index ++)
			{
				if (!char.IsDigit(m_Value[index]) && m_Value[index] != '.' && m_Value[index] != '-')
					return false;
			}

			return true;
		}

	}


	/// <summary>
	/// Behaves exactly like CStringCardProperty, including Validate returning true; only the
	/// reported ObjectType differs.
	/// </summary>
	public class CUpperCaseCardProperty : CStringCardProperty
	{
		public override CFileObject.EFileObjectType ObjectType
		{
			get { return EFileObjectType.botCpUpperCaseString; }
		}
	}
}
