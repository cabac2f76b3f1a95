/*
 * Maps each card property type tag to a fresh instance of its class and can also set that
 * instance's caption and value. CCardProperty.Clone relies on this mapping to recreate a property
 * of the same class.
 */
namespace SafeWallet
{
    public static class CCardPropertyFactory
    {
        /// <summary>
        /// Returns null for any tag outside the card property types, including the botCpItemsStart
        /// and botCpItemsEnd bounds.
        /// </summary>
        public static CCardProperty GetProperty(CFileObject.EFileObjectType ObjectType)
        {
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
                case CFileObject.EFileObjectType.botCpEmail:
                    return new CEmailCardProperty();
                case CFileObject.EFileObjectType.botCpPhoneNumber:
                    return new CPhoneNumberCardProperty();
                case CFileObject.EFileObjectType.botCpNote:
                    return new CNoteCardProperty();
                default:
                    return null;
            }
        }

        public static CCardProperty GetProperty(string Caption, string Value, CFileObject.EFileObjectType ObjectType)
        {
            // The tag must be a card property type, because the result is dereferenced below with
            // no null check.
            CCardProperty cardProperty = GetProperty(ObjectType);

            cardProperty.Caption = Caption;
            cardProperty.Value = Value;
            return cardProperty;
        }
     }
}
