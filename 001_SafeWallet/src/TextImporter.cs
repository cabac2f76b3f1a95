/*
 * Imports a plain-text export, one quoted record per line, into a new wallet container and saves
 * it. ImportWallet reads the file line by line and hands each line to TryParseLine, which splits
 * it into a title, a group name, a caption and six values. FillCard then turns the title into a
 * set of labelled properties and an icon index for a new card. Cards go into folders named by the
 * group column; a folder is created on first use and reused by later lines. Lines that do not
 * parse are skipped, and an exception anywhere while reading discards the whole import.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;

internal sealed class TextImporter : ImporterBase
{
	public TextImporter(Form owner) : base(owner)
	{

	}

	/// <summary>
	/// The overrides down to IsImportPage return constant values and read no state.
	/// </summary>
	public override string WalletAppName()
	{
		return "XML";
	}

	public override string ExportInstructionsTitle()
	{
		return "Old XML";
	}

	public override string ExportInstructionsLable()
	{
		return "xml";
	}

	public override string ExportedFileFormatFilter()
	{
		return "Wallet files";
	}

	public override string ExportedFileDefaultExt()
	{
		return "Import from Wallet XML file";
	}

	public override bool IsImportPage()
	{
		return false;
	}

	/// <summary>
	/// Returns the new container on success and null if anything inside the try block throws, in
	/// which case nothing is saved. The container is built before the file is opened, so a failed
	/// import only drops an unsaved in-memory object.
	/// </summary>
	public override SecureContainer ImportWallet(string sFilePath, string password, string databaseName, string backupDirectory)
	{
		// The folders and cards created below all use this same EWalletType as the container.
		SecureContainer db = new SecureContainer(CDataManager.CURRENT_WALLET_FILE_VERSION, Guid.NewGuid(), DateTime.MinValue, false, null, password, Guid.Empty, SecureContainer.EWalletType.wtNormal, null, true, 0, true) { Caption = databaseName };

		try
		{
			//load file
			StreamReader sr = new StreamReader(sFilePath);

			// Reading once before the loop and again at the end of its body lets ReadLine's null
			// at end of file stop the loop; an empty file yields a container with no folders,
			// which is still sorted, saved and returned.
			string oneLine = sr.ReadLine();
			while (oneLine != null)
			{
				// Fresh locals for each line keep a line that fails to parse from carrying values
				// over from the previous line; the six-slot array matches the six values
				// TryParseLine copies in.
				string sTitle = null;
				string sGroup = null;
				string sEncryptedEntry = null;
				string[] oneDecryptedEntry = new string[6];

				// A false result skips the line silently, so malformed lines in the middle of a
				// file do not stop the import.
				if (TryParseLine(oneLine, ref sTitle, ref sGroup, ref sEncryptedEntry, ref oneDecryptedEntry))
				{
					Card entry = new Card(SecureContainer.EWalletType.wtNormal);
					// The third column becomes the card caption, while the first column only
					// selects the field layout in FillCard.
					entry.Caption = sEncryptedEntry;
					// FillCard both adds the properties and returns the icon index, so the card's
					// fields exist before the card is put into a folder.
					entry.IconIndex = FillCard(entry, sTitle, oneDecryptedEntry);

					// Looking the folder up in db by name lets lines with the same group column
					// share the folder the lookup returns; a new folder is added to db only when
					// the lookup finds none.
					Folder group = GetWalletFolderByName(db, sGroup);
					if (group == null)
					{
						group = new Folder(SecureContainer.EWalletType.wtNormal);
						group.Caption = sGroup;
						group.IconIndex = (int)SafeWallet.EObjectIconIndexes.oiiFOLDER_ICON_IDX;
						db.Add(group);
					}

					// The card is added after its folder is already in db, so each folder created
					// here holds at least the card that caused it.
					group.Add(entry);
				}

				// Advancing at the end of the body sends skipped lines and imported lines down the
				// same path to the next read.
				oneLine = sr.ReadLine();
			}

			sr.Close();
		}
		catch
		{
			// The bare catch turns any failure, such as a missing file or a read error, into a
			// null result for the caller.
			return null;
		}

		// Sorting runs once, after every line is in place, and the save happens only after a
		// complete read; the returned object is the one just saved.
		db.ChildObjects.Sort();
		CDataManager.GetDataManager().SaveWalletToFile(db);
		return db;
	}

	/// <summary>
	/// Accepts nine double-quoted columns joined by the exact text quote, space, comma, space,
	/// quote. For "Web" , "Home" , "Shop" , "a" , "b" , "c" , "d" , "e" , "f" the outer quotes are
	/// removed and the split yields nine parts: title Web, group Home, caption Shop, and a to f
	/// fill the array. The ref values are only written when true is returned.
	/// </summary>
	private bool TryParseLine(string line, ref string title, ref string group, ref string encryptedEntry, ref string[] oneDecryptedEntry)
	{
		// Lines shorter than 26 characters are rejected before any indexing, which also keeps
		// line[0] and the last index in range for an empty line.
		if (line.Length < 26)
			return false;
		//head and tail
		if (line[0] != '\"' || line[line.Length - 1] != '\"')
			return false;
		
        // Both outer quotes are stripped so the first and last columns come out without a dangling
        // quote after splitting on the inner separators.
        line = line.Remove(0, 1);
        line = line.Remove(line.Length - 1, 1);
		//body
		string[] body = line.Split(new string[] { "\" , \"" }, 9, StringSplitOptions.None);
		// The split is capped at nine parts, so extra separators stay inside the ninth column;
		// fewer than nine parts, as with a missing column, rejects the line.
		if (body.Length != 9)
			return false;
		title = body[0];
		group = body[1];
		encryptedEntry = body[2];
		// Columns four to nine, indexes 3 to 8, go to slots 0 to 5 of the caller's array, which
		// must hold at least six elements.
		Array.Copy(body, 3, oneDecryptedEntry, 0, 6);
		return true;
	}

	/// <summary>
	/// Chooses a six-field layout by an exact, case-sensitive match of the title. Each branch pairs
	/// slots 0 to 5 in order with a label and a field kind, stores slot 5 as a note in every case,
	/// and returns the icon index for the card.
	/// </summary>
	private int FillCard(Card entry, string title, string[] oneDecryptedEntry)
	{
		// Branches are tried in order and the first match returns, so each title maps to one
		// layout; an unmatched title reaches the generic layout at the end.
		if (title == "Internet")
		{
			AddField(entry, ItemKind.botCpString, StringResources.DecodeString(1878148905), oneDecryptedEntry[0]);
			AddField(entry, ItemKind.botCpPassword, StringResources.DecodeString(1878234172), oneDecryptedEntry[1]);
			AddField(entry, ItemKind.botCpString, StringResources.DecodeString(1878137845), oneDecryptedEntry[2]);
			AddField(entry, ItemKind.botCpString, StringResources.DecodeString(1878148825), oneDecryptedEntry[3]);
			AddField(entry, ItemKind.botCpString, StringResources.DecodeString(1878148808), oneDecryptedEntry[4]);
            AddField(entry, ItemKind.botCpNote, StringResources.DecodeString(1878199014), oneDecryptedEntry[5]);
			return 5;
		}

		if (title == "CreditCard")
		{
			AddField(entry, ItemKind.botCpString, StringResources.DecodeString(1878199069), oneDecryptedEntry[0]);
            AddField(entry, ItemKind.botCpString, StringResources.DecodeString(1878148825), oneDecryptedEntry[1]);
            AddField(entry, ItemKind.botCpString, StringResources.DecodeString(1878148808), oneDecryptedEntry[2]);
            AddField(entry, ItemKind.botCpString, StringResources.DecodeString(1878148840), oneDecryptedEntry[3]);
            AddField(entry, ItemKind.botCpString, StringResources.DecodeString(1878148763), oneDecryptedEntry[4]);
            AddField(entry, ItemKind.botCpNote, StringResources.DecodeString(1878199014), oneDecryptedEntry[5]);
            return 182;
		}

		if (title == "Disk")
		{
            AddField(entry, ItemKind.botCpString, StringResources.DecodeString(1878148746), oneDecryptedEntry[0]);
            AddField(entry, ItemKind.botCpPassword, StringResources.DecodeString(1878234172), oneDecryptedEntry[1]);
            AddField(entry, ItemKind.botCpString, StringResources.DecodeString(1878148825), oneDecryptedEntry[2]);
            AddField(entry, ItemKind.botCpString, StringResources.DecodeString(1878148808), oneDecryptedEntry[3]);
            AddField(entry, ItemKind.botCpString, StringResources.DecodeString(1878148840), oneDecryptedEntry[4]);
            AddField(entry, ItemKind.botCpNote, StringResources.DecodeString(1878199014), oneDecryptedEntry[5]);
            return 236;
		}

        if (title == "PreMemo")
        {
            AddField(entry, ItemKind.botCpPassword, StringResources.DecodeString(1878261722), oneDecryptedEntry[0]);
            AddField(entry, ItemKind.botCpString, StringResources.DecodeString(1878148825), oneDecryptedEntry[1]);
            AddField(entry, ItemKind.botCpString, StringResources.DecodeString(1878148808), oneDecryptedEntry[2]);
            AddField(entry, ItemKind.botCpString, StringResources.DecodeString(1878148840), oneDecryptedEntry[3]);
            AddField(entry, ItemKind.botCpString, StringResources.DecodeString(1878148763), oneDecryptedEntry[4]);
            AddField(entry, ItemKind.botCpNote, StringResources.DecodeString(1878199014), oneDecryptedEntry[5]);
            return 97;
        }

        if (title == "Email")
        {
            AddField(entry, ItemKind.botCpString, StringResources.DecodeString(1878148703), oneDecryptedEntry[0]);
            AddField(entry, ItemKind.botCpString, StringResources.DecodeString(1878148682), oneDecryptedEntry[1]);
            AddField(entry, ItemKind.botCpString, StringResources.DecodeString(1878137845), oneDecryptedEntry[2]);
            AddField(entry, ItemKind.botCpPassword, StringResources.DecodeString(1878234172), oneDecryptedEntry[3]);
            AddField(entry, ItemKind.botCpString, StringResources.DecodeString(1878148732), oneDecryptedEntry[4]);
            AddField(entry, ItemKind.botCpNote, StringResources.DecodeString(1878199014), oneDecryptedEntry[5]);
            return 16;
        }

        if (title == "Secure")
        {
            AddField(entry, ItemKind.botCpString, StringResources.DecodeString(1878211763), oneDecryptedEntry[0]);
            AddField(entry, ItemKind.botCpPassword, StringResources.DecodeString(1878199078), oneDecryptedEntry[1]);
            AddField(entry, ItemKind.botCpString, StringResources.DecodeString(1878148632), oneDecryptedEntry[2]);
            AddField(entry, ItemKind.botCpString, StringResources.DecodeString(1878148616), oneDecryptedEntry[3]);
            AddField(entry, ItemKind.botCpString, StringResources.DecodeString(1878148664), oneDecryptedEntry[4]);
            AddField(entry, ItemKind.botCpNote, StringResources.DecodeString(1878199014), oneDecryptedEntry[5]);
            return 82;
        }

        if (title == "Telephone")
        {
            AddField(entry, ItemKind.botCpPhoneNumber, StringResources.DecodeString(1878148563), oneDecryptedEntry[0]);
            AddField(entry, ItemKind.botCpString, StringResources.DecodeString(1878148825), oneDecryptedEntry[1]);
            AddField(entry, ItemKind.botCpString, StringResources.DecodeString(1878148808), oneDecryptedEntry[2]);
            AddField(entry, ItemKind.botCpString, StringResources.DecodeString(1878148840), oneDecryptedEntry[3]);
            AddField(entry, ItemKind.botCpString, StringResources.DecodeString(1878148763), oneDecryptedEntry[4]);
            AddField(entry, ItemKind.botCpNote, StringResources.DecodeString(1878199014), oneDecryptedEntry[5]);
            return 93;
        }

        if (title == "Traveler")
        {
            AddField(entry, ItemKind.botCpString, StringResources.DecodeString(1878148596), oneDecryptedEntry[0]);
            AddField(entry, ItemKind.botCpString, StringResources.DecodeString(1878137845), oneDecryptedEntry[1]);
            AddField(entry, ItemKind.botCpString, StringResources.DecodeString(1878199069), oneDecryptedEntry[2]);
            AddField(entry, ItemKind.botCpString, StringResources.DecodeString(1878148825), oneDecryptedEntry[3]);
            AddField(entry, ItemKind.botCpString, StringResources.DecodeString(1878148808), oneDecryptedEntry[4]);
            AddField(entry, ItemKind.botCpNote, StringResources.DecodeString(1878199014), oneDecryptedEntry[5]);
            return 210;
        }

        if (title == "Driver")
        {
            AddField(entry, ItemKind.botCpString, StringResources.DecodeString(1878148579), oneDecryptedEntry[0]);
            AddField(entry, ItemKind.botCpString, StringResources.DecodeString(1878148496), oneDecryptedEntry[1]);
            AddField(entry, ItemKind.botCpString, StringResources.DecodeString(1878148494), oneDecryptedEntry[2]);
            AddField(entry, ItemKind.botCpString, StringResources.DecodeString(1878199069), oneDecryptedEntry[3]);
            AddField(entry, ItemKind.botCpString, StringResources.DecodeString(1878148825), oneDecryptedEntry[4]);
            AddField(entry, ItemKind.botCpNote, StringResources.DecodeString(1878199014), oneDecryptedEntry[5]);
            return 238;
        }

        if (title == "Web")
        {
            AddField(entry, ItemKind.botCpString, StringResources.DecodeString(1878148527), oneDecryptedEntry[0]);
            AddField(entry, ItemKind.botCpString, StringResources.DecodeString(1878137845), oneDecryptedEntry[1]);
            AddField(entry, ItemKind.botCpString, StringResources.DecodeString(1878199069), oneDecryptedEntry[2]);
            AddField(entry, ItemKind.botCpString, StringResources.DecodeString(1878148825), oneDecryptedEntry[3]);
            AddField(entry, ItemKind.botCpString, StringResources.DecodeString(1878148808), oneDecryptedEntry[4]);
            AddField(entry, ItemKind.botCpNote, StringResources.DecodeString(1878199014), oneDecryptedEntry[5]);
            return 225;
        }

        // This layout repeats the Telephone one field for field; only the returned icon index
        // differs.
        if (title == "Phone")
        {
            AddField(entry, ItemKind.botCpPhoneNumber, StringResources.DecodeString(1878148563), oneDecryptedEntry[0]);
            AddField(entry, ItemKind.botCpString, StringResources.DecodeString(1878148825), oneDecryptedEntry[1]);
            AddField(entry, ItemKind.botCpString, StringResources.DecodeString(1878148808), oneDecryptedEntry[2]);
            AddField(entry, ItemKind.botCpString, StringResources.DecodeString(1878148840), oneDecryptedEntry[3]);
            AddField(entry, ItemKind.botCpString, StringResources.DecodeString(1878148763), oneDecryptedEntry[4]);
            AddField(entry, ItemKind.botCpNote, StringResources.DecodeString(1878199014), oneDecryptedEntry[5]);
            return 69;
        }

        if (title == "Library")
        {
            AddField(entry, ItemKind.botCpString, StringResources.DecodeString(1878148442), oneDecryptedEntry[0]);
            AddField(entry, ItemKind.botCpString, StringResources.DecodeString(1878137845), oneDecryptedEntry[1]);
            AddField(entry, ItemKind.botCpString, StringResources.DecodeString(1878148439), oneDecryptedEntry[2]);
            AddField(entry, ItemKind.botCpString, StringResources.DecodeString(1878148418), oneDecryptedEntry[3]);
            AddField(entry, ItemKind.botCpPhoneNumber, StringResources.DecodeString(1878148563), oneDecryptedEntry[4]);
            AddField(entry, ItemKind.botCpNote, StringResources.DecodeString(1878199014), oneDecryptedEntry[5]);
            return 52;
        }

        if (title == "Key")
        {
            AddField(entry, ItemKind.botCpString, StringResources.DecodeString(1878148455), oneDecryptedEntry[0]);
            AddField(entry, ItemKind.botCpString, StringResources.DecodeString(1878148375), oneDecryptedEntry[1]);
            AddField(entry, ItemKind.botCpString, StringResources.DecodeString(1878148355), oneDecryptedEntry[2]);
            AddField(entry, ItemKind.botCpString, StringResources.DecodeString(1878148415), oneDecryptedEntry[3]);
            AddField(entry, ItemKind.botCpPhoneNumber, StringResources.DecodeString(1878148825), oneDecryptedEntry[4]);
            AddField(entry, ItemKind.botCpNote, StringResources.DecodeString(1878199014), oneDecryptedEntry[5]);
            return 26;
        }

        if (title == "Birthday")
        {
            AddField(entry, ItemKind.botCpPassword, StringResources.DecodeString(1878148319), oneDecryptedEntry[0]);
            AddField(entry, ItemKind.botCpString, StringResources.DecodeString(1878199069), oneDecryptedEntry[1]);
            AddField(entry, ItemKind.botCpString, StringResources.DecodeString(1878148300), oneDecryptedEntry[2]);
            AddField(entry, ItemKind.botCpString, StringResources.DecodeString(1878148825), oneDecryptedEntry[3]);
            AddField(entry, ItemKind.botCpString, StringResources.DecodeString(1878148808), oneDecryptedEntry[4]);
            AddField(entry, ItemKind.botCpNote, StringResources.DecodeString(1878199014), oneDecryptedEntry[5]);
            return 95;
        }

        if (title == "Server")
        {
            AddField(entry, ItemKind.botCpString, StringResources.DecodeString(1878148334), oneDecryptedEntry[0]);
            AddField(entry, ItemKind.botCpString, StringResources.DecodeString(1878148254), oneDecryptedEntry[1]);
            AddField(entry, ItemKind.botCpString, StringResources.DecodeString(1878148825), oneDecryptedEntry[2]);
            AddField(entry, ItemKind.botCpString, StringResources.DecodeString(1878148808), oneDecryptedEntry[3]);
            AddField(entry, ItemKind.botCpString, StringResources.DecodeString(1878148840), oneDecryptedEntry[4]);
            AddField(entry, ItemKind.botCpNote, StringResources.DecodeString(1878199014), oneDecryptedEntry[5]);
            return 216;
        }

        // This layout repeats the Disk one field for field; only the returned icon index differs.
        if (title == "Site")
        {
            AddField(entry, ItemKind.botCpString, StringResources.DecodeString(1878148746), oneDecryptedEntry[0]);
            AddField(entry, ItemKind.botCpPassword, StringResources.DecodeString(1878234172), oneDecryptedEntry[1]);
            AddField(entry, ItemKind.botCpString, StringResources.DecodeString(1878148825), oneDecryptedEntry[2]);
            AddField(entry, ItemKind.botCpString, StringResources.DecodeString(1878148808), oneDecryptedEntry[3]);
            AddField(entry, ItemKind.botCpString, StringResources.DecodeString(1878148840), oneDecryptedEntry[4]);
            AddField(entry, ItemKind.botCpNote, StringResources.DecodeString(1878199014), oneDecryptedEntry[5]);
            return 69;
        }

        // "Email" and "E-Mail" are separate titles with different layouts and icons, since the
        // comparison does not normalise spelling.
        if (title == "E-Mail")
        {
            AddField(entry, ItemKind.botCpString, StringResources.DecodeString(1878211763), oneDecryptedEntry[0]);
            AddField(entry, ItemKind.botCpPassword, StringResources.DecodeString(1878199078), oneDecryptedEntry[1]);
            AddField(entry, ItemKind.botCpWebAddress, StringResources.DecodeString(1878211769), oneDecryptedEntry[2]);
            AddField(entry, ItemKind.botCpString, StringResources.DecodeString(1878148825), oneDecryptedEntry[3]);
            AddField(entry, ItemKind.botCpString, StringResources.DecodeString(1878148808), oneDecryptedEntry[4]);
            AddField(entry, ItemKind.botCpNote, StringResources.DecodeString(1878199014), oneDecryptedEntry[5]);
            return 91;
        }

        // Any other title, including an empty one, gets five plain string fields and a note, and
        // the card takes the default card icon from SafeWallet.EObjectIconIndexes instead of a
        // literal index.
        AddField(entry, ItemKind.botCpString, StringResources.DecodeString(1878148825), oneDecryptedEntry[0]);
        AddField(entry, ItemKind.botCpString, StringResources.DecodeString(1878148808), oneDecryptedEntry[1]);
        AddField(entry, ItemKind.botCpString, StringResources.DecodeString(1878148840), oneDecryptedEntry[2]);
        AddField(entry, ItemKind.botCpString, StringResources.DecodeString(1878148763), oneDecryptedEntry[3]);
        AddField(entry, ItemKind.botCpString, StringResources.DecodeString(1878148267), oneDecryptedEntry[4]);
        AddField(entry, ItemKind.botCpNote, StringResources.DecodeString(1878199014), oneDecryptedEntry[5]);
        return (int)SafeWallet.EObjectIconIndexes.oiiDEFAULT_CARD_ICON_IDX;
	}

	/// <summary>
	/// Adds one property to the card, skipping null or empty values so blank columns leave no empty
	/// field; the ItemKind is cast by its numeric value to the card's object type enum.
	/// </summary>
	private void AddField(Card entry, ItemKind type, string header, string value)
	{
		if (!String.IsNullOrEmpty(value))
			entry.AddProperty(header, value, (SafeWallet.CFileObject.EFileObjectType)type);
    }
}
