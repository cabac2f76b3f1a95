/*
 * Runs a one-window page switcher. ShowPage clears the form's controls and fills them with one of
 * two things: a menu of clickable LargeListItem rows, or a single platformSyncPage for a phone
 * platform or for wallet configuration. listItem_MouseClick maps a clicked row's id to its page. A
 * page's forceBack event returns to the menu, and its forceClose event closes the form. activePage
 * is the only page state, and WndProc separately restores and raises the window when a window
 * message registered under a fixed name arrives.
 */
using System;
using System.Windows.Forms;
using DorviFen;
using System.Drawing;

namespace ZentaRix
{
    public partial class FormSyncManager : Form
    {
        /// <summary>
        /// Holds the id from RegisterWindowMessage; every process that registers the same name gets
        /// the same id, so another process can post it to this window.
        /// </summary>
        private uint m_msgNewSWSyncCenterInstanceInitiated;
        /**********************************/
        public FormSyncManager()
        {
            InitializeComponent();
            // ShowPage runs after InitializeComponent because it reads the form's Width and
            // ClientRectangle to size the rows and pages.
            ShowPage(ESyncManagerPages.smpMAIN_PAGE);
            m_msgNewSWSyncCenterInstanceInitiated = SafeWallet.CImportFunctions.RegisterWindowMessage("msgNewSWSyncCenterInstanceInitiated");
        }
        /**********************************/
        protected override void WndProc(ref Message message)
        {
            // Only this message triggers the restore, and every message, this one included, still
            // reaches base.WndProc below for default handling.
            if (message.Msg == m_msgNewSWSyncCenterInstanceInitiated)
            {
                //show the form window:

                Show();
                // Show alone leaves a minimized window minimized, so the state is reset to Normal
                // before the form is raised.
                this.WindowState = FormWindowState.Normal;
                this.BringToFront();
                //force the form to the foreground:
                SafeWallet.CImportFunctions.SetForegroundWindow(this.Handle);
            }

            base.WndProc(ref message);
        }
        /**********************************/
        private ESyncManagerPages activePage = ESyncManagerPages.smpINIT_NONE;
        private void ShowPage(ESyncManagerPages newPage)
        {
            // activePage starts as smpINIT_NONE, so the constructor's first call always builds the
            // menu; later calls for the page already shown return without clearing and rebuilding
            // it.
            if (newPage == activePage)
                return;

            Controls.Clear();

            activePage = newPage;
            switch (activePage)
            {
                case ESyncManagerPages.smpMAIN_PAGE:
                    // Each row's vertical position comes from its id rather than the call order,
                    // so the layout follows the EListItems values; for example, an id of 2 would
                    // place its row at y 172.
                    pushListItem("Sync wallets with iPhone/iPod Touch", "Use this option to sync your wallets with your iPhone or iPod Touch.", "logo_iphone.png", (int)EListItems.eli_SYNC_IPHONE);
                    pushListItem("Sync wallets with Symbian S60 phone", "Use this option to sync your wallets with your Symbian S60 smart phone. Symbian S60 phones are usually Nokia phones, and can also be Samsung, Sony Ericsson, LG and more.","logo_s60.png" , (int)EListItems.eli_SYNC_S60);
                    pushListItem("Sync wallets with WebOS phone", "Use this option to sync your wallets with your WebOS smart phone. WebOS phones in cludes the Palm Pre and Palm Pixi or newer phones to be released from Palm.", "logo_webos.png", (int)EListItems.eli_SYNC_WEBOS);
                    pushListItem("Sync wallets with BlackBerry phone", "Use this option to sync your wallets with your BlackBerry.", "logo_blackberry.png", (int)EListItems.eli_SYNC_BLACKBERRY);
                    pushListItem("Configure Wallets for Synchronization", "Configure which wallets will be synced/not synced each time you sync SafeWallet with your smart phone. Wallets that are not included in the synced list won't be synced with your smart phone.", "configure_syncing.png", (int)EListItems.eli_CONFIGURE_WALLETS);
                    break;
                case ESyncManagerPages.smpSYNC_IPHONE:
                    pushPlatformPageItem(new platformIPhoneSyncPage(this.ClientRectangle.Width, this.ClientRectangle.Height));
                    break;
                case ESyncManagerPages.smpSYNC_S60:
                    pushPlatformPageItem(new platformS60SyncPage(this.ClientRectangle.Width, this.ClientRectangle.Height));
                    break;
                case ESyncManagerPages.smpSYNC_WEBOS:
                    pushPlatformPageItem(new platformWebOSSyncPage(this.ClientRectangle.Width,this.ClientRectangle.Height));
                    break;
                case ESyncManagerPages.smpSYNC_BLACKBERRY:
                    pushPlatformPageItem(new platformBlackBerrySyncPage(this.ClientRectangle.Width, this.ClientRectangle.Height));
                    break;
                case ESyncManagerPages.smpSYNC_CONFIGURATION:
                    pushPlatformPageItem(new walletsConfigurationPage(this.ClientRectangle.Width, this.ClientRectangle.Height));
                    break;
            } //switch
        }
        /**********************************/
        private void pushListItem(String Title, String Description, String ImageResName, int index)
        {
            // The image name is turned into a resource path by this prefix, and index is kept as
            // the item id that the click handler later reads back through GetItemId.
            LargeListItem item = new LargeListItem(Title, Description, "SyncManager.Resources." + ImageResName, this.Width, 86, index);
            item.Location = new System.Drawing.Point(0, index * 86);
            item.Visible = true;
            item.BringToFront();
            Controls.Add(item);
            item.MouseClick += new System.Windows.Forms.MouseEventHandler(listItem_MouseClick);
        }
        /**********************************/
        private void listItem_MouseClick(object sender, MouseEventArgs e)
        {
            // An unmatched id falls through the switch and nothing happens.
            EListItems clickedItem = (EListItems)(((LargeListItem)sender).GetItemId());
            // Any id from the row's GetItemId that matches none of these cases leaves the current
            // page unchanged.
            switch (clickedItem)
            {
                case EListItems.eli_SYNC_IPHONE: ShowPage(ESyncManagerPages.smpSYNC_IPHONE); break;
                case EListItems.eli_SYNC_S60: ShowPage(ESyncManagerPages.smpSYNC_S60); break;
                case EListItems.eli_SYNC_WEBOS: ShowPage(ESyncManagerPages.smpSYNC_WEBOS); break;
                case EListItems.eli_SYNC_BLACKBERRY: ShowPage(ESyncManagerPages.smpSYNC_BLACKBERRY); break;
                case EListItems.eli_CONFIGURE_WALLETS: ShowPage(ESyncManagerPages.smpSYNC_CONFIGURATION); break;
            } //switch
        }
        /**********************************/
        private void pushPlatformPageItem(platformSyncPage SyncPage)
        {
            SyncPage.Location = new Point(0, 0);
            SyncPage.Visible = true;
            SyncPage.BringToFront();
            // Both events are wired before Init is called, so a page that raises forceClose or
            // forceBack during Init still reaches this form.
            SyncPage.forceClose += new platformSyncPage.ForceCloseSCEventHandler(platformPage_ForceClose);
            SyncPage.forceBack += new platformSyncPage.ForceBackSCEventHandler(platformPage_ForceBack);
            Controls.Add(SyncPage);
            // Init runs after Controls.Add, so the page already belongs to the form when it
            // initializes.
            SyncPage.Init();
        }
        /**********************************/
        void platformPage_ForceClose()
        {
            //as if pressing the close button:
            Close();
        }
        /**********************************/
        void platformPage_ForceBack()
        {
            // The menu is a different page from any sync page, so this rebuilds the menu rows with
            // fresh click handlers.
            ShowPage(ESyncManagerPages.smpMAIN_PAGE);
        }
        /**********************************/
    }//partial class
}//namespace
