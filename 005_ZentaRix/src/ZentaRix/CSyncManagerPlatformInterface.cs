/*
 * Synchronizes wallets held on a host platform with wallet files on the local PC. A concrete
 * subclass supplies the host wallets and receives the merged result. Sync runs the merge, replaces
 * the synced-wallets list with the merged wallets' file names, then broadcasts a completion window
 * message. Wallets are matched by root GUID: host wallets with a local file are merged folder by
 * folder, and new ones are offered to the user. Wallets the user chose never to sync are left out,
 * and local synced wallets with no host counterpart are passed back as loaded.
 */
#region Using directives

using System;
using System.Collections.Generic;
using SafeWallet;
using SafeWallet.SyncManager;
using System.Windows.Forms;
using System.IO;
using System.Net.NetworkInformation;

#endregion

namespace ZentaRix
{
    internal abstract class CSyncManagerPlatformInterface
    {
        #region Abstract Methods
        protected abstract Dictionary<string, CWallet> GetHostWallets();
        protected abstract bool DumpSyncedWalletsToHost(Dictionary<string, CWallet> syncedWallets);
        #endregion

        /// <summary>
        /// syncedWallets is keyed by root GUID in "N" form, and both fields are overwritten on
        /// every Sync call.
        /// </summary>
        Dictionary<string, CWallet> walletsHost = new Dictionary<string, CWallet>();
        Dictionary<string, CWallet> syncedWallets = new Dictionary<string, CWallet>();

        public bool Sync()
        {
            walletsHost = GetHostWallets();
            // A null host list ends the sync before any local file or list is touched.
            if (walletsHost == null) { return false; }
            syncedWallets = CSyncManagerPlatformInterface.SyncWithLocalWallets(walletsHost);
            DumpSyncedWalletsToHost(syncedWallets);
            // The list is rebuilt only after the merge, because SyncWithLocalWallets reads it to
            // find the local wallet files. Afterwards it holds exactly the file names of the
            // merged wallets.
            SyncedWalletsList.Clear();
            foreach (CWallet syncedWallet in syncedWallets.Values)
            {
                SyncedWalletsList.AddWallet(syncedWallet.RootFileName);
            }
            PostMessageSyncCompleted();
            return true;
        }
        #region PostMessageSyncCompleted
        public void PostMessageSyncCompleted()
        {
            // RegisterWindowMessage gives the same message number in every process that registers
            // this string, so other windows can recognize the broadcast. wParam and lParam carry
            // nothing.
            UInt32 lMsgID = CImportFunctions.RegisterWindowMessage("msgSafeWalletSyncOperationCompleted");
            CImportFunctions.PostMessage(CImportFunctions.HWND_BROADCAST, lMsgID, 0, 0);
        }
        #endregion PostMessageSyncCompleted
        #region SyncWithExtensions
        protected static Dictionary<string, CWallet> SyncWithLocalWallets(Dictionary<string, CWallet> hostWallets)
        {
            Dictionary<string, CWallet> syncedWallets = new Dictionary<string, CWallet>();

            //create the wallet templates if they are not present
            if(!File.Exists(CTemplates.GetCustomTemplatesFilePath()))
            {
                CTemplates lTemplates = new CTemplates();
                lTemplates.SaveCustomTemplates();
            }

           
            //get local wallets
            Dictionary<string, string> localWallets = new Dictionary<string, string>();
            // The keys are local wallet file paths, and only the keys are used below.
            SyncedWalletsList.GetList(ref localWallets, true);

            Dictionary<string, string> localWalletHeaders = new Dictionary<string, string>();
            string walletName, walletGUID;
            // Lookups below use the host RootGUID in "N" format, so the wallet GUID returned
            // here must be in that same form. When wallet GUIDs are duplicated, the first wallet
            // file wins.
            foreach (string walletFilePath in localWallets.Keys)
            {
                // Files whose headers cannot be read, or that have no GUID, are left out of the
                // merge.
                if (!CDataManager.GetDataManager().GetWalletHeaders(
                                       walletFilePath, out walletName, out walletGUID)) continue;
                if (string.IsNullOrEmpty(walletGUID)) continue;
                if (!localWalletHeaders.ContainsKey(walletGUID))
                {
                    localWalletHeaders.Add(walletGUID, walletFilePath);
                }
            }

            //remove unsynced wallets from the hostWallets list
            //get unsynced wallets
            Dictionary<string, string> unsyncedWallets = new Dictionary<string, string>();
            UnSyncedWalletsList.GetList(ref unsyncedWallets);

            foreach (CWallet hostWallet in hostWallets.Values)
            {
                if (!localWalletHeaders.ContainsKey(hostWallet.RootGUID.ToString("N")))
                {
                    // Host wallets on the never-synchronize list are skipped without a prompt.
                    if(!unsyncedWallets.ContainsKey(hostWallet.RootGUID.ToString("N")))
                    {
                        //sync new wallet
                        SWBBSyncMsg_SyncNewBBWallet lSWBBSyncMsg = new SWBBSyncMsg_SyncNewBBWallet(hostWallet.Caption);
                        lSWBBSyncMsg.ShowDialog();
                        // Cancelling, or any other result, leaves the wallet with no local file
                        // and off the never list, so it is offered again on the next sync.
                        if(lSWBBSyncMsg.Result==SyncNewBBWalletResult.snwrSync)
                        {
                            // The file name chosen in the dialog becomes the wallet's root file,
                            // and Sync later records that name in the synced list.
                            hostWallet.RootFileName = lSWBBSyncMsg.WalletFileName;
                            //save the wallet
                            bool lSaveRes = CDataManager.GetDataManager().SaveWalletToFile(hostWallet);
                            if(!lSaveRes )
                            {
                              MessageBox.Show("An error accoured while trying to save new wallet file locally. The destination file might be locked. Wallet synchtonization with local PC aborted.", "Problem Syncing Wallet", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                            }
                            else
                            {
                                syncedWallets.Add(hostWallet.RootGUID.ToString("N"), hostWallet);
                            }
                        }
                        else if (lSWBBSyncMsg.Result == SyncNewBBWalletResult.snwrNeverSynchronize)
                        {
                            // Recording the wallet here stops future prompts for it.
                            UnSyncedWalletsList.AddWallet(hostWallet.Caption, hostWallet.RootGUID.ToString("N"));
                        }
                    }
                }
                else
                {
                    //get the local wallet
                    string lWalletHeaderFileName = localWalletHeaders[hostWallet.RootGUID.ToString("N")];
                    CWallet lLoadedWallet = null;
                    // If loading fails, the wallet is left out of this sync, but its entry is
                    // still removed below.
                    EAppErrors lRes = CDataManager.GetDataManager().LoadWalletFromFile(lWalletHeaderFileName, 
                                 null, 
                                 false, 
                                 false,
                                 out lLoadedWallet,
                                 CWallet.EWalletType.wtSyncedWallet,
                                 null);
                    if ((lRes == EAppErrors.aeNoError) && (lLoadedWallet != null))
                    {

                        CWallet lNewWallet=null;

                        SynchronizeWallets(hostWallet, lLoadedWallet, out lNewWallet);

                        if (CDataManager.GetDataManager().SaveWalletToFile(lNewWallet))
                        {
                            syncedWallets.Add(lNewWallet.RootGUID.ToString("N"), lNewWallet);
                        }
                    }
                    // Removing the matched entry leaves only local wallets with no host
                    // counterpart for the final loop, even when loading or saving failed.
                    localWalletHeaders.Remove(hostWallet.RootGUID.ToString("N"));

                }
            }

            // Local-only wallets are loaded and returned without merging, so the host receives
            // them too.
            foreach (string walletFileName in localWalletHeaders.Values)
            {

                CWallet lLoadedWallet = null;
                EAppErrors lRes = CDataManager.GetDataManager().LoadWalletFromFile(walletFileName,
                                 null,
                                 false,
                                 false,
                                 out lLoadedWallet,
                                 CWallet.EWalletType.wtSyncedWallet,
                                 null);
                if ((lRes == EAppErrors.aeNoError) && (lLoadedWallet != null))
                {
                    syncedWallets.Add(lLoadedWallet.RootGUID.ToString("N"), lLoadedWallet);
                }
            }

            return syncedWallets;
        }

        #region SynchronizeWallets

        private static void SynchronizeWallets(CWallet mobileWallet, CWallet pcWallet, out CWallet dstWallet)
        {
            // This is set first because an out parameter must be assigned on every path.
            dstWallet = null;
            //check for the modifications.
            bool lUsePCPsswd = pcWallet.PswdModifiedSinceLastSync;
            if (pcWallet.PswdModifiedSinceLastSync && mobileWallet.PswdModifiedSinceLastSync)
            {
                PswdModificationSelectionForm lPswdModificationForm = new PswdModificationSelectionForm(pcWallet);
                lPswdModificationForm.ShowDialog();
                lUsePCPsswd = (lPswdModificationForm.Result == PswdModificationSelectionForm.WalletVersion.wvPC);
            }
            DateTime lUtcNow = DateTime.Now.ToUniversalTime();
            // The file name, version, GUID and last active item come from the PC wallet, and the
            // sync time is the current UTC time. The salt and the cipher key block below both come
            // from the side chosen above.
            CWallet lMergedWallet = new CWallet(pcWallet.RootFileName, pcWallet.RootFileVersion, pcWallet.RootGUID, lUtcNow, false, (lUsePCPsswd ? pcWallet.GetSalt() : mobileWallet.GetSalt()), null,  pcWallet.LastActiveItemGUID , CWallet.EWalletType.wtSyncedWallet, null);
            //collect all folders.
            GetSyncedFolder(mobileWallet, pcWallet, lMergedWallet);
            lMergedWallet.Caption = pcWallet.Caption;
            lMergedWallet.eoCipherKeyBlock = (lUsePCPsswd ? pcWallet.eoCipherKeyBlock : mobileWallet.eoCipherKeyBlock);
            dstWallet = lMergedWallet;
        }
        /// <summary>
        /// mobileFolder is the device side and pcFolder the PC side. Content comes from
        /// mobileFolder if it changed there, otherwise from pcFolder. Matched children are removed from
        /// pcFolder.ChildObjects, so the PC wallet is altered, and the final loop sees only PC-only
        /// children. An unmatched child is kept only if it was modified, and children that are
        /// neither folders nor cards are ignored.
        /// </summary>
        private static void GetSyncedFolder(CFolder mobileFolder, CFolder pcFolder, CFolder resultFolder)
        {
            if (mobileFolder.ModifiedSinceLastSync)
            {
                resultFolder.eoContent = mobileFolder.eoContent;
            }
            else
            {
                resultFolder.eoContent = pcFolder.eoContent;
            }

            // The merged folder starts unmodified, so the next sync treats it as unchanged unless
            // it is edited again.
            resultFolder.ModifiedSinceLastSync = false;

            foreach (CSyncObject lSyncObj in mobileFolder.ChildObjects)
            {
                if (lSyncObj is CFolder)
                {
                    CSyncObject match = GetSyncObjByGUID(pcFolder.ChildObjects, lSyncObj.ItemGuid);
                    if (match != null)
                    {
                        // A folder present on both sides gets a new folder with the same GUID,
                        // filled by recursion, instead of reusing either instance.
                        CFolder newFolder = new CFolder(lSyncObj.ItemGuid, CWallet.EWalletType.wtSyncedWallet);
                        GetSyncedFolder((CFolder)lSyncObj, (CFolder)match, newFolder);
                        resultFolder.Add(newFolder);
                        pcFolder.ChildObjects.Remove(match);
                    }
                    else
                    {
                        // A mobile-only folder is kept only if it was modified; otherwise it is
                        // dropped from the result.
                        if (lSyncObj.ModifiedSinceLastSync)
                        {
                            lSyncObj.ModifiedSinceLastSync=false;
                            resultFolder.Add(lSyncObj);
                        }
                    }
                }
                else if (lSyncObj is CCard)
                {
                    CSyncObject match = GetSyncObjByGUID(pcFolder.ChildObjects, lSyncObj.ItemGuid);
                    if (match != null)
                    {
                        CCard newCard = null;
                        // If the PC card changed, it wins, even when the mobile card changed too;
                        // otherwise the mobile card is used. The chosen instance itself is added,
                        // not a copy.
                        if (match.ModifiedSinceLastSync && lSyncObj.ModifiedSinceLastSync)
                        {
                            newCard = (CCard)match;
                        }
                        else if (match.ModifiedSinceLastSync)
                        {
                            newCard = (CCard)match;
                        }
                        else
                        {
                            newCard = (CCard)lSyncObj;
                        }
                        newCard.ModifiedSinceLastSync=false;
                        resultFolder.Add(newCard);
                        pcFolder.ChildObjects.Remove(match);
                    }
                    else
                    {
                        if (lSyncObj.ModifiedSinceLastSync)
                        {
                            lSyncObj.ModifiedSinceLastSync = false;
                            resultFolder.Add(lSyncObj);
                        }
                    }
                }
            }

            foreach (CSyncObject lSyncObj in pcFolder.ChildObjects)
            {
                // Example: a PC card that is not on the mobile side and is unchanged since the
                // last sync is not added to the result.
                if (lSyncObj.ModifiedSinceLastSync)
                {
                    lSyncObj.ModifiedSinceLastSync=false;
                    resultFolder.Add(lSyncObj);
                }
            }

        }
        /// <summary>
        /// A linear scan that returns the first child with this GUID, or null when none matches; an
        /// empty list gives null.
        /// </summary>
        private static CSyncObject GetSyncObjByGUID(List<CSyncObject> syncObjects, Guid lookupGuid)
        {
            foreach (CSyncObject syncObject in syncObjects)
            {
                if (syncObject.ItemGuid == lookupGuid)
                {
                    return syncObject;
                }
            }
            return null;
        }
        
        #endregion SynchronizeWallets
        #endregion SyncWithExtensions
    }
}
