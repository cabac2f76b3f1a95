using System;
using System.Xml.Serialization;
using System.IO;
using System.Security.Cryptography;
using System.Windows.Forms;
using Mono.Zeroconf;

public static class EnvironmentHelper
{
	public static bool IsSupported()
	{
		return true;
	}

	public static String GetSpecialFolderPath(Environment.SpecialFolder esf)
	{
		String sFolderPath = System.Environment.GetFolderPath(esf);

		// Only the two application-data folders get the suffix; other folders are returned exactly
		// as the system reports them.
		if(esf == System.Environment.SpecialFolder.ApplicationData || esf == System.Environment.SpecialFolder.CommonApplicationData)
			sFolderPath += StringResources.DecodeString(1878143984);

		return sFolderPath;
	}


	/// <summary>
	/// Returns 0 when the key or value is missing, when the value is not an int (the cast throws),
	/// or on any other error.
	/// </summary>
	public static int LoadRegistryValue()
	{
		int iStorage = 0;

		try
		{
			Microsoft.Win32.RegistryKey oRKey = Microsoft.Win32.Registry.CurrentUser;

			if(oRKey != null)
			{
				Microsoft.Win32.RegistryKey oRSubKey = oRKey.OpenSubKey(@"Software\Brisanix-Midenor\SafeWallet", false);
				if(oRSubKey != null)
				{
					iStorage = (int)oRSubKey.GetValue("Storage", iStorage);
					oRSubKey.Close();
				}

				oRKey.Close();
			}
		}
		catch
		{
		}

		return iStorage;
	}

	/// <summary>
	/// CreateSubKey creates the key if it is missing. Any failure is swallowed, so the value is
	/// simply not saved.
	/// </summary>
	public static void SaveRegistryValue(int iStorage)
	{
		try
		{
			Microsoft.Win32.RegistryKey oRKey = Microsoft.Win32.Registry.CurrentUser;

			if(oRKey != null)
			{
				Microsoft.Win32.RegistryKey oRSubKey = oRKey.CreateSubKey(@"Software\Brisanix-Midenor\SafeWallet");
				if(oRSubKey != null)
				{
					oRSubKey.SetValue("Storage", iStorage);
					oRSubKey.Close();
				}

				oRKey.Close();
			}
		}
		catch
		{
		}
	}
}

public static class FieldFactory
{
	/// <summary>
	/// Returns null for any kind not listed here.
	/// </summary>
	public static BaseDataField CreateField(ItemKind obtype)
	{
		switch(obtype)
		{
			case ItemKind.botCpString:
				return new TextField();
			case ItemKind.botCpNumeric:
				return new NumericRule();
			case ItemKind.botCpDate:
				return new DateField();
			case ItemKind.botCpTime:
				return new TimeField();
			case ItemKind.botCpDateTime:
				return new DateTimeField();
			case ItemKind.botCpUpperCaseString:
				return new UpperCaseRule();
			case ItemKind.botCpPassword:
				return new PasswordRule();
			case ItemKind.botCpWebAddress:
				return new WebAddressRule();
			case ItemKind.botCpEmail:
				return new EmailRule();
			case ItemKind.botCpPhoneNumber:
				return new PhoneNumberRule();
			case ItemKind.botCpNote:
				return new NoteRule();
			default:
				return null;
		}
	}

	/// <summary>
	/// obType must be one of the kinds CreateField handles. For any other kind hItem is null, and
	/// SetName throws.
	/// </summary>
	public static BaseDataField CreateField(String sName, String sValue, ItemKind obType)
	{
		BaseDataField hItem = CreateField(obType);

		// Set the title
		hItem.SetName(sName);

		// Set the content
		hItem.SetText(sValue);

		return hItem;
	}
}

public static class SettingsManager
{
	private static SafeWallet.CSettingsStore m_store;

	static SettingsManager()
	{
	}

	/// <summary>
	/// Loads on first use and then returns the same cached store every time.
	/// </summary>
	public static SafeWallet.CSettingsStore Current()
	{
		if (m_store == null)
			SettingRead();

		return m_store;
	}
	/// <summary>
	/// Defaults are created first, so a missing or unreadable file leaves default settings in
	/// place.
	/// </summary>
	private static void SettingRead()
	{
		m_store = new SafeWallet.CSettingsStore();
		XmlSerializer serializer = new XmlSerializer(typeof(SafeWallet.CSettingsStore));

		if(File.Exists(SettingsFile()))
			try
			{
				using (FileStream reader = new FileStream(SettingsFile(), FileMode.Open))
				{
					m_store = (SafeWallet.CSettingsStore)serializer.Deserialize(reader);

					reader.Close();
				}
			}
			catch {}
	}


	private static String SettingsFile()
	{
		return SettingsAppInfo() + @"\SafeWalletSettings.config";
	}


	private static String SettingsAppInfo()
	{
		return EnvironmentHelper.GetSpecialFolderPath(Environment.SpecialFolder.ApplicationData);
	}


	/// <summary>
	/// Overwrites the whole file. The directory is created here because the first save can come
	/// before the application-data folder exists.
	/// </summary>
	public static void Save()
	{
		XmlSerializer serializer = new XmlSerializer(typeof(SafeWallet.CSettingsStore));

		if(Directory.Exists(SettingsAppInfo()) == false)
			Directory.CreateDirectory(SettingsAppInfo());

		StreamWriter writer = new StreamWriter(SettingsFile(), false);
		serializer.Serialize(writer, m_store);

		writer.Close();
	}
}
