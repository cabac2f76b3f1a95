/*
 * Builds a new wallet from an XML export file produced by another password manager. ImportWallet
 * creates an empty wallet with the given file name, password and caption, then walks the XML with
 * a forward-only reader. Each top-level Folder or Card element is handed to a reader method that
 * consumes the element through its own end tag, so the outer loop continues after it. Folders
 * recurse into nested folders and cards, and cards turn their Field and Note children into
 * properties. Numeric icon and field-type codes are translated through switch tables with
 * fallbacks. The items are then sorted, the wallet is saved through the data manager, and the
 * wallet is returned.
 */
using System;
using System.Xml;

using System.IO;
using System.Windows.Forms;

namespace SafeWallet.ImportExportWizards
{
	class ImportHandySafePro : ImportWalletInterface
	{
		public ImportHandySafePro(DevExpress.XtraEditors.XtraForm lParentForm) : base(lParentForm)
		{

		}

		public override string WalletAppName()
		{
			return "Handy Safe Professional";
		}

		public override string ExportInstructionsTitle()
		{
			return "Step 1. Export your Handy Safe Pro data to an XML file";
		}

		public override string ExportInstructionsLable()
		{
			return "Open Handy Safe Professional and enter your wallet. Navigate to: \"File -> Export\". This will open a file selection dialog to choose your exported data destination file. Export your data to a specific file and remember the path of the exported file as it will be used in the next step of the wizard.\n\nPress the Next button to proceed.";
		}

		public override string ExportedFileFormatFilter()
		{
			return "Handy Safe Professional Exported Wallet (*.xml)|*.xml";
		}

		public override string ExportedFileDefaultExt()
		{
			return ".xml";
		}

		public override CWallet ImportWallet(string srcFileName, string outFileName, string Password, string WalletName)
		{
			// Each import gets a newly generated Guid; the other constructor arguments are fixed
			// values that are the same for every import.
			CWallet Wallet = new CWallet(outFileName, CDataManager.CURRENT_WALLET_FILE_VERSION, System.Guid.NewGuid(), DateTime.MinValue,
										 false, null, Password, System.Guid.Empty, CWallet.EWalletType.wtNormal, null);
			Wallet.Caption = WalletName;

			// Begin to load Folders and Cards
			XmlTextReader xmlReader = new XmlTextReader(srcFileName);
			// A null XmlResolver keeps the reader from fetching external entities or DTDs that the
			// file refers to.
			xmlReader.XmlResolver = null;
			// Only Element nodes are acted on. Elements inside a Folder or Card never reach this
			// loop, because the reader methods advance the reader past them.
			while (xmlReader.Read()) {
				if (xmlReader.NodeType == XmlNodeType.Element) {
					if (xmlReader.Name == "Folder") {
						CFolder importedFolder = ImportWalletHandySafeProReadFolder(xmlReader);
						if (importedFolder != null) {
							Wallet.Add(importedFolder);
						}
					}
					if (xmlReader.Name == "Card") {
						// The card reader never returns null, so no check is needed here.
						Wallet.Add(ImportWalletHandySafeProReadCard(xmlReader));
					}	
				}
			}
			xmlReader.Close();

			// Sort Wallet Items
			Wallet.ChildObjects.Sort();

			// Save Wallet
			CDataManager.GetDataManager().SaveWalletToFile(Wallet);

			return Wallet;
		}

		/// <summary>
		/// The reader must be positioned on a Folder start tag. The method returns null for a
		/// skipped folder, and otherwise returns the folder after reading through its matching end
		/// tag.
		/// </summary>
		private CFolder ImportWalletHandySafeProReadFolder(XmlTextReader xmlReader)
		{
			int folderID = 0;
			string folderCaption = "Untitled Folder";
			// This is captured before the attribute walk because IsEmptyElement is false while the
			// reader sits on an attribute.
			bool isEmptyElement = xmlReader.IsEmptyElement;

			while(xmlReader.MoveToNextAttribute()){
				if (xmlReader.Name == "name") {
					folderCaption = xmlReader.Value;
				}
				if (xmlReader.Name == "id") {
					// A non-numeric id makes Int32.Parse throw, which ends the whole import.
					folderID = Int32.Parse(xmlReader.Value);
				}
			}

			// Folders with a non-zero id are skipped.
			if (folderID != 0) {
				// The skipped element's content is read up to its own end tag, so the caller's
				// loop resumes after it.
				xmlReader.MoveToElement();
				if (!isEmptyElement) {
					// Reading stops only at an end tag at the folder's own depth. For a folder at
					// depth 1 with a child folder at depth 2, the child's end tag at depth 2 is
					// passed over.
					int skipDepth = xmlReader.Depth;
					while (xmlReader.Read() && !(xmlReader.NodeType == XmlNodeType.EndElement && xmlReader.Depth == skipDepth)) {
					}
				}
				// The skipped folder's nested cards and subfolders are dropped along with it.
				return null;
			}

			// create new folder
			CFolder folder = new CFolder(CWallet.EWalletType.wtNormal);
			folder.Caption = folderCaption;
			folder.IconIndex = (int)EObjectIconIndexes.oiiFOLDER_ICON_IDX;

			// For a self-closing Folder no Read is done, so the caller's next Read moves past it.
			if (!isEmptyElement) {
				while (xmlReader.Read()) {
					switch (xmlReader.NodeType) {
						case XmlNodeType.Element:
							if (xmlReader.Name == "Folder") {
								CFolder importedFolder = ImportWalletHandySafeProReadFolder(xmlReader);
								if (importedFolder != null) {
									folder.Add(importedFolder);
								}
							}
							if (xmlReader.Name == "Card") {
								folder.Add(ImportWalletHandySafeProReadCard(xmlReader));
							}	
							break;				
						case XmlNodeType.EndElement:
							// Nested Folder elements are consumed by the recursive call, so the
							// first Folder end tag that arrives here belongs to this folder.
							if (xmlReader.Name == "Folder") {
								folder.ChildObjects.Sort();
								return folder;
							}
							break;
					}
				}
			}

			// This is reached for an empty element, or when the input ends before the matching end
			// tag.
			return folder;
		}

		private CCard ImportWalletHandySafeProReadCard(XmlTextReader xmlReader)
		{
			CCard NewItem = new CCard(CWallet.EWalletType.wtNormal);
			NewItem.Caption = "Untitled Card";
			NewItem.IconIndex = (int)EObjectIconIndexes.oiiDEFAULT_CARD_ICON_IDX;
			// This is captured before the attribute walk for the same reason as in the folder
			// reader.
			bool isEmptyElement = xmlReader.IsEmptyElement;

			while (xmlReader.MoveToNextAttribute()) {
				if (xmlReader.Name == "name") {
					NewItem.Caption = xmlReader.Value;
				}
				if (xmlReader.Name == "icon") {
					// Icon codes that are missing from the table become index 0.
					NewItem.IconIndex = GetSafeWalletIconIndexFromHandySafeProIconIndex(Int32.Parse(xmlReader.Value));
				}
			}

			// A self-closing Card has no fields, and returning here keeps the loop below from
			// reading into sibling elements.
			if (isEmptyElement) {
				return NewItem;
			}

			while (xmlReader.Read()) {
				switch (xmlReader.NodeType) {
					case XmlNodeType.Element:
						if (xmlReader.Name == "Field") {
							// Only a Card end tag ends this loop, so the end tags left by Field
							// and Note elements are ignored.
							NewItem.AddProperty(ImportWalletHandySafeProReadProperty(xmlReader));
						}
						if (xmlReader.Name == "Note") {
							NewItem.AddProperty(ImportWalletHandySafeProReadNote(xmlReader));
						}
						break;
					case XmlNodeType.EndElement:
						if (xmlReader.Name == "Card") {
							return NewItem;
						}
						break;
				}
			}

			return NewItem;
		}

		/// <summary>
		/// Translates the source's icon code into this application's icon index. Codes not listed,
		/// such as 10 or anything above 34, fall back to 0.
		/// </summary>
		private int GetSafeWalletIconIndexFromHandySafeProIconIndex(int handySafeProIconIndex)
		{
			switch (handySafeProIconIndex) {
				case 1: return 5;
				case 2: return 236;
				case 3: return 216;
				case 4: return 136;
				case 5: return 102;
				case 6: return 203;
				case 7: return 12;
				case 8: return 225;
				case 9: return 93;
				case 11: return 46;
				case 12: return 225;
				case 13: return 238;
				case 14: return 45;
				case 15: return 243;
				case 16: return 94;
				case 17: return 190;
				case 18: return 241;
				case 19: return 102;
				case 20: return 54;
				case 21: return 97;
				case 22: return 238;
				case 23: return 130;
				case 24: return 84;
				case 25: return 91;
				case 26: return 183;
				case 27: return 9;
				case 28: return 10;
				case 29: return 11;
				case 30: return 82;
				case 31: return 172;
				case 32: return 13;
				case 33: return 16;
				case 34: return 15;
			}
			return 0;
		}

		private CCardProperty ImportWalletHandySafeProReadProperty(XmlTextReader xmlReader)
		{
			// When there is no type attribute, the field is imported as plain string with the name
			// shown below.
			CFileObject.EFileObjectType pType = CFileObject.EFileObjectType.botCpString;
			string pName = "Untitled Field";

			while (xmlReader.MoveToNextAttribute()) {
				if (xmlReader.Name == "name") {
					pName = xmlReader.Value;
				}
				if (xmlReader.Name == "type") {
					pType = GetCardPropertyTypeFromHandySafeProType(Int32.Parse(xmlReader.Value));
				}
			}

			// ReadString collects the element's text, which becomes the property value; the
			// factory creates the property subclass matching pType.
			return CCardPropertyFactory.GetProperty(pName, xmlReader.ReadString(), pType);
		}

		private CCardProperty ImportWalletHandySafeProReadNote(XmlTextReader xmlReader)
		{
			// Format:
			// <Note>Note content</Note>
			CFileObject.EFileObjectType pType = CFileObject.EFileObjectType.botCpNote;
			string pName = "Note";
			string noteContent = xmlReader.ReadString();
			return CCardPropertyFactory.GetProperty(pName, noteContent, pType);
		}

		/// <summary>
		/// Only the codes 1, 2, 3 and 6 are recognised; every other code, like 3 itself, becomes a
		/// string field.
		/// </summary>
		private CFileObject.EFileObjectType GetCardPropertyTypeFromHandySafeProType(int propTypeHandySafePro)
		{
			switch (propTypeHandySafePro)
			{
				case 1:  return CFileObject.EFileObjectType.botCpNumeric;
				case 2:  return CFileObject.EFileObjectType.botCpPhoneNumber;
				case 3:  return CFileObject.EFileObjectType.botCpString;
				case 6:  return CFileObject.EFileObjectType.botCpPassword;
				default: return CFileObject.EFileObjectType.botCpString;
			}
		}
	}
}
