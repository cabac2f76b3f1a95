using System.IO;

namespace SafeWallet
{
	// general file object that can be read from and saved to a file stream.
	public class CFileObject
	{
		// type of objects stored in the card list and folder list
		public enum EFileObjectType
		{
			/// <summary>
			/// These values are written to files as ints, so existing numbers must not change.
			/// </summary>
			botCipherKey = 1,
			botEncryptedBlock,
			botFolder,
			botCard,
			botGuid = 6,
			botSalt,
			botModificationDate,
			botModifiedSinceSync,
			botPswdModifiedSinceLastSync,
			botLastActiveItemGuid = 0x10,
			botAutoValidatePswd,
			botPswdType,
			botIncludeRecentlyUsedFolder,
			/// <summary>
			/// Numbering restarts at 11 to fill the gap below 0x10, so 11..15 do not clash with
			/// 16..19, and botLastUsedDate continues at 20.
			/// </summary>
			botCaption = 11, 
			botIconIndex,
			botChildObjects,
			botFoldingState,
			botFavoriteCard,
			botLastUsedDate = 20,


			//card property items will have index of 0x100 and above
			botCpItemsStart = 0x100,
			/// <summary>
			/// 257 is botCpItemsStart + 1, so botCpNote is 267 and botCpItemsEnd, one past the last
			/// property type, is 268.
			/// </summary>
			botCpString = 257,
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
			botCpItemsEnd
		};

		int m_Size;
		EFileObjectType m_FileObjectType;

		public int Size
		{
			get { return m_Size; }
		}

		public EFileObjectType FileObjectType
		{
			get { return m_FileObjectType; }
		}

		/// <summary>
		/// The header is an int size followed by an int type, matching the order in SaveToFile.
		/// </summary>
		public EAppErrors LoadFromFile(Stream readStream)
		{
			// read struct size
			EAppErrors ret = CSWStreamInterface.ReadInt(readStream, out m_Size);
			
			if (ret != EAppErrors.aeNoError)
				return ret;

			// read file object type
			int FileObjectType;
			ret = CSWStreamInterface.ReadInt(readStream, out FileObjectType);

			if (ret != EAppErrors.aeNoError)
				return ret;

			// The cast is unchecked, so any int read becomes a type value even if it is not
			// defined.
			m_FileObjectType = (EFileObjectType)FileObjectType;

			return EAppErrors.aeNoError;
		}

		/// <summary>
		/// Size is written as given and is not computed here; the caller must pass the size of the
		/// data that follows.
		/// </summary>
		public EAppErrors SaveToFile(Stream writeStream, int Size, EFileObjectType ObjectType)
		{
			// save struct size
			m_Size = Size;
			EAppErrors ret = CSWStreamInterface.WriteInt(writeStream, m_Size);

			if (ret != EAppErrors.aeNoError)
				return ret;

			// save file object type
			m_FileObjectType = ObjectType;
			ret = CSWStreamInterface.WriteInt(writeStream, (int)m_FileObjectType);

			if (ret != EAppErrors.aeNoError)
				return ret;

			return EAppErrors.aeNoError;
		}

		public EAppErrors SaveToFile(Stream writeStream, long Size, EFileObjectType ObjectType)
		{
			return SaveToFile(writeStream, (int)Size, ObjectType);
		}
	}
}
