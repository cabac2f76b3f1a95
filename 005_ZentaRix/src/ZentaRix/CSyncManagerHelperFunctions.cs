/*
 * Static helpers that show the sync dialogs modally. Both message helpers return whether the
 * message should appear again, which is the negation of the dialog's don't-display-again choice.
 */
using SafeWallet;
using System.Windows.Forms;
using System.Net.NetworkInformation;

namespace ZentaRix
{
    public static class CSyncManagerHelperFunctions
    {
        public static void SWShowSyncManagerForm(string platformName)
        {
            SWBBSyncManagerForm lSWBBSyncManagerForm = new SWBBSyncManagerForm(platformName);
            lSWBBSyncManagerForm.ShowDialog();
        }

        public static bool DisplayFirstTimeSyncConfigurationIfNeeded(string urlWalletsForSyncingConfigurationTutorial, string platformName)
        {
            SWSyncMsg_FirstTimeSyncConfiguration lSyncWithPCForm = new SWSyncMsg_FirstTimeSyncConfiguration(urlWalletsForSyncingConfigurationTutorial, platformName);
            // The sync manager opens only if the first-time dialog closes with OK, but the opt-out
            // flag is read either way.
            if (lSyncWithPCForm.ShowDialog() == DialogResult.OK)
            {
                SWShowSyncManagerForm(platformName);
            }

            return !lSyncWithPCForm.DontDisplayMsgAgain;
        }

        public static bool DisplaySuccessfulSync()
        {
            SWSyncMsg_SuccessfulSync lSyncWithPCForm = new SWSyncMsg_SuccessfulSync();
            lSyncWithPCForm.ShowDialog();
            return !lSyncWithPCForm.DontDisplayMsgAgain;
        }
    }
}
