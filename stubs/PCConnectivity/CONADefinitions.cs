// Stands in for the definitions of Nokia's PC Connectivity API (CONADefinitions): result codes,
// the device and file structures that the calls fill in unmanaged memory, and the device
// notification callback.
using System;
using System.Runtime.InteropServices;

namespace CONADefinitions
{
    public class CONADefinitions
    {
        public enum CONAResult
        {
            aeFFSSuccess = 0,
            aeFFSFailed,
            /// <summary>
            /// The folder to search does not exist.
            /// </summary>
            aeFFSFileNotFound,
            /// <summary>
            /// A search has given all its files.
            /// </summary>
            aeFFSNoMoreFiles,
            /// <summary>
            /// The file to delete or rename does not exist.
            /// </summary>
            aeFFSFileDoesNotExists
        }

        /// <summary>
        /// Called when a phone is connected or disconnected, possibly on another thread.
        /// </summary>
        public delegate int DeviceNotifyCallbackDelegate(int iStatus, [MarshalAs(UnmanagedType.LPWStr)] string pstrSerialNumber);

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct CONAPI_DEVICE
        {
            [MarshalAs(UnmanagedType.LPWStr)] public string pstrSerialNumber;
            [MarshalAs(UnmanagedType.LPWStr)] public string pstrFriendlyName;
            [MarshalAs(UnmanagedType.LPWStr)] public string pstrManufacturer;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct CONAPI_FILE_INFO
        {
            [MarshalAs(UnmanagedType.LPWStr)] public string pstrName;
            public int iFileSize;
        }
    }
}
