/*
 * Converts a MiniSafe text export into a new wallet and saves it. ImportWallet reads the export
 * one line at a time and hands each line to GetMiniSafeCardRawData, which splits it into a card
 * type, a folder name, a card name and six field values. PopulateMiniSafeCardFields then turns
 * those values into named, typed card properties and picks an icon. Cards are grouped into folders
 * by the folder name on each line, and a folder is created the first time a name finds no match.
 * Lines that do not parse are skipped, any exception ends the import with null, and only a
 * finished wallet is sorted and saved.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraEditors;
using System.IO;

namespace SafeWallet.ImportExportWizards
{
    class ImportMiniSafe : ImportWalletInterface
    {
        private enum eMiniSafeCardTypes
        {
            msctBankAccount,
            msctBirthday,
            msctCallingCard,
            msctCombination,
            msctCreditCard,
            msctEmail,
            msctEmergencyInfo,
            msctFrequentFlyer,
            msctInsurance,
            msctMembership,
            msctPhoneNumber,
            msctPrescription,
            msctProductPrice,
            msctSerialNumber,
            msctVehicleInfo,
            msctVoiceMail,
            msctWebLogin,
            msctOther,
        }

        /// <summary>
        /// Passes the owning form straight to the base class; the class keeps no fields of its own,
        /// so each ImportWallet call starts from nothing.
        /// </summary>
        public ImportMiniSafe(XtraForm lParentForm):
            base(lParentForm)
        {
        }

        public override string WalletAppName()
        {
            return "MiniSafe";
        }

        public override string ExportInstructionsTitle()
        {
            return "Step 1. Export your MiniSafe data to a TXT file";
        }

        public override string ExportInstructionsLable()
        {
            return "Open MiniSafe and enter your MiniSafe key. Press \"File -> Export...\" and export your information to a TXT file. Remember the path of the exported file as it will be used in the next step of the wizard.\n\nPress the Next button to proceed.";
        }

        /// <summary>
        /// Uses the description|pattern form of a file dialog filter, so the pattern after the bar
        /// has to stay in step with ExportedFileDefaultExt below.
        /// </summary>
        public override string ExportedFileFormatFilter()
        {
            return "MiniSafe Exported Data (*.txt)|*.txt";
        }

        /// <summary>
        /// Matches the *.txt pattern in the filter above.
        /// </summary>
        public override string ExportedFileDefaultExt()
        {
            return ".txt";
        }

        /// <summary>
        /// Returns the saved wallet, or null when opening, reading or converting throws. The whole
        /// wallet is built in memory first, so a failure part way through leaves nothing saved by
        /// this method.
        /// </summary>
        public override CWallet ImportWallet(string srcFileName, string outFileName, string Password, string WalletName)
        {
            // A fresh Guid gives each imported wallet its own identity; the file name and password
            // come from the caller, while the remaining arguments are fixed values.
            CWallet nWallet = new CWallet(outFileName, CDataManager.CURRENT_WALLET_FILE_VERSION, Guid.NewGuid(), DateTime.MinValue, false, null, Password, Guid.Empty, CWallet.EWalletType.wtNormal, null);
            nWallet.Caption = WalletName;

            StreamReader iReader = null;
            try
            {
                // StreamReader detects the encoding from a byte order mark and otherwise reads
                // UTF-8; a missing or unreadable file throws here and ends up in the catch below.
                iReader = new StreamReader(srcFileName);

                // Reading once before the loop and again at its end means an empty file yields a
                // wallet with no folders, which is still sorted and saved.
                string Line = iReader.ReadLine();
                while (Line != null)
                {
                    string CardType = null;
                    string FolderName = null;
                    string CardName = null;
                    // Array.Copy fills this array in place, so it must have exactly six slots for
                    // the values at split positions 3 to 8.
                    string[] CardFields = new string[6];
                    // A false return means the line is not a quoted nine-value record (a blank
                    // line, for example), and it is dropped without any message.
                    if (GetMiniSafeCardRawData(Line, ref CardType, ref FolderName, ref CardName, ref CardFields))
                    {
                        CCard nCard = new CCard(CWallet.EWalletType.wtNormal);
                        nCard.Caption = CardName;
                        // One call both adds the card's properties and chooses its icon, keyed by
                        // the raw card type text.
                        nCard.IconIndex = PopulateMiniSafeCardFields(nCard, CardType, CardFields);

                        // A null result means no folder with this name was found yet; the new
                        // folder gets the default folder icon and is added to the wallet so that
                        // later lines naming the same folder can place their cards beside this
                        // one.
                        CFolder nFolder = GetWalletFolderByName(nWallet, FolderName);
                        if (nFolder == null)
                        {
                            nFolder = new CFolder(CWallet.EWalletType.wtNormal);
                            nFolder.Caption = FolderName;
                            nFolder.IconIndex = (int)EObjectIconIndexes.oiiFOLDER_ICON_IDX;
                            nWallet.Add(nFolder);
                        }

                        // The card is attached only after its fields are set, and in this import
                        // cards always sit inside a folder, never directly in the wallet.
                        nFolder.Add(nCard);
                    }

                    Line = iReader.ReadLine();
                }

                iReader.Close();
            }
            catch
            {
                // Any exception from opening the file, reading it or building cards ends the
                // import here, before the sort and save below can run.
                return null;
            }
            finally
            {
                // The finally block still runs when the catch returns early; if the constructor
                // threw, iReader is still null, which is why it is checked.
                if (iReader != null)
                {
                    iReader.Close();
                }
            }

            // Only the wallet's direct children, the folders, are sorted here, using their own
            // comparison.
            nWallet.ChildObjects.Sort();

            // Saving happens only after every line was read and converted without an exception.
            CDataManager.GetDataManager().SaveWalletToFile(nWallet);
            return nWallet;
        }

        /// <summary>
        /// Parses one export line of the form "type","folder","name" followed by six more quoted
        /// values. It returns false and leaves the ref arguments untouched when the line is too
        /// short, is not wrapped in quotes, or holds fewer than nine values.
        /// </summary>
        private bool GetMiniSafeCardRawData(string line, ref string CardType, ref string FolderName, ref string CardName, ref string[] CardFields)
        {
            // Nine empty quoted values joined by commas take 9 × 2 quotes plus 8 commas = 26
            // characters, the shortest line that can still hold a full record.
            if (line.Length < 26){
                return false;
            }
            // Both ends are checked before either is removed, so the strings produced below carry
            // no outer quote.
            if ((line[0] != '"') || (line[line.Length - 1] != '"')){
                return false;
            }

            // Once the outer quotes are gone, the values are separated by the three-character
            // sequence quote, comma, quote; quotes inside a value are not unescaped.
            line = line.Remove(0, 1);
            line = line.Remove(line.Length - 1, 1);

            // The limit of 9 makes the ninth element take everything after the eighth separator,
            // so a note that itself contains quote-comma-quote stays whole; with ten values, for
            // example, the last element holds the sixth and tenth values and the text between
            // them. A line with eight separators or fewer gives fewer than nine elements and is
            // rejected.
            string[] lLineValues = line.Split(new string[]{ "\",\"" }, 9, StringSplitOptions.None);
            if (lLineValues.Length != 9){
                return false;
            }

            // Positions 0 to 2 form the card header; positions 3 to 8 become CardFields[0] to
            // CardFields[5].
            CardType = lLineValues[0];
            FolderName = lLineValues[1];
            CardName = lLineValues[2];
            Array.Copy(lLineValues, 3, CardFields, 0, 6);

            return true;
        }

        /// <summary>
        /// Maps the six positional values onto named properties according to the card type and
        /// returns the icon index the card should use. The comparison is exact and case-sensitive,
        /// so any type text not listed here, including a difference in spacing or case, falls to
        /// the generic branch at the end. In every branch the sixth value becomes a Note property.
        /// </summary>
        private int PopulateMiniSafeCardFields(CCard Card,string CardType, string[] CardFields)
        {
            // Example: a "Bank Acct" line whose first three values are 12345, 1234 and an empty
            // string gets an Account # property and a PIN property stored with the password type,
            // and no Name property, because empty values are never added.
            if (CardType == "Bank Acct"){
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpString, "Account #", CardFields[0]);
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpPassword, "PIN", CardFields[1]);
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpString, "Name", CardFields[2]);
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpString, "Untitled 1", CardFields[3]);
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpString, "Untitled 2", CardFields[4]);
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpNote, "Note", CardFields[5]);

                // Each branch's return value is stored by the caller in the card's IconIndex.
                return 5;
            }
            else if (CardType == "Birthday"){
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpString, "Date", CardFields[0]);
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpString, "Untitled 1", CardFields[1]);
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpString, "Untitled 2", CardFields[2]);
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpString, "Untitled 3", CardFields[3]);
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpString, "Untitled 4", CardFields[4]);
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpNote, "Note", CardFields[5]);

                return 182;
            }
            else if (CardType == "Calling Card"){
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpString, "Access #", CardFields[0]);
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpPassword, "PIN", CardFields[1]);
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpString, "Untitled 1", CardFields[2]);
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpString, "Untitled 2", CardFields[3]);
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpString, "Untitled 3", CardFields[4]);
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpNote, "Note", CardFields[5]);

                return 236;
            }
            else if (CardType == "Combination"){
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpPassword, "Code", CardFields[0]);
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpString, "Untitled 1", CardFields[1]);
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpString, "Untitled 2", CardFields[2]);
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpString, "Untitled 3", CardFields[3]);
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpString, "Untitled 4", CardFields[4]);
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpNote, "Note", CardFields[5]);

                return 97;
            }
            else if (CardType == "Credit Card"){
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpString, "Card #", CardFields[0]);
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpString, "Expiry Date", CardFields[1]);
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpString, "Name", CardFields[2]);
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpPassword, "PIN", CardFields[3]);
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpString, "Bank", CardFields[4]);
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpNote, "Note", CardFields[5]);

                return 16;
            }
            else if (CardType == "Email Acct"){
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpString, "Username", CardFields[0]);
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpPassword, "Password", CardFields[1]);
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpString, "POP3 Host", CardFields[2]);
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpString, "SMTP Host", CardFields[3]);
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpString, "Email address", CardFields[4]);
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpNote, "Note", CardFields[5]);

                return 82;
            }
            else if (CardType == "Emergency Info"){
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpPhoneNumber, "Phone #", CardFields[0]);
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpString, "Untitled 1", CardFields[1]);
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpString, "Untitled 2", CardFields[2]);
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpString, "Untitled 3", CardFields[3]);
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpString, "Untitled 4", CardFields[4]);
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpNote, "Note", CardFields[5]);

                return 93;
            }
            else if (CardType == "Frequent Flyer"){
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpString, "Number", CardFields[0]);
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpString, "Name", CardFields[1]);
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpString, "Date", CardFields[2]);
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpString, "Untitled 1", CardFields[3]);
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpString, "Untitled 2", CardFields[4]);
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpNote, "Note", CardFields[5]);

                return 210;
            }
            else if (CardType == "Insurance"){
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpString, "Policy #", CardFields[0]);
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpString, "Group #", CardFields[1]);
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpString, "Insured", CardFields[2]);
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpString, "Date", CardFields[3]);
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpString, "Untitled 1", CardFields[4]);
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpNote, "Note", CardFields[5]);

                return 238;
            }
            else if (CardType == "Membership"){
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpString, "Acct #", CardFields[0]);
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpString, "Name", CardFields[1]);
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpString, "Date", CardFields[2]);
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpString, "Untitled 1", CardFields[3]);
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpString, "Untitled 2", CardFields[4]);
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpNote, "Note", CardFields[5]);

                return 225;
            }
            else if (CardType == "Phone Number"){
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpPhoneNumber, "Phone #", CardFields[0]);
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpString, "Untitled 1", CardFields[1]);
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpString, "Untitled 2", CardFields[2]);
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpString, "Untitled 3", CardFields[3]);
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpString, "Untitled 4", CardFields[4]);
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpNote, "Note", CardFields[5]);

                return 69;
            }
            else if (CardType == "Prescription"){
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpString, "Rx #", CardFields[0]);
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpString, "Name", CardFields[1]);
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpString, "Doctor", CardFields[2]);
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpString, "Pharmacy", CardFields[3]);
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpPhoneNumber, "Phone #", CardFields[4]);
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpNote, "Note", CardFields[5]);

                return 52;
            }
            else if (CardType == "Product Price"){
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpString, "Product #", CardFields[0]);
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpString, "Price", CardFields[1]);
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpString, "Model", CardFields[2]);
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpString, "Brand", CardFields[3]);
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpPhoneNumber, "Untitled 1", CardFields[4]);
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpNote, "Note", CardFields[5]);

                return 26;
            }
            else if (CardType == "Serial Number"){
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpPassword, "Serial #", CardFields[0]);
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpString, "Date", CardFields[1]);
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpString, "Reseller", CardFields[2]);
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpString, "Untitled 1", CardFields[3]);
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpString, "Untitled 2", CardFields[4]);
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpNote, "Note", CardFields[5]);

                return 95;
            }
            else if (CardType == "Vehicle Info"){
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpString, "License #", CardFields[0]);
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpString, "VIN", CardFields[1]);
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpString, "Untitled 1", CardFields[2]);
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpString, "Untitled 2", CardFields[3]);
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpString, "Untitled 3", CardFields[4]);
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpNote, "Note", CardFields[5]);

                return 216;
            }
            else if (CardType == "Voice Mail"){
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpString, "Access #", CardFields[0]);
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpPassword, "PIN", CardFields[1]);
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpString, "Untitled 1", CardFields[2]);
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpString, "Untitled 2", CardFields[3]);
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpString, "Untitled 3", CardFields[4]);
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpNote, "Note", CardFields[5]);

                return 69;
            }
            else if (CardType == "Web Login"){
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpString, "Username", CardFields[0]);
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpPassword, "Password", CardFields[1]);
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpWebAddress, "URL", CardFields[2]);
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpString, "Untitled 1", CardFields[3]);
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpString, "Untitled 2", CardFields[4]);
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpNote, "Note", CardFields[5]);

                return 91;
            }
            else{
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpString, "Untitled 1", CardFields[0]);
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpString, "Untitled 2", CardFields[1]);
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpString, "Untitled 3", CardFields[2]);
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpString, "Untitled 4", CardFields[3]);
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpString, "Untitled 5", CardFields[4]);
                PopulateMiniSafeSingleCardField(Card, CFileObject.EFileObjectType.botCpNote, "Note", CardFields[5]);

                return (int)EObjectIconIndexes.oiiDEFAULT_CARD_ICON_IDX;
            }
        }

        /// <summary>
        /// Skips null or empty values, so cards never gain blank properties; the field type goes to
        /// AddProperty unchanged, which is what separates PIN and password values from plain
        /// strings, phone numbers and web addresses.
        /// </summary>
        private void PopulateMiniSafeSingleCardField(CCard Card, CFileObject.EFileObjectType FieldType, string FieldName, string FieldValue)
        {
            if (string.IsNullOrEmpty(FieldValue)){
                return;
            }

            Card.AddProperty(FieldName, FieldValue, FieldType);
        }

    }
}
