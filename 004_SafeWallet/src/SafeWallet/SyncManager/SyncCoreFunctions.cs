#region

using System;
using System.Collections.Generic;

#endregion

namespace SafeWallet.SyncManager
{
  public static class SyncCoreFunctions
  {
    /// <summary>
    /// Merges srcFolder and destFolder into resultFolder and clears ModifiedSinceLastSync on everything
    /// taken. Matched children are removed from destFolder.ChildObjects, so the call changes destFolder.
    /// Children found on one side only are kept only if modified or if performMerge is set;
    /// otherwise they are dropped. Children of srcFolder that are neither folders nor cards are
    /// ignored.
    /// </summary>
    public static void GetSyncedFolder(CFolder srcFolder, CFolder destFolder, CFolder resultFolder, Boolean performMerge)
    {
      // srcFolder's content wins only when it changed since the last sync; otherwise destFolder's
      // content is used.
      if (srcFolder.ModifiedSinceLastSync)
      {
        resultFolder.eoContent = srcFolder.eoContent;
      }
      else
      {
        resultFolder.eoContent = destFolder.eoContent;
      }

      resultFolder.ModifiedSinceLastSync = false;

      foreach (CSyncObject syncObj in srcFolder.ChildObjects)
      {
        if (syncObj is CFolder)
        {
          CSyncObject destSyncObj = GetSyncObjByGUID(destFolder.ChildObjects, syncObj.ItemGuid);

          if (destSyncObj != null)
          {
            var resultSyncObj = new CFolder(syncObj.ItemGuid, CWallet.EWalletType.wtSyncedWallet);
            GetSyncedFolder((CFolder) syncObj, (CFolder) destSyncObj, resultSyncObj, performMerge);
            resultFolder.Add(resultSyncObj);
            // Removing the match leaves only unmatched destFolder children for the final loop.
            destFolder.ChildObjects.Remove(destSyncObj);
          }
          else if (syncObj.ModifiedSinceLastSync || performMerge)
          {
            syncObj.ModifiedSinceLastSync = false;
            resultFolder.Add(syncObj);
          }
        }
        else if (syncObj is CCard)
        {
          CSyncObject destSyncObj = GetSyncObjByGUID(destFolder.ChildObjects, syncObj.ItemGuid);

          if (destSyncObj != null)
          {
            CCard resultCard = null;

            // When both cards changed, the destFolder card wins.
            if (destSyncObj.ModifiedSinceLastSync && syncObj.ModifiedSinceLastSync)
            {
              resultCard = (CCard) destSyncObj; // use dst wallet
            }
            else if (destSyncObj.ModifiedSinceLastSync)
            {
              resultCard = (CCard) destSyncObj; // use dst wallet
            }
            else
            {
              resultCard = (CCard) syncObj; //  use src wallet
            }

            resultCard.ModifiedSinceLastSync = false;
            resultFolder.Add(resultCard);
            destFolder.ChildObjects.Remove(destSyncObj);
          }
          else if (syncObj.ModifiedSinceLastSync || performMerge)
          {
            syncObj.ModifiedSinceLastSync = false;
            resultFolder.Add(syncObj);
          }
        }
      }

      // add the remaining objects:
      foreach (CSyncObject syncObj in destFolder.ChildObjects)
      {
        if (syncObj.ModifiedSinceLastSync || performMerge)
        {
          syncObj.ModifiedSinceLastSync = false;
          resultFolder.Add(syncObj);
        }
      }
    }

    /// <summary>
    /// Linear search that returns the first match, or null when there is none.
    /// </summary>
    private static CSyncObject GetSyncObjByGUID(List<CSyncObject> Objs, Guid lookupGuid)
    {
      foreach (CSyncObject obj in Objs)
      {
        if (obj.ItemGuid == lookupGuid)
          return obj;
      }

      return null;
    }

    /// <summary>
    /// Returns false without writing if either file fails to load. performMerge is set, so no item
    /// is dropped. The Dropbox file is srcFolder, so the local card wins conflicts, and the salt, key
    /// block and caption come from the local file.
    /// </summary>
    public static Boolean MergeCustomTemplatesFiles(String localWalletFilePath, String dropboxWalletFilePath)
    {
      CWallet localFile = null;
      EAppErrors loadResult = CDataManager.GetDataManager().LoadWalletFromFile(localWalletFilePath, null, false, false, out localFile, CWallet.EWalletType.wtSyncedWallet, null);
      if (loadResult != EAppErrors.aeSuccess
          || localFile == null)
      {
        return false;
      }

      CWallet dropboxFile = null;
      loadResult = CDataManager.GetDataManager().LoadWalletFromFile(dropboxWalletFilePath, null, false, false, out dropboxFile, CWallet.EWalletType.wtSyncedWallet, null);
      if (loadResult != EAppErrors.aeSuccess
          || dropboxFile == null)
      {
        return false;
      }

      DateTime lastSyncDate = DateTime.Now.ToUniversalTime();
      var wallet = new CWallet(localFile.RootFileVersion, localFile.RootGUID, lastSyncDate, false, localFile.GetSalt(), // both should have the same version
                               null, localFile.LastActiveItemGUID, CWallet.EWalletType.wtSyncedWallet, null, true, 0, false);

      GetSyncedFolder(dropboxFile, localFile, wallet, true);
      wallet.Caption = localFile.Caption;
      wallet.eoCipherKeyBlock = localFile.eoCipherKeyBlock;

      return CDataManager.GetDataManager().SaveWalletToFile(wallet);
    }
  }
}
