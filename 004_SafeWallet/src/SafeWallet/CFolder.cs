/*
 * Models a wallet folder that holds a list of child folders and cards and writes them to and reads
 * them from the record stream defined by CSyncObject. To save, it writes the child count and each
 * child's full serialized form into memory, then emits that buffer as one child-list record. To
 * load, it reverses this: it builds a CFolder or CCard for each child record, skips unknown ones
 * by size, and sorts the result. Cards met while loading are also fed to the owning wallet's
 * favorites and recently-used folders. The folding state travels inside the encrypted block next
 * to caption and icon index.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace SafeWallet
{
    public class CFolder : CSyncObject
    {
        /// <summary>
        /// ftFavorites and ftRecentleyUsed get special placement in CompareTo; ftDefault and
        /// eftRegular are aliases of ftNormal (value 0).
        /// </summary>
        public enum EFolderType
        {
            ftNormal = 0,
            ftFavorites = 1,
            ftRecentleyUsed = 2,
            ftDefault = ftNormal,
            eftRegular = ftNormal,
        };

        /// <summary>
        /// Loading sorts this list through CSyncObject.CompareTo, while Add and AddFolder only
        /// append.
        /// </summary>
        private List<CSyncObject> m_ChildObjects = new List<CSyncObject>();
        public List<CSyncObject> ChildObjects
        {
            get { return m_ChildObjects; }
        }

        private bool m_Expanded;
        public bool Expanded
        {
            get { return m_Expanded; }
            set { m_Expanded = value; }
        }

        private EFolderType m_FolderType;
        public EFolderType FolderType
        {
            get { return m_FolderType; }
            set { m_FolderType = value; }
        }

        public CFolder(CWallet.EWalletType lWalletType)
            : base(lWalletType)
        {
            InitParams();
        }

        public CFolder(Guid lGuid, CWallet.EWalletType lWalletType)
            : base(lGuid, lWalletType)
        {
            InitParams();
        }

        /// <summary>
        /// Runs after the base constructor: new folders start expanded and of normal type; loading
        /// may later overwrite m_Expanded from the folding-state record.
        /// </summary>
        private void InitParams()
        {
            m_Expanded = true;
            m_FolderType = EFolderType.ftNormal;
        }

        public override CFileObject.EFileObjectType ObjectType
        {
            get { return CFileObject.EFileObjectType.botFolder; }
        }

        /// <summary>
        /// Called by CSyncObject.LoadFromFile for record types the base does not handle. Only the
        /// child-list record is parsed; any other record is skipped by advancing Position by its
        /// size, which needs a seekable stream.
        /// </summary>
        protected override EAppErrors LoadFromFileEx(Stream readingStream, byte[] walletCipherKey, CFileObject.EFileObjectType FileObjectType, int ObjSize, CWallet ownerWallet)
        {
            EAppErrors result = EAppErrors.aeNoError;
            switch (FileObjectType)
            {
                case CFileObject.EFileObjectType.botChildObjects:
                    {
                        //here we have array of child items...I should read all of them to child objects vector
                        int ChildObjectsCount = 0;
                        // The child list starts with a count, matching the WriteInt in
                        // SaveToFileEx, followed by that many header-plus-object entries.
                        result = CSWStreamInterface.ReadInt(readingStream, out ChildObjectsCount);
                        if (result != EAppErrors.aeNoError) return result;

                        for (int i = 0; i < ChildObjectsCount; ++i)
                        {
                            // The header supplies the child's type and byte size; the size is what
                            // lets an unknown child be skipped.
                            CFileObject childObject = new CFileObject();

                            result = childObject.LoadFromFile(readingStream);
                            if (result != EAppErrors.aeNoError) return result;

                            switch (childObject.FileObjectType)
                            {
                                case CFileObject.EFileObjectType.botFolder:
                                    CFolder loadFolder = new CFolder(ownerWallet.WalletType);
                                    // Recursive: the child folder reads its own counted records,
                                    // including any nested child list, from the same stream.
                                    result = loadFolder.LoadFromFile(readingStream, walletCipherKey, childObject.Size, ownerWallet);
                                    if (result != EAppErrors.aeNoError) return result;
                                    m_ChildObjects.Add(loadFolder);
                                    break;

                                case CFileObject.EFileObjectType.botCard:
                                    CCard loadCard = new CCard(ownerWallet.WalletType);
                                    result = loadCard.LoadFromFile(readingStream, walletCipherKey, childObject.Size, ownerWallet);
                                    if (result != EAppErrors.aeNoError) return result;
                                    m_ChildObjects.Add(loadCard);
                                    // Favorite cards are also added to the wallet's favorites
                                    // folder when it exists, so the same card object then sits in
                                    // two lists.
                                    if (loadCard.FavoriteCard)
                                    {
                                        if (ownerWallet.FolderFavorites != null) ownerWallet.FolderFavorites.Add(loadCard);
                                    }
                                    // Every loaded card is offered to the wallet's recently-used
                                    // folder, whether or not it is a favorite.
                                    ownerWallet.UpdateRecentlyUsedFolder(loadCard);
                                    break;

                                default:
                                    readingStream.Position += childObject.Size;
                                    break;
                            }
                        }

                        // Sorting after the loop puts folders ahead of cards and orders by
                        // caption, whatever the order in the file.
                        ChildObjects.Sort();
                    }
                    break;

                default:
                    readingStream.Position += ObjSize;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Handles derived records inside the decrypted block: the folding-state record restores
        /// m_Expanded.
        /// </summary>
        protected override EAppErrors LoadFromFileEncryptedObjectEx(Stream encryptedReadStream, CFileObject.EFileObjectType FileObjectType, int objSize)
        {
            EAppErrors result;

            switch (FileObjectType)
            {
                case CFileObject.EFileObjectType.botFoldingState:
                    result = CSWStreamInterface.ReadBool(encryptedReadStream, out m_Expanded);
                    if (result != EAppErrors.aeNoError) return result;
                    break;
                default:
                    encryptedReadStream.Position += objSize;
                    break;
            }

            return EAppErrors.aeNoError;
        }

        public bool Add(CSyncObject SyncObject)
        {
            m_ChildObjects.Add(SyncObject);
            return true;
        }

        /// <summary>
        /// Deep copy: each child is duplicated through its parameterless Copy, so the subtree gets
        /// fresh GUIDs and each child keeps its own wallet type.
        /// </summary>
        protected override void CopyInt(CSyncObject copyObject)
        {
            CFolder tFolder = (CFolder)copyObject;

            foreach (CSyncObject ChildObject in m_ChildObjects)
            {
                tFolder.ChildObjects.Add(ChildObject.Copy());
            }
        }
        /// <summary>
        /// The public overloads limit deletion to cards and folders; the private version removes
        /// the first matching entry and does nothing for an object that is not a child.
        /// </summary>
        public void DeleteChild(CCard card)
        {
            DeleteChild((CSyncObject)card);
        }
        public void DeleteChild(CFolder folder)
        {
            DeleteChild((CSyncObject)folder);
        }
        private void DeleteChild(CSyncObject ChildObject)
        {
            if (m_ChildObjects.Contains(ChildObject))
            {
                m_ChildObjects.Remove(ChildObject);
            }
        }

        /// <summary>
        /// Makes a single pass that bumps the counter whenever a child's caption equals the current
        /// candidate, so the result depends on list order: with children "New1", "New2" in that
        /// order and prefix "New", the candidate moves 1, 2, 3 and "New3" is returned; an empty
        /// folder yields "New1".
        /// </summary>
        public string GetDefaultNewItemName(string prefix)
        {
            int counter = 1;

            foreach (CSyncObject childItem in ChildObjects)
            {
                if (String.Compare(childItem.Caption, prefix + counter.ToString()) == 0)
                {
                    counter++;
                }
            }

            return prefix + counter.ToString();
        }

        /// <summary>
        /// Creates the folder through the factory with the caller's GUID and this folder's wallet
        /// type, then appends it without sorting; returns null if the factory yields nothing.
        /// </summary>
        public CFolder AddFolder(string Caption, int IconIndex, Guid ItemGuid)
        {
            CFolder newFolder = (CFolder)CSyncObjectFactory.GetFileObject(CFileObject.EFileObjectType.botFolder, ItemGuid, WalletType);

            if (newFolder == null)
                return null;

            newFolder.Caption = Caption;
            newFolder.IconIndex = IconIndex;

            if (!Add(newFolder))
                return null;

            return newFolder;
        }


        /// <summary>
        /// Must equal the total number of records written, since the loader reads exactly this
        /// many: four from CSyncObject.SaveToFile plus the child list from SaveToFileEx.
        /// </summary>
        protected override int GetObjectsCount()
        {
            return 5; //Guid + Modification Date + ModifiedSinceLastSync + Encrypted Block Size + Child Object List
        }

        /// <summary>
        /// Children go into a memory buffer first so the whole list is emitted as one
        /// botChildObjects record, which a reader can skip by its size.
        /// </summary>
        public override EAppErrors SaveToFileEx(Stream writingStream, byte[] walletCipherKey)
        {
            //we should save child objects!...but they should be written to memory first
            EAppErrors result;
            MemoryStream objectSaveStream = new MemoryStream();

            result = CSWStreamInterface.WriteInt(objectSaveStream, m_ChildObjects.Count);
            if (result != EAppErrors.aeNoError) return result;

            foreach (CSyncObject ChildObject in m_ChildObjects)
            {
                // Each child writes its full form, including its own encrypted block under the
                // same wallet key.
                result = ChildObject.SaveToFile(objectSaveStream, walletCipherKey);
                if (result != EAppErrors.aeNoError) return result;
            }

            CSWStreamInterface.DumpMemoryObjectToStream(writingStream, objectSaveStream, CFileObject.EFileObjectType.botChildObjects);

            objectSaveStream.Close();

            return EAppErrors.aeNoError;
        }
        /// <summary>
        /// Must match the records written inside the encrypted block: caption and icon index from
        /// the base, plus the folding state below.
        /// </summary>
        protected override int GetObjectsCountEncryptedObject()
        {
            return 3; //Caption, Icon Index, Folding State
        }
        public override EAppErrors SaveToFileEncryptedObjectEx(Stream encryptedWriteStream)
        {
            CFileObject savingObject = new CFileObject();
            EAppErrors result = savingObject.SaveToFile(encryptedWriteStream, 1, CFileObject.EFileObjectType.botFoldingState);
            if (result != EAppErrors.aeNoError) return result;

            result = CSWStreamInterface.WriteBool(encryptedWriteStream, m_Expanded);
            if (result != EAppErrors.aeNoError) return result;

            return EAppErrors.aeNoError;
        }
    }
}
