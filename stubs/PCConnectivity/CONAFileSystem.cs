// Stands in for the file system part of Nokia's PC Connectivity API (CONAFileSystem): opens the
// S60 phone of CS60PhoneFolder, lists the files of its folders, and reads, writes, renames and
// deletes its files, which are the files under the phone's folder on this machine.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using CONADefinitions;
using CONAResult = CONADefinitions.CONADefinitions.CONAResult;
using CONAPI_FILE_INFO = CONADefinitions.CONADefinitions.CONAPI_FILE_INFO;

namespace CONAFileSystem
{
    public class CONAFileSystem
    {
        private int m_NextHandle = 1;
        private HashSet<int> m_OpenFileSystems = new HashSet<int>();
        /// <summary>
        /// The files still to give for each search handle.
        /// </summary>
        private Dictionary<int, Queue<string>> m_Searches = new Dictionary<int, Queue<string>>();

        /// <summary>
        /// Opens the file system of the phone with this serial number.
        /// </summary>
        public int CONAOpenFS(string pstrSerialNumber, ref int piMedia, ref int phFSHandle, ref int piDeviceID)
        {
            if (pstrSerialNumber != CS60PhoneFolder.SERIAL_NUMBER || !CS60PhoneFolder.IsConnected())
                return (int)CONAResult.aeFFSFailed;
            phFSHandle = m_NextHandle++;
            m_OpenFileSystems.Add(phFSHandle);
            return (int)CONAResult.aeFFSSuccess;
        }

        public int CONACloseFS(int hFSHandle)
        {
            return m_OpenFileSystems.Remove(hFSHandle) ? (int)CONAResult.aeFFSSuccess : (int)CONAResult.aeFFSFailed;
        }

        /// <summary>
        /// Starts listing the files of a phone folder; aeFFSFileNotFound when the folder does not
        /// exist.
        /// </summary>
        public int CONAFindBegin(int hFSHandle, int iFindOptions, ref int phFindHandle, string pstrTargetPath)
        {
            if (!m_OpenFileSystems.Contains(hFSHandle))
                return (int)CONAResult.aeFFSFailed;
            string folder = CS60PhoneFolder.GetLocalPath(pstrTargetPath, "");
            if (!Directory.Exists(folder))
                return (int)CONAResult.aeFFSFileNotFound;
            phFindHandle = m_NextHandle++;
            m_Searches.Add(phFindHandle, new Queue<string>(Directory.GetFiles(folder)));
            return (int)CONAResult.aeFFSSuccess;
        }

        /// <summary>
        /// Writes the next file's name and size to the structure at pFileInfo; its name is freed
        /// with CONAFreeFileInfoStructure. aeFFSNoMoreFiles after the last file.
        /// </summary>
        public int CONAFindNextFile(int hFindHandle, IntPtr pFileInfo)
        {
            Queue<string> files;
            if (!m_Searches.TryGetValue(hFindHandle, out files) || pFileInfo == IntPtr.Zero)
                return (int)CONAResult.aeFFSFailed;
            if (files.Count == 0)
                return (int)CONAResult.aeFFSNoMoreFiles;
            FileInfo file = new FileInfo(files.Dequeue());
            CONAPI_FILE_INFO info = new CONAPI_FILE_INFO();
            info.pstrName = file.Name;
            info.iFileSize = (int)file.Length;
            Marshal.StructureToPtr(info, pFileInfo, false);
            return (int)CONAResult.aeFFSSuccess;
        }

        public int CONAFindEnd(int hFindHandle)
        {
            return m_Searches.Remove(hFindHandle) ? (int)CONAResult.aeFFSSuccess : (int)CONAResult.aeFFSFailed;
        }

        public int CONAFreeFileInfoStructure(IntPtr pFileInfo)
        {
            if (pFileInfo == IntPtr.Zero)
                return (int)CONAResult.aeFFSFailed;
            Marshal.DestroyStructure(pFileInfo, typeof(CONAPI_FILE_INFO));
            return (int)CONAResult.aeFFSSuccess;
        }

        /// <summary>
        /// Reads the file named in the structure at pFileInfo, from the phone folder
        /// pstrSourcePath, into the iSize bytes of the caller's buffer.
        /// </summary>
        public int CONAReadFile(int hFSHandle, IntPtr pFileInfo, ref IntPtr ppFileData, int iSize, string pstrSourcePath)
        {
            if (!m_OpenFileSystems.Contains(hFSHandle) || pFileInfo == IntPtr.Zero || ppFileData == IntPtr.Zero)
                return (int)CONAResult.aeFFSFailed;
            CONAPI_FILE_INFO info = (CONAPI_FILE_INFO)Marshal.PtrToStructure(pFileInfo, typeof(CONAPI_FILE_INFO));
            string path = CS60PhoneFolder.GetLocalPath(pstrSourcePath, info.pstrName);
            if (!File.Exists(path))
                return (int)CONAResult.aeFFSFileDoesNotExists;
            byte[] data = File.ReadAllBytes(path);
            if (data.Length > iSize)
                return (int)CONAResult.aeFFSFailed;
            Marshal.Copy(data, 0, ppFileData, data.Length);
            return (int)CONAResult.aeFFSSuccess;
        }

        /// <summary>
        /// Writes iFileSize bytes from pFileData to the file named in the structure at pFileInfo,
        /// in the phone folder pstrTargetPath. An existing file is replaced.
        /// </summary>
        public int CONAWriteFile(int hFSHandle, IntPtr pFileInfo, IntPtr pFileData, string pstrTargetPath)
        {
            if (!m_OpenFileSystems.Contains(hFSHandle) || pFileInfo == IntPtr.Zero || pFileData == IntPtr.Zero)
                return (int)CONAResult.aeFFSFailed;
            CONAPI_FILE_INFO info = (CONAPI_FILE_INFO)Marshal.PtrToStructure(pFileInfo, typeof(CONAPI_FILE_INFO));
            string path = CS60PhoneFolder.GetLocalPath(pstrTargetPath, info.pstrName);
            if (!Directory.Exists(Path.GetDirectoryName(path)))
                return (int)CONAResult.aeFFSFileNotFound;
            byte[] data = new byte[info.iFileSize];
            Marshal.Copy(pFileData, data, 0, data.Length);
            File.WriteAllBytes(path, data);
            return (int)CONAResult.aeFFSSuccess;
        }

        public int CONADeleteFile(int hFSHandle, string pstrFileName, string pstrTargetPath)
        {
            if (!m_OpenFileSystems.Contains(hFSHandle))
                return (int)CONAResult.aeFFSFailed;
            string path = CS60PhoneFolder.GetLocalPath(pstrTargetPath, pstrFileName);
            if (!File.Exists(path))
                return (int)CONAResult.aeFFSFileDoesNotExists;
            File.Delete(path);
            return (int)CONAResult.aeFFSSuccess;
        }

        /// <summary>
        /// Renames a file of the phone folder pstrTargetPath; an existing file of the new name is
        /// an error.
        /// </summary>
        public int CONARenameFile(int hFSHandle, string pstrFileName, string pstrNewFileName, string pstrTargetPath)
        {
            if (!m_OpenFileSystems.Contains(hFSHandle))
                return (int)CONAResult.aeFFSFailed;
            string path = CS60PhoneFolder.GetLocalPath(pstrTargetPath, pstrFileName);
            if (!File.Exists(path))
                return (int)CONAResult.aeFFSFileDoesNotExists;
            string newPath = CS60PhoneFolder.GetLocalPath(pstrTargetPath, pstrNewFileName);
            if (File.Exists(newPath))
                return (int)CONAResult.aeFFSFailed;
            File.Move(path, newPath);
            return (int)CONAResult.aeFFSSuccess;
        }
    }
}
