/*
 * Shared helpers that persist a string-to-string list as named values of one subkey under
 * HKEY_CURRENT_USER, with each derived list passing in its own subkey path. Value names are the
 * dictionary keys, and value data are the dictionary values.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Win32;
using SafeWallet;

namespace ZentaRix
{
    abstract class registryWalletsList
    {
        protected static bool GetList(ref Dictionary<string, string> dataWallets, string regpath_DataStoreKey)
        {
            string[] valueNames;
            bool bSuccess = false;

            // Cleared up front, so when the key is missing the caller gets an empty dictionary and
            // false.
            dataWallets.Clear();

            RegistryKey rkRoot = Registry.CurrentUser;
            if (rkRoot != null)
            {
                // Opened read-only; OpenSubKey gives null when the key does not exist.
                RegistryKey rkStoreItems = rkRoot.OpenSubKey(regpath_DataStoreKey, false);
                if (rkStoreItems != null)
                {
                    valueNames = rkStoreItems.GetValueNames();
                    foreach (string valueName in valueNames)
                    {
                        // AddItem always writes string data, so the cast holds for values it
                        // stored.
                        string shortName = (string)rkStoreItems.GetValue(valueName);
                        // the switch of guid and value is because Guid was used instead of file name
                        // was done this way to avoid removing entries saved on the registry
                        dataWallets.Add(valueName, shortName);
                    }
                    rkStoreItems.Close();
                    bSuccess = true;
                }
                rkRoot.Close();
            }

            return bSuccess;
        }


        protected static bool AddItem(string name, string Value, string regpath_DataStoreKey)
        {
            bool bSuccess = false;

            RegistryKey rkRoot = Registry.CurrentUser;
            if (rkRoot != null)
            {
                // CreateSubKey opens the key if it exists or creates it, and SetValue replaces any
                // value already stored under name.
                RegistryKey rkStoreItems = rkRoot.CreateSubKey(regpath_DataStoreKey);
                if (rkStoreItems != null)
                {
                    rkStoreItems.SetValue(name, Value);
                    rkStoreItems.Close();
                    bSuccess = true;
                }
                rkRoot.Close();
            }

            return bSuccess;
        }


        protected static void RemoveItem(string name, string regpath_DataStoreKey)
        {
            RegistryKey rkRoot = Registry.CurrentUser;
            if (rkRoot != null)
            {
                // Opened writable, as DeleteValue requires; a missing key leaves the registry
                // untouched.
                RegistryKey rkStoreItems = rkRoot.OpenSubKey(regpath_DataStoreKey, true);
                if (rkStoreItems != null)
                {
                    rkStoreItems.DeleteValue(name);
                    rkStoreItems.Close();
                }
                rkRoot.Close();
            }

        }


        protected static void Clear(string regpath_DataStoreKey)
        {
            RegistryKey rkRoot = Registry.CurrentUser;
            if (rkRoot != null)
            {
                // Removes the whole list; false means a missing subkey is not an error.
                rkRoot.DeleteSubKey(regpath_DataStoreKey, false);
                rkRoot.Close();
            }
        }
    }
}
