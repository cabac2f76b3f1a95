/*
 * Reads and writes named string values under one subkey of HKEY_CURRENT_USER, fixed in the
 * constructor. Each method opens the subkey afresh and closes it before returning, so no key
 * handle is kept between calls. InList treats a missing value, a non-string value and the string
 * "0" alike as not listed.
 */
using System;
using System.Collections.Generic;

using Microsoft.Win32;

namespace SafeWallet
{
	// accesses a registry list under the current user key, each entry is a name with a string value.
	class Reglist
	{
		string m_listSubKey;


		public Reglist(string listSubKey)
		{
			m_listSubKey = listSubKey;
		}

		/// <summary>
		/// Returns false with an empty dictionary when the subkey does not exist, and true with an
		/// empty dictionary when it exists but holds no values.
		/// </summary>
		public bool GetList(out Dictionary<string, string> dictionary)
		{
			bool success = false;
			dictionary = new Dictionary<string, string>(); ;


			RegistryKey ckregistryKeyUser = Registry.CurrentUser;
			if (ckregistryKeyUser != null)
			{
				RegistryKey ckregistryKeySub = ckregistryKeyUser.OpenSubKey(m_listSubKey, false);
				if (ckregistryKeySub != null)
				{
					string[] valueNames = ckregistryKeySub.GetValueNames();

					string data;
					foreach (string name in valueNames)
					{
						data = (string)ckregistryKeySub.GetValue(name);
						dictionary.Add(name, data);
					}
					
					ckregistryKeySub.Close();
					success = true;
				}
				ckregistryKeyUser.Close();
			}

			return success;
		}

		public bool AddItem(string name, string value)
		{
			bool success = false;

			RegistryKey ckregistryKeyUser = Registry.CurrentUser;

			if (ckregistryKeyUser != null)
			{
				// CreateSubKey opens the subkey or creates it if missing, so the first AddItem
				// creates the list.
				RegistryKey ckregistryKeySub = ckregistryKeyUser.CreateSubKey(m_listSubKey, RegistryKeyPermissionCheck.ReadWriteSubTree);

				if (ckregistryKeySub != null)
				{
					ckregistryKeySub.SetValue(name, value);

					ckregistryKeySub.Close();

					success = true;
				}

				ckregistryKeyUser.Close();
			}

			return success;
		}

		public void RemoveItem(string name)
		{
			RegistryKey ckregistryKeyUser = Registry.CurrentUser;

			if (ckregistryKeyUser != null)
			{
				RegistryKey ckregistryKeySub = ckregistryKeyUser.OpenSubKey(m_listSubKey, true);

				if (ckregistryKeySub != null)
				{
					// The value must exist: DeleteValue without the throw flag throws
					// ArgumentException when the name is missing.
					ckregistryKeySub.DeleteValue(name);
					ckregistryKeySub.Close();
				}

				ckregistryKeyUser.Close();
			}
		}

		public void Clear()
		{
			RegistryKey ckregistryKeyUser = Registry.CurrentUser;

			if (ckregistryKeyUser != null)
			{
				// Passing false means a missing subkey is not an error.
				ckregistryKeyUser.DeleteSubKey(m_listSubKey, false);

				ckregistryKeyUser.Close();
			}

		}

		public bool InList(string name)
		{
			bool inReg = false;

			RegistryKey ckregistryKeyUser = Registry.CurrentUser;

			if (ckregistryKeyUser != null)
			{
				RegistryKey ckregistryKeySub = ckregistryKeyUser.OpenSubKey(m_listSubKey);

				if (ckregistryKeySub != null)
				{
					// Starting as String lets a missing value reach the GetValue call below, where
					// the "0" default marks it as not listed.
					RegistryValueKind ValueKind = RegistryValueKind.String;
					try
					{
						ValueKind = ckregistryKeySub.GetValueKind(name);
					}
					catch
					{
						// GetValueKind throws an exception in case the registry value is not found.
					}

					if (ValueKind == RegistryValueKind.String)
					{
						// A stored value of "0" reads the same as a missing one; any other string,
						// "" included, counts as listed.
						inReg = (string.Compare((string)ckregistryKeySub.GetValue(name, "0"), "0") != 0);
					}

					ckregistryKeySub.Close();
				}

				ckregistryKeyUser.Close();
			}
			return inReg;

		}
	}
}
