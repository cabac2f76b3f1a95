/*
 * Reads and writes a two-integer header for a stored object: first a size, then a type code from
 * EFileObjectType. LoadFromFile and SaveToFile use the same order, size then type, and each stops
 * and returns the first error that CSWStreamInterface reports.
 */
using System.IO;

namespace SafeWallet
{
	public class CFileObject
	{
        public enum EFileObjectType
        {
            botCipherKey = 0x0001,
            botEncryptedBlock,
            botFolder,
            botCard,
            /// <summary>
            /// Explicit values leave gaps and break ascending order: botGuid is 6, so 5 is unused,
            /// and botLastActiveItemGuid is 16 while botCaption restarts at 11 and runs up to
            /// botFavoriteCard at 15.
            /// </summary>
            botGuid = 6,
            botSalt,
            botModificationDate,
            botModifiedSinceSync,
            botPswdModifiedSinceLastSync,

            botLastActiveItemGuid = 0x0010,
            botCaption = 11,
            botIconIndex,
            botChildObjects,
            botFoldingState,
            botFavoriteCard,

            /// <summary>
            /// Card property types lie strictly between botCpItemsStart (256) and botCpItemsEnd
            /// (268), so botCpString is 257 and botCpNote is 267.
            /// </summary>
            botCpItemsStart = 0x0100,

            botCpString,
            botCpNumeric,
            botCpDate,
            botCpTime,
            botCpDateTime,
            botCpUpperCaseString,
            botCpPassword,
            botCpWebAddress,
            botCpEmail,
            botCpPhoneNumber,
            botCpNote,

            botCpItemsEnd,
        };

        private int m_Size;
        private EFileObjectType m_FileObjectType;

        public int Size
        {
            get { return m_Size; }
        }
        public EFileObjectType FileObjectType
        {
            get { return m_FileObjectType; }
        }

        public EAppErrors LoadFromFile(Stream readStream)
        {
            EAppErrors NewError;
            NewError = CSWStreamInterface.ReadInt(readStream, out m_Size);
            if (NewError != EAppErrors.aeNoError)
                return NewError;
            int IntResult;
            NewError = CSWStreamInterface.ReadInt(readStream, out IntResult);
            if (NewError != EAppErrors.aeNoError)
                return NewError;
            // The cast does not check membership, so any integer read becomes an EFileObjectType
            // value even if no member has it.
            m_FileObjectType = (EFileObjectType)(IntResult);
            return EAppErrors.aeNoError;
        }
        public EAppErrors SaveToFile(Stream writeStream, int Size, EFileObjectType ObjectType)
        {
            // Both fields are set before each write, so after a failed write they still hold the
            // new values.
            m_Size = Size;
            EAppErrors NewError;
            NewError = CSWStreamInterface.WriteInt(writeStream, m_Size);
            if (NewError != EAppErrors.aeNoError)
                return NewError;
            m_FileObjectType = (EFileObjectType)(ObjectType);
            NewError = CSWStreamInterface.WriteInt(writeStream, (int)m_FileObjectType);
            if (NewError != EAppErrors.aeNoError)
                return NewError;
            return EAppErrors.aeNoError;
        }
	}
}
