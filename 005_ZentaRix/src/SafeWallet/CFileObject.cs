using System;
using System.IO;

namespace SafeWallet
{
    /// <summary>
    /// This enum defines the Object types that can be saved within the 
    /// safewallet file. The file contains a template and a list of blocks that
    /// would always be encrypted. Saving these types as INTERGERS relates 
    /// to its position within the enum. This enum must also be reflected on the
    /// BlackBerry client.
    /// </summary>
    public class CFileObject
    {
        /// <summary>
        /// Values are written to disk as plain integers and must match the phone client, so
        /// existing numbers must never be renumbered or reused; only the order in which they are
        /// listed here is free.
        /// </summary>
        public enum EFileObjectType
        {
            botCipherKey = 1,
            botEncryptedBlock = 2,
            botFolder = 3,
            botCard = 4,
            botGuid = 6,
            botSalt = 7,
            botModificationDate = 8,
            botModifiedSinceSync = 9,
            botPswdModifiedSinceLastSync = 10,
            /// <summary>
            /// Listed out of numeric order; its value 16 is what the file format uses, not its
            /// position.
            /// </summary>
            botLastActiveItemGuid = 16, // Format of this item is: ActiveFolderGuid, then (optional), ActiveCardGuid
            botCaption = 11,
            botIconIndex = 12,
            botChildObjects = 13,
            botFoldingState = 14,
            botFavoriteCard = 15,

            // NOTE: All new Card property types must be inserted between the star and end of this block.
            botCpItemsStart = 256,
            botCpString = 257,
            botCpNumeric = 258,
            botCpDate = 259,
            botCpTime = 260,
            botCpDateTime = 261,
            botCpUpperCaseString = 262,
            botCpPassword = 263,
            botCpWebAddress = 264,
            botCpEmail = 265,
            botCpPhoneNumber = 266,
            botCpNote = 267,
            botCpItemsEnd = 268,
        }

        private int m_Size;

        public int Size
        {
            get { return m_Size; }
        }

        private EFileObjectType m_FileObjectType;

        public EFileObjectType FileObjectType
        {
            get { return m_FileObjectType; }
        }

        /// <summary>
        /// Reads the 8-byte header of a record: a 4-byte payload size, then a 4-byte type. An
        /// unknown type number is cast without any check.
        /// </summary>
        public EAppErrors LoadFromFile(Stream readStream)
        {
            EAppErrors appError;
            int intObjectType;

            appError = CSWStreamInterface.ReadInt(readStream, out m_Size);
            if (appError != EAppErrors.aeNoError)
                return appError;
            appError = CSWStreamInterface.ReadInt(readStream, out intObjectType);
            if (appError != EAppErrors.aeNoError)
                return appError;
            m_FileObjectType = (EFileObjectType)intObjectType;

            return EAppErrors.aeNoError;
        }

        /// <summary>
        /// Writes the same 8-byte header that LoadFromFile reads; the payload must follow with
        /// exactly Size bytes.
        /// </summary>
        public EAppErrors SaveToFile(Stream writeStream, int Size, EFileObjectType ObjectType)
        {
            EAppErrors appError;
            m_Size = Size;

            appError = CSWStreamInterface.WriteInt(writeStream, m_Size);
            if (appError != EAppErrors.aeNoError)
                return appError;
            m_FileObjectType = ObjectType;
            appError = CSWStreamInterface.WriteInt(writeStream, (int)m_FileObjectType);
            if (appError != EAppErrors.aeNoError)
                return appError;
            
            return EAppErrors.aeNoError;
        }
    }
}
