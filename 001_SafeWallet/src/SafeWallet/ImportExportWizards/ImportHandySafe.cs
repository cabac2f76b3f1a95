/*
 * Imports a Handy Safe text export into a new wallet by reading it line by line while tracking a
 * current folder and a current card. A "[Category: " line closes the pending card, sorts the
 * folder being left and opens a new folder. A "[Card, Icon: " line starts a new card. Other
 * non-empty lines become "caption: value" properties of the open card, and a blank line ends the
 * card. AddPendingCard keeps only cards that got a caption, and the wallet is sorted and saved, or
 * null is returned on any exception.
 */
using System;
using System.Text;

using DorviFen;

namespace SafeWallet.ImportExportWizards
{
    class ImportHandySafe : ImportWalletInterface
    {
        public ImportHandySafe(DevExpress.XtraEditors.XtraForm lParentForm) :
            base(lParentForm)
        {
        }

        public override string WalletAppName()
        {
            return "Handy Safe";
        }

        public override string ExportInstructionsTitle()
        {
            return "Step 1. Export your Handy Safe data to a TXT file";
        }

        public override string ExportInstructionsLable()
        {
            return "Open Handy Safe and navigate to: \"Tools -> Export\". This will open a file selection dialog to choose your exported data destination file. Export your data to a specific file and remember the path of the exported file as it will be used in the next step of the wizard.\n\nPress the Next button to proceed.";
        }

        public override string ExportedFileFormatFilter()
        {
            return "Handy Safe Exported Wallet (*.txt)|*.txt";
        }

        public override string ExportedFileDefaultExt()
        {
            return ".txt";
        }
         
        public override CWallet ImportWallet(string srcFileName, string outFileName, string Password, string WalletName)
        {

            CWallet importedWallet = new CWallet(outFileName,
                                                 CDataManager.CURRENT_WALLET_FILE_VERSION,
                                                 Guid.NewGuid(), DateTime.MinValue, false,
                                                 null, Password, Guid.Empty,
                                                 CWallet.EWalletType.wtNormal, null);
            importedWallet.Caption = WalletName;

            System.IO.StreamReader srcFile = null;
            try
            {
                // Until the first category header, the wallet itself is the current folder, so
                // earlier cards go to its top level.
                CFolder lCurrentWalletFolder = importedWallet;
                CCard lCurrentWalletCard = null;

                srcFile = new System.IO.StreamReader(srcFileName, System.Text.Encoding.Default);

                string exportFileLine = srcFile.ReadLine();
                while (exportFileLine != null)
                {
                    if (exportFileLine.StartsWith("[Category: "))
                    {
                        AddPendingCard(lCurrentWalletFolder, lCurrentWalletCard);
                        lCurrentWalletCard = null;
                        // On the first header, this sorts the wallet itself, which is sorted again
                        // after the loop.
                        lCurrentWalletFolder.ChildObjects.Sort();
                        lCurrentWalletFolder = new CFolder(CWallet.EWalletType.wtNormal);
                        lCurrentWalletFolder.IconIndex = (int)EObjectIconIndexes.oiiFOLDER_ICON_IDX;
                        lCurrentWalletFolder.Caption = GetFolderNameHandySafeFromLine(exportFileLine);
                        importedWallet.Add(lCurrentWalletFolder);
                    }
                    else if (exportFileLine.StartsWith("[Card, Icon: "))
                    {
                        // A card is added to its folder at the blank line that ends it, or at the
                        // next header line or the end of the file.
                        AddPendingCard(lCurrentWalletFolder, lCurrentWalletCard);
                        lCurrentWalletCard = new CCard(CWallet.EWalletType.wtNormal);
                        lCurrentWalletCard.IconIndex = GetCardIconHandySafeFromLine(exportFileLine);
                    }
                    else if (lCurrentWalletCard != null)
                    {
                        if (exportFileLine.Length > 0)
                        {
                            CCardProperty lWalletProperty = GetCardPropertyFromLine(exportFileLine);
                            // Lines without ": " give null and are dropped.
                            if (lWalletProperty != null)
                            {
                                // The first parsed property's value becomes the card caption, so
                                // "Name: Bank" as the first line names the card "Bank".
                                if (String.IsNullOrEmpty(lCurrentWalletCard.Caption))
                                {
                                    lCurrentWalletCard.Caption = lWalletProperty.Value;
                                }
                                lCurrentWalletCard.AddProperty(lWalletProperty);
                            }
                        }
                        else
                        {
                            // The card is cleared after it is added, so a second blank line or the
                            // next header does not add it twice.
                            AddPendingCard(lCurrentWalletFolder, lCurrentWalletCard);
                            lCurrentWalletCard = null;
                        }
                    }

                    exportFileLine = srcFile.ReadLine();
                }

                // Adds the last card when the file ends without a blank line after it.
                AddPendingCard(lCurrentWalletFolder, lCurrentWalletCard);

                // Close the file
                srcFile.Close();
            }
            catch
            {
                return null;
            }
            finally
            {
                if (srcFile != null)
                {
                    srcFile.Close();
                }
            }

            // Sort the folders and cards in the wallet.
            importedWallet.ChildObjects.Sort();

            // Save the wallet to a file
            CDataManager.GetDataManager().SaveWalletToFile(importedWallet);

            return importedWallet;
        }

        private void AddPendingCard(CFolder folder, CCard card)
        {
            // A card with no parsed property has no caption and is dropped. A null card, as after
            // a blank line, is a no-op.
            if (card != null && !string.IsNullOrEmpty(card.Caption))
            {
                folder.Add(card);
            }
        }

        private CCardProperty GetCardPropertyFromLine(string Line)
        {
            // Splits only at the first ": ", so "Note: a: b" gives the caption "Note" and the
            // value "a: b".
            string[] items = Line.Split(new string[] { ": " }, 2, StringSplitOptions.None);
            if (items.Length != 2)
            {
                return null;
            }

            // The property type is chosen from the caption and the caption is kept as given, so
            // the original label survives.
            CCardProperty lCardProperty = NewCardPropertyBasedOnHandySafeCaption(items[0]);
            lCardProperty.Caption = items[0];

            lCardProperty.Value = items[1];
            return lCardProperty;
        }

        private CCardProperty NewCardPropertyBasedOnHandySafeCaption(string cardCaption)
        {
            // Matching is exact and case-sensitive, and any caption not listed becomes a plain
            // string property.
            if (cardCaption.Equals("Note"))
            {
                return new CNoteCardProperty();
            }

            // "PIN", "Password" and "Code" all map to the password property type.
            if (cardCaption.Equals("PIN") || cardCaption.Equals("Password") || cardCaption.Equals("Code"))
            {
                return new CPasswordCardProperty();
            }
            if (cardCaption.Equals("Phone"))
            {
                return new CPhoneNumberCardProperty();
            }
            if (cardCaption.Equals("Email"))
            {
                return new CEmailCardProperty();
            }
            if (cardCaption.Equals("URL"))
            {
                return new CWebAddressCardProperty();
            }
            return new CStringCardProperty();
        }

        private int GetCardIconHandySafeFromLine(string Line)
        {
            // The line is not examined, so every card gets the default icon.
            return (int)EObjectIconIndexes.oiiDEFAULT_CARD_ICON_IDX;
        }

        private string GetFolderNameHandySafeFromLine(string Line)
        {
            // Drops the 11-character "[Category: " prefix and the last character. For example,
            // "[Category: Bank]" (length 16) gives Substring(11, 4) = "Bank". A line that is only
            // the prefix gives a length of -1, which throws and makes the whole import return
            // null.
            return Line.Substring(11, Line.Length - 12);
        }
    }
}
