/*
 * Imports an XML export into a new SecureContainer and saves it. One forward-only XmlTextReader is
 * passed through ImportWallet, ReadFolder, ReadCard and ReadCryptValue; each reads up to its own
 * element's end tag, so the caller carries on right after it. Folders nest by recursion, and each
 * card field element is read as an id and value pair and turned into a typed field. No level
 * returns null: an unclosed element simply ends at end of file with what was read. The helpers at
 * the end map icon names and field ids to icon indexes and field kinds.
 */
using System;
using System.Xml;

internal sealed class XmlImporter : ImporterBase
{
	public XmlImporter(System.Windows.Forms.Form owner)
		: base(owner)
	{
	}

	public override String WalletAppName()
	{
		return StringResources.DecodeString(1878237347);
	}

	public override String ExportInstructionsTitle()
	{
		return StringResources.DecodeString(1878139222);
	}

	public override String ExportInstructionsLable()
	{
		return StringResources.DecodeString(1878139155);
	}

	public override String ExportedFileFormatFilter()
	{
		return StringResources.DecodeString(1878142891);
	}

	public override String ExportedFileDefaultExt()
	{
		return StringResources.DecodeString(1878231177);
	}

	public override Boolean IsImportPage()
	{
		return false;
	}

	public override SecureContainer ImportWallet(String P_file, String P_password, String P_walletName, String P_pathInDB)
	{
		// New container keyed with P_password and named P_walletName, with a fresh Guid; the
		// imported items are added to it.
		SecureContainer tempWallet = new SecureContainer(CDataManager.CURRENT_WALLET_FILE_VERSION, Guid.NewGuid(), DateTime.MinValue, false, null, P_password, Guid.Empty, SecureContainer.EWalletType.wtNormal, null, true, 0, true) { Caption = P_walletName };

		XmlTextReader qtextReader = new XmlTextReader(P_file);
		// With no resolver set, external resources such as DTDs are not fetched.
		qtextReader.XmlResolver = null;
		// Reader exceptions on malformed XML are not caught here, so they reach the caller and
		// nothing is saved.
		while (qtextReader.Read())
		{
			switch (qtextReader.NodeType)
			{
				case XmlNodeType.Element:
					// String.Compare uses the current culture and returns 0 when equal. Folder and
					// card elements are taken wherever this loop meets them, even inside wrapper
					// elements; those inside a folder never get here, because ReadFolder consumes
					// them.
					if (String.Compare(qtextReader.Name, StringResources.DecodeString(1878142835)) == 0)
					{
						Folder tempSubFolder = this.ReadFolder(qtextReader);
						tempWallet.Add(tempSubFolder);
					}
					if (String.Compare(qtextReader.Name, StringResources.DecodeString(1878142831)) == 0)
					{
						Card tempCard = this.ReadCard(qtextReader);
						tempWallet.Add(tempCard);
					}
					break;
			}
		}
		qtextReader.Close();
		tempWallet.ChildObjects.Sort();
		CDataManager.GetDataManager().SaveWalletToFile(tempWallet);
		return tempWallet;
	}

	private Folder ReadFolder(XmlTextReader reader)
	{
		Folder tempFolder = new Folder(SecureContainer.EWalletType.wtNormal);
		// The default caption is kept unless a name element supplies text.
		tempFolder.Caption = StringResources.DecodeString(1878231212);
		tempFolder.IconIndex = (int)SafeWallet.EObjectIconIndexes.oiiFOLDER_ICON_IDX;

		while (reader.Read())
		{
			switch (reader.NodeType)
			{
				case XmlNodeType.Element:

					if (String.Compare(reader.Name, StringResources.DecodeString(1878137845)) == 0)
					{
						// After this Read a text node has an empty Name, so the later checks don't
						// match it; a name element with no text gives no Text node, and the
						// default caption stays.
						reader.Read();
						if (reader.NodeType == XmlNodeType.Text)
						{
							tempFolder.Caption = reader.Value;
						}
					}

					// Cards and subfolders recurse on the same reader and return on their own end
					// tags.
					if (String.Compare(reader.Name, StringResources.DecodeString(1878142831)) == 0)
					{
						Card tempCard = this.ReadCard(reader);
						tempFolder.Add(tempCard);
					}

					if (String.Compare(reader.Name, StringResources.DecodeString(1878142835)) == 0)
					{
						Folder tempSubFolder = this.ReadFolder(reader);
						tempFolder.Add(tempSubFolder);
					}
					break;

				case XmlNodeType.EndElement:
					// Inner folders consume their own end tags, so the first folder end tag seen
					// here closes this folder; end of file returns what was read.
					if (String.Compare(reader.Name, StringResources.DecodeString(1878142835)) == 0)
					{
						return tempFolder;
					}

					break;
			}
		}

		return tempFolder;
	}

	private Card ReadCard(XmlTextReader reader)
	{
		Card tempCard = new Card(SecureContainer.EWalletType.wtNormal);
		// The default caption is replaced by a field with the caption id and a non-empty value.
		tempCard.Caption = StringResources.DecodeString(1878231122);

		while (reader.Read())
		{
			switch (reader.NodeType)
			{
				case XmlNodeType.Element:

					// A non-empty element of this name is skipped by reading up to its end tag; an
					// empty one has no end tag, so the inner loop isn't entered.
					if (String.Compare(reader.Name, StringResources.DecodeString(1878142747)) == 0 && reader.IsEmptyElement == false)
					{
						while (reader.Read())
						{
							if (reader.NodeType == XmlNodeType.EndElement && reader.Name.Equals(StringResources.DecodeString(1878142747)))
							{
								break;
							}
						}
					}

					String fieldId;
					String fieldValue;
					// ReadCryptValue reads through the field's end tag and succeeds only if it
					// reaches that tag.
					if (String.Compare(reader.Name, StringResources.DecodeString(1878199152)) == 0 && this.ReadCryptValue(reader, out fieldId, out fieldValue))
					{
						if (String.Equals(fieldId, StringResources.DecodeString(1878202522)) && !String.IsNullOrEmpty(fieldValue))
						{
							tempCard.Caption = fieldValue;
						}
						else
						{
							BaseDataField tempCryptField = null;

							// Three known ids give string, password and web address fields, and
							// any other non-empty id gives a note. An empty value never makes a
							// field, so the caption id with an empty value neither renames the
							// card nor adds a field.
							if (String.Equals(fieldId, StringResources.DecodeString(1878142729)) && !String.IsNullOrEmpty(fieldValue))
							{
								tempCryptField = FieldFactory.CreateField(ItemKind.botCpString);
							}
							else if (String.Equals(fieldId, StringResources.DecodeString(1878199078)) && !String.IsNullOrEmpty(fieldValue))
							{
								tempCryptField = FieldFactory.CreateField(ItemKind.botCpPassword);
							}
							else if (String.Equals(fieldId, StringResources.DecodeString(1878211769)) && !String.IsNullOrEmpty(fieldValue))
							{
								tempCryptField = FieldFactory.CreateField(ItemKind.botCpWebAddress);
							}
							else if (!String.IsNullOrEmpty(fieldId) && !String.IsNullOrEmpty(fieldValue))
							{
								tempCryptField = FieldFactory.CreateField(ItemKind.botCpNote);
							}

							if (tempCryptField != null)
							{
								// The field keeps the source id as its name.
								tempCryptField.SetName(fieldId);
								tempCryptField.SetText(fieldValue);

								CardFields.Add(tempCard, tempCryptField);
							}
						}
					}
					break;

				case XmlNodeType.EndElement:
					// Only the card's own end tag returns; end of file returns the card as read.
					if (String.Compare(reader.Name, StringResources.DecodeString(1878142831)) == 0)
					{
						return tempCard;
					}
					break;
			}
		}

		return tempCard;
	}

	private Boolean ReadCryptValue(XmlTextReader reader, out String P_name, out String P_value)
	{
		// Default values
		P_name = null;
		P_value = null;

		while (reader.Read())
		{
			switch (reader.NodeType)
			{
				case XmlNodeType.Element:
					// Name and value may come in any order; a repeated one overwrites the earlier
					// text.
					if (String.Compare(reader.Name, StringResources.DecodeString(1878142726)) == 0)
					{
						reader.Read();
						if (reader.NodeType == XmlNodeType.Text)
						{
							P_name = reader.Value;
						}
					}
					if (String.Compare(reader.Name, StringResources.DecodeString(1878142768)) == 0)
					{
						reader.Read();
						if (reader.NodeType == XmlNodeType.Text)
						{
							P_value = reader.Value;
						}
					}

					break;

				case XmlNodeType.EndElement:
					// Returns true only on the field's end tag; end of file returns false, and
					// ReadCard adds nothing.
					if (String.Compare(reader.Name, StringResources.DecodeString(1878199152)) == 0)
					{
						return true;
					}

					break;
			}
		}

		return false;
	}

	private Int32 TranslateIconToIndex(String P_icon, Int32 P_curIndex)
	{
		// The first match wins. Several names share an index, with 238 returned for three of them,
		// and an unmatched name returns P_curIndex unchanged.
		if (String.Compare(P_icon, StringResources.DecodeString(1878231071)) == 0)
		{
			return 236;
		}
		if (String.Compare(P_icon, StringResources.DecodeString(1878231040)) == 0)
		{
			return 136;
		}
		if (String.Compare(P_icon, StringResources.DecodeString(1878231092)) == 0)
		{
			return 219;
		}
		if (String.Compare(P_icon, StringResources.DecodeString(1878235093)) == 0)
		{
			return 219;
		}
		if (String.Compare(P_icon, StringResources.DecodeString(1878235132)) == 0)
		{
			return 93;
		}
		if (String.Compare(P_icon, StringResources.DecodeString(1878235111)) == 0)
		{
			return 162;
		}
		if (String.Compare(P_icon, StringResources.DecodeString(1878235027)) == 0)
		{
			return 148;
		}
		if (String.Compare(P_icon, StringResources.DecodeString(1878235008)) == 0)
		{
			return 5;
		}
		if (String.Compare(P_icon, StringResources.DecodeString(1878235052)) == 0)
		{
			return 9;
		}
		if (String.Compare(P_icon, StringResources.DecodeString(1878234953)) == 0)
		{
			return 22;
		}
		if (String.Compare(P_icon, StringResources.DecodeString(1878234995)) == 0)
		{
			return 19;
		}
		if (String.Compare(P_icon, StringResources.DecodeString(1878234983)) == 0)
		{
			return 210;
		}
		if (String.Compare(P_icon, StringResources.DecodeString(1878234882)) == 0)
		{
			return 104;
		}
		if (String.Compare(P_icon, StringResources.DecodeString(1878234832)) == 0)
		{
			return 24;
		}
		if (String.Compare(P_icon, StringResources.DecodeString(1878234873)) == 0)
		{
			return 190;
		}
		if (String.Compare(P_icon, StringResources.DecodeString(1878234860)) == 0)
		{
			return 109;
		}
		if (String.Compare(P_icon, StringResources.DecodeString(1878234772)) == 0)
		{
			return 109;
		}
		if (String.Compare(P_icon, StringResources.DecodeString(1878234797)) == 0)
		{
			return 238;
		}
		if (String.Compare(P_icon, StringResources.DecodeString(1878234698)) == 0)
		{
			return 54;
		}
		if (String.Compare(P_icon, StringResources.DecodeString(1878234743)) == 0)
		{
			return 225;
		}
		if (String.Compare(P_icon, StringResources.DecodeString(1878234636)) == 0)
		{
			return 241;
		}
		if (String.Compare(P_icon, StringResources.DecodeString(1878234669)) == 0)
		{
			return 225;
		}
		if (String.Compare(P_icon, StringResources.DecodeString(1878234566)) == 0)
		{
			return 238;
		}
		if (String.Compare(P_icon, StringResources.DecodeString(1878234509)) == 0)
		{
			return 113;
		}
		if (String.Compare(P_icon, StringResources.DecodeString(1878234546)) == 0)
		{
			return 243;
		}
		if (String.Compare(P_icon, StringResources.DecodeString(1878234535)) == 0)
		{
			return 96;
		}
		if (String.Compare(P_icon, StringResources.DecodeString(1878234444)) == 0)
		{
			return 100;
		}
		if (String.Compare(P_icon, StringResources.DecodeString(1878234468)) == 0)
		{
			return 91;
		}
		if (String.Compare(P_icon, StringResources.DecodeString(1878234381)) == 0)
		{
			return 141;
		}
		if (String.Compare(P_icon, StringResources.DecodeString(1878234426)) == 0)
		{
			return 204;
		}
		if (String.Compare(P_icon, StringResources.DecodeString(1878234335)) == 0)
		{
			return 203;
		}
		if (String.Compare(P_icon, StringResources.DecodeString(1878234352)) == 0)
		{
			return 238;
		}
		if (String.Compare(P_icon, StringResources.DecodeString(1878234259)) == 0)
		{
			return 72;
		}
		if (String.Compare(P_icon, StringResources.DecodeString(1878234284)) == 0)
		{
			return 216;
		}
		if (String.Compare(P_icon, StringResources.DecodeString(1878234194)) == 0)
		{
			return 69;
		}

		return P_curIndex;
	}

	private ItemKind TranslateCryptIdToType(String P_cryptId, ItemKind P_currentType)
	{
		// Five ids give a password, two a web address and one an email; anything else, null
		// included, keeps P_currentType. The first password id is the same resource that ReadCard
		// maps to a password field.
		if (String.Compare(P_cryptId, StringResources.DecodeString(1878199078)) == 0 ||
			String.Compare(P_cryptId, StringResources.DecodeString(1878234222)) == 0 ||
			String.Compare(P_cryptId, StringResources.DecodeString(1878234142)) == 0 ||
			String.Compare(P_cryptId, StringResources.DecodeString(1878234127)) == 0 ||
			String.Compare(P_cryptId, StringResources.DecodeString(1878234172)) == 0)
		{
			return ItemKind.botCpPassword;
		}

		if (String.Compare(P_cryptId, StringResources.DecodeString(1878234166)) == 0 ||
			String.Compare(P_cryptId, StringResources.DecodeString(1878234144)) == 0)
		{
			return ItemKind.botCpWebAddress;
		}

		if (String.Compare(P_cryptId, StringResources.DecodeString(1878199033)) == 0)
		{
			return ItemKind.botCpEmail;
		}

		return P_currentType;
	}

	private BaseDataField ReadValueField(XmlTextReader reader)
	{
		// A note field with a fixed name; each Text node replaces its text, so the last one before
		// the matching end tag wins, and end of file returns the field as read.
		BaseDataField tempNoteField = new NoteRule();
		tempNoteField.SetName(StringResources.DecodeString(1878199014));

		while (reader.Read())
		{
			switch (reader.NodeType)
			{
				case XmlNodeType.Text:
					tempNoteField.SetText(reader.Value);
					break;

				case XmlNodeType.EndElement:
					if (String.Compare(reader.Name, StringResources.DecodeString(1878231139)) == 0)
					{
						return tempNoteField;
					}

					break;
			}
		}

		return tempNoteField;
	}
}
