using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Runtime.InteropServices;

/// <summary>
/// Reads and writes SecureContainers through native calls, under primaryFolder or fallbackFolder
/// inside the file at filePath.
/// </summary>
sealed class EncryptedFileStore : SyncProviderBase
{
	private string filePath;
	private string currentDirectory;
	private string primaryFolder = StringResources.DecodeString(1878218553);
	private string fallbackFolder = StringResources.DecodeString(1878218458);
	private string containerSuffix = StringResources.DecodeString(1878218495);
	private NativeBindings bindings = new NativeBindings();
	public EncryptedFileStore(string filePath)
	{
		this.filePath = filePath;
		currentDirectory = String.Empty;
	}
	/// <summary>
	/// Any failed step shows its error and returns null. On success the dictionary is keyed by each
	/// container's id string.
	/// </summary>
	protected override Dictionary<String, SecureContainer> FetchEntries()
	{
		int fileID = 0;
		int mode = 1;
		int deviceID = 0;
		int result = bindings.CONAOpenFS(filePath, ref mode, ref fileID, ref deviceID);
		if (result != 0) {
			ErrorReporter2.ShowError(13);
			return null;
		}
		int findOptions = 0;
		int directoryID = 0;
		// currentDirectory keeps the folder that opened. Reads and saves use it, so PushEntries
		// writes wherever the last fetch landed, or to the empty name before any fetch.
		currentDirectory = primaryFolder;
		result = bindings.CONAFindBegin(fileID, findOptions, ref directoryID, primaryFolder);
		// This status from the primary folder triggers the fallback. The same status from the
		// fallback ends with error 14.
		if (result == -2142240767) {
			currentDirectory = fallbackFolder;
			result = bindings.CONAFindBegin(fileID, findOptions, ref directoryID, fallbackFolder);
			if (result == -2142240767) {
				currentDirectory = String.Empty;
				ErrorReporter2.ShowError(14);
				return null;
			}
		}
		if (result != 0) {
			ErrorReporter2.ShowError(15);
			return null;
		}
		Dictionary<String, SecureContainer> localContainers = new Dictionary<String, SecureContainer>();
		// Containers are read before Step and QueryInfo. If either of those fails, everything read
		// is dropped.
		if (ReadEntries(directoryID, localContainers, containerSuffix, fileID) == false) {
			return null;
		}
		result = bindings.CONAFindEnd(directoryID);
		if (result != 0) {
			ErrorReporter2.ShowError(16);
			return null;
		}
		result = bindings.CONACloseFS(fileID);
		if (result != 0) {
			ErrorReporter2.ShowError(17);
			return null;
		}
		return localContainers;
	}
	/// <summary>
	/// One unmanaged record buffer is reused for every record. Free runs after each record, before
	/// the next UserData call.
	/// </summary>
	public bool ReadEntries(int directoryID, Dictionary<String, SecureContainer> localContainers, String find, int fileID)
	{
		IntPtr attributes = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(NativeInterop.CONAPI_FILE_INFO)));
		int dirRetrieveResult = bindings.CONAFindNextFile(directoryID, attributes);
		while (dirRetrieveResult == 0) {
			NativeInterop.CONAPI_FILE_INFO fileAttributes = (NativeInterop.CONAPI_FILE_INFO)Marshal.PtrToStructure(attributes, typeof(NativeInterop.CONAPI_FILE_INFO));
			// The match ignores case and uses the current culture.
			if (fileAttributes.pstrName.EndsWith(StringResources.DecodeString(1878198009) + find, true, null)) {
				SecureContainer data = ReadContainer(fileAttributes, attributes, fileID);
				if (data != null) {
					// Dictionary.Add throws on a repeated id.
					localContainers.Add(data.RootGUID.ToString(StringResources.DecodeString(1878200918)), data);
				}
			}
			dirRetrieveResult = bindings.CONAFreeFileInfoStructure(attributes);
			if (dirRetrieveResult != 0) {
				ErrorReporter2.ShowError(18);
				return false;
			}
			dirRetrieveResult = bindings.CONAFindNextFile(directoryID, attributes);
		}
		// The loop stops at the first nonzero status. Only this status, or 0, counts as a normal
		// end of the listing.
		if (!(dirRetrieveResult == -2144337920) & !(dirRetrieveResult == 0)) {
			ErrorReporter2.ShowError(19);
			return false;
		}
		Marshal.FreeHGlobal(attributes);
		return true;
	}
	private SecureContainer ReadContainer(NativeInterop.CONAPI_FILE_INFO attributes, IntPtr attribs, int fileID)
	{
		IntPtr bufferPtr = Marshal.AllocHGlobal(Marshal.SizeOf((Object)attributes.iFileSize));
		int result = bindings.CONAReadFile(fileID, attribs, ref bufferPtr, attributes.iFileSize, currentDirectory);
		if (result != 0) {
			ErrorReporter2.ShowError(20);
			return null;
		}
		byte[] array = new byte[attributes.iFileSize];
		Marshal.Copy(bufferPtr, array, 0, attributes.iFileSize);
		Marshal.FreeHGlobal(bufferPtr);
		MemoryStream stream = new MemoryStream();
		stream.Write(array, 0, attributes.iFileSize);
		// Rewound so LoadWalletStructureFromMemory reads from the first byte.
		stream.Position = 0;
		SecureContainer container;
		ResultCode error = CDataManager.GetDataManager().LoadWalletStructureFromMemory(stream, out container, SecureContainer.EWalletType.wtSyncedWallet);
		if (error != ResultCode.aeNoError) {
			ErrorReporter2.ShowError(21);
			return null;
		}
		return container;
	}
	protected override bool PushEntries(Dictionary<String, SecureContainer> localContainers)
	{
		int fileID = 0;
		int mode = 1;
		int deviceID = 0;
		int result = bindings.CONAOpenFS(filePath, ref mode, ref fileID, ref deviceID);
		if (result != 0) {
			ErrorReporter2.ShowError(22);
			return false;
		}
		// A container that fails shows its own message, and the loop goes on with the rest before
		// QueryInfo.
		foreach (SecureContainer entry in localContainers.Values) {
			SaveContainer(fileID, entry);
		}
		result = bindings.CONACloseFS(fileID);
		if (result != 0) {
			ErrorReporter2.ShowError(23);
			return false;
		}
		return true;
	}
	private bool SaveContainer(int fileID, SecureContainer container)
	{
		MemoryStream stream = new MemoryStream();
		int length = 0;
		// SaveWalletToMemory may replace the stream through the ref argument.
		bool success = CDataManager.GetDataManager().SaveWalletToMemory(container, ref stream, out length);
		stream.Position = 0;
		if (!success) {
			ErrorReporter2.ShowError(24);
			return false;
		}
		// The marker is set before and after the entry is written. This status is accepted
		// alongside 0 here and for Search.
		int result = bindings.CONADeleteFile(fileID, GetMarkerName(container), currentDirectory);
		if (result != 0 && result != -2143289340) {
			ErrorReporter2.ShowError(25);
			return false;
		}
		result = bindings.CONARenameFile(fileID, GetEntryName(container), GetMarkerName(container), currentDirectory);
		if (result != 0 && result != -2143289340) {
			ErrorReporter2.ShowError(26);
			return false;
		}
		IntPtr attributesPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(NativeInterop.CONAPI_FILE_INFO)));
		NativeInterop.CONAPI_FILE_INFO attributes;
		attributes = default(NativeInterop.CONAPI_FILE_INFO);
		attributes.iFileSize = (int)stream.Length;
		attributes.pstrName = GetEntryName(container);
		Marshal.StructureToPtr(attributes, attributesPtr, false);
		IntPtr bufferPtr = Marshal.AllocHGlobal(attributes.iFileSize);
		Marshal.Copy(stream.GetBuffer(), 0, bufferPtr, attributes.iFileSize);
		result = bindings.CONAWriteFile(fileID, attributesPtr, bufferPtr, currentDirectory);
		if (result != 0) {
			ErrorReporter2.ShowError(27);
			return false;
		}
		result = bindings.CONADeleteFile(fileID, GetMarkerName(container), currentDirectory);
		if (result != 0 && result != -2143289340) {
			ErrorReporter2.ShowError(28);
			return false;
		}
		return true;
	}
	/// <summary>
	/// The entry name is the id string, a separator and containerSuffix. ReadEntries matches the
	/// same separator and suffix, so the two must change together.
	/// </summary>
	private String GetEntryName(SecureContainer container)
	{
		return container.RootGUID.ToString(StringResources.DecodeString(1878200918)) + StringResources.DecodeString(1878198009) + containerSuffix;
	}
	private String GetMarkerName(SecureContainer container)
	{
		return container.RootGUID.ToString(StringResources.DecodeString(1878200918)) + StringResources.DecodeString(1878218473);
	}
}
/// <summary>
/// Shows the title, text and description for a code with an OK button.
/// </summary>
static class ErrorReporter2
{
	static ErrorMessageTable messageTable = new ErrorMessageTable();
	public static void ShowError(int errorCode)
	{
		MessageBoxHelper.Show(messageTable.GetTitle(errorCode), messageTable.GetText(errorCode), messageTable.GetDescription(errorCode), MessageBoxButtons.OK);
	}
}
/// <summary>
/// Codes index both tables, 39 entries each. Codes outside 0..38 give empty strings.
/// </summary>
sealed class ErrorMessageTable
{
	static readonly int[] textIds = {
		1878218390, 1878218416, 1878218330, 1878218308, 1878218350,
		1878218248, 1878197635, 1878218290, 1878218204, 1878218182,
		1878218208, 1878218122, 1878218164, 1878218078, 1878218104,
		1878218082, 1878217996, 1878218038, 1878217936, 1878217936,
		1878217936, 1878217978, 1878217956, 1878217870, 1878217896,
		1878217810, 1878217852, 1878217830, 1878217728, 1878217770,
		1878217684, 1878217726, 1878217624, 1878217602, 1878217644,
		1878217558, 1878217584, 1878217498, 1878217476
	};
	static readonly int[] descriptionIds = {
		1878217518, 1878217069, 1878220659, 1878220348, 1878220348,
		1878219986, 1878219765, 1878219433, 1878219117, 1878222810,
		1878222444, 1878222003, 1878221517, 1878221067, 1878224894,
		1878224571, 1878224238, 1878223911, 1878223547, 1878223216,
		1878226911, 1878226533, 1878226100, 1878225633, 1878225110,
		1878228834, 1878228312, 1878227849, 1878227408, 1878227041,
		1878230705, 1878230215, 1878229926, 1878229536, 1878229536,
		1878229081, 1878232817, 1878232489, 1878232175
	};
	public ErrorMessageTable()
	{
	}
	public string GetTitle(int errorCode)
	{
		// Checked against textIds, so the title is empty exactly when the text is. Every valid
		// code shares one title.
		if (errorCode < 0 || errorCode >= textIds.Length) {
			return String.Empty;
		}
		return StringResources.DecodeString(1878218466);
	}
	public string GetText(int errorCode)
	{
		if (errorCode < 0 || errorCode >= textIds.Length) {
			return String.Empty;
		}
		return StringResources.DecodeString(textIds[errorCode]);
	}
	public string GetDescription(int errorCode)
	{
		if (errorCode < 0 || errorCode >= descriptionIds.Length) {
			return String.Empty;
		}
		return StringResources.DecodeString(descriptionIds[errorCode]);
	}
}
