using System;
using System.Data.OleDb;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Timers;

/// <summary>
/// Class will watch for changes to the data file.
/// </summary>
internal sealed class SettingsFileWatcher
{
	/// <summary>
	/// The watcher for the data file.
	/// </summary>
	private FileSystemWatcher m_watcher;

	/// <summary>
	/// The eventhandler that is called when the stuff in the file has changed.
	/// </summary>
	private FileSystemEventHandler m_changedEventHandler = null;

	/// <summary>
	/// The last time the event was called with the Ticks property from the
	/// DateTime object. This is used to throw away repeated events for the same change.
	/// </summary>
	private long m_changeTime = 0;

	/// <summary>
	/// The singleton instance for this class.
	/// </summary>
	private static SettingsFileWatcher singletonFileChangeEvent = null;

	/// <summary>
	/// Constructs the file change event object.
	/// </summary>
	public SettingsFileWatcher()
	{
		m_changedEventHandler = null;
		m_changeTime = 0;
	}

	/// <summary>
	/// Adds an event handler
	/// </summary>
	[MethodImpl(MethodImplOptions.Synchronized)]
	private void AddEventHandler(FileSystemEventHandler a_value)
	{
		m_changedEventHandler += a_value;
	}

	/// <summary>
	/// Removes an eventHandler from being called when the file change occurs.
	/// </summary>
	[MethodImpl(MethodImplOptions.Synchronized)]
	private void RemoveEventHandler(FileSystemEventHandler a_value)
	{
		m_changedEventHandler -= a_value;
	}

	/// <summary>
	/// Returns the singleton instance of this class.
	/// </summary>
	public static SettingsFileWatcher GetInstance()
	{
		if (singletonFileChangeEvent == null)
			singletonFileChangeEvent = new SettingsFileWatcher();
		return singletonFileChangeEvent;
	}

	/// <summary>
	/// Sets if this object should generate events in the first place.
	/// </summary>
	public void SetWatching(bool a_enabled)
	{
		// Start must run first, because m_watcher is only created there.
		m_watcher.EnableRaisingEvents = a_enabled;
	}

	/// <summary>
	///	Sets up the file change event.
	/// </summary>
	public void Start(System.ComponentModel.ISynchronizeInvoke synchObject,
			FileSystemEventHandler eh)
	{
		// Any failure is swallowed, and then no change events are raised.
		try
		{
			m_changedEventHandler = eh;
			m_watcher = new FileSystemWatcher();
			string path = WalletStore.Instance().GetWalletsDirectory();

			// The directory is created first because FileSystemWatcher rejects a path that does
			// not exist.
			if (!Directory.Exists(path))
				Directory.CreateDirectory(path);

			m_watcher.Path = WalletStore.Instance().GetWalletsDirectory();

			m_watcher.IncludeSubdirectories = false;
			// Only last-write changes to matching files in the top directory are reported.
			m_watcher.NotifyFilter = NotifyFilters.LastWrite;
			m_watcher.Filter = StringResources.DecodeString(1878207866);

			// Events are raised on the thread of the synchronizing object.
			m_watcher.SynchronizingObject = synchObject;
			m_watcher.Changed += new FileSystemEventHandler(OnFileChanged);
			m_watcher.EnableRaisingEvents = true;
		}
		catch
		{
		}
	}

	/// <summary>
	/// Called when a file has been changed.
	/// </summary>
	/// <param name="source">Object that is calling the event.</param>
	/// <param name="e">Describes the changed object and the way it was changed.</param>
	public void OnFileChanged(object source, System.IO.FileSystemEventArgs e)
	{
		// Necessary to determine if the file in question is one of the profile files
		// or if it is another file.
		string groupName = e.Name.Remove(e.Name.Length - 5);

		if (ProfileRegistry.GetInstance().FindByName(groupName) != null)
		{
			DateTime time = File.GetLastWriteTime(e.FullPath);

			// Used to filter out events that are called multiple times.
			if ((m_changedEventHandler != null) &&
				(time.Ticks - m_changeTime > 1000000))
			{
				m_changeTime = time.Ticks;
				m_changedEventHandler(this, e);
			}
		}
	}
}
