/*
 * Defines the card property types: an abstract base holding a caption and a string value,
 * string-valued subclasses (most of which differ only in the type tag they report), and date-time
 * subclasses that store their value as epoch seconds. Saving writes the caption and then calls the
 * subclass's SaveToFileEx for the value. Loading reads both back in the same order, so the two
 * sequences must stay in step. CCardPropertyFactory maps the ObjectType each class reports back to
 * its class, which is how Clone rebuilds the same subclass. Dates are parsed and formatted with
 * the current culture.
 */
using System;
using System.Text;
using System.IO;

namespace SafeWallet
{
    /// <summary>
    /// This abstract class provides a base implementation for 
    /// all Card property objects
    /// </summary>
    public abstract class CCardProperty : CBaseObject
    {
        protected uint m_Flags;

        /// <summary>
        /// Gets or Sets the value of the card property. This value would be encrypted
        /// and converted to a string.
        /// </summary>
        protected string m_Value;
        /// <summary>
        /// The setter stores any string unchecked; Validate is the only check, and a date property
        /// whose value fails it will throw when saved.
        /// </summary>
        public string Value
        {
            get { return m_Value; }
            set { m_Value = value; }
        }

        public abstract bool Validate();

        protected abstract EAppErrors SaveToFileEx(Stream writeStream);

        protected abstract EAppErrors LoadFromFileEx(Stream readStream);

        public EAppErrors SaveToFile(Stream writeStream)
        {
            EAppErrors appError = EAppErrors.aeNoError;
            
            appError = CSWStreamInterface.WriteString(writeStream, m_Caption);
            if (appError != EAppErrors.aeNoError)
                return appError;

            return SaveToFileEx(writeStream);
        }

        public EAppErrors LoadFromFile(Stream readStream)
        {
            // Cleared first so that a failure while reading the caption leaves the value null
            // instead of keeping the previous contents.
            m_Value = null;

            // The caption comes before the value in the stream, mirroring SaveToFile.
            EAppErrors appError = CSWStreamInterface.ReadString(readStream, out m_Caption);
            if (appError != EAppErrors.aeNoError)
                return appError;

            return LoadFromFileEx(readStream);
        }

        public abstract int GetSize();

        protected abstract void CopyInt(CCardProperty copyProperty);

        /// <summary>
        /// The copy is built through the factory from ObjectType, so a CDateCardProperty clones to
        /// a CDateCardProperty. Caption and value strings are shared, which is harmless because
        /// strings are immutable. CloneInt then copies anything subclass-specific, and every
        /// override here is empty.
        /// </summary>
        public CCardProperty Clone()
        {
            CCardProperty copyProperty = CCardPropertyFactory.GetProperty(m_Caption, m_Value, ObjectType);
            CloneInt(copyProperty);
            return copyProperty;
        }

        protected abstract void CloneInt(CCardProperty copyProperty);

        /// <summary>
        /// Gives a display name for each card property type; any other tag, such as a folder or
        /// card, yields null.
        /// </summary>
        public static string GetCardPropertyTypeCaption(CFileObject.EFileObjectType CardType)
        {
            switch (CardType)
            {
                case CFileObject.EFileObjectType.botCpString:
                    return "String";
                case CFileObject.EFileObjectType.botCpNumeric:
                    return "Numeric";
                case CFileObject.EFileObjectType.botCpDate:
                    return "Date";
                case CFileObject.EFileObjectType.botCpTime:
                    return "Time";
                case CFileObject.EFileObjectType.botCpDateTime:
                    return "Date and Time";
                case CFileObject.EFileObjectType.botCpUpperCaseString:
                    return "UPPER CASE";
                case CFileObject.EFileObjectType.botCpPassword:
                    return "Password";
                case CFileObject.EFileObjectType.botCpWebAddress:
                    return "Web Address";
                case CFileObject.EFileObjectType.botCpEmail:
                    return "Email";
                case CFileObject.EFileObjectType.botCpPhoneNumber:
                    return "Phone Number";
                case CFileObject.EFileObjectType.botCpNote:
                    return "Note";
                default:
                    return null;
            }
        }

        // copy to clipboard
        public virtual void CopyValue() 
        {
            // Nothing is placed on the clipboard for a null or empty value.
            if (!String.IsNullOrEmpty(Value))
                System.Windows.Forms.Clipboard.SetText(Value);
        }
    }

    /// <summary>
    /// The CStringCardProperty class provides functionality for all String and String based
    /// card properties like e-mail and password. Only these properties should be able to call 
    /// these functions.
    /// </summary>
    public class CStringCardProperty : CCardProperty
    {
        public CStringCardProperty()
        {
            m_Value = "";
        }

        public override CFileObject.EFileObjectType ObjectType
        {
            get { return CFileObject.EFileObjectType.botCpString; }
        }

        /// <summary>
        /// This is the size of the value as SaveToFileEx writes it. For example, "abc" gives 4 + 6
        /// = 10, and a null value gives 4, the same as an empty one.
        /// </summary>
        public override int GetSize()
        {
            if(String.IsNullOrEmpty(m_Value)) 
                return 4;
            
            // For ease of development and to support high Unicode applications and/or
            // languages, all strings are saved in Unicode format (hence two bytes per 
            // character).

            // All strings are prefixed with the number of bytes so as to avoid
            // issues with null terminated strings. This can be loaded simply.
            return 4 + Encoding.BigEndianUnicode.GetByteCount(m_Value); 
        }

        /// <summary>
        /// Any string is accepted, so plain string-based types never fail validation.
        /// </summary>
        public override bool Validate()
        {
            return true;
        }

        protected override EAppErrors SaveToFileEx(Stream writeStream)
        {
            return(CSWStreamInterface.WriteString(writeStream, m_Value));
        }

        protected override EAppErrors LoadFromFileEx(Stream readStream)
        {
            return(CSWStreamInterface.ReadString(readStream, out m_Value));
        }

        protected override void CopyInt(CCardProperty copyProperty)
        {
        }

        protected override void CloneInt(CCardProperty copyProperty)
        {
        }
    }

    /// <summary>
    /// This class is designed to represent card properties that are numeric.
    /// </summary>
    public class CNumericCardProperty : CStringCardProperty
    {
        public override CFileObject.EFileObjectType ObjectType
        {
            get { return CFileObject.EFileObjectType.botCpNumeric; }
        }

        /// <summary>
        /// Accepts only digits, '.' and '-' and checks each character but not their order. So
        /// "12.5" and "-3" pass, "1e5" fails on 'e', and "1-2..3" also passes. An empty value
        /// passes because the loop never runs, and Char.IsDigit also accepts digits from other
        /// scripts.
        /// </summary>
        public override bool Validate()
        {
            for (int i = 0; i < m_Value.Length; i++)
            {
                if (!Char.IsDigit(m_Value[i]) && m_Value[i] != '.' && m_Value[i] != '-')
                    return false;
            }

            return true;
        }

        public CNumericCardProperty()
        {
        }
    }

    /// <summary>
    /// Like the classes after it, this differs from CStringCardProperty only in the type tag it
    /// reports, which the factory maps back to this class.
    /// </summary>
    public class CUpperCaseCardProperty : CStringCardProperty
    {
        public override CFileObject.EFileObjectType ObjectType
        {
            get { return CFileObject.EFileObjectType.botCpUpperCaseString; }
        }

        public CUpperCaseCardProperty()
        {
        }
    }

    public class CPasswordCardProperty : CStringCardProperty
    {
        public override CFileObject.EFileObjectType ObjectType
        {
            get { return CFileObject.EFileObjectType.botCpPassword; }
        }

        public CPasswordCardProperty()
        {
        }
    }

    public class CWebAddressCardProperty : CStringCardProperty
    {
        public override CFileObject.EFileObjectType ObjectType
        {
            get { return CFileObject.EFileObjectType.botCpWebAddress; }
        }

        public CWebAddressCardProperty()
        {
        }
    }

    public class CEmailCardProperty : CStringCardProperty
    {
        public override CFileObject.EFileObjectType ObjectType
        {
            get { return CFileObject.EFileObjectType.botCpEmail; }
        }

        public CEmailCardProperty()
        {
        }
    }

    public class CPhoneNumberCardProperty : CStringCardProperty
    {
        public override CFileObject.EFileObjectType ObjectType
        {
            get { return CFileObject.EFileObjectType.botCpPhoneNumber; }
        }

        public CPhoneNumberCardProperty()
        {
        }
    }

    public class CNoteCardProperty : CStringCardProperty
    {
        public override CFileObject.EFileObjectType ObjectType
        {
            get { return CFileObject.EFileObjectType.botCpNote; }
        }

        public CNoteCardProperty()
        {
        }
    }

    /// <summary>
    /// Holds its value as a date string but serializes it as a 4-byte epoch-seconds int. An empty
    /// value is written as the date Int32.MinValue seconds after 1970, and loading turns that
    /// marker back into an empty string.
    /// </summary>
    public class CDateTimeCardProperty : CCardProperty
    {
        public CDateTimeCardProperty()
        {
            m_Value = "";
        }

        public override CFileObject.EFileObjectType ObjectType
        {
            get { return CFileObject.EFileObjectType.botCpDateTime; }
        }

        public override int GetSize()
        {
            // Datetimes are all saved in non string format as epoch time
            return 4;
        }

        /// <summary>
        /// An empty value counts as valid; otherwise the value must parse with Convert.ToDateTime
        /// under the current culture, and any parse exception yields false.
        /// </summary>
        public override bool Validate()
        {
            try
            {
                if (String.IsNullOrEmpty(m_Value))
                    return true;
                Convert.ToDateTime(m_Value);
            }
            catch
            {
                return false;
            }

            return true;
        }

        protected override EAppErrors SaveToFileEx(Stream writeStream)
        {
            DateTime dtTem;

            // Starts from the empty-value marker. A non-empty value must already pass Validate,
            // because the Convert.ToDateTime below is not inside a try.
            dtTem = CAppConvertor.EpochTimeToDateTime(Int32.MinValue);
            if (!(String.IsNullOrEmpty(m_Value))) 
                dtTem = Convert.ToDateTime(m_Value);
            
            // DateTimeToEpochTime truncates to whole seconds, so fractional seconds are lost on
            // save.
            return (CSWStreamInterface.WriteDateTime(writeStream, dtTem));
        }

        protected override EAppErrors LoadFromFileEx(Stream readStream)
        {
            DateTime dTem;

            EAppErrors appError = CSWStreamInterface.ReadDateTime(readStream, out dTem);
            if (appError != EAppErrors.aeNoError)
                return appError;

            // support for reserved dates (not just blank)
            if (dTem == CAppConvertor.EpochTimeToDateTime(Int32.MinValue))
                m_Value = "";
            else
                m_Value = Convert.ToString(dTem);

            // The loaded date is formatted by Convert.ToString and re-parsed by Validate in the
            // current culture; a value that does not parse back is reported as aeERROR_READ.
            if (!Validate())
                return EAppErrors.aeERROR_READ;

            return EAppErrors.aeNoError;
        }

        protected override void CopyInt(CCardProperty copyProperty)
        {
        }

        protected override void CloneInt(CCardProperty copyProperty)
        {
        }
    }

    /// <summary>
    /// The date and time variants reuse all of the date-time storage and validation, and only the
    /// reported tag differs. A date property therefore keeps whatever time part its value has.
    /// </summary>
    public class CDateCardProperty : CDateTimeCardProperty
    {
        public CDateCardProperty()
        {
        }

        public override CFileObject.EFileObjectType ObjectType
        {
            get { return CFileObject.EFileObjectType.botCpDate; }
        }
    }

    public class CTimeCardProperty : CDateTimeCardProperty
    {
        public CTimeCardProperty()
        {
        }

        public override CFileObject.EFileObjectType ObjectType
        {
            get { return CFileObject.EFileObjectType.botCpTime; }
        }
    }
}
