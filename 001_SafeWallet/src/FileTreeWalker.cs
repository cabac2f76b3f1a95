/*
 * Walks a directory tree depth-first, reporting each folder and each file that passes the file
 * filter through its public handler fields. Walk resets the shared continueWalk flag and
 * WalkDirectory recurses. Each handler's argument object sets that flag afterwards, and every loop
 * checks it, so one stop ends the whole walk. Errors go to FileError or DirectoryError, and when
 * the matching listener is absent the exception is rethrown.
 */
using System;
using System.IO;

public sealed class FileTreeWalker {

	public FolderEventHandler DirectoryVisited;
	public ItemEventHandler FileVisited;
	public EntryEventHandler FileFailed;
	public MouseItemEventHandler DirectoryError;
	public MouseItemActionHandler FileError;
	private IStringValidator fileFilter;
	/// <summary>
	/// Null in the constructors that take no directory filter, which makes every subfolder eligible
	/// for recursion.
	/// </summary>
	private IStringValidator directoryFilter;
	/// <summary>
	/// Shared by all nesting levels of WalkDirectory; it is set only by Walk and by the handler
	/// callbacks.
	/// </summary>
	private bool continueWalk;

	/// <summary>
	/// 
	/// </summary>
	/// <param name="filter"></param>
	public FileTreeWalker(string filter)
	{
		this.fileFilter = new FileRule(filter);
	}

	/// <summary>
	/// 
	/// </summary>
	/// <param name="filter"></param>
	/// <param name="dirFilter"></param>
	public FileTreeWalker(string filter, string dirFilter)
	{
		this.fileFilter = new FileRule(filter);
		this.directoryFilter = new FileRule(dirFilter);
	}

	/// <summary>
	/// 
	/// </summary>
	/// <param name="filter"></param>
	public FileTreeWalker(IStringValidator filter)
	{
		fileFilter = filter;
	}

	/// <summary>
	/// 
	/// </summary>
	/// <param name="filter"></param>
	/// <param name="dirFilter"></param>
	public FileTreeWalker(IStringValidator filter, IStringValidator dirFilter)
	{
		fileFilter = filter;
		directoryFilter = dirFilter;
	}

	/// <summary>
	/// 
	/// </summary>
	/// <param name="message"></param>
	/// <param name="ex"></param>
	/// <returns></returns>
	private bool OnDirectoryError(string message, Exception ex)
	{
		MouseItemEventHandler h = this.DirectoryError;
		// Returns whether a listener exists, and when none does the caller rethrows. With a
		// listener, the walk continues only if the listener marks the arguments handled.
		bool hasHandler = (h != null);
		if (hasHandler)
		{
			ExceptionEventArgs e = new ExceptionEventArgs(message, ex);
			h(this, e);
			this.continueWalk = e.IsHandled();
		}
		return hasHandler;
	}

	/// <summary>
	/// 
	/// </summary>
	/// <param name="message"></param>
	/// <param name="ex"></param>
	/// <returns></returns>
	private bool OnFileError(string message, Exception ex)
	{
		MouseItemActionHandler h = this.FileError;
		bool hasHandler = (h != null);
		if (hasHandler)
		{
			ExceptionEventArgs e = new ExceptionEventArgs(message, ex);
			h(this, e);
			this.continueWalk = e.IsHandled();
		}
		return hasHandler;
	}

	/// <summary>
	/// 
	/// </summary>
	/// <param name="fileName"></param>
	private void OnFileVisited(string fileName)
	{
		ItemEventHandler h = this.FileVisited;
		if (h != null)
		{
			BaseErrorException e = new BaseErrorException(fileName);
			h(this, e);
			this.continueWalk = e.CanContinue();
		}
	}

	/// <summary>
	/// 
	/// </summary>
	/// <param name="fileName"></param>
	private void OnFileFailed(string fileName)
	{
		EntryEventHandler h = this.FileFailed;
		if (h != null)
		{
			BaseErrorException e = new BaseErrorException(fileName);
			h(this, e);
			this.continueWalk = e.CanContinue();
		}
	}

	/// <summary>
	/// 
	/// </summary>
	/// <param name="path"></param>
	/// <param name="matched"></param>
	private void OnDirectoryVisited(string path, bool matched)
	{
		FolderEventHandler h = this.DirectoryVisited;
		if (h != null)
		{
			FatalErrorException e = new FatalErrorException(path, matched);
			h(this, e);
			this.continueWalk = e.CanContinue();
		}
	}

	/// <summary>
	/// 
	/// </summary>
	/// <param name="path"></param>
	/// <param name="recursive"></param>
	public void Walk(string path, bool recursive)
	{
		// Reset here rather than in WalkDirectory, so a stop inside a nested folder is not undone
		// as the recursion unwinds.
		this.continueWalk = true;
		this.WalkDirectory(path, recursive);
	}

	/// <summary>
	/// 
	/// </summary>
	/// <param name="path"></param>
	/// <param name="recursive"></param>
	private void WalkDirectory(string path, bool recursive)
	{
		try
		{
			string[] files = Directory.GetFiles(path);
			bool anyMatched = false;

			for (int ii = 0; ii < files.Length; ii++)
			{
				// Rejected names are nulled in place so the loop below skips them without
				// filtering again.
				if (!this.fileFilter.IsValid(files[ii]))
					files[ii] = null;
				else
					anyMatched = true;
			}
			// The folder is reported even when no file matched; anyMatched tells the listener
			// which case applies.
			this.OnDirectoryVisited(path, anyMatched);

			if (this.continueWalk)
			{
				if (anyMatched)
				{
					foreach (string fileName in files)
					{
						try
						{
							if (fileName != null)
							{
								this.OnFileVisited(fileName);
								if (!this.continueWalk)
									break;
							}
						}
						catch (Exception e)
						{
							// A file error with no FileError listener is rethrown into the outer
							// catch, where it is reported as a directory error for this folder.
							if (!this.OnFileError(fileName, e))
								throw;
							if (!this.continueWalk)
								break;
						}
					}
				}
			}
		}
		catch (Exception e)
		{
			if (!this.OnDirectoryError(path, e))
				throw;
		}

		// Subfolders are still walked after a handled listing error, as long as the flag allows
		// it. An unhandled error inside a child call lands in this catch and is reported against
		// the parent path.
		if (this.continueWalk)
		{
			if (recursive)
			{
				try
				{
					string[] folders = Directory.GetDirectories(path);

					foreach (string folder in folders)
					{
						if ((this.directoryFilter == null) || this.directoryFilter.IsValid(folder))
						{
							this.WalkDirectory(folder, true);
							if (!this.continueWalk)
								break;
						}
					}
				}
				catch (Exception e)
				{
					if (!this.OnDirectoryError(path, e))
						throw;
				}
			}
		}
	}
}
