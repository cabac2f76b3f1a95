// Stands in for the device management part of Nokia's PC Connectivity API
// (CONADeviceManagement): lists the connected phones, here the one S60 phone of CS60PhoneFolder,
// and tells a registered callback when it is connected or disconnected.
using System;
using System.Runtime.InteropServices;
using System.Threading;
using CONADefinitions;
using CONAResult = CONADefinitions.CONADefinitions.CONAResult;
using CONAPI_DEVICE = CONADefinitions.CONADefinitions.CONAPI_DEVICE;

namespace CONADeviceManagement
{
    public class CONADeviceManagement
    {
        /// <summary>
        /// Notification flags of CONARegisterNotifyCallback: start and end device notifications.
        /// </summary>
        private const int API_REGISTER = 16;
        private const int API_UNREGISTER = 32;
        /// <summary>
        /// Status passed to the callback.
        /// </summary>
        private const int DEVICE_ADDED = 1;
        private const int DEVICE_REMOVED = 2;

        private const int DM_HANDLE = 1;

        private Timer m_NotifyTimer;
        private bool m_WasConnected;

        public int DMAPI_VERSION_32
        {
            get { return 32; }
        }

        public int DMAPI_Initialize(int iAPIVersion, int pdwParam)
        {
            CS60PhoneFolder.GetRootFolder();
            return (int)CONAResult.aeFFSSuccess;
        }

        public int DMAPI_Terminate(int pdwParam)
        {
            CS60PhoneFolder.GetRootFolder();
            return (int)CONAResult.aeFFSSuccess;
        }

        public int CONAOpenDM(ref int hDMHandle)
        {
            CS60PhoneFolder.GetRootFolder();
            hDMHandle = DM_HANDLE;
            return (int)CONAResult.aeFFSSuccess;
        }

        public int CONACloseDM(int hDMHandle)
        {
            if (hDMHandle != DM_HANDLE)
                return (int)CONAResult.aeFFSFailed;
            StopNotifications();
            return (int)CONAResult.aeFFSSuccess;
        }

        /// <summary>
        /// While registered, the phone's folder is checked every second, and the callback is called
        /// when it appears or goes.
        /// </summary>
        public int CONARegisterNotifyCallback(int hDMHandle, int iState, CONADefinitions.CONADefinitions.DeviceNotifyCallbackDelegate pfnNotify)
        {
            if (hDMHandle != DM_HANDLE)
                return (int)CONAResult.aeFFSFailed;
            if (iState == API_UNREGISTER)
            {
                StopNotifications();
                return (int)CONAResult.aeFFSSuccess;
            }
            if (iState != API_REGISTER || pfnNotify == null)
                return (int)CONAResult.aeFFSFailed;

            StopNotifications();
            m_WasConnected = CS60PhoneFolder.IsConnected();
            m_NotifyTimer = new Timer(delegate
            {
                bool connected = CS60PhoneFolder.IsConnected();
                if (connected != m_WasConnected)
                {
                    m_WasConnected = connected;
                    pfnNotify(connected ? DEVICE_ADDED : DEVICE_REMOVED, CS60PhoneFolder.SERIAL_NUMBER);
                }
            }, null, 1000, 1000);
            return (int)CONAResult.aeFFSSuccess;
        }

        public int CONAGetDeviceCount(int hDMHandle, ref int iCount)
        {
            if (hDMHandle != DM_HANDLE)
                return (int)CONAResult.aeFFSFailed;
            iCount = CS60PhoneFolder.IsConnected() ? 1 : 0;
            return (int)CONAResult.aeFFSSuccess;
        }

        /// <summary>
        /// Fills the caller's buffer with up to iCount device structures and sets iCount to the
        /// number written. Their strings are freed with CONAFreeDeviceStructure.
        /// </summary>
        public int CONAGetDevices(int hDMHandle, ref int iCount, IntPtr pDevices)
        {
            if (hDMHandle != DM_HANDLE || pDevices == IntPtr.Zero)
                return (int)CONAResult.aeFFSFailed;
            if (iCount < 1 || !CS60PhoneFolder.IsConnected())
            {
                iCount = 0;
                return (int)CONAResult.aeFFSSuccess;
            }
            CONAPI_DEVICE device = new CONAPI_DEVICE();
            device.pstrSerialNumber = CS60PhoneFolder.SERIAL_NUMBER;
            device.pstrFriendlyName = CS60PhoneFolder.FRIENDLY_NAME;
            device.pstrManufacturer = CS60PhoneFolder.MANUFACTURER;
            Marshal.StructureToPtr(device, pDevices, false);
            iCount = 1;
            return (int)CONAResult.aeFFSSuccess;
        }

        public int CONAFreeDeviceStructure(int iCount, IntPtr pDevices)
        {
            if (pDevices == IntPtr.Zero)
                return (int)CONAResult.aeFFSFailed;
            for (int i = 0; i < iCount; i++)
                Marshal.DestroyStructure(new IntPtr(pDevices.ToInt64() + i * Marshal.SizeOf(typeof(CONAPI_DEVICE))), typeof(CONAPI_DEVICE));
            return (int)CONAResult.aeFFSSuccess;
        }

        private void StopNotifications()
        {
            if (m_NotifyTimer != null)
            {
                m_NotifyTimer.Dispose();
                m_NotifyTimer = null;
            }
        }
    }
}
