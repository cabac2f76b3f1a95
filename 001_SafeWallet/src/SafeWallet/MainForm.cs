/*
 * Main application window, built on a DevExpress ribbon form. It declares the window's controls:
 * the ribbon with its pages, groups and buttons, an application menu, a status bar, an
 * Outlook-style bar over wallet and template tree views, a list view with four columns, a card
 * panel, a quick-search strip, a tray icon and context menus. It also holds a few state fields and
 * releases the shared component container when the form is disposed.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace SafeWallet {
    public partial class MainForm : DevExpress.XtraBars.Ribbon.RibbonForm {
        /// <summary>
        /// A public const is copied into each referencing assembly at compile time, so a change
        /// only reaches assemblies that are recompiled.
        /// </summary>
        public const string APPLICATION_NAME = "SafeWallet";

        /// <summary>
        /// Dispose releases this container, so it has to be set for the components registered in it
        /// to be freed with the form.
        /// </summary>
        private IContainer components;
        private ImageList imageListSmall;
        private ImageList imageListLarge;
        private ImageList imageListCardDetails;
        /// <summary>
        /// Timer resolves to System.Windows.Forms.Timer, because System.Threading and System.Timers
        /// are not imported. Its Tick event therefore runs on the UI thread and can touch controls
        /// directly.
        /// </summary>
        private Timer timerHideNotifyIconDelayService;
        /// <summary>
        /// The cmi-prefixed items below (cut, copy, paste, remove, edit, new folder, new card, new
        /// template and others) are menu entries rather than ribbon buttons, so a command can
        /// appear in both places.
        /// </summary>
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem cmiCutObject;
        private ToolStripMenuItem cmiCopyObject;
        private ToolStripMenuItem cmiPasteObject;
        private ToolStripMenuItem cmiRemoveObject;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripMenuItem cmiEditSelected;
        /// <summary>
        /// Four edge panels and a content panel make up a ToolStrip layout, where strips can dock
        /// along any side.
        /// </summary>
        private ToolStripPanel BottomToolStripPanel;
        private ToolStripPanel TopToolStripPanel;
        private ToolStripPanel RightToolStripPanel;
        private ToolStripPanel LeftToolStripPanel;
        private ToolStripContentPanel ContentPanel;
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl1;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
        private DevExpress.XtraBars.BarButtonItem barButtonNewWallet;
        private DevExpress.XtraBars.DefaultBarAndDockingController defaultBarAndDockingController1;
        private DevExpress.XtraBars.BarAndDockingController barAndDockingController1;
        private DevExpress.XtraBars.Ribbon.RibbonStatusBar ribbonStatusBar1;
        private DevExpress.XtraBars.BarButtonItem barButtonNewFolder;
        private DevExpress.XtraBars.BarButtonItem barButtonNewCard;
        private DevExpress.XtraBars.BarButtonItem barButtonEditSelected;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup3;
        private DevExpress.XtraBars.BarButtonItem barButtonCut;
        private DevExpress.XtraBars.BarButtonItem barButtonCopy;
        private DevExpress.XtraBars.BarButtonItem barButtonPaste;
        private DevExpress.XtraBars.BarButtonItem barButtonRemove;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupUtilities;
        private DevExpress.XtraBars.BarButtonItem barButtonPasswordGenerator;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage2;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage3;
        private DevExpress.XtraBars.Ribbon.ApplicationMenu applicationMenu;
        private DevExpress.XtraBars.BarButtonItem barButtonOpen;
        private DevExpress.XtraBars.BarButtonItem barButtonCloseWallet;
        private DevExpress.XtraBars.BarLinkContainerItem barLinkContainerItem1;
        private DevExpress.XtraBars.BarButtonItem barButtonCloseAll;
        private DevExpress.XtraBars.BarButtonItem barButtonSettings;
        private DevExpress.XtraBars.BarButtonItem barButtonNewTemplate;
        private DevExpress.XtraBars.BarStaticItem toolStripStatusLabel;
        private ToolStripMenuItem cmiNewFolder;
        private ToolStripMenuItem cmiNewCard;
        private ToolStripMenuItem cmiNewTemplate;
        private ToolStripSeparator toolStripSeparator1;
        private DevExpress.XtraBars.BarButtonItem barButtonCreateNewWallet;
        private DevExpress.XtraBars.BarButtonItem barButtonImportWizard;
        private DevExpress.XtraBars.BarButtonItem barButtonExportWizard;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupView;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup6;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup8;
        private DevExpress.XtraBars.BarButtonItem barButtonItemViewSmallIcons;
        private DevExpress.XtraBars.BarButtonItem barButtonItemViewLargeIcons;
        private DevExpress.XtraBars.BarButtonItem barButtonItemViewDetails;
        private DevExpress.XtraBars.BarButtonItem barButtonSearch;
        private DevExpress.XtraBars.BarButtonItem barButtonApplicationAbout;
        private DevExpress.XtraBars.BarButtonItem barButtonApplicationSupport;
        private DevExpress.XtraBars.BarButtonItem barButtonApplicationRegister;
        private DevExpress.XtraBars.BarButtonItem barButtonApplicationSettings;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup5;
        /// <summary>
        /// A BarCheckItem keeps a checked state, unlike the plain BarButtonItem fields around it.
        /// </summary>
        private DevExpress.XtraBars.BarCheckItem barButtonItemIncludeCards;
        private ToolStripMenuItem cmiChangeWalletPassword;
        private ToolStripMenuItem cmiExportWallet;
        /// <summary>
        /// The tray icon's menu is contextMenuNotifyIcon, which is declared separately from the
        /// object context menu contextMenuStrip1.
        /// </summary>
        private NotifyIcon SWNotifyIcon;
        private ContextMenuStrip contextMenuNotifyIcon;
        private ToolStripMenuItem unlockWalletToolStripMenuItem;
        private ToolStripMenuItem closeSafeWalletToolStripMenuItem;
        private ToolStripMenuItem cmiToggleFavorite;
        private DevExpress.XtraBars.BarButtonItem barButtonSyncManager;
        private DevExpress.XtraBars.BarButtonItem barButtonPrintCard;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private ToolStripMenuItem cmiPrintCard;
        private Panel panelQuickSearch;
        private DevExpress.XtraEditors.PanelControl panelSplitControlContainer;
        private SplitContainer splitContainer;
        private OutlookStyleControls.OutlookBar OutlookBar;
        private TreeView tvWallets;
        private TreeView tvTemplates;
        private SplitContainer splitContainerRightSide;
        private DevExpress.XtraBars.PopupControlContainer popupControlContainerApplicationMenuFooterButtons;
        private DevExpress.XtraEditors.SimpleButton buttonExitSafeWallet;
        private DevExpress.XtraBars.PopupControlContainer popupControlContainerRecentWallet;
        private DevExpress.XtraEditors.PanelControl pcAppMenuWalletLabels;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        /// <summary>
        /// The four ColumnHeader fields that follow give this list view its columns: title, items
        /// count, type and date modified.
        /// </summary>
        private ListViewWithLabel lvExpandView;
        private ColumnHeader columnHeaderTitle;
        private ColumnHeader columnHeaderItemsCount;
        private ColumnHeader columnHeaderType;
        private ColumnHeader columnHeaderDateModified;
        private CCardPanel pnlCardContainer;
        private PictureBox pictureCloseQuickSearch;
        private DevExpress.XtraEditors.TextEdit textQuickSearchBox;
        private Label label1;
        private DevExpress.XtraEditors.SimpleButton buttonQuickSearchNext;
        private DevExpress.XtraEditors.SimpleButton buttonQuickSearchPrev;
        private PictureBox pictureQSReachedEnd;
        private Label labelQSReachedEnd;
        private DevExpress.XtraEditors.SimpleButton buttonQuickSearchAdvanced;
        private ToolStripMenuItem cmiWalletDetails;

        /// <summary>
        /// A bool field starts as false, so the form treats the license as unregistered until
        /// something sets this field.
        /// </summary>
        private bool m_RegisteredLicense;
        /// <summary>
        /// Stays null until a wallet node is assigned, so any code that reads it has to handle the
        /// null case.
        /// </summary>
        private TreeNode m_activeWalletNode;
        /// <summary>
        /// Starts as false, like every bool field.
        /// </summary>
        private bool ForceClose;
        /// <summary>
        /// Public and null by default, so other code can read or replace the search form instance
        /// directly.
        /// </summary>
        public SearchForm searchForm;

        /// <summary>
        /// The standard dispose pattern. The disposing flag is true only when the call comes from
        /// Dispose() rather than from finalization, and only then may managed objects such as the
        /// components container be touched.
        /// </summary>
        protected override void Dispose( bool disposing ) {
            // The null check covers the case where no container was ever created, which would
            // otherwise throw NullReferenceException during disposal.
            if ( disposing && ( components != null ) ) {
                components.Dispose();
            }
            // Called in both cases so the base form can release its own resources, including the
            // window handle.
            base.Dispose( disposing );
        }
    }
}
