/*
 * Imports an SQLite password database into a new SecureContainer, decrypting its encrypted columns
 * with a key derived from the file password. ImportWallet opens the database and has readHeader
 * load the groups table into m_dGroups. It then turns each passwords row into a top-level Folder
 * and each shortcuts row into a top-level Card, and finally saves and returns the container.
 * readFolder nests Folders from pwhistories and Cards from deletedentries by matching entryuuid,
 * and readCard adds fields from shortcutgroups through readField, which needs m_dGroups filled
 * first. The helpers catch their own exceptions and return partial objects or null, while any
 * exception that reaches ImportWallet makes it return null without saving.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.SQLite;
using System.Security.Cryptography;
using System.IO;
using System.Text;
using System.Data;
using System.Linq;

/// <summary>
/// Driven through its ImporterBase overrides; m_dGroups is its only state, shared between
/// readHeader and readField.
/// </summary>
sealed class SqliteImporter : ImporterBase
{
    /// <summary>
    /// Maps a groups-table uuid to a descriptor built from that group's decrypted notes and
    /// lastAccessTime. readHeader adds to it and readField reads it; nothing here clears it, so
    /// entries last as long as the importer instance.
    /// </summary>
    private Dictionary<string, FieldDescriptor> m_dGroups = new Dictionary<string, FieldDescriptor>();

    public SqliteImporter(Form fnParent): base(fnParent)
    {
    }

    public override string WalletAppName()
    {
        return "PwtxImporter";
    }

    public override string ExportInstructionsTitle()
    {
        return string.Empty;
    }

    public override string ExportInstructionsLable()
    {
        return string.Empty;
    }

    public override string ExportedFileFormatFilter()
    {
        return "Password Safe 3 (.pws)";
    }
    public override string ExportedFileDefaultExt()
    {
        return "Password Safe (.pws)";
    }

    public override bool IsImportPage()
    {
        return true;
    }

    /// <summary>
    /// Returns the filled container, or null when an exception reaches the catch. A wrong file
    /// password does not throw by itself: under Zeros padding decrypt checks nothing, so
    /// block-aligned values decrypt to unreadable text and the import can still succeed.
    /// </summary>
    public override SecureContainer ImportWallet(string strFile, string strWalletPassword, string strWalletName, string strFilePassword)
    {
        // The container is created before the try. If reading fails part way, nothing is saved
        // and null is returned.
        SecureContainer pwStorage = new SecureContainer(CDataManager.CURRENT_WALLET_FILE_VERSION, Guid.NewGuid(), DateTime.MinValue, false, null, strWalletPassword, Guid.Empty, default(SecureContainer.EWalletType), null, true, 0, true) { Caption = strWalletName };

        // The key is derived once and passed to every decrypt call made during this import,
        // including those in nested folders and cards.
        byte[] key = getHash(strFilePassword);

        DataTable data = new DataTable();

        try
        {
            SQLiteConnection connection = new SQLiteConnection("Data Source=" + strFile);
            connection.Open();
            // The groups table must be read before any shortcut. readField looks up group
            // descriptors only in m_dGroups, which this call fills.
            readHeader(key, connection);

            SQLiteCommand command = new SQLiteCommand(connection);
            // SELECT * loads every column, and later code reads columns by name; a missing column
            // makes the DataRow indexer throw, which fails the whole import.
            command.CommandText = @"SELECT * FROM [passwords]";
            SQLiteDataReader reader = command.ExecuteReader();
            data.Load(reader);

            // Each passwords row becomes a top-level Folder. The row is passed so readFolder can
            // read the title from it, and its uuid is what pwhistories and deletedentries rows
            // refer to through entryuuid.
            for (int row = 0; row < data.Rows.Count; row++)
            {
                // A null uuid column makes this cast throw. The catch below then fails the whole
                // import, including the shortcuts.
                Folder entry = readFolder(connection, (string) data.Rows[row]["uuid"], key, data.Rows[row]);
                pwStorage.Add(entry);
            }

            command = new SQLiteCommand(connection);
            command.CommandText = @"SELECT * FROM [shortcuts]";
            reader = command.ExecuteReader();
            data = new DataTable();
            data.Load(reader);
            // Each shortcuts row becomes a top-level Card beside the folders; readCard matches its
            // uuid against shortcutgroups.shortcutuuid to find its fields.
            for (int row = 0; row < data.Rows.Count; row++)
            {
                Card entry = readCard(connection,(string)data.Rows[row]["uuid"], key, data.Rows[row]);
                pwStorage.Add(entry);
            }
            pwStorage.ChildObjects.Sort();
            reader.Close();
            connection.Close();
        }
        catch (Exception ex)
        {
            // The error is written to the console, and the caller gets null: the import failed.
            Console.Write(ex.Message);
            return null;
        }
        // This sort repeats the one inside the try.
        pwStorage.ChildObjects.Sort();

        // The container is saved before it is returned.
        CDataManager.GetDataManager().SaveWalletToFile(pwStorage);

        return pwStorage;
    }

    /// <summary>
    /// Loads the groups table into m_dGroups. Any exception ends the loop silently: rows added
    /// before it stay, later rows are missing, and readField returns null for shortcut groups that
    /// point at them. A duplicate uuid makes Dictionary.Add throw and ends loading the same way, as
    /// does a null notes column, since the byte[] cast fails on DBNull.
    /// </summary>
    private void readHeader(byte[] key, SQLiteConnection insCdb)
    {
        try
        {
            SQLiteCommand command = new SQLiteCommand(insCdb);
            command.CommandText = @"SELECT * FROM [groups]";
            SQLiteDataReader reader = command.ExecuteReader();
            DataTable data = new DataTable();
            data.Load(reader);

            for (int row = 0; row < data.Rows.Count; row++)
            {
                string uuid = (string)data.Rows[row]["uuid"];
                // A failed decrypt gives null, which becomes an empty string. readField then uses
                // its default path for this group.
                string notes = decrypt(key, (byte[])data.Rows[row]["notes"]);
                if (string.IsNullOrEmpty(notes))
                {
                    notes = string.Empty;
                }
                // lastAccessTime must come back as a 64-bit integer; a null or another type makes
                // the cast throw and stops loading the remaining groups.
                long lastAccessTime = (long)data.Rows[row]["lastAccessTime"];
                m_dGroups.Add(uuid, new FieldDescriptor(notes, lastAccessTime));
            }
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Builds a 32-byte key from a 20-byte SHA-1 digest. Example: password "ab" becomes "ab\0",
    /// hashed as 6 UTF-16LE bytes into h0..h19; key bytes 0 to 19 are h0..h19 and bytes 20 to 31
    /// repeat h0..h11. A null password concatenates to "\0" in C#, so it gives the same key as an
    /// empty one.
    /// </summary>
    private byte[] getHash(string password)
    {
        // The appended NUL character adds two zero bytes to the hashed input, so the digest
        // differs from a hash of the bare password.
        string passPlusFinalChar = password + "\0";
        byte[] passPlusFinalCharBytes = Encoding.Unicode.GetBytes(passPlusFinalChar);
        SHA1 sha = new SHA1CryptoServiceProvider();
        byte[] hash = sha.ComputeHash(passPlusFinalCharBytes);
        byte[] keyResult = new byte[32];
        Buffer.BlockCopy(hash, 0, keyResult, 0, hash.Length);
        // Fills the last 12 key bytes with the first 12 digest bytes; the resulting 32-byte length
        // selects the 256-bit key size when decrypt assigns it to Rijndael.
        Buffer.BlockCopy(hash, 0, keyResult, 20, 12);
        return keyResult;
    }

    /// <summary>
    /// Builds a folder for formId from row dr, then attaches child folders and cards found by
    /// scanning whole tables. An exception stops adding children but still returns the folder with
    /// whatever was added, unsorted.
    /// </summary>
    private Folder readFolder(SQLiteConnection cdb, string formId, byte[] key, DataRow dr)
    {
        Folder insForm = new Folder(default(SecureContainer.EWalletType));
        // This resource caption stays when the title is empty or cannot be decrypted.
        insForm.Caption = StringResources.DecodeString(1878231212);
        insForm.IconIndex = (int)SafeWallet.EObjectIconIndexes.oiiFOLDER_ICON_IDX;

        try
        {
            // Unlike readCard, title is not checked for DBNull here; a null title makes the cast
            // throw, so the catch returns the folder with its default caption and no children.
            string Title = decrypt(key, (byte[])dr["title"]);
            if (!string.IsNullOrEmpty(Title))
            {
                insForm.Caption = Title;
            }

            // The whole pwhistories table is read again on each call, including each nested call,
            // and filtered in memory.
            SQLiteCommand command = new SQLiteCommand(cdb);
            command.CommandText = @"SELECT * FROM [pwhistories]";
            SQLiteDataReader reader = command.ExecuteReader();
            DataTable data = new DataTable();
            data.Load(reader);

            for (int row = 0; row < data.Rows.Count; row++)
            {
                string _formId = (string)data.Rows[row]["entryuuid"];
                // string.Equals(string) compares ordinally, so uuids must match exactly, including
                // case. A null entryuuid makes the cast throw and ends the scan.
                if (_formId.Equals(formId))
                {
                    // The child is read from the pwhistories row itself: its title gives the
                    // caption, and its own uuid is matched in turn, so pwhistories rows pointing
                    // at it nest one level deeper.
                    Folder _insForm = readFolder(cdb, (string)data.Rows[row]["uuid"], key,data.Rows[row]);
                    insForm.Add(_insForm);
                }
            }

            command = new SQLiteCommand(cdb);
            command.CommandText = @"SELECT * FROM [deletedentries]";
            reader = command.ExecuteReader();
            data = new DataTable();
            data.Load(reader);
            for (int row = 0; row < data.Rows.Count; row++)
            {
                string _formId = (string) data.Rows[row]["entryuuid"];
                if (_formId.Equals(formId))
                {
                    // deletedentries rows go through readCard, so they need the same title,
                    // icon_id and notes columns as shortcuts rows.
                    Card _insForm = readCard(cdb, (string)data.Rows[row]["uuid"], key, data.Rows[row]);
                    insForm.Add(_insForm);
                }
            }

            // Reached only when no exception occurred; children are ordered by Sort, not by table
            // order.
            insForm.ChildObjects.Sort();
        }
        catch (Exception)
        {
        }

        return insForm;
    }

    /// <summary>
    /// Builds a card from row dr with fields from shortcutgroups rows whose shortcutuuid equals
    /// formId. An exception stops the work but still returns the card with what was set so far.
    /// </summary>
    private Card readCard(SQLiteConnection cdb, string formId, byte[] key, DataRow dr)
    {
        Card insForm = new Card(default(SecureContainer.EWalletType));
        insForm.Caption = StringResources.DecodeString(1878231122);
        insForm.IconIndex = (int)SafeWallet.EObjectIconIndexes.oiiDEFAULT_CARD_ICON_IDX;
        try
        {
            // A missing title keeps the default resource caption instead of throwing, so the rest
            // of the card still loads.
            if (!DBNull.Value.Equals(dr["title"]))
            {
                string Title = decrypt(key, (byte[])dr["title"]);
                if (!string.IsNullOrEmpty(Title))
                {
                    insForm.Caption = Title;
                }
            }

            // A null icon_id makes this cast throw; the card is then returned with its caption and
            // default icon but no fields or notes.
            string iconID = (string)dr["icon_id"];
            insForm.IconIndex = getIconIndex(iconID);

            SQLiteCommand command = new SQLiteCommand(cdb);
            command.CommandText = @"SELECT * FROM [shortcutgroups]";
            SQLiteDataReader reader = command.ExecuteReader();
            DataTable data = new DataTable();
            data.Load(reader);

            for (int row = 0; row < data.Rows.Count; row++)
            {
                string _formId = (string) data.Rows[row]["shortcutuuid"];
                if (_formId.Equals(formId))
                {
                    // The shortcutgroups row is passed on: its groupuuid chooses the descriptor in
                    // m_dGroups, and readField decrypts that row's notes as the field value.
                    BaseDataField _insGr = readField(cdb, (string)data.Rows[row]["groupuuid"], key, data.Rows[row]);
                    // Null means the group was not found or reading the field failed; that field
                    // is left out and the scan goes on.
                    if (_insGr != null)
                    {
                        CardFields.Add(insForm, _insGr);
                    }
                }
            }

            // Notes become a single note property under a resource-string name; empty or
            // undecryptable notes add no property.
            if (!DBNull.Value.Equals(dr["notes"]))
            {
                string Notes = decrypt(key, (byte[]) dr["notes"]);
                if (!string.IsNullOrEmpty(Notes))
                {
                    insForm.AddProperty(StringResources.DecodeString(1878199014), Notes, SafeWallet.CFileObject.EFileObjectType.botCpNote);
                }
            }
        }
        catch (Exception)
        {
        }
        return insForm;
    }

    /// <summary>
    /// Creates one field whose path comes from the group's decrypted notes and whose kind comes
    /// from the group descriptor. Every failure, including a missing group or a null notes column
    /// in the row, returns null.
    /// </summary>
    private BaseDataField readField(SQLiteConnection cdb, string formId, byte[] key, DataRow dr)
    {
        try
        {
            // An unknown group uuid throws KeyNotFoundException here. The catch turns that into
            // null, and readCard then skips the field.
            FieldDescriptor group = m_dGroups[formId];
            ItemKind kind = group.GetKind();
            // Fallback path, used when the group's text is empty, which includes groups whose
            // notes failed to decrypt in readHeader.
            string path = @"Elcomsoft Password Manager\";
            if (!string.IsNullOrEmpty(group.GetText()))
            {
                path = group.GetText();
            }
            // A decryption failure gives an empty value here, but the field is still created.
            string Notes = decrypt(key, (byte[])dr["notes"]);
            if (string.IsNullOrEmpty(Notes))
            {
                Notes = string.Empty;
            }
            return FieldFactory.CreateField(path, Notes, kind);
        }
        catch (Exception)
        {
            return null;
        }
    }

    /// <summary>
    /// Encodes iconID as UTF-16LE and compares the whole byte array, length included, against fixed
    /// tables in order. The first exact match returns its index, several tables share one index,
    /// and anything unmatched, including an empty string, gets the default card icon.
    /// </summary>
    private int getIconIndex(string iconID)
    {
        byte[] asc = Encoding.Unicode.GetBytes(iconID);
        if (asc.SequenceEqual(new byte[] { 0x49, 0x00, 0x0f, 0x00, 0xfd, 0xff, 0x1a, 0x00, 0x66, 0x00, 0xfd, 0xff, 0x0c, 0x00, 0x69, 0x00 }))
        {
            return 9;
        }
        else if (asc.SequenceEqual(new byte[] { 0xfd, 0xff, 0x18, 0x00, 0x6a, 0x00, 0x7b, 0x00, 0x24, 0x00, 0x7e, 0x00, 0x2b, 0x00, 0x1d, 0x00 }))
        {
            return 5;
        }
        else if (asc.SequenceEqual(new byte[] { 0xeb, 0x04, 0x05, 0x00, 0xfd, 0xff, 0x4f, 0x00, 0xfd, 0xff, 0x4c, 0x00, 0x18, 0x00 }))
        {
            return 69;
        }
        else if (asc.SequenceEqual(new byte[] { 0x28, 0x00, 0xfd, 0xff, 0x3c, 0x00, 0xfd, 0xff, 0xfd, 0xff, 0x0a, 0x00, 0xfd, 0xff, 0x1e, 0x00 }))
        {
            return 216;
        }
        else if (asc.SequenceEqual(new byte[] { 0xfd, 0xff, 0xfd, 0xff, 0x3f, 0x00, 0xfd, 0xff, 0x38, 0x00, 0xfd, 0xff, 0xfd, 0xff, 0x1c, 0x00 }))
        {
            return 217;
        }
        else if (asc.SequenceEqual(new byte[] { 0x28, 0x00, 0xfd, 0xff, 0x7d, 0x00, 0xfd, 0xff, 0xfd, 0xff, 0x3d, 0x00, 0xfd, 0xff, 0x2b, 0x00 }))
        {
            return 69;
        }
        else if (asc.SequenceEqual(new byte[] { 0xfd, 0xff, 0x09, 0x00, 0x7d, 0x00, 0x2e, 0x00, 0xfd, 0xff, 0xfd, 0xff, 0x61, 0x00, 0x4a, 0x00 }))
        {
            return 12;
        }
        else if (asc.SequenceEqual(new byte[] { 0x20, 0x00, 0x67, 0x00, 0xfd, 0xff, 0x36, 0x00, 0x6b, 0x00, 0xfd, 0xff, 0x42, 0x00, 0x0f, 0x00 }))
        {
            return 202;
        }
        else if (asc.SequenceEqual(new byte[] { 0x20, 0x04, 0x3f, 0x00, 0xfd, 0xff, 0xfd, 0xff, 0x59, 0x00, 0xfd, 0xff }))
        {
            return 27;
        }
        else if (asc.SequenceEqual(new byte[] { 0x14, 0x00, 0xfd, 0xff, 0x44, 0x00, 0x9f, 0x07, 0x2f, 0x00, 0x4f, 0x00, 0xfd, 0xff }))
        {
            return 240;
        }
        else if (asc.SequenceEqual(new byte[] { 0xfd, 0xff, 0x02, 0x00, 0x04, 0x00, 0x71, 0x01, 0x33, 0x00, 0x37, 0x00 }))
        {
            return 108;
        }
        else if (asc.SequenceEqual(new byte[] { 0xba, 0x03, 0xfd, 0xff, 0x52, 0x00, 0xfd, 0xff, 0x5f, 0x00, 0xfd, 0xff }))
        {
            return 12;
        }
        else if (asc.SequenceEqual(new byte[] { 0x6f, 0x00, 0xfd, 0xff, 0xfd, 0xff, 0x14, 0x00, 0xfd, 0xff, 0x34, 0x00, 0x22, 0x00, 0xfd, 0xff }))
        {
            return 15;
        }
        else if (asc.SequenceEqual(new byte[] { 0x5d, 0x00, 0xfd, 0xff, 0x2f, 0x00, 0xfd, 0xff, 0xfd, 0xff, 0x59, 0x00, 0xfd, 0xff, 0x2c, 0x00 }))
        {
            return 249;
        }
        else if (asc.SequenceEqual(new byte[] { 0x76, 0x00, 0x50, 0x00, 0xfd, 0xff, 0xfd, 0xff, 0xfd, 0xff, 0x10, 0x00, 0xfd, 0xff }))
        {
            return 253;
        }
        else if (asc.SequenceEqual(new byte[] { 0x71, 0x00, 0x07, 0x00, 0x6d, 0x00, 0x75, 0x00, 0xfd, 0xff, 0xfd, 0xff, 0x00, 0x04 }))
        {
            return 11;
        }
        else if (asc.SequenceEqual(new byte[] { 0xfd, 0xff, 0x2f, 0x00, 0x79, 0x07, 0x48, 0x06, 0xfd, 0xff, 0x6e, 0x00 }))
        {
            return 225;
        }
        else if (asc.SequenceEqual(new byte[] { 0xfd, 0xff, 0x7c, 0x00, 0xfd, 0xff, 0x74, 0x00, 0xfd, 0xff, 0x50, 0x00, 0xfd, 0xff, 0xfd, 0xff }))
        {
            return 82;
        }
        else if (asc.SequenceEqual(new byte[] { 0xfd, 0xff, 0x44, 0x00, 0x2e, 0x00, 0x6d, 0xd1, 0x05, 0x00, 0x72, 0x00 }))
        {
            return 93;
        }
        else if (asc.SequenceEqual(new byte[] { 0x6a, 0x00, 0xfd, 0xff, 0x0f, 0x00, 0x32, 0x00, 0xfd, 0xff, 0xfd, 0xff, 0xfd, 0xff, 0xfd, 0xff }))
        {
            return 135;
        }
        else if (asc.SequenceEqual(new byte[] { 0x38, 0x00, 0xfd, 0xff, 0x68, 0x00, 0x22, 0x00, 0xfd, 0xff, 0xfd, 0xff, 0xfd, 0xff, 0x0f, 0x00 }))
        {
            return 213;
        }
        else if (asc.SequenceEqual(new byte[] { 0xfd, 0xff, 0xfd, 0xff, 0xfd, 0xff, 0xfd, 0xff, 0x38, 0x00, 0xfd, 0xff, 0xfd, 0xff }))
        {
            return 190;
        }
        else if (asc.SequenceEqual(new byte[] { 0xfd, 0xff, 0x68, 0x00, 0x12, 0x00, 0xfd, 0xff, 0x47, 0x00, 0xfd, 0xff, 0xfd, 0xff }))
        {
            return 178;
        }
        else if (asc.SequenceEqual(new byte[] { 0x68, 0x00, 0xfd, 0xff, 0x1f, 0x00, 0xcd, 0xe6, 0x4e, 0x00, 0x7c, 0x00 }))
        {
            return 210;
        }
        else if (asc.SequenceEqual(new byte[] { 0xfd, 0xff, 0x4a, 0x00, 0xfd, 0xff, 0xfd, 0xff, 0x6f, 0x00, 0x1b, 0x00, 0xfd, 0xff, 0x7e, 0x00 }))
        {
            return 180;
        }
        else if (asc.SequenceEqual(new byte[] { 0xfd, 0xff, 0x3a, 0x00, 0x0c, 0x00, 0xfd, 0xff, 0x61, 0x00, 0x73, 0x00, 0x0d, 0x00, 0xfd, 0xff }))
        {
            return 216;
        }
        else if (asc.SequenceEqual(new byte[] { 0x6e, 0x00, 0x4a, 0x00, 0xfd, 0xff, 0x6b, 0x00, 0x4f, 0x00, 0x39, 0x00, 0xfd, 0xff, 0x78, 0x00 }))
        {
            return 76;
        }
        else if (asc.SequenceEqual(new byte[] { 0x54, 0x00, 0x32, 0x00, 0x0b, 0x00, 0x44, 0x00, 0x12, 0x00, 0xfd, 0xff, 0xfd, 0xff, 0x07, 0x00 }))
        {
            return 10;
        }
        else if (asc.SequenceEqual(new byte[] { 0xfd, 0xff, 0xfd, 0xff, 0xfd, 0xff, 0xfd, 0xff, 0x4c, 0x00, 0x1f, 0x00, 0x55, 0x00, 0xfd, 0xff }))
        {
            return 183;
        }
        else if (asc.SequenceEqual(new byte[] { 0xfd, 0xff, 0x64, 0x00, 0xfd, 0xff, 0x03, 0x00, 0xfd, 0xff, 0x1d, 0x00, 0xfd, 0xff, 0xfd, 0xff }))
        {
            return 3;
        }
        else if (asc.SequenceEqual(new byte[] { 0x48, 0x00, 0x63, 0x00, 0xfd, 0xff, 0xfd, 0xff, 0xfd, 0xff, 0xd9, 0x04, 0xfd, 0xff }))
        {
            return 203;
        }
        else if (asc.SequenceEqual(new byte[] { 0x0c, 0x00, 0x1e, 0x00, 0x03, 0x00, 0x7b, 0x00, 0x56, 0x00, 0xfd, 0xff, 0xfd, 0xff }))
        {
            return 258;
        }
        else if (asc.SequenceEqual(new byte[] { 0x5d, 0x00, 0x59, 0x00, 0x5f, 0x00, 0xfd, 0xff, 0x78, 0x00, 0xfd, 0xff, 0xfd, 0xff, 0xfd, 0xff }))
        {
            return 24;
        }
        else if (asc.SequenceEqual(new byte[] { 0xac, 0x02, 0xfd, 0xff, 0xfd, 0xff, 0x2a, 0x00, 0xfd, 0xff, 0x7c, 0x00, 0x7d, 0x00 }))
        {
            return 225;
        }
        else if (asc.SequenceEqual(new byte[] { 0xfd, 0xff, 0x54, 0x00, 0x04, 0x00, 0x57, 0x00, 0xfd, 0xff, 0xfd, 0xff, 0x28, 0x00, 0xfd, 0xff }))
        {
            return 217;
        }
        else if (asc.SequenceEqual(new byte[] { 0xfd, 0xff, 0xfd, 0xff, 0xfd, 0xff, 0x06, 0x06, 0xfd, 0xff, 0xfd, 0xff, 0x25, 0x00 }))
        {
            return 254;
        }
        else if (asc.SequenceEqual(new byte[] { 0xfd, 0xff, 0x05, 0x00, 0xfd, 0xff, 0xfd, 0xff, 0xfd, 0xff, 0x63, 0x00, 0x40, 0x00 }))
        {
            return 183;
        }
        else if (asc.SequenceEqual(new byte[] { 0xfd, 0xff, 0x51, 0x00, 0xfd, 0xff, 0x02, 0x00, 0x1f, 0x00, 0x34, 0x00, 0x42, 0x00, 0xfd, 0xff }))
        {
            return 116;
        }
        else if (asc.SequenceEqual(new byte[] { 0x06, 0x00, 0xfd, 0xff, 0xfd, 0xff, 0xfd, 0xff, 0xfd, 0xff, 0x1e, 0x00, 0x42, 0x00, 0xfd, 0xff }))
        {
            return 252;
        }
        else if (asc.SequenceEqual(new byte[] { 0x36, 0x00, 0x4c, 0x00, 0xfd, 0xff, 0xfd, 0xff, 0x1b, 0x00, 0x59, 0x00, 0x27, 0x00, 0xfd, 0xff }))
        {
            return 225;
        }
        else if (asc.SequenceEqual(new byte[] { 0xfd, 0xff, 0xfd, 0xff, 0x77, 0x00, 0x51, 0x00, 0xfd, 0xff, 0x69, 0x00, 0xfd, 0xff, 0xfd, 0xff }))
        {
            return 238;
        }
        else if (asc.SequenceEqual(new byte[] { 0x31, 0x00, 0x78, 0x00, 0x5c, 0x00, 0x31, 0x00, 0x6b, 0x00, 0x04, 0x00, 0x6c, 0x00, 0x3f, 0x00 }))
        {
            return 172;
        }
        else if (asc.SequenceEqual(new byte[] { 0x40, 0x00, 0xfd, 0xff, 0x1f, 0x00, 0x0c, 0x00, 0xfd, 0xff, 0x5a, 0x00, 0x07, 0x00, 0x57, 0x00 }))
        {
            return 28;
        }
        else if (asc.SequenceEqual(new byte[] { 0x5d, 0x00, 0xfd, 0xff, 0x65, 0x00, 0x4f, 0x00, 0xfd, 0xff, 0xfd, 0xff, 0xfd, 0xff }))
        {
            return 225;
        }
        else if (asc.SequenceEqual(new byte[] { 0xfd, 0xff, 0x6a, 0x00, 0xfd, 0xff, 0x54, 0x00, 0x03, 0x00, 0xfd, 0xff, 0x6b, 0x00, 0xfd, 0xff }))
        {
            return 225;
        }
        else if (asc.SequenceEqual(new byte[] { 0xfd, 0xff, 0x46, 0x00, 0x6d, 0x00, 0xfd, 0xff, 0x2c, 0x00, 0x59, 0x00, 0xfd, 0xff, 0x28, 0x00 }))
        {
            return 243;
        }
        else if (asc.SequenceEqual(new byte[] { 0x72, 0x00, 0xfd, 0xff, 0xfd, 0xff, 0x1a, 0x00, 0x43, 0x00, 0x2b, 0x00, 0x65, 0x00, 0x30, 0x00 }))
        {
            return 19;
        }
        else if (asc.SequenceEqual(new byte[] { 0x26, 0x00, 0xfd, 0xff, 0xfd, 0xff, 0x5d, 0x00, 0x7e, 0x00, 0x4e, 0x00, 0x67, 0x00, 0x15, 0x00 }))
        {
            return 15;
        }
        else if (asc.SequenceEqual(new byte[] { 0x44, 0x00, 0x28, 0x00, 0xfd, 0xff, 0xfd, 0xff, 0xfd, 0xff, 0xfd, 0xff, 0xfd, 0xff, 0xfd, 0xff }))
        {
            return 13;
        }
        else if (asc.SequenceEqual(new byte[] { 0xfd, 0xff, 0xfd, 0xff, 0x61, 0x00, 0xfd, 0xff, 0x07, 0x00, 0x29, 0x00, 0x19, 0x00, 0xfd, 0xff }))
        {
            return 225;
        }
        else if (asc.SequenceEqual(new byte[] { 0x24, 0x00, 0x76, 0x00, 0x0d, 0x00, 0xfd, 0xff, 0xfd, 0xff, 0xfd, 0xff, 0x15, 0x00, 0x46, 0x00 }))
        {
            return 100;
        }
        else if (asc.SequenceEqual(new byte[] { 0x24, 0x00, 0x3b, 0x00, 0x78, 0x00, 0xfd, 0xff, 0xfd, 0xff, 0xfd, 0xff, 0xfd, 0xff, 0x2c, 0x00 }))
        {
            return 144;
        }
        else if (asc.SequenceEqual(new byte[] { 0xfd, 0xff, 0xfd, 0xff, 0x33, 0x00, 0xfd, 0xff, 0xfd, 0xff, 0xfd, 0xff, 0x3e, 0x00 }))
        {
            return 241;
        }
        else if (asc.SequenceEqual(new byte[] { 0x62, 0x00, 0x76, 0x00, 0x7d, 0x00, 0x3e, 0x00, 0x1b, 0x00, 0xfd, 0xff, 0xfd, 0xff, 0xfd, 0xff }))
        {
            return 97;
        }
        else if (asc.SequenceEqual(new byte[] { 0x52, 0x00, 0xfd, 0xff, 0x4d, 0x00, 0xfd, 0xff, 0x40, 0x00, 0xfd, 0xff, 0x39, 0x00, 0xfd, 0xff }))
        {
            return 238;
        }
        else if (asc.SequenceEqual(new byte[] { 0xfd, 0xff, 0x10, 0x00, 0xfd, 0xff, 0x78, 0x00, 0xfd, 0xff, 0xfd, 0xff, 0xfd, 0xff, 0x39, 0x00 }))
        {
            return 141;
        }
        else if (asc.SequenceEqual(new byte[] { 0x55, 0x00, 0xfd, 0xff, 0x5a, 0x00, 0xfd, 0xff, 0x77, 0x00, 0xfd, 0xff, 0xfd, 0xff, 0xfd, 0xff }))
        {
            return 52;
        }
        else if (asc.SequenceEqual(new byte[] { 0x08, 0x00, 0x7c, 0x00, 0xfd, 0xff, 0x5f, 0x00, 0xfd, 0xff, 0x66, 0x00, 0xfd, 0xff, 0x22, 0x00 }))
        {
            return 102;
        }
        else if (asc.SequenceEqual(new byte[] { 0x50, 0x00, 0xfd, 0xff, 0x24, 0x00, 0xfd, 0xff, 0xb9, 0x01, 0x0c, 0x00, 0x54, 0x00 }))
        {
            return 76;
        }
        else if (asc.SequenceEqual(new byte[] { 0xfd, 0xff, 0xfd, 0xff, 0xfd, 0xff, 0x13, 0x00, 0x79, 0x00, 0x28, 0x00, 0x10, 0x00, 0x4f, 0x00 }))
        {
            return 238;
        }
        else if (asc.SequenceEqual(new byte[] { 0xfd, 0xff, 0xfd, 0xff, 0xfd, 0xff, 0xfd, 0xff, 0x4e, 0x00, 0x4f, 0x00, 0x49, 0x00, 0x3e, 0x00 }))
        {
            return 77;
        }
        else if (asc.SequenceEqual(new byte[] { 0x55, 0x00, 0x6d, 0x00, 0x5e, 0x00, 0xfd, 0xff, 0x02, 0x00, 0x58, 0x00, 0xfd, 0xff, 0x23, 0x00 }))
        {
            return 26;
        }
        else if (asc.SequenceEqual(new byte[] { 0x30, 0x00, 0xfd, 0xff, 0x14, 0x00, 0xfd, 0xff, 0x4b, 0x00, 0xfd, 0xff, 0x68, 0x00 }))
        {
            return 225;
        }
        else if (asc.SequenceEqual(new byte[] { 0xfd, 0xff, 0x4f, 0x00, 0xfd, 0xff, 0x69, 0x00, 0x17, 0x00, 0x28, 0x00, 0x75, 0x00, 0x7d, 0x00 }))
        {
            return 16;
        }
        else if (asc.SequenceEqual(new byte[] { 0x27, 0x00, 0x44, 0x00, 0x5e, 0x00, 0xfd, 0xff, 0xfd, 0xff, 0x5d, 0x00, 0xfd, 0xff, 0xfd, 0xff }))
        {
            return 99;
        }
        else if (asc.SequenceEqual(new byte[] { 0xfd, 0xff, 0xfd, 0xff, 0xfd, 0xff, 0x75, 0x00, 0xfd, 0xff, 0x56, 0x00, 0xfd, 0xff }))
        {
            return 94;
        }
        else if (asc.SequenceEqual(new byte[] { 0xfd, 0xff, 0x62, 0x28, 0xfd, 0xff, 0x72, 0x00, 0xfd, 0xff }))
        {
            return 26;
        }
        else if (asc.SequenceEqual(new byte[] { 0x7f, 0x00, 0x0c, 0x00, 0x2a, 0x00, 0x51, 0x00, 0x20, 0x00, 0xfd, 0xff, 0x3a, 0x00, 0xfd, 0xff }))
        {
            return 22;
        }
        else if (asc.SequenceEqual(new byte[] { 0xfd, 0xff, 0xfd, 0xff, 0xfd, 0xff, 0xfd, 0xff, 0xef, 0x07, 0x69, 0x00, 0x28, 0x00 }))
        {
            return 91;
        }

        // Fallback when no table matched; it equals the icon readCard sets before calling here.
        return (int)SafeWallet.EObjectIconIndexes.oiiDEFAULT_CARD_ICON_IDX;
    }

    /// <summary>
    /// Decrypts one stored value. The first 4 bytes are skipped and the rest is treated as
    /// ciphertext. Example: a 36-byte value gives 32 ciphertext bytes, two 16-byte blocks, 32
    /// plaintext bytes and 16 UTF-16 characters before trailing NULs are trimmed. Null data, or
    /// data shorter than 4 bytes, makes Write throw and the method returns null.
    /// </summary>
    private string decrypt(byte[] keyResult, byte[] data)
    {
        try
        {
            MemoryStream decrStreamT = new MemoryStream();
            decrStreamT.Write(data, 4, data.Length - 4);
            decrStreamT.Position = 0;

            Rijndael decrAlgT = Rijndael.Create();
            decrAlgT.Key = keyResult;
            // In ECB mode each block is decrypted on its own and the IV does not affect the
            // output.
            decrAlgT.IV = new byte[16];
            // With Zeros padding the decryptor neither checks nor removes padding, so any trailing
            // zero bytes stay in the output until TrimEnd.
            decrAlgT.Padding = PaddingMode.Zeros;
            decrAlgT.Mode = CipherMode.ECB;

            CryptoStream decrStreamD = new CryptoStream(decrStreamT, decrAlgT.CreateDecryptor(decrAlgT.Key, decrAlgT.IV), CryptoStreamMode.Read);

            // The buffer matches the ciphertext length because ECB with Zeros padding returns as
            // many bytes as it reads.
            byte[] bytes = new byte[data.Length - 4];
            decrStreamD.Read(bytes, 0, bytes.Length);
            // The plaintext is read as UTF-16LE, the same encoding getHash uses for the password.
            string plainTextNew = Encoding.Unicode.GetString(bytes);
            // Removes the zero padding as NUL characters; a NUL that was really at the end of the
            // text is dropped as well.
            return plainTextNew.TrimEnd('\0');
        }
        catch (Exception)
        {
            return null;
        }
    }
}
