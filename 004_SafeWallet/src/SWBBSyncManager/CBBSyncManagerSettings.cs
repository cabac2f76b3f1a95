/*
 * Keeps two message-display flags for the sync manager and stores them as XML in the application
 * data folder returned by U3Interface. Get loads them on first access and falls back to the
 * defaults when no settings file exists. Save writes the current store back, creating the folder
 * first if needed.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using SafeWallet;

namespace SWBBSyncManager
{
  [Serializable]
  public class CBBSyncManagerSettingsStore
  {
    /// <summary>
    /// Both flags start at 1, and because XmlSerializer builds the store through the parameterless
    /// constructor, an element missing from the file keeps this value.
    /// </summary>
    private Int32 m_DisplayFirstTimeSyncConfigureMsg = 1;
    private Int32 m_DisplaySuccessfulSyncMsg = 1;

    public CBBSyncManagerSettingsStore()
    {    
    }

    public Int32 DisplayFirstTimeSyncConfigureMsg
    {
      get
      {
        return m_DisplayFirstTimeSyncConfigureMsg;
      }
      set
      {
        m_DisplayFirstTimeSyncConfigureMsg = value;
      }
    }

    public Int32 DisplaySuccessfulSyncMsg
    {
      get
      {
        return m_DisplaySuccessfulSyncMsg;
      }
      set
      {
        m_DisplaySuccessfulSyncMsg = value;
      }
    }
  }

  public static class CBBSyncManagerSettings
  {
    private static CBBSyncManagerSettingsStore m_SettingsStore;

    public static CBBSyncManagerSettingsStore Get
    {
      get
      {
        // The file is read only once per process, so later changes to it are not seen.
        if ( m_SettingsStore == null )
        {
          Init();
        }
        return m_SettingsStore;
      }
    }

    private static void Init()
    {
      m_SettingsStore = new CBBSyncManagerSettingsStore();

      XmlSerializer mySerializer = new XmlSerializer(typeof(CBBSyncManagerSettingsStore));

      if(File.Exists(SettingsFilePath))
      {
        using (FileStream myFileStream = new FileStream(SettingsFilePath, FileMode.Open))
        {
          m_SettingsStore = (CBBSyncManagerSettingsStore) mySerializer.Deserialize(myFileStream);
        }
      }
    }

    private static String SettingsFilePath
    {
      get
      {
        return SettingsFileFolder + "\\SafeWalletBBSyncManagerSettings.xml"; 
      }
    }

    private static String SettingsFileFolder
    {
      get
      {
        return U3Interface.GetFolderPath( Environment.SpecialFolder.ApplicationData );
      }
    }

    public static void Save()
    {
      XmlSerializer mySerializer = new XmlSerializer(typeof(CBBSyncManagerSettingsStore));
      if( !Directory.Exists( SettingsFileFolder ) )
      {
        Directory.CreateDirectory( SettingsFileFolder );
      }

      // Passing false overwrites the file rather than appending to it.
      StreamWriter myWriter = new StreamWriter(SettingsFilePath, false);
      mySerializer.Serialize(myWriter, m_SettingsStore);
      myWriter.Close();
    }
  }
}
