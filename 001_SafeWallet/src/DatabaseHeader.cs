/*
 * Holds the settings header of a wallet database and stores it as a version number, a record count
 * and a run of typed records. Each record starts with a header giving its size and type.
 * SaveToFile writes that header and LoadFromFile reads it back into the base class's Size and
 * FileObjectType. ReadFrom accepts only version 1 and dispatches on each record's type. It skips
 * unknown types by their size and fails unless the guid, salt, modification date, caption and
 * password-modified flag all appear. WriteTo emits nine records in a fixed order, and Load wraps
 * ReadFrom around a file opened for reading.
 */
using System;
using System.Text;
using System.IO;

public sealed class DatabaseHeader : SafeWallet.CFileObject
{
	// The data of the Settings.
	private int mVersion;
	private Guid mGUID;
	/// <summary>
	/// ReadFrom fills this with exactly 16 bytes. WriteTo declares a 16-byte record whatever the
	/// array length is, so any array passed to SetSalt or SetAll must be 16 bytes long for the
	/// record size to match its payload.
	/// </summary>
	private byte[] mSalt;
	private DateTime mModificationDate;
	private string mFriendlyName;
	private bool mIsPasswordModifiedSinceLastSync;
	private Guid mActiveWalletGUID;
	private bool mAutoValidatePswd;
	private int mWalletPasswordType;
	private bool mIncludeRecentlyUsedFolder;
	
	public DatabaseHeader()
	{
		mVersion = 0;
		// Each new header gets a distinct identity, which ReadFrom overwrites with the file's guid
		// record.
		mGUID = Guid.NewGuid();
		mSalt = null;
		mModificationDate = UnixTime.NotSet();
		mFriendlyName = string.Empty;
		mIsPasswordModifiedSinceLastSync = false;
		mActiveWalletGUID = Guid.Empty;
		mAutoValidatePswd = true;
		mWalletPasswordType = 0;
		mIncludeRecentlyUsedFolder = false;
	}

	public int GetVersion()
	{
		return mVersion;
	}

	public Guid GetGuid()
	{
		return mGUID;
	}

	public byte[] GetSalt()
	{
		return mSalt;
	}

	public void SetSalt(byte [] salt)
	{
		mSalt = salt;
	}

	public DateTime GetModificationDate()
	{
		return mModificationDate;
	}

	public string GetCaption()
	{
		return mFriendlyName;
	}

	public bool GetPswdModifiedSinceLastSync()
	{
		return mIsPasswordModifiedSinceLastSync;
	}

	public void SetPswdModifiedSinceLastSync(bool isModified)
	{
		mIsPasswordModifiedSinceLastSync = isModified;
	}

	public Guid GetLastActiveItemGuid()
	{
		return mActiveWalletGUID;
	}

	public void SetLastActiveItemGuid(Guid activeWalletGuid)
	{
		mActiveWalletGUID = activeWalletGuid;
	}

	public bool GetAutoValidatePswd()
	{
		return mAutoValidatePswd;
	}

	public void SetAutoValidatePswd(bool autoValidatePswd)
	{
		mAutoValidatePswd = autoValidatePswd;
	}

	public int GetPswdType()
	{
		return mWalletPasswordType;
	}

	public void SetPswdType(int walletPasswordType)
	{
		mWalletPasswordType = walletPasswordType;
	}

	public bool IsReadOnly()
	{
		return false;
	}

	/// <summary>
	/// Replaces every field, version and guid included, with no checks; this is how a header gets
	/// values other than the constructor defaults without reading a file.
	/// </summary>
	public void SetAll(int version, Guid guid, byte[] salt, DateTime modificationDate, string friendlyName, bool isPasswordModifiedSinceLastSync, Guid activeWalletGuid, bool autoValidatePswd, int passwordType, bool includeRecentlyUsedFolder)
	{
		mVersion = version;
		mGUID = guid;
		mSalt = salt;
		mModificationDate = modificationDate;
		mFriendlyName = friendlyName;
		mIsPasswordModifiedSinceLastSync = isPasswordModifiedSinceLastSync;
		mActiveWalletGUID = activeWalletGuid;
		mAutoValidatePswd = autoValidatePswd;
		mWalletPasswordType = passwordType;
		mIncludeRecentlyUsedFolder = includeRecentlyUsedFolder;
	}

	/// <summary>
	/// Only an exception is turned into an invalid-format result, and that includes a missing file
	/// or a read failure. An error code returned by ReadFrom passes through unchanged.
	/// </summary>
	public ResultCode Load(string filename)
	{
		ResultCode status = ResultCode.aeNoError;
		FileStream fileStream = null;
		try
		{
			fileStream = new FileStream(filename, FileMode.Open, FileAccess.Read);
			status = ReadFrom(fileStream);
			// The stream is closed here when no exception occurred, including when ReadFrom
			// returned an error code; the catch block closes it on the exception path.
			fileStream.Close();
		}
		catch (Exception)
		{
			if (fileStream != null)
			{
				fileStream.Close();
			}
			return ResultCode.aeLOAD_WALLET_INVALID_FILE_FORMAT;
		}
		return status;
	}

	/// <summary>
	/// Values are read straight into the member fields. A failure partway through therefore leaves
	/// the header partly overwritten with the file's values.
	/// </summary>
	public ResultCode ReadFrom(Stream fileStream)
	{
		ResultCode status = ResultCode.aeNoError;

		// Version
		status = BinaryRecordBase.ReadInt(fileStream, out mVersion);
		if (status != ResultCode.aeNoError)
		{
			return status;
		}

		if (mVersion != 1)
		{
			return ResultCode.aeFILE_VERSION_IS_NOT_SUPPORTED;
		}

		// Fields
		int fieldNumber = 0;
		// The loop trusts this count rather than the nine records WriteTo writes. A file with
		// extra or fewer records still loads as long as the five required records are present.
		status = BinaryRecordBase.ReadInt(fileStream, out fieldNumber);
		if (status != ResultCode.aeNoError)
		{
			return status;
		}

		bool foundGuid = false;
		bool foundSalt = false;
		bool foundModificationDate = false;
		bool foundFriendlyName = false;
		bool foundIsPasswordModifiedSinceLastSync = false;
		for (int fieldIndex = 0; fieldIndex < fieldNumber; fieldIndex++)
		{
			int dataLength;
			ItemKind dataType;
			// Reads the record header that precedes each payload; Size and FileObjectType then
			// describe the payload at the current stream position.
			status = LoadFromFile(fileStream);
			if (status != ResultCode.aeNoError)
			{
				return status;
			}
			dataLength = Size;
			dataType = (ItemKind)FileObjectType;

			switch (dataType)
			{
			case ItemKind.botGuid:
				status = BinaryRecordBase.ReadGuid(fileStream, out mGUID);
				if (status != ResultCode.aeNoError)
				{
					return status;
				}
				foundGuid = true;
				break;

			case ItemKind.botSalt:
				// Reads a fixed 16 bytes, not the record's declared Size.
				status = BinaryRecordBase.ReadByteArray(fileStream, out mSalt, 16);
				if (status != ResultCode.aeNoError)
				{
					return status;
				}
				foundSalt = true;
				break;

			case ItemKind.botModificationDate:
				status = BinaryRecordBase.ReadDateTime(fileStream, out mModificationDate);
				if (status != ResultCode.aeNoError)
				{
					return status;
				}
				foundModificationDate = true;
				break;

			case ItemKind.botCaption:
				status = BinaryRecordBase.ReadString(fileStream, out mFriendlyName);
				if (status != ResultCode.aeNoError)
				{
					return status;
				}
				foundFriendlyName = true;
				break;

			case ItemKind.botPswdModifiedSinceLastSync:
				status = BinaryRecordBase.ReadBool(fileStream, out mIsPasswordModifiedSinceLastSync);
				if (status != ResultCode.aeNoError)
				{
					return status;
				}
				foundIsPasswordModifiedSinceLastSync = true;
				break;

			// Optional record: it sets no found flag, so when it is absent the field keeps its
			// constructor default or its earlier value.
			case ItemKind.botLastActiveItemGuid:
				status = BinaryRecordBase.ReadGuid(fileStream, out mActiveWalletGUID);
				if (status != ResultCode.aeNoError)
				{
					return status;
				}
				break;

			case ItemKind.botAutoValidatePswd:
				status = BinaryRecordBase.ReadBool(fileStream, out mAutoValidatePswd);
				if (status != ResultCode.aeNoError)
				{
					return status;
				}
				break;

			case ItemKind.botPswdType:
				{
					// A 1-byte payload is the old layout and is skipped, leaving
					// mWalletPasswordType unchanged. Any other size is read as a 4-byte int. For
					// example, Size 1 only advances Position by 1.
					if (dataLength == 1) // OLD FORMAT : added a false data to fill the array BytePasswordType to 4 bytes
					{
						fileStream.Position += dataLength;
					}
					else
					{
						status = BinaryRecordBase.ReadInt(fileStream, out mWalletPasswordType);
						if (status != ResultCode.aeNoError)
						{
							return status;
						}
					}
				}
				break;

			case ItemKind.botIncludeRecentlyUsedFolder:
				status = BinaryRecordBase.ReadBool(fileStream, out mIncludeRecentlyUsedFolder);
				if (status != ResultCode.aeNoError)
				{
					return status;
				}
				break;

			default:
				// Unknown record types are stepped over by their declared size. Setting Position
				// needs a seekable stream, or it throws.
				fileStream.Position += dataLength;
				break;
			}
		}

		// These five records are required; the other four are optional.
		if ((foundGuid == false) || (foundModificationDate == false) || 
			(foundFriendlyName == false) || (foundSalt == false) ||
			(foundIsPasswordModifiedSinceLastSync == false))
		{
			return ResultCode.aeLOAD_WALLET_INVALID_FILE_FORMAT;
		}

		return ResultCode.aeNoError;
	}

	/// <summary>
	/// Returns at the first failed write, so on error the stream holds a partial header.
	/// </summary>
	public ResultCode WriteTo(Stream fileStream)
	{
		ResultCode status = ResultCode.aeNoError;

		// Version
		status = BinaryRecordBase.WriteInt(fileStream, mVersion);
		if (status != ResultCode.aeNoError)
		{
			return status;
		}

		// Fields number 
		status = BinaryRecordBase.WriteInt(fileStream, 9);
		if (status != ResultCode.aeNoError)
		{
			return status;
		}

		// Guid
		status = SaveToFile(fileStream, 16, (EFileObjectType)ItemKind.botGuid);
		if (status != ResultCode.aeNoError)
		{
			return status;
		}
		byte[] guidBytes = mGUID.ToByteArray();
		status = BinaryRecordBase.WriteByteArray(fileStream, guidBytes);
		if (status != ResultCode.aeNoError)
		{
			return status;
		}

		// Salt
		status = SaveToFile(fileStream, 16, (EFileObjectType)ItemKind.botSalt);
		if (status != ResultCode.aeNoError)
		{
			return status;
		}
		status = BinaryRecordBase.WriteByteArray(fileStream, mSalt);
		if (status != ResultCode.aeNoError)
		{
			return status;
		}

		// Modification date
		status = SaveToFile(fileStream, 4, (EFileObjectType)ItemKind.botModificationDate);
		if (status != ResultCode.aeNoError)
		{
			return status;
		}
		status = BinaryRecordBase.WriteDateTime(fileStream, mModificationDate);
		if (status != ResultCode.aeNoError)
		{
			return status;
		}

		// Friendly name
		int bytesCount = 4 + System.Text.Encoding.BigEndianUnicode.GetByteCount(mFriendlyName); // Number (4) + length of the encoding
		status = SaveToFile(fileStream, bytesCount, (EFileObjectType)ItemKind.botCaption);
		if (status != ResultCode.aeNoError)
		{
			return status;
		}
		status = BinaryRecordBase.WriteString(fileStream, mFriendlyName);
		if (status != ResultCode.aeNoError)
		{
			return status;
		}

		// Is password modified since last sync
		status = SaveToFile(fileStream, 1, (EFileObjectType)ItemKind.botPswdModifiedSinceLastSync);
		if (status != ResultCode.aeNoError)
		{
			return status;
		}
		status = BinaryRecordBase.WriteBool(fileStream, mIsPasswordModifiedSinceLastSync);
		if (status != ResultCode.aeNoError)
		{
			return status;
		}

		// The guid of the wallet associated with the last active item 
		status = SaveToFile(fileStream, 16, (EFileObjectType)ItemKind.botLastActiveItemGuid);
		if (status != ResultCode.aeNoError)
		{
			return status;
		}
		byte[] activeWalletGuidBytes = mActiveWalletGUID.ToByteArray();
		status = BinaryRecordBase.WriteByteArray(fileStream, activeWalletGuidBytes);
		if (status != ResultCode.aeNoError)
		{
			return status;
		}

		// Automatic validation start
		status = SaveToFile(fileStream, 1, (EFileObjectType)ItemKind.botAutoValidatePswd);
		if (status != ResultCode.aeNoError)
		{
			return status;
		}
		status = BinaryRecordBase.WriteBool(fileStream, mAutoValidatePswd);
		if (status != ResultCode.aeNoError)
		{
			return status;
		}

		// Password type
		status = SaveToFile(fileStream, 4, (EFileObjectType)ItemKind.botPswdType);
		if (status != ResultCode.aeNoError)
		{
			return status;
		}
		status = BinaryRecordBase.WriteInt(fileStream, mWalletPasswordType);
		if (status != ResultCode.aeNoError)
		{
			return status;
		}

		// Include recently used folder
		status = SaveToFile(fileStream, 1, (EFileObjectType)ItemKind.botIncludeRecentlyUsedFolder);
		if (status != ResultCode.aeNoError)
		{
			return status;
		}
		status = BinaryRecordBase.WriteBool(fileStream, mIncludeRecentlyUsedFolder);
		if (status != ResultCode.aeNoError)
		{
			return status;
		}
		return ResultCode.aeNoError;
	}
}
