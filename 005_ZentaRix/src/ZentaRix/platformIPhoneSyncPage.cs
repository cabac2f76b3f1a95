/*
 * Hosts a sync wizard page that locates the device and hands a connected socket to
 * CSyncManageriPhoneInterface. Pressing Synchronize starts a Zeroconf browse, unless the process
 * is 64-bit or the browse throws; in those cases a dialog asks for an address and port instead.
 * Browser callbacks keep the first service with the expected name, which is then resolved, and its
 * host and port are used to open a TCP connection. The Browsing property ties the search to an
 * 8-second timer whose tick abandons the search. Each step reports through SetStatus, and every
 * failure fills the progress bar, shows a numbered error and closes the page.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Drawing;

using ZeroconfService;
using SafeWallet;
using SafeWallet.SyncManager;

namespace ZentaRix
{
    class platformIPhoneSyncPage : platformSyncPage
    {
        /// <summary>
        /// The base class gets the page title, the logo image and the size.
        /// </summary>
        public platformIPhoneSyncPage(int lWidth, int lHeight) : base("Sync your iPhone/iPod Touch with SafeWallet for PC", "logo_iphone.png", lWidth, lHeight)
        {
            SuspendLayout();
            cProgressBar = new ProgressBar();
            cProgressBar.Location = new System.Drawing.Point(30, Height - 170);
            cProgressBar.Size = new System.Drawing.Size(Width - 60, 20);
            cProgressBar.Name = "cProgressBar";
            // With Maximum 5 and Step 1 the bar is full after five forward steps; further
            // PerformStep calls leave it at Maximum.
            cProgressBar.Maximum = 5;
            cProgressBar.Step = 1;
            cProgressBar.TabIndex = 0;
            this.Controls.Add(cProgressBar);

            timerServiceSearchTimeout = new Timer();
            // 8000 ms; the timer is started and stopped only through the Browsing setter.
            timerServiceSearchTimeout.Interval = 8000;
            timerServiceSearchTimeout.Tick += new System.EventHandler(this.timerServiceSearchTimeout_Tick);

            // back button
            cButtonBack = new System.Windows.Forms.Button();
            cButtonBack.Location = new System.Drawing.Point(30, Height - 42);
            cButtonBack.Name = "cButtonBack";
            cButtonBack.Size = new System.Drawing.Size(90, 25);
            cButtonBack.TabIndex = 1;
            cButtonBack.Text = "Back";
            cButtonBack.UseVisualStyleBackColor = true;
            cButtonBack.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(177)));
            cButtonBack.Click += new System.EventHandler(this.cButtonBack_Click);
            Controls.Add(cButtonBack);

            // cancel button
            cButtonCancel = new System.Windows.Forms.Button();
            // Cancel ends at Width - 130 and Synchronize starts at Width - 120, leaving a 10-pixel
            // gap between the two 90-pixel buttons.
            cButtonCancel.Location = new System.Drawing.Point(Width - 220, Height - 42);
            cButtonCancel.Name = "cButtonCancel";
            cButtonCancel.Size = new System.Drawing.Size(90, 25);
            cButtonCancel.TabIndex = 1;
            cButtonCancel.Text = "Cancel Sync";
            cButtonCancel.UseVisualStyleBackColor = true;
            cButtonCancel.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(177)));
            cButtonCancel.Click += new System.EventHandler(this.cButtonCancel_Click);
            Controls.Add(cButtonCancel);

            // sync button
            cButtonSync = new System.Windows.Forms.Button();
            cButtonSync.Location = new System.Drawing.Point(Width - 120, Height - 42);
            cButtonSync.Name = "cButtonSync";
            cButtonSync.Size = new System.Drawing.Size(90, 25);
            cButtonSync.TabIndex = 1;
            cButtonSync.Text = "Synchronize";
            cButtonSync.UseVisualStyleBackColor = true;
            cButtonSync.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(177)));
            cButtonSync.Click += new System.EventHandler(this.cButtonSync_Click);
            Controls.Add(cButtonSync);

            // status question
            cStatusLabel = new System.Windows.Forms.Label();
            cStatusLabel.Location = new System.Drawing.Point(30, Height - 140);
            cStatusLabel.Name = "label1";
            cStatusLabel.Size = new System.Drawing.Size(Width - 250, 25);
            cStatusLabel.TabIndex = 2;
            cStatusLabel.Text = "Status: Waiting for user";
            cStatusLabel.TextAlign = ContentAlignment.MiddleLeft;
            cStatusLabel.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(177)));
            cStatusLabel.ForeColor = RGB_CONTENT;
            Controls.Add(cStatusLabel);

            // Painting is done by hand, so the instructions follow the page size instead of being
            // separate label controls.
            Paint += new System.Windows.Forms.PaintEventHandler(this.platformIPhoneSyncPage_Paint);
            ResumeLayout(false);
        }

        public override void Init()
        {
        }


        /// <summary>
        /// Fires when 8 seconds pass with Browsing still true; setting Browsing to false first
        /// stops the timer, so the tick does not repeat.
        /// </summary>
        private void timerServiceSearchTimeout_Tick(object sender, System.EventArgs e)
        {
            Browsing = false;
            SetStatus("Search for iPhone/iPod Touch device in WiFi network timed out", false);
            m_nsBrowser.Stop();
            ErrorMsg.Show(1);
            DoForceClose();
        }

        private void platformIPhoneSyncPage_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            int TitleHeight = platformSyncPage_paintTitle(e);
            Font font = new Font("Tahoma", 9.5f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            Brush brush = new SolidBrush(RGB_CONTENT);

            StringFormat drawFormat = new StringFormat();
            drawFormat.Alignment = StringAlignment.Near;
            drawFormat.FormatFlags = StringFormatFlags.NoWrap;
            drawFormat.LineAlignment = StringAlignment.Near;

            RectangleF rectF = new RectangleF(76, TitleHeight + 24, Width - 86, 18);
            e.Graphics.DrawString("Connect your Windows PC and iPhone/iPod Touch device to the same WiFi network", font, brush, rectF, drawFormat);
            // Each Offset moves the box down 42 pixels, so every line of text stays level with its
            // digit box below.
            rectF.Offset(0, 42);

            e.Graphics.DrawString("Launch SafeWallet on your iPhone, switch to Tools tab then press Sync Mode option", font, brush, rectF, drawFormat);
            rectF.Offset(0, 42);

            e.Graphics.DrawString("Press Synchronize button below to start syncing", font, brush, rectF, drawFormat);

            Font fontDigits = new Font("Tahoma", 18f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            drawFormat.Alignment = StringAlignment.Center;

            // The digit boxes start 6 pixels above the text (TitleHeight + 18 against + 24) and
            // are 40 pixels tall, so the larger bold digits sit centred against each line.
            rectF = new RectangleF(0, TitleHeight + 18, 76, 40);
            e.Graphics.DrawString("1", fontDigits, brush, rectF, drawFormat);
            rectF.Offset(0, 42);

            e.Graphics.DrawString("2", fontDigits, brush, rectF, drawFormat);
            rectF.Offset(0, 42);

            e.Graphics.DrawString("3", fontDigits, brush, rectF, drawFormat);

            platformSyncPage_paintBottomSeparator(e);
        }


        private void cButtonSync_Click(object sender, System.EventArgs args)
        {
            // Disabling the button keeps a second click from starting another search while this
            // one runs.
            cButtonSync.Enabled = false;
            cProgressBar.Value = 0;

            m_nsBrowser.InvokeableObject = this;
            m_nsBrowser.DidFindService += new NetServiceBrowser.ServiceFound(this.nsBrowser_DidFindService);
            m_nsBrowser.DidRemoveService += new NetServiceBrowser.ServiceRemoved(this.nsBrowser_DidRemoveService);
            bool bBrowsingStarted = false;

            SetStatus("Searching for iPhone/iPod Touch device in WiFi network", true);

            // IntPtr.Size reflects the bitness of the process, not of the OS; a 64-bit process
            // skips the browse, bBrowsingStarted stays false, and the address dialog below is
            // used.
            if (!is64BitMachine())
            {
                try
                {
                    // Browsing is set before SearchForService so the timeout covers the whole
                    // search, and m_pNsConnection is cleared so the found-service handler will
                    // accept a new match.
                    Browsing = true;
                    m_pNsConnection = null;
                    m_nsBrowser.SearchForService("_cocoaforsci._tcp.", "");
                    bBrowsingStarted = true;
                }
                catch
                {
                    // When the browse throws, the timer is stopped; the missing-Bonjour dialog
                    // appears only while the setting is 1, Cancel closes the page, and any other
                    // result falls through to the address dialog.
                    Browsing = false;
                    if (CSCSettings.Get.DisplayMissingBonjourMsg == 1)
                    {
                        FormBonjourMissingMessage bonjourMissingForm = new FormBonjourMissingMessage();
                        DialogResult res = bonjourMissingForm.ShowDialog();

                        if (bonjourMissingForm.DontDisplayMsgAgain)
                        {
                            CSCSettings.Get.DisplayMissingBonjourMsg = 0;
                            CSCSettings.Save();
                        }

                        if (res == DialogResult.Cancel)
                        {
                            DoForceClose();
                            return;
                        }
                    }
                }
            }

            // Reached on a 64-bit process, or when the browse threw and the user did not cancel.
            if (!bBrowsingStarted)
            {
                SWSyncKeyForm synckeyForm = new SWSyncKeyForm();
                synckeyForm.ShowDialog();

                if (synckeyForm.DialogResult == DialogResult.OK)
                {
                    SetStatus("Device address resolved, starting sync", true);
                    // The manual path skips the locate and resolve steps, so the bar advances
                    // fewer times than on the browse path.
                    SyncWalletsWithDevice(synckeyForm.SyncKeyIPAddress, synckeyForm.SyncKeyPort);
                }
                else
                {
                    DoForceClose();
                }
            }
        }

        private void cButtonCancel_Click(object sender, System.EventArgs args)
        {
            DoForceClose();
        }

        private void cButtonBack_Click(object sender, System.EventArgs args)
        {
            DoForceBack();
        }

        /// <summary>
        /// Any pointer size other than 4 or 8 throws.
        /// </summary>
        private bool is64BitMachine()
        {
            if (IntPtr.Size == 8)
                return true;
            else if (IntPtr.Size == 4)
                return false;
            else
                throw new Exception("SWiPhoneSyncManagerForm.cs::is64BitMachine::IntPtr.Size ilegal value:: " + IntPtr.Size.ToString());
        }

        private void nsBrowser_DidFindService(NetServiceBrowser browser, NetService service, bool moreComing)
        {
            // Only the first service named NSSWSyncService is kept; later matches and other names
            // are ignored.
            if (service.Name == "NSSWSyncService" && m_pNsConnection == null)
            {
                m_pNsConnection = service;
                SetStatus("iPhone/iPod Touch device located in WiFi network", true);
            }

            // The decision is made when moreComing is false, at the end of the current batch: if
            // no match was kept by then, the sync fails immediately instead of waiting for the
            // timeout.
            if (!moreComing)
            {
                Browsing = false;
                if (m_pNsConnection == null)
                {
                    SetStatus("Failed to locate iPhone/iPod Touch device in WiFi network", false);
                    ErrorMsg.Show(0);
                    DoForceClose();
                    return;
                }

                ResolveConnectionService(m_pNsConnection);
            }
        }

        /// <summary>
        /// Removed services are ignored, so a kept service stays selected even if it is withdrawn.
        /// </summary>
        private void nsBrowser_DidRemoveService(NetServiceBrowser browser, NetService service, bool moreComing)
        {
        }

        /// <summary>
        /// A forward step advances the bar by one; a non-forward call fills it, which marks the
        /// failure and timeout outcomes.
        /// </summary>
        private void SetStatus(string Status, bool StepForward)
        {
            cStatusLabel.Text = "Status: " + Status;
            if (StepForward)
                cProgressBar.PerformStep();
            else
                cProgressBar.Value = cProgressBar.Maximum;
        }

        private void ResolveConnectionService(NetService ConnectionService)
        {
            SetStatus("Device searching completed successfully. Resolving device address", true);
            // The handler is attached before resolving starts, so a result that arrives quickly is
            // not missed.
            ConnectionService.DidResolveService += new NetService.ServiceResolved(this.ns_DidResolveService);
            ConnectionService.ResolveWithTimeout(10);
        }

        private void ns_DidResolveService(NetService ConnectionService)
        {
            // The connection uses HostName together with the port of the first address only; an
            // empty address list aborts with error 2.
            if (ConnectionService.Addresses.Count >= 1)
            {
                SetStatus("Device address resolved, starting sync", true);
                SyncWalletsWithDevice(ConnectionService.HostName, ((IPEndPoint)(ConnectionService.Addresses[0])).Port);
            }
            else
            {
                SetStatus("Failed to resolve device address. No address details found. Sync aborted.", false);
                ErrorMsg.Show(2);
                DoForceClose();
            }
        }

        private void SyncWalletsWithDevice(string HostName, int Port)
        {
            Socket socClient;

            try
            {
                SetStatus("Connecting to device...", true);

                // An IPv4 TCP socket; Connect with a host name resolves that name before
                // connecting.
                socClient = new Socket(System.Net.Sockets.AddressFamily.InterNetwork, System.Net.Sockets.SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp);
                socClient.Connect(HostName, Port);
            }
            catch (ArgumentNullException ex)
            {
                // Each caught exception type gets the same handling: a failure status, error 3,
                // then the page closes.
                SetStatus("Failed to connect to device socket. Sync aborted.", false);
                ErrorMsg.Show(3);
                DoForceClose();
                return;
            }
            catch (ArgumentOutOfRangeException ex)
            {
                SetStatus("Failed to connect to device socket. Sync aborted.", false);
                ErrorMsg.Show(3);
                DoForceClose();
                return;
            }
            catch (SocketException ex)
            {
                SetStatus("Failed to connect to device socket. Sync aborted.", false);
                ErrorMsg.Show(3);
                DoForceClose();
                return;
            }
            catch (ObjectDisposedException ex)
            {
                SetStatus("Failed to connect to device socket. Sync aborted.", false);
                ErrorMsg.Show(3);
                DoForceClose();
                return;
            }
            catch (NotSupportedException ex)
            {
                SetStatus("Failed to connect to device socket. Sync aborted.", false);
                ErrorMsg.Show(3);
                DoForceClose();
                return;
            }
            catch (ArgumentException ex)
            {
                // ArgumentException must be caught after ArgumentNullException and
                // ArgumentOutOfRangeException, which derive from it; otherwise those two handlers
                // could never be reached.
                SetStatus("Failed to connect to device socket. Sync aborted.", false);
                ErrorMsg.Show(3);
                DoForceClose();
                return;
            }
            catch (InvalidOperationException ex)
            {
                SetStatus("Failed to connect to device socket. Sync aborted.", false);
                ErrorMsg.Show(3);
                DoForceClose();
                return;
            }

            // Connected is checked even though Connect returned without throwing; a false result
            // is reported as error 4.
            if (socClient.Connected)
            {
                SetStatus("Device connection established, syncing wallets", true);

                CSyncManageriPhoneInterface iPhoneSync = new CSyncManageriPhoneInterface(socClient);
                // Only the boolean result of Sync is used; the socket is passed on to the sync
                // object here.
                bool bRes = iPhoneSync.Sync();

                if (bRes)
                {
                    SetStatus("Wallet sync completed successfully.", true);

                    if (CSCSettings.Get.DisplaySuccessfulSyncMsg == 1)
                    {
                        // When the helper returns false, the success message is switched off and
                        // the settings are saved, so it no longer appears on later syncs.
                        if (!CSyncManagerHelperFunctions.DisplaySuccessfulSync())
                        {
                            CSCSettings.Get.DisplaySuccessfulSyncMsg = 0;
                            CSCSettings.Save();
                        }
                    }
                    // The page closes after a successful sync as well as after a failure.
                    DoForceClose();
                }
                else
                {
                    SetStatus("Wallet syncing failed. Sync aborted.", false);
                    ErrorMsg.Show(5);
                    DoForceClose();
                }
            }
            else
            {
                SetStatus("Couldn't connect to device. Sync aborted.", false);
                ErrorMsg.Show(4);
                DoForceClose();
            }

            return;
        }

        ProgressBar cProgressBar = null;
        Timer timerServiceSearchTimeout = null;
        NetServiceBrowser m_nsBrowser = new NetServiceBrowser();
        /// <summary>
        /// The first matching service of the current browse; null means none has been found yet,
        /// and each browse start resets it.
        /// </summary>
        private NetService m_pNsConnection = null;
        private bool m_Browsing = false;
        /// <summary>
        /// The setter couples the search state to the timer, so the timeout runs only while a
        /// search is active.
        /// </summary>
        bool Browsing
        {
            get { return m_Browsing; }
            set
            {
                m_Browsing = value;
                if (m_Browsing)
                {
                    timerServiceSearchTimeout.Start();
                }
                else
                {
                    timerServiceSearchTimeout.Stop();
                }
            }
        }

        Button cButtonBack = null;
        Button cButtonCancel = null;
        Button cButtonSync = null;
        Label cStatusLabel = null;
    }
}
