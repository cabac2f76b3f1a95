using System;
using System.Windows.Forms;
using System.IO;
using System.Text;

/// <summary>
/// Imports password safes from version 1.x.
/// </summary>
internal sealed class TextFileImporter : ImporterBase
{
    /// <summary>
    /// The new and only constructor.
    /// </summary>
    /// <param name="form">Form that is running this import.</param>
    public TextFileImporter(Form form)
        : base(form)
    {
    }

    /// <summary>
    /// Returns a string representation of this import option.
    /// </summary>
    public override string WalletAppName()
    {
        return "Import Password Safe 1.x password database";
    }

    /// <summary>
    /// Returns an explanation of what is going to be imported.
    /// </summary>
    public override string ExportInstructionsTitle()
    {
        return "Import a Password Safe 1.x (version 3) database into your wallet";
    }

    /// <summary>
    /// Returns a description of the filter for the file dialog.
    /// </summary>
    public override string ExportInstructionsLable()
    {
        return "Password Safe 1.x text databases (*.txt)";
    }

    /// <summary>
    /// Returns instructions on how to export the passwords.
    /// </summary>
    public override string ExportedFileFormatFilter()
    {
        return "In Password Safe, after opening your database, select File - Export To - Old Format V3.";
    }

    /// <summary>
    /// Returns the default title to give to the wallet after conversion.
    /// </summary>
    public override string ExportedFileDefaultExt()
    {
        return "Password Safe 1.x";
    }

    /// <summary>
    /// Determines if we are using a custom Password Safe 1.x converter.
    /// </summary>
    public override bool IsImportPage()
    {
        return false;
    }

    /// <summary>
    /// Converts a Password Safe 1.x wallet to a SafeWallet database.
    /// </summary>
    public override SecureContainer ImportWallet(string filePath, string password, string walletName, string title)
    {
        SecureContainer wallet = new SecureContainer(CDataManager.CURRENT_WALLET_FILE_VERSION, 
            System.Guid.NewGuid(), System.DateTime.MinValue, false, null, password,
            System.Guid.Empty, SecureContainer.EWalletType.wtNormal, null, true, 0, true) { Caption = walletName };

        try
        {
            // group starts as the wallet itself, so cards read before the first dashed header go
            // into the wallet's top level.
            Folder group = wallet;
            Card card = null;

            // Note that we don't have to do any expiry stuff since this just doesn't exist in id3 format

            StreamReader reader = new StreamReader(filePath, Encoding.Default);
            string line = reader.ReadLine();
            while (line != null)
            {
                // A line starting with five dashes opens a new group. The current group is sorted
                // before switching, and the new group is added to the wallet at once, even if it
                // stays empty.
                if (line.StartsWith("-----"))
                {
                    // Sort out the previous group
                    group.ChildObjects.Sort();
                    group = new Folder(SecureContainer.EWalletType.wtNormal);
                    group.IconIndex = (int)SafeWallet.EObjectIconIndexes.oiiFOLDER_ICON_IDX;
                    group.Caption = GetGroupTitle(line);
                    wallet.Add(group);
                }
                else if (line.StartsWith("Title:"))
                {
                    // Format of line is: "Title: {0}, Username: {1}"
                    card = new Card(SecureContainer.EWalletType.wtNormal);
                    // Every card gets the same fixed value; GetCardIconIndex ignores the line.
                    card.IconIndex = GetCardIconIndex(line);
                }
                else if (card != null)
                {
                    // Reached only once a Title: line has opened a card; lines before that are
                    // skipped.
                    if (line.Length > 0)
                    {
                        BaseDataField field = ParseField(line);
                        // Lines without ": " give null and are dropped. The first kept field
                        // supplies the title when none is set, e.g. "User Name: alice" gives the
                        // title alice.
                        if (field != null)
                        {
                            // Consider the first property to become the title if required.
                            if (string.IsNullOrEmpty(card.Caption)) card.Caption = field.GetText();
                            CardFields.Add(card, field);
                        }
                    }
                    else
                    {
                        // Cards still without a title are discarded. A card is committed by a
                        // blank line following it, or by the end of the file.
                        if (!string.IsNullOrEmpty(card.Caption))
                        {
                            group.Add(card);
                        }
                        card = null;
                    }
                }
                line = reader.ReadLine();
            }
            if (card != null && !string.IsNullOrEmpty(card.Caption)) group.Add(card);
            reader.Close();
        }
        catch
        {
            // Any read or parse error abandons the whole import. Nothing is saved because
            // SaveWalletToFile comes after the try.
            return null;
        }

        // Sort out the last group
        wallet.ChildObjects.Sort();

        // Save the wallet to disk.
        CDataManager.GetDataManager().SaveWalletToFile(wallet);
        // The returned wallet has already been written to disk.
        return wallet;
    }

    /// <summary>
    /// Imports a single property.
    /// </summary>
    private BaseDataField ParseField(string line)
    {
        // Properties are separated from their values by a colon and a space.
        string[] separators = new string[] { ": " };
        // Splits at the first ": " only, so values may contain ": ": "Notes: a: b" gives "Notes"
        // and "a: b".
        string[] parts = line.Split(separators, 2, System.StringSplitOptions.None);
        if (parts.Length != 2) return null;

        // Determine the kind of field for this property.
        BaseDataField field = CreateField(parts[0]);

        // The property name becomes the field's label, whatever field type was chosen.
        field.SetName(parts[0]);
        field.SetText(parts[1]);

        return field;
    }

    /// <summary>
    /// Returns the field type used for a property.
    /// </summary>
    private BaseDataField CreateField(string name)
    {
        // Names match exactly and case-sensitively; any other name becomes a plain TextField.
        if (name.Equals("Group"))
        {
            return new NoteRule();
        }
        if (name.Equals("Title") || name.Equals("User Name") || name.Equals("Create Time"))
        {
            return new PasswordRule();
        }
        if (name.Equals("Modify Time"))
        {
            return new PhoneNumberRule();
        }
        if (name.Equals("URL"))
        {
            return new EmailRule();
        }
        if (name.Equals("password"))
        {
            return new WebAddressRule();
        }
        return new TextField();
    }

    /// <summary>
    /// Returns the icon of the card for this password.
    /// </summary>
    /// <param name="line">Line describing the password title.</param>
    private int GetCardIconIndex(string line)
    {
        // Every card gets the default card icon.
        return (int)SafeWallet.EObjectIconIndexes.oiiDEFAULT_CARD_ICON_IDX;
    }

    /// <summary>
    /// Returns the title of a group.
    /// </summary>
    /// <param name="line">Line describing the group.</param>
    private string GetGroupTitle(string line)
    {
        // Return the group title from the text, by stripping off the dash lines before and after.
        return line.Trim('-', ' ');
    }
}
