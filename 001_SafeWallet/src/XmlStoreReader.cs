using System;
using System.IO;
using System.Xml;

/// <summary>
/// This reader only imports the XML format, and IsWritable always returns false.
/// </summary>
internal sealed class XmlStoreReader : ImporterBase
{
	public XmlStoreReader(System.Windows.Forms.Form observer) : base(observer)
	{
	}

	public override string GetFormatName()
	{
		return "version";
	}

	public override string GetDefaultExtension()
	{
		return "1";
	}

	public override string GetFileFilter()
	{
		return "Wallet";
	}

	public override string GetDisplayName()
	{
		return "";
	}

	public override string GetDescription()
	{
		return "";
	}

	public override bool IsWritable()
	{
		return false;
	}

	public override SecureContainer ReadDatabase(string sourceFileName, string fileName, string fileFriendlyName, string password)
	{
		SecureContainer wallet = new SecureContainer(fileFriendlyName, 1, Guid.NewGuid(), DateTime.MinValue, false, null, fileName, Guid.Empty, SecureContainer.GroupKind.password, null, true, 0, true);

		// Open a stream to the file containing our XML and loop through until we have process the whole string.
		XmlTextReader reader = new XmlTextReader(sourceFileName);
		// With no resolver, external DTDs and entities are not fetched while parsing.
		reader.XmlResolver = null;
		while (reader.Read())
		{
			switch (reader.NodeType)
			{
			case XmlNodeType.Element:
				// Nested directories and items never reach this loop, because the recursive
				// readers advance the shared reader past their own end elements.
				if (string.Compare(reader.Name, RowDirectoryX) == 0)
				{
					Folder c = DeserializeDirectory(reader);
					wallet.AddChild(c);
				 }
				if (string.Compare(reader.Name, RowDataItemX) == 0)
				{
					Card di = DeserializeDataItem(reader);
					wallet.AddChild(di);
				}
				break;
			}
		}
		// Close the xml
		reader.Close();
		// make sure the list if ordered
		wallet.GetChildren().Sort();
		// The imported safe is written to disk before it is returned.
		wallet.SaveToDisk();
		return wallet;
	}
	
	private Folder DeserializeDirectory(XmlTextReader reader)
	{
		Folder newDir = new Folder(SecureContainer.GroupKind.password);
		newDir.SetName("");
		newDir.SetIconIndex(180);
		// IsEmptyElement must be read before MoveToNextAttribute, because on an attribute node it
		// reports false. An empty directory would then read on into the content that follows it.
		bool isEmptyElement = reader.IsEmptyElement;
		while (reader.MoveToNextAttribute())
		{
			if (string.Compare(reader.Name, "id") == 0)
			{
				newDir.SetName(reader.Value);
			}
			if (string.Compare(reader.Name, "i") == 0)
			{
				// A non-numeric "i" value throws FormatException out of the whole import.
				newDir.SetIconIndex(int.Parse(reader.Value));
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
						Folder c = DeserializeDirectory(reader);
						newDir.AddChild(c);
					}
					if (string.Compare(reader.Name, RowDataItemX) == 0)
					{
						Card di = DeserializeDataItem(reader);
						newDir.AddChild(di);
					}
					break;
				case XmlNodeType.EndElement:
					if (string.Compare(reader.Name, RowDirectoryX) == 0)
					{
						// Children are sorted only when the directory's end element is reached. If
						// the file ends first, the directory is returned unsorted.
						newDir.GetChildren().Sort();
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
		Card newDataItem = new Card(SecureContainer.GroupKind.password);
		newDataItem.SetName("");

		// Retrieve the name and icon index attributes.
		while (reader.MoveToNextAttribute())
		{
			if (string.Compare(reader.Name, "id") == 0)
			{
				newDataItem.SetName(reader.Value);
			}
			if (string.Compare(reader.Name, "i") == 0)
			{
				newDataItem.SetIconIndex(int.Parse(reader.Value));
			}
			if (string.Compare(reader.Name, "p") == 0)
			{
				// The comparison ignores case, and any value other than "yes" leaves the item
				// unprotected.
				newDataItem.SetProtected(string.Compare(reader.Value, "yes", true) == 0);
			}
		}

		while (reader.Read())
		{
			switch (reader.NodeType)
			{
			case XmlNodeType.Element:
				if (string.Compare(reader.Name, "fields") == 0)
				{
					newDataItem.AddField(DeserializeDataFields(reader));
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
		// This type is used when the field has no "t" attribute.
		ItemKind dataType = ItemKind.botCpString;
		string name = "";

		// Retrieve the field id and type attributes.
		while (reader.MoveToNextAttribute())
		{
			if (string.Compare(reader.Name, "t") == 0)
			{
				dataType = ConvertStringToDataType(reader.Value);
			}
			if (string.Compare(reader.Name, "id") == 0)
			{
				name = reader.Value;
			}
		}
		string valueString = reader.ReadString();
		return FieldFactory.CreateField(name, valueString, dataType);
	}
}
