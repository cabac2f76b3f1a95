/*
 * A card property whose text value holds a date and time and is stored on disk as a 4-byte integer
 * of epoch seconds. Saving parses the text and writes it through CSWStreamInterface.WriteDateTime.
 * Loading reads the integer back, turns the empty-date marker into an empty string, formats any
 * other value with Convert.ToString, and then validates again. The date and time subclasses
 * inherit this whole path.
 */
using System;
using System.IO;

namespace SafeWallet
{
    public class CDateTimeCardProperty : CCardProperty
    {
        public CDateTimeCardProperty()
        {
            // An empty string means no date is set; on save it is written as the EpochTimeMinValue
            // marker.
            m_Value = "";
        }

        #region CFileObject implementation

        //--------------------------------------------------------------------------
        public override CFileObject.EFileObjectType ObjectType
        {
            get { return CFileObject.EFileObjectType.botCpDateTime; }
        }
        //--------------------------------------------------------------------------
        public override int GetSize()
        {
            // Matches the four bytes that WriteInt writes for the epoch seconds.
            return sizeof(UInt32);
        }
        //--------------------------------------------------------------------------
        public override bool Validate()
        {
            try
            {
                // An empty value is valid. Otherwise the text must parse with Convert.ToDateTime
                // under the current culture, or the catch returns false.
                if (String.IsNullOrEmpty(m_Value))
                    return true;

                DateTime Date = Convert.ToDateTime(m_Value);
            }
            catch
            {
                return false;
            }

            return true;
        }
        //--------------------------------------------------------------------------
        protected override EAppErrors SaveToFileEx(Stream writeStream)
        {
            DateTime Date = CAppConvertor.EpochTimeMinValue;  // if m_Value = "" the user of 
                                                              // the class won't care about 
                                                              // the actual value anyway. 
            if (!String.IsNullOrEmpty(m_Value))
                Date = Convert.ToDateTime(m_Value);
            
            return CSWStreamInterface.WriteDateTime(writeStream, Date);
        }
        //--------------------------------------------------------------------------
        protected override EAppErrors LoadFromFileEx(Stream readStream)
        {
            DateTime Date;
            EAppErrors Error = CSWStreamInterface.ReadDateTime(readStream, out Date);
            if (Error != EAppErrors.aeNoError)
                return Error;

            // The marker written for an empty value maps back to an empty string, so a blank date
            // survives a save and load.
            if (Date == CAppConvertor.EpochTimeMinValue)
                m_Value = ""; // "empty"
            else
                m_Value = Convert.ToString(Date);

            // A value that fails to parse back is reported as aeERROR_READ, although m_Value has
            // already been overwritten by then.
            if (!Validate()) 
                return EAppErrors.aeERROR_READ;

            return EAppErrors.aeNoError;
        }
        //--------------------------------------------------------------------------
        protected override void CopyInt(CCardProperty copyProperty)
        {
        }
        //--------------------------------------------------------------------------
        protected override void CloneInt(CCardProperty copyProperty)
        {
        }

        #endregion
    }

}
