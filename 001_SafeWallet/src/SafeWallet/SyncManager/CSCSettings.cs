using System;
using System.IO;
using System.Xml.Serialization;

namespace SafeWallet.SyncManager
{
    /// <summary>
    /// The Sync Manager's settings, loaded on first use from an XML file beside SafeWallet's own
    /// settings file.
    /// </summary>
    public static class CSCSettings
    {
        private static CSCSettingsStore m_SettingsStore;

        public static CSCSettingsStore Get
        {
            get
            {
                if (m_SettingsStore == null)
                    Init();

                return m_SettingsStore;
            }
        }

        private static void Init()
        {
            m_SettingsStore = new CSCSettingsStore();

            XmlSerializer SettingsStoreSerializer = new XmlSerializer(typeof(CSCSettingsStore));

            if (File.Exists(SettingsFilePath))
            {
                try
                {
                    using (FileStream SettingsFileStream = new FileStream(SettingsFilePath, FileMode.Open))
                    {
                        m_SettingsStore = (CSCSettingsStore)SettingsStoreSerializer.Deserialize(SettingsFileStream);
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
                return SettingsFileFolder +
                    "\\SafeWalletSyncCenterSettings.xml";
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
            XmlSerializer SettingsStoreSerializer = new XmlSerializer(typeof(CSCSettingsStore));

            if (!Directory.Exists(SettingsFileFolder))
            {
                Directory.CreateDirectory(SettingsFileFolder);
            }
            StreamWriter SettingsFileStream = new StreamWriter(SettingsFilePath, false);
            SettingsStoreSerializer.Serialize(SettingsFileStream, Get);
            SettingsFileStream.Close();
        }
    }
}
