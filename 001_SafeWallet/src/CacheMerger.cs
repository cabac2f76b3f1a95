using System;
using System.Collections.Generic;
using System.Windows.Forms;

public static class CacheMerger
{
	#region MergeFolders

	public static void MergeFolders(Folder p_bdbFrom, Folder p_bdbTo, Folder p_bdbNew, bool p_bNew)
	{
		if (p_bdbFrom.ModifiedSinceLastSync)
		{
			p_bdbNew.eoContent = p_bdbFrom.eoContent;
		}
		else
		{
			p_bdbNew.eoContent = p_bdbTo.eoContent;
		}

		p_bdbNew.ModifiedSinceLastSync = false;

		// port records of common databases.

		DocumentNode lrfMatch;
		Folder bdbMerged;
		DocumentNode lrfKept;

		foreach (DocumentNode lrfThis in p_bdbFrom.ChildObjects)
		{
			if ((lrfThis is Folder) || (lrfThis is LoginFolder) || (lrfThis is IgnoreFolderItem))
			{
				lrfMatch = FindById(p_bdbTo.ChildObjects, lrfThis.ItemGuid);

				if (lrfMatch != null)
				{
					bdbMerged = CreateFolder(lrfThis);

					MergeFolders(lrfThis as Folder, lrfMatch as Folder, bdbMerged, p_bNew);
					p_bdbNew.Add(bdbMerged);

					p_bdbTo.ChildObjects.Remove(lrfMatch);
				}
				else if (lrfThis.ModifiedSinceLastSync || p_bNew)
				{
					lrfThis.ModifiedSinceLastSync = false;

					p_bdbNew.Add(lrfThis); // add to new
				}
			}
			else if ((lrfThis is Card) || (lrfThis is ListItemData))
			{
				lrfMatch = FindById(p_bdbTo.ChildObjects, lrfThis.ItemGuid);

				if (lrfMatch != null)
				{
					lrfKept = null;

					if (lrfMatch.ModifiedSinceLastSync && lrfThis.ModifiedSinceLastSync)
					{
						lrfKept = lrfMatch;
					}
					else if (lrfMatch.ModifiedSinceLastSync)
					{
						lrfKept = lrfMatch;
					}
					else
					{
						lrfKept = lrfThis;
					}

					lrfKept.ModifiedSinceLastSync = false;

					p_bdbNew.Add(lrfKept);

					p_bdbTo.ChildObjects.Remove(lrfMatch);
				}
				else if (lrfThis.ModifiedSinceLastSync || p_bNew)
				{
					lrfThis.ModifiedSinceLastSync = false;

					p_bdbNew.Add(lrfThis);
				}
			}
		}

		// finally, port anything left over.

		foreach (DocumentNode lrfThis in p_bdbTo.ChildObjects)
		{
			if (lrfThis.ModifiedSinceLastSync || p_bNew) // port modified records, or all of them when new.
			{
				lrfThis.ModifiedSinceLastSync = false;

				p_bdbNew.Add(lrfThis);
			}
		}
	}

	private static Folder CreateFolder(DocumentNode p_node)
	{
		if (p_node is LoginFolder)
		{
			return new LoginFolder(p_node.ItemGuid, SecureContainer.EWalletType.wtSyncedWallet);
		}

		if (p_node is IgnoreFolderItem)
		{
			return new IgnoreFolderItem(p_node.ItemGuid, SecureContainer.EWalletType.wtSyncedWallet);
		}

		return new Folder(p_node.ItemGuid, SecureContainer.EWalletType.wtSyncedWallet);
	}

	private static DocumentNode FindById(List<DocumentNode> p_nodes, Guid p_g)
	{
		foreach (DocumentNode nodeThis in p_nodes)
		{
			if (nodeThis.ItemGuid == p_g)
			{
				return nodeThis;
			}
		}

		return null;
	}

	public static ResultCode MergeFiles(string p_strFrom, string p_strTo)
	{
		SecureContainer bdbFrom;
		ResultCode eResult = CDataManager.GetDataManager().LoadWalletFromFile(p_strFrom, null, false, false, out bdbFrom, SecureContainer.EWalletType.wtSyncedWallet, null);

		if (eResult != ResultCode.aeNoError)
		{
			return eResult;
		}

		SecureContainer bdbTo;
		eResult = CDataManager.GetDataManager().LoadWalletFromFile(p_strTo, null, false, false, out bdbTo, SecureContainer.EWalletType.wtSyncedWallet, null);

		if (eResult != ResultCode.aeNoError)
		{
			return eResult;
		}

		DateTime dtNow = DateTime.UtcNow;
		SecureContainer bdbNew = new SecureContainer(bdbFrom.RootFileVersion, bdbFrom.RootGUID, dtNow, false, bdbFrom.GetSalt(), null, bdbFrom.LastActiveItemGUID, SecureContainer.EWalletType.wtSyncedWallet, null, true, 0, false) { Caption = bdbFrom.Caption };

		MergeFolders(bdbTo, bdbFrom, bdbNew, true);
		bdbNew.eoCipherKeyBlock = bdbFrom.eoCipherKeyBlock;

		return CDataManager.GetDataManager().SaveWalletToFile(bdbNew) ? ResultCode.aeNoError : ResultCode.aeERROR_WRITE;
	}

    #endregion
}
