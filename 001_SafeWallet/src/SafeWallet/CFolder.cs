using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Security.Cryptography;


namespace SafeWallet
{
    public class CFolder : CSyncObject
    {
        #region Public Data
        public enum EFolderType
        {
            ftNormal = 0,
            ftFavorites = 1,
            ftRecentleyUsed = 2
        }
        #endregion

        #region Private Variables
        private List<CSyncObject> m_ChildObjects = new List<CSyncObject>(); 
        private bool m_Expanded;
        private EFolderType m_FolderType;
        #endregion

        #region Public Getters and Setters
        public bool Expanded
        {
            get { return m_Expanded; }
            set { m_Expanded = value; }
        }

        public EFolderType FolderType
        {
            get { return m_FolderType; }
            set { m_FolderType = value; }
        }

        public List<CSyncObject> ChildObjects
        {
            get { return m_ChildObjects; }
        }
        #endregion

        #region Constructors
        public CFolder(CWallet.EWalletType lWalletType) : base(lWalletType)
        {
            InitParams();
        }

        /// <summary>
        /// When/if needed to build a CSyncObject with an already existing GUID (like when deserializing)
        /// </summary>
        public CFolder(Guid lGuid, CWallet.EWalletType lWalletType)
            : base(lGuid, lWalletType)
        {
            InitParams();
        }

        /// <summary>
        /// Utility functions for constructors
        /// </summary>
        private void InitParams()
        {
            m_Expanded = true;
            this.m_FolderType = EFolderType.ftNormal;
        }

        #endregion

        #region File Funcs
        public override CFileObject.EFileObjectType ObjectType
        {
           get 
           {
               return CFileObject.EFileObjectType.botFolder;
           }            
        }

        /// <summary>
        /// Called when the base class finds communication objects not defined in base. this is
        /// handled by the derived class.
        /// </summary>
        /// <param name="readingStream">The file stream. If the object is not handled the stream
        /// must advance as many bytes as stated in Size</param>
        /// <param name="FileObjectType">The object type</param>
        protected override EAppErrors LoadFromFileEx(Stream readingStream, byte[] walletCipherKey, CFileObject.EFileObjectType FileObjectType, int ObjSize, CWallet ownerWallet)
        {
            EAppErrors err = EAppErrors.aeNoError;
            switch (FileObjectType)
            {
                case CFileObject.EFileObjectType.botChildObjects:
                    // first read the number of file objects to deserialize
                    int childObjCount = 0;
                    err = CSWStreamInterface.ReadInt(readingStream, out childObjCount);
                    if (err != EAppErrors.aeNoError) return err;

                    // deserialize and delegate work
                    CFileObject fo = new CFileObject();
                    for (int i = 0; i < childObjCount; i++)
                    {
                        err = fo.LoadFromFile(readingStream);
                        if (err != EAppErrors.aeNoError) return err;

                        switch (fo.FileObjectType)
                        {
                            case CFileObject.EFileObjectType.botFolder:
                                CFolder childFolder = new CFolder(ownerWallet.WalletType);
                                err = childFolder.LoadFromFile(readingStream, walletCipherKey, fo.Size, ownerWallet);
                                if (err != EAppErrors.aeNoError) return err;
                                m_ChildObjects.Add(childFolder);
                                break;
                            case CFileObject.EFileObjectType.botCard:
                                CCard childCard = new CCard(ownerWallet.WalletType);
                                err = childCard.LoadFromFile(readingStream, walletCipherKey, fo.Size, ownerWallet);
                                if (err != EAppErrors.aeNoError) return err;
                                m_ChildObjects.Add(childCard);
                                if (childCard.FavoriteCard && ownerWallet.FolderFavorites != null)
                                {
                                    ownerWallet.FolderFavorites.Add(childCard);
                                }
                                break;
                            default:
                                readingStream.Position += fo.Size;
                                break;
                        }
                    }
                    ChildObjects.Sort();
                    break;
                default:
                    readingStream.Position += ObjSize;
                    break;
            }

            return err;
        }

        /// <summary>
        /// Called when the base class finds communication objects not defined in base. this is
        /// handled by the derived class.
        /// </summary>
        /// <param name="encryptedReadStream">The file stream. If the object is not handled the stream
        /// must advance as many bytes as stated in Size</param>
        /// <param name="FileObjectType">The object type</param>
        protected override EAppErrors LoadFromFileEncryptedObjectEx(Stream encryptedReadStream, CFileObject.EFileObjectType FileObjectType, int objSize)
        {
            EAppErrors err;
            switch (FileObjectType)
            {
                case CFileObject.EFileObjectType.botFoldingState:
                    err = CSWStreamInterface.ReadBool(encryptedReadStream, out m_Expanded);
                    if (err != EAppErrors.aeNoError) return err;
                    break;
                default:
                    encryptedReadStream.Position += objSize;
                    break;
            }

            return EAppErrors.aeNoError;
        }
        #endregion

        #region
        public bool Add(CSyncObject SyncObject)
        {
            m_ChildObjects.Add(SyncObject);
            return true;
        }

        /// <summary>
        /// Deviated from normal copy operation because it copies through instantiation -
        /// each child is copied through its own Copy() dispatch
        /// </summary>
        /// <param name="copyObject">copy object receiveing the new data</param>
        protected override void CopyInt(CSyncObject copyObject)
        {
            CFolder folderObject = (CFolder)copyObject;
            foreach (CSyncObject child in m_ChildObjects)
            {
                folderObject.ChildObjects.Add((CSyncObject)child.Copy());
            }
        }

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

        public String GetDefaultNewItemName(String prefix)
        {   
            Int32 IInc = 1;

            foreach (CSyncObject sobj in this.ChildObjects)
            {
                if (String.Compare(sobj.Caption, prefix + IInc.ToString()) == 0)
                    IInc++;
            }

            return prefix + IInc.ToString();
        }

        public CFolder AddFolder(String Caption, Int32 IconIndex, Guid ItemGuid)
        {
            CFolder NewFolder = (CFolder)CSyncObjectFactory.GetFileObject(CFileObject.EFileObjectType.botFolder, ItemGuid, this.WalletType);
            if (NewFolder == null)
            {
                return null;
            }

            NewFolder.Caption = Caption;
            NewFolder.IconIndex = IconIndex;
            if (!this.Add(NewFolder))
            {
                return null;
            }

            return NewFolder;
        }
        #endregion

        #region Operations overridden from base
        protected override int GetObjectsCount()
        {
            return 5;// number of unencrypted objects serialized of the parent class CFolder
        }

        /// <summary>
        /// Serializes this object to file. Called by SaveToFile() after editing and prior to saving the writingStream
        /// </summary>
        /// <param name="writingStream"></param>
        /// <returns>aeNoError for successful operations</returns>
        public override EAppErrors SaveToFileEx(Stream writingStream, byte[] walletCipherKey)
        {
            EAppErrors err = EAppErrors.aeNoError;
            CFileObject fo = new CFileObject();
            MemoryStream memoryStr = new MemoryStream();
            
            // now save up the dedicated data.
            err = CSWStreamInterface.WriteInt(memoryStr, m_ChildObjects.Count);
            if (err != EAppErrors.aeNoError) return err;

            foreach (CSyncObject child in m_ChildObjects)
            {
                err = child.SaveToFile(memoryStr, walletCipherKey);
                if (err != EAppErrors.aeNoError) return err;
            }

            CSWStreamInterface.DumpMemoryObjectToStream(writingStream, memoryStr, CFileObject.EFileObjectType.botChildObjects);
            memoryStr.Close();
            return EAppErrors.aeNoError;
        }

        protected override int GetObjectsCountEncryptedObject()
        {
            return 3;
        }

        public override EAppErrors SaveToFileEncryptedObjectEx(Stream encryptedWriteStream)
        {
            EAppErrors err;
            CFileObject fo = new CFileObject();
            
            err = fo.SaveToFile(encryptedWriteStream, 1, CFileObject.EFileObjectType.botFoldingState);
            if (err != EAppErrors.aeNoError) return err;
            err = CSWStreamInterface.WriteBool(encryptedWriteStream, m_Expanded);
            if (err != EAppErrors.aeNoError) return err;
            
            return EAppErrors.aeNoError;
        }
        #endregion
    }
}
