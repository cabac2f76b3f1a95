/*
 * Builds a new wallet from an XML export file. ImportWallet walks the file with a forward-only
 * XmlTextReader and hands each element that becomes a Folder or a Card to ParseFolder or
 * ParseCard. These recurse and read until their own end tag, so on return the reader has moved
 * past the start tag and the caller's next Read continues from there. Card children are read by
 * ParseField and ParseNote. ConvertIcon and ConvertType turn attribute text into icon indexes and
 * field kinds, falling back to a default.
 */
using System;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Security.Policy;
using System.Timers;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Xml;

internal sealed class XmlDatabaseImporter : ImporterBase
{
	public XmlDatabaseImporter(Form owner)
		: base(owner)
	{
	}

	/// <summary>
	/// These overrides take no input and each returns one fixed resource string, so changing the
	/// text means changing the resource, not this class.
	/// </summary>
	public override string WalletAppName()
	{
		return StringResources.DecodeString(1878231755);
	}

	public override string ExportInstructionsTitle()
	{
		return StringResources.DecodeString(1878231802);
	}

	public override string ExportInstructionsLable()
	{
		return StringResources.DecodeString(1878231687);
	}

	public override string ExportedFileFormatFilter()
	{
		return StringResources.DecodeString(1878231288);
	}

	public override string ExportedFileDefaultExt()
	{
		return StringResources.DecodeString(1878231177);
	}

	public override bool IsImportPage()
	{
		return false;
	}

	/// <summary>
	/// Exceptions from opening or reading the file propagate to the caller, and in that case
	/// nothing is saved.
	/// </summary>
	public override SecureContainer ImportWallet(string strFile, string strWalletPassword, string strWalletName, string strOption)
	{
		// The container gets a fresh Guid and the wallet name. It is filled, sorted and saved
		// before it is returned.
		SecureContainer container = new SecureContainer(CDataManager.CURRENT_WALLET_FILE_VERSION, Guid.NewGuid(), DateTime.MinValue, false, null, strWalletPassword, Guid.Empty, SecureContainer.EWalletType.wtNormal, null, true, 0, true) { Caption = strWalletName };
		XmlTextReader xtr = new XmlTextReader(strFile);
		// With no resolver set, external DTDs or entities named in the file are not fetched.
		xtr.XmlResolver = null;
		bool read = xtr.Read();
		while (read)
		{
			XmlNodeType nodeType = xtr.NodeType;
			// Only element starts are examined at this level; text, whitespace, comments and end
			// tags are skipped.
			if (nodeType != XmlNodeType.Element)
			{
				read = xtr.Read();
				continue;
			}
			// Both tests run in turn on the current node; after ParseFolder returns, the reader
			// has moved on, so the card test below looks at the node it stopped on rather than the
			// original start tag.
			if (string.Compare(xtr.Name, StringResources.DecodeString(1878231170)) == 0)
			{
				Folder folder = this.ParseFolder(xtr);
				container.Add(folder);
			}
			if (string.Compare(xtr.Name, StringResources.DecodeString(1878231219)) == 0)
			{
				Card card = this.ParseCard(xtr);
				container.Add(card);
			}
			read = xtr.Read();
		}
		xtr.Close();
		// Top-level children are sorted once, after all are added; nested folders sort their own
		// children in ParseFolder when their end tag is reached.
		container.ChildObjects.Sort();
		// The wallet is written to disk before the caller receives it, so a failed save means no
		// container is returned.
		CDataManager.GetDataManager().SaveWalletToFile(container);
		return container;
	}

	/// <summary>
	/// Builds one Folder from the current element, recursing for nested folders and passing cards
	/// to ParseCard, and returns when it meets an end tag with the folder element's name or when
	/// input runs out.
	/// </summary>
	private Folder ParseFolder(XmlTextReader xtr)
	{
		// The default caption and the folder icon stay in place when no caption attribute is
		// present.
		Folder folder = new Folder(SecureContainer.EWalletType.wtNormal);
		folder.Caption = StringResources.DecodeString(1878231212);
		folder.IconIndex = (int)SafeWallet.EObjectIconIndexes.oiiFOLDER_ICON_IDX;
		// IsEmptyElement must be read before moving to the attributes, because on an attribute
		// node it reports false; a self-closing folder then returns with no children.
		bool isEmptyElement = xtr.IsEmptyElement;
		// The scan stops at the first caption attribute; attributes after it are not looked at.
		while (xtr.MoveToNextAttribute())
		{
			if (string.Compare(xtr.Name, StringResources.DecodeString(1878211093)) == 0)
			{
				folder.Caption = xtr.Value;
				break;
			}
		}
		if (!isEmptyElement)
		{
			bool read = xtr.Read();
			while (read)
			{
				switch (xtr.NodeType)
				{
				case XmlNodeType.Element:
					// A nested folder's end tag is consumed by the recursive call and a card's by
					// ParseCard, so the EndElement case below only matches this folder's own
					// closing tag.
					if (string.Compare(xtr.Name, StringResources.DecodeString(1878231170)) == 0)
					{
						Folder subFolder = this.ParseFolder(xtr);
						folder.Add(subFolder);
					}
					if (string.Compare(xtr.Name, StringResources.DecodeString(1878231219)) == 0)
					{
						Card card = this.ParseCard(xtr);
						folder.Add(card);
					}
					break;
				case XmlNodeType.EndElement:
					if (string.Compare(xtr.Name, StringResources.DecodeString(1878231170)) == 0)
					{
						// Children are sorted only when the closing tag is reached; a folder
						// returned at end of input or from a self-closing element is not sorted.
						folder.ChildObjects.Sort();
						return folder;
					}
					break;
				}
				read = xtr.Read();
			}
		}
		return folder;
	}

	/// <summary>
	/// Reads one card: caption and icon come from attributes, fields and notes from child elements,
	/// and it returns on the matching card end tag or at end of input.
	/// </summary>
	private Card ParseCard(XmlTextReader xtr)
	{
		Card card = new Card(SecureContainer.EWalletType.wtNormal);
		card.Caption = StringResources.DecodeString(1878231122);
		bool isEmptyElement = xtr.IsEmptyElement;
		// Unlike ParseFolder this scan does not stop early, so both attributes are picked up and a
		// repeated attribute overwrites the earlier value.
		while (xtr.MoveToNextAttribute())
		{
			if (string.Compare(xtr.Name, StringResources.DecodeString(1878211093)) == 0)
			{
				card.Caption = xtr.Value;
			}
			if (string.Compare(xtr.Name, StringResources.DecodeString(1878231110)) == 0)
			{
				// The current index is passed as the fallback, so an icon name that matches
				// nothing leaves the Card's own default index in place.
				card.IconIndex = ConvertIcon(xtr.Value, card.IconIndex);
			}
		}
		// A self-closing card has no children; its attributes alone define it.
		if (isEmptyElement)
		{
			return card;
		}
		bool read = xtr.Read();
		while (read)
		{
			switch (xtr.NodeType)
			{
			case XmlNodeType.Element:
				if (string.Compare(xtr.Name, StringResources.DecodeString(1878231159)) == 0)
				{
					BaseDataField field = this.ParseField(xtr);
					// Fields and notes are attached through CardFields in document order.
					CardFields.Add(card, field);
				}
				if (string.Compare(xtr.Name, StringResources.DecodeString(1878231139)) == 0)
				{
					BaseDataField note = this.ParseNote(xtr);
					CardFields.Add(card, note);
				}
				break;
			case XmlNodeType.EndElement:
				if (string.Compare(xtr.Name, StringResources.DecodeString(1878231219)) == 0)
				{
					return card;
				}
				break;
			}
			read = xtr.Read();
		}
		return card;
	}

	/// <summary>
	/// Maps an icon name to an icon index by exact, case-sensitive comparison, tested top to
	/// bottom; several names share the same index, and a name that matches none returns def
	/// unchanged.
	/// </summary>
	private int ConvertIcon(string val, int def)
	{
		if (string.Compare(val, StringResources.DecodeString(1878231071)) == 0)
		{
			return 236;
		}
		if (string.Compare(val, StringResources.DecodeString(1878231040)) == 0)
		{
			return 136;
		}
		if (string.Compare(val, StringResources.DecodeString(1878231092)) == 0)
		{
			return 219;
		}
		if (string.Compare(val, StringResources.DecodeString(1878235093)) == 0)
		{
			return 219;
		}
		if (string.Compare(val, StringResources.DecodeString(1878235132)) == 0)
		{
			return 93;
		}
		if (string.Compare(val, StringResources.DecodeString(1878235111)) == 0)
		{
			return 162;
		}
		if (string.Compare(val, StringResources.DecodeString(1878235027)) == 0)
		{
			return 148;
		}
		if (string.Compare(val, StringResources.DecodeString(1878235008)) == 0)
		{
			return 5;
		}
		if (string.Compare(val, StringResources.DecodeString(1878235052)) == 0)
		{
			return 9;
		}
		if (string.Compare(val, StringResources.DecodeString(1878234953)) == 0)
		{
			return 22;
		}
		if (string.Compare(val, StringResources.DecodeString(1878234995)) == 0)
		{
			return 19;
		}
		if (string.Compare(val, StringResources.DecodeString(1878234983)) == 0)
		{
			return 210;
		}
		if (string.Compare(val, StringResources.DecodeString(1878234882)) == 0)
		{
			return 104;
		}
		if (string.Compare(val, StringResources.DecodeString(1878234832)) == 0)
		{
			return 24;
		}
		if (string.Compare(val, StringResources.DecodeString(1878234873)) == 0)
		{
			return 190;
		}
		if (string.Compare(val, StringResources.DecodeString(1878234860)) == 0)
		{
			return 109;
		}
		if (string.Compare(val, StringResources.DecodeString(1878234772)) == 0)
		{
			return 109;
		}
		if (string.Compare(val, StringResources.DecodeString(1878234797)) == 0)
		{
			return 238;
		}
		if (string.Compare(val, StringResources.DecodeString(1878234698)) == 0)
		{
			return 54;
		}
		if (string.Compare(val, StringResources.DecodeString(1878234743)) == 0)
		{
			return 225;
		}
		if (string.Compare(val, StringResources.DecodeString(1878234636)) == 0)
		{
			return 241;
		}
		if (string.Compare(val, StringResources.DecodeString(1878234669)) == 0)
		{
			return 225;
		}
		if (string.Compare(val, StringResources.DecodeString(1878234566)) == 0)
		{
			return 238;
		}
		if (string.Compare(val, StringResources.DecodeString(1878234509)) == 0)
		{
			return 113;
		}
		if (string.Compare(val, StringResources.DecodeString(1878234546)) == 0)
		{
			return 243;
		}
		if (string.Compare(val, StringResources.DecodeString(1878234535)) == 0)
		{
			return 96;
		}
		if (string.Compare(val, StringResources.DecodeString(1878234444)) == 0)
		{
			return 100;
		}
		if (string.Compare(val, StringResources.DecodeString(1878234468)) == 0)
		{
			return 91;
		}
		if (string.Compare(val, StringResources.DecodeString(1878234381)) == 0)
		{
			return 141;
		}
		if (string.Compare(val, StringResources.DecodeString(1878234426)) == 0)
		{
			return 204;
		}
		if (string.Compare(val, StringResources.DecodeString(1878234335)) == 0)
		{
			return 203;
		}
		if (string.Compare(val, StringResources.DecodeString(1878234352)) == 0)
		{
			return 238;
		}
		if (string.Compare(val, StringResources.DecodeString(1878234259)) == 0)
		{
			return 72;
		}
		if (string.Compare(val, StringResources.DecodeString(1878234284)) == 0)
		{
			return 216;
		}
		if (string.Compare(val, StringResources.DecodeString(1878234194)) == 0)
		{
			return 69;
		}
		return def;
	}

	/// <summary>
	/// Builds one field whose name and kind come from the caption attribute; without that attribute
	/// it keeps the default name and the plain string kind.
	/// </summary>
	private BaseDataField ParseField(XmlTextReader xtr)
	{
		string name = StringResources.DecodeString(1878234235);
		ItemKind kind = ItemKind.botCpString;
		bool isEmptyElement = xtr.IsEmptyElement;
		while (xtr.MoveToNextAttribute())
		{
			if (string.Compare(xtr.Name, StringResources.DecodeString(1878211093)) == 0)
			{
				name = xtr.Value;
				// The kind is chosen from the name text itself, so the name alone decides between
				// password, web address, email or plain string.
				kind = ConvertType(name, kind);
				break;
			}
		}
		// The field is created only after the attribute scan, since the factory needs the final
		// kind.
		BaseDataField field = FieldFactory.CreateField(kind);
		field.SetName(name);
		if (isEmptyElement)
		{
			return field;
		}
		// Only Text nodes are read; CDATA, whitespace and nested elements are passed over, and the
		// loop returns on the field's own end tag.
		while (xtr.Read())
		{
			switch (xtr.NodeType)
			{
			case XmlNodeType.Text:
				field.SetText(xtr.Value);
				break;
			case XmlNodeType.EndElement:
				if (string.Compare(xtr.Name, StringResources.DecodeString(1878231159)) == 0)
				{
					return field;
				}
				break;
			}
		}
		return field;
	}

	/// <summary>
	/// Returns the password kind for any of five names, the web address kind for two, the email
	/// kind for one, and def for anything else; comparisons are exact and case-sensitive.
	/// </summary>
	private ItemKind ConvertType(string val, ItemKind def)
	{
		if (string.Compare(val, StringResources.DecodeString(1878199078)) == 0 || string.Compare(val, StringResources.DecodeString(1878234222)) == 0 || string.Compare(val, StringResources.DecodeString(1878234142)) == 0 || string.Compare(val, StringResources.DecodeString(1878234127)) == 0 || string.Compare(val, StringResources.DecodeString(1878234172)) == 0)
		{
			return ItemKind.botCpPassword;
		}
		if (string.Compare(val, StringResources.DecodeString(1878234166)) == 0 || string.Compare(val, StringResources.DecodeString(1878234144)) == 0)
		{
			return ItemKind.botCpWebAddress;
		}
		if (string.Compare(val, StringResources.DecodeString(1878199033)) == 0)
		{
			return ItemKind.botCpEmail;
		}
		return def;
	}

	/// <summary>
	/// Reads a note element into a note field with a fixed name. As in ParseField, the last text
	/// node wins.
	/// </summary>
	private BaseDataField ParseNote(XmlTextReader xtr)
	{
		// The note field is built directly rather than through FieldFactory, and no attributes are
		// read for it.
		BaseDataField field = new NoteRule();
		field.SetName(StringResources.DecodeString(1878199014));
		// The reader is still on the element itself here, so IsEmptyElement can be read directly.
		if (xtr.IsEmptyElement)
		{
			return field;
		}
		while (xtr.Read())
		{
			switch (xtr.NodeType)
			{
			case XmlNodeType.Text:
				field.SetText(xtr.Value);
				break;
			case XmlNodeType.EndElement:
				if (string.Compare(xtr.Name, StringResources.DecodeString(1878231139)) == 0)
				{
					return field;
				}
				break;
			}
		}
		return field;
	}
}
