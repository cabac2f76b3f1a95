/*
 * Holds the application's adjustable settings as private fields with built-in defaults, each
 * exposed through a get/set property that stores the value unchanged. A new instance therefore
 * stands for the default configuration until callers overwrite properties. Size-like values are
 * kept as single ints produced by WordPacker.PackWords from two numbers, and many on/off style
 * options are ints rather than bools. [Serializable] lets formatter-based serialization persist an
 * instance by its private fields.
 */
using System;

namespace SafeWallet
{
    /// <summary>
    /// Formatter serialization records each private field by name, so renaming, removing or
    /// retyping a field changes what a stored instance contains and how a stream maps back onto
    /// this class.
    /// </summary>
    [Serializable]
    public class CSettingsStore
    {
        /// <summary>
        /// Both registration strings start as string.Empty, so reading them before anything is set
        /// gives a non-null string.
        /// </summary>
        private string m_RegUsername = string.Empty;
        private string m_RegKey = string.Empty;
        /// <summary>
        /// The pair 804, 546 combined into one int by WordPacker.PackWords; the property stores
        /// whatever int it receives, so any caller setting it must pack a pair the same way.
        /// </summary>
        private int m_WindowSize = WordPacker.PackWords(804, 546);
        /// <summary>
        /// Also packed, here from 65535 twice.
        /// </summary>
        private int m_WindowLocation = WordPacker.PackWords(65535, 65535);
        /// <summary>
        /// No initializer, so it starts at 0, as does every later field in this class that has
        /// none.
        /// </summary>
        private int m_WindowState;
        /// <summary>
        /// Most int options here start at 1, but nothing in this class limits them to 0 and 1; any
        /// int set through a property is kept.
        /// </summary>
        private int m_ViewLayout = 1;
        private int m_IncludeCardsDisplay = 1;
        private int m_SplitterDistance = 238;
        private int m_Splitter2Distance = 244;
        private int m_ViewLayoutTemplateSelectionDlg = 1;
        private int m_TemplateSelectionDlgCustomTmplts = 1;
        private int m_TemplateSelectionDlgFixedTmplts = 1;
        /// <summary>
        /// Packed from 464 and 538 in the same way as WindowSize.
        /// </summary>
        private int m_TemplateSelectionDlgSize = WordPacker.PackWords(464, 538);
        private int m_DisplayLockMessageNotify = 1;
        /// <summary>
        /// Two more packed pairs: 442, 415 here and 620, 570 on the next line.
        /// </summary>
        private int m_WindowSizeNote = WordPacker.PackWords(442, 415);
        private int m_CardEditWindowSize = WordPacker.PackWords(620, 570);
        private int m_DisplayWelcomeWizardV1 = 1;
        private string m_RecentlyUsedWallet = string.Empty;
        private int m_LockSWWhenClosed = 1;
        /// <summary>
        /// Starts at 0 for lack of an initializer, unlike the option above it, which starts at 1.
        /// </summary>
        private int m_LockWalletAction;
        private int m_UseAutoClose = 1;
        /// <summary>
        /// Defaults to 300, which is five minutes if read as seconds as the name says; the setter
        /// accepts any int, including 0 or negative values.
        /// </summary>
        private int m_AutoCloseSecondsInterval = 300;
        private int m_MaskPasswords = 1;
        /// <summary>
        /// Starts at 0 while the neighbouring mask options start at 1.
        /// </summary>
        private int m_MaskPasswordsLen;
        private int m_MaskEnteredPswd = 1;
        private int m_UseQuickSearchPanel = 1;
        private int m_AutoCloseSearchResults = 1;
        private int m_UseDropboxDataStore;
        /// <summary>
        /// Computed per instance at construction from the current user's application-data folder,
        /// with \SafeWallet\Library appended by plain string concatenation.
        /// </summary>
        private string m_LocalWalletsLibraryPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\SafeWallet\\Library";
        private int m_OptionsExpanded;
        private int m_SearchState = 30;
        private int m_QuickSearchVisible = 1;
        /// <summary>
        /// Of the four include options, upper case, lower case and digits start at 1, while special
        /// characters start at 0 for lack of an initializer.
        /// </summary>
        private int m_PGIncludeUpperCaseLetters = 1;
        private int m_PGIncludeLowerCaseLetters = 1;
        private int m_PGIncludeDigits = 1;
        private int m_PGIncludeSpecialChars;
        /// <summary>
        /// Three characters by default; the setter accepts null or any other string without checks.
        /// </summary>
        private string m_PGSpecialChars = "._-";
        /// <summary>
        /// Defaults to 10, with no lower or upper bound enforced here.
        /// </summary>
        private int m_PGPswdLength = 10;

        /// <summary>
        /// The body is empty: every default comes from the field initializers, which run before it.
        /// </summary>
        public CSettingsStore()
        {
        }

        public string RegUsername
        {
            get
            {
                return m_RegUsername;
            }
            set
            {
                m_RegUsername = value;
            }
        }
        public string RegKey
        {
            get
            {
                return m_RegKey;
            }
            set
            {
                m_RegKey = value;
            }
        }
        /// <summary>
        /// Returns and accepts the packed int as is; this class does no packing or unpacking
        /// itself.
        /// </summary>
        public int WindowSize
        {
            get
            {
                return m_WindowSize;
            }
            set
            {
                m_WindowSize = value;
            }
        }
        public int WindowLocation
        {
            get
            {
                return m_WindowLocation;
            }
            set
            {
                m_WindowLocation = value;
            }
        }
        public int WindowState
        {
            get
            {
                return m_WindowState;
            }
            set
            {
                m_WindowState = value;
            }
        }
        public int ViewLayout
        {
            get
            {
                return m_ViewLayout;
            }
            set
            {
                m_ViewLayout = value;
            }
        }
        public int IncludeCardsDisplay
        {
            get
            {
                return m_IncludeCardsDisplay;
            }
            set
            {
                m_IncludeCardsDisplay = value;
            }
        }
        public int SplitterDistance
        {
            get
            {
                return m_SplitterDistance;
            }
            set
            {
                m_SplitterDistance = value;
            }
        }
        public int Splitter2Distance
        {
            get
            {
                return m_Splitter2Distance;
            }
            set
            {
                m_Splitter2Distance = value;
            }
        }
        public int ViewLayoutTemplateSelectionDlg
        {
            get
            {
                return m_ViewLayoutTemplateSelectionDlg;
            }
            set
            {
                m_ViewLayoutTemplateSelectionDlg = value;
            }
        }
        public int TemplateSelectionDlgCustomTmplts
        {
            get
            {
                return m_TemplateSelectionDlgCustomTmplts;
            }
            set
            {
                m_TemplateSelectionDlgCustomTmplts = value;
            }
        }
        public int TemplateSelectionDlgFixedTmplts
        {
            get
            {
                return m_TemplateSelectionDlgFixedTmplts;
            }
            set
            {
                m_TemplateSelectionDlgFixedTmplts = value;
            }
        }
        public int TemplateSelectionDlgSize
        {
            get
            {
                return m_TemplateSelectionDlgSize;
            }
            set
            {
                m_TemplateSelectionDlgSize = value;
            }
        }
        public int DisplayLockMessageNotify
        {
            get
            {
                return m_DisplayLockMessageNotify;
            }
            set
            {
                m_DisplayLockMessageNotify = value;
            }
        }
        public int WindowSizeNote
        {
            get
            {
                return m_WindowSizeNote;
            }
            set
            {
                m_WindowSizeNote = value;
            }
        }
        public int CardEditWindowSize
        {
            get
            {
                return m_CardEditWindowSize;
            }
            set
            {
                m_CardEditWindowSize = value;
            }
        }
        public int DisplayWelcomeWizardV1
        {
            get
            {
                return m_DisplayWelcomeWizardV1;
            }
            set
            {
                m_DisplayWelcomeWizardV1 = value;
            }
        }
        /// <summary>
        /// May be set to null; nothing here puts string.Empty back.
        /// </summary>
        public string RecentlyUsedWallet
        {
            get
            {
                return m_RecentlyUsedWallet;
            }
            set
            {
                m_RecentlyUsedWallet = value;
            }
        }
        public int LockSWWhenClosed
        {
            get
            {
                return m_LockSWWhenClosed;
            }
            set
            {
                m_LockSWWhenClosed = value;
            }
        }
        public int LockWalletAction
        {
            get
            {
                return m_LockWalletAction;
            }
            set
            {
                m_LockWalletAction = value;
            }
        }
        public int UseAutoClose
        {
            get
            {
                return m_UseAutoClose;
            }
            set
            {
                m_UseAutoClose = value;
            }
        }
        public int AutoCloseSecondsInterval
        {
            get
            {
                return m_AutoCloseSecondsInterval;
            }
            set
            {
                m_AutoCloseSecondsInterval = value;
            }
        }
        public int MaskPasswords
        {
            get
            {
                return m_MaskPasswords;
            }
            set
            {
                m_MaskPasswords = value;
            }
        }
        public int MaskPasswordsLen
        {
            get
            {
                return m_MaskPasswordsLen;
            }
            set
            {
                m_MaskPasswordsLen = value;
            }
        }
        public int MaskEnteredPswd
        {
            get
            {
                return m_MaskEnteredPswd;
            }
            set
            {
                m_MaskEnteredPswd = value;
            }
        }
        public int UseQuickSearchPanel
        {
            get
            {
                return m_UseQuickSearchPanel;
            }
            set
            {
                m_UseQuickSearchPanel = value;
            }
        }
        public int AutoCloseSearchResults
        {
            get
            {
                return m_AutoCloseSearchResults;
            }
            set
            {
                m_AutoCloseSearchResults = value;
            }
        }
        public int UseDropboxDataStore
        {
            get
            {
                return m_UseDropboxDataStore;
            }
            set
            {
                m_UseDropboxDataStore = value;
            }
        }
        /// <summary>
        /// Setting it replaces the computed default for this instance only.
        /// </summary>
        public string LocalWalletsLibraryPath
        {
            get
            {
                return m_LocalWalletsLibraryPath;
            }
            set
            {
                m_LocalWalletsLibraryPath = value;
            }
        }
        public int OptionsExpanded
        {
            get
            {
                return m_OptionsExpanded;
            }
            set
            {
                m_OptionsExpanded = value;
            }
        }
        public int SearchState
        {
            get
            {
                return m_SearchState;
            }
            set
            {
                m_SearchState = value;
            }
        }
        public int QuickSearchVisible
        {
            get
            {
                return m_QuickSearchVisible;
            }
            set
            {
                m_QuickSearchVisible = value;
            }
        }
        public int PGIncludeUpperCaseLetters
        {
            get
            {
                return m_PGIncludeUpperCaseLetters;
            }
            set
            {
                m_PGIncludeUpperCaseLetters = value;
            }
        }
        public int PGIncludeLowerCaseLetters
        {
            get
            {
                return m_PGIncludeLowerCaseLetters;
            }
            set
            {
                m_PGIncludeLowerCaseLetters = value;
            }
        }
        public int PGIncludeDigits
        {
            get
            {
                return m_PGIncludeDigits;
            }
            set
            {
                m_PGIncludeDigits = value;
            }
        }
        public int PGIncludeSpecialChars
        {
            get
            {
                return m_PGIncludeSpecialChars;
            }
            set
            {
                m_PGIncludeSpecialChars = value;
            }
        }
        public string PGSpecialChars
        {
            get
            {
                return m_PGSpecialChars;
            }
            set
            {
                m_PGSpecialChars = value;
            }
        }
        public int PGPswdLength
        {
            get
            {
                return m_PGPswdLength;
            }
            set
            {
                m_PGPswdLength = value;
            }
        }
    }
}
