/*
 * Keeps the list of wallet files to sync as value names with empty data under a per-user registry
 * key. AddWallet never stores the custom templates file; GetList can add it on request instead.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using Microsoft.Win32;
using SafeWallet;

namespace ZentaRix
{
    class SyncedWalletsList : registryWalletsList
    {
        const string regpath_DataStoreKey = @"Software\LORRETRA\SafeWallet\BBSyncedWallets";

        public static bool GetList(ref Dictionary<string, string> dataWallets, bool IncludeCustomTemplates)
        {            
            Dictionary<string, string> list = new Dictionary<string, string>();
            
            bool bSuccess = GetList(ref list, regpath_DataStoreKey);
            if (IncludeCustomTemplates)
            {
                // Added before the stored paths. dataWallets is not cleared here, so it must not
                // already hold this path.
                dataWallets.Add(CTemplates.GetCustomTemplatesFilePath(), "");
            }

            foreach (string fullpath in list.Keys) {
                // Stored paths whose files no longer exist are left out, and the ContainsKey check
                // skips a path equal to the templates path already added.
                if (File.Exists(fullpath)) {
                    if(!dataWallets.ContainsKey(fullpath))
                    dataWallets.Add(fullpath, "");
                }
            }

            return bSuccess;
        }


        public static bool AddWallet(string WalletFileName)
        {
            if (String.Compare(CTemplates.GetCustomTemplatesFilePath(), WalletFileName, true /*ignoreCase*/) == 0)
                return true; // don't add custom templates, they should always be synced

            return AddItem(WalletFileName, "", regpath_DataStoreKey);
        }


        public static void RemoveWallet(string WalletFileName)
        {
            RemoveItem(WalletFileName, regpath_DataStoreKey);
        }


        public static void Clear()
        {
            Clear(regpath_DataStoreKey);
        }
    }
}
