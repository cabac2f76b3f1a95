/*
 * Turns a text export from eWallet into a new CWallet created with the given password, and
 * supplies the instruction text, file filter and default extension for that import. ImportWallet
 * opens the file and hands each "Category: " line to LoadFolder, which builds a folder and hands
 * each "Card Name " line to LoadCard. LoadCard turns the remaining lines into card properties, a
 * multi-line note or an icon choice. The StreamReader and one line string passed by ref are the
 * only shared state: each loader returns with line already on the header that stopped it, so the
 * caller examines that line instead of reading again. Property lines are classified against a
 * fixed, ordered table of key prefixes, and the finished wallet is sorted and handed to the data
 * manager to be saved.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Windows.Forms;

using DevExpress.XtraEditors;

namespace SafeWallet.ImportExportWizards
{
    /// <summary>
    /// Holds no fields of its own, so all parsing state lives in the StreamReader and the line
    /// variable that the methods below pass to each other by reference.
    /// </summary>
    class ImportEWallet : ImportWalletInterface
    {
        /// <summary>
        /// The parent form is only forwarded to the base constructor; nothing in this class reads
        /// it.
        /// </summary>
        public ImportEWallet(DevExpress.XtraEditors.XtraForm lParentForm) : base(lParentForm) { }

        public override string WalletAppName() { return "eWallet"; }

        public override string ExportInstructionsTitle() { return "Step 1. Export your eWallet wallet to a TXT file"; }

        /// <summary>
        /// The text asks the user to export first and to remember the path, because ImportWallet
        /// later opens that path as srcFileName and reads it as plain text lines.
        /// </summary>
        public override string ExportInstructionsLable()
        {
            return "Open your wallet using eWallet and navigate to: \"File -> Export...\". This will open a file selection dialog " +
                "to choose your exported wallet destination file. Export your wallet to a specific file and remember the path of the " +
                "exported file as it will be used in the next step of the wizard." + "\n\n" + "Press the Next button to proceed.";
        }

        /// <summary>
        /// The value uses the Windows Forms file dialog format: a description, a vertical bar, then
        /// the pattern, so the dialog lists only .txt files by default.
        /// </summary>
        public override string ExportedFileFormatFilter() { return "eWallet Exported Wallet (*.txt)|*.txt"; }

        public override string ExportedFileDefaultExt() { return ".txt"; }

        /// <summary>
        /// Creates the wallet at outFileName, fills it from srcFileName, sorts the top-level
        /// folders and saves the wallet through the data manager. If anything throws while the file
        /// is read or parsed, it returns null and SaveWalletToFile is not called.
        /// </summary>
        public override CWallet ImportWallet(string srcFileName, string outFileName, string Password, string WalletName)
        {
            // A new Guid is produced by Guid.NewGuid on every call, so two imports of the same
            // export file do not share this identifier.
            CWallet wallet = new CWallet(outFileName, CDataManager.CURRENT_WALLET_FILE_VERSION, Guid.NewGuid(), DateTime.MinValue,
                false, null, Password, Guid.Empty, CWallet.EWalletType.wtNormal, null);

            //give wallet proper Name
            wallet.Caption = WalletName;

            // Receives the text after a matched key. GetKeyValue leaves it untouched when there is
            // no match, so its content is only meaningful right after a true result.
            string strValue = "";

            try
            {
                // This StreamReader constructor also detects a byte order mark, so an export that
                // starts with a UTF-8 or UTF-16 BOM is decoded by that; only files without one
                // fall back to Encoding.Default.
                System.IO.StreamReader file = new System.IO.StreamReader(srcFileName, Encoding.Default);
                // Priming read. Inside the loop a new line is read only when the current one is
                // not a category header, because LoadFolder consumes lines itself and returns with
                // line already positioned.
                string line = file.ReadLine();
                // Lines before the first "Category: " header, including any "Card Name " lines
                // there, are skipped, since only a category header leads to LoadFolder.
                while (line != null)
                {
                    // Check if we have a "Category: " key
                    if (GetKeyValue(line, "Category: ", ref strValue))
                    { 
                        // LoadFolder advances line by reference. When it returns, line is either
                        // the next "Category: " header, which the next pass turns into another
                        // folder without a read, or null, which ends the loop. Example: two
                        // headers "Category: Bank Accounts" and "Category: Web" add two folders in
                        // file order; the sort below reorders them.
                        wallet.Add(LoadFolder(ref line, file, strValue));
                    }
                    else
                        line = file.ReadLine();
                }

                // Reached only after the last line has been read, so the reader is closed before
                // the wallet is sorted and saved.
                file.Close();
            }

            catch 
            {
                // The partly built wallet is dropped here; callers must treat null as a failed
                // import.
                return null;
            }

            // Sort the folders 

            wallet.ChildObjects.Sort();

            //Call to save file
            CDataManager.GetDataManager().SaveWalletToFile(wallet);
            // The same object that was just saved is returned, with its folders already in sorted
            // order.
            return wallet;
        }

        /// <summary>
        /// Expects line to hold this folder's header, which the caller has already matched. It
        /// reads past that header and returns with line on the next "Category: " header or null at
        /// end of file, which is exactly what ImportWallet's loop relies on.
        /// </summary>
        private CFolder LoadFolder(ref string line, StreamReader file, string FolderName)
        {
            CFolder folder = new CFolder(CWallet.EWalletType.wtNormal);
            // FolderName is the header text after "Category: ", e.g. "Bank Accounts" from
            // "Category: Bank Accounts", kept untrimmed.
            folder.Caption = FolderName;
            // Each folder created here gets the same folder icon, whatever its name.
            folder.IconIndex = (int)EObjectIconIndexes.oiiFOLDER_ICON_IDX;

            string strValue = "";
            // Moves past the header, so the loop starts on the first line that belongs to this
            // folder.
            line = file.ReadLine();
            while (line != null)
            {
                // The header is left in line rather than consumed, so ImportWallet builds the next
                // folder from it without another read.
                if (GetKeyValue(line, "Category: ", ref strValue)) // Note: this indicates end of the folder
                    return folder;


                //Look for the start of a card.
                if (GetKeyValue(line, "Card Name ", ref strValue))
                {
                    // This is the card name so create a new card
                    CCard card = LoadCard(ref line, file, strValue);
                    // LoadCard has already moved line to the line that ended the card, or to null,
                    // so the loop re-examines it without reading. Reading here would skip the next
                    // card or category header.
                    folder.Add(card);
                }
                else
                {
                    // Lines that are neither a category nor a card header, such as blank lines
                    // between cards, are skipped.
                    line = file.ReadLine();
                }
            }

            // Sort the cards in this folder
            folder.ChildObjects.Sort();
            // Reached when the file ends inside this folder; line is null, and ImportWallet's loop
            // stops on it.
            return folder;
        }


        /// <summary>
        /// Called with line on this card's "Card Name " header. It reads until the next "Category:
        /// " or "Card Name " line or end of file, and leaves line on that stopping line for
        /// LoadFolder. Example: "Card Type Email Account", "User Name user1", "Card Notes first",
        /// "second", then "Card Name Bank" gives one card with icon 47, a "User Name" property, and
        /// a note "first" CR LF "second".
        /// </summary>
        private CCard LoadCard(ref string line, StreamReader file, string CardName)
        {
            // At this point we already have the Card Name

            CCard card = new CCard(CWallet.EWalletType.wtNormal);
            // CardName is the text after "Card Name ", e.g. "Bank" from "Card Name Bank".
            card.Caption = CardName;
            // A "Card Notes " line with nothing after the key fails GetKeyValue, which needs text
            // past the key, so it does not start a note. It falls through to GetCardProperty and
            // is stored as an "Other" property holding "Card Notes ".
            string strValue = "";
            // Empty means no note has started. Once it is non-empty, every later line up to the
            // next header is appended with CR LF instead of being parsed, including blank lines
            // and lines that begin with a known key such as "Card Type ".
            string CardNote = "";

            // Now start reading the file until the next Card or Folder or End of File
            while (true)
            {
                // Each pass reads before testing, because line still holds this card's own header
                // when the method is entered.
                line = file.ReadLine();
                // Check if we have a "Category: " key - folder - or a new Card or the end of the file
                // then exit the function
                if (line == null || GetKeyValue(line, "Category: ", ref strValue) || GetKeyValue(line, "Card Name ", ref strValue))
                {
                    // We need to add the Note before returning so do that first
                    if (!string.IsNullOrEmpty(CardNote))
                    {
                        //Add the card note as Card Proerty - Note type
                        CCardProperty note = CCardPropertyFactory.GetProperty(CFileObject.EFileObjectType.botCpNote);
                        // All collected note lines become this one property captioned "Note", with
                        // the first line's text after "Card Notes " at its start.
                        note.Caption = "Note";
                        note.Value = CardNote;
                        // Added after every other property of the card, because the note is only
                        // complete once a header or end of file is seen.
                        card.AddProperty(note);
                    }
                    // line is left on the header, or null at the end of the file, so LoadFolder can
                    // act on it.
                    return card;
                }

                // Look for Card Properties

                //Note, Notes and Instructions, Details 1- 10

                // Check for Card Note
                if (GetKeyValue(line, "Card Notes ", ref strValue)) // done
                    CardNote = strValue;
                //These Key values can have multiple lines so just append the lines.
                else if (!string.IsNullOrEmpty(CardNote))
                    CardNote = CardNote + "\r\n" + line;

                else if (GetKeyValue(line, "Card Type ", ref strValue)) // done 
                    card.IconIndex = GetSuggestedCardIcon(strValue, card.IconIndex);

                else if (!string.IsNullOrEmpty(line))
                {
                    // Any other non-empty line becomes a property. When no known key starts the
                    // line, GetCardProperty keeps the whole line under the caption "Other", so no
                    // text is dropped. Example: "PIN2 4321" gives caption "PIN2", the password
                    // type and value "4321".
                    card.AddProperty(GetCardProperty(line));
                }
            }
        }
   


        /// <summary>
        /// Maps an exported card type name to an icon index by exact, case-sensitive comparison
        /// under the current culture. LoadCard passes the card's current icon as defaultCardIcon,
        /// so an unknown type leaves the icon unchanged. Example: "Credit Card" gives 9, while
        /// "credit card" or "Credit Card " with a trailing space gives the default.
        /// </summary>
        private int GetSuggestedCardIcon(string strCardType, int defaultCardIcon)
        {

            // The names are tested in order and the first equal one returns. Some different types
            // share an index, e.g. "Password" and "Combination Lock" both give 74.
            if (string.Compare(strCardType, "Bank Account") == 0) return 4;
            if (string.Compare(strCardType, "Calling Card") == 0) return 166;
            if (string.Compare(strCardType, "Car Info") == 0) return 146;
            if (string.Compare(strCardType, "Cellular Phone") == 0) return 34;
            if (string.Compare(strCardType, "Clothes Sizes") == 0) return 186;
            if (string.Compare(strCardType, "Combination Lock") == 0) return 74;
            if (string.Compare(strCardType, "Contact") == 0) return 132;
            if (string.Compare(strCardType, "Contact Lens Prescription") == 0) return 73;
            if (string.Compare(strCardType, "Credit Card") == 0) return 9;
            if (string.Compare(strCardType, "Driver's License") == 0) return 155;
            if (string.Compare(strCardType, "Email Account") == 0) return 47;
            if (string.Compare(strCardType, "Emergency Numbers") == 0) return 88;
            if (string.Compare(strCardType, "General Purpose") == 0) return 46;
            if (string.Compare(strCardType, "Health Numbers") == 0) return 166;
            if (string.Compare(strCardType, "ID Card") == 0) return 155;
            if (string.Compare(strCardType, "Insurance Policy") == 0) return 168;
            if (string.Compare(strCardType, "Internet Settings") == 0) return 65;
            if (string.Compare(strCardType, "Lens Prescription") == 0) return 73;
            if (string.Compare(strCardType, "Library Card") == 0) return 173;
            if (string.Compare(strCardType, "Membership Info") == 0) return 59;
            if (string.Compare(strCardType, "Note Card") == 0) return 121;
            if (string.Compare(strCardType, "Passport Info") == 0) return 171;
            if (string.Compare(strCardType, "Password") == 0) return 74;
            if (string.Compare(strCardType, "Picture Card") == 0) return 72;
            if (string.Compare(strCardType, "Prescription") == 0) return 42;
            if (string.Compare(strCardType, "Serial Number") == 0) return 95;
            if (string.Compare(strCardType, "Social Security Number") == 0) return 168;
            if (string.Compare(strCardType, "Software Serial Number") == 0) return 104;
            if (string.Compare(strCardType, "Voice Mail Info") == 0) return 49;
            if (string.Compare(strCardType, "Voter Card") == 0) return 59;
            if (string.Compare(strCardType, "Web Site") == 0) return 56;
            // Reached for any name not listed above, including an empty string.
            return defaultCardIcon;
        }

        // This specific function to see if a Key is in the line and extract its value
        private bool GetKeyValue(string Line, string Key, ref string Value)
        {

            // Example: 
            // Line: "Category: Bank Accounts"   Key: "Category: "  Value: "Bank Accounts"  

            //if the key lenght is less than the line and at pos 0 we have this value
            if (Line.Length > Key.Length && string.Compare(Line, 0, Key, 0, Key.Length) == 0)
            {
                // The value is everything after the key, untrimmed. Line must exceed the key in
                // length, so a line equal to its key, such as "Category: " with no name, is no
                // match. Line must not be null; each caller checks for end of file first.
                Value = Line.Remove(0, Key.Length);
                // Value is written only on this path, so on a false result the caller's variable
                // keeps whatever it held before.
                return true;
            }
            else
                return false;
        }

        // This specific function to get a property and property value from a given Key - Value pair
        private CCardProperty GetCardProperty(string line)
        {
            // We need to know what card property this is. One of:
                 
            /*
             * Phone Number
             * PIN
             * Sort Code
             * SWIFT Code
             * ABA/Routing #
             * URL
             * User Name
             * Password
             * Provider
             * Access Number
             * Card Number
             * Telephone
             * Store
             * Cost
             * Card Provider
             * Credit Card Type
             * Start Date
             * 3-digit CVC#
             * Expiration Date
             * Outgoing SMTP Server
             * Incoming Pop Server
             * Access Phone Number
             * Support URL
             * Support Phone Number
             * Fire
             * Ambulance
             * Police
             * Doctor
             * Poison
             */

            CFileObject.EFileObjectType enumPropertyType = CFileObject.EFileObjectType.botCpString;
            // These defaults stand when no key matches: the caption "Other" and the whole
            // unchanged line as value, with the string type set above.
            string strPropertyName = "Other";
            string strPropertyValue = line;

            // Name and value are overwritten only when a key matches. Otherwise the defaults
            // survive, and the type passed in comes back unchanged.
            enumPropertyType = GetCardPropertyDetails(line, ref strPropertyName, ref strPropertyValue, enumPropertyType);

            // The type chosen from the key table decides which property object the factory
            // supplies; Caption and Value are then set on it.
            CCardProperty property = CCardPropertyFactory.GetProperty(enumPropertyType);
            property.Caption = strPropertyName;
            // The value is the raw text after the key, with any trailing spaces kept.
            property.Value = strPropertyValue;

            // Example: "User Name user1" gives caption "User Name" and value "user1"; "Fav blue"
            // matches no key and gives caption "Other" and value "Fav blue".
            return property;

        }




        /// <summary>
        /// Scans the key table in index order and returns on the first key that starts the line, so
        /// a line that matches no key costs all 230 prefix comparisons. propValue is written only
        /// by a successful GetKeyValue, so the caller's default value survives a miss.
        /// </summary>
        CFileObject.EFileObjectType GetCardPropertyDetails(string line, ref string propName, ref string propValue,
            CFileObject.EFileObjectType defualtType)
        {
            // 229 is the highest index that EnumKnownFieldNames handles. A key added with a higher
            // index is never tried unless this bound is raised to match.
            for (int i = 0; i <= 229; i++)
            {
                // Reset on each pass. If an index in the loop range had no case, FieldName would
                // stay "", and GetKeyValue with an empty key matches any non-empty line, so the
                // line would be captured under an empty caption. Every index from 0 to 229
                // therefore needs a case.
                string FieldName = "";
                CFileObject.EFileObjectType Type = EnumKnownFieldNames(i, ref FieldName);

                // Check for matching Key in this line
                if (GetKeyValue(line, FieldName, ref propValue))
                {
                    // Note: trim the field name from the end, thois removes the space character also.
                    propName = FieldName.Trim();
                    // Later entries are not tested once a key matches, so the first matching index
                    // decides the caption, the type and where the value begins.
                    return Type;
                }
            }

            // Else return the Default value
            return defualtType;
        }

        /// <summary>
        /// This is the table of known field keys, indexed 0 to 229. It returns the key through
        /// FieldName and the property type for the value under it. Each key ends with the space
        /// that separates it from its value in the export; that space keeps "PIN " from matching a
        /// "PIN2 ..." line. The card-type group headings below are only grouping, because any key
        /// can match on any card. The keys are tried in index order, so a key that begins another
        /// key has the higher index ("Telephone " comes after "Telephone 1 "), whatever its place
        /// in the switch.
        /// </summary>
        CFileObject.EFileObjectType EnumKnownFieldNames(int index, ref string FieldName)
        {
            // Each index from 0 to 229 has exactly one case label here. The labels are grouped by
            // card type rather than sorted, so a key's place in the scan is its number, not its
            // position in this switch.
            switch (index)
            {
                //////////////////////////////////////////////////////////
                // Bank Account - specific
                    case 0:
                    // Index 0, the first key tested for every property line.
                    FieldName = "Bank Name ";
                    return CFileObject.EFileObjectType.botCpString;
                case 63:
                    // Index 63 places this key after "Telephone 1 " (61), "Telephone 2 " (62) and
                    // "Telephone 3 " (1). At a lower index, "Telephone 1 0000" would match here
                    // and give caption "Telephone" with value "1 0000".
                    FieldName = "Telephone ";
                    return CFileObject.EFileObjectType.botCpPhoneNumber;
                case 2:
                    FieldName = "Account Type ";
                    return CFileObject.EFileObjectType.botCpString;
                case 3:
                    FieldName = "PIN ";
                    // Values under this key get the password property type rather than plain text.
                    return CFileObject.EFileObjectType.botCpPassword;
                case 4:
                    FieldName = "Other Information ";
                    return CFileObject.EFileObjectType.botCpString;
                case 5:
                    FieldName = "Sort Code ";
                    return CFileObject.EFileObjectType.botCpString;
                case 6:
                    FieldName = "SWIFT Code ";
                    return CFileObject.EFileObjectType.botCpString;
                case 7:
                    FieldName = "ABA/Routing # ";
                    return CFileObject.EFileObjectType.botCpString;
                //////////////////////////////////////////////////////////
                // Calling Card - specific
                case 8:
                    // A second PIN keeps its own caption "PIN2" and also gets the password type.
                    FieldName = "PIN2 ";
                    return CFileObject.EFileObjectType.botCpPassword;
                case 9:
                    FieldName = "URL ";
                    // Values under "URL " get the web address property type.
                    return CFileObject.EFileObjectType.botCpWebAddress;
                case 10:
                    FieldName = "User Name ";
                    return CFileObject.EFileObjectType.botCpString;
                case 11:
                    FieldName = "Password ";
                    return CFileObject.EFileObjectType.botCpPassword;

                // All - general details
                case 12:
                    // The trailing space keeps this key from matching "Details 10 ..." lines,
                    // where the character after "Details 1" is '0', not a space. Those lines reach
                    // index 21.
                    FieldName = "Details 1 ";
                    return CFileObject.EFileObjectType.botCpString;
                case 13:
                    FieldName = "Details 2 ";
                    return CFileObject.EFileObjectType.botCpString;
                case 14:
                    FieldName = "Details 3 ";
                    return CFileObject.EFileObjectType.botCpString;
                case 15:
                    FieldName = "Details 4 ";
                    return CFileObject.EFileObjectType.botCpString;
                case 16:
                    FieldName = "Details 5 ";
                    return CFileObject.EFileObjectType.botCpString;
                case 17:
                    FieldName = "Details 6 ";
                    return CFileObject.EFileObjectType.botCpString;
                case 18:
                    FieldName = "Details 7 ";
                    return CFileObject.EFileObjectType.botCpString;
                case 19:
                    FieldName = "Details 8 ";
                    return CFileObject.EFileObjectType.botCpString;
                case 20:
                    FieldName = "Details 9 ";
                    return CFileObject.EFileObjectType.botCpString;
                case 21:
                    FieldName = "Details 10 ";
                    return CFileObject.EFileObjectType.botCpString;

                //////////////////////////////////////////////////////////
                // Calling Card - specific
                case 22:
                    FieldName = "Provider ";
                    return CFileObject.EFileObjectType.botCpString;
                case 23:
                    FieldName = "Access Number ";
                    return CFileObject.EFileObjectType.botCpString;
                case 24:
                    // Lines with this key get the plain string type; "Card Name " lines never
                    // reach this table, because LoadCard handles them first.
                    FieldName = "Card Number ";
                    return CFileObject.EFileObjectType.botCpString;

                // All -
                case 25:
                    FieldName = "Notes and Instructions ";
                    return CFileObject.EFileObjectType.botCpString;
                case 26:
                    // Values under "Phone Number " get the phone number property type.
                    FieldName = "Phone Number ";
                    return CFileObject.EFileObjectType.botCpPhoneNumber;

                //////////////////////////////////////////////////////////
                // Car Info - specific
                case 27:
                    FieldName = "Year ";
                    // Values under "Year " get the numeric property type; every other Car Info key
                    // here is plain text.
                    return CFileObject.EFileObjectType.botCpNumeric;
                case 28:
                    FieldName = "Make ";
                    return CFileObject.EFileObjectType.botCpString;
                case 199:
                    // Index 199 puts "Model " after "Model Number " (index 29). Otherwise "Model
                    // Number X1" would give caption "Model" and value "Number X1" instead of
                    // caption "Model Number" and value "X1".
                    FieldName = "Model ";
                    return CFileObject.EFileObjectType.botCpString;
                case 30:
                    FieldName = "License Number ";
                    return CFileObject.EFileObjectType.botCpString;
                case 31:
                    FieldName = "Expires on ";
                    return CFileObject.EFileObjectType.botCpString;
                case 32:
                    FieldName = "Vehicle Number ";
                    return CFileObject.EFileObjectType.botCpString;
                case 33:
                    FieldName = "Cylinders ";
                    return CFileObject.EFileObjectType.botCpString;
                case 34:
                    FieldName = "Insurance Company ";
                    return CFileObject.EFileObjectType.botCpString;
                case 35:
                    FieldName = "Policy Number ";
                    return CFileObject.EFileObjectType.botCpString;
                case 36:
                    FieldName = "Insurance Telephone ";
                    // This key does not begin with "Telephone ", so its position relative to the
                    // Telephone keys does not matter; it gets the phone number type.
                    return CFileObject.EFileObjectType.botCpPhoneNumber;
                case 37:
                    FieldName = "Inspection Expires on ";
                    return CFileObject.EFileObjectType.botCpString;
                case 38:
                    FieldName = "Manufacturer ";
                    return CFileObject.EFileObjectType.botCpString;
                case 39:
                    FieldName = "Security Code ";
                    // Values under "Security Code " are typed as passwords.
                    return CFileObject.EFileObjectType.botCpPassword;
                case 40:
                    FieldName = "Help Phone Number ";
                    return CFileObject.EFileObjectType.botCpPhoneNumber;
                case 41:
                    FieldName = "SIM ";
                    return CFileObject.EFileObjectType.botCpString;
                case 42:
                    FieldName = "IMEI/ESN ";
                    return CFileObject.EFileObjectType.botCpString;

                case 43:
                    FieldName = "Carrier ";
                    return CFileObject.EFileObjectType.botCpString;

                //////////////////////////////////////////////////
                // Clothes Sizes - specific


                case 44:
                    FieldName = "Site Password ";
                    // Values under "Site Password " are typed as passwords; "Site Name " at 229
                    // does not conflict, because the two keys differ at the sixth character.
                    return CFileObject.EFileObjectType.botCpPassword;
                case 45:
                    FieldName = "Sizes For ";
                    return CFileObject.EFileObjectType.botCpString;
                case 46:
                    FieldName = "Suit ";
                    return CFileObject.EFileObjectType.botCpString;
                case 47:
                    FieldName = "Waist ";
                    return CFileObject.EFileObjectType.botCpString;
                case 48:
                    FieldName = "Inseam ";
                    return CFileObject.EFileObjectType.botCpString;
                case 49:
                    FieldName = "Shoe ";
                    return CFileObject.EFileObjectType.botCpString;
                case 50:
                    FieldName = "Pants ";
                    return CFileObject.EFileObjectType.botCpString;
                case 51:
                    FieldName = "Skirt ";
                    return CFileObject.EFileObjectType.botCpString;
                case 52:
                    FieldName = "Shirt ";
                    return CFileObject.EFileObjectType.botCpString;
                case 53:
                    FieldName = "Neck ";
                    return CFileObject.EFileObjectType.botCpString;
                case 54:
                    FieldName = "Glove ";
                    return CFileObject.EFileObjectType.botCpString;
                case 94:
                    // Index 94 is tested after "Other Information " (4) and "Other Info " (55),
                    // both of which begin with "Other". A matched "Other blue" gives caption
                    // "Other" and value "blue", while an unmatched line keeps its whole text under
                    // the same caption.
                    FieldName = "Other ";
                    return CFileObject.EFileObjectType.botCpString;

                //////////////////////////////////////////////////
                // Combination Lock - specific
                case 56:
                    FieldName = "Lock ";
                    return CFileObject.EFileObjectType.botCpString;
                case 57:
                    FieldName = "Location ";
                    return CFileObject.EFileObjectType.botCpString;
                case 58:
                    FieldName = "Combination ";
                    // Values under "Combination " are typed as passwords.
                    return CFileObject.EFileObjectType.botCpPassword;

                case 159:
                    // Index 159 comes after "Name Server " (59) and "Name on Card " (87), which
                    // begin with "Name ". "Name/Label " is unaffected, because '/' rather than a
                    // space follows "Name".
                    FieldName = "Name ";
                    return CFileObject.EFileObjectType.botCpString;
                case 60:
                    FieldName = "Company ";
                    return CFileObject.EFileObjectType.botCpString;
                case 61:
                    FieldName = "Telephone 1 ";
                    return CFileObject.EFileObjectType.botCpPhoneNumber;
                case 62:
                    FieldName = "Telephone 2 ";
                    return CFileObject.EFileObjectType.botCpPhoneNumber;
                case 1:
                    // Index 1 is tested long before the bare "Telephone " at 63, so "Telephone 3
                    // ..." lines keep their own caption.
                    FieldName = "Telephone 3 ";
                    return CFileObject.EFileObjectType.botCpPhoneNumber;
                case 64:
                    FieldName = "Email ";
                    // Values under "Email " get the email property type.
                    return CFileObject.EFileObjectType.botCpEmail;
                case 65:
                    FieldName = "Web Site ";
                    // Values under "Web Site " get the web address type; the same text as a card
                    // type is handled separately by GetSuggestedCardIcon.
                    return CFileObject.EFileObjectType.botCpWebAddress;

                ////////////////////////////////////////////////
                // Contact Lens Prescription - specific


                case 66:
                    FieldName = "Right (O.D.) Power ";
                    return CFileObject.EFileObjectType.botCpString;
                case 67:
                    FieldName = "Right Base Curve ";
                    return CFileObject.EFileObjectType.botCpString;
                case 68:
                    FieldName = "Right Diameter ";
                    return CFileObject.EFileObjectType.botCpString;
                case 69:
                    FieldName = "Left (O.S.) Power ";
                    return CFileObject.EFileObjectType.botCpString;
                case 70:
                    FieldName = "Left Base Curve ";
                    return CFileObject.EFileObjectType.botCpString;
                case 71:
                    FieldName = "Left Diameter ";
                    return CFileObject.EFileObjectType.botCpString;
                case 72:
                    FieldName = "Doctor's Name ";
                    return CFileObject.EFileObjectType.botCpString;
                case 73:
                    FieldName = "Doctor's Phone # ";
                    return CFileObject.EFileObjectType.botCpPhoneNumber;
                case 74:
                    FieldName = "Lens Type ";
                    return CFileObject.EFileObjectType.botCpString;
                case 75:
                    FieldName = "Store ";
                    return CFileObject.EFileObjectType.botCpString;
                case 76:
                    FieldName = "Cost ";
                    return CFileObject.EFileObjectType.botCpString;
                case 77:
                    FieldName = "Right Add ";
                    return CFileObject.EFileObjectType.botCpString;
                case 78:
                    // Index 78 comes after "Right Base Curve " (67). Otherwise "Right Base Curve
                    // 8.6" would give caption "Right Base" and value "Curve 8.6".
                    FieldName = "Right Base ";
                    return CFileObject.EFileObjectType.botCpString;
                case 79:
                    FieldName = "Right Prism ";
                    return CFileObject.EFileObjectType.botCpString;
                case 80:
                    FieldName = "Left Add ";
                    return CFileObject.EFileObjectType.botCpString;
                case 81:
                    // Index 81 comes after "Left Base Curve " (70) for the same reason as "Right
                    // Base ".
                    FieldName = "Left Base ";
                    return CFileObject.EFileObjectType.botCpString;
                case 82:
                    FieldName = "Left Prism ";
                    return CFileObject.EFileObjectType.botCpString;


                ////////////////////////////////////////////////
                // Credit Card - specific
                case 83:
                    FieldName = "Card Provider ";
                    return CFileObject.EFileObjectType.botCpString;
                case 84:
                    FieldName = "Credit Card Type ";
                    return CFileObject.EFileObjectType.botCpString;
                case 85:
                    FieldName = "Card Number ";
                    return CFileObject.EFileObjectType.botCpString;
                case 86:
                    FieldName = "Exipiration Date ";
                    return CFileObject.EFileObjectType.botCpString;
                case 87:
                    FieldName = "Name on Card ";
                    return CFileObject.EFileObjectType.botCpString;
                case 88:
                    FieldName = "Start Date ";
                    return CFileObject.EFileObjectType.botCpString;
                case 89:
                    FieldName = "3-digit CVC# ";
                    return CFileObject.EFileObjectType.botCpString;


                ////////////////////////////////////////////////
                // Drivers License - specific

                case 90:
                    FieldName = "Driver's License Number ";
                    return CFileObject.EFileObjectType.botCpString;
                case 91:
                    FieldName = "City/Location ";
                    return CFileObject.EFileObjectType.botCpString;
                case 92:
                    FieldName = "Date Issued ";
                    return CFileObject.EFileObjectType.botCpString;
                case 93:
                    // Tested at 93, before "Expiration " at 192, so "Expiration Date 01/30" keeps
                    // the caption "Expiration Date" and the value "01/30".
                    FieldName = "Expiration Date ";
                    return CFileObject.EFileObjectType.botCpString;
                case 55:
                    // Index 55 does not begin "Other Information " lines, because the space after
                    // "Info" differs from the 'r' there, so either key order is safe.
                    FieldName = "Other Info ";
                    return CFileObject.EFileObjectType.botCpString;
                case 95:
                    FieldName = "State/Province ";
                    return CFileObject.EFileObjectType.botCpString;
                case 96:
                    FieldName = "Class ";
                    return CFileObject.EFileObjectType.botCpString;

                ////////////////////////////////////////////////
                // Email Account - specific
                case 97:
                    FieldName = "System ";
                    return CFileObject.EFileObjectType.botCpString;
                case 98:
                    FieldName = "Outgoing SMTP Server ";
                    return CFileObject.EFileObjectType.botCpString;
                case 99:
                    FieldName = "Incoming Pop Server ";
                    return CFileObject.EFileObjectType.botCpString;

                ////////////////////////////////////////////////
                // Emergency Numbers - specific
                case 100:
                    FieldName = "Access Phone Number ";
                    // Values under "Access Phone Number " get the phone number type; they do not
                    // begin with "Phone Number ", so the key at 26 cannot take them.
                    return CFileObject.EFileObjectType.botCpPhoneNumber;
                case 101:
                    FieldName = "Support URL ";
                    return CFileObject.EFileObjectType.botCpWebAddress;
                case 102:
                    FieldName = "Support Phone Number ";
                    return CFileObject.EFileObjectType.botCpPhoneNumber;
                case 103:
                    FieldName = "Title ";
                    return CFileObject.EFileObjectType.botCpString;
                case 104:
                    FieldName = "Fire ";
                    return CFileObject.EFileObjectType.botCpString;
                case 105:
                    FieldName = "Ambulance ";
                    return CFileObject.EFileObjectType.botCpString;
                case 106:
                    FieldName = "Police ";
                    return CFileObject.EFileObjectType.botCpString;
                case 107:
                    // Only lines with a space right after "Doctor" match here, so "Doctor's Name "
                    // and "Doctor's Phone # " lines go to their own keys.
                    FieldName = "Doctor ";
                    return CFileObject.EFileObjectType.botCpString;
                case 108:
                    FieldName = "Poison ";
                    return CFileObject.EFileObjectType.botCpString;

                case 109:
                    // No space comes before the digit in these keys, so "Number1 ..." lines do not
                    // match "Number " at 207, and the reverse is also true.
                    FieldName = "Number1 ";
                    return CFileObject.EFileObjectType.botCpPhoneNumber;
                case 110:
                    FieldName = "Number2 ";
                    return CFileObject.EFileObjectType.botCpPhoneNumber;
                case 111:
                    FieldName = "Number3 ";
                    return CFileObject.EFileObjectType.botCpPhoneNumber;
                case 112:
                    FieldName = "Info1 ";
                    return CFileObject.EFileObjectType.botCpString;
                case 113:
                    FieldName = "Info2 ";
                    return CFileObject.EFileObjectType.botCpString;
                case 114:
                    FieldName = "Info3 ";
                    return CFileObject.EFileObjectType.botCpString;
                case 115:
                    FieldName = "Info4 ";
                    return CFileObject.EFileObjectType.botCpString;
                case 116:
                    FieldName = "Info5 ";
                    return CFileObject.EFileObjectType.botCpString;
                case 117:
                    FieldName = "Info6 ";
                    return CFileObject.EFileObjectType.botCpString;

                case 118:
                    // The trailing space keeps "Detail1 " from matching "Detail10 " through
                    // "Detail19 " lines, whose character after "Detail1" is a digit.
                    FieldName = "Detail1 ";
                    return CFileObject.EFileObjectType.botCpString;
                case 119:
                    FieldName = "Detail2 ";
                    return CFileObject.EFileObjectType.botCpString;
                case 120:
                    FieldName = "Detail3 ";
                    return CFileObject.EFileObjectType.botCpString;
                case 121:
                    FieldName = "Detail4 ";
                    return CFileObject.EFileObjectType.botCpString;
                case 122:
                    FieldName = "Detail5 ";
                    return CFileObject.EFileObjectType.botCpString;
                case 123:
                    FieldName = "Detail6 ";
                    return CFileObject.EFileObjectType.botCpString;
                case 124:
                    FieldName = "Detail7 ";
                    return CFileObject.EFileObjectType.botCpString;
                case 125:
                    FieldName = "Detail8 ";
                    return CFileObject.EFileObjectType.botCpString;
                case 126:
                    FieldName = "Detail9 ";
                    return CFileObject.EFileObjectType.botCpString;
                case 127:
                    FieldName = "Detail10 ";
                    return CFileObject.EFileObjectType.botCpString;
                case 128:
                    FieldName = "Detail11 ";
                    return CFileObject.EFileObjectType.botCpString;
                case 129:
                    FieldName = "Detail12 ";
                    return CFileObject.EFileObjectType.botCpString;
                case 130:
                    FieldName = "Detail13 ";
                    return CFileObject.EFileObjectType.botCpString;
                case 131:
                    FieldName = "Detail14 ";
                    return CFileObject.EFileObjectType.botCpString;
                case 132:
                    FieldName = "Detail15 ";
                    return CFileObject.EFileObjectType.botCpString;
                case 133:
                    FieldName = "Detail16 ";
                    return CFileObject.EFileObjectType.botCpString;
                case 134:
                    FieldName = "Detail17 ";
                    return CFileObject.EFileObjectType.botCpString;
                case 135:
                    FieldName = "Detail18 ";
                    return CFileObject.EFileObjectType.botCpString;
                case 136:
                    FieldName = "Detail19 ";
                    return CFileObject.EFileObjectType.botCpString;
                case 137:
                    FieldName = "Detail20 ";
                    return CFileObject.EFileObjectType.botCpString;
                case 138:
                    FieldName = "Detail21 ";
                    return CFileObject.EFileObjectType.botCpString;
                case 139:
                    FieldName = "Detail22 ";
                    return CFileObject.EFileObjectType.botCpString;
                case 140:
                    FieldName = "Detail23 ";
                    return CFileObject.EFileObjectType.botCpString;
                case 141:
                    FieldName = "Detail24 ";
                    return CFileObject.EFileObjectType.botCpString;
                case 142:
                    FieldName = "Detail25 ";
                    return CFileObject.EFileObjectType.botCpString;

                ////////////////////////////////////////////////
                // Health Numbers - specific
                case 143:
                    FieldName = "Card Title ";
                    // LoadCard tests "Card Name ", "Card Notes " and "Card Type " before this
                    // table is used, so only other keys starting with "Card" ever reach entries
                    // like this one.
                    return CFileObject.EFileObjectType.botCpString;
                case 144:
                    FieldName = "ID Number ";
                    return CFileObject.EFileObjectType.botCpString;
                case 145:
                    FieldName = "Group ";
                    return CFileObject.EFileObjectType.botCpString;

                ////////////////////////////////////////////////
                // Insurance Policy - specific
                case 147:
                    // Index 147 follows "Plan Sponsor " at 146. Otherwise "Plan Sponsor X" would
                    // give caption "Plan" and value "Sponsor X".
                    FieldName = "Plan ";
                    return CFileObject.EFileObjectType.botCpString;
                case 146:
                    FieldName = "Plan Sponsor ";
                    return CFileObject.EFileObjectType.botCpString;

                ////////////////////////////////////////////////
                // ID Card - specific
                case 148:
                    FieldName = "Country or Organization ";
                    return CFileObject.EFileObjectType.botCpString;
                case 149:
                    // Matches only lines that begin with "Type "; "Lens Type " and "Frame Type "
                    // lines start with other text and keep their own keys.
                    FieldName = "Type ";
                    return CFileObject.EFileObjectType.botCpString;

                ////////////////////////////////////////////////
                // Internet Settings - specific
                case 150:
                    FieldName = "Agent ";
                    return CFileObject.EFileObjectType.botCpString;
                case 151:
                    FieldName = "ISP/System ";
                    return CFileObject.EFileObjectType.botCpString;
                case 152:
                    FieldName = "IP Address ";
                    return CFileObject.EFileObjectType.botCpString;
                case 153:
                    FieldName = "Hostname ";
                    return CFileObject.EFileObjectType.botCpString;
                case 154:
                    FieldName = "Mail Server ";
                    return CFileObject.EFileObjectType.botCpString;
                case 155:
                    FieldName = "News Server ";
                    return CFileObject.EFileObjectType.botCpString;
                case 156:
                    FieldName = "Support email ";
                    // Values under "Support email " get the email type; matching is
                    // case-sensitive, so a line starting "Support Email " would not match this
                    // key.
                    return CFileObject.EFileObjectType.botCpEmail;
                case 157:
                    FieldName = "Netmask ";
                    return CFileObject.EFileObjectType.botCpString;
                case 158:
                    FieldName = "Default Gateway ";
                    return CFileObject.EFileObjectType.botCpString;
                case 59:
                    // Index 59 is tested before the bare "Name " at 159, which keeps the caption
                    // "Name Server" for these lines.
                    FieldName = "Name Server ";
                    return CFileObject.EFileObjectType.botCpString;

                ////////////////////////////////////////////////
                // Lens Prescription - specific

                case 160:
                    FieldName = "Right (O.D.) SPH ";
                    return CFileObject.EFileObjectType.botCpString;
                case 161:
                    FieldName = "Right CYL ";
                    return CFileObject.EFileObjectType.botCpString;
                case 162:
                    FieldName = "Right AXIS ";
                    return CFileObject.EFileObjectType.botCpString;
                case 163:
                    FieldName = "Left (O.S.) SPH ";
                    return CFileObject.EFileObjectType.botCpString;
                case 164:
                    FieldName = "Left CYL ";
                    return CFileObject.EFileObjectType.botCpString;
                case 165:
                    FieldName = "Left AXIS ";
                    return CFileObject.EFileObjectType.botCpString;
                case 166:
                    FieldName = "Pupil Distance (mm) ";
                    return CFileObject.EFileObjectType.botCpString;
                case 167:
                    FieldName = "Frame Type ";
                    return CFileObject.EFileObjectType.botCpString;

                ////////////////////////////////////////////////
                // Library Information - specific - note 5 CP already
                case 168:
                    FieldName = "Library Name ";
                    return CFileObject.EFileObjectType.botCpString;
                case 169:
                    FieldName = "Library Card Number ";
                    return CFileObject.EFileObjectType.botCpString;

                ////////////////////////////////////////////////
                // Membership Card - specific - note 4 password already
                case 170:
                    FieldName = "Organization ";
                    return CFileObject.EFileObjectType.botCpString;

                ////////////////////////////////////////////////
                // Miles/Points Card - specific
                case 171:
                    FieldName = "Points/Miles to Date ";
                    return CFileObject.EFileObjectType.botCpString;

                ////////////////////////////////////////////////
                // Passport Information - specific
                case 172:
                    FieldName = "Code of issuing state ";
                    return CFileObject.EFileObjectType.botCpString;
                case 173:
                    FieldName = "Passport No. ";
                    return CFileObject.EFileObjectType.botCpString;
                case 174:
                    FieldName = "Surname ";
                    return CFileObject.EFileObjectType.botCpString;
                case 175:
                    FieldName = "Sex ";
                    return CFileObject.EFileObjectType.botCpString;
                case 176:
                    FieldName = "Given names ";
                    return CFileObject.EFileObjectType.botCpString;
                case 177:
                    FieldName = "Date of birth ";
                    return CFileObject.EFileObjectType.botCpString;
                case 178:
                    FieldName = "Place of birth ";
                    return CFileObject.EFileObjectType.botCpString;
                case 179:
                    FieldName = "Naitonality ";
                    return CFileObject.EFileObjectType.botCpString;
                case 180:
                    FieldName = "Date of issue ";
                    return CFileObject.EFileObjectType.botCpString;
                case 181:
                    FieldName = "Date of expiration ";
                    return CFileObject.EFileObjectType.botCpString;
                case 182:
                    FieldName = "Authority ";
                    return CFileObject.EFileObjectType.botCpString;

                ////////////////////////////////////////////////
                // Prescription - specific
                case 183:
                    FieldName = "Drug Name ";
                    return CFileObject.EFileObjectType.botCpString;
                case 184:
                    FieldName = "Amount ";
                    return CFileObject.EFileObjectType.botCpString;
                case 185:
                    FieldName = "When to Take ";
                    return CFileObject.EFileObjectType.botCpString;
                case 186:
                    FieldName = "Brand ";
                    return CFileObject.EFileObjectType.botCpString;
                case 187:
                    FieldName = "Purchase Date ";
                    return CFileObject.EFileObjectType.botCpString;
                case 190:
                    // Index 190 follows "Pharmacy Phone Number " at 188, so pharmacy phone lines
                    // keep their phone type instead of becoming "Pharmacy" text.
                    FieldName = "Pharmacy ";
                    return CFileObject.EFileObjectType.botCpString;
                case 189:
                    // Index 189 follows "Doctor's Phone # " at 73. "Doctor's Phone # 1" therefore
                    // gives caption "Doctor's Phone #" and value "1", not caption "Doctor's Phone"
                    // and value "# 1".
                    FieldName = "Doctor's Phone ";
                    return CFileObject.EFileObjectType.botCpPhoneNumber;
                case 188:
                    FieldName = "Pharmacy Phone Number ";
                    return CFileObject.EFileObjectType.botCpPhoneNumber;
                case 191:
                    FieldName = "Generic For ";
                    return CFileObject.EFileObjectType.botCpString;
                case 192:
                    // Index 192 follows "Expiration Date " at 93, so only lines whose text after
                    // "Expiration" is not "Date " end up here.
                    FieldName = "Expiration ";
                    return CFileObject.EFileObjectType.botCpString;
                case 193:
                    FieldName = "Rx Number ";
                    return CFileObject.EFileObjectType.botCpString;
                case 194:
                    FieldName = "Number of Refills ";
                    return CFileObject.EFileObjectType.botCpString;
                case 195:
                    FieldName = "Date Started ";
                    return CFileObject.EFileObjectType.botCpString;
                case 196:
                    FieldName = "Date Stopped ";
                    return CFileObject.EFileObjectType.botCpString;


                ////////////////////////////////////////////////
                // Serial Number - specific
                case 197:
                    FieldName = "Product ";
                    return CFileObject.EFileObjectType.botCpString;
                case 198:
                    FieldName = "Serial Number ";
                    return CFileObject.EFileObjectType.botCpString;
                case 29:
                    // Index 29 puts this key ahead of "Model " at 199, which is a prefix of it.
                    FieldName = "Model Number ";
                    return CFileObject.EFileObjectType.botCpString;
                case 200:
                    FieldName = "Purchase Location ";
                    return CFileObject.EFileObjectType.botCpString;
                case 201:
                    FieldName = "Purchased From ";
                    return CFileObject.EFileObjectType.botCpString;
                case 202:
                    FieldName = "Warranty ";
                    return CFileObject.EFileObjectType.botCpString;

                ////////////////////////////////////////////////
                // Social Security Number - specific
                case 203:
                    FieldName = "Registered Name ";
                    return CFileObject.EFileObjectType.botCpString;
                case 204:
                    FieldName = "Social Security Number ";
                    return CFileObject.EFileObjectType.botCpString;

                ////////////////////////////////////////////////
                // Software Serial Number - specific
                case 205:
                    FieldName = "Version ";
                    return CFileObject.EFileObjectType.botCpString;
                case 206:
                    FieldName = "Name/Label ";
                    return CFileObject.EFileObjectType.botCpString;
                case 207:
                    // Matches only "Number " followed by a space, so "Number1 " through "Number3 "
                    // lines keep their phone type from indexes 109 to 111.
                    FieldName = "Number ";
                    return CFileObject.EFileObjectType.botCpString;
                case 208:
                    FieldName = "Key ";
                    // Values under "Key " are typed as passwords.
                    return CFileObject.EFileObjectType.botCpPassword;
                case 209:
                    FieldName = "Support Information ";
                    return CFileObject.EFileObjectType.botCpString;
                case 210:
                    FieldName = "Part Number ";
                    return CFileObject.EFileObjectType.botCpString;
                case 211:
                    FieldName = "Location ";
                    return CFileObject.EFileObjectType.botCpString;

                ////////////////////////////////////////////////
                // Voice Mail Info - specific
                case 212:
                    FieldName = "Play ";
                    return CFileObject.EFileObjectType.botCpString;
                case 213:
                    FieldName = "Delete ";
                    return CFileObject.EFileObjectType.botCpString;
                case 214:
                    FieldName = "Save ";
                    return CFileObject.EFileObjectType.botCpString;
                case 215:
                    FieldName = "Record ";
                    return CFileObject.EFileObjectType.botCpString;
                case 216:
                    FieldName = "Next ";
                    return CFileObject.EFileObjectType.botCpString;
                case 217:
                    FieldName = "Prev ";
                    return CFileObject.EFileObjectType.botCpString;
                case 218:
                    FieldName = "Rewind ";
                    return CFileObject.EFileObjectType.botCpString;
                case 219:
                    FieldName = "FFwd ";
                    return CFileObject.EFileObjectType.botCpString;
                case 220:
                    // Index 220 follows "Help Phone Number " at 40, so help phone lines keep their
                    // phone type and their full caption.
                    FieldName = "Help ";
                    return CFileObject.EFileObjectType.botCpString;

                ////////////////////////////////////////////////
                // Voters: - Specific
                case 221:
                    FieldName = "Voter Number ";
                    return CFileObject.EFileObjectType.botCpString;
                case 222:
                    FieldName = "Ward ";
                    return CFileObject.EFileObjectType.botCpString;
                case 223:
                    FieldName = "Precinct ";
                    return CFileObject.EFileObjectType.botCpString;
                case 224:
                    FieldName = "Issue Date ";
                    return CFileObject.EFileObjectType.botCpString;
                case 225:
                    FieldName = "Voting Location ";
                    return CFileObject.EFileObjectType.botCpString;
                case 226:
                    FieldName = "Congress ";
                    return CFileObject.EFileObjectType.botCpString;
                case 227:
                    FieldName = "State Senate ";
                    return CFileObject.EFileObjectType.botCpString;
                case 228:
                    FieldName = "State Rep. ";
                    return CFileObject.EFileObjectType.botCpString;
                ////////////////////////////////////////////////
                // Web Site - specific
                case 229:
                    // Index 229 is the last key tested; GetCardPropertyDetails stops its scan at
                    // this index.
                    FieldName = "Site Name ";
                    return CFileObject.EFileObjectType.botCpString;
                ////////////////////////////////////////////////

                default:
                    // Leaves FieldName as passed in. GetCardPropertyDetails never reaches this
                    // case, because every index it tries has a label above.
                    return CFileObject.EFileObjectType.botCpString;

            } //end switchc

        }





    }
}
