// Stands in for BlackBerry Desktop Manager, the host program that loads SafeWallet's BlackBerry
// add-in. It plays the add-in's part at a BlackBerry sync and no more: the Sync Manager's
// first-time message (Configure Wallets opens the BlackBerry wallets form), then the
// successful-sync message, each while its setting asks for it, keeping the answer. No wallet is
// synced.
using System;
using System.Windows.Forms;
using SWBBSyncManager;
using ZentaRix;

namespace BlackBerryDesktopStandIn
{
    static class Program
    {
        // The tutorial that the Sync Manager's BlackBerry page links to.
        private const string URL_TUTORIAL = "http://www.walletvendor.example/products/blackberry/safewallet_pro/configuring_wallets_for_synchronization";

        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();

            if (CBBSyncManagerSettings.Get.DisplayFirstTimeSyncConfigureMsg == 1)
            {
                bool displayAgain = CSyncManagerHelperFunctions.DisplayFirstTimeSyncConfigurationIfNeeded(URL_TUTORIAL, "BlackBerry");
                CBBSyncManagerSettings.Get.DisplayFirstTimeSyncConfigureMsg = displayAgain ? 1 : 0;
                CBBSyncManagerSettings.Save();
            }

            if (CBBSyncManagerSettings.Get.DisplaySuccessfulSyncMsg == 1)
            {
                bool displayAgain = CSyncManagerHelperFunctions.DisplaySuccessfulSync();
                CBBSyncManagerSettings.Get.DisplaySuccessfulSyncMsg = displayAgain ? 1 : 0;
                CBBSyncManagerSettings.Save();
            }
        }
    }
}
