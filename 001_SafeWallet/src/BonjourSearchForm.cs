/*
 * Finds a sync peer on the local network by Zeroconf browsing for one fixed service name, then
 * connects a TCP socket to its first address on port 2952 and runs a sending-side sync over it.
 * Start creates the browser and begins browsing under an 8-second timer. If the browser fails or
 * the timer expires, a manual entry dialog supplies the address and port. Browse and resolve
 * events go to the UI thread through Invoke, where the searching flag admits only the first
 * matching service. UpdateStatus shows progress on the page's own bar and status label.
 */
using Mono.Zeroconf;
using System;
using System.Drawing;
using System.IO;
using System.Net.Sockets;
using System.Windows.Forms;

internal sealed class BonjourSearchForm : WizardPage
{
	public BonjourSearchForm(IWin32Window owner, int left, int top) : base(owner, StringResources.DecodeString(1878202472), StringResources.DecodeString(1878202419), left, top)
	{
		this.serviceFoundCallback = new BonjourSearchForm.ServiceFoundCallback(this.ServiceFound);
		this.serviceResolvedCallback = new BonjourSearchForm.ServiceResolvedCallback(this.ServiceResolved);
		base.SuspendLayout();
		this.progressBar = new ProgressBar();
		// The bar sits 170 scaled pixels above the bottom and 30 in from each side, which is why
		// its width is the page width minus 60.
		this.progressBar.Location = new Point(DpiScaler.ScaleX(30), base.Height - DpiScaler.ScaleY(170));
		this.progressBar.Size = new Size(base.Width - DpiScaler.ScaleX(60), DpiScaler.ScaleY(20));
		this.progressBar.Name = StringResources.DecodeString(1878206425);
		// A successful network sync reports six steps (searching, found, resolved, connecting,
		// connected, synced), and PerformStep holds at Maximum, so the bar is already full once
		// the socket connects.
		this.progressBar.Maximum = 5;
		this.progressBar.Step = 1;
		this.progressBar.TabIndex = 0;
		base.Controls.Add(this.progressBar);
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
		this.statusLabel = new Label();
		// The label sits 30 pixels below the bar (140 against 170 from the bottom) and ends 220
		// pixels short of the right edge.
		this.statusLabel.Location = new Point(DpiScaler.ScaleX(30), base.Height - DpiScaler.ScaleY(140));
		this.statusLabel.Name = StringResources.DecodeString(1878206390);
		this.statusLabel.Size = new Size(base.Width - DpiScaler.ScaleX(250), DpiScaler.ScaleY(25));
		this.statusLabel.TabIndex = 2;
		this.statusLabel.Text = StringResources.DecodeString(1878206299);
		this.statusLabel.TextAlign = ContentAlignment.MiddleLeft;
		this.statusLabel.Font = new Font(StringResources.DecodeString(1878198237), 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)177);
		this.statusLabel.ForeColor = base.AccentColor;
		base.Controls.Add(this.statusLabel);
		base.Paint += new PaintEventHandler(this.OnFormPaint);
		base.TabStop = false;
		base.ResumeLayout(false);
	}

	private bool IsSearching()
	{
		return this.searching;
	}

	/// <summary>
	/// The timer runs only while searching is true; ServiceFound, the timeout and a Browse failure
	/// all turn it off through this method.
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

	public override void InitializeControls()
	{
	}

	private void OnTimeout(object sender, EventArgs e)
	{
		// The timer is stopped before the modal dialog because its message loop would let more
		// ticks fire. Cancelling disposes and clears the browser, so the next Start creates a new
		// one.
		this.SetSearching(false);
		ManualEntryDialog manualEntry = new ManualEntryDialog();
		manualEntry.ShowDialog(base.GetOwner());
		if (manualEntry.DialogResult == DialogResult.OK)
		{
			this.UpdateStatus(StringResources.DecodeString(1878206328), true);
			bool success = this.ConnectAndSync(manualEntry.SyncKeyIPAddress, manualEntry.SyncKeyPort);
			base.RaiseResult((!success) ? DialogResult.Cancel : DialogResult.OK);
			return;
		}
		this.UpdateStatus(StringResources.DecodeString(1878206231), false);
		this.serviceBrowser.Dispose();
		this.serviceBrowser = null;
		ErrorReporter2.ShowError(1);
		base.RaiseResult(DialogResult.Cancel);
	}

	private void OnFormPaint(object sender, PaintEventArgs e)
	{
		// PaintHeader returns the y where text may start. Three instruction lines are drawn from
		// 24 pixels below it at 42-pixel spacing, and a large figure is centred beside each in the
		// 76-pixel left column.
		int text_top = base.PaintHeader(e);
		Font textFont = new Font(StringResources.DecodeString(1878198237), 9.5f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
		Brush textBrush = new SolidBrush(base.AccentColor);
		StringFormat sf = new StringFormat();
		sf.Alignment = StringAlignment.Near;
		// NoWrap keeps each instruction on one line inside its 18-pixel-high box.
		sf.FormatFlags = StringFormatFlags.NoWrap;
		sf.LineAlignment = StringAlignment.Near;
		RectangleF textRect = new RectangleF((float)(DpiScaler.ScaleX(76)), (float)(text_top + DpiScaler.ScaleY(24)), (float)(this.Width - DpiScaler.ScaleX(86)), (float)(DpiScaler.ScaleY(18)));
		e.Graphics.DrawString(StringResources.DecodeString(1878206167), textFont, textBrush, textRect, sf);
		textRect.Offset(0f, (float)(DpiScaler.ScaleY(42)));
		e.Graphics.DrawString(StringResources.DecodeString(1878206139), textFont, textBrush, textRect, sf);
		textRect.Offset(0f, (float)(DpiScaler.ScaleY(42)));
		e.Graphics.DrawString(StringResources.DecodeString(1878206051), textFont, textBrush, textRect, sf);
		Font numberFont = new Font(StringResources.DecodeString(1878198237), 18f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
		sf.Alignment = StringAlignment.Center;
		// Each figure box starts 6 pixels above its line (18 against 24) and is 40 tall, so the
		// 18-point bold figure sits level with the text.
		textRect = new RectangleF(0f, (float)(text_top + DpiScaler.ScaleY(18)), (float)(DpiScaler.ScaleX(76)), (float)(DpiScaler.ScaleY(40)));
		e.Graphics.DrawString(StringResources.DecodeString(1878200910), numberFont, textBrush, textRect, sf);
		textRect.Offset(0f, (float)(DpiScaler.ScaleY(42)));
		e.Graphics.DrawString(StringResources.DecodeString(1878205993), numberFont, textBrush, textRect, sf);
		textRect.Offset(0f, (float)(DpiScaler.ScaleY(42)));
		e.Graphics.DrawString(StringResources.DecodeString(1878205985), numberFont, textBrush, textRect, sf);
		this.PaintFooter(e);
	}

	private void OnStartClick(object sender, EventArgs e)
	{
		// Creating the browser is inside the try, so a failure to construct ServiceBrowser also
		// falls back to manual entry; that is why the cancel branch checks the browser for null.
		this.startButton.Enabled = false;
		this.progressBar.Value = 0;
		try
		{
			if (this.serviceBrowser == null)
			{
				this.serviceBrowser = new ServiceBrowser();
				this.serviceBrowser.ServiceAdded += new ServiceBrowseEventHandler(this.OnServiceAdded);
				this.serviceBrowser.ServiceRemoved += new ServiceBrowseEventHandler(this.OnServiceRemoved);
			}
			// The searching status is reported before Browse, so it counts as the first step on
			// both the browse path and the manual fallback.
			this.UpdateStatus(StringResources.DecodeString(1878205913), true);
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
				DialogResult result = dlg.ShowDialog(base.GetOwner());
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
			manualEntry.ShowDialog(base.GetOwner());
			if (manualEntry.DialogResult == DialogResult.OK)
			{
				this.UpdateStatus(StringResources.DecodeString(1878206328), true);
				bool success = this.ConnectAndSync(manualEntry.SyncKeyIPAddress, manualEntry.SyncKeyPort);
				base.RaiseResult((!success) ? DialogResult.Cancel : DialogResult.OK);
			}
			else
			{
				this.UpdateStatus(StringResources.DecodeString(1878205883), false);
				if (this.serviceBrowser != null)
				{
					this.serviceBrowser.Dispose();
					this.serviceBrowser = null;
				}
				base.RaiseResult(DialogResult.Cancel);
			}
		}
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
		// The name is compared with ==, an ordinal match, against one fixed decoded name; other
		// services are ignored.
		if (e.Service.Name == StringResources.DecodeString(1878205761))
		{
			// Invoke blocks until ServiceFound has run on the UI thread, so the timer is stopped
			// before resolution begins. A service that appears once searching has ended is ignored.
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
				// The handler is attached before Resolve so the result is not missed; ServiceFound
				// has already cleared searching, so later matches are turned away.
				e.Service.Resolved += new ServiceResolvedEventHandler(this.OnServiceResolved);
				e.Service.Resolve();
			}
		}
	}

	private void ServiceFound(ServiceBrowseEventArgs e)
	{
		this.SetSearching(false);
		this.UpdateStatus(StringResources.DecodeString(1878205815), true);
	}

	private void OnServiceRemoved(object sender, ServiceBrowseEventArgs e)
	{
	}

	private void UpdateStatus(string status, bool isStep)
	{
		// Every status gets the same decoded prefix. A step advances the bar, stopping at Maximum,
		// and a non-step fills it to mark an end state.
		this.statusLabel.Text = StringResources.DecodeString(1878205756) + status;
		if (isStep)
		{
			this.progressBar.PerformStep();
			return;
		}
		this.progressBar.Value = this.progressBar.Maximum;
	}

	private void OnServiceResolved(object sender, ServiceResolvedEventArgs e)
	{
		// Unsubscribing first stops a later resolve of the same service from starting a second
		// sync; Invoke runs ServiceResolved on the UI thread and waits.
		e.Service.Resolved -= new ServiceResolvedEventHandler(this.OnServiceResolved);
		base.Invoke(this.serviceResolvedCallback, new object[]
		{
			e
		});
	}

	private void ServiceResolved(ServiceResolvedEventArgs e)
	{
		IResolvableService service = e.Service;
		// The first address is dialled on the fixed port 2952; an empty address list reports error
		// 2 and cancels.
		if (service.HostEntry.AddressList.Length >= 1)
		{
			this.UpdateStatus(StringResources.DecodeString(1878206328), true);
			bool success = this.ConnectAndSync(service.HostEntry.AddressList[0].ToString(), 2952);
			base.RaiseResult((!success) ? DialogResult.Cancel : DialogResult.OK);
			return;
		}
		this.UpdateStatus(StringResources.DecodeString(1878205741), false);
		ErrorReporter2.ShowError(2);
		base.RaiseResult(DialogResult.Cancel);
	}

	private bool ConnectAndSync(string address, int port)
	{
		Socket socket;
		try
		{
			this.UpdateStatus(StringResources.DecodeString(1878205597), true);
			// IPv4 TCP. Each listed exception from creating or connecting yields error 3 and
			// false, and exception types not listed propagate.
			socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
			socket.Connect(address, port);
		}
		catch (ArgumentNullException)
		{
			this.UpdateStatus(StringResources.DecodeString(1878205627), false);
			ErrorReporter2.ShowError(3);
			return false;
		}
		catch (ArgumentOutOfRangeException)
		{
			this.UpdateStatus(StringResources.DecodeString(1878205627), false);
			ErrorReporter2.ShowError(3);
			return false;
		}
		catch (SocketException)
		{
			this.UpdateStatus(StringResources.DecodeString(1878205627), false);
			ErrorReporter2.ShowError(3);
			return false;
		}
		catch (ObjectDisposedException)
		{
			this.UpdateStatus(StringResources.DecodeString(1878205627), false);
			ErrorReporter2.ShowError(3);
			return false;
		}
		catch (NotSupportedException)
		{
			this.UpdateStatus(StringResources.DecodeString(1878205627), false);
			ErrorReporter2.ShowError(3);
			return false;
		}
		catch (ArgumentException)
		{
			this.UpdateStatus(StringResources.DecodeString(1878205627), false);
			ErrorReporter2.ShowError(3);
			return false;
		}
		catch (InvalidOperationException)
		{
			this.UpdateStatus(StringResources.DecodeString(1878205627), false);
			ErrorReporter2.ShowError(3);
			return false;
		}
		if (socket.Connected)
		{
			this.UpdateStatus(StringResources.DecodeString(1878205507), true);
			// The sending-side sync is run inline here. On success the confirm dialog is shown
			// while its flag is 1, and a false answer turns the flag off; on failure the bar is
			// filled and error 5 is reported.
			SocketSyncSender conHandler = new SocketSyncSender(socket);
			bool performed = conHandler.Synchronize(base.GetOwner());
			if (performed)
			{
				this.UpdateStatus(StringResources.DecodeString(1878205462), true);
				if (AppConfig.Get.DisplaySuccessfulSyncMsg == 1 && !WizardPage.ShowConfirmDialog(base.GetOwner()))
				{
					AppConfig.Get.DisplaySuccessfulSyncMsg = 0;
					AppConfig.Save();
				}
				return true;
			}
			this.UpdateStatus(StringResources.DecodeString(1878205472), false);
			ErrorReporter2.ShowError(5);
			return false;
		}
		// Connect returned without a connection, so error 4 is reported.
		this.UpdateStatus(StringResources.DecodeString(1878205437), false);
		ErrorReporter2.ShowError(4);
		return false;
	}

	private ProgressBar progressBar;

	private Button backButton;

	private Button cancelButton;

	private Button startButton;

	private Label statusLabel;

	private System.Windows.Forms.Timer timeoutTimer;

	/// <summary>
	/// Created on first Start; the cancel paths dispose it and set it to null.
	/// </summary>
	private ServiceBrowser serviceBrowser;

	/// <summary>
	/// True from Start until ServiceFound, the timeout or a Browse failure; checked on the UI
	/// thread inside Invoke.
	/// </summary>
	private bool searching;

	private BonjourSearchForm.ServiceFoundCallback serviceFoundCallback;

	private BonjourSearchForm.ServiceResolvedCallback serviceResolvedCallback;

	public delegate void ServiceFoundCallback(ServiceBrowseEventArgs e);

	public delegate void ServiceResolvedCallback(ServiceResolvedEventArgs e);
}
