using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// The body of AndroidSetupForm: in Setup mode the choice of how the phone is reached (1, a folder
/// on the phone's memory card; 2, the network), then the status line and the progress bar of the
/// sync. Each mode browses for its own phone service on its own port.
/// </summary>
internal sealed class SetupPanel : Panel
{
	public enum SetupMode
	{
		Setup,
		Settings
	}

	public delegate void SelectionChangedHandler(int value);

	private static readonly string[] SERVICE_NAMES = { "SafeWallet Setup", "SafeWallet Settings" };
	private const int SERVICE_PORT = 2952;

	private SetupMode m_Mode;
	private RadioButton m_rbMemoryCard;
	private RadioButton m_rbNetwork;
	private Label m_lblStatus;
	private ProgressBar m_ProgressBar;
	private SelectionChangedHandler m_SelectionChanged;

	public SetupPanel(SetupMode mode)
	{
		m_Mode = mode;
		SuspendLayout();
		m_rbMemoryCard = new RadioButton();
		m_rbMemoryCard.Text = "Sync through the phone's memory card";
		m_rbMemoryCard.Location = new Point(DpiScaler.ScaleX(14), DpiScaler.ScaleY(10));
		m_rbMemoryCard.AutoSize = true;
		m_rbMemoryCard.Checked = true;
		m_rbMemoryCard.CheckedChanged += new EventHandler(OnCheckedChanged);
		m_rbNetwork = new RadioButton();
		m_rbNetwork.Text = "Sync over the network";
		m_rbNetwork.Location = new Point(DpiScaler.ScaleX(14), DpiScaler.ScaleY(36));
		m_rbNetwork.AutoSize = true;
		m_rbMemoryCard.Visible = m_rbNetwork.Visible = mode == SetupMode.Setup;
		m_lblStatus = new Label();
		m_lblStatus.Location = new Point(DpiScaler.ScaleX(14), DpiScaler.ScaleY(70));
		m_lblStatus.AutoSize = true;
		m_ProgressBar = new ProgressBar();
		m_ProgressBar.Location = new Point(DpiScaler.ScaleX(14), DpiScaler.ScaleY(94));
		m_ProgressBar.Size = new Size(DpiScaler.ScaleX(300), DpiScaler.ScaleY(18));
		m_ProgressBar.Step = 1;
		Controls.Add(m_rbMemoryCard);
		Controls.Add(m_rbNetwork);
		Controls.Add(m_lblStatus);
		Controls.Add(m_ProgressBar);
		ResumeLayout(false);
	}

	public void AddSelectionChangedHandler(SelectionChangedHandler handler)
	{
		m_SelectionChanged += handler;
	}

	/// <summary>
	/// Checks the choice of the given value (1 or 2).
	/// </summary>
	public void SelectStep(int value)
	{
		m_rbMemoryCard.Checked = value == 1;
		m_rbNetwork.Checked = value != 1;
	}

	public SetupMode GetMode()
	{
		return m_Mode;
	}

	public string GetModeName()
	{
		return SERVICE_NAMES[(int)m_Mode];
	}

	public int GetServicePort()
	{
		return SERVICE_PORT;
	}

	public ProgressBar GetProgressBar()
	{
		return m_ProgressBar;
	}

	public void SetStatusText(string text)
	{
		m_lblStatus.Text = text;
	}

	private void OnCheckedChanged(object sender, EventArgs e)
	{
		if (m_SelectionChanged != null)
			m_SelectionChanged(m_rbMemoryCard.Checked ? 1 : 2);
	}
}
