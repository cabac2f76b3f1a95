/*
 * Maps a numeric sync error Id to the three strings of an error message: a short title, a caption
 * carrying a five-digit error code, and a long explanatory text. The three methods share no state
 * and can be called in any order. Each is a plain switch over Ids 0 through 38 and falls back to
 * an empty string for any other Id, including negatives. A caller wanting a complete message
 * passes the same Id to all three, because the text asks the user to quote the code shown in the
 * title, and only Caption holds that code.
 */
using System.Linq;

namespace ZentaRix
{
    /// <summary>
    /// Has no fields and no constructor logic, so every instance behaves the same and one can be
    /// shared or created per message. With no access modifier it is visible only inside its own
    /// assembly.
    /// </summary>
    class ErrorMsgsFactory
    {
        /// <summary>
        /// Returns the same generic heading for every Id from 0 through 38, so the title alone
        /// cannot tell errors apart; the distinguishing detail lives in Caption and Text. For
        /// example, Id 0 and Id 38 both yield the same title, while Id 39 or -1 yields an empty
        /// string.
        /// </summary>
        public string Title(int Id)
        {
            // Each case returns directly, so there is no fall-through and no break is needed; an
            // Id that matches no case drops out of the switch to the final return.
            switch (Id)
            {
                // Ids 0 through 38 are listed one by one. Adding a new error Id means adding a
                // case here as well as in Caption and Text, or the new Id gets an empty title.
                case 0:
                    return "Syncing Error";
                case 1:
                    return "Syncing Error";
                case 2:
                    return "Syncing Error";
                case 3:
                    return "Syncing Error";
                case 4:
                    return "Syncing Error";
                case 5:
                    return "Syncing Error";
                case 6:
                    return "Syncing Error";
                case 7:
                    return "Syncing Error";
                case 8:
                    return "Syncing Error";
                case 9:
                    return "Syncing Error";
                case 10:
                    return "Syncing Error";
                case 11:
                    return "Syncing Error";
                case 12:
                    return "Syncing Error";
                case 13:
                    return "Syncing Error";
                case 14:
                    return "Syncing Error";
                case 15:
                    return "Syncing Error";
                case 16:
                    return "Syncing Error";
                case 17:
                    return "Syncing Error";
                case 18:
                    return "Syncing Error";
                case 19:
                    return "Syncing Error";
                case 20:
                    return "Syncing Error";
                case 21:
                    return "Syncing Error";
                case 22:
                    return "Syncing Error";
                case 23:
                    return "Syncing Error";
                case 24:
                    return "Syncing Error";
                case 25:
                    return "Syncing Error";
                case 26:
                    return "Syncing Error";
                case 27:
                    return "Syncing Error";
                case 28:
                    return "Syncing Error";
                case 29:
                    return "Syncing Error";
                case 30:
                    return "Syncing Error";
                case 31:
                    return "Syncing Error";
                case 32:
                    return "Syncing Error";
                case 33:
                    return "Syncing Error";
                case 34:
                    return "Syncing Error";
                case 35:
                    return "Syncing Error";
                case 36:
                    return "Syncing Error";
                case 37:
                    return "Syncing Error";
                case 38:
                    return "Syncing Error";
            }

            // Reached for any Id outside 0 through 38. An empty string comes back instead of an
            // exception, so a caller that shows it gets a blank heading rather than a failure.
            return "";
        }

        /// <summary>
        /// Builds the error code shown to the user from the Id. For Ids 0 through 18 the code is
        /// 10001 plus the Id, so Id 0 gives 10001 and Id 18 gives 10019.
        /// </summary>
        public string Caption(int Id)
        {
            // Each code is written out literally in its string rather than computed from the Id,
            // so every case has to be kept in step with its Id by hand.
            switch (Id)
            {
                // The caption is the only one of the three strings that carries a number, so it is
                // what lets the user and support tell one failure from another.
                case 0:
                    return "Syncing Error 10001";
                case 1:
                    return "Syncing Error 10002";
                case 2:
                    return "Syncing Error 10003";
                case 3:
                    return "Syncing Error 10004";
                case 4:
                    return "Syncing Error 10005";
                case 5:
                    return "Syncing Error 10006";
                case 6:
                    return "Syncing Error 10007";
                case 7:
                    return "Syncing Error 10008";
                case 8:
                    return "Syncing Error 10009";
                case 9:
                    return "Syncing Error 10010";
                case 10:
                    return "Syncing Error 10011";
                case 11:
                    return "Syncing Error 10012";
                case 12:
                    return "Syncing Error 10013";
                case 13:
                    return "Syncing Error 10014";
                case 14:
                    return "Syncing Error 10015";
                case 15:
                    return "Syncing Error 10016";
                case 16:
                    return "Syncing Error 10017";
                case 17:
                    return "Syncing Error 10018";
                case 18:
                    return "Syncing Error 10019";
                // Ids 19 and 20 return the same code as Id 18, 10019, so these three Ids cannot be
                // told apart by caption alone; only their texts differ.
                case 19:
                    return "Syncing Error 10019";
                case 20:
                    return "Syncing Error 10019";
                // From Id 21 on, the code is 10000 plus the Id minus one: Id 21 gives 10020 and Id
                // 38 gives 10037. The highest code returned is therefore 10037, not 10039.
                case 21:
                    return "Syncing Error 10020";
                case 22:
                    return "Syncing Error 10021";
                case 23:
                    return "Syncing Error 10022";
                case 24:
                    return "Syncing Error 10023";
                case 25:
                    return "Syncing Error 10024";
                case 26:
                    return "Syncing Error 10025";
                case 27:
                    return "Syncing Error 10026";
                case 28:
                    return "Syncing Error 10027";
                case 29:
                    return "Syncing Error 10028";
                case 30:
                    return "Syncing Error 10029";
                case 31:
                    return "Syncing Error 10030";
                case 32:
                    return "Syncing Error 10031";
                case 33:
                    return "Syncing Error 10032";
                case 34:
                    return "Syncing Error 10033";
                case 35:
                    return "Syncing Error 10034";
                case 36:
                    return "Syncing Error 10035";
                case 37:
                    return "Syncing Error 10036";
                case 38:
                    return "Syncing Error 10037";
            }

            // Any Id outside 0 through 38 gets an empty caption, which carries no error code for
            // the user to quote.
            return "";
        }

        /// <summary>
        /// Returns the user-facing explanation for an Id. Each text names what failed and says
        /// whether the sync stops or carries on. Most then suggest restarting the app on the phone,
        /// the PC or both, and every text ends by asking the user to contact support with the code
        /// from the caption. The cases are grouped by stage of the sync, from finding the device to
        /// writing wallets back to it.
        /// </summary>
        public string Text(int Id)
        {
            // The strings use \n\n to split the explanation into paragraphs, so whatever displays
            // them must honour line breaks. Id 0 keeps its numbered checklist inline, while Id 1
            // puts each checklist item in its own paragraph.
            switch (Id)
            {
                // Ids 0 and 1 cover failing to find the phone on the local wireless network,
                // either outright or by timing out. Both abort the sync and ask the user to check
                // that phone and PC share one network and that the phone is on its sync screen.
                case 0:
                    return "Failed to locate your device in current WiFi network with SafeWallet running in Sync Mode. Sync operation aborted. Please verify that: 1. Both your iPhone/iPod Touch and PC are connected to the same WiFi network; 2. SafeWallet on your phone is currently in Sync Mode screen;\n\nPlease try restarting SafeWallet on your phone and try syncing once again. If this error continues please contact our support team at: support@wallet-vendor.example and indicate the syncing error code listed at the title of this message box.";
                case 1:
                    return "SafeWallet timed out while trying to locate your device in current WiFi network. Sync operation aborted. Please verify that:\n\n1. Both your iPhone/iPod Touch and PC are connected to the same WiFi network.\n\n2. SafeWallet on your phone is currently in Sync Mode screen\n\nPlease try restarting SafeWallet on your phone and try syncing once again. If this error continues please contact our support team at: support@wallet-vendor.example and indicate the syncing error code listed at the title of this message box.";
                // Ids 2 through 5 cover resolving the phone's network address, connecting to it
                // and finishing the transfer; all of them abort the sync.
                case 2:
                    return "Failed to resolve the device network address details. Sync operation aborted.\n\nPlease try restarting SafeWallet on your iPhone and try syncing once again. If this error continues please contact our support team at: support@wallet-vendor.example and indicate the syncing error code listed at the title of this message box.";
                case 3:
                    return "Failed to connect to the device. Sync operation aborted.\n\nPlease try restarting SafeWallet on your iPhone and try syncing once again. If this error continues please contact our support team at: support@wallet-vendor.example and indicate the syncing error code listed at the title of this message box.";
                // Id 4 returns the same text as Id 3, so only the caption, 10005 against 10004,
                // tells the user which of the two failures happened.
                case 4:
                    return "Failed to connect to the device. Sync operation aborted.\n\nPlease try restarting SafeWallet on your iPhone and try syncing once again. If this error continues please contact our support team at: support@wallet-vendor.example and indicate the syncing error code listed at the title of this message box.";
                case 5:
                    return "Failed to complete syncing. Sync operation aborted.\n\nPlease try restarting SafeWallet on your iPhone and try syncing once again. If this error continues please contact our support team at: support@wallet-vendor.example and indicate the syncing error code listed at the title of this message box.";
                // Ids 6 through 8 cover setting up the link with the desktop phone suite, namely
                // init, open and registering for notifications, and all abort the sync.
                case 6:
                    return "Failed to init connection with Nokia PC Suite. Sync operation aborted.\n\nPlease try restarting SafeWallet both on your Smartphone and PC and try syncing once again. If this error continues please contact our support team at: support@wallet-vendor.example and indicate the syncing error code listed at the title of this message box.";
                case 7:
                    return "Failed to open connection with Nokia PC Suite. Sync operation aborted.\n\nPlease try restarting SafeWallet both on your Smartphone and PC and try syncing once again. If this error continues please contact our support team at: support@wallet-vendor.example and indicate the syncing error code listed at the title of this message box.";
                case 8:
                    return "Failed to register for notifications with Nokia PC Suite. Sync operation aborted.\n\nPlease try restarting SafeWallet both on your Smartphone and PC and try syncing once again. If this error continues please contact our support team at: support@wallet-vendor.example and indicate the syncing error code listed at the title of this message box.";
                // Ids 9 through 12 concern counting, listing and freeing the connected devices and
                // building the phone list. Unlike 6 through 8 the sync continues, and most of
                // these texts warn that the phone may be missing from the list.
                case 9:
                    return "Failed to get available device count from Nokia PC Suite. Sync operation will continue, but you might not find your phone listed in the available phones list box due to this error.\n\nPlease try restarting SafeWallet both on your Smartphone and PC and try syncing once again. If this error continues please contact our support team at: support@wallet-vendor.example and indicate the syncing error code listed at the title of this message box.";
                case 10:
                    return "Failed to get list of connected devices from Nokia PC Suite. Sync operation will continue, but you might not find your phone listed in the available phones list box due to this error.\n\nPlease try restarting SafeWallet both on your Smartphone and PC and try syncing once again. If this error continues please contact our support team at: support@wallet-vendor.example and indicate the syncing error code listed at the title of this message box.";
                // Id 11 concerns releasing the device-list resource and, unlike its neighbours,
                // only warns that syncing issues may follow rather than a missing phone.
                case 11:
                    return "Failed to free devices list resource via Nokia PC Suite. Sync operation will continue. You might expereince syncing issues due to this error.\n\nIf you expereince any trouble, please try restarting SafeWallet both on your Smartphone and PC and try syncing once again. If this error continues please contact our support team at: support@wallet-vendor.example and indicate the syncing error code listed at the title of this message box.";
                case 12:
                    return "Failed to build available phones list. Sync operation will continue, but you might not find your phone listed in the available phones list box due to this error.\n\nIf you expereince any trouble, please try restarting SafeWallet both on your Smartphone and PC and try syncing once again. If this error continues please contact our support team at: support@wallet-vendor.example and indicate the syncing error code listed at the title of this message box.";
                // Ids 13 through 21 cover reading wallet files from the phone through the desktop
                // suite. Ids 13 and 15 through 19 abort, while 20 and 21 let the sync continue
                // with the warning that one wallet may not have synced.
                case 13:
                    return "Failed to load wallet files from S60 device via Nokia PC Suite. Sync operation aborted.\n\nPlease try restarting SafeWallet both on your Smartphone and PC and try syncing once again. If this error continues please contact our support team at: support@wallet-vendor.example and indicate the syncing error code listed at the title of this message box.";
                // Id 14 is the only text in this group that does not start by asking for a
                // restart; it first asks the user to confirm the app is installed on the phone and
                // to try again.
                case 14:
                    return "Unable to locate SafeWallet installation on selected S60 device. Please verify SafeWallet is installed on your S60 device and try synchronizing once again.\n\nIf SafeWallet is installed on your Smartphone and this error continues please contact our support team at: support@wallet-vendor.example and indicate the syncing error code listed at the title of this message box.";
                case 15:
                    return "Failed to search for wallet files on device via Nokia PC Suite. Sync operation aborted.\n\nPlease try restarting SafeWallet both on your Smartphone and PC and try syncing once again. If this error continues please contact our support team at: support@wallet-vendor.example and indicate the syncing error code listed at the title of this message box.";
                case 16:
                    return "Failed to close search handle via Nokia PC Suite. Sync operation aborted.\n\nPlease try restarting SafeWallet both on your Smartphone and PC and try syncing once again. If this error continues please contact our support team at: support@wallet-vendor.example and indicate the syncing error code listed at the title of this message box.";
                case 17:
                    return "Failed to close file system connection with S60 Smartphone via Nokia PC Suite. Sync operation aborted.\n\nPlease try restarting SafeWallet both on your Smartphone and PC and try syncing once again. If this error continues please contact our support team at: support@wallet-vendor.example and indicate the syncing error code listed at the title of this message box.";
                case 18:
                    return "Failed to free file structure via Nokia PC Suite. Sync operation aborted.\n\nPlease try restarting SafeWallet both on your Smartphone and PC and try syncing once again. If this error continues please contact our support team at: support@wallet-vendor.example and indicate the syncing error code listed at the title of this message box.";
                case 19:
                    return "Failed to locate next wallet file on S60 Smartphone via Nokia PC Suite. Sync operation aborted.\n\nPlease try restarting SafeWallet both on your Smartphone and PC and try syncing once again. If this error continues please contact our support team at: support@wallet-vendor.example and indicate the syncing error code listed at the title of this message box.";
                case 20:
                    return "Failed to read wallet file content from S60 Smartphone. Sync operation will continue, but you might notice that one of your wallets didn't sync properly.\n\nIf you expereince any trouble, please try restarting SafeWallet both on your Smartphone and PC and try syncing once again. If this error continues please contact our support team at: support@wallet-vendor.example and indicate the syncing error code listed at the title of this message box.";
                case 21:
                    return "Failed to load wallet data from S60 memory object. Sync operation will continue, but you might notice that one of your wallets didn't sync properly.\n\nIf you expereince any trouble, please try restarting SafeWallet both on your Smartphone and PC and try syncing once again. If this error continues please contact our support team at: support@wallet-vendor.example and indicate the syncing error code listed at the title of this message box.";
                // Ids 22 through 28 cover saving synced wallets back to the phone, including
                // deleting and creating backup copies. Every one lets the sync continue, and Id 28
                // tells the user they will most likely see no effect at all.
                case 22:
                    return "Failed to open file system on S60 device while trying to save new synced wallets. Sync operation will continue, but you might notice wallets didn't update on your S60 Smartphone.\n\nIf you notice any problem, please try restarting SafeWallet both on your Smartphone and PC and try syncing once again. If this error continues please contact our support team at: support@wallet-vendor.example and indicate the syncing error code listed at the title of this message box.";
                case 23:
                    return "Failed to close file system on S60 device while saving synced wallets to S60 Smartphone. Sync operation will continue, but you might notice some wallets didn't update on your S60 Smartphone.\n\nIf you notice any problem, please try restarting SafeWallet both on your Smartphone and PC and try syncing once again. If this error continues please contact our support team at: support@wallet-vendor.example and indicate the syncing error code listed at the title of this message box.";
                case 24:
                    return "Failed to save synced wallet to memory. Sync operation will continue, but you might notice one of the wallets didn't update on your S60 Smartphone.\n\nIf you notice any problem, please try restarting SafeWallet both on your Smartphone and PC and try syncing once again. If this error continues please contact our support team at: support@wallet-vendor.example and indicate the syncing error code listed at the title of this message box.";
                case 25:
                    return "Failed to delete existing backup wallet file from S60 Smartphone. Sync operation will continue, but you might notice one of the wallets didn't update on your S60 Smartphone.\n\nIf you notice any problem, please try restarting SafeWallet both on your Smartphone and PC and try syncing once again. If this error continues please contact our support team at: support@wallet-vendor.example and indicate the syncing error code listed at the title of this message box.";
                case 26:
                    return "Failed to create backup wallet file for existing wallet on S60 Smartphone. Sync operation will continue, but you might notice one of the wallets didn't update on your S60 Smartphone.\n\nIf you notice any problem, please try restarting SafeWallet both on your Smartphone and PC and try syncing once again. If this error continues please contact our support team at: support@wallet-vendor.example and indicate the syncing error code listed at the title of this message box.";
                case 27:
                    return "Failed to write new synced wallet on S60 Smartphone. Sync operation will continue, but you might notice one of the wallets didn't update on your S60 Smartphone.\n\nIf you notice any problem, please try restarting SafeWallet both on your Smartphone and PC and try syncing once again. If this error continues please contact our support team at: support@wallet-vendor.example and indicate the syncing error code listed at the title of this message box.";
                case 28:
                    return "Failed to delete wallet backup file from S60 Smartphone. Sync operation will continue and most chances you won't notice any problem due to this error.\n\nIf you notice any problem, please try restarting SafeWallet both on your Smartphone and PC and try syncing once again. If this error continues please contact our support team at: support@wallet-vendor.example and indicate the syncing error code listed at the title of this message box.";
                // Ids 29 and 30 cover setting up a firewall exception on the PC. The sync
                // continues, and the text suggests adding the exception by hand if the phone then
                // cannot connect.
                case 29:
                    return "Failed to create Net Config Manager object. Sync operation will continue, but your phone might fail to connect to the PC when trying to sync.\n\nIf your phone can't connect during sync try adding SafeWallet Sync Center to your firewall exception list. If you need further assitance with this error please contact our support team at: support@wallet-vendor.example and indicate the syncing error code listed at the title of this message box.";
                case 30:
                    return "Failed to register SafeWallet firewall exception. Sync operation will continue, but your phone might fail to connect to the PC when trying to sync.\n\nIf your phone can't connect during sync try adding SafeWallet Sync Center to your firewall exception list. If you need further assitance with this error please contact our support team at: support@wallet-vendor.example and indicate the syncing error code listed at the title of this message box.";
                // Id 31 reports no active network connection on the PC and asks the user to
                // connect by cable or wireless before running the sync again.
                case 31:
                    return "Unable to locate an active network connection. To synchronize your wallets an active network connection is required. Please verify your PC is connected to the network (either wire connection or WiFi) and try running the sync center once again.\n\nIf this error continues, please contact our support team at: support@wallet-vendor.example and indicate the syncing error code listed at the title of this message box.";
                // Ids 32 through 34 and 36 cover a phone that connected but sent data that could
                // not be parsed or read; each asks for a restart of the app on the phone.
                case 32:
                    return "SafeWallet successfully established a connection with your WebOS Smartphone but failed to parse incoming data from your Smartphone. Please try restarting SafeWallet on our WebOS Smartphone and try syncing once again.\n\nIf this error continues please contact our support team at: support@wallet-vendor.example and indicate the syncing error code listed at the title of this message box.";
                case 33:
                    return "SafeWallet successfully established a connection with your WebOS Smartphone but failed to parse parts of the incoming data from your Smartphone. Please try restarting SafeWallet on our WebOS Smartphone and try syncing once again.\n\nIf this error continues please contact our support team at: support@wallet-vendor.example and indicate the syncing error code listed at the title of this message box.";
                // Id 34 returns the same text as Id 33; only their captions, 10033 and 10032,
                // differ.
                case 34:
                    return "SafeWallet successfully established a connection with your WebOS Smartphone but failed to parse parts of the incoming data from your Smartphone. Please try restarting SafeWallet on our WebOS Smartphone and try syncing once again.\n\nIf this error continues please contact our support team at: support@wallet-vendor.example and indicate the syncing error code listed at the title of this message box.";
                // Id 35 reports a sync protocol version mismatch between PC and phone. It asks for
                // no restart and instead points the user to upgrading both sides to the latest
                // version.
                case 35:
                    return "SafeWallet syncing aborted since the syncing protocol version is different between your PC and Smartphone. Please visit our web-site at: http://www.wallet-vendor.example and verify you are using the latest SafeWallet version both on your WebOS Smartphone and PC machine. Upgrading both sides to the latest version should fix this problem.\n\nIf this error continues please contact our support team at: support@wallet-vendor.example and indicate the syncing error code listed at the title of this message box.";
                case 36:
                    return "SafeWallet Sync Center failed to read wallets content from your WebOS Smartphone. Please try restarting SafeWallet on our WebOS Smartphone and try syncing once again.\n\nIf this error continues please contact our support team at: support@wallet-vendor.example and indicate the syncing error code listed at the title of this message box.";
                // Ids 37 and 38 report failures of the HTTP listener on the PC and ask for a
                // restart on both phone and PC.
                case 37:
                    return "SafeWallet Sync Center failed to open HTTP listen on PC machine. Please try restarting SafeWallet on our WebOS Smartphone and PC machine and try syncing once again.\n\nIf this error continues please contact our support team at: support@wallet-vendor.example and indicate the syncing error code listed at the title of this message box.";
                case 38:
                    return "SafeWallet HTTP listen failure. Please try restarting SafeWallet on our WebOS Smartphone and PC machine and try syncing once again.\n\nIf this error continues please contact our support team at: support@wallet-vendor.example and indicate the syncing error code listed at the title of this message box.";
            }

            // Any Id outside 0 through 38 gets empty text, so a message built from all three
            // methods with such an Id is entirely blank.
            return "";
        }
    }
}
