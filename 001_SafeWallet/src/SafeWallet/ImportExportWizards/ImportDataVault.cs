/*
 * Converts a DataVault CSV export into a new normal wallet. ImportWallet builds the wallet with
 * three top-level folders and reads the file record by record. GetDataVaultCardRawData splits each
 * record into a name, twenty field cells and a note, and PopulateDataVaultCardFields turns those
 * cells into card properties. Each accepted card goes into the "DataVault Content" folder, and the
 * finished wallet is saved to disk before it is returned. The remaining overrides only supply the
 * wizard's instruction texts and file dialog settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraEditors;
using System.Security.Cryptography;
using System.IO;
using SafeWallet;

namespace SafeWallet.ImportExportWizards
{
    internal class ImportDataVault : ImportWalletInterface
    {
        public ImportDataVault(XtraForm lParentForm)
            : base(lParentForm)
        {
        }

        public override string WalletAppName()
        {
            return "DataVault";
        }
        public override string ExportInstructionsTitle()
        {
            return "Step 1. Export your DataVault data to a CSV file";
        }
        public override string ExportInstructionsLable()
        {
            return String.Concat("Open DataVault and navigate to: \"Tools -> Export...\". If you would like to import all data from DataVault to SafeWallet choose to export all items. " +
                                  "This will open a file selection dialog to choose your exported data destination file. Export your data to a specific file and remember the path of the exported file as it will be used in the next step of the wizard.\n\nPress the Next button to proceed.");
        }

        public override string ExportedFileFormatFilter()
        {
            return @"DataVault Exported Wallet (*.csv)|*.csv";
        }

        public override string ExportedFileDefaultExt()
        {
            return ".csv";
        }

        /// <summary>
        /// Returns null if reading the source file throws, and then the wallet is not saved.
        /// Records that fail the shape check are skipped without stopping the import.
        /// </summary>
        public override CWallet ImportWallet(string srcFileName, string outFileName, string Password, string WalletName)
        {
            //Create the Wallet
            CWallet ResultWallet = new CWallet(outFileName, CDataManager.CURRENT_WALLET_FILE_VERSION, Guid.NewGuid(), DateTime.MinValue, false, null, Password, Guid.Empty, CWallet.EWalletType.wtNormal, null);
            ResultWallet.Caption = WalletName;
            //Create the folder where we're going to put all the stuff being imported, then create the default folders
            CFolder importFolder = ResultWallet.AddFolder("DataVault Content", (int)EObjectIconIndexes.oiiFOLDER_ICON_IDX, Guid.NewGuid());
            ResultWallet.AddFolder("Business", (int)EObjectIconIndexes.oiiFOLDER_ICON_IDX, Guid.NewGuid());
            ResultWallet.AddFolder("Personal", (int)EObjectIconIndexes.oiiFOLDER_ICON_IDX, Guid.NewGuid());
            // CSyncObject.CompareTo orders folders by caption, apart from a favorites folder,
            // which it places first.
            ResultWallet.ChildObjects.Sort();

            //Open the sourceFile
            StreamReader readStream = null;
            try
            {
                //Open the exported CSV file and try to load the Card data
                readStream = new StreamReader(srcFileName);
                String CurrentLine = readStream.ReadLine();
                while (CurrentLine != null)
                {
                    //Join the following lines while the record is not terminated (fields may contain line breaks)
                    String NextLine;
                    // A record that starts with a quote but does not end with a quote and comma is
                    // taken to continue on the next physical line. Lines are appended with CRLF
                    // until one ends that way or the file runs out. A line that does not start
                    // with a quote is never joined.
                    while (CurrentLine.StartsWith("\"") && !CurrentLine.EndsWith("\",") && (NextLine = readStream.ReadLine()) != null)
                    {
                        CurrentLine = CurrentLine + "\r\n" + NextLine;
                    }
                    //Serialize line 
                    String CardName = null;
                    String CardNote = null;
                    // GetDataVaultCardRawData copies exactly twenty cells into this array, so it
                    // needs at least twenty slots.
                    String[] CardFields = new String[20];
                    bool IsValidSerializedLine = GetDataVaultCardRawData(CurrentLine, ref CardName, ref CardNote, ref CardFields);
                    if (IsValidSerializedLine)
                    {
                        //Create the Card and populate its fields.
                        CCard NewCard = new CCard(CWallet.EWalletType.wtNormal);
                        NewCard.Caption = CardName;
                        // The icon is whatever PopulateDataVaultCardFields returns, which is the
                        // default template icon for every card.
                        NewCard.IconIndex = (int)PopulateDataVaultCardFields(NewCard, CardFields, CardNote);
                        importFolder.Add(NewCard);
                    }
                    CurrentLine = readStream.ReadLine();
                }
                readStream.Close();
            } catch
            {
                // Any exception discards the partly built wallet, and the finally block still
                // closes the reader.
                return null;
            }
            finally
            {
                if (readStream != null)
                {
                    readStream.Close();
                }
            }

            //Sort folder content and childs then save wallet to disk
            ResultWallet.ChildObjects.Sort();
            // The save is reached only when the whole file was read without an exception.
            CDataManager.GetDataManager().SaveWalletToFile(ResultWallet);

            return ResultWallet;
        }

        /// <summary>
        /// Returns false and leaves the ref arguments unchanged when the record does not have the
        /// expected shape. It expects the whole joined record, including its closing quote and
        /// comma.
        /// </summary>
        private Boolean GetDataVaultCardRawData(String line, ref String CardName, ref String CardNote, ref String[] CardFields)
        {
            // For example, 22 empty cells written as "" each followed by a comma give 22 × 3 = 66
            // characters.
            if (line.Length < 66) // A CSV record of 22 quoted fields has a minimum of 66 bytes without content
            {
                return false;
            }

            // This is the same closing quote and comma that the line-joining loop in ImportWallet
            // waits for.
            if (line[0] != '\"' || line[line.Length - 2] != '\"' || line[line.Length-1] != ',')
            {
                return false;
            }

            line = line.Remove(0, 1);//remove initial \"
            line = line.Remove(line.Length-2, 2); //remove final \",
            String[] delimiters = new String[]{"\",\""};
            // With the limit of 22, any further "," sequences stay inside the last piece, the
            // note. A record with fewer than 22 quoted cells yields fewer pieces and is rejected
            // below.
            String[] cardData = line.Split(delimiters, 22, StringSplitOptions.None); //Split the line into 22 sections (good enough – avoid splitting by single ' " ')
            if (cardData.Length != 22)
            {
                return false;
            }

            // Cell 0 is the card name, cell 21 is the note, and cells 1 to 20 are the field cells.
            CardName = cardData[0];
            CardNote = cardData[cardData.Length-1];
            Array.Copy(cardData,1,CardFields,0,20); // Extract the card fields from the source array
            return true;
        }

        private SafeWallet.EObjectIconIndexes PopulateDataVaultCardFields(CCard Card, String[] CardFields, String CardNote)
        {
            // The twenty cells are read as ten name/value pairs: (0,1), (2,3) up to (18,19).
            for (int i=0; i < 20; i += 2)
            {
                // A pair is skipped only when both cells are empty. A value with no name is stored
                // under "Untitled", and a name with no value gets an empty string.
                if (!String.IsNullOrEmpty(CardFields[i]) || !String.IsNullOrEmpty(CardFields[i+1]))
                {
                    String fieldName = String.IsNullOrEmpty(CardFields[i])? "Untitled" : CardFields[i];
                    String fieldValue = String.IsNullOrEmpty(CardFields[i+1])? "" : CardFields[i+1]; 
                    Card.AddProperty(fieldName, fieldValue, CFileObject.EFileObjectType.botCpString);
                }
            }

            // The note becomes a separate Note property only when it has text.
            if (!String.IsNullOrEmpty(CardNote))
            {
                Card.AddProperty("Note", CardNote, CFileObject.EFileObjectType.botCpNote);
            }

            // The icon returned does not depend on the card's content.
            return SafeWallet.EObjectIconIndexes.oiiDEFAULT_TEMPLATE_ICON_IDX;
        }
    }
}
