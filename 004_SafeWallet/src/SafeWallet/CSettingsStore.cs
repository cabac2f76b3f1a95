/*
 * Holds every persisted user option as a public read/write property over a private field, so the
 * XmlSerializer in CSettings writes and reads each property as an element. The field initializers
 * supply the defaults for a first run and for any element missing from a loaded file. Window and
 * dialog sizes are stored as pairs packed into one int by CMathExtension.MakeLong. On/off options
 * are ints whose defaults are 0 or 1. AutoCloseInterval is a computed minutes view that the
 * serializer skips. No setter checks or clamps its value.
 */
using System;

namespace SafeWallet
{
    [Serializable]
    public class CSettingsStore
    {
        /// <summary>
        /// XmlSerializer requires a public parameterless constructor. All defaults come from the
        /// field initializers at the bottom of the class, which run before this body.
        /// </summary>
        public CSettingsStore()
        {
        }

        #region properties

        /// <summary>
        /// The registration name and RegKey below are saved as ordinary elements of the settings
        /// XML, like every other property here.
        /// </summary>
        public string RegUsername
        {
            set { m_RegUsername = value; }
            get { return m_RegUsername; }
        }
        //--------------------------------------------------------------------------
        public string RegKey
        {
            set { m_RegKey = value; }
            get { return m_RegKey; }
        }
        //--------------------------------------------------------------------------
        public int WindowSize
        {
            // A packed pair made by CMathExtension.MakeLong; the default packs 804 and 546.
            set { m_WindowSize = value; }
            get { return m_WindowSize; }
        }
        //--------------------------------------------------------------------------
        public int WindowLocation
        {
            // Packed the same way, with 0xffff in both halves as the default.
            set { m_WindowLocation = value; }
            get { return m_WindowLocation; }
        }
        //--------------------------------------------------------------------------
        public int WindowState
        {
            // Stored as a plain int; the default is 0.
            set { m_WindowState = value; }
            get { return m_WindowState; }
        }
        //--------------------------------------------------------------------------
        public int ViewLayout
        {
            // Defaults to 1, like the other layout and display options below.
            set { m_ViewLayout = value; }
            get { return m_ViewLayout; }
        }
        //--------------------------------------------------------------------------
        public int IncludeCardsDisplay
        {
            set { m_IncludeCardsDisplay = value; }
            get { return m_IncludeCardsDisplay; }
        }
        //--------------------------------------------------------------------------
        public int SplitterDistance
        {
            set { m_SplitterDistance = value; }
            get { return m_SplitterDistance; }
        }

        /// <summary>
        /// A separate value from SplitterDistance, with its own default of 244.
        /// </summary>
        public int Splitter2Distance
        {
            set { m_Splitter2Distance = value; }
            get { return m_Splitter2Distance; }
        }

        //--------------------------------------------------------------------------
        public int ViewLayoutTemplateSelectionDlg
        {
            set { m_ViewLayoutTemplateSelectionDlg = value; }
            get { return m_ViewLayoutTemplateSelectionDlg; }
        }
        //--------------------------------------------------------------------------
        public int TemplateSelectionDlgCustomTmplts
        {
            set { m_TemplateSelectionDlgCustomTmplts = value; }
            get { return m_TemplateSelectionDlgCustomTmplts; }
        }
        //--------------------------------------------------------------------------
        public int TemplateSelectionDlgFixedTmplts
        {
            set { m_TemplateSelectionDlgFixedTmplts = value; }
            get { return m_TemplateSelectionDlgFixedTmplts; }
        }
        //--------------------------------------------------------------------------
        public int TemplateSelectionDlgSize
        {
            // A packed pair from MakeLong, like WindowSize; the default packs 464 and 538.
            set { m_TemplateSelectionDlgSize = value; }
            get { return m_TemplateSelectionDlgSize; }
        }
        //--------------------------------------------------------------------------
        public int DisplayLockMessageNotify
        {
            set { m_DisplayLockMessageNotify = value;}
            get { return m_DisplayLockMessageNotify;}
        }
        //--------------------------------------------------------------------------
        public int WindowSizeNote
        {
            // A packed pair, with 442 and 415 as the default.
            set { m_WindowSizeNote = value; }
            get { return m_WindowSizeNote; }
        }
        //--------------------------------------------------------------------------
        public int CardEditWindowSize
        {
            // A packed pair, with 620 and 570 as the default.
            set { m_CardEditWindowSize = value; }
            get { return m_CardEditWindowSize; }
        }
        //--------------------------------------------------------------------------
        public string RecentlyUsedWallet
        {
            // The last wallet used; RecentWallet1 to RecentWallet4 below are four further slots.
            // All five start as empty strings.
            set { m_RecentlyUsedWallet = value; }
            get { return m_RecentlyUsedWallet; }
        }
        //--------------------------------------------------------------------------
        public string RecentWallet1
        {
            set { m_RecentWallet1 = value; }
            get { return m_RecentWallet1; }
        }
        /// <summary>
        /// One of four fixed recent-wallet slots; no array is used, so each slot serializes as its
        /// own element.
        /// </summary>
        public string RecentWallet2
        {
            set { m_RecentWallet2 = value; }
            get { return m_RecentWallet2; }
        }
        public string RecentWallet3
        {
            set { m_RecentWallet3 = value; }
            get { return m_RecentWallet3; }
        }
        public string RecentWallet4
        {
            set { m_RecentWallet4 = value; }
            get { return m_RecentWallet4; }
        }
        //--------------------------------------------------------------------------
        public int DisplayHintWindow
        {
            set { m_DisplayHintWindow = value; }
            get { return m_DisplayHintWindow; }
        }
        //--------------------------------------------------------------------------
        public int LockSWWhenClosed
        {
            // An int flag with default 1, as are most of the on/off options in this class.
            set { m_LockSWWhenClosed = value; }
            get { return m_LockSWWhenClosed; }
        }
        //--------------------------------------------------------------------------
        public int LockWalletAction
        {
            set { m_LockWalletAction = value; }
            get { return m_LockWalletAction; }
        }
        //--------------------------------------------------------------------------
        public int UseAutoClose
        {
            set { m_UseAutoClose = value; }
            get { return m_UseAutoClose; }
        }
        //--------------------------------------------------------------------------
        public int AutoCloseSecondsInterval
        {
            // Counted in seconds; AutoCloseInterval reads and writes this same field in minutes.
            set { m_AutoCloseSecondsInterval = value; }
            get { return m_AutoCloseSecondsInterval; }
        }
        /// <summary>
        /// The same interval in minutes; stored only as AutoCloseSecondsInterval.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public int AutoCloseInterval
        {
            // Integer arithmetic, unchecked by default. Setting 5 stores 300, reading 90 seconds
            // gives 1 minute because the division truncates, and a very large value wraps when
            // multiplied by 60.
            set { m_AutoCloseSecondsInterval = value * 60; }
            get { return m_AutoCloseSecondsInterval / 60; }
        }
        //--------------------------------------------------------------------------
        public int MaskPasswords
        {
            // Default 1. MaskPasswordsLen below is kept only as a deprecated field.
            set { m_MaskPasswords = value; }
            get { return m_MaskPasswords; }
        }
        //--------------------------------------------------------------------------
        public int MaskPasswordsLen
        {    // Deprecated
            set { m_MaskPasswordsLen = value; }
            get { return m_MaskPasswordsLen; }
        }
        //--------------------------------------------------------------------------
        public int MaskEnteredPswd
        {
            set { m_MaskEnteredPswd = value; }
            get { return m_MaskEnteredPswd; }
        }
        //--------------------------------------------------------------------------
        public int UseQuickSearchPanel
        {
            set { m_UseQuickSearchPanel = value; }
            get { return m_UseQuickSearchPanel; }
        }
        //--------------------------------------------------------------------------
        public int AutoCloseSearchResults
        {
            set { m_AutoCloseSearchResults = value; }
            get { return m_AutoCloseSearchResults; }
        }
        //--------------------------------------------------------------------------
        public int UseDropboxDataStore
        {
            // Zero keeps wallets in LocalWalletsLibraryPath. Any non-zero value makes
            // CWalletsManager.GetWalletsMainFolder use a folder under Dropbox instead.
            set { m_UseDropboxDataStore = value; }
            get { return m_UseDropboxDataStore; }
        }
        //--------------------------------------------------------------------------
        public string LocalWalletsLibraryPath
        {
            // Read by CWalletsManager.GetWalletsMainFolder only when UseDropboxDataStore is 0.
            set { m_LocalWalletsLibraryPath = value; }
            get { return m_LocalWalletsLibraryPath; }
        }
        //--------------------------------------------------------------------------
        public int OptionsExpanded
        {
            set { m_OptionsExpanded = value; }
            get { return m_OptionsExpanded; }
        }
        //--------------------------------------------------------------------------
        public int SearchState
        {
            // A bitmask of CSettings.SearchFlags values.
            set { m_SearchState = value; }
            get { return m_SearchState; }
        }
        public int QuickSearchVisible
        {
            set { m_QuickSearchVisible = value; }
            get { return m_QuickSearchVisible; }
        }

        //--------------------------------------------------------------------------
        public int PGIncludeUpperCaseLetters
        {
            // This setting and the three below are the character-class switches for PG options,
            // each an int with default 1 or 0.
            set { m_PGIncludeUpperCaseLetters = value; }
            get { return m_PGIncludeUpperCaseLetters; }
        }
        //--------------------------------------------------------------------------
        public int PGIncludeLowerCaseLetters
        {
            set { m_PGIncludeLowerCaseLetters = value; }
            get { return m_PGIncludeLowerCaseLetters; }
        }
        //--------------------------------------------------------------------------
        public int PGIncludeDigits
        {
            set { m_PGIncludeDigits = value; }
            get { return m_PGIncludeDigits; }
        }
        //--------------------------------------------------------------------------
        public int PGIncludeSpecialChars
        {
            set { m_PGIncludeSpecialChars = value; }
            get { return m_PGIncludeSpecialChars; }
        }
        //--------------------------------------------------------------------------
        public string PGSpecialChars
        {
            set { m_PGSpecialChars = value; }
            get { return m_PGSpecialChars; }
        }
        //--------------------------------------------------------------------------
        public int PGPswdLength
        {
            // An int count, with default 10.
            set { m_PGPswdLength = value; }
            get { return m_PGPswdLength; }
        }
        #endregion

        #region private members 
        /// <summary>
        /// The registration name and key both start as empty strings.
        /// </summary>
        private String m_RegUsername            = "";
        private String m_RegKey                 = "";
        /// <summary>
        /// A MakeLong pair; which half holds which number depends on CMathExtension.
        /// </summary>
        private int    m_WindowSize             = CMathExtension.MakeLong(804, 546);       // Default
        private int    m_WindowLocation         = CMathExtension.MakeLong(0xffff, 0xffff); // Default
        private int    m_WindowState            = 0; // normal
        private int    m_ViewLayout             = 1;
        private int    m_IncludeCardsDisplay    = 1;
        /// <summary>
        /// Default distances for the two splitters.
        /// </summary>
        private int    m_SplitterDistance       = 238;
        private int    m_Splitter2Distance      = 244;
        private int    m_ViewLayoutTemplateSelectionDlg       = 1;
        private int    m_TemplateSelectionDlgCustomTmplts     = 1;
        private int    m_TemplateSelectionDlgFixedTmplts      = 1;
        /// <summary>
        /// Dialog sizes use the same MakeLong packing as WindowSize.
        /// </summary>
        private int    m_TemplateSelectionDlgSize             = CMathExtension.MakeLong(464, 538);
        private int    m_DisplayLockMessageNotify             = 1;
        private int    m_WindowSizeNote                       = CMathExtension.MakeLong(442, 415);
        private int    m_CardEditWindowSize                   = CMathExtension.MakeLong(620, 570);   
        /// <summary>
        /// All five wallet path slots start empty.
        /// </summary>
        private String m_RecentlyUsedWallet                   = "";
        private String m_RecentWallet1                        = "";
        private String m_RecentWallet2                        = "";
        private String m_RecentWallet3                        = "";
        private String m_RecentWallet4                        = "";
        private int    m_DisplayHintWindow                    = 1;
        private int    m_LockSWWhenClosed                     = 1;
        private int    m_LockWalletAction                     = 0;
        private int    m_UseAutoClose                         = 1;
        /// <summary>
        /// 300 seconds reads back as 5 through AutoCloseInterval.
        /// </summary>
        private int    m_AutoCloseSecondsInterval             = 300; // 5 Min
        private int    m_MaskPasswords                        = 1;
        private int    m_MaskPasswordsLen                     = 0; // Deprecated
        private int    m_MaskEnteredPswd                      = 1;
        private int    m_UseQuickSearchPanel                  = 1;
        private int    m_AutoCloseSearchResults               = 1;
        /// <summary>
        /// Off by default, so a first run uses the local library path.
        /// </summary>
        private int    m_UseDropboxDataStore                  = 0;
        /// <summary>
        /// The default is computed when a store is constructed, from the current user's roaming
        /// application-data folder plus the same program subfolder U3Interface adds and a My
        /// Wallets folder. A value loaded from XML replaces it.
        /// </summary>
        private string m_LocalWalletsLibraryPath              = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) 
                                                               + @"\SBSH SafeWallet" + @"\My Wallets";
        private int    m_OptionsExpanded                  = 0;
        /// <summary>
        /// The default is 2|4|8|16 = 30: titles, field names, field values and note content are
        /// searched, and sfMatchCase is off.
        /// </summary>
        private int    m_SearchState                      = (int)CSettings.SearchFlags.sfSearchCardTitles |
                                                               (int)CSettings.SearchFlags.sfSearchFieldNames |
                                                               (int)CSettings.SearchFlags.sfSearchFieldValues |
                                                               (int)CSettings.SearchFlags.sfSearchNoteContent;
        private int    m_QuickSearchVisible               = 1;
        /// <summary>
        /// Upper-case letters, lower-case letters and digits are on by default, and special
        /// characters are off.
        /// </summary>
        private int    m_PGIncludeUpperCaseLetters        = 1;
        private int    m_PGIncludeLowerCaseLetters        = 1;
        private int    m_PGIncludeDigits                  = 1;
        private int    m_PGIncludeSpecialChars            = 0;
        /// <summary>
        /// A verbatim string in which the doubled quote is a single double-quote character, so the
        /// set ends with a quote.
        /// </summary>
        private string m_PGSpecialChars                   = @"~!@#$%^&*()-_+=<>?,.""";
        private int    m_PGPswdLength                     = 10;


	#endregion	

    }
}
