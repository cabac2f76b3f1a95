/*
 * Wizard page that lists devices in a combo box and runs a sync with the chosen one.
 * InitializeControls makes three nativeApi calls in order, the second filling windowHandle, then
 * fills the list and starts a 500 ms timer. Native code calls the static OnDeviceEvent, which only
 * sets the static CallbackReceived flag; a timer tick that finds the flag set clears it and
 * rebuilds the list on the UI thread. The sync button passes the selected device id to
 * EncryptedFileStore, and disposal makes further nativeApi calls with the same handle and
 * delegate.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

internal sealed class DevicePickerForm : WizardPage
{
	private Button completeButton;
	private Button cancelButton;
	private Button syncButton;
	private Label deviceLabel;
	private ComboBox deviceComboBox;
	private Timer refreshTimer;
	private int windowHandle;
	public static bool CallbackReceived;
	private static NativeInterop.DeviceNotifyCallbackDelegate callbackDelegate;
	private NativeApi nativeApi = new NativeApi();

	public DevicePickerForm(IWin32Window owner, int first, int second)
		: base(owner, StringResources.DecodeString(1878215319), StringResources.DecodeString(1878215261), first, second)
	{
		SuspendLayout();

		deviceLabel = new Label();
		deviceLabel.AutoSize = true;
		deviceLabel.Location = new Point(DpiScaler.ScaleX(75), DpiScaler.ScaleY(272));
		deviceLabel.Name = StringResources.DecodeString(1878215246);
		deviceLabel.Size = new Size(DpiScaler.ScaleX(100), DpiScaler.ScaleY(20));
		deviceLabel.TabIndex = 2;
		deviceLabel.Text = StringResources.DecodeString(1878215273);
		deviceLabel.TextAlign = ContentAlignment.MiddleLeft;
		deviceLabel.Font = new Font(StringResources.DecodeString(1878198237), 9.5F, FontStyle.Regular, GraphicsUnit.Point, (Byte)177);
		deviceLabel.ForeColor = AccentColor;
		Controls.Add(deviceLabel);

		deviceComboBox = new ComboBox();
		// Starting with no selection matters, because RefreshDeviceList treats -1 as a request to
		// pick the first device.
		deviceComboBox.SelectedIndex = -1;
		deviceComboBox.Size = new Size(DpiScaler.ScaleX(320), DpiScaler.ScaleY(20));
		deviceComboBox.Location = new Point(DpiScaler.ScaleX(174), DpiScaler.ScaleY(270));
		Controls.Add(deviceComboBox);

		// The timer is created stopped; InitializeControls enables it after the first fill.
		refreshTimer = new Timer();
		refreshTimer.Interval = 500;
		refreshTimer.Tick += refreshTimer_Tick;

		// buttons
		completeButton = new Button();
		cancelButton = new Button();
		syncButton = new Button();

		// Buttons are placed from the page's size as it stands here, 42 units above the bottom
		// before scaling; cancel starts 111 units left of sync, which leaves a 6-unit gap between
		// the 105-wide buttons.
		completeButton.Location = new Point(DpiScaler.ScaleX(12), Height - DpiScaler.ScaleY(42));
		completeButton.Name = StringResources.DecodeString(1878206410);
		completeButton.Size = new Size(DpiScaler.ScaleX(105), DpiScaler.ScaleY(25));
		completeButton.TabIndex = 1;
		completeButton.Text = StringResources.DecodeString(1878201257);
		completeButton.UseVisualStyleBackColor = true;
		completeButton.Font = new Font(StringResources.DecodeString(1878198237), 8.25F, FontStyle.Regular, GraphicsUnit.Point, (Byte)177);
		completeButton.KeyDown += HandleKeyDown;
		completeButton.Click += completeButton_Click;
		Controls.Add(completeButton);

		cancelButton.Location = new Point(Width - DpiScaler.ScaleX(228), Height - DpiScaler.ScaleY(42));
		cancelButton.Name = StringResources.DecodeString(1878206460);
		cancelButton.Size = new Size(DpiScaler.ScaleX(105), DpiScaler.ScaleY(25));
		cancelButton.TabIndex = 1;
		cancelButton.Text = StringResources.DecodeString(1878206432);
		cancelButton.UseVisualStyleBackColor = true;
		cancelButton.Font = new Font(StringResources.DecodeString(1878198237), 8.25F, FontStyle.Regular, GraphicsUnit.Point, (Byte)177);
		cancelButton.KeyDown += HandleKeyDown;
		cancelButton.Click += cancelButton_Click;
		Controls.Add(cancelButton);

		syncButton.Location = new Point(Width - DpiScaler.ScaleX(117), Height - DpiScaler.ScaleY(42));
		syncButton.Name = StringResources.DecodeString(1878206354);
		syncButton.Size = new Size(DpiScaler.ScaleX(105), DpiScaler.ScaleY(25));
		syncButton.TabIndex = 1;
		syncButton.Text = StringResources.DecodeString(1878206340);
		syncButton.UseVisualStyleBackColor = true;
		syncButton.Font = new Font(StringResources.DecodeString(1878198237), 8.25F, FontStyle.Regular, GraphicsUnit.Point, (Byte)177);
		syncButton.KeyDown += HandleKeyDown;
		syncButton.Click += syncButton_Click;
		Controls.Add(syncButton);

		Paint += DevicePickerForm_Paint;
		Disposed += DevicePickerForm_Disposed;

		TabStop = false;
		ResumeLayout(false);
	}

	public override void InitializeControls()
	{
		// On failure RegisterService has already shown its error, so the page just ends with
		// Cancel.
		Boolean success = this.RegisterService();
		if (!success)
		{
			this.RaiseResult(DialogResult.Cancel);
			return;
		}

		if (success)
		{
			this.RefreshDeviceList();
			// Clearing the flag after the first fill drops callbacks that came in during
			// registration or during that fill.
			DevicePickerForm.CallbackReceived = false;
			this.refreshTimer.Enabled = true;
		}
	}

	private bool RegisterService()
	{
		int tempRet;

		// Each nativeApi call returns 0 on success; a nonzero result stops the sequence with its
		// own error number, 6, 7 or 8, and returns false.
		try
		{
			tempRet = 0;

			tempRet = this.nativeApi.IntBinaryProc(this.nativeApi.ModeThree, 0);
			if (tempRet != 0)
			{
				ErrorReporter2.ShowError(6);
				return false;
			}

			// windowHandle is filled by reference here and passed to every later nativeApi call in
			// this class, teardown included.
			tempRet = this.nativeApi.RefIntProc(ref this.windowHandle);
			if (tempRet != 0)
			{
				ErrorReporter2.ShowError(7);
				return false;
			}

			// Keeping the delegate in a static field holds a reference, so the garbage collector
			// can't reclaim it while native code has it; teardown passes the same instance.
			DevicePickerForm.callbackDelegate = new NativeInterop.DeviceNotifyCallbackDelegate(DevicePickerForm.OnDeviceEvent);
			tempRet = this.nativeApi.IntIntHandleProc(this.windowHandle, 16, callbackDelegate);
			if (tempRet != 0)
			{
				ErrorReporter2.ShowError(8);
				return false;
			}
		}
		catch
		{
			// Any exception shows an AboutDialog instead of an error number and counts as failure.
			AboutDialog aboutDialog = new AboutDialog();
			aboutDialog.ShowDialog();

			return false;
		}

		return true;
	}

	/// <summary>
	/// Runs when native code calls back; it touches no controls and returns 0, leaving the rebuild
	/// to refreshTimer_Tick. The flag is static, so all instances share it.
	/// </summary>
	public static int OnDeviceEvent(int service, [MarshalAs(UnmanagedType.LPWStr)] string message)
	{
		Int32 result = 0;

		try
		{
			DevicePickerForm.CallbackReceived = true;

			result = 0;
		}
		catch
		{
			DevicePickerForm.CallbackReceived = true;
		}

		return result;
	}

	private void refreshTimer_Tick(Object sender, EventArgs e)
	{
		if (DevicePickerForm.CallbackReceived == true)
		{
			// The flag is cleared before the rebuild, so a callback arriving during the rebuild
			// sets it again and causes another rebuild on a later tick.
			DevicePickerForm.CallbackReceived = false;

			// stop looking
			this.refreshTimer.Enabled = false;

			this.RefreshDeviceList();

			this.refreshTimer.Enabled = true;
		}
	}

	private Boolean RefreshDeviceList()
	{
		try
		{
			Int32 tempRet = 0;
			// The index is saved before Clear, which resets the selection, so it can be restored
			// below.
			Int32 selIndex = this.deviceComboBox.SelectedIndex;

			// clear the list
			this.deviceComboBox.Items.Clear();

			Int32 tempCount = 0;
			// The first call only gets the count; with 0 the list stays empty and no buffer is
			// allocated.
			tempRet = this.nativeApi.IntRefIntProc(this.windowHandle, ref tempCount);
			if (tempRet != 0)
			{
				ErrorReporter2.ShowError(9);
				return false;
			}

			if (tempCount > 0)
			{
				// add each one to the combo box
				var serverArray = new NativeInterop.CONAPI_DEVICE[tempCount];
				var serverArrayPtr = IntPtr.Zero;

				serverArrayPtr = System.Runtime.InteropServices.Marshal.AllocHGlobal(tempCount * System.Runtime.InteropServices.Marshal.SizeOf(typeof(NativeInterop.CONAPI_DEVICE)));

				// The second call fills the block and updates tempCount by reference; the loop
				// uses the count as returned here.
				tempRet = this.nativeApi.IntRefIntPtrProc(this.windowHandle, ref tempCount, serverArrayPtr);
				if (tempRet != 0)
				{
					ErrorReporter2.ShowError(10);
					return false;
				}

				for (Int32 i = 0; i < tempCount; i++)
				{
					// Entry i starts at base + i × structure size, so entry 2 of a 40-byte
					// structure is 80 bytes in; the sum is done in Int64 so addresses aren't cut
					// to 32 bits.
					Int64 tempOffset = serverArrayPtr.ToInt64() + i * System.Runtime.InteropServices.Marshal.SizeOf(typeof(NativeInterop.CONAPI_DEVICE));
					IntPtr tempPtr = new IntPtr(tempOffset);
					serverArray[i] = (NativeInterop.CONAPI_DEVICE)System.Runtime.InteropServices.Marshal.PtrToStructure(tempPtr, typeof(NativeInterop.CONAPI_DEVICE));
					// The friendly name becomes the label, the serial number becomes the id from
					// GetDeviceId, and the manufacturer becomes the extra text in ToString.
					DeviceItem tempInfo = new DeviceItem(serverArray[i].pstrFriendlyName, serverArray[i].pstrSerialNumber, serverArray[i].pstrManufacturer);
					this.deviceComboBox.Items.Add(tempInfo);
				}

				// The block goes back to native code with the count before FreeHGlobal; this call
				// still receives the pointer, so the free must stay after it.
				tempRet = this.nativeApi.IntPtrProc(tempCount, serverArrayPtr);
				if (tempRet != 0)
				{
					ErrorReporter2.ShowError(11);
					return false;
				}

				System.Runtime.InteropServices.Marshal.FreeHGlobal(serverArrayPtr);
			}

			// With no earlier selection the first device is picked; an earlier index is kept only
			// if it is still in range, so index 3 with 2 new devices leaves nothing selected.
			if (selIndex == -1)
			{
				if (this.deviceComboBox.Items.Count > 0)
				{
					this.deviceComboBox.SelectedIndex = 0;
				}
			}
			else if (selIndex < this.deviceComboBox.Items.Count)
			{
				this.deviceComboBox.SelectedIndex = selIndex;
			}
		}
		catch (Exception)
		{
			ErrorReporter2.ShowError(12);
			return false;
		}

		return true;
	}

	private void syncButton_Click(Object sender, EventArgs e)
	{
		if (this.deviceComboBox.SelectedIndex != -1)
		{
			DeviceItem tempInfo = (DeviceItem)this.deviceComboBox.Items[this.deviceComboBox.SelectedIndex];

			// Do the actual sync
			EncryptedFileStore tempDestination = new EncryptedFileStore(tempInfo.GetDeviceId());
			Boolean syncSuccess = tempDestination.Synchronize(this.GetOwner());

			// this setting is used to display the successful sync msg.
			if (syncSuccess == true)
			{
				// With the success message on (1), a false from ShowConfirmDialog switches the
				// setting to 0 and saves it, so later syncs skip the dialog.
				if (AppConfig.Get.DisplaySuccessfulSyncMsg == 1 && !WizardPage.ShowConfirmDialog(this.GetOwner()))
				{
					// reset the preference
					AppConfig.Get.DisplaySuccessfulSyncMsg = 0;
					AppConfig.Save();
				}
			}

			// The page closes with OK whether or not Synchronize succeeded.
			this.RaiseResult(DialogResult.OK);
		}
		else
		{
			// When nothing is selected, a message is shown and the page stays open.
			MessageBoxHelper.Show(StringResources.DecodeString(1878215196), // msg
										StringResources.DecodeString(1878215172),  // title
										StringResources.DecodeString(1878215205),  // default caption
										MessageBoxButtons.OK);            // buttons
		}
	}

	private void cancelButton_Click(Object sender, EventArgs e)
	{
		this.RaiseResult(DialogResult.Cancel);
	}

	private void completeButton_Click(Object sender, EventArgs e)
	{
		this.RaiseCompleted();
	}

	private void DevicePickerForm_Paint(Object sender, PaintEventArgs e)
	{
		// Three text lines and three big labels start below the header height that PaintHeader
		// returns and step down 42 scaled units each; the labels are centered in the left 76-unit
		// column.
		Int32 tempHeight = this.PaintHeader(e);
		Font tempFont = new Font(StringResources.DecodeString(1878198237), 9.5F, FontStyle.Regular, GraphicsUnit.Point, (Byte)0);
		Brush tempBrush = new SolidBrush(AccentColor);
		StringFormat tempStrFormat = new StringFormat();
		tempStrFormat.Alignment = StringAlignment.Near;
		tempStrFormat.FormatFlags = StringFormatFlags.NoWrap;
		tempStrFormat.LineAlignment = StringAlignment.Near;

		RectangleF tempRctF = new RectangleF((Single)DpiScaler.ScaleX(76), (Single)(tempHeight + DpiScaler.ScaleY(24)), (Single)(this.Width - DpiScaler.ScaleX(86)), (Single)DpiScaler.ScaleY(18));
		e.Graphics.DrawString(StringResources.DecodeString(1878214712), tempFont, tempBrush, tempRctF, tempStrFormat);
		tempRctF.Offset(0, DpiScaler.ScaleY(42));
		e.Graphics.DrawString(StringResources.DecodeString(1878218734), tempFont, tempBrush, tempRctF, tempStrFormat);
		tempRctF.Offset(0, DpiScaler.ScaleY(42));
		e.Graphics.DrawString(StringResources.DecodeString(1878218585), tempFont, tempBrush, tempRctF, tempStrFormat);

		Font tempNumberFont = new Font(StringResources.DecodeString(1878198237), 18.0F, FontStyle.Bold, GraphicsUnit.Point, (Byte)0);
		tempStrFormat.Alignment = StringAlignment.Center;
		tempRctF = new RectangleF(0, tempHeight + DpiScaler.ScaleY(18), DpiScaler.ScaleX(76), DpiScaler.ScaleY(40));
		e.Graphics.DrawString(StringResources.DecodeString(1878200910), tempNumberFont, tempBrush, tempRctF, tempStrFormat);
		tempRctF.Offset(0, DpiScaler.ScaleY(42));
		e.Graphics.DrawString(StringResources.DecodeString(1878205993), tempNumberFont, tempBrush, tempRctF, tempStrFormat);
		tempRctF.Offset(0, DpiScaler.ScaleY(42));
		e.Graphics.DrawString(StringResources.DecodeString(1878205985), tempNumberFont, tempBrush, tempRctF, tempStrFormat);

		this.PaintFooter(e);
	}

	private void DevicePickerForm_Disposed(Object sender, EventArgs e)
	{
		// Teardown ignores exceptions, so disposal never throws.
		try
		{
			Int32 tempRet;

			// The handle calls run only if RegisterService got a handle; any nonzero result
			// returns at once and skips the remaining steps.
			if (windowHandle != 0)
			{
				tempRet = this.nativeApi.IntIntHandleProc(this.windowHandle, 32, callbackDelegate);
				if (tempRet != 0)
				{
					return;
				}

				tempRet = this.nativeApi.CallbackProc(this.windowHandle);
				if (tempRet != 0)
				{
					return;
				}

				// Zeroing the handle makes a repeated teardown skip the handle calls.
				this.windowHandle = 0;
			}
			tempRet = this.nativeApi.IntUnaryProc(0);
			if (tempRet != 0)
			{
				return;
			}
		}
		catch
		{
		}
	}
}
