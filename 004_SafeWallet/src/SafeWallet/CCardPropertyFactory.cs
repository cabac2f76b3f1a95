/*
 * Turns a stored file-object type code into a new, empty card-property object of the matching
 * class. The three-argument overload calls the one-argument overload and then sets Caption and
 * Value on the result. All eleven card-property type codes map to their own class, and the date
 * and time types share the CDateTimeCardProperty storage logic through inheritance.
 */
using System;

namespace SafeWallet
{
    public static class CCardPropertyFactory
    {
        public static CCardProperty GetProperty(CFileObject.EFileObjectType ObjectType)
        {
            // Each case creates a fresh instance, so callers never share a property object.
            switch (ObjectType)
            {
                case CFileObject.EFileObjectType.botCpString: 
                    return new CStringCardProperty();
                case CFileObject.EFileObjectType.botCpNumeric:
                    return new CNumericCardProperty();
                case CFileObject.EFileObjectType.botCpDate:
                    return new CDateCardProperty();
                case CFileObject.EFileObjectType.botCpTime:
                    return new CTimeCardProperty();
                case CFileObject.EFileObjectType.botCpDateTime:
                    return new CDateTimeCardProperty();
                case CFileObject.EFileObjectType.botCpUpperCaseString:
                    return new CUpperCaseCardProperty();
                case CFileObject.EFileObjectType.botCpPassword:
                    return new CPasswordCardProperty();
                case CFileObject.EFileObjectType.botCpWebAddress:
                    return new CWebAddressCardProperty();
                case  CFileObject.EFileObjectType.botCpEmail:
                    return new CEmailCardProperty();
                case CFileObject.EFileObjectType.botCpPhoneNumber:
                    return new CPhoneNumberCardProperty();
                case CFileObject.EFileObjectType.botCpNote:
                    return new CNoteCardProperty();
            }
            // A type code not listed above yields null instead of an exception, for example a
            // non-property object type.
            return null;
        }
        //--------------------------------------------------------------------------
        public static CCardProperty GetProperty(String Caption, String Value, CFileObject.EFileObjectType ObjectType)
        {
            // ObjectType must be one of the property codes handled above. Otherwise newProperty is
            // null and the Caption assignment throws NullReferenceException.
            CCardProperty newProperty = GetProperty(ObjectType);

            newProperty.Caption = Caption;
            newProperty.Value = Value;

            return newProperty;
        }
    }
}
