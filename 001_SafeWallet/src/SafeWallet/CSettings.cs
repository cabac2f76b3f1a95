/*
 * Holds the application settings in one lazily loaded CSettingsStore, which is read from and
 * written to an XML file in the application data folder that U3Interface.GetFolderPath resolves.
 * The first access to Get calls Init, which starts from a default store and replaces it with the
 * file's contents when the file exists and parses. Save writes whatever store is held back to the
 * same path.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.IO;

namespace SafeWallet
{
    /// <summary>
    /// Settings for SafeWallet
    /// </summary>
    public static class CSettings
    {        
        /// <summary>
        /// Each value is a distinct bit, so options combine with |; for example sfMatchCase |
        /// sfSearchFieldNames is 5.
        /// </summary>
        [Flags()]
        public enum SearchFlags { sfMatchCase = 1, sfSearchCardTitles = 2, sfSearchFieldNames = 4, sfSearchFieldValues = 8, sfSearchNoteContent = 16 }        

        private static CSettingsStore m_SettingsStore = null;
        public static CSettingsStore Get
        {
            get
            {
                // Loads only once, and later reads return the same instance, so changes made
                // through it are what Save writes.
                if (m_SettingsStore == null)
                {
                    Init();
                }
                return m_SettingsStore;
            }   
        }


        /// <summary>
        /// Initialize a local setting object from disk or create a new one
        /// </summary>
        private static void Init()
        {
            m_SettingsStore = new CSettingsStore();
            XmlSerializer x = new XmlSerializer(typeof(CSettingsStore));
            if (File.Exists(SettingsFilePath))
            {
                // Any read or parse error is swallowed, which leaves the default store created
                // above in place.
                try
                {
                    using (FileStream fStream = new FileStream(SettingsFilePath, FileMode.Open))
                    {
                        XmlReaderSettings readerSettings = new XmlReaderSettings();
                        // Prohibit makes the reader throw on a DTD, and the catch below turns that
                        // into falling back to defaults.
                        readerSettings.DtdProcessing = DtdProcessing.Prohibit;
                        XmlReader reader = XmlReader.Create(fStream, readerSettings);
                        m_SettingsStore = (CSettingsStore)x.Deserialize(reader);
                        fStream.Close();                    
                    }
                }
                catch { }             
            }
        }
        
        /// <summary>
        /// Returns the path of the SafeWalletSettings.xml file
        /// </summary>
        private static string SettingsFilePath
        {
            get
            {
                return SettingsFileFolder + "\\SafeWalletSettings.xml";
            }
        }

        private static string SettingsFileFolder
        {
            get
            {
                return U3Interface.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            }
        }

        /// <summary>
        /// Stores the settings to disk
        /// </summary>
        public static void Save()
        {
            // Serialize the settings object
            XmlSerializer SerializerObj = new XmlSerializer(typeof(CSettingsStore));

            // The folder may not exist on first run, and the StreamWriter below would fail without
            // it.
            if (!Directory.Exists(SettingsFileFolder))
            {
                Directory.CreateDirectory(SettingsFileFolder);
            }

            // Create the TextWriter for the serialized object.
            StreamWriter writer = new StreamWriter(SettingsFilePath, false);

            // Write the settings object information.
            SerializerObj.Serialize((TextWriter)writer, m_SettingsStore);
            writer.Close();            
        }
    }
}
