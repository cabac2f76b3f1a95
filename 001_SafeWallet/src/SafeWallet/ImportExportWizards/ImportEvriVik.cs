/*
 * Imports an EvriVik CSV export into a new wallet and saves it. ImportWallet checks that the first
 * line is the expected header. For each later line, GetEvriVikCardRawData splits the line into 13
 * plain or quoted tokens, and PopulateEvriVikCardFields turns the tokens into a card. Each card
 * goes into a folder found or created by its folder name. A wrong header or any exception makes
 * the import return null, and the wizard-facing string methods supply dialog texts and the file
 * filter.
 */
using System;
using System.Collections.Generic;
using System.Text;

using DorviFen;

namespace SafeWallet.ImportExportWizards
{
    class ImportEvriVik : ImportWalletInterface
    {
        public ImportEvriVik(DevExpress.XtraEditors.XtraForm lParentForm)
            : base(lParentForm)
        {
        }

        public override string WalletAppName()
        {
            return "EvriVik";
        }

        public override string ExportInstructionsTitle()
        {
            return "Step 1. Export your EvriVik data to a CSV file";
        }

        public override string ExportInstructionsLable()
        {
            return "Open EvriVik and navigate to: \"File -> Export... -> CSV...\". If you would like to import all data from EvriVik to SafeWallet choose to export all records and press OK. This will open a file selection dialog to choose your exported data destination file. Export your data to a specific file and remember the path of the exported file as it will be used in the next step of the wizard.\n\nPress the Next button to proceed.";
        }

        public override string ExportedFileFormatFilter()
        {
            return "EvriVik Exported Wallet (*.csv)|*.csv";
        }

        public override string ExportedFileDefaultExt()
        {
            return ".csv";
        }

        public override CWallet ImportWallet(string srcFileName, string outFileName,
                                              string Password, string WalletName)
        {
            // The wallet gets a fresh Guid and the supplied password, and its caption is set to
            // the wallet name just below.
            CWallet importedWallet = new CWallet(outFileName,
                                                 CDataManager.CURRENT_WALLET_FILE_VERSION,
                                                 Guid.NewGuid(), DateTime.MinValue, false,
                                                 null, Password, Guid.Empty,
                                                 CWallet.EWalletType.wtNormal, null);
            importedWallet.Caption = WalletName;

            System.IO.StreamReader srcFile = null;
            try
            {
                srcFile = new System.IO.StreamReader(srcFileName, System.Text.Encoding.Default);

                // An empty file makes CVSLine null, so the Equals call below throws and the catch
                // returns null.
                string CVSLine = srcFile.ReadLine();

                // The EvriVik file must have a header
                if (!CVSLine.Equals("EvriVik Export File"))
                {
                    srcFile.Close();
                    return null;
                }

                // Read 1st line
                CVSLine = srcFile.ReadLine();

                // Lines that fail to parse are skipped without notice, and the loop ends when
                // ReadLine returns null at end of file.
                while (CVSLine != null)
                {
                    string FolderName = null, CardName = null, CardNote = null, CardCategory = null;
                    // Receives tokens 2 to 9 of the line, which become Field 1 to Field 8 of the
                    // card.
                    string[] CardFields = new string[8];

                    if (GetEvriVikCardRawData(CVSLine, ref FolderName, ref CardName, ref CardNote, ref CardCategory, ref CardFields))
                    {
                        CCard newCard = new CCard(CWallet.EWalletType.wtNormal);
                        newCard.IconIndex = PopulateEvriVikCardFields(newCard, CardName, CardFields, CardNote, CardCategory);

                        #region Find the target folder

                        // Cards with the same folder name share one folder, and the first card
                        // with a new name creates that folder at the wallet's top level.
                        CFolder WalletFolder = GetWalletFolderByName(importedWallet, FolderName);

                        if (WalletFolder == null)
                        {
                            WalletFolder = new CFolder(CWallet.EWalletType.wtNormal);
                            WalletFolder.Caption = FolderName;
                            WalletFolder.IconIndex = (int)EObjectIconIndexes.oiiFOLDER_ICON_IDX;
                            importedWallet.Add(WalletFolder);
                        }
                        #endregion

                        // The folder is sorted after every insert, so it stays ordered as cards
                        // arrive.
                        WalletFolder.Add(newCard);

                        // Sort the folder cards.
                        WalletFolder.ChildObjects.Sort();
                    }

                    CVSLine = srcFile.ReadLine();
                }

                // Close the file
                srcFile.Close();

            }
            catch
            {
                // The finally block below still closes the reader before null is returned.
                return null;
            }

            // Sort the folders and cards in the wallet.
            finally
            {
                if (srcFile != null)
                {
                    srcFile.Close();
                }
            }
            // Sorts the top-level folders once all lines are read.
            importedWallet.ChildObjects.Sort();

            // Save the wallet to a file
            CDataManager.GetDataManager().SaveWalletToFile(importedWallet);

            return importedWallet;
        }

        private bool GetEvriVikCardRawData(string line, ref string FolderName, ref string CardName,
                                            ref string CardNote, ref string CardCategory, ref string[] CardFields)
        {
            // Thirteen fields need at least 12 commas, so a shorter line cannot hold a full
            // record.
            if (line.Length < 12)
            {
                return false;
            }

            // Parse the line into the relevant tokens (13 tokens for the CSV)

            // First we will parse the line into its tokens
            List<String> tokens = new List<string>();
            // Each pass takes one token from the front of the line. For example, "\"x\",y,z" gives
            // "x" (quoted, cut at the quote-comma), then "y", then "z" as the last token. If the
            // line runs out before 13 tokens, the method returns false, and anything after the
            // 13th token is ignored.
            for (int i = 0; i < 13; i++)
            {
                if (line.Length <= 0)
                {
                    return false;
                }

                // A leading quote means the token ends at the next quote-comma pair, so commas
                // inside quotes stay in the value.
                int firstIndex = (line[0] == '\"') ? 1 : 0;
                int separatorIndex = line.IndexOf((firstIndex == 1) ? "\"," : ",");

                if (separatorIndex == -1) 
                { 
                    // This is the last token on the line, and a closing quote is dropped only when
                    // the token opened with one.
                    tokens.Add(line.Substring(firstIndex, line.Length - firstIndex - ((firstIndex == 1 && line.Length > 1 && line.EndsWith("\"")) ? 1 : 0)));
                    line = "";
                }
                else
                {
                    tokens.Add(line.Substring(firstIndex, (separatorIndex - firstIndex)));
                    // Skips the comma and, for a quoted token, its closing quote as well.
                    int charsSkip = separatorIndex + firstIndex + 1;
                    line = line.Substring(charsSkip, line.Length - charsSkip);
                }
            }

            if (tokens.Count != 13)
            {
                return false;
            }

            // Token 0 is the folder, token 1 the card name, tokens 2 to 9 the fields, token 11 the
            // note and token 12 the category, and token 10 is not read.
            FolderName = tokens[0];
            CardName = tokens[1];
            CardNote = tokens[11];
            CardCategory = tokens[12];

            Array.Copy(tokens.ToArray(), 2, CardFields, 0, 8);

            return true;
        }

        private int PopulateEvriVikCardFields(CCard Card, string CardName, string[] CardFields, string CardNote, string CardCategory)
        {
            // Fields are named "Field 1" to "Field 8" by position, followed by Category as a
            // string and Note as a note property.
            Card.Caption = CardName;

            for (int i = 0; i < 8; i++)
            {
                PopulateEvriVikSingleCardField(Card, CFileObject.EFileObjectType.botCpString, "Field " + (i + 1).ToString(), CardFields[i]);
            }

            PopulateEvriVikSingleCardField(Card, CFileObject.EFileObjectType.botCpString, "Category", CardCategory);
            PopulateEvriVikSingleCardField(Card, CFileObject.EFileObjectType.botCpNote, "Note", CardNote);

            // Every EvriVik card gets icon index 81.
            return (int)EObjectIconIndexes.oiiDEFAULT_CARD_ICON_IDX;
        }

        private void PopulateEvriVikSingleCardField(CCard Card, CFileObject.EFileObjectType FieldType, string FieldName, string FieldValue)
        {
            // Null or empty values add no property, so a card holds only the fields that have
            // data.
            if (!String.IsNullOrEmpty(FieldValue))
            {
                Card.AddProperty(FieldName, FieldValue, FieldType);
            }
        }

    }
}
