using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Reflection;

public abstract class WizardPage : Control
{
	#region Events

	public delegate void ResultHandler(DialogResult Result);

	public delegate void CompletedHandler();

	#endregion

	#region Fields

	protected Color PrimaryColor = Color.FromArgb(0, 106, 155);
	protected Color AccentColor = Color.FromArgb(57, 161, 209);
    protected Color LightColor = Color.FromArgb(160,196,235);

	private string m_strTitle;
	private string m_strImage;
	private IWin32Window m_OwnerDialog;

	private ResultHandler m_DialogResult;
	private CompletedHandler m_Completed;

	#endregion

	#region Constructors

	public WizardPage(IWin32Window p_OwnerDialog, string p_strTitle, string p_strImage, int p_nControlWidth, int p_nControlHeight)
		: base()
	{
		this.SuspendLayout();
		this.Cursor = Cursors.Arrow;
		this.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(177)));
		m_OwnerDialog = p_OwnerDialog;
		m_strTitle = p_strTitle;
		m_strImage = p_strImage;
		this.Width = p_nControlWidth;
		this.Height = p_nControlHeight;
		this.ResumeLayout(false);
	}

	#endregion

	#region Methods

	public abstract void InitializeControls();

	/// <summary>
	/// Gets the IWin32Window (Dialog) that owns this class.
	/// </summary>
	public IWin32Window GetOwner()
	{
		return m_OwnerDialog;
	}

	/// <summary>
	/// Subscribe to receive DialogResult events.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public void AddResultListener(ResultHandler p_OnDialogResult)
	{
		m_DialogResult += p_OnDialogResult;
	}

	/// <summary>
	/// Unsubscribe from receiving DialogResult events.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public void RemoveResultListener(ResultHandler p_OnDialogResult)
	{
		m_DialogResult -= p_OnDialogResult;
	}

	/// <summary>
	/// Called to dispatch a DialogResult event.
	/// </summary>
	protected void RaiseResult(DialogResult Result)
	{
		m_DialogResult(Result);
	}

	/// <summary>
	/// Subscribe to receive Completed events.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public void AddCompletedListener(CompletedHandler p_Completed)
	{
		m_Completed += p_Completed;
	}

	/// <summary>
	/// Unsubscribe from receiving Completed events.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public void RemoveCompletedListener(CompletedHandler p_Completed)
	{
		m_Completed -= p_Completed;
	}

	/// <summary>
	/// Called to dispatch a Completed event.
	/// </summary>
	protected void RaiseCompleted()
	{
		m_Completed();
	}

	/// <summary>
	/// Draws the header portion of the page using default coordinates.
	/// Returns the starting coordinate (height) of the page content.
	/// </summary>
	protected int PaintHeader(PaintEventArgs e)
	{
		#region Header Gradient Background

		Brush b = new System.Drawing.Drawing2D.LinearGradientBrush(new Rectangle(0, 0, this.Width, DpiScaler.ScaleY(84)), Color.FromArgb(242, 242, 242), Color.FromArgb(230, 230, 230), 90.0F);
		Rectangle Rect = new Rectangle(0, 0, this.Width, DpiScaler.ScaleY(84));

		e.Graphics.FillRectangle(b, Rect);

		#endregion

		#region Header Bottom Line Background

		b = new SolidBrush(Color.FromArgb(212, 212, 212));
		Rect = new Rectangle(0, DpiScaler.ScaleY(84), this.Width, 1);

		e.Graphics.FillRectangle(b, Rect);

		#endregion

		#region Header Text

		Font TextFont = new Font("Verdana", 12, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
		Brush TextBrush = new SolidBrush(PrimaryColor);
		RectangleF TextRect = new RectangleF(DpiScaler.ScaleX(82), DpiScaler.ScaleY(34), this.Width - DpiScaler.ScaleX(92), DpiScaler.ScaleY(20));
		StringFormat TextFormat = new StringFormat();
		TextFormat.Alignment = StringAlignment.Near;
		TextFormat.FormatFlags = StringFormatFlags.NoWrap;
		TextFormat.LineAlignment = StringAlignment.Near;

		e.Graphics.DrawString(m_strTitle, TextFont, TextBrush, TextRect, TextFormat);

		#endregion

		#region Header Image

		Stream myStream;
		Assembly myAssembly;
		Bitmap myImage;

		myAssembly = this.GetType().Assembly;
		myStream = myAssembly.GetManifestResourceStream("SafeWallet." + m_strImage);
		myImage = new Bitmap(myStream);

		e.Graphics.DrawImage(myImage, DpiScaler.ScaleX(8), DpiScaler.ScaleY(13), DpiScaler.ScaleX(60), DpiScaler.ScaleY(60));
		myImage.Dispose();
		myStream.Close();

		#endregion

		return DpiScaler.ScaleY(86); // coordinate to start painting child controls
	}

	/// <summary>
	/// Draws the bottom portion of the page using default coordinates.
	/// </summary>
	protected void PaintFooter(PaintEventArgs e)
	{
		#region Bottom Line Background

		Brush b = new SolidBrush(Color.FromArgb(212, 212, 212));
		Rectangle Rect;
		Rect = new Rectangle(0, this.ClientRectangle.Height - DpiScaler.ScaleY(60), this.Width, 1);
		e.Graphics.FillRectangle(b, Rect);

		#endregion

		#region Bottom Background

		b = new System.Drawing.Drawing2D.LinearGradientBrush(new Rectangle(0, this.ClientRectangle.Height - DpiScaler.ScaleY(62), this.ClientRectangle.Width, DpiScaler.ScaleY(62) - 1), Color.FromArgb(242, 242, 242), Color.FromArgb(230, 230, 230), 90.0F);
		Rect = new Rectangle(0, this.ClientRectangle.Height - DpiScaler.ScaleY(59), this.ClientRectangle.Width, DpiScaler.ScaleY(59));
		e.Graphics.FillRectangle(b, Rect);

		#endregion
	}

	protected void HandleKeyDown(object sender, KeyEventArgs e)
	{
		OnKeyDown(e);
	}

    public static bool ShowConfirmDialog(IWin32Window p_Owner)
    {
        OptionDialog dlgOption = new OptionDialog();
        dlgOption.ShowDialog(p_Owner);
        return !dlgOption.DontDisplayMsgAgain;
    }

	#endregion
}
