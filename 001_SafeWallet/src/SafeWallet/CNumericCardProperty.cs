/*
 * Holds a number as text, saved like a string but accepting only certain characters.
 */
using System;

namespace SafeWallet
{
    public class CNumericCardProperty : CStringCardProperty
    {
        public override CFileObject.EFileObjectType ObjectType { get { return CFileObject.EFileObjectType.botCpNumeric; } }

        public override bool Validate()
        {
            // Checks the characters but not their order, so "-1.5" and "1-.-" both pass, and so
            // does an empty value.
            for (int i = 0; i < m_Value.Length; i++)
	        {
                if (!Char.IsDigit(m_Value[i]) && m_Value[i] != '.' && m_Value[i] != '-')
                {
                    return false;
                }
	        }
            return true;
        }
    }
} // namespace
