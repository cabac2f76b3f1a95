/*
 * Keeps the application's user settings in one CSettingsStore object and persists it as XML in the
 * application-data folder. The first access through CSettings.Get creates a default store and then
 * replaces it with the file's contents when that file exists and can be read. Save writes the
 * current store back, creating the folder first if needed. CSettingsStore holds each option in a
 * private field whose initializer is the default, exposed through a public read/write property for
 * the XmlSerializer.
 */
using System;
using System.Xml.Serialization;
using System.IO;

namespace SafeWallet
{
    public static class CSettings
    {
        /// <summary>
        /// The values are distinct powers of two, so they can be combined as bit flags.
        /// </summary>
        public enum SearchFlags
        {
            sfMatchCase = 1,
            sfSearchCardTitles = 2,
            sfSearchFieldNames = 4,
            sfSearchFieldValues = 8,
            sfSearchNoteContent = 16
        }
        #region members
        /// <summary>
        /// Stays null until the first read of Get, so Save relies on Get having run before it.
        /// </summary>
        private static CSettingsStore m_SettingsStore = null;
        #endregion

        #region properties
        /// <summary>
        /// Loads the settings from disk on the first access; later accesses return the same object
        /// without reading the file again.
        /// </summary>
        public static CSettingsStore Get
        {
            get
            {
                if (m_SettingsStore == null)
                {
                    Init();
                }
                return m_SettingsStore;
            }
        }
        #endregion

        #region methods
        /// <summary>
        /// Defaults are created first, so when the file is missing or cannot be read, Get still
        /// returns a usable store.
        /// </summary>
        private static void Init()
        {
            m_SettingsStore = new CSettingsStore();

            // Initialize with the settings Template for serialization
            XmlSerializer deserializer = new
                XmlSerializer(typeof(CSettingsStore));
            // Read From XML
            if (File.Exists(SettingsFilePath))
            {
                // Any read or parse error is swallowed, and the defaults created above are kept.
                try
                {
                    using (FileStream rdr = new FileStream(SettingsFilePath, FileMode.Open))
                    {
                        // XmlSerializer builds a new store through the parameterless constructor,
                        // so options missing from the XML keep their field defaults.
                        m_SettingsStore = (CSettingsStore)deserializer.Deserialize(rdr);
                        rdr.Close();
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// The file name is appended with a backslash separator to the folder path.
        /// </summary>
        private static string SettingsFilePath
        {
            get
            {
                return SettingsFileFolder + "\\SafeWalletSettings.xml";
            }

        }

        /// <summary>
        /// The folder comes from U3Interface for the ApplicationData special folder.
        /// </summary>
        private static string SettingsFileFolder
        {
            get
            {
                return U3Interface.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            }

        }

        /// <summary>
        /// Overwrites the whole settings file with the current store.
        /// </summary>
        public static void Save()
        {
            // Initialize with the settings Template for serialization
            XmlSerializer writer = new
                XmlSerializer(typeof(CSettingsStore));
            // Creates the folder first, because StreamWriter cannot create a file in a folder that
            // does not exist.
            if (!Directory.Exists(SettingsFileFolder))
            {
                Directory.CreateDirectory(SettingsFileFolder);
            }
            // Write to XML
            StreamWriter wrtr = new StreamWriter(SettingsFilePath, false);
            // Serializes every public read/write property of the store.
            writer.Serialize(wrtr, m_SettingsStore);
            wrtr.Close();
        }
        #endregion
    }

    /// <summary>
    /// The public parameterless constructor and the public get/set properties are what
    /// XmlSerializer uses to read and write this class.
    /// </summary>
    [Serializable]
    public class CSettingsStore
    {
        #region Private members
        /// <summary>
        /// The initializers below are the defaults a fresh install gets and that an incomplete XML
        /// file falls back to.
        /// </summary>
        private int m_WindowState = (int)0;
        private string m_RegUsername = "";
        private string m_RegKey = "";
        /// <summary>
        /// Size values are combined from two numbers with CMathExtension.MakeLong.
        /// </summary>
        private int m_WindowSize = CMathExtension.MakeLong(803, 546);
        private int m_WindowLocation = CMathExtension.MakeLong(65535, 65535);
        private int m_ViewLayout = (int)1;
        private int m_IncludeCardsDisplay = (int)1;
        private int m_SplitterDistance = (int)238;
        private int m_Splitter2Distance = (int)244;
        private int m_ViewLayoutTemplateSelectionDlg = (int)1;
        private int m_TemplateSelectionDlgCustomTmplts = (int)1;
        private int m_TemplateSelectionDlgFixedTmplts = (int)1;
        private int m_TemplateSelectionDlgSize = CMathExtension.MakeLong(464, 538);
        private int m_DisplayLockMessageNotify = (int)1;
        private int m_WindowSizeNote = CMathExtension.MakeLong(442, 415);
        private int m_DisplayHintWindow = (int)1;
        /// <summary>
        /// CDataManager treats RecentWallet1 through RecentWallet4 as the recent-file list with
        /// slot 1 newest, and an empty string marks an unused slot.
        /// </summary>
        private string m_RecentWallet1 = "";
        private string m_RecentWallet2 = "";
        private string m_RecentWallet3 = "";
        private string m_RecentWallet4 = "";
        private int m_LockSWWhenClosed = (int)1;
        private int m_LockWalletAction = (int)0;
        private int m_UseAutoClose = (int)1;
        private int m_AutoCloseInterval = (int)5;
        private int m_MaskPasswords = (int)1;
        private int m_MaskPasswordsLen = (int)0;
        private int m_ValidatePswdWhileTyping = (int)1;
        private int m_MaskEnteredPswd = (int)1;
        private int m_UseQuickSearchPanel = (int)1;
        private int m_AutoCloseSearchResults = (int)1;
        private int m_OptionsExpanded = (int)0;
        private int m_QuickSearchVisible = (int)0;
        /// <summary>
        /// 30 is 2 + 4 + 8 + 16, the sum of every SearchFlags value except sfMatchCase.
        /// </summary>
        private int m_SearchState = 30;
        #endregion

        #region constructor
        /// <summary>
        /// Needed by XmlSerializer when deserializing, even though it does nothing itself.
        /// </summary>
        public CSettingsStore()
        {
        }
        #endregion

        #region properties
        public string RegUsername
        {
            get { return m_RegUsername; }
            set { m_RegUsername = value; }
        }
        public string RegKey
        {
            get { return m_RegKey; }
            set { m_RegKey = value; }
        }
        public int WindowSize
        {
            get { return m_WindowSize; }
            set { m_WindowSize = value; }
        }
        public int WindowLocation
        {
            get { return m_WindowLocation; }
            set { m_WindowLocation = value; }
        }
        public int WindowState
        {
            get { return m_WindowState; }
            set { m_WindowState = value; }
        }
        public int ViewLayout
        {
            get { return m_ViewLayout; }
            set { m_ViewLayout = value; }
        }
        public int IncludeCardsDisplay
        {
            get { return m_IncludeCardsDisplay; }
            set { m_IncludeCardsDisplay = value; }
        }
        public int SplitterDistance
        {
            get { return m_SplitterDistance; }
            set { m_SplitterDistance = value; }
        }
        public int Splitter2Distance
        {
            get { return m_Splitter2Distance; }
            set { m_Splitter2Distance = value; }
        }
        public int ViewLayoutTemplateSelectionDlg
        {
            get { return m_ViewLayoutTemplateSelectionDlg; }
            set { m_ViewLayoutTemplateSelectionDlg = value; }
        }
        public int TemplateSelectionDlgCustomTmplts
        {
            get { return m_TemplateSelectionDlgCustomTmplts; }
            set { m_TemplateSelectionDlgCustomTmplts = value; }
        }
        public int TemplateSelectionDlgFixedTmplts
        {
            get { return m_TemplateSelectionDlgFixedTmplts; }
            set { m_TemplateSelectionDlgFixedTmplts = value; }
        }
        public int TemplateSelectionDlgSize
        {
            get { return m_TemplateSelectionDlgSize; }
            set { m_TemplateSelectionDlgSize = value; }
        }
        public int DisplayLockMessageNotify
        {
            get { return m_DisplayLockMessageNotify; }
            set { m_DisplayLockMessageNotify = value; }
        }
        public int WindowSizeNote
        {
            get { return m_WindowSizeNote; }
            set { m_WindowSizeNote = value; }
        }
        public int DisplayHintWindow
        {
            get { return m_DisplayHintWindow; }
            set { m_DisplayHintWindow = value; }
        }
        /// <summary>
        /// Set by CDataManager.AddWalletToLastOpenedWallets when a wallet is opened;
        /// GetLastOpenedWallets skips it if the file no longer exists.
        /// </summary>
        public string RecentWallet1
        {
            get { return m_RecentWallet1; }
            set { m_RecentWallet1 = value; }
        }
        public string RecentWallet2
        {
            get { return m_RecentWallet2; }
            set { m_RecentWallet2 = value; }
        }
        public string RecentWallet3
        {
            get { return m_RecentWallet3; }
            set { m_RecentWallet3 = value; }
        }
        public string RecentWallet4
        {
            get { return m_RecentWallet4; }
            set { m_RecentWallet4 = value; }
        }
        public int LockSWWhenClosed
        {
            get { return m_LockSWWhenClosed; }
            set { m_LockSWWhenClosed = value; }
        }
        public int LockWalletAction
        {
            get { return m_LockWalletAction; }
            set { m_LockWalletAction = value; }
        }
        public int UseAutoClose
        {
            get { return m_UseAutoClose; }
            set { m_UseAutoClose = value; }
        }
        public int AutoCloseInterval
        {
            get { return m_AutoCloseInterval; }
            set { m_AutoCloseInterval = value; }
        }
        public int MaskPasswords
        {
            get { return m_MaskPasswords; }
            set { m_MaskPasswords = value; }
        }
        public int MaskPasswordsLen
        {
            get { return m_MaskPasswordsLen; }
            set { m_MaskPasswordsLen = value; }
        }
        public int ValidatePswdWhileTyping
        {
            get { return m_ValidatePswdWhileTyping; }
            set { m_ValidatePswdWhileTyping = value; }
        }
        public int MaskEnteredPswd
        {
            get { return m_MaskEnteredPswd; }
            set { m_MaskEnteredPswd = value; }
        }
        public int UseQuickSearchPanel
        {
            get { return m_UseQuickSearchPanel; }
            set { m_UseQuickSearchPanel = value; }
        }
        public int AutoCloseSearchResults
        {
            get { return m_AutoCloseSearchResults; }
            set { m_AutoCloseSearchResults = value; }
        }
        public int OptionsExpanded
        {
            get { return m_OptionsExpanded; }
            set { m_OptionsExpanded = value; }
        }
        public int SearchState
        {
            get { return m_SearchState; }
            set { m_SearchState = value; }
        }
        public int QuickSearchVisible
        {
            get { return m_QuickSearchVisible; }
            set { m_QuickSearchVisible = value; }
        }
        #endregion
    }
}
