/*
 * Imports a wallet from a line-based CSV text file in which each line holds a tag, a caption and a
 * value. ImportWallet reads the top-level lines and passes each Folder or Card tag to LoadFolder
 * or LoadCard. Those methods keep reading from the same StreamReader until their closing tag, so
 * nesting follows the line order, and LoadFolder calls itself for nested folders. A format error
 * shows a message box and makes the whole import return null without saving; on success the wallet
 * is sorted and saved through the data manager.
 */
using System;
using System.IO;
using System.Text;
using DevExpress.XtraEditors;
using System.Windows.Forms;

namespace SafeWallet.ImportExportWizards
{
    class ImportCustomCSV : ImportWalletInterface
    {
        // constructor
        public ImportCustomCSV(XtraForm lParentForm) : base(lParentForm)
        {
        }

        public override String WalletAppName()
        {
            return "Custom CSV";
        }

        public override String ExportInstructionsTitle()
        {
            return "Step 1. Create Custom CSV wallet file";
        }

        public override String ExportInstructionsLable()
        {
            return "";
        }

        public override String ExportedFileFormatFilter()
        {
            return "SafeWallet Custom CSV (*.csv)|*.csv";
        }

        public override String ExportedFileDefaultExt()
        {
            return ".csv";
        }

        public override CWallet ImportWallet(String srcFileName, String outFileName, String Password, String WalletName)
        {
            CWallet outputWallet = new CWallet(outFileName, CDataManager.CURRENT_WALLET_FILE_VERSION, Guid.NewGuid(), DateTime.MinValue, false, null, Password, Guid.Empty, CWallet.EWalletType.wtNormal, null);
            outputWallet.Caption = WalletName;

            StreamReader file = null;
            try
            {
                file = new StreamReader(srcFileName, Encoding.Default); // to support european characters as well

                // reads the lines of the file
                String line = file.ReadLine();

                while (line != null)
                {
                    // process line
                    String tagName = null, tagCaption = null, tagValue = null;
                    if (GetLineElements(line, out tagName, out tagCaption, out tagValue))
                    {
                        CSyncObject newFileObject = null;
                        // Tag names are matched case-sensitively here.
                        if (tagName.Equals("Folder"))
                        {
                            newFileObject = LoadFolder(file, tagCaption, tagValue);
                        }
                        else if (tagName.Equals("Card"))
                        {
                            newFileObject = LoadCard(file, tagCaption, tagValue);
                        }
                        else
                        {
                            // error
                            XtraMessageBox.Show(this.parentForm.LookAndFeel, "Custom CSV file format error. Importing aborted.", "File Format Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                        }

                        // Null covers an unrecognised tag as well as any failure inside LoadFolder
                        // or LoadCard, which have already shown their own message.
                        if (newFileObject == null)
                        {
                            // some import error
                            return null;
                        }

                        // Each top-level folder or card is added only after its closing tag has
                        // been read.
                        outputWallet.Add(newFileObject);
                    }

                    line = file.ReadLine();
                }
                outputWallet.ChildObjects.Sort();
                file.Close();
            }
            catch
            {
                // Any exception while opening or reading the file, or while building objects, also
                // yields null, and nothing is saved.
                return null;
            }
            finally
            {
                if (file != null)
                {
                    file.Close();
                }
            }

            outputWallet.ChildObjects.Sort();
            // Saving happens only after the whole file has been parsed without error.
            CDataManager.GetDataManager().SaveWalletToFile(outputWallet);
            return outputWallet;
        }

        private CFolder LoadFolder(StreamReader file, String folderCaption, String folderIcon)
        {
            // Starts with the default folder icon, which is replaced only when the value field is
            // an integer inside the store icon range.
            CFolder newFolder = new CFolder(CWallet.EWalletType.wtNormal);
            newFolder.Caption = folderCaption;
            newFolder.IconIndex = (int)EObjectIconIndexes.oiiFOLDER_ICON_IDX;
            if (!String.IsNullOrEmpty(folderIcon))
            {
                try
                {
                    // For example "7" is kept only if it lies within the store range, while "abc"
                    // throws here, is swallowed, and leaves the default icon.
                    int iIconIndex = Convert.ToInt32(folderIcon);
                    if (iIconIndex >= (int)EObjectIconIndexes.oiiSTORE_START_INDEX && iIconIndex <= (int)EObjectIconIndexes.oiiSTORE_END_INDEX)
                    {
                        newFolder.IconIndex = iIconIndex;
                    }
                }
                catch
                {
                }
            }

            // reads the lines of the file
            String line = file.ReadLine();

            // Reads lines until this folder's /FolderClose; nested folders read their own close
            // tag in the recursive call, so the first close tag seen here belongs to this folder.
            while (line != null)
            {
                // process line
                String tagName, tagCaption, tagValue;
                if (GetLineElements(line, out tagName, out tagCaption, out tagValue))
                {
                    // check tagName
                    if (tagName.Equals("/FolderClose"))
                    {
                        newFolder.ChildObjects.Sort();
                        return newFolder;
                    }

                    // Tags other than Folder, Card and /FolderClose, including property lines
                    // outside a card, are ignored inside a folder.
                    if (tagName.Equals("Folder"))
                    {
                        CFolder newChildFolder = LoadFolder(file, tagCaption, tagValue);
                        if (newChildFolder == null)
                        {
                            // some import error
                            return null;
                        }

                        newFolder.Add(newChildFolder);
                    }

                    if (tagName.Equals("Card"))
                    {
                        CCard newCard = LoadCard(file, tagCaption, tagValue);
                        if (newCard == null)
                        {
                            // some import error
                            return null;
                        }

                        newFolder.Add(newCard);
                    }
                }

                line = file.ReadLine();
            }

            // warn user that there is a problem with the tags
            XtraMessageBox.Show(this.parentForm.LookAndFeel, "Different number of open \"Folder\" tags than \"/FolderClose\" tags. Please verify that for each \"Folder\" tag opened a corresponding \"/FolderClose\" tag is included. Importing aborted.", "File Format Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);

            // End of file came before this folder's /FolderClose, so the import fails.
            return null;
        }

        private CCard LoadCard(StreamReader file, String cardCaption, String cardIcon)
        {
            // Uses the same icon rule as folders, with the default card icon as the fallback.
            CCard newCard = new CCard(CWallet.EWalletType.wtNormal);
            newCard.Caption = cardCaption;
            newCard.IconIndex = (int)EObjectIconIndexes.oiiDEFAULT_CARD_ICON_IDX;
            if (!String.IsNullOrEmpty(cardIcon))
            {
                try
                {
                    int iIconIndex = Convert.ToInt32(cardIcon);
                    if (iIconIndex >= (int)EObjectIconIndexes.oiiSTORE_START_INDEX && iIconIndex <= (int)EObjectIconIndexes.oiiSTORE_END_INDEX)
                    {
                        newCard.IconIndex = iIconIndex;
                    }
                }
                catch
                {
                }
            }

            // reads the lines of the file
            String line = file.ReadLine();

            while (line != null)
            {
                // process line
                String tagName, tagCaption, tagValue;
                // Inside a card, every three-field line other than /CardClose is a property: the
                // tag names its type, followed by its caption and value. /CardClose is matched
                // ignoring case, unlike the folder tags.
                if (GetLineElements(line, out tagName, out tagCaption, out tagValue))
                {
                    // check tagName
                    if (tagName.Equals("/CardClose", StringComparison.CurrentCultureIgnoreCase))
                    {
                        return newCard;
                    }

                    // The property type comes from GetCardPropertyByString applied to the tag, and
                    // the factory builds the property from the caption and value. For example, a
                    // numeric-type line with the value "12a" fails Validate because of the letter
                    // and stops the import.
                    CCardProperty property = CCardPropertyFactory.GetProperty(tagCaption, tagValue, GetCardPropertyByString(tagName));
                    if (property.Validate())
                    {
                        newCard.AddProperty(property);
                    }
                    else
                    {
                        XtraMessageBox.Show(this.parentForm.LookAndFeel, "Value format error in one of the fields located within card: \"" + tagCaption + "\". Please verify the format used for each of the field values within this card. Import action aborted.", "File Format Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                        // One invalid field stops the whole import, not just this card.
                        return null;
                    }
                }

                line = file.ReadLine();
            }

            // warn user that there is a problem with the tags
            XtraMessageBox.Show(this.parentForm.LookAndFeel, "Different number of open \"Card\" tags than \"/CardClose\" tags. Please verify that for each \"Card\" tag opened a corresponding \"/CardClose\" tag is included. Importing aborted.", "File Format Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);

            // End of file came before /CardClose.
            return null;
        }

        private bool GetLineElements(String line, out String objType, out String objCaption, out String objValue)
        {
            objType = null; objCaption = null; objValue = null;

            // Splitting stops after two commas, so the value keeps any further commas:
            // "Note,Memo,a,b" gives tag "Note", caption "Memo" and value "a,b". Tags and captions
            // cannot contain commas, and fields are neither trimmed nor unquoted.
            String[] wordVector = line.Split(new String[] { "," }, 3, StringSplitOptions.None);

            if (wordVector.Length != 3)
            {
                // A line with fewer than two commas, including an empty line, splits into fewer
                // than three parts and is skipped by the callers.
                return false;
            }

            objType = wordVector[0];
            objCaption = wordVector[1];
            objValue = wordVector[2];

            return true;
        }
    }
} // namespace
