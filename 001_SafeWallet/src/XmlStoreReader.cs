/*
 * Imports an XML export into a new wallet. It walks the document and builds a Folder or Card for
 * each matching element, recursing into nested folders and filling card fields from "fields" child
 * elements. It then sorts the children, saves the wallet through the data manager and returns it.
 * Each Deserialize method starts with the reader on an element's start tag, reads that tag's
 * attributes, and consumes nodes up to the matching end tag, so the caller's loop resumes after
 * the element.
 */
using System;
using System.IO;
using System.Xml;

internal sealed class XmlStoreReader : ImporterBase
{
	// Element names of a folder and of a card in the file, as the export writes them.
	private static readonly string RowDirectoryX = StringResources.DecodeString(1878198391);
	private static readonly string RowDataItemX = StringResources.DecodeString(1878237155);

	public XmlStoreReader(System.Windows.Forms.Form owner) : base(owner)
	{
	}

	public override string WalletAppName()
	{
		return "version";
	}

	public override string ExportInstructionsTitle()
	{
		return "1";
	}

	public override string ExportInstructionsLable()
	{
		return "Wallet";
	}

	public override string ExportedFileFormatFilter()
	{
		return "";
	}

	public override string ExportedFileDefaultExt()
	{
		return "";
	}

	public override bool IsImportPage()
	{
		return false;
	}

	public override SecureContainer ImportWallet(string sourceFileName, string walletPassword, string walletName, string importKey)
	{
		// The new wallet gets a fresh guid, the supplied password and the caption walletName;
		// folders and cards are added to it as they are read.
		SecureContainer wallet = new SecureContainer(CDataManager.CURRENT_WALLET_FILE_VERSION, Guid.NewGuid(), DateTime.MinValue, false, null, walletPassword, Guid.Empty, SecureContainer.EWalletType.wtNormal, null, true, 0, true) { Caption = walletName };

		// Open a stream to the file containing our XML and loop through until we have process the whole string.
		XmlTextReader reader = new XmlTextReader(sourceFileName);
		// With no resolver, external resources such as DTDs or entities referenced by the file are
		// not fetched.
		reader.XmlResolver = null;
		while (reader.Read())
		{
			switch (reader.NodeType)
			{
			case XmlNodeType.Element:
				if (string.Compare(reader.Name, RowDirectoryX) == 0)
				{
					Folder directory = DeserializeDirectory(reader);
					wallet.Add(directory);
				 }
				if (string.Compare(reader.Name, RowDataItemX) == 0)
				{
					Card dataItem = DeserializeDataItem(reader);
					wallet.Add(dataItem);
				}
				break;
			}
		}
		// Close the xml
		reader.Close();
		// make sure the list if ordered
		wallet.ChildObjects.Sort();
		// The wallet is written to disk before it is returned, so a caller gets an already saved
		// wallet.
		CDataManager.GetDataManager().SaveWalletToFile(wallet);
		return wallet;
	}
	
	private Folder DeserializeDirectory(XmlTextReader reader)
	{
		Folder newDir = new Folder(SecureContainer.EWalletType.wtNormal);
		newDir.Caption = "";
		newDir.IconIndex = (int)SafeWallet.EObjectIconIndexes.oiiFOLDER_ICON_IDX;
		// Captured before moving onto attributes, because IsEmptyElement reports false once the
		// reader sits on an attribute node.
		bool isEmptyElement = reader.IsEmptyElement;
		while (reader.MoveToNextAttribute())
		{
			if (string.Compare(reader.Name, "id") == 0)
			{
				newDir.Caption = reader.Value;
			}
			if (string.Compare(reader.Name, "i") == 0)
			{
				// int.Parse throws on a non-numeric value; nothing here catches it, so the
				// exception propagates out of ImportWallet.
				newDir.IconIndex = int.Parse(reader.Value);
			}
		}

		// Process more only if the Directory is not empty.
		if (isEmptyElement == false)
		{
			while (reader.Read())
			{
				switch (reader.NodeType)
				{
				case XmlNodeType.Element:
					if (string.Compare(reader.Name, RowDirectoryX) == 0)
					{
						Folder directory = DeserializeDirectory(reader);
						newDir.Add(directory);
					}
					if (string.Compare(reader.Name, RowDataItemX) == 0)
					{
						Card dataItem = DeserializeDataItem(reader);
						newDir.Add(dataItem);
					}
					break;
				// Nested folders consume their own end tags in their recursive calls. The first
				// folder end tag seen here therefore closes this folder.
				case XmlNodeType.EndElement:
					if (string.Compare(reader.Name, RowDirectoryX) == 0)
					{
						newDir.ChildObjects.Sort();
						return newDir;
					}
					break;
				}
			}
		}

		return newDir;
	}

	private Card DeserializeDataItem(XmlTextReader reader)
	{
		Card newDataItem = new Card(SecureContainer.EWalletType.wtNormal);
		newDataItem.Caption = "";

		// Retrieve the name and icon index attributes.
		bool isEmptyElement = reader.IsEmptyElement;
		while (reader.MoveToNextAttribute())
		{
			if (string.Compare(reader.Name, "id") == 0)
			{
				newDataItem.Caption = reader.Value;
			}
			if (string.Compare(reader.Name, "i") == 0)
			{
				newDataItem.IconIndex = int.Parse(reader.Value);
			}
			if (string.Compare(reader.Name, "p") == 0)
			{
				// "yes" in any letter case marks the card as a favorite; any other value clears
				// it.
				newDataItem.FavoriteCard = string.Compare(reader.Value, "yes", true) == 0;
			}
		}

		// An empty card element has no children to read, so the loop is skipped and the card keeps
		// only its attribute values.
		while (!isEmptyElement && reader.Read())
		{
			switch (reader.NodeType)
			{
			case XmlNodeType.Element:
				if (string.Compare(reader.Name, "fields") == 0)
				{
					CardFields.Add(newDataItem, DeserializeDataFields(reader));
				}
				break;
			case XmlNodeType.EndElement:
				if (string.Compare(reader.Name, RowDataItemX) == 0)
				{
					return newDataItem;
				}
				break;
			}
		}

		return newDataItem;
	}

	private BaseDataField DeserializeDataFields(XmlTextReader reader)
	{
		// A field without a "t" attribute keeps this default type.
		ItemKind dataType = ItemKind.botCpString;
		string name = "";

		// Retrieve the field id and type attributes.
		while (reader.MoveToNextAttribute())
		{
			if (string.Compare(reader.Name, "t") == 0)
			{
				dataType = (ItemKind)GetCardPropertyByString(reader.Value);
			}
			if (string.Compare(reader.Name, "id") == 0)
			{
				name = reader.Value;
			}
		}
		// The element's text content becomes the field's value, and FieldFactory combines it with
		// the name and type read from the attributes.
		string valueString = reader.ReadString();
		return FieldFactory.CreateField(name, valueString, dataType);
	}
}
