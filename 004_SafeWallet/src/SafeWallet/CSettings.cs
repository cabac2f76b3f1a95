/*
 * Provides one lazily loaded, process-wide CSettingsStore. The first read of Get deserializes the
 * XML settings file from the folder U3Interface gives for application data, and keeps the built-in
 * defaults if the file is missing or unreadable. Save writes the current store back, creating the
 * folder first. Save uses m_SettingsStore as it stands and does not call Init.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace SafeWallet
{
    public static class CSettings
    {
        /// <summary>
        /// Bit values that are ORed together into CSettingsStore.SearchState. For example, the
        /// default 2|4|8|16 = 30 turns on every search area and leaves sfMatchCase off.
        /// </summary>
        public enum SearchFlags
        {
            sfMatchCase         = 1,
            sfSearchCardTitles  = 2,
            sfSearchFieldNames  = 4,
            sfSearchFieldValues = 8,
            sfSearchNoteContent = 16
        }

        private static CSettingsStore m_SettingsStore;

        public static CSettingsStore Get
        {
            get
            {
                // Loads only on first use, and later reads return the same instance.
                if (m_SettingsStore == null)
                    Init();
                
                return m_SettingsStore;
            }
        }

        private static void Init()
        {
            // Defaults are created first, so a failed deserialize still leaves a usable store.
            m_SettingsStore = new CSettingsStore();

            XmlSerializer SettingsStoreSerializer = new XmlSerializer(typeof(CSettingsStore));

            if (File.Exists(SettingsFilePath))
            {
                // Any error while opening or parsing is swallowed, and the defaults stay in place.
                // Elements missing from the XML keep their field-initializer values.
                try
                {
                    using (FileStream SettingsFileStream = new FileStream(SettingsFilePath, FileMode.Open))
                    {
                        m_SettingsStore = (CSettingsStore)SettingsStoreSerializer.Deserialize(SettingsFileStream);
                        SettingsFileStream.Close();
                    }
                }
                catch
                {
                }
               
            }
        }
        
        private static string SettingsFilePath
        {
            get
            {
                // The file sits directly in the program subfolder that U3Interface.GetFolderPath
                // appends to the roaming application-data folder.
                return SettingsFileFolder +
                    "\\SafeWalletSettings.xml";
            }
        }

        private static string SettingsFileFolder
        {
            get
            {
                return U3Interface.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
            }
        }

        public static void Save()
        {
            XmlSerializer SettingsStoreSerializer = new XmlSerializer(typeof(CSettingsStore));

            if (!Directory.Exists(SettingsFileFolder))
            {
                Directory.CreateDirectory(SettingsFileFolder);
            }
            // Passing false overwrites any existing file instead of appending to it.
            StreamWriter SettingsFileStream = new StreamWriter(SettingsFilePath, false);
            SettingsStoreSerializer.Serialize(SettingsFileStream, m_SettingsStore);
            SettingsFileStream.Close();
        }

       
    }
}
