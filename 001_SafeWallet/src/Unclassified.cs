/*
 * Declares shared contracts without behaviour: interfaces for text encoding, byte writing and
 * stream or entry access, several event-handler delegate signatures, and two enums of fixed
 * numeric codes. Nothing here runs; implementers and event sources supply all behaviour.
 */
using System;
using System.IO;
using System.Windows.Forms;

/// <summary>
/// A string-to-string pair; the interface alone does not require Decode to reverse Encode.
/// </summary>
public interface ITextCodec { string Encode(string text); string Decode(string text); }
public interface IDataWriter { void Write(byte[] buffer, int offset, int count); }
public interface IBinaryWriter { void Write(int value); void Write(byte[] buffer); void Write(byte[] buffer, int offset, int count); }
/// <summary>
/// Internal, so only this assembly can implement or call it; the meaning of the Int16 kind rests
/// with each implementation.
/// </summary>
internal interface IDataWriterFactory { IDataWriter CreateWriter(Int16 kind, byte[] buffer, int offset, int count); }

/// <summary>
/// Every member has an explicit value, so the numbers stay fixed despite the non-numeric
/// declaration order. The botCp members 257 to 267 sit strictly between botCpItemsStart 256 and
/// botCpItemsEnd 268, so kind &gt; botCpItemsStart &amp;&amp; kind &lt; botCpItemsEnd selects
/// exactly those eleven.
/// </summary>
public enum ItemKind { botCipherKey = 1, botEncryptedBlock = 2, botFolder = 3, botCard = 4, 
    								botFolderWebsiteLogins = 21, botCardWebsiteLogin = 22,
    								botFolderWebsiteIgnores = 27, botCardWebsiteIgnore = 28, 
    								botGuid = 6, botSalt = 7, 
                                    botModificationDate = 8, botModifiedSinceSync = 9, botPswdModifiedSinceLastSync = 10, 
                                    botLastActiveItemGuid = 16, 
                                    botAutoValidatePswd = 17, botPswdType = 18, botIncludeRecentlyUsedFolder = 19, 
                                    botCaption = 11, botIconIndex = 12, botChildObjects=13, botFoldingState = 14, botFavoriteCard = 15, 
                                    botLastUsedDate = 20, 
                                    botWebsiteDomain = 23, botWebsiteURL = 24, botWebsiteUsername = 25, 
                                    botWebsitePassword = 26, 
									botCpItemsStart = 256, 
									botCpString = 257, botCpNumeric = 258, botCpDate = 259, 
									botCpTime = 260, botCpDateTime = 261, botCpUpperCaseString = 262, 
									botCpPassword = 263, botCpWebAddress = 264, botCpEmail = 265, 
									botCpPhoneNumber = 266, botCpNote = 267, botCpItemsEnd=268 };

public delegate void ItemEventHandler(object sender, BaseErrorException e);
public delegate void FolderEventHandler(object sender, FatalErrorException e);
public delegate void FileEventHandler(object sender, ProgressEventArgs e);
public delegate void EntryEventHandler(object sender, BaseErrorException e);
/// <summary>
/// Unlike the other delegates here, it takes a TransferState and a text rather than a sender.
/// </summary>
public delegate void StringEventHandler(TransferState state, string text);

public interface IStreamSource { Stream GetStream(); }
public interface IStreamOpener { Stream OpenEntryStream(ArchiveEntry entry, string name); }

public delegate void MouseItemEventHandler(object sender, ExceptionEventArgs e);
public delegate void MouseItemActionHandler(object sender, ExceptionEventArgs e);

/// <summary>
/// Open comes with and without an existing stream, alongside Transform.
/// </summary>
public interface IStreamTransform { Stream Open(); Stream Transform(Stream stream); Stream Open(Stream stream); }

public delegate void MouseEventActionHandler(object sender, MouseEventArgs e);

public interface IStringValidator { bool IsValid(string text); }
/// <summary>
/// GetEntry and FindEntry each come with and without a bool create flag; the interface fixes only
/// the signatures.
/// </summary>
public interface IEntryStore { ArchiveEntry GetEntry(string name); ArchiveEntry GetEntry(string name, bool create); ArchiveEntry FindEntry(string name); ArchiveEntry FindEntry(string name, bool create); ITextCodec GetEncoder(); void SetEncoder(ITextCodec codec); }

/// <summary>
/// Explicit codes 0, 8, 9, 11 and 99 rather than a running count, so casting a stored number back
/// names one of these five only when it matches exactly.
/// </summary>
public enum CompressionMethod
{
    Stored = 0,
    Deflated = 8,
    Deflate64 = 9,
    BZip2 = 11,
    WinZipAES = 99,
}
