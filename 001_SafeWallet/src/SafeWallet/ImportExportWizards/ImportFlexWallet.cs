/*
 * Builds a new wallet from a FlexWallet XML export and supplies fixed wizard text for that import.
 * ImportWallet streams the file with an XmlTextReader and hands each category element to a
 * recursive folder reader and each card element to a card reader. The card reader in turn hands
 * field and notes elements to property readers. All readers share the one XmlTextReader, consume
 * input up to their own closing tag and return there, so the caller's loop resumes after that
 * element; self-closing elements return at once because they have no end tag. The wallet and each
 * folder sort their children, and the finished wallet is saved before it is returned.
 */
using System;
using System.Xml;
using DevExpress.XtraEditors;


namespace SafeWallet.ImportExportWizards
{
    class ImportFlexWallet:ImportWalletInterface
    {
        public ImportFlexWallet(XtraForm lParentForm):base(lParentForm)
        {
        }

        public override string WalletAppName()
        {
            return "FlexWallet";
        }

        public override string ExportInstructionsTitle()
        {
            return "Step 1. Export your FlexWallet wallet to an XML file";
        }

        public override string ExportInstructionsLable()
        {
            return "Open your wallet using FlexWallet and navigate to: \"File -> Import and Export Data...\". This option will open FlexWallet's Import and Export wizard. Choose the first radio box option \"Export data from the current wallet\" and click the Next button.\n\nIn the next form you are asked to choose the exported file format, choose the second XML option. Click the Next button and choose a folder on your computer to save the exported wallet file too. Remember the path of the exported wallet file as it will be used in the next step of the wizard.\n\nPress the Next button to proceed.";
        }

        public override string ExportedFileFormatFilter()
        {
            return "FlexWallet Exported Wallet (*.xml)|*.xml";
        }

        public override string ExportedFileDefaultExt()
        {
            return ".xml";
        }

        /// <summary>
        /// srcFileName is the XML export and outFileName, Password and WalletName go into the new
        /// wallet. Parse errors thrown by the reader propagate out of this method.
        /// </summary>
        public override CWallet ImportWallet(string srcFileName,string outFileName,string Password,string WalletName)
        {
            CWallet newWallet = new CWallet(outFileName, CDataManager.CURRENT_WALLET_FILE_VERSION, Guid.NewGuid(), DateTime.MinValue, false, null, Password, Guid.Empty, CWallet.EWalletType.wtNormal, null);
            newWallet.Caption = WalletName;

            XmlTextReader xmlReader = new XmlTextReader(srcFileName);
            // With no resolver, the reader does not fetch external resources such as DTDs
            // referenced by the file.
            xmlReader.XmlResolver = null;

            while (xmlReader.Read())
            {
                switch (xmlReader.NodeType)
                {
                    case XmlNodeType.Element:
                        // Only category and card elements matter at this level. Anything else,
                        // including stray field elements, is skipped, because the sub-readers
                        // consume everything inside the elements they handle.
                        if (string.Compare(xmlReader.Name, "category") == 0)
                        {
                            newWallet.Add(this.ImportWalletFromFlexWallet2006ReadFolder(xmlReader));
                        }

                        // This test also runs after a category was read. By then the reader sits
                        // on that category's end tag, or on an attribute of an empty one, so the
                        // test does not match it.
                        if (string.Compare(xmlReader.Name, "card") == 0)
                        {
                            newWallet.Add(this.ImportWalletFromFlexWallet2006ReadCard(xmlReader));
                        }

                        break;
                }
            }

            xmlReader.Close();
            // Sorts only the top level; each folder sorts its own children when its end tag is
            // reached.
            newWallet.ChildObjects.Sort();
            CDataManager.GetDataManager().SaveWalletToFile(newWallet);
            return newWallet;
        }

        /// <summary>
        /// Entered with the reader on a category start tag. Returns with it on the matching end
        /// tag, on an attribute node when the element is self-closing, or at end of input.
        /// </summary>
        private CFolder ImportWalletFromFlexWallet2006ReadFolder(XmlTextReader xmlReader)
        {
            CFolder newFolder = new CFolder(CWallet.EWalletType.wtNormal);
            newFolder.Caption = "Untitled Folder";
            newFolder.IconIndex = (int)EObjectIconIndexes.oiiFOLDER_ICON_IDX;

            // Must be read while the reader is still on the element; after MoveToNextAttribute the
            // property describes the attribute node instead.
            bool isEmpty = xmlReader.IsEmptyElement;

            // Stops at the first name attribute; without one, the caption stays "Untitled Folder".
            while (xmlReader.MoveToNextAttribute())
            {
                if (string.Compare(xmlReader.Name, "name") == 0)
                {
                    newFolder.Caption = xmlReader.Value;
                    break;
                }
            }

            if (isEmpty)
            {
                return newFolder;
            }

            // Calling Read on an attribute node moves on to the first node inside the element.
            while (xmlReader.Read())
            {

                switch (xmlReader.NodeType)
                {
                    case XmlNodeType.Element:
                        // Recursion handles nesting, because an inner category consumes its own
                        // end tag, so the category end tag seen below belongs to this folder. For
                        // example, with <category name="A"><category name="B"/><card/></category>,
                        // B returns at once, the card is read, and then A's end tag closes A.
                        if (string.Compare(xmlReader.Name, "category") == 0)
                        {
                            newFolder.Add(this.ImportWalletFromFlexWallet2006ReadFolder(xmlReader));
                        }

                        if (string.Compare(xmlReader.Name, "card") == 0)
                        {
                            newFolder.Add(this.ImportWalletFromFlexWallet2006ReadCard(xmlReader));
                        }

                        break;
                    case XmlNodeType.EndElement:
                        if (string.Compare(xmlReader.Name, "category") == 0)
                        {
                            newFolder.ChildObjects.Sort();
                            return newFolder;
                        }

                        break;
                }

            }

            // Reached only if the input ends before the closing tag; the folder is then returned
            // unsorted.
            return newFolder;
        }

        private CCard ImportWalletFromFlexWallet2006ReadCard(XmlTextReader xmlReader)
        {
            CCard newCard = new CCard(CWallet.EWalletType.wtNormal);
            newCard.Caption = "Untitled Card";

            // Read before moving to the attributes; a self-closing card has no end tag.
            bool isEmpty = xmlReader.IsEmptyElement;

            while (xmlReader.MoveToNextAttribute())
            {
                if (string.Compare(xmlReader.Name, "name") == 0)
                {
                    newCard.Caption = xmlReader.Value;
                }

                if (string.Compare(xmlReader.Name, "template") == 0)
                {
                    // The card's current IconIndex is passed as the fallback, so an unknown
                    // template leaves it unchanged. This loop does not break, so name and template
                    // are both read in either order.
                    newCard.IconIndex = this.ImportWalletFromFlexWallet2006GetTemplateMatchingIcon(xmlReader.Value, newCard.IconIndex);
                }
            }

            if (isEmpty)
            {
                return newCard;
            }

            while (xmlReader.Read())
            {

                switch (xmlReader.NodeType)
                {
                    case XmlNodeType.Element:

                        // Only field and notes children become properties. Other children are
                        // passed over, and their end tags are ignored unless named card.
                        if (string.Compare(xmlReader.Name, "field") == 0)
                        {
                            newCard.AddProperty(this.ImportWalletFromFlexWallet2006ReadProperty(xmlReader));
                        }

                        if (string.Compare(xmlReader.Name, "notes") == 0)
                        {
                            newCard.AddProperty(this.ImportWalletFromFlexWallet2006ReadNote(xmlReader));
                        }

                        break;

                    case XmlNodeType.EndElement:

                        if (string.Compare(xmlReader.Name, "card") == 0)
                        {
                            return newCard;
                        }

                        break;
                }

            }

            return newCard;
        }

        /// <summary>
        /// Maps a template name to a fixed icon index by exact, case-sensitive match. For example,
        /// "Calling Card" gives 236, while "calling card" or an unlisted template returns
        /// DefaultIcon. Several templates share an index.
        /// </summary>
        private int ImportWalletFromFlexWallet2006GetTemplateMatchingIcon(string FWTemplateName, int DefaultIcon)
        {
            if (string.Compare(FWTemplateName, @"Calling Card") == 0) { return 236; }
            if (string.Compare(FWTemplateName, @"Clothing Size") == 0) { return 136; }
            if (string.Compare(FWTemplateName, @"Dining: Pick-up/Delivery") == 0) { return 219; }
            if (string.Compare(FWTemplateName, @"Dining: Restaurant") == 0) { return 219; }
            if (string.Compare(FWTemplateName, @"Emergency Contacts") == 0) { return 93; }
            if (string.Compare(FWTemplateName, @"Event") == 0) { return 162; }
            if (string.Compare(FWTemplateName, @"Exercise") == 0) { return 148; }
            if (string.Compare(FWTemplateName, @"Finance: Bank Account") == 0) { return 5; }
            if (string.Compare(FWTemplateName, @"Finance: Credit Card") == 0) { return 9; }
            if (string.Compare(FWTemplateName, @"Finance: Investment") == 0) { return 22; }
            if (string.Compare(FWTemplateName, @"Finance: Loan") == 0) { return 19; }
            if (string.Compare(FWTemplateName, @"Frequent Flyer Account") == 0) { return 210; }
            if (string.Compare(FWTemplateName, @"Garage Door Opener/Other Remote Control") == 0) { return 104; }
            if (string.Compare(FWTemplateName, @"Generic: Account") == 0) { return 24; }
            if (string.Compare(FWTemplateName, @"Generic: Notes") == 0) { return 190; }
            if (string.Compare(FWTemplateName, @"Generic: Password") == 0) { return 109; }
            if (string.Compare(FWTemplateName, @"Generic: Password (with history)") == 0) { return 109; }
            if (string.Compare(FWTemplateName, @"Health: Insurance Policy") == 0) { return 238; }
            if (string.Compare(FWTemplateName, @"Health: Prescription") == 0) { return 54; }
            if (string.Compare(FWTemplateName, @"Identification: Driver's License") == 0) { return 225; }
            if (string.Compare(FWTemplateName, @"Identification: Passport") == 0) { return 241; }
            if (string.Compare(FWTemplateName, @"Identification: Social Security Card") == 0) { return 225; }
            if (string.Compare(FWTemplateName, @"Identification: Voter Registration/Affiliation") == 0) { return 238; }
            if (string.Compare(FWTemplateName, @"Insurance Policy") == 0) { return 113; }
            if (string.Compare(FWTemplateName, @"Library Card") == 0) { return 243; }
            if (string.Compare(FWTemplateName, @"Lock Combination") == 0) { return 96; }
            if (string.Compare(FWTemplateName, @"Online: Internet Service Provider") == 0) { return 100; }
            if (string.Compare(FWTemplateName, @"Online: Web Site") == 0) { return 91; }
            if (string.Compare(FWTemplateName, @"Pet Info") == 0) { return 141; }
            if (string.Compare(FWTemplateName, @"Shopping: Gift Ideas for Her") == 0) { return 204; }
            if (string.Compare(FWTemplateName, @"Shopping: Gift Ideas for Him") == 0) { return 203; }
            if (string.Compare(FWTemplateName, @"Shopping: Product Warranty") == 0) { return 238; }
            if (string.Compare(FWTemplateName, @"Software License / Registration Code") == 0) { return 72; }
            if (string.Compare(FWTemplateName, @"Vehicle Profile") == 0) { return 216; }
            if (string.Compare(FWTemplateName, @"Voice Mail Codes") == 0) { return 69; }
            return DefaultIcon;
        }

        private CCardProperty ImportWalletFromFlexWallet2006ReadProperty(XmlTextReader xmlReader)
        {
            // These defaults are used when the field has no name attribute: a plain string
            // property captioned "Untitled Field".
            string FlexWalletPropCaption = "Untitled Field";
            CFileObject.EFileObjectType propType = CFileObject.EFileObjectType.botCpString;
            // Read before moving to the attributes; a self-closing field has no end tag.
            bool isEmpty = xmlReader.IsEmptyElement;

            while (xmlReader.MoveToNextAttribute())
            {
                if (string.Compare(xmlReader.Name, "name") == 0)
                {
                    FlexWalletPropCaption = xmlReader.Value;
                    // The property type is chosen from the field's name, so a field named "PIN"
                    // becomes a password property while "Pin" stays a string.
                    propType = ImportWalletFromFlexWallet2006GetPropTypeFromTypeName(FlexWalletPropCaption, propType);

                    break;
                }
            }

            // The property is created only after the attributes are read, because its type depends
            // on the name.
            CCardProperty newCardProp = CCardPropertyFactory.GetProperty(propType);
            newCardProp.Caption = FlexWalletPropCaption;

            if (isEmpty)
            {
                return newCardProp;
            }

            while (xmlReader.Read())
            {

                switch (xmlReader.NodeType)
                {
                    // Only Text nodes set the value; if the content arrives as several Text nodes,
                    // the last one wins. CDATA and whitespace nodes are not Text nodes and are
                    // ignored, and a field with no text keeps the property's initial value.
                    case XmlNodeType.Text:
                        newCardProp.Value = xmlReader.Value;
                        break;

                    case XmlNodeType.EndElement:
                        if (string.Compare(xmlReader.Name, "field") == 0)
                        {
                            return newCardProp;
                        }

                        break;
                }
            }

            return newCardProp;
        }

        /// <summary>
        /// Uses exact, case-sensitive matching. For instance, "Curr. Pwd" maps to password, "Web
        /// Site" to web address and "Email" to email, while anything else, such as "E-mail",
        /// returns defaultValue.
        /// </summary>
        private CFileObject.EFileObjectType ImportWalletFromFlexWallet2006GetPropTypeFromTypeName(
            string PropCaption, CFileObject.EFileObjectType defaultValue)
        {
            if ((string.Compare(PropCaption, @"Password") == 0) ||
                (string.Compare(PropCaption, @"Curr. Pwd") == 0) ||
                (string.Compare(PropCaption, @"Old Pwd1") == 0) ||
                (string.Compare(PropCaption, @"Old Pwd2") == 0) ||
                (string.Compare(PropCaption, @"PIN") == 0))
            {
                return CFileObject.EFileObjectType.botCpPassword;
            }
            if ((string.Compare(PropCaption, @"Url") == 0) ||
                (string.Compare(PropCaption, @"Web Site") == 0))
            {
                return CFileObject.EFileObjectType.botCpWebAddress;
            }
            if (string.Compare(PropCaption, @"Email") == 0)
            { return CFileObject.EFileObjectType.botCpEmail; }
            return defaultValue;
        }

        private CCardProperty ImportWalletFromFlexWallet2006ReadNote(XmlTextReader xmlReader)
        {
            // Always builds a note property with a fixed caption; the notes element's attributes
            // are not read.
            CCardProperty newCardProp = new CNoteCardProperty();
            newCardProp.Caption = "Note";

            // A self-closing notes element has no end tag.
            if (xmlReader.IsEmptyElement)
            {
                return newCardProp;
            }

            while (xmlReader.Read())
            {

                switch (xmlReader.NodeType)
                {
                    // Uses the same text handling as fields: the last Text node inside notes
                    // becomes the value.
                    case XmlNodeType.Text:
                        newCardProp.Value = xmlReader.Value;
                        break;

                    case XmlNodeType.EndElement:
                        if (string.Compare(xmlReader.Name, "notes") == 0)
                        {
                            return newCardProp;
                        }

                        break;
                }
            }

            return newCardProp;
        }

    }
}
