/*
 * These types support a Windows Forms application: two dialogs, a native-library loader, a bit
 * reader and a bitmap helper. ConfirmDialog shows two strings from a SecureContainer and records
 * in Result which button closed it. MessageDialog measures its message to choose between two
 * window sizes, shows either an OK button or a two-button pair, and draws the text itself on each
 * repaint. NativeApi loads a SQLite interop DLL picked by process bitness and binds its exports to
 * delegate fields, freeing the library when finalized. BitReader serves bits least-significant
 * first from a byte array given to SetBuffer, refilling 16 bits at a time, and
 * RoundedBitmapFactory paints a gradient rounded rectangle into a new ARGB bitmap.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Windows.Forms;

public sealed class ConfirmDialog : Form
{
	public enum ConfirmResult
	{
		GoBack,
		Continue
	}
	/// <summary>
	/// Starts as GoBack, so only a click on the Continue button makes it Continue; callers read it
	/// once the form has closed.
	/// </summary>
	public ConfirmResult Result = ConfirmResult.GoBack;
	private System.ComponentModel.IContainer components;
	private System.Windows.Forms.Label descriptionLabel;
	private System.Windows.Forms.Button continueButton;
	private System.Windows.Forms.Button goBackButton;
	private System.Windows.Forms.Label strengthCaptionLabel;
	private System.Windows.Forms.Label proposedPasswordCaptionLabel;
	private System.Windows.Forms.Label strengthLabel;
	private System.Windows.Forms.Label proposedPasswordLabel;
	/// <summary>
	/// InitializeComponent must run first because it creates the labels; the two assignments then
	/// overwrite the designer placeholder texts.
	/// </summary>
	public ConfirmDialog(SecureContainer container)
	{
		this.InitializeComponent();
		// Caption is shown beside the strength caption and RootFileName beside the
		// proposed-password caption.
		this.strengthLabel.Text = container.Caption;
		this.proposedPasswordLabel.Text = container.RootFileName;
	}
	private void ContinueButton_Click(object sender, System.EventArgs e)
	{
		// Result is set before Close so a caller waiting on the dialog sees the choice as soon as
		// it returns.
		Result = ConfirmResult.Continue;
		this.Close();
	}
	private void GoBackButton_Click(object sender, System.EventArgs e)
	{
		Result = ConfirmResult.GoBack;
		this.Close();
	}
	protected override void Dispose(bool disposing)
	{
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}
	/// <summary>
	/// Description text and both button images come from the resource manager under literal keys,
	/// so those keys must exist in this form's resources. ControlBox is false, so the title bar
	/// offers no close box and the two buttons are the intended way out.
	/// </summary>
	private void InitializeComponent()
	{
		System.ComponentModel.ComponentResourceManager resourceManager = new System.ComponentModel.ComponentResourceManager(typeof(ConfirmDialog));
		this.descriptionLabel = new System.Windows.Forms.Label();
		this.continueButton = new System.Windows.Forms.Button();
		this.goBackButton = new System.Windows.Forms.Button();
		this.strengthCaptionLabel = new System.Windows.Forms.Label();
		this.proposedPasswordCaptionLabel = new System.Windows.Forms.Label();
		this.strengthLabel = new System.Windows.Forms.Label();
		this.proposedPasswordLabel = new System.Windows.Forms.Label();
		this.SuspendLayout();
		this.descriptionLabel.Location = new System.Drawing.Point(12, 16);
		this.descriptionLabel.Name = "StrongPasswordLabel";
		this.descriptionLabel.Size = new System.Drawing.Size(461, 45);
		this.descriptionLabel.TabIndex = 0;
		this.descriptionLabel.Text = resourceManager.GetString("StrongPasswordLabel.Text");
		this.continueButton.Image = ((System.Drawing.Image)(resourceManager.GetObject("StrongPasswordOk.Image")));
		this.continueButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
		this.continueButton.Location = new System.Drawing.Point(12, 151);
		this.continueButton.Name = "StrongPasswordOk";
		this.continueButton.Padding = new System.Windows.Forms.Padding(4);
		this.continueButton.Size = new System.Drawing.Size(225, 63);
		this.continueButton.TabIndex = 2;
		this.continueButton.Text = "Continue";
		this.continueButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
		this.continueButton.Click += new System.EventHandler(this.ContinueButton_Click);
		this.goBackButton.Image = ((System.Drawing.Image)(resourceManager.GetObject("StrongPasswordGoBack.Image")));
		this.goBackButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
		this.goBackButton.Location = new System.Drawing.Point(248, 151);
		this.goBackButton.Name = "StrongPasswordGoBack";
		this.goBackButton.Padding = new System.Windows.Forms.Padding(4);
		this.goBackButton.Size = new System.Drawing.Size(225, 63);
		this.goBackButton.TabIndex = 3;
		this.goBackButton.Text = "Go back and chose new password";
		this.goBackButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
		this.goBackButton.Click += new System.EventHandler(this.GoBackButton_Click);
		this.strengthCaptionLabel.AutoSize = true;
		this.strengthCaptionLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.strengthCaptionLabel.Location = new System.Drawing.Point(33, 74);
		this.strengthCaptionLabel.Name = "StrongPasswordStr";
		this.strengthCaptionLabel.Size = new System.Drawing.Size(81, 13);
		this.strengthCaptionLabel.TabIndex = 4;
		this.strengthCaptionLabel.Text = "Password Str.:";
		this.proposedPasswordCaptionLabel.AutoSize = true;
		this.proposedPasswordCaptionLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.proposedPasswordCaptionLabel.Location = new System.Drawing.Point(12, 97);
		this.proposedPasswordCaptionLabel.Name = "StrongPasswordProposedPass";
		this.proposedPasswordCaptionLabel.Size = new System.Drawing.Size(102, 13);
		this.proposedPasswordCaptionLabel.TabIndex = 5;
		this.proposedPasswordCaptionLabel.Text = "Proposed Password:";
		this.strengthLabel.AutoEllipsis = true;
		this.strengthLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.strengthLabel.Location = new System.Drawing.Point(120, 74);
		this.strengthLabel.Name = "StrongPasswordStrLbl";
		this.strengthLabel.Size = new System.Drawing.Size(351, 13);
		this.strengthLabel.TabIndex = 6;
		this.strengthLabel.Text = "Weak now";
		this.proposedPasswordLabel.AutoEllipsis = true;
		this.proposedPasswordLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.proposedPasswordLabel.Location = new System.Drawing.Point(120, 97);
		this.proposedPasswordLabel.Name = "StrongPasswordProposedPassLbl";
		this.proposedPasswordLabel.Size = new System.Drawing.Size(351, 13);
		this.proposedPasswordLabel.TabIndex = 7;
		this.proposedPasswordLabel.Text = "TOTALLY";
		this.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
		this.ClientSize = new System.Drawing.Size(485, 231);
		this.ControlBox = false;
		this.Controls.Add(this.proposedPasswordLabel);
		this.Controls.Add(this.strengthLabel);
		this.Controls.Add(this.proposedPasswordCaptionLabel);
		this.Controls.Add(this.strengthCaptionLabel);
		this.Controls.Add(this.goBackButton);
		this.Controls.Add(this.continueButton);
		this.Controls.Add(this.descriptionLabel);
		this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "StrongPasswordDialog";
		this.ShowInTaskbar = false;
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		this.Text = "This is very strong password!";
		this.TopMost = true;
		this.ResumeLayout(false);
		this.PerformLayout();
	}
}
/// <summary>
/// The caller gets the choice through the DialogResult values attached to the buttons, since no
/// click handlers are wired.
/// </summary>
public sealed class MessageDialog : BaseForm2
{
	private System.ComponentModel.IContainer components;
	private System.Windows.Forms.Button okButton;
	private System.Windows.Forms.Button yesButton;
	private System.Windows.Forms.Button noButton;
	/// <summary>
	/// Kept only for MessageDialog_Paint, which draws it on every repaint; no control holds the
	/// text.
	/// </summary>
	private string messageText;
	private System.Windows.Forms.MessageBoxDefaultButton defaultButton;
	public MessageDialog(string title, string header, string message, System.Windows.Forms.MessageBoxButtons buttons, System.Windows.Forms.MessageBoxDefaultButton defaultChoice)
	{
		this.Width = 420;
		this.Height = 240;
		// Measures against the 420x240 size set just above. InitializeComponent sets its own
		// ClientSize, so the larger 540x300 size is applied again after it.
		bool enlarge = !this.FitsDefaultSize(message);
		if (enlarge)
		{
			this.Width = 540;
			this.Height = 300;
		}
		this.InitializeComponent();
		if (enlarge)
		{
			this.Width = 540;
			this.Height = 300;
		}
		this.Text = title;
		this.defaultButton = defaultChoice;
		this.Caption = header;
		this.messageText = message;
		// The resource name must match an embedded resource exactly, otherwise the stream is null
		// and Image.FromStream throws, aborting construction.
		this.MessageImage = System.Drawing.Image.FromStream(this.GetType().Assembly.GetManifestResourceStream("image_safewallet_customform_warning.png"));
		// OK shows okButton and returns early, skipping tab order; OKCancel reuses the yes/no pair
		// relabelled with OK and Cancel results; any other value leaves all three buttons hidden.
		switch (buttons)
		{
		case MessageBoxButtons.OK:
			this.okButton.Visible = true;
			return;
		case MessageBoxButtons.OKCancel:
		case MessageBoxButtons.YesNo:
			this.yesButton.Visible = true;
			this.noButton.Visible = true;
			if (buttons == MessageBoxButtons.OKCancel)
			{
				this.yesButton.Text = "OK";
				this.yesButton.DialogResult = System.Windows.Forms.DialogResult.OK;
				this.noButton.Text = "Cancel";
				this.noButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			}
			// Tab order decides which button of the pair takes focus first: Button1 gives the
			// first button TabIndex 1, Button2 gives it to the second. Button3 leaves both at the
			// designer value of 17.
			switch (defaultChoice)
			{
			case MessageBoxDefaultButton.Button1:
				this.noButton.TabIndex = 2;
				this.yesButton.TabIndex = 1;
				break;
			case MessageBoxDefaultButton.Button2:
				this.noButton.TabIndex = 1;
				this.yesButton.TabIndex = 2;
				break;
			}
			break;
		}
	}
	protected override void Dispose(bool disposing)
	{
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}
	/// <summary>
	/// okButton and noButton share the location (335, 231), which works because the constructor
	/// never makes both visible; all three are anchored top-right so they follow the right edge
	/// when the form is enlarged.
	/// </summary>
	private void InitializeComponent()
	{
		this.okButton = new System.Windows.Forms.Button();
		this.yesButton = new System.Windows.Forms.Button();
		this.noButton = new System.Windows.Forms.Button();
		this.SuspendLayout();
		this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.okButton.BackColor = System.Drawing.Color.Transparent;
		this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
		this.okButton.Location = new System.Drawing.Point(335, 231);
		this.okButton.Margin = new System.Windows.Forms.Padding(48, 22, 48, 22);
		this.okButton.Name = "OKButton";
		this.okButton.Size = new System.Drawing.Size(95, 25);
		this.okButton.TabIndex = 17;
		this.okButton.Text = "OK";
		this.okButton.UseVisualStyleBackColor = false;
		this.okButton.Visible = false;
		this.yesButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.yesButton.BackColor = System.Drawing.Color.Transparent;
		this.yesButton.DialogResult = System.Windows.Forms.DialogResult.Yes;
		this.yesButton.Location = new System.Drawing.Point(232, 231);
		this.yesButton.Margin = new System.Windows.Forms.Padding(48, 22, 48, 22);
		this.yesButton.Name = "YesButton";
		this.yesButton.Size = new System.Drawing.Size(95, 25);
		this.yesButton.TabIndex = 17;
		this.yesButton.Text = "Yes";
		this.yesButton.UseVisualStyleBackColor = false;
		this.yesButton.Visible = false;
		this.noButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.noButton.BackColor = System.Drawing.Color.Transparent;
		this.noButton.DialogResult = System.Windows.Forms.DialogResult.No;
		this.noButton.Location = new System.Drawing.Point(335, 231);
		this.noButton.Margin = new System.Windows.Forms.Padding(48, 22, 48, 22);
		this.noButton.Name = "NoButton";
		this.noButton.Size = new System.Drawing.Size(95, 25);
		this.noButton.TabIndex = 17;
		this.noButton.Text = "No";
		this.noButton.UseVisualStyleBackColor = false;
		this.noButton.Visible = false;
		this.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
		this.BackColor = System.Drawing.Color.White;
		this.ClientSize = new System.Drawing.Size(441, 266);
		this.Controls.Add(this.okButton);
		this.Controls.Add(this.yesButton);
		this.Controls.Add(this.noButton);
		this.Location = new System.Drawing.Point(0, 0);
		this.Margin = new System.Windows.Forms.Padding(48, 22, 48, 22);
		this.Name = "MessageForm";
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
		this.Paint += new System.Windows.Forms.PaintEventHandler(this.MessageDialog_Paint);
		this.Shown += new System.EventHandler(this.MessageDialog_Shown);
		this.ResumeLayout(false);
	}
	/// <summary>
	/// Tests against the same area MessageDialog_Paint draws into: client size minus 110 wide and
	/// 120 high, DPI-scaled. True only when all four checks hold. For example, with a 400x200
	/// client and unit scaling the bounds are 290x80; if font.Height is 13, six lines pass (78 ≤
	/// 80) and a seventh fails.
	/// </summary>
	private bool FitsDefaultSize(string text)
	{
		System.Drawing.Font font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		System.Drawing.Rectangle layoutRectangle = this.ClientRectangle;
		System.Drawing.SizeF bounds = new System.Drawing.SizeF(layoutRectangle.Width - DpiScaler.ScaleX(110), this.ClientRectangle.Height - DpiScaler.ScaleY(120));
		System.Drawing.StringFormat format = new System.Drawing.StringFormat();
		format.Alignment = System.Drawing.StringAlignment.Near;
		format.LineAlignment = System.Drawing.StringAlignment.Near;
		System.Drawing.Graphics gr = this.CreateGraphics();
		// charactersFitted below text.Length means the layout box truncated the text, which the
		// third check catches even when the measured size looks small enough.
		System.Drawing.SizeF strSize = gr.MeasureString(text, font, bounds, format, out int charactersFitted, out int linesFitted);
		// A null message throws here, so the constructor needs a non-null string; an empty string
		// fits.
		return (bounds.Height >= strSize.Height) & (bounds.Width >= strSize.Width) & (charactersFitted == text.Length) & (linesFitted * font.Height <= bounds.Height);
	}
	/// <summary>
	/// The text box begins at (98, 60) and is 110 narrower than the client, leaving a 12-pixel
	/// right margin at unit scale; its size equals the bounds FitsDefaultSize measured. Font, brush
	/// and format are created and disposed on every paint.
	/// </summary>
	private void MessageDialog_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
	{
		System.Drawing.Font font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		System.Drawing.Brush brush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(0, 106, 155));
		System.Drawing.Rectangle layoutRectangle = new System.Drawing.Rectangle(DpiScaler.ScaleX(98), DpiScaler.ScaleY(60), this.ClientRectangle.Width - DpiScaler.ScaleX(110), this.ClientRectangle.Height - DpiScaler.ScaleY(120));
		System.Drawing.StringFormat format = new System.Drawing.StringFormat();
		format.Alignment = System.Drawing.StringAlignment.Near;
		format.LineAlignment = System.Drawing.StringAlignment.Near;
		e.Graphics.DrawString(this.messageText, font, brush, layoutRectangle, format);
		format.Dispose();
		brush.Dispose();
		font.Dispose();
	}
	private void MessageDialog_Shown(object sender, System.EventArgs e)
	{
	}
}
/// <summary>
/// If the DLL fails to load, every delegate field stays null, so callers must check a field before
/// invoking it.
/// </summary>
internal sealed class NativeApi
{
	private System.IntPtr libraryHandle;
	public delegate int IntBinaryFunc(int p0, int p1);
	public delegate int IntUnaryFunc(int p0);
	public delegate int IntNoArgFunc();
	public delegate int IntUnaryCallback(int p0);
	public delegate int RefIntFunc(ref int p0);
	public delegate int IntRefIntFunc(int p0, ref int p1);
	public delegate int IntRefIntPtrFunc(int p0, ref int p1, System.IntPtr p2);
	/// <summary>
	/// LPWStr marshals the string as a null-terminated UTF-16 buffer for the call.
	/// </summary>
	public delegate int IntStringPtrFunc(int p0, [MarshalAs(UnmanagedType.LPWStr)] string p1, System.IntPtr p2);
	public delegate int IntPtrFunc(int p0, System.IntPtr p1);
	public delegate int IntPairFunc(int p0, int p1);
	/// <summary>
	/// The native side receives a function pointer to the managed callback, so the caller must keep
	/// that delegate referenced for as long as native code may call it.
	/// </summary>
	public delegate int IntIntHandleFunc(int p0, int p1, NativeInterop.DeviceNotifyCallbackDelegate p2);
	public delegate int IntTwoStringFunc(int p0, [MarshalAs(UnmanagedType.LPWStr)] string p1, [MarshalAs(UnmanagedType.LPWStr)] string p2);
	public delegate int IntMultiArgFunc(int p0, int p1, int p2, System.IntPtr p3, ref int p4, ref System.IntPtr p5);
	public delegate int IntRefPtrFunc(int p0, ref System.IntPtr p1);
	public delegate int IntStringsFunc(int p0, int p1, [MarshalAs(UnmanagedType.LPWStr)] string p2, [MarshalAs(UnmanagedType.LPWStr)] string p3, [MarshalAs(UnmanagedType.LPWStr)] string p4);
	public delegate int IntStringRefPtrFunc(int p0, [MarshalAs(UnmanagedType.LPWStr)] string p1, int p2, ref System.IntPtr p3);
	public delegate int IntPtrCallback(int p0, System.IntPtr p1);
	public IntBinaryFunc IntBinaryProc;
	public IntUnaryFunc IntUnaryProc;
	public IntNoArgFunc IntNoArgProc;
	public RefIntFunc RefIntProc;
	public IntUnaryCallback CallbackProc;
	public IntRefIntFunc IntRefIntProc;
	public IntRefIntPtrFunc IntRefIntPtrProc;
	public IntStringPtrFunc IntStringPtrProc;
	public IntPtrFunc IntPtrProc;
	public IntPairFunc IntPairProc;
	public IntTwoStringFunc IntTwoStringProc;
	public IntIntHandleFunc IntIntHandleProc;
	public IntMultiArgFunc IntMultiArgProc;
	public IntRefPtrFunc IntRefPtrProc;
	public IntStringsFunc IntStringsProc;
	public IntStringRefPtrFunc IntStringRefPtrProc;
	public IntPtrCallback IntPtrCallbackProc;
	[DllImport("kernel32.dll", EntryPoint = "LoadLibrary", SetLastError = true, CharSet = CharSet.Ansi)]
	private static extern System.IntPtr LoadLibrary([MarshalAs(UnmanagedType.LPStr)] string fileName);
	[DllImport("kernel32.dll", EntryPoint = "GetProcAddress", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
	internal static extern System.IntPtr GetProcAddress(System.IntPtr module, string procName);
	[DllImport("kernel32.dll", EntryPoint = "FreeLibrary", SetLastError = true, CharSet = CharSet.Ansi)]
	private static extern bool FreeLibrary(System.IntPtr module);
	public short ModeOne = 30;
	public short ModeTwo = 31;
	public short ModeThree = 32;
	public NativeApi()
	{
		// IntPtr.Size is 8 only in a 64-bit process, which selects the first file name; the DLL
		// must match the process bitness or loading fails.
		this.libraryHandle = LoadLibrary(System.IntPtr.Size == 8 ? "SQLite.Interop.110.dll" : "SQLite.Interop.092.dll");
		// Returning here leaves every delegate field null and libraryHandle zero.
		if (this.libraryHandle == System.IntPtr.Zero)
		{
			return;
		}
		// A missing export makes GetProcAddress return zero, and GetDelegateForFunctionPointer
		// throws on a zero pointer, so one absent export aborts the constructor with the library
		// still loaded.
		System.IntPtr functionPointer = GetProcAddress(this.libraryHandle, "sqlite3_reset");
		this.IntBinaryProc = (IntBinaryFunc)Marshal.GetDelegateForFunctionPointer(functionPointer, typeof(IntBinaryFunc));
		functionPointer = GetProcAddress(this.libraryHandle, "sqlite3_prepare16_v2");
		this.IntUnaryProc = (IntUnaryFunc)Marshal.GetDelegateForFunctionPointer(functionPointer, typeof(IntUnaryFunc));
		functionPointer = GetProcAddress(this.libraryHandle, "sqlite3_prepare_v2");
		this.IntNoArgProc = (IntNoArgFunc)Marshal.GetDelegateForFunctionPointer(functionPointer, typeof(IntNoArgFunc));
		functionPointer = GetProcAddress(this.libraryHandle, "sqlite3_finalize");
		this.RefIntProc = (RefIntFunc)Marshal.GetDelegateForFunctionPointer(functionPointer, typeof(RefIntFunc));
		functionPointer = GetProcAddress(this.libraryHandle, "sqlite3_step");
		this.CallbackProc = (IntUnaryCallback)Marshal.GetDelegateForFunctionPointer(functionPointer, typeof(IntUnaryCallback));
		functionPointer = GetProcAddress(this.libraryHandle, "sqlite3_reset");
		this.IntRefIntProc = (IntRefIntFunc)Marshal.GetDelegateForFunctionPointer(functionPointer, typeof(IntRefIntFunc));
		functionPointer = GetProcAddress(this.libraryHandle, "sqlite3_bind_blob");
		this.IntRefIntPtrProc = (IntRefIntPtrFunc)Marshal.GetDelegateForFunctionPointer(functionPointer, typeof(IntRefIntPtrFunc));
		functionPointer = GetProcAddress(this.libraryHandle, "sqlite3_bind_text16");
		this.IntStringPtrProc = (IntStringPtrFunc)Marshal.GetDelegateForFunctionPointer(functionPointer, typeof(IntStringPtrFunc));
		functionPointer = GetProcAddress(this.libraryHandle, "sqlite3_bind_double");
		this.IntPtrProc = (IntPtrFunc)Marshal.GetDelegateForFunctionPointer(functionPointer, typeof(IntPtrFunc));
		functionPointer = GetProcAddress(this.libraryHandle, "sqlite3_bind_int");
		this.IntPairProc = (IntPairFunc)Marshal.GetDelegateForFunctionPointer(functionPointer, typeof(IntPairFunc));
		functionPointer = GetProcAddress(this.libraryHandle, "sqlite3_bind_int64");
		this.IntTwoStringProc = (IntTwoStringFunc)Marshal.GetDelegateForFunctionPointer(functionPointer, typeof(IntTwoStringFunc));
		functionPointer = GetProcAddress(this.libraryHandle, "sqlite3_bind_null");
		this.IntIntHandleProc = (IntIntHandleFunc)Marshal.GetDelegateForFunctionPointer(functionPointer, typeof(IntIntHandleFunc));
		functionPointer = GetProcAddress(this.libraryHandle, "sqlite3_bind_text");
		this.IntMultiArgProc = (IntMultiArgFunc)Marshal.GetDelegateForFunctionPointer(functionPointer, typeof(IntMultiArgFunc));
		functionPointer = GetProcAddress(this.libraryHandle, "sqlite3_bind_parameter_index");
		this.IntRefPtrProc = (IntRefPtrFunc)Marshal.GetDelegateForFunctionPointer(functionPointer, typeof(IntRefPtrFunc));
		functionPointer = GetProcAddress(this.libraryHandle, "_sqlite3_open_interop");
		this.IntStringsProc = (IntStringsFunc)Marshal.GetDelegateForFunctionPointer(functionPointer, typeof(IntStringsFunc));
		functionPointer = GetProcAddress(this.libraryHandle, "_sqlite3_open16_interop");
		this.IntStringRefPtrProc = (IntStringRefPtrFunc)Marshal.GetDelegateForFunctionPointer(functionPointer, typeof(IntStringRefPtrFunc));
		functionPointer = GetProcAddress(this.libraryHandle, "_sqlite3_finalize_interop");
		this.IntPtrCallbackProc = (IntPtrCallback)Marshal.GetDelegateForFunctionPointer(functionPointer, typeof(IntPtrCallback));
	}
	/// <summary>
	/// Runs at garbage collection; no delegate taken from this instance may be called afterwards
	/// because its code is unloaded. With a zero handle the call simply fails.
	/// </summary>
	~NativeApi()
	{
		FreeLibrary(this.libraryHandle);
	}
}
/// <summary>
/// bitBuffer holds valid bits at its low end and bitCount counts them; array bytes are consumed in
/// pairs, so the unread range of buffer is kept even in length.
/// </summary>
public sealed class BitReader
{
	private byte[] buffer;
	private int bufferStart;
	private int bufferEnd;
	private uint bitBuffer;
	private int bitCount;
	/// <summary>
	/// Refills once, with two bytes, only when fewer than count bits are buffered, so a request is
	/// fully backed only when count ≤ bitCount + 16. Returns -1 when a refill is needed but the
	/// array is empty, even if some bits are still buffered.
	/// </summary>
	public int PeekBits(int count)
	{
		if (this.bitCount < count)
		{
			if (this.bufferStart == this.bufferEnd)
			{
				return -1;
			}
			// Example: bitCount 3 and next bytes 0x34, 0x12 ORs 0x1234 << 3 into bitBuffer and
			// raises bitCount to 19. Reading two bytes relies on the even-length invariant kept by
			// SetBuffer and ReadBytes.
			this.bitBuffer |= (uint)(this.buffer[this.bufferStart++] & 255 | (this.buffer[this.bufferStart++] & 255) << 8) << this.bitCount;
			this.bitCount += 16;
		}
		// The mask keeps the low count bits; count 9 gives 0x1FF.
		return (int)((long)(ulong)this.bitBuffer & (1 << count) - 1);
	}
	/// <summary>
	/// Does not check bitCount, so callers skip only bits a successful PeekBits already made
	/// available.
	/// </summary>
	public void SkipBits(int count)
	{
		this.bitBuffer >>= count;
		this.bitCount -= count;
	}
	/// <summary>
	/// On -1 nothing is consumed, so the same read can be retried after SetBuffer supplies more
	/// data.
	/// </summary>
	public int ReadBits(int count)
	{
		int bits = this.PeekBits(count);
		if (bits >= 0)
		{
			this.SkipBits(count);
		}
		return bits;
	}
	public int BufferedBitCount()
	{
		return this.bitCount;
	}
	public int BytesRemaining()
	{
		// Counts whole buffered bytes plus unread array bytes; for bitCount 13 and 4 array bytes
		// the result is 4 + 1 = 5.
		return this.bufferEnd - this.bufferStart + (this.bitCount >> 3);
	}
	public void AlignToByte()
	{
		// Drops the partial byte: bitCount 13 discards 5 bits and leaves 8.
		this.bitBuffer >>= (this.bitCount & 7);
		this.bitCount &= -8;
	}
	/// <summary>
	/// Looks only at the array; buffered bits may still remain when this is true.
	/// </summary>
	public bool IsAtEnd()
	{
		return this.bufferStart == this.bufferEnd;
	}
	/// <summary>
	/// Callers align first, since buffered bytes are drained before copying from the array. The
	/// return value can be below length when input runs out.
	/// </summary>
	public int ReadBytes(byte[] output, int offset, int length)
	{
		if (length < 0)
		{
			throw new System.ArgumentOutOfRangeException("Cannot read negative number of bytes.");
		}
		if ((this.bitCount & 7) != 0)
		{
			throw new System.InvalidOperationException("Bit buffer is not byte aligned!");
		}
		int copied = 0;
		while (this.bitCount > 0 && length > 0)
		{
			output[offset++] = (byte)this.bitBuffer;
			this.bitBuffer >>= 8;
			this.bitCount -= 8;
			length--;
			copied++;
		}
		if (length == 0)
		{
			return copied;
		}
		// The loop above ends with bitCount at 0 whenever length is still positive, so the
		// buffered bits are empty here.
		int available = this.bufferEnd - this.bufferStart;
		if (length > available)
		{
			length = available;
		}
		System.Array.Copy(this.buffer, this.bufferStart, output, offset, length);
		this.bufferStart += length;
		// If an odd number of array bytes remains, one moves into bitBuffer so PeekBits can keep
		// reading pairs; the difference is negative, and its low bit still gives parity in two's
		// complement.
		if ((this.bufferStart - this.bufferEnd & 1) != 0)
		{
			this.bitBuffer = (uint)this.buffer[this.bufferStart++];
			this.bitCount = 8;
		}
		return copied + length;
	}
	public void Reset()
	{
		this.bitBuffer = 0u;
		this.bufferStart = (this.bufferEnd = (this.bitCount = 0));
	}
	/// <summary>
	/// Refuses new data while unread array bytes remain; buffered bits are kept and the new bytes
	/// append above them.
	/// </summary>
	public void SetBuffer(byte[] data, int offset, int count)
	{
		if (data == null)
		{
			throw new System.ArgumentNullException(StringResources.DecodeString(1878202117));
		}
		if (offset < 0)
		{
			throw new System.ArgumentOutOfRangeException(StringResources.DecodeString(1878201987), StringResources.DecodeString(1878203285));
		}
		if (count < 0)
		{
			throw new System.ArgumentOutOfRangeException(StringResources.DecodeString(1878202156), StringResources.DecodeString(1878203285));
		}
		if (this.bufferStart < this.bufferEnd)
		{
			throw new System.InvalidOperationException("Older such buffer left over in inflater.");
		}
		int end = offset + count;
		// offset > end catches an int overflow of offset + count.
		if (offset > end || end > data.Length)
		{
			throw new System.ArgumentOutOfRangeException(StringResources.DecodeString(1878202156));
		}
		// An odd count moves the first byte into bitBuffer at the current bit position; count 5
		// leaves 4 bytes in the array, keeping pairs even.
		if ((count & 1) != 0)
		{
			this.bitBuffer |= (uint)((data[offset++] & 255) << this.bitCount);
			this.bitCount += 8;
		}
		this.buffer = data;
		this.bufferStart = offset;
		this.bufferEnd = end;
	}
}
internal sealed class RoundedBitmapFactory
{
	/// <summary>
	/// Fills the whole bitmap with backColor, fills a path of four 10x10 corner arcs and a middle
	/// band with the gradient, then draws a 1-pixel backColor border. The caller owns and must
	/// dispose the returned bitmap; a non-positive width or height makes the Bitmap constructor
	/// throw.
	/// </summary>
	public static Bitmap CreateRoundedBitmap(Color backColor, int bitmapWidth, int bitmapHeight, Color gradientStart, Color gradientEnd)
	{
		Size size = new System.Drawing.Size(10, 10);
		int x = 0;
		int y = 0;
		int width = bitmapWidth;
		int height = bitmapHeight;
		// This is the x of the right-hand corner boxes. For example, width 100 gives 90, height 40
		// gives bottom = 30, and the right arcs sit at x 89.
		int right = System.Convert.ToInt32(width - x - size.Width);
		int bottom = System.Convert.ToInt32(height - y - size.Height);
		float sweepAngle = 90f;
		Bitmap bitmap = null;
		try
		{
			bitmap = new System.Drawing.Bitmap(width, height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
			System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap);
			graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			System.Drawing.Rectangle rect = new System.Drawing.Rectangle(0, 0, width, height);
			System.Drawing.Brush brush = new SolidBrush(backColor);
			graphics.FillRectangle(brush, rect);
			brush.Dispose();
			System.Drawing.Rectangle topLeftArc = new System.Drawing.Rectangle(x, y, size.Width, size.Height);
			System.Drawing.Rectangle topRightArc = new System.Drawing.Rectangle(right - 1, y, size.Width, size.Height);
			System.Drawing.Rectangle bottomLeftArc = new System.Drawing.Rectangle(x, bottom - 1, size.Width, size.Height);
			System.Drawing.Rectangle bottomRightArc = new System.Drawing.Rectangle(right - 1, bottom - 1, size.Width, size.Height);
			// The band starts 5 pixels down, half a corner; for a 100x40 bitmap it spans x 0..98
			// and rows 5..33, joining the top and bottom arcs.
			System.Drawing.Rectangle band = new System.Drawing.Rectangle(x, y + 5, right + size.Width - 1, bottom - y - 1);
			System.Drawing.Drawing2D.GraphicsPath graphicsPath = new System.Drawing.Drawing2D.GraphicsPath();
			graphicsPath.AddArc(topLeftArc, 180f, sweepAngle);
			graphicsPath.AddArc(topRightArc, 270f, sweepAngle);
			graphicsPath.AddRectangle(band);
			graphicsPath.AddArc(bottomLeftArc, 90f, sweepAngle);
			// An arc starting at 360 degrees, the same as 0, sweeps from the right edge down to
			// the bottom for the lower-right corner.
			graphicsPath.AddArc(bottomRightArc, 360f, sweepAngle);
			System.Drawing.Rectangle gradientBounds = new System.Drawing.Rectangle(x, y, width - x * 2, height - y * 2);
			// An angle of 90 degrees runs the gradient from gradientStart at the top to
			// gradientEnd at the bottom.
			brush = new System.Drawing.Drawing2D.LinearGradientBrush(gradientBounds, gradientStart, gradientEnd, 90f);
			graphicsPath.CloseAllFigures();
			graphics.FillPath(brush, graphicsPath);
			brush.Dispose();
			// Width and height are reduced by 1 so the 1-pixel pen stays inside the bitmap; for
			// 100x40 it covers pixels 0..99 and 0..39.
			System.Drawing.Rectangle outline = new System.Drawing.Rectangle(x, y, width - x * 2 - 1, height - y * 2 - 1);
			System.Drawing.Pen pen = new Pen(backColor, 1f);
			graphics.DrawRectangle(pen, outline);
			pen.Dispose();
			graphics.Dispose();
		}
		catch (System.Exception ex)
		{
			throw ex;
		}
		return bitmap;
	}
}
