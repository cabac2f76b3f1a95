using System;
using System.Collections.Generic;
using System.Windows.Forms;

public static class CacheMerger
{
	#region MergeFolders

	public static void MergeFolders(Folder p_bdbFrom, Folder p_bdbTo, Folder p_bdbNew, bool p_bNew)
	{
		if (p_bdbFrom.IsModified())
		{
			p_bdbNew.m_Hint = p_bdbFrom.m_Hint;
		}
		else
		{
			p_bdbNew.m_Hint = p_bdbTo.m_Hint;
		}

		p_bdbNew.SetModified(false);

		// port records of common databases.

		DocumentNode lrfsThis;
		Folder bdbSource;
		DocumentNode lrfsPartner;

		foreach (DocumentNode lrfThis in p_bdbFrom.GetChildren())
		{
			if ((lrfThis is Folder) || (lrfThis is LoginFolder) || (lrfThis is IgnoreFolderItem))
			{
				lrfsThis = FindById(p_bdbTo.GetChildren(), lrfThis.GetId());

				if (lrfsThis != null)
				{
					bdbSource = CreateFolder(lrfThis);

					MergeFolders(lrfThis as Folder, lrfsThis as Folder, bdbSource, p_bNew);
					p_bdbNew.AddChild(bdbSource);

					p_bdbTo.GetChildren().Remove(lrfsThis);
				}
				else if (lrfThis.IsModified() || p_bNew)
				{
					lrfThis.SetModified(false);

					p_bdbNew.AddChild(lrfThis); // add to new
				}
			}
			else if ((lrfThis is Card) || (lrfThis is ListItemData))
			{
				lrfsThis = FindById(p_bdbTo.GetChildren(), lrfThis.GetId());

				if (lrfsThis != null)
				{
					lrfsPartner = null;

					if (lrfsThis.IsModified() && lrfThis.IsModified())
					{
						lrfsPartner = lrfsThis;
					}
					else if (lrfsThis.IsModified())
					{
						lrfsPartner = lrfsThis;
					}
					else
					{
						lrfsPartner = lrfThis;
					}

					lrfsPartner.SetModified(false);

					p_bdbNew.AddChild(lrfsPartner);

					p_bdbTo.GetChildren().Remove(lrfsThis);
				}
				else if (lrfThis.IsModified() || p_bNew)
				{
					lrfThis.SetModified(false);

					p_bdbNew.AddChild(lrfThis);
				}
			}
		}

		// finally, port anything left over.

		foreach (DocumentNode lrfThis in p_bdbTo.GetChildren())
		{
			if (lrfThis.IsModified() || p_bNew) // port modified records, or all of them when new.
			{
				lrfThis.SetModified(false);

				p_bdbNew.AddChild(lrfThis);
			}
		}
	}

	private static Folder CreateFolder(DocumentNode p_node)
	{
		if (p_node is LoginFolder)
		{
			return new LoginFolder(p_node.GetId(), SecureContainer.GroupKind.Standard);
		}

		if (p_node is IgnoreFolderItem)
		{
			return new IgnoreFolderItem(p_node.GetId(), SecureContainer.GroupKind.Standard);
		}

		return new Folder(p_node.GetId(), SecureContainer.GroupKind.Standard);
	}

	private static DocumentNode FindById(List<DocumentNode> p_nodes, Guid p_g)
	{
		foreach (DocumentNode nodeThis in p_nodes)
		{
			if (nodeThis.GetId() == p_g)
			{
				return nodeThis;
			}
		}

		return null;
	}

	public static ResultCode MergeFiles(string p_strFrom, string p_strTo)
	{
		SecureContainer bdbFrom = new SecureContainer(SecureContainer.GroupKind.Standard);
		ResultCode eResult = bdbFrom.LoadFileWithKey(p_strFrom, null, null);

		if (eResult != ResultCode.OK)
		{
			return eResult;
		}

		SecureContainer bdbTo = new SecureContainer(SecureContainer.GroupKind.Standard);
		eResult = bdbTo.LoadFileWithKey(p_strTo, null, null);

		if (eResult != ResultCode.OK)
		{
			return eResult;
		}

		DateTime dtNow = DateTime.UtcNow;
		SecureContainer bdbNew = new SecureContainer(bdbFrom.GetHeader().GetName(), bdbFrom.GetHeader().GetHint(), bdbFrom.GetHeader().GetId(), dtNow, false, bdbFrom.GetHeader().GetKeyData(), null, bdbFrom.GetHeader().GetColor(), SecureContainer.GroupKind.Standard, null, true, 0, false);

		MergeFolders(bdbTo, bdbFrom, bdbNew, true);
		bdbNew.payloadBytes = bdbFrom.payloadBytes;

		return bdbNew.SaveToDisk();
	}

    #endregion
}
