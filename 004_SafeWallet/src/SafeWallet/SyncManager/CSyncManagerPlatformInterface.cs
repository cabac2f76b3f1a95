#region

using System;
using System.Collections.Generic;
using System.Windows.Forms;

#endregion

namespace SafeWallet.SyncManager
{
  /// <summary>
  /// Base for device-specific sync. Subclasses fetch wallets from the device and write results
  /// back, while this class merges them with the wallets stored on the PC. All wallet dictionaries
  /// are keyed by RootGUID in "N" format, which is 32 hex digits with no hyphens.
  /// </summary>
  internal abstract class CSyncManagerPlatformInterface
  {
    private Dictionary<String, CWallet> walletsHost = new Dictionary<String, CWallet>();
    private Dictionary<String, CWallet> syncedWallets = new Dictionary<String, CWallet>();

    public CSyncManagerPlatformInterface()
    {
    }

    public Boolean Sync(IWin32Window Owner)
    {
      walletsHost = GetHostWallets();

      // Assume we never get here is host is not connected to local PC.
      if (walletsHost == null)
      {
        return false;
      }

      syncedWallets = SyncWithLocalWallets(Owner, walletsHost);

      DumpSyncedWalletsToHost(syncedWallets);

      // The local sync list is rebuilt from scratch, so it holds exactly the wallets merged in
      // this run, each with the value "1".
      CWalletsManager.GetInstance().localSyncList.Clear();
      foreach (CWallet wallet in syncedWallets.Values)
      {
        CWalletsManager.GetInstance().localSyncList.AddItem(wallet.RootGUID.ToString("N"), "1");
      }

      return true;
    }

    protected static Dictionary<String, CWallet> SyncWithLocalWallets(IWin32Window Owner, Dictionary<String, CWallet> hostWallets)
    {
      var resultWallets = new Dictionary<String, CWallet>();

      String TemplateFilePath = System.IO.Path.Combine(CWalletsManager.GetInstance().GetWalletsMainFolder(), CTemplates.GetInstance().FileNameCustomTemplates);
      if (!System.IO.File.Exists(TemplateFilePath))
        CTemplates.GetInstance().SaveCustomTemplates();

      Dictionary<String, CWalletDetails> localWalletsDic;
      CWalletsManager.GetInstance().GetWalletsList(out localWalletsDic, true);

      foreach (CWallet hostWallet in hostWallets.Values)
      {
        // A host wallet needs a decision only when no local wallet has its GUID or when the local
        // copy is not marked for local sync.
        if (!localWalletsDic.ContainsKey(hostWallet.RootGUID.ToString("N")) || !localWalletsDic[hostWallet.RootGUID.ToString("N")].InLocalSync)
        {
          // Our host wallet is not synchronized with local PC, need to ask user what to do with the wallet:

          // Has user decided to not synchrnize with local PC?
          if (CWalletsManager.GetInstance().localUnsyncList.InList(hostWallet.RootGUID.ToString("N")))
            continue;

          // An answer other than synchronize or never synchronize leaves the wallet out of this
          // run without recording it, so the user is asked again next time.
          var form = new SyncNewWalletFoundOnDeviceForm(hostWallet.Caption);
          form.ShowDialog(Owner);

          if (form.Result == SyncNewWalletFoundOnDeviceResult.snwrSynchronize)
          {
            // User decided to synchronize with local PC

            // There may be a wallet with the same name in local PC but with different GUID. We will treat this wallet as totally separate
            // even though it has the same name:
            if (localWalletsDic.ContainsKey(hostWallet.RootGUID.ToString("N")))
            {
              SyncHostWalletWithLocalWallet(Owner, localWalletsDic, resultWallets, hostWallet);
            }
            else
            {
              // There was no local wallet with the same GUID. We will copy the host wallet to local storage now.
              hostWallet.RootFileName = CWalletsManager.GetInstance().GetWalletFullPath(hostWallet);
              Boolean dataSaved = CDataManager.GetDataManager().SaveWalletToFile(hostWallet);
              if (!dataSaved)
              {
                MessageBox.Show("An error accoured while trying to save new wallet file locally. The destination file might be locked. Wallet synchtonization" +
                                " with local PC aborted.", "Problem Syncing Wallet", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
              }

              resultWallets.Add(hostWallet.RootGUID.ToString("N"), hostWallet);
            }
          }
          else if (form.Result == SyncNewWalletFoundOnDeviceResult.snwrNeverSynchronize)
          {
            // Recording the GUID in the unsync list makes later syncs skip the question.
            CWalletsManager.GetInstance().localUnsyncList.AddItem(hostWallet.RootGUID.ToString("N"), hostWallet.Caption);
          }
        }
        else
        {
          SyncHostWalletWithLocalWallet(Owner, localWalletsDic, resultWallets, hostWallet);
        }
      }

      // Anything left in the localWallets dictionary is for local wallets that were not synced. In the normal case, those
      // wallets would have been synced above. However some wallets are eligible for sync w/ local PC from the beginning,
      // if they were created from the device originally:
      foreach (CWalletDetails localWallet in localWalletsDic.Values)
      {
        // Only entries not removed by SyncHostWalletWithLocalWallet remain here. A wallet that
        // fails to load is skipped without a message.
        if (localWallet.InLocalSync)
        {
          CWallet loadedWallet = null;
          EAppErrors loadResult = CDataManager.GetDataManager().LoadWalletFromFile(localWallet.FullFileName, null, false, false,
                                                                                   out loadedWallet, CWallet.EWalletType.wtSyncedWallet, null);
          if (loadResult == EAppErrors.aeSuccess
              && loadedWallet != null)
          {
            resultWallets.Add(loadedWallet.RootGUID.ToString("N"), loadedWallet);
          }
        }
      }

      return resultWallets;
    }

    private static void SyncHostWalletWithLocalWallet(IWin32Window Owner, Dictionary<String, CWalletDetails> localWalletsDic, Dictionary<String, CWallet> resultWallets, CWallet hostWallet)
    {
      // Get a synchronized version of the wallet:
      CWalletDetails localWalletDetails = localWalletsDic[hostWallet.RootGUID.ToString("N")];

      // A local wallet that fails to load is left out of the result. Its entry is still removed
      // below, so the final loop does not try it again.
      CWallet localWallet = null;
      EAppErrors loadResult = CDataManager.GetDataManager().LoadWalletFromFile(localWalletDetails.FullFileName, null, false, false,
                                                                   out localWallet, CWallet.EWalletType.wtSyncedWallet, null);
      if (loadResult == EAppErrors.aeSuccess
          && localWallet != null)
      {
        CWallet syncedWallet = null;
        SynchronizeWallets(Owner, hostWallet, localWallet, out syncedWallet);
        CDataManager.GetDataManager().SaveWalletToFile(syncedWallet);
        resultWallets.Add(syncedWallet.RootGUID.ToString("N"), syncedWallet);
      }

      // Remove processed local wallets so these do not get loaded later anymore:
      localWalletsDic.Remove(hostWallet.RootGUID.ToString("N"));
    }

    /// <summary>
    /// The PC password wins when only the PC side changed it. The mobile password is used when
    /// neither side or only the mobile changed it. The user decides when both changed. The mobile
    /// wallet is passed as the first folder, so in a card conflict the PC card wins. Items found on
    /// one side only are kept only if modified since the last sync.
    /// </summary>
    private static void SynchronizeWallets(IWin32Window Owner, CWallet mobileWallet, CWallet pcWallet, out CWallet dstWallet)
    {
      dstWallet = null;

      Boolean usePCPswd = pcWallet.PswdModifiedSinceLastSync;
      if (pcWallet.PswdModifiedSinceLastSync && mobileWallet.PswdModifiedSinceLastSync)
      {
        // If both wallets have modified passwords, prompt the user for which one to pick:
        var form = new PswdModificationSelectionForm(pcWallet);
        form.ShowDialog(Owner);
        usePCPswd = (form.Result == PswdModificationSelectionForm.WalletVersion.wvPC);
      }

      DateTime lastSyncDate = DateTime.Now.ToUniversalTime();
      var wallet = new CWallet(pcWallet.RootFileVersion, pcWallet.RootGUID, lastSyncDate, false, usePCPswd ? pcWallet.GetSalt() : mobileWallet.GetSalt(), // both should have the same version
                               null, pcWallet.LastActiveItemGUID, CWallet.EWalletType.wtSyncedWallet, null, pcWallet.AutoValidateWalletPswd, pcWallet.PswdType, false);

      // Copy dynamic data to new wallet:
      SyncCoreFunctions.GetSyncedFolder(mobileWallet, pcWallet, wallet, false);
      wallet.Caption = pcWallet.Caption;
      // The key block comes from the same side as the salt so the two stay paired.
      wallet.eoCipherKeyBlock = usePCPswd ? pcWallet.eoCipherKeyBlock : mobileWallet.eoCipherKeyBlock;
      dstWallet = wallet;
    }

    #region Platform Specific Sync Functions

    protected abstract Dictionary<String, CWallet> GetHostWallets();

    protected abstract Boolean DumpSyncedWalletsToHost(Dictionary<String, CWallet> syncedWallets);

    #endregion

    #region Util

    /// <summary>
    /// Fills the last bcSize bytes of pBuf, looping until that many bytes have arrived. Example:
    /// with pBuf of 10 and bcSize 10, a first receive of 4 bytes goes to offset 0 and bcSize
    /// becomes 6. The next 6 bytes go to offset 4.
    /// </summary>
    protected void ReceiveFully(System.Net.Sockets.Socket socket, Byte[] pBuf, Int32 bcSize)
    {
      Byte[] buf = new Byte[bcSize];

      Int32 bytesReceived = socket.Receive(buf, bcSize, System.Net.Sockets.SocketFlags.None);

      // Make sure entire message was received
      while (bytesReceived < bcSize)
      {
        if (bytesReceived == 0)
          throw new System.Net.Sockets.SocketException((Int32)System.Net.Sockets.SocketError.ConnectionReset);
        Array.ConstrainedCopy(buf, 0, pBuf, pBuf.Length - bcSize, bytesReceived);
        bcSize -= bytesReceived;
        bytesReceived = socket.Receive(buf, bcSize, System.Net.Sockets.SocketFlags.None);
      }

      Array.ConstrainedCopy(buf, 0, pBuf, pBuf.Length - bcSize, bytesReceived);
    }
    #endregion
  }
}
