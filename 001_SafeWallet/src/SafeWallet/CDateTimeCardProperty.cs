/*
 * Stores a date/time card field as text and moves it to and from a stream as a DateTime. An empty
 * value is saved as the DateTime for epoch time Int32.MinValue, and loading that same DateTime
 * maps back to an empty string, so an empty field survives a save and reload.
 */
using System;
using System.IO;

namespace SafeWallet
{
    public class CDateTimeCardProperty : CCardProperty
    {
        // constructor
        public CDateTimeCardProperty() : base()
        {
            m_Value = "";
        }

        public override CFileObject.EFileObjectType ObjectType { get { return CFileObject.EFileObjectType.botCpDateTime; } }

        public override int GetSize()
        {
            // Reports a fixed four bytes whatever the value, unlike the string property, whose
            // size grows with its text.
            return 4;
        }

        public override bool Validate()
        {
            try
            {
                if (String.IsNullOrEmpty(m_Value))
                {
                    return true;
                }

                // Parsing uses the current culture, and any text it rejects throws, which makes
                // the field invalid.
                Convert.ToDateTime(m_Value);
            }
            catch
            {
                return false;
            }
            return true;
        }

        override protected EAppErrors SaveToFileEx(Stream writeStream)
        {
            // convert the value
            DateTime utcTime = CAppConvertor.EpochTimeToDateTime(Int32.MinValue);
            if (!String.IsNullOrEmpty(m_Value))
            {
                utcTime = Convert.ToDateTime(m_Value);
            }

            return CSWStreamInterface.WriteDateTime(writeStream, utcTime);
        }

        override protected EAppErrors LoadFromFileEx(Stream readStream)
        {
            DateTime utcTime;
            EAppErrors err = CSWStreamInterface.ReadDateTime(readStream, out utcTime);
            if (err != EAppErrors.aeNoError)
            {
                return err;
            }

            if (utcTime == CAppConvertor.EpochTimeToDateTime(Int32.MinValue))
            {
                m_Value = "";
            }
            else
            {
                // Formats with the current culture, and the Validate call below parses this text
                // again to confirm it reads back.
                m_Value = Convert.ToString(utcTime);
            }

            if (!Validate())
            {
                return EAppErrors.aeERROR_READ;
            }
            else
            {
                return EAppErrors.aeNoError;
            }
        }

        override protected void CopyInt(CCardProperty copyProperty)
        {
            // empty for this class, but needed for future expansion
        }

        override protected void CloneInt(CCardProperty copyProperty)
        {
            // empty for this class, but needed for future expansion
        }
    }
} // namespace
