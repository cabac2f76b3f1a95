/*
 * Imports a line-based text export into a new SecureContainer and saves it. SplitLine cuts each
 * line into a type, a value and a third part. ImportWallet hands top-level folder and card lines
 * to ReadFolder and ReadCard, which keep reading the same StreamReader up to their own end line,
 * recursing for nested folders. A null from any level aborts the import, and the wallet is saved
 * only when the whole file has been read.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

internal sealed class TextImporter2 : ImporterBase
{
	public TextImporter2(System.Windows.Forms.Form owner)
		: base(owner)
	{
	}

	public override String WalletAppName()
	{
		return StringResources.DecodeString(1878237201);
	}

	public override String ExportInstructionsTitle()
	{
		return StringResources.DecodeString(1878142764);
	}

	public override String ExportInstructionsLable()
	{
		return String.Empty;
	}

	public override String ExportedFileFormatFilter()
	{
		return StringResources.DecodeString(1878142712);
	}

	public override String ExportedFileDefaultExt()
	{
		return StringResources.DecodeString(1878198413);
	}

	public override Boolean IsImportPage()
	{
		return false;
	}

	public override SecureContainer ImportWallet(String P_file, String P_password, String P_walletName, String P_pathInDB)
	{
		SecureContainer tempWallet = new SecureContainer(CDataManager.CURRENT_WALLET_FILE_VERSION, Guid.NewGuid(), DateTime.MinValue, false, null, P_password, Guid.Empty, SecureContainer.EWalletType.wtNormal, null, true, 0, true) { Caption = P_walletName };

		try
		{
			// Text is decoded with Encoding.Default unless the file starts with a byte order mark.
			StreamReader tempStreamReader = new StreamReader(P_file, System.Text.Encoding.Default);
			String tempLine = tempStreamReader.ReadLine();

			while (tempLine != null)
			{
				String tempType = null;
				String tempValue = null;
				String tempIndex = null;

				// Top-level lines without three parts are skipped silently.
				if (this.SplitLine(tempLine, ref tempType, ref tempValue, ref tempIndex))
				{
					DocumentNode tempLeaf = null;
					if (tempType.Equals(StringResources.DecodeString(1878198391)))
					{
						tempLeaf = this.ReadFolder(tempStreamReader, tempValue, tempIndex);
					}
					else if (tempType.Equals(StringResources.DecodeString(1878237155)))
					{
						tempLeaf = this.ReadCard(tempStreamReader, tempValue, tempIndex);
					}
					else
					{
						MessageBoxHelper.Show(StringResources.DecodeString(1878142610),
											StringResources.DecodeString(1878142610),
											StringResources.DecodeString(1878142650),
											MessageBoxButtons.OK);
					}

					// A failed folder or card, or an unknown type after its message, returns null
					// at once and nothing is saved.
					if (tempLeaf == null)
					{
						return null;
					}

					tempWallet.Add(tempLeaf);
				}
				tempLine = tempStreamReader.ReadLine();
			}
			tempWallet.ChildObjects.Sort();

			tempStreamReader.Close();
		}
		catch
		{
			// Any exception, such as a missing file, also returns null without saving.
			return null;
		}
		tempWallet.ChildObjects.Sort();
		CDataManager.GetDataManager().SaveWalletToFile(tempWallet);
		return tempWallet;
	}

	private Folder ReadFolder(StreamReader reader, String P_name, String P_index)
	{
		// Various defaults:
		Folder tempDBFolder = new Folder(SecureContainer.EWalletType.wtNormal);
		tempDBFolder.Caption = P_name;
		// The third part replaces the default icon only if it parses as an integer inside the
		// store range; a non-numeric value throws inside the try and keeps the default.
		tempDBFolder.IconIndex = (int)SafeWallet.EObjectIconIndexes.oiiFOLDER_ICON_IDX;

		// Optional - may throw
		if (!String.IsNullOrEmpty(P_index))
		{
			try
			{
				Int32 tempIndex = Convert.ToInt32(P_index);
				if (tempIndex >= (int)SafeWallet.EObjectIconIndexes.oiiSTORE_START_INDEX && tempIndex <= (int)SafeWallet.EObjectIconIndexes.oiiSTORE_END_INDEX)
				{
					tempDBFolder.IconIndex = tempIndex;
				}
			}
			catch
			{
			}
		}

		// Reads until the folder's end line; lines of other types, or lines without three parts,
		// are skipped.
		while (true)
		{
			String tempNextLine = reader.ReadLine();
			if (tempNextLine == null)
			{
				break;
			}

			String tempType = null;
			String tempValue = null;
			String tempIndex = null;

			if (this.SplitLine(tempNextLine, ref tempType, ref tempValue, ref tempIndex))
			{
				if (tempType.Equals(StringResources.DecodeString(1878142531)))
				{
					tempDBFolder.ChildObjects.Sort();
					return tempDBFolder;
				}

				if (tempType.Equals(StringResources.DecodeString(1878198391)) == true)
				{
					Folder tempDBFolder2 = this.ReadFolder(reader, tempValue, tempIndex);
					if (tempDBFolder2 == null)
					{
						// A failed child aborts this folder and, through the callers, the whole
						// import.
						return null;
					}

					tempDBFolder.Add(tempDBFolder2);
				}

				if (tempType.Equals(StringResources.DecodeString(1878237155)) == true)
				{
					Card tempDBCard = this.ReadCard(reader, tempValue, tempIndex);
					if (tempDBCard == null)
					{
						return null;
					}

					tempDBFolder.Add(tempDBCard);
				}
			}
		} // end loop

		// Reaching end of file before the end line gives a message and returns null.
		MessageBoxHelper.Show(StringResources.DecodeString(1878142610),
							StringResources.DecodeString(1878142610),
							StringResources.DecodeString(1878142580),
							MessageBoxButtons.OK);
		return null;
	}

	private Boolean SplitLine(String P_value, ref String P_type, ref String P_name, ref String P_index)
	{
		// Split with a count of 3 gives at most three parts and leaves any later separators in the
		// third: with separator S, aSbScSd gives type a, name b and index cSd, and aSbS gives an
		// empty index.
		String[] tempSeparators = new String[1] { StringResources.DecodeString(1878258209) };
		String[] tempParts = P_value.Split(tempSeparators, 3, StringSplitOptions.None);
		if (tempParts.Length != 3)
		{
			return false; // we need all 3 for the type and name strings
		}

		P_type = tempParts[0];
		P_name = tempParts[1];
		P_index = tempParts[2];
		return true;
	}

	private Card ReadCard(StreamReader reader, String P_name, String P_index)
	{
		// Various defaults:
		Card tempCard = new Card(SecureContainer.EWalletType.wtNormal);
		tempCard.Caption = P_name;
		// Icon handling matches ReadFolder, starting from the card icon.
		tempCard.IconIndex = (int)SafeWallet.EObjectIconIndexes.oiiDEFAULT_CARD_ICON_IDX; // generic

		// Optional - may throw
		if (!String.IsNullOrEmpty(P_index))
		{
			try
			{
				Int32 tempIndex = Convert.ToInt32(P_index);
				if (tempIndex >= (int)SafeWallet.EObjectIconIndexes.oiiSTORE_START_INDEX && tempIndex <= (int)SafeWallet.EObjectIconIndexes.oiiSTORE_END_INDEX)
				{
					tempCard.IconIndex = tempIndex;
				}
			}
			catch
			{
			}
		}

		while (true)
		{
			String tempNextLine = reader.ReadLine();
			if (tempNextLine == null)
			{
				break;
			}

			String tempType = null;
			String tempValue = null;
			String tempIndex = null;

			if (this.SplitLine(tempNextLine, ref tempType, ref tempValue, ref tempIndex))
			{
				// The card's end marker is matched case-insensitively in the current culture,
				// unlike the exact Equals used for folder lines.
				if (tempType.Equals(StringResources.DecodeString(1878142398), StringComparison.CurrentCultureIgnoreCase))
				{
					return tempCard;
				}

				// Every other line becomes a field: its type part picks the kind through
				// GetCardPropertyByString, and the value and third part go to
				// FieldFactory.CreateField.
				BaseDataField tempField = FieldFactory.CreateField(tempValue, tempIndex, (ItemKind)GetCardPropertyByString(tempType));
				// A field with null or empty text shows a message quoting the raw value and
				// returns null, which aborts the import; reaching end of file does the same after
				// its own message.
				if (!string.IsNullOrEmpty(tempField.GetText()))
				{
					CardFields.Add(tempCard, tempField);
				}
				else
				{
					MessageBoxHelper.Show(StringResources.DecodeString(1878142610),
										StringResources.DecodeString(1878142610),
										String.Concat(StringResources.DecodeString(1878142369), tempValue, StringResources.DecodeString(1878142308)),
										MessageBoxButtons.OK);
					return null;
				}
			}
		}
		MessageBoxHelper.Show(StringResources.DecodeString(1878142610),
							StringResources.DecodeString(1878142610),
							StringResources.DecodeString(1878142195),
							MessageBoxButtons.OK);
		return null;
	}
}
