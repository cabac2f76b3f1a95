/*
 * Wizard page for choosing a connected S60 phone and syncing with it. Init starts the
 * device-management API, registers a native notification callback and fills the combo box. The
 * callback only raises a static flag; a 500 ms Windows Forms timer picks the flag up on the UI
 * thread and rebuilds the list. Synchronize passes the chosen device's serial number to a new
 * CSyncManagerSeries60Interface, then closes the page whatever the outcome. The Disposed handler
 * unregisters the callback, closes the device manager and terminates the API.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using DorviFen;
using CONADefinitions;
using CONADeviceManagement;

using SafeWallet;
using SafeWallet.SyncManager;

namespace ZentaRix
{
    class platformS60SyncPage : platformSyncPage
    {
        private Button cButtonBack, cButtonCancel, cButtonSync;
        private Label cLabelChooseDevice;
        private ComboBox cComboBoxDevicesList;
        private System.Windows.Forms.Timer timerDeviceListUpdate;

        private CONADeviceManagement.CONADeviceManagement pCONADeviceManagement = new CONADeviceManagement.CONADeviceManagement();

        /// <summary>
        /// Mode values for CONARegisterNotifyCallback: the first is passed when registering in
        /// InitializePCSuiteConnectivity, the second when unregistering on dispose.
        /// </summary>
        private const int dmDEFAULT_NOTIFICATIONS = 16;
        private const int dmEND_NOTIFICATIONS = 32;

        private int m_hDMHandle = 0;
        /// <summary>
        /// Public and static because the static callback sets it, which means every instance of the
        /// page shares it.
        /// </summary>
        public static bool m_UpdateDevicesList = false;

        /// <summary>
        /// Kept in a static field so the delegate stays reachable while native code holds it; a
        /// collected delegate would leave the registration calling into freed code.
        /// </summary>
        static private CONADefinitions.CONADefinitions.DeviceNotifyCallbackDelegate pDeviceNotifyCallback;

        public platformS60SyncPage(int lWidth, int lHeight)
            : base("Sync your S60 Smartphone with SafeWallet for PC", "logo_s60.png", lWidth, lHeight)
        {
            SuspendLayout();

            cLabelChooseDevice = new Label();
            cLabelChooseDevice.AutoSize = true;
            cLabelChooseDevice.Location = new Point(75, 272);
            cLabelChooseDevice.Name = "cLabelChooseDevice";
            cLabelChooseDevice.Size = new Size(100, 20);
            cLabelChooseDevice.TabIndex = 2;
            cLabelChooseDevice.Text = "Choose device:";
            cLabelChooseDevice.TextAlign = ContentAlignment.MiddleLeft;
            cLabelChooseDevice.Font = new Font("Tahoma", 9.5f, FontStyle.Regular, GraphicsUnit.Point, 177);
            cLabelChooseDevice.ForeColor = RGB_CONTENT;
            Controls.Add(cLabelChooseDevice);

            cComboBoxDevicesList = new ComboBox();
            cComboBoxDevicesList.SelectedIndex = -1;
            cComboBoxDevicesList.Size = new Size(320, 20);
            cComboBoxDevicesList.Location = new Point(174, 270);

            Controls.Add(cComboBoxDevicesList);

            this.timerDeviceListUpdate = new Timer();
            this.timerDeviceListUpdate.Interval = 500;
            this.timerDeviceListUpdate.Tick += new EventHandler(timerDeviceListUpdate_Tick);

            cButtonBack = new Button();
            cButtonCancel = new Button();
            cButtonSync = new Button();


            // Buttons are placed from Width and Height: Back at x 30, Cancel and Sync with left
            // edges at Width-220 and Width-120, all 42 px above the bottom.
            cButtonBack.Location = new Point(30, Height - 42);
            cButtonBack.Name = "cButtonBack";
            cButtonBack.Size = new Size(90, 25);
            cButtonBack.TabIndex = 1;
            cButtonBack.Text = "Back";
            cButtonBack.UseVisualStyleBackColor = true;
            cButtonBack.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 177);
            cButtonBack.Click += new EventHandler(cButtonBack_Click);
            Controls.Add(cButtonBack);

            cButtonCancel.Location = new Point(Width - 220, Height - 42);
            cButtonCancel.Name = "cButtonCancel";
            cButtonCancel.Size = new Size(90, 25);
            cButtonCancel.TabIndex = 1;
            cButtonCancel.Text = "Cancel Sync";
            cButtonCancel.UseVisualStyleBackColor = true;
            cButtonCancel.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 177);
            cButtonCancel.Click += new EventHandler(cButtonCancel_Click);
            Controls.Add(cButtonCancel);

            cButtonSync.Location = new Point(Width - 120, Height - 42);
            cButtonSync.Name = "cButtonSync";
            cButtonSync.Size = new Size(90, 25);
            cButtonSync.TabIndex = 1;
            cButtonSync.Text = "Synchronize";
            cButtonSync.UseVisualStyleBackColor = true;
            cButtonSync.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 177);
            cButtonSync.Click += new EventHandler(cButtonSync_Click);
            Controls.Add(cButtonSync);
            
            this.Paint += new PaintEventHandler(platformS60SyncPage_Paint);
            this.Disposed += new EventHandler(platformS60SyncPage_Disposed);

            ResumeLayout(false);
        }

        /// <summary>
        /// If connectivity cannot start, the page closes at once. Otherwise the list is filled
        /// before the timer starts. The flag is cleared because that fresh list already covers any
        /// notification that arrived during setup.
        /// </summary>
        public override void Init()
        {
            bool res = InitializePCSuiteConnectivity();
            if (!res)
            {
                DoForceClose();
            }
            else if (res)
            {        
                RebuildPhonesListView();
                m_UpdateDevicesList = false;
                this.timerDeviceListUpdate.Enabled = true;
            }
        }
        /// <summary>
        /// Runs three steps in order: initialize the API, open a device-manager handle into
        /// m_hDMHandle, then register the callback on that handle. Each failure shows its own error
        /// and returns false. A handle that was already opened stays in m_hDMHandle for the
        /// Disposed handler.
        /// </summary>
        private bool InitializePCSuiteConnectivity()
        {
            int iStatus;
            try
            {
                iStatus = 0;
                iStatus = pCONADeviceManagement.DMAPI_Initialize(pCONADeviceManagement.DMAPI_VERSION_32, 0);
                if (iStatus != 0)
                {
                    ErrorMsg.Show(EAppErrors.aeFailedToInitializePCSConnectivityErrorDefault);
                    return false;
                }

                iStatus = pCONADeviceManagement.CONAOpenDM(ref m_hDMHandle);
                if (iStatus != 0)
                {
                    ErrorMsg.Show(EAppErrors.aeFailedToOpenDeviceManagerErrorDefault);
                    return false;
                }

                pDeviceNotifyCallback = new CONADefinitions.CONADefinitions.DeviceNotifyCallbackDelegate(DeviceNotifyCallback);
                iStatus = pCONADeviceManagement.CONARegisterNotifyCallback(m_hDMHandle, dmDEFAULT_NOTIFICATIONS, pDeviceNotifyCallback);
                if (iStatus != 0)
                {
                    ErrorMsg.Show(EAppErrors.aeFailedToRegisterNotificationCallbackErrorDefault);
                    return false;
                }
            }
            catch
            {
                // Any exception from these calls is treated as PC Suite being unavailable and
                // shows a dedicated dialog instead of an error code.
                FormPCSuiteMissingMessage pcSuiteMissingForm = new FormPCSuiteMissingMessage();
                pcSuiteMissingForm.ShowDialog();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Runs when the device manager reports a change. The status and serial number are ignored;
        /// only the flag is set, and the list work is left to the timer tick. Returns the success
        /// code, or 0 if the try block throws.
        /// </summary>
        public static int DeviceNotifyCallback(int iStatus, [MarshalAs(UnmanagedType.LPWStr)] string pstrSerialNumber)
        {
            int ret = 0;
            try
            {
                m_UpdateDevicesList = true;
                ret = (int)CONADefinitions.CONADefinitions.CONAResult.aeFFSSuccess;
            }
            catch
            {
                m_UpdateDevicesList = true;
            }
            return ret;
        }

        /// <summary>
        /// The flag is cleared before rebuilding, so a notification that arrives during the rebuild
        /// sets it again and causes one more rebuild on a later tick. The timer is stopped in the
        /// meantime so Tick cannot start a second rebuild on top of this one.
        /// </summary>
        private void timerDeviceListUpdate_Tick(object sender, EventArgs e)
        {
            if (m_UpdateDevicesList)
            {
                m_UpdateDevicesList = false;
                this.timerDeviceListUpdate.Enabled = false;
                this.RebuildPhonesListView();              
                this.timerDeviceListUpdate.Enabled = true;
            }
        }

        /// <summary>
        /// Refills the combo box from the device manager and keeps the previous selection by
        /// position where it can. Returns false after showing an error when an API call fails or
        /// anything throws.
        /// </summary>
        private bool RebuildPhonesListView()
        {
            try
            {
                int iStatus = 0;
                int previousIndex = cComboBoxDevicesList.SelectedIndex;
                // Clearing the items also resets the selection to -1, which is why the index is
                // saved first.
                cComboBoxDevicesList.Items.Clear();
                int iCount = 0;
                // The count sizes the unmanaged array; with zero devices the query is skipped and
                // the list stays empty.
                iStatus = pCONADeviceManagement.CONAGetDeviceCount(m_hDMHandle, ref iCount);
                if (iStatus != 0)
                {
                    ErrorMsg.Show(EAppErrors.aeFailedToGetDeviceCountFromDeviceManagerErrorDefault);
                    return false;
                }

                if (iCount > 0)
                {
                    CONADefinitions.CONADefinitions.CONAPI_DEVICE[] ConnectedDevices = new CONADefinitions.CONADefinitions.CONAPI_DEVICE[iCount];
                    IntPtr ConnectedDevicesPtr = IntPtr.Zero;
                    // Allocates one contiguous block of iCount structures for CONAGetDevices to
                    // fill; iCount is passed by reference, so the call may update it.
                    ConnectedDevicesPtr = Marshal.AllocHGlobal(iCount * Marshal.SizeOf(typeof(CONADefinitions.CONADefinitions.CONAPI_DEVICE)));
                    iStatus = pCONADeviceManagement.CONAGetDevices(m_hDMHandle, ref iCount, ConnectedDevicesPtr);
                    if (iStatus != 0)
                    {
                        ErrorMsg.Show(EAppErrors.aeFailedToGetConnectedDevicesFromDeviceManagerErrorDefault);
                        return false;
                    }
                    for (int i = 0; i < iCount; i++)
                    {
                        // Element i starts i struct sizes past the base address; with a 40-byte
                        // struct, device 2 is read at base + 80. ToInt64 keeps the arithmetic
                        // right in both 32- and 64-bit processes.
                        long deviceAddress = ConnectedDevicesPtr.ToInt64() + i * Marshal.SizeOf(typeof(CONADefinitions.CONADefinitions.CONAPI_DEVICE));
                        IntPtr ptr = new IntPtr(deviceAddress);
                        ConnectedDevices[i] = (CONADefinitions.CONADefinitions.CONAPI_DEVICE)Marshal.PtrToStructure(ptr, typeof(CONADefinitions.CONADefinitions.CONAPI_DEVICE));
                        S60ComboBoxItem item = new S60ComboBoxItem(ConnectedDevices[i].pstrFriendlyName, ConnectedDevices[i].pstrSerialNumber, ConnectedDevices[i].pstrManufacturer);
                        cComboBoxDevicesList.Items.Add(item);
                    }
                    // The API frees what it allocated inside the structures; the block itself came
                    // from AllocHGlobal and is released separately afterwards.
                    iStatus = pCONADeviceManagement.CONAFreeDeviceStructure(iCount, ConnectedDevicesPtr);
                    if (iStatus != 0)
                    {
                        ErrorMsg.Show(EAppErrors.aeFailedToReleaseTheConnectedDevicesArrayErrorDefault);
                        return false;
                    }
                    Marshal.FreeHGlobal(ConnectedDevicesPtr);
                }
                // If nothing was selected before, the first device is chosen when there is one.
                // Otherwise the old index is restored only while it is still in range. For
                // example, an old index of 2 with two devices now listed leaves nothing selected.
                if (previousIndex == -1)
                {
                    if (cComboBoxDevicesList.Items.Count > 0)
                        cComboBoxDevicesList.SelectedIndex = 0;
                }
                else if (previousIndex < cComboBoxDevicesList.Items.Count)
                    cComboBoxDevicesList.SelectedIndex = previousIndex;
            }
            catch (Exception)
            {
                ErrorMsg.Show(EAppErrors.aeFailedToRebuildPhoneListViewErrorDefault);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Needs a selection. The page closes after Sync returns, whether or not the sync
        /// succeeded.
        /// </summary>
        private void cButtonSync_Click(object sender, EventArgs args)
        {
            if (cComboBoxDevicesList.SelectedIndex != -1)
            {
                S60ComboBoxItem item = (S60ComboBoxItem)cComboBoxDevicesList.Items[cComboBoxDevicesList.SelectedIndex];
                CSyncManagerSeries60Interface syncManager = new CSyncManagerSeries60Interface(item.SerialNumber);
                bool syncSucceeded = syncManager.Sync();
                // The success message appears only while the setting is 1. If the helper returns
                // false, the setting is set to 0 and saved, so later syncs skip the message.
                if (syncSucceeded && CSCSettings.Get.DisplaySuccessfulSyncMsg == 1)
                {
                    if(!CSyncManagerHelperFunctions.DisplaySuccessfulSync() )
                    {
                        CSCSettings.Get.DisplaySuccessfulSyncMsg = 0;
                        CSCSettings.Save();                        
                    }
                }

                DoForceClose();
            }
            else
            {
               // Shown whenever no device is selected, including when the list is empty; the page
               // stays open so a device can be picked.
               LORRETRAMessageBox.Show("Selection Missing", "Device Selection Missing", "No S60 device is selected in the selection box above. Please select a device and then click the synchronization button once again.\nIf no S60 devices are listed in the selection box you should verify your phone is currently connected with your PC using Nokia PC Suite.\n\nSafeWallet synchronization won\u2019t work without Nokia PC Suite.\n\nNokia PC Suite can be downloaded for free from Nokia web-site.");
            }
        }

        private void cButtonCancel_Click(object sender, EventArgs args)
        {
            DoForceClose();
        }

        private void cButtonBack_Click(object sender, EventArgs args)
        {
            DoForceBack();
        }

        /// <summary>
        /// Draws three numbered instructions below the title painted by the base class, which
        /// returns the next free y. The text lines start 24 px below that point at x 76. The digits
        /// sit in the 76 px left column starting 18 px below it. Both step down by 42 px, so each
        /// digit lines up with its line.
        /// </summary>
        private void platformS60SyncPage_Paint(object sender, PaintEventArgs e)
        {
            int nextY = platformSyncPage_paintTitle(e);
            
            Font fnt = new Font("Tahoma", 9.5f, FontStyle.Regular, GraphicsUnit.Point, 0);
            Brush brush = new SolidBrush(RGB_CONTENT);

            StringFormat fmt = new StringFormat();
            fmt.Alignment = StringAlignment.Near;
            fmt.FormatFlags = StringFormatFlags.NoWrap;
            fmt.LineAlignment = StringAlignment.Near;

            RectangleF rctText = new RectangleF(76, nextY + 24, Width - 86, 18);

            e.Graphics.DrawString("Exit SafeWallet on your S60 phone if it is running. Press Menu -> Exit to do so", fnt, brush, rctText, fmt);
            rctText.Offset(0, 42); 
            
            e.Graphics.DrawString("Establish a connection with your S60 smartphone via Nokia PC Suite", fnt, brush, rctText, fmt);
            rctText.Offset(0, 42);
            
            e.Graphics.DrawString("Choose your phone from the list box below and press Synchronize to start syncing", fnt, brush, rctText, fmt);

            Font fntNumbers = new Font("Tahoma", 18, FontStyle.Bold, GraphicsUnit.Point, 0);
            fmt.Alignment = StringAlignment.Center;
            rctText = new RectangleF(0, nextY + 18, 76, 40);

            e.Graphics.DrawString("1", fntNumbers, brush, rctText, fmt);
            rctText.Offset(0, 42); 
            
            e.Graphics.DrawString("2", fntNumbers, brush, rctText, fmt);
            rctText.Offset(0, 42);
            
            e.Graphics.DrawString("3", fntNumbers, brush, rctText, fmt);

            platformSyncPage_paintBottomSeparator(e);              
        }

        /// <summary>
        /// Undoes Init in reverse order: unregister the callback with the end mode, close the
        /// device manager, then terminate the API. Any nonzero status stops the remaining steps,
        /// and any exception is swallowed.
        /// </summary>
        private void platformS60SyncPage_Disposed(object sender, EventArgs e)
        {
            try
            {
                int iStatus;
                // With a zero handle, the unregister and close steps are skipped and only the API
                // termination runs.
                if (m_hDMHandle != 0)
                {
                    iStatus = pCONADeviceManagement.CONARegisterNotifyCallback(m_hDMHandle, dmEND_NOTIFICATIONS, pDeviceNotifyCallback);
                    if (iStatus != 0)
                    {
                        return;
                    }
                    iStatus = pCONADeviceManagement.CONACloseDM(m_hDMHandle);
                    if (iStatus != 0)
                    {
                        return;
                    }
                    m_hDMHandle = 0;
                }

                iStatus = pCONADeviceManagement.DMAPI_Terminate(0);
                if (iStatus != 0)
                {
                    return;
                }
            }
            catch
            {
                // Do nothing
            }
        }
    }

    /// <summary>
    /// Combo box entry for one device. The combo box shows ToString, so friendly name "My phone"
    /// with manufacturer "Acme" appears as "My phone (Acme)". SerialNumber feeds the sync manager.
    /// </summary>
    public class S60ComboBoxItem
    {
        public override string ToString()
        {
            return m_FriendlyName + " (" + m_DeviceManufacturer + ")";
        }
        public string SerialNumber
        {
            get { return m_SerialNumber; }
        }
        public S60ComboBoxItem(string friendlyName, string serialNumber, string deviceManufacturer)
        {
            m_SerialNumber = serialNumber;
            m_FriendlyName = friendlyName;
            m_DeviceManufacturer = deviceManufacturer;
        }
        
        private string m_FriendlyName;
        private string m_SerialNumber;
        private string m_DeviceManufacturer;
    }
}
