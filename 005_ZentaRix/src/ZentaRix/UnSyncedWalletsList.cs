/*
 * Stores wallets that are not synced under their own per-user registry key, one value per wallet,
 * named by its GUID and holding the wallet name. GetList replaces the caller's dictionary contents
 * with these pairs.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Win32;
using SafeWallet;

namespace ZentaRix
{
    class UnSyncedWalletsList : registryWalletsList
    {
        const string regpath_DataStoreKey = @"Software\LORRETRA\SafeWallet\BBUnSyncedWallets";

        public static bool GetList(ref Dictionary<string, string> dataWallets)
        {
            return GetList(ref dataWallets, regpath_DataStoreKey);
        }


        public static bool AddWallet(string WalletName, string GUID)
        {
            return AddItem(GUID, WalletName, regpath_DataStoreKey);
        }


        public static void RemoveWallet(string GUID)
        {
            RemoveItem(GUID, regpath_DataStoreKey);
        }


        public static void Clear()
        {
            Clear(regpath_DataStoreKey);
        }
    }
}
