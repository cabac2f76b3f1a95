/*
 * Imports a wallet from an XML export in which Folder and Card elements nest and each Card holds
 * Property elements. All readers share one forward-only XmlTextReader. ImportWallet looks for
 * Folder and Card elements, the folder reader recurses into nested folders and cards, and the card
 * reader reads properties. Each reader returns at its own end tag, so the caller resumes just
 * after it. Captions, icons and property types come from attributes, with untitled defaults when
 * they are absent.
 */
using System;
using System.Xml;
using DevExpress.XtraEditors;

namespace SafeWallet.ImportExportWizards
{
    class ImportSafeWallet : ImportWalletInterface
    {
        // constructor
        public ImportSafeWallet(XtraForm lParentForm) : base(lParentForm)
        {
        }

        public override String WalletAppName()
        {
            return "SafeWallet";
        }

        public override String ExportInstructionsTitle()
        {
            return "Step 1. Export your SafeWallet wallet to an XML file";
        }

        public override String ExportInstructionsLable()
        {
            return "Open your wallet using SafeWallet, switch to the \"Tools\" tab at the top and click the \"Export\" button. Follow the wallet export wizard instructions and export your wallet to an XML file format. Remember the path of the exported wallet file as it will be used in the next step of this wizard.\n\nPress the Next button to proceed.";
        }

        public override String ExportedFileFormatFilter()
        {
            return "SafeWallet Exported Wallet (*.xml)|*.xml";
        }

        public override String ExportedFileDefaultExt()
        {
            return ".xml";
        }

        public override CWallet ImportWallet(String srcFileName, String outFileName, String Password, String WalletName)
        {
            CWallet outputWallet = new CWallet(outFileName, CDataManager.CURRENT_WALLET_FILE_VERSION, Guid.NewGuid(), DateTime.MinValue, false, null, Password, Guid.Empty, CWallet.EWalletType.wtNormal, null);
            outputWallet.Caption = WalletName;

            // read the file
            XmlTextReader xmlReader = new XmlTextReader(srcFileName);
            xmlReader.XmlResolver = null; // do not resolve external entities
            // Folder and Card elements not already inside another Folder or Card are read here,
            // because the nested readers move this same reader past everything they consume; other
            // element names are passed over.
            while (xmlReader.Read())
            {
                switch (xmlReader.NodeType)
                {
                    case XmlNodeType.Element: // The node is an element.
                        if (String.Compare(xmlReader.Name, "Folder") == 0)
                        {
                            // read the folder
                            outputWallet.Add(ImportWalletSafeWalletReadFolder(xmlReader));
                        }

                        if (String.Compare(xmlReader.Name, "Card") == 0)
                        {
                            // read the card
                            outputWallet.Add(ImportWalletSafeWalletReadCard(xmlReader));
                        }

                        break;
                    default:
                        break;
                }
            }

            xmlReader.Close();

            outputWallet.ChildObjects.Sort();
            // Unlike the CSV importer this method has no null return, and malformed XML surfaces
            // as an exception from the reader.
            CDataManager.GetDataManager().SaveWalletToFile(outputWallet);
            return outputWallet;
        }

        private CFolder ImportWalletSafeWalletReadFolder(XmlTextReader xmlReader)
        {
            // create the folder
            CFolder newFolder = new CFolder(CWallet.EWalletType.wtNormal);
            newFolder.Caption = "Untitled Folder";
            newFolder.IconIndex = (int)EObjectIconIndexes.oiiFOLDER_ICON_IDX;
            // IsEmptyElement must be read before moving to the attributes, because once the reader
            // sits on an attribute it reports false. Otherwise <Folder Caption="A"/> would start
            // reading the following siblings as its children.
            bool isEmpty = xmlReader.IsEmptyElement; // empty elements handling

            // read the attributes
            while (xmlReader.MoveToNextAttribute())
            {
                if (String.Compare(xmlReader.Name, "Caption") == 0)
                {
                    newFolder.Caption = xmlReader.Value;
                }

                if (String.Compare(xmlReader.Name, "Icon") == 0)
                {
                    // The icon is taken as given, without a range check; non-numeric text makes
                    // Int32.Parse throw, and this class does not catch it.
                    newFolder.IconIndex = Int32.Parse(xmlReader.Value);
                }
            }

            // read child elements
            if (!isEmpty)
            {
                // Reads until this folder's end tag; nested Folder end tags are consumed by the
                // recursive call, so the first Folder end tag seen here closes this folder.
                while (xmlReader.Read())
                {
                    switch (xmlReader.NodeType)
                    {
                        case XmlNodeType.Element: // The node is an element.
                            if (String.Compare(xmlReader.Name, "Folder") == 0)
                            {
                                // read the folder
                                newFolder.Add(ImportWalletSafeWalletReadFolder(xmlReader));
                            }

                            if (String.Compare(xmlReader.Name, "Card") == 0)
                            {
                                // read the card
                                newFolder.Add(ImportWalletSafeWalletReadCard(xmlReader));
                            }

                            break;
                        case XmlNodeType.EndElement:
                            // end folder element
                            if (String.Compare(xmlReader.Name, "Folder") == 0)
                            {
                                newFolder.ChildObjects.Sort();
                                return newFolder;
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
            else // empty elements
            {
                // A self-closing folder has no children and no end tag to wait for.
                return newFolder;
            }

            // Reached when the document ends before the Folder end tag, returning what was read so
            // far.
            return newFolder;
        }

        private CCard ImportWalletSafeWalletReadCard(XmlTextReader xmlReader)
        {
            CCard newCard = new CCard(CWallet.EWalletType.wtNormal);
            // Unlike folders, no default icon is set here, so a card without an Icon attribute
            // keeps whatever icon the CCard constructor gives it.
            newCard.Caption = "Untitled Card";
            bool isEmpty = xmlReader.IsEmptyElement; // empty elements handling

            // read the attributes
            while (xmlReader.MoveToNextAttribute())
            {
                if (String.Compare(xmlReader.Name, "Caption") == 0)
                {
                    newCard.Caption = xmlReader.Value;
                }

                if (String.Compare(xmlReader.Name, "Icon") == 0)
                {
                    newCard.IconIndex = Int32.Parse(xmlReader.Value);
                }
            }

            // For the same reason as with folders, a self-closing card has no properties and no
            // end tag.
            if (isEmpty)
            {
                return newCard;
            }

            while (xmlReader.Read())
            {
                switch (xmlReader.NodeType)
                {
                    case XmlNodeType.Element: // The node is an element.
                        // Each Property is read and added in document order; elements with other
                        // names inside a card are ignored.
                        if (String.Compare(xmlReader.Name, "Property") == 0)
                        {
                            newCard.AddProperty(ImportWalletSafeWalletReadProperty(xmlReader));
                        }
                        break;
                    // Any end tag other than Card, such as one for Property, is ignored here.
                    case XmlNodeType.EndElement:
                        // end card element
                        if (String.Compare(xmlReader.Name, "Card") == 0)
                        {
                            return newCard;
                        }
                        break;
                    default:
                        break;
                }
            }

            // Reached when the document ends before the Card end tag.
            return newCard;
        }

        private CCardProperty ImportWalletSafeWalletReadProperty(XmlTextReader xmlReader)
        {
            // These defaults apply when the Type or Caption attribute is missing: a plain string
            // field captioned "Untitled Field".
            CFileObject.EFileObjectType propertyType = CFileObject.EFileObjectType.botCpString;
            String propertyCaption = "Untitled Field";

            // read the attributes
            while (xmlReader.MoveToNextAttribute())
            {
                if (String.Compare(xmlReader.Name, "Type") == 0)
                {
                    propertyType = GetCardPropertyByString(xmlReader.Value);
                }

                if (String.Compare(xmlReader.Name, "Caption") == 0)
                {
                    propertyCaption = xmlReader.Value;
                }
            }

            // read value
            String propertyValue = xmlReader.ReadString();

            // The factory builds a property of the chosen type from the caption and text value;
            // unlike the CSV importer, the value is not checked with Validate before the property
            // is added.
            return CCardPropertyFactory.GetProperty(propertyCaption, propertyValue, propertyType);
        }
    }
}
