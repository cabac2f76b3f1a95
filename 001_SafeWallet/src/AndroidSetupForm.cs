/*
 * Runs a sync with a peer device from a wizard page, either by Zeroconf browsing plus a TCP socket
 * or, in Setup mode with sync mode 1, through a folder on a removable drive. Start picks the path.
 * Network browsing runs under an 8-second UI timer; when the timer expires or Browse throws, a
 * manual entry dialog supplies the address and port instead. Browse and resolve events are passed
 * to the UI thread with Invoke, and the shared searching flag there decides whether a found
 * service is still wanted. UpdateStatus reports each stage on the setup panel's bar, and outcomes
 * end in RaiseResult.
 */
using Mono.Zeroconf;
using System;
using System.Drawing;
using System.IO;
using System.Net.Sockets;
using System.Windows.Forms;

internal sealed class AndroidSetupForm : WizardPage
{
	/// <summary>
	/// The mode decides which pair of decoded strings the base page receives as heading and
	/// subheading: Setup mode uses one pair and any other mode uses the other.
	/// </summary>
	public AndroidSetupForm(IWin32Window owner, int left, int top, SetupPanel.SetupMode mode) : base(owner, (mode == SetupPanel.SetupMode.Setup) ? StringResources.DecodeString(1878205272) : StringResources.DecodeString(1878205325), (mode == SetupPanel.SetupMode.Setup) ? StringResources.DecodeString(1878205212) : StringResources.DecodeString(1878205289), left, top)
	{
		// Both callbacks are held as delegates so the Zeroconf event handlers can pass them to
		// Invoke and have them run on the UI thread.
		this.serviceFoundCallback = new AndroidSetupForm.ServiceFoundCallback(this.ServiceFound);
		this.serviceResolvedCallback = new AndroidSetupForm.ServiceResolvedCallback(this.ServiceResolved);
		base.SuspendLayout();
		this.setupPanel = new SetupPanel(mode);
		// Choices made in the panel go to OnModeSelected, which stores them in AppConfig.
		this.setupPanel.AddSelectionChangedHandler(new SetupPanel.SelectionChangedHandler(this.OnModeSelected));
		if (mode == SetupPanel.SetupMode.Setup)
		{
			// Only Setup mode restores the saved sync mode as the selected step, so the panel
			// reopens on the last choice.
			this.setupPanel.SelectStep(AppConfig.Get.AndroidSyncMode);
		}
		// The panel starts 85 scaled pixels down and stops 60 above the bottom (145 minus 85),
		// leaving room for the painted header and the button row.
		this.setupPanel.Size = new Size(base.ClientRectangle.Width, base.ClientRectangle.Height - DpiScaler.ScaleY(145));
		this.setupPanel.Location = new Point(0, DpiScaler.ScaleY(85));
		base.Controls.Add(this.setupPanel);
		this.timeoutTimer = new System.Windows.Forms.Timer();
		// Eight seconds of browsing without an accepted service makes OnTimeout offer manual
		// entry.
		this.timeoutTimer.Interval = 8000;
		this.timeoutTimer.Tick += new EventHandler(this.OnTimeout);
		this.backButton = new Button();
		this.cancelButton = new Button();
		this.startButton = new Button();
		this.backButton.Location = new Point(DpiScaler.ScaleX(12), base.Height - DpiScaler.ScaleY(42));
		this.backButton.Name = StringResources.DecodeString(1878206410);
		this.backButton.Size = new Size(DpiScaler.ScaleX(105), DpiScaler.ScaleY(25));
		this.backButton.TabIndex = 1;
		this.backButton.Text = StringResources.DecodeString(1878201257);
		this.backButton.UseVisualStyleBackColor = true;
		this.backButton.Font = new Font(StringResources.DecodeString(1878198237), 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)177);
		this.backButton.KeyDown += new KeyEventHandler(this.HandleKeyDown);
		this.backButton.Click += new EventHandler(this.OnBackClick);
		base.Controls.Add(this.backButton);
		this.cancelButton.Location = new Point(base.Width - DpiScaler.ScaleX(228), base.Height - DpiScaler.ScaleY(42));
		this.cancelButton.Name = StringResources.DecodeString(1878206460);
		this.cancelButton.Size = new Size(DpiScaler.ScaleX(105), DpiScaler.ScaleY(25));
		this.cancelButton.TabIndex = 1;
		this.cancelButton.Text = StringResources.DecodeString(1878206432);
		this.cancelButton.UseVisualStyleBackColor = true;
		this.cancelButton.Font = new Font(StringResources.DecodeString(1878198237), 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)177);
		this.cancelButton.KeyDown += new KeyEventHandler(this.HandleKeyDown);
		this.cancelButton.Click += new EventHandler(this.OnCancelClick);
		base.Controls.Add(this.cancelButton);
		this.startButton.Location = new Point(base.Width - DpiScaler.ScaleX(117), base.Height - DpiScaler.ScaleY(42));
		this.startButton.Name = StringResources.DecodeString(1878206354);
		this.startButton.Size = new Size(DpiScaler.ScaleX(105), DpiScaler.ScaleY(25));
		this.startButton.TabIndex = 1;
		this.startButton.Text = StringResources.DecodeString(1878206340);
		this.startButton.UseVisualStyleBackColor = true;
		this.startButton.Font = new Font(StringResources.DecodeString(1878198237), 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)177);
		this.startButton.KeyDown += new KeyEventHandler(this.HandleKeyDown);
		this.startButton.Click += new EventHandler(this.OnStartClick);
		base.Controls.Add(this.startButton);
		base.Paint += new PaintEventHandler(this.OnFormPaint);
		base.TabStop = false;
		base.ResumeLayout(false);
	}

	private bool IsSearching()
	{
		return this.searching;
	}

	/// <summary>
	/// The flag and the timer move together, so the timer runs only while searching is true;
	/// ServiceFound, the timeout and a Browse failure all stop the countdown through this method.
	/// </summary>
	private void SetSearching(bool value)
	{
		this.searching = value;
		if (this.searching)
		{
			this.timeoutTimer.Start();
			return;
		}
		this.timeoutTimer.Stop();
	}

	private void OnModeSelected(int value)
	{
		// Saving only on a real change avoids rewriting the config when the same step is picked
		// again.
		if (AppConfig.Get.AndroidSyncMode != value)
		{
			AppConfig.Get.AndroidSyncMode = value;
			AppConfig.Save();
		}
	}

	public override void InitializeControls()
	{
	}

	/// <summary>
	/// The timer is stopped first because ShowDialog runs a message loop in which further ticks
	/// would fire again. Cancelling disposes and clears the browser, so the next Start builds a new
	/// one with fresh handlers.
	/// </summary>
	private void OnTimeout(object sender, EventArgs e)
	{
		this.SetSearching(false);
		ManualEntryDialog manualEntry = new ManualEntryDialog();
		manualEntry.ShowDialog();
		if (manualEntry.DialogResult == DialogResult.OK)
		{
			this.UpdateStatus(StringResources.DecodeString(1878205189), true);
			bool success = this.ConnectAndSync(manualEntry.SyncKeyIPAddress, manualEntry.SyncKeyPort);
			base.RaiseResult((!success) ? DialogResult.Cancel : DialogResult.OK);
			return;
		}
		this.UpdateStatus(StringResources.DecodeString(1878205139), false);
		this.serviceBrowser.Dispose();
		this.serviceBrowser = null;
		ErrorReporter2.ShowError(1);
		base.RaiseResult(DialogResult.Cancel);
	}

	private void OnFormPaint(object sender, PaintEventArgs e)
	{
		this.PaintHeader(e);
		this.PaintFooter(e);
	}

	private void OnStartClick(object sender, EventArgs e)
	{
		// The bar maximum matches the steps a successful run reports. The network path reports
		// searching, found, resolved, connecting, connected and synced, which makes 6. The drive
		// path with one matching drive reports searching, removable, ready, folder found and
		// synced, which makes 5.
		if (this.setupPanel.GetMode() == SetupPanel.SetupMode.Setup && AppConfig.Get.AndroidSyncMode == 1)
		{
			this.setupPanel.GetProgressBar().Maximum = 5;
			this.SearchRemovableDrives();
			return;
		}
		this.setupPanel.GetProgressBar().Maximum = 6;
		this.StartBonjourSearch();
	}

	private void StartBonjourSearch()
	{
		// Start stays disabled so a second click cannot begin another browse. Handlers are
		// attached only when the browser is created, so reusing it does not add them twice.
		this.startButton.Enabled = false;
		this.setupPanel.GetProgressBar().Value = 0;
		if (this.serviceBrowser == null)
		{
			this.serviceBrowser = new ServiceBrowser();
			this.serviceBrowser.ServiceAdded += new ServiceBrowseEventHandler(this.OnServiceAdded);
			this.serviceBrowser.ServiceRemoved += new ServiceBrowseEventHandler(this.OnServiceRemoved);
		}
		this.UpdateStatus(StringResources.DecodeString(1878205080), true);
		// Any exception from SetSearching or Browse lands in the bare catch, which treats
		// discovery as unavailable and falls back to manual entry.
		try
		{
			this.SetSearching(true);
			this.serviceBrowser.Browse(StringResources.DecodeString(1878205924), StringResources.DecodeString(1878205839));
		}
		catch
		{
			this.SetSearching(false);
			// The explanation dialog appears only while the config flag is 1; Cancel there ends
			// the page, and any other result goes on to manual entry.
			if (AppConfig.Get.DisplayMissingBonjourMsg == 1)
			{
				BonjourMissingDialog dlg = new BonjourMissingDialog();
				DialogResult result = dlg.ShowDialog();
				if (dlg.DontDisplayMsgAgain)
				{
					AppConfig.Get.DisplayMissingBonjourMsg = 0;
					AppConfig.Save();
				}
				if (result == DialogResult.Cancel)
				{
					base.RaiseResult(DialogResult.Cancel);
					return;
				}
			}
			ManualEntryDialog manualEntry = new ManualEntryDialog();
			manualEntry.ShowDialog();
			if (manualEntry.DialogResult == DialogResult.OK)
			{
				this.UpdateStatus(StringResources.DecodeString(1878205189), true);
				bool success = this.ConnectAndSync(manualEntry.SyncKeyIPAddress, manualEntry.SyncKeyPort);
				base.RaiseResult((!success) ? DialogResult.Cancel : DialogResult.OK);
			}
			else
			{
				this.UpdateStatus(StringResources.DecodeString(1878205139), false);
				this.serviceBrowser.Dispose();
				this.serviceBrowser = null;
				base.RaiseResult(DialogResult.Cancel);
			}
		}
	}

	/// <summary>
	/// Drives are tried in the order GetDrives returns them. The first removable, ready drive whose
	/// folder exists and whose sync succeeds ends the page with OK, and a failed sync moves on to
	/// the next drive.
	/// </summary>
	private void SearchRemovableDrives()
	{
		this.UpdateStatus(StringResources.DecodeString(1878205100), true);
		bool foundRemovableDrive = false;
		bool foundReadyDrive = false;
		DriveInfo[] drives = DriveInfo.GetDrives();
		foreach (DriveInfo drive in drives)
		{
			if (drive.DriveType == DriveType.Removable)
			{
				this.UpdateStatus(StringResources.DecodeString(1878205055), true);
				foundRemovableDrive = true;
				if (drive.IsReady)
				{
					this.UpdateStatus(StringResources.DecodeString(1878204986), true);
					foundReadyDrive = true;
					string path = drive.RootDirectory + StringResources.DecodeString(1878204916);
					if (Directory.Exists(path))
					{
						this.UpdateStatus(StringResources.DecodeString(1878204903), true);
						if (this.RunSync(new DirectorySyncProvider(path)))
						{
							base.RaiseResult(DialogResult.OK);
							return;
						}
					}
				}
			}
		}
		// The message shows the furthest stage reached: no removable drive, removable drives but
		// none ready, or ready drives where no folder sync succeeded.
		if (!foundRemovableDrive)
		{
			MessageBoxHelper.Show(StringResources.DecodeString(1878204842), StringResources.DecodeString(1878204842), StringResources.DecodeString(1878204745), MessageBoxButtons.OK);
		}
		else if (!foundReadyDrive)
		{
			MessageBoxHelper.Show(StringResources.DecodeString(1878204640), StringResources.DecodeString(1878204640), StringResources.DecodeString(1878204554), MessageBoxButtons.OK);
		}
		else
		{
			MessageBoxHelper.Show(StringResources.DecodeString(1878208327), StringResources.DecodeString(1878208327), StringResources.DecodeString(1878208359), MessageBoxButtons.OK);
		}
		base.RaiseResult(DialogResult.Cancel);
	}

	/// <summary>
	/// Both the drive path and the socket path use this method. The provider syncs against the
	/// owner window, and on success the confirm dialog is shown while its config flag is 1; a false
	/// answer from that dialog turns the flag off.
	/// </summary>
	private bool RunSync(SyncProviderBase handler)
	{
		bool performed = handler.Synchronize(base.GetOwner());
		if (performed)
		{
			this.UpdateStatus(StringResources.DecodeString(1878208105), true);
			if (AppConfig.Get.DisplaySuccessfulSyncMsg == 1 && !WizardPage.ShowConfirmDialog(base.GetOwner()))
			{
				AppConfig.Get.DisplaySuccessfulSyncMsg = 0;
				AppConfig.Save();
			}
			return true;
		}
		// A failed sync fills the bar and reports error 5. The socket paths turn the false into
		// Cancel, while the drive loop tries the next drive.
		this.UpdateStatus(StringResources.DecodeString(1878205472), false);
		ErrorReporter2.ShowError(5);
		return false;
	}

	private void OnCancelClick(object sender, EventArgs e)
	{
		base.RaiseResult(DialogResult.Cancel);
	}

	private void OnBackClick(object sender, EventArgs e)
	{
		this.RaiseCompleted();
	}

	private void OnServiceAdded(object sender, ServiceBrowseEventArgs e)
	{
		// Only a service whose name matches the panel's mode name exactly (ordinal,
		// case-sensitive) is taken; others are ignored.
		if (e.Service.Name.Equals(this.setupPanel.GetModeName(), System.StringComparison.Ordinal))
		{
			// Invoke blocks until ServiceFound has stopped the timer on the UI thread, before
			// resolution begins. A service that appears once searching has ended is ignored.
			bool found = (bool)base.Invoke(new Func<bool>(delegate
			{
				if (!this.IsSearching())
				{
					return false;
				}
				this.serviceFoundCallback(e);
				return true;
			}));
			if (found)
			{
				// The handler is attached before Resolve so the result is not missed. Only the
				// first accepted service gets here, because ServiceFound clears the searching flag
				// that later services are checked against.
				e.Service.Resolved += new ServiceResolvedEventHandler(this.OnServiceResolved);
				e.Service.Resolve();
			}
		}
	}

	private void ServiceFound(ServiceBrowseEventArgs e)
	{
		this.SetSearching(false);
		this.UpdateStatus(StringResources.DecodeString(1878208003), true);
	}

	private void OnServiceRemoved(object sender, ServiceBrowseEventArgs e)
	{
	}

	private void UpdateStatus(string status, bool isStep)
	{
		// Every status gets the same decoded prefix. A step advances the bar by its Step, and
		// PerformStep stops at Maximum; a non-step marks an end state by filling the bar.
		this.setupPanel.SetStatusText(StringResources.DecodeString(1878205756) + status);
		if (isStep)
		{
			this.setupPanel.GetProgressBar().PerformStep();
			return;
		}
		this.setupPanel.GetProgressBar().Value = this.setupPanel.GetProgressBar().Maximum;
	}

	private void OnServiceResolved(object sender, ServiceResolvedEventArgs e)
	{
		// Unsubscribing first means a later resolve of the same service cannot start a second
		// sync; Invoke then runs ServiceResolved on the UI thread and waits for it.
		e.Service.Resolved -= new ServiceResolvedEventHandler(this.OnServiceResolved);
		base.Invoke(this.serviceResolvedCallback, new object[]
		{
			e
		});
	}

	private void ServiceResolved(ServiceResolvedEventArgs e)
	{
		IResolvableService service = e.Service;
		// Only the first address in the host entry is used, with the port the panel supplies; an
		// empty list reports error 2 and cancels.
		if (service.HostEntry.AddressList.Length >= 1)
		{
			this.UpdateStatus(StringResources.DecodeString(1878205189), true);
			bool success = this.ConnectAndSync(service.HostEntry.AddressList[0].ToString(), this.setupPanel.GetServicePort());
			base.RaiseResult((!success) ? DialogResult.Cancel : DialogResult.OK);
			return;
		}
		this.UpdateStatus(StringResources.DecodeString(1878205741), false);
		ErrorReporter2.ShowError(2);
		base.RaiseResult(DialogResult.Cancel);
	}

	private bool ConnectAndSync(string address, int port)
	{
		// The socket is IPv4 TCP. Each listed exception from creating or connecting gives the same
		// status, error 3 and a false result, while exception types not listed propagate to the
		// caller.
		Socket socket;
		try
		{
			this.UpdateStatus(StringResources.DecodeString(1878205597), true);
			socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
			socket.Connect(address, port);
		}
		catch (ArgumentNullException)
		{
			this.UpdateStatus(StringResources.DecodeString(1878207953), false);
			ErrorReporter2.ShowError(3);
			return false;
		}
		catch (ArgumentOutOfRangeException)
		{
			this.UpdateStatus(StringResources.DecodeString(1878207953), false);
			ErrorReporter2.ShowError(3);
			return false;
		}
		catch (SocketException)
		{
			this.UpdateStatus(StringResources.DecodeString(1878207953), false);
			ErrorReporter2.ShowError(3);
			return false;
		}
		catch (ObjectDisposedException)
		{
			this.UpdateStatus(StringResources.DecodeString(1878207953), false);
			ErrorReporter2.ShowError(3);
			return false;
		}
		catch (NotSupportedException)
		{
			this.UpdateStatus(StringResources.DecodeString(1878207953), false);
			ErrorReporter2.ShowError(3);
			return false;
		}
		catch (ArgumentException)
		{
			this.UpdateStatus(StringResources.DecodeString(1878207953), false);
			ErrorReporter2.ShowError(3);
			return false;
		}
		catch (InvalidOperationException)
		{
			this.UpdateStatus(StringResources.DecodeString(1878207953), false);
			ErrorReporter2.ShowError(3);
			return false;
		}
		// A connected socket is handed to SocketSyncReceiver and run through RunSync; if Connect
		// returned without a connection, error 4 is reported instead.
		if (socket.Connected)
		{
			this.UpdateStatus(StringResources.DecodeString(1878207974), true);
			SocketSyncReceiver handler = new SocketSyncReceiver(socket);
			return this.RunSync(handler);
		}
		this.UpdateStatus(StringResources.DecodeString(1878207917), false);
		ErrorReporter2.ShowError(4);
		return false;
	}

	private SetupPanel setupPanel;

	private Button backButton;

	private Button cancelButton;

	private Button startButton;

	private System.Windows.Forms.Timer timeoutTimer;

	/// <summary>
	/// Created on first Start; the cancel paths dispose it and set it to null.
	/// </summary>
	private ServiceBrowser serviceBrowser;

	/// <summary>
	/// True from Start until ServiceFound, the timeout or a Browse failure; read on the UI thread
	/// inside Invoke to decide whether a found service is still wanted.
	/// </summary>
	private bool searching;

	private AndroidSetupForm.ServiceFoundCallback serviceFoundCallback;

	private AndroidSetupForm.ServiceResolvedCallback serviceResolvedCallback;

	/// <summary>
	/// Signatures of the two callbacks that Invoke runs on the UI thread.
	/// </summary>
	public delegate void ServiceFoundCallback(ServiceBrowseEventArgs e);

	public delegate void ServiceResolvedCallback(ServiceResolvedEventArgs e);
}
