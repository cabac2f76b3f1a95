using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Text;

/// <summary>
/// Imports KeePass 1.x CSV exports.
/// </summary>
internal sealed class DelimitedFileImporter : ImporterBase
{
    /// <summary>
    /// The new and only constructor.
    /// </summary>
    /// <param name="form">Form that is running this import.</param>
    public DelimitedFileImporter(Form form)
        : base(form)
    {
    }

    /// <summary>
    /// Returns a string representation of this import option.
    /// </summary>
    public override string WalletAppName()
    {
        return "Import KeePass version 1.x password databases";
    }

    /// <summary>
    /// Returns an explanation of what is going to be imported.
    /// </summary>
    public override string ExportInstructionsTitle()
    {
        return "Import KeePass version 1.x password databases into your wallet";
    }

    /// <summary>
    /// Returns a description of the filter for the file dialog.
    /// </summary>
    public override string ExportInstructionsLable()
    {
        return "KeePass version 1.x password requests (*.txt)";
    }

    /// <summary>
    /// Returns instructions on how to export the passwords.
    /// </summary>
    public override string ExportedFileFormatFilter()
    {
        return "In KeePass, after opening your database, select File - Export and use the KeePass CSV format.";
    }

    /// <summary>
    /// Returns the default title to give to the wallet after conversion.
    /// </summary>
    public override string ExportedFileDefaultExt()
    {
        return "KeePass 1.x database";
    }

    /// <summary>
    /// Determines if we are using a custom converter.
    /// </summary>
    public override bool IsImportPage()
    {
        return false;
    }

    /// <summary>
    /// Converts a KeePass 1.x CSV export to a SafeWallet database.
    /// </summary>
    public override SecureContainer ImportWallet(string filePath, string password, string walletName, string title)
    {
        SecureContainer wallet = new SecureContainer(CDataManager.CURRENT_WALLET_FILE_VERSION, 
            System.Guid.NewGuid(), System.DateTime.MinValue, false, null, password,
            System.Guid.Empty, SecureContainer.EWalletType.wtNormal, null, true, 0, true) { Caption = walletName };

        try
        {
            // Open database
            StreamReader reader = new StreamReader(filePath, Encoding.Default);
            string line = reader.ReadLine();
            // The first line must equal this header exactly, otherwise null is returned. An empty
            // file leaves line null, and the resulting exception is caught below, which also
            // returns null.
            if (!line.Equals("## KeePass 1.x CSV File"))
            {
                // Unknown format
                return null;
            }

            // Read lines
            line = reader.ReadLine();
            string groupName, cardTitle, notes, cardPassword;
            string[] customStrings;
            Card card;
            Folder group;
            while (line != null)
            {
                // Process next line
                groupName = null;
                cardTitle = null;
                notes = null;
                cardPassword = null;
                // A fresh array for every row, so values from the previous row can't carry over.
                customStrings = new string[8];
                // Rows that don't split into exactly 13 columns are skipped without notice.
                if (ParseLine(line, ref groupName, ref cardTitle, ref notes, ref cardPassword, ref customStrings))
                {
                    card = new Card(SecureContainer.EWalletType.wtNormal);
                    card.IconIndex = FillCard(card, cardTitle, customStrings, notes, cardPassword);

                    // When no folder has that name, a new folder named groupName is created and added to
                    // the wallet.
                    group = GetWalletFolderByName(wallet, groupName);
                    if (group == null)
                    {
                        group = new Folder(SecureContainer.EWalletType.wtNormal);
                        group.Caption = groupName;
                        group.IconIndex = (int)SafeWallet.EObjectIconIndexes.oiiFOLDER_ICON_IDX;
                        wallet.Add(group);
                    }

                    group.Add(card);
                    group.ChildObjects.Sort();
                }

                // Next line
                line = reader.ReadLine();
            }
            reader.Close();
        }
        catch
        {
            // Any failure abandons the import, and nothing is saved.
            return null;
        }

        // Sort out the last group
        wallet.ChildObjects.Sort();

        // Save the wallet to disk.
        CDataManager.GetDataManager().SaveWalletToFile(wallet);
        return wallet;
    }

    private bool ParseLine(string line, ref string groupName, ref string cardTitle, ref string notes, ref string cardPassword, ref string[] customStrings)
    {
        // Thirteen columns need at least 12 commas, so shorter lines are rejected before
        // splitting.
        if (line.Length < 12)
        {
            return false;
        }

        System.Collections.Generic.List<string> columns = new System.Collections.Generic.List<string>();
        // A column starting with a quote ends at the next "\"," pair, otherwise at the next comma.
        // The quoted offset drops the opening quote and skips the closing one, e.g. "\"a,b\",c"
        // gives a,b and continues at c.
        for (int i = 0; i < 13; i++)
        {
            if (line.Length <= 0)
            {
                // Unknown format
                return false;
            }

            // String can be surround with quotes
            int quoted = (line[0] == '\"') ? 1 : 0;
            int end = line.IndexOf((quoted == 1) ? "\"," : ",");
            // No separator left: the rest of the line is added unchanged, quotes included.
            if (end == -1)
            {
                // End of line
                columns.Add(line);
                break;
            }

            columns.Add(line.Substring(quoted, end - quoted));
            int next = end + quoted + 1;
            line = line.Substring(next, line.Length - next);
        }

        if (columns.Count != 13)
        {
            // Less columns than expected
            return false;
        }

        // Column layout: 0 group, 1 title, 2 to 9 the eight custom strings, 11 notes, 12 password.
        // Column 10 is not read.
        groupName = columns[0];
        cardTitle = columns[1];
        notes = columns[11];
        cardPassword = columns[12];
        // customStrings must already hold at least 8 slots.
        Array.Copy(columns.ToArray(), 2, customStrings, 0, 8);

        return true;
    }

    private int FillCard(Card card, string cardTitle, string[] customStrings, string notes, string cardPassword)
    {
        card.Caption = cardTitle;

        for (int i = 0; i < 8; i++)
        {
            // Labels are numbered from 1: "Custom String 1" to "Custom String 8".
            AddField(card, ItemKind.botCpString, "Custom String " + (i + 1), customStrings[i]);
        }

        AddField(card, ItemKind.botCpString, "Password", cardPassword);

        // Process notes
        AddField(card, ItemKind.botCpNote, "Group", notes);

        // No expiry present
        return (int)SafeWallet.EObjectIconIndexes.oiiDEFAULT_CARD_ICON_IDX;
    }

    /// <summary>
    /// Null or empty values add no field, so blank CSV columns leave no empty entries.
    /// </summary>
    private void AddField(Card card, ItemKind kind, string name, string value)
    {
        // Only add if present
       if (!string.IsNullOrEmpty(value)) card.AddProperty(name, value, (SafeWallet.CFileObject.EFileObjectType)kind);
    }
}
