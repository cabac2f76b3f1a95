/*
 * Checks whether a Dropbox client is present and finds its synced folder. IsDropBoxInstalled tests
 * for the per-user registry key. GetDropBoxFolder reads the folder path from the client's SQLite
 * configuration database in the roaming application-data folder, and handles two database layouts.
 * When no path row can be read, it falls back to a default folder under the user's documents
 * folder or profile. GetDropBoxFolder returns false only when neither database file exists.
 */
using System;
using System.IO;
using System.Data.SQLite;
using System.Data;

namespace SafeWallet
{
    public class CDropBoxInterface
    {
        public static bool IsDropBoxInstalled()
        {
            bool Res = false;
            try
            {
                Microsoft.Win32.RegistryKey CU = Microsoft.Win32.Registry.CurrentUser;
                if (CU != null)
                {
                    Microsoft.Win32.RegistryKey dropboxKey = CU.OpenSubKey(@"Software\Dropbox", false);
                    // The key is opened read-only, since only its existence matters. Any exception
                    // in the block is swallowed, and the method returns whatever Res held at that
                    // point.
                    Res =  dropboxKey != null;
                    dropboxKey.Close();

                    CU.Close();
                }
            }
            catch { }
            return Res;
        }

        public static bool GetDropBoxFolder(out string dropboxFolder)
        {
            dropboxFolder = null;

            // dropbox.db is the older layout, with base64 text values; config.db is the newer one,
            // with blob values. This flag picks which decoding applies below.
            bool IsV0DB = true;
            // Try v0 of dropbox first.
            string sqliteFileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"Dropbox\dropbox.db");
            if (!File.Exists(sqliteFileName))
            {
                IsV0DB = false;
                sqliteFileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"Dropbox\config.db");

                if (!File.Exists(sqliteFileName))
                    return false;
            }
            

            // The table stays empty if opening or querying the database fails, because the catch
            // swallows the error. That sends control to the default-folder branch below.
            DataTable configTable = new DataTable();
            
            try
            {
                // Open the DB.
                SQLiteConnection conn = new SQLiteConnection(@"Data Source=" + sqliteFileName);
                conn.Open();

                // Find the path to Dropbox.
                SQLiteCommand cmd = new SQLiteCommand(conn);
            // Only the dropbox_path row is wanted, and just configTable.Rows[0] is read
            // afterwards.
            cmd.CommandText = "SELECT value FROM config WHERE key=\'dropbox_path\'";
                
                SQLiteDataReader reader = cmd.ExecuteReader();
                configTable.Load(reader);
                
                reader.Close();
                conn.Close();
            }
            catch { }
            
            if (configTable.Rows.Count > 0)
            {
                if (IsV0DB)
                {
                    string sValue = (string)configTable.Rows[0]["value"];
                    
                    // dropbox adds some weird string at the start, probably JSON related.
                    // We need to chop this off and detransform the unicode chars.
                    byte[] valueBytes = Convert.FromBase64String(sValue);
                    string sDecoded = System.Text.Encoding.UTF7.GetString(valueBytes);
                    // Keeps the text up to the first newline and then drops its first character. A
                    // value with no newline makes IndexOf return -1, and Substring then throws
                    // outside the try.
                    dropboxFolder = sDecoded.Substring(0, sDecoded.IndexOf("\n"));
                    dropboxFolder = dropboxFolder.Substring(1, dropboxFolder.Length - 1);
                    dropboxFolder = dropboxFolder.Replace("\\u005C", @"\");                
                }
                else
                {
                    // v1 dropbox uses blobs.
                    byte[] valueBytes = (byte[])configTable.Rows[0]["value"];
                    // The blob bytes are taken as the UTF-8 path, with no trimming.
                    dropboxFolder = System.Text.Encoding.UTF8.GetString(valueBytes);
                }
            }
            else
            {
                // The fallback for a missing path row is "My Dropbox" under the documents folder
                // for the older layout, or "Dropbox" under the UserProfile variable for the newer
                // one.
                if (IsV0DB)
                    dropboxFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), @"My Dropbox");
                else
                {
                    string sPath = Environment.GetEnvironmentVariable("UserProfile");
                    dropboxFolder = Path.Combine(sPath, @"Dropbox");
                }
            }
            
            // True means a path was produced, not that the folder exists.
            return true;
        
        }
    }
}
