/*
 * Holds a free-text card field and saves and loads it through the shared stream helpers; Validate
 * accepts any text.
 */
using System;
using System.IO;
using System.Text;

namespace SafeWallet
{
    public class CStringCardProperty : CCardProperty
    {
        public CStringCardProperty() : base()
        {
            m_Value = "";
        }

        public override CFileObject.EFileObjectType ObjectType { get { return CFileObject.EFileObjectType.botCpString; } }

        public override int GetSize()
        {
            if (String.IsNullOrEmpty(m_Value))
            {
                return 4;
            }
            else
            {
                // Four bytes of overhead plus two bytes per UTF-16 code unit; for example "abc"
                // gives 4 + 6 = 10.
                return 4 + Encoding.BigEndianUnicode.GetByteCount(m_Value);
            }
        }

        public override bool Validate()
        {
            // No format rules apply, so subclasses that add none inherit this acceptance.
            return true;
        }

        override protected EAppErrors SaveToFileEx(Stream writeStream)
        {
            return CSWStreamInterface.WriteString(writeStream, m_Value);
        }

        override protected EAppErrors LoadFromFileEx(Stream readStream)
        {
            // Reads straight into m_Value, replacing the previous text.
            return CSWStreamInterface.ReadString(readStream, out m_Value);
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
