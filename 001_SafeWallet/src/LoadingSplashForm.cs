/*
 * Shows a borderless, topmost prompt that counts down from 30 seconds and closes with OK when time
 * runs out, or with the result of its Continue or Cancel button. When shown, it captures itself to
 * a bitmap, hides its controls and slides up into the bottom-right corner of the screen's working
 * area in six 40 ms steps. While it grows it paints the capture, and once the controls return it
 * paints a thin border.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

public sealed class LoadingSplashForm : Form
{
	//remaining seconds
	private int remainingSeconds;
	//step of the move
	private int moveStep = 0;
	//the available area of the screen
	private Rectangle workingArea;
	//moving distance of the form at each tick
	private int moveDistance = 0;
	//block strip of the form
	private Bitmap blockStrip = null;
	//the height of the form before move
	private int originalHeight = 0;

	private IContainer components = null;
	private ProgressBar progressBar;
	private Label labelTitle;
	private Label labelPath;
	private Button buttonContinue;
	private Button buttonCancel;
	private Label labelTime;
	private Timer timer;
	private Timer timerMove;

	/// <summary>
	/// Constructor.
	/// </summary>
	public LoadingSplashForm()
	{
		InitializeComponent();

		//progress bar
		progressBar.Maximum = 30;
		progressBar.Minimum = 0;
		SetRemainingSeconds(30);
		//timer
		timer.Start();

		buttonContinue.Focus();

		//moving settings
		workingArea = new Rectangle();
		workingArea = Screen.GetWorkingArea(workingArea);

		// At 184 pixels tall each step adds 30 pixels, so step 5 reaches 150; step 6 uses
		// originalHeight instead, restoring the 4 pixels lost to integer division.
		moveDistance = Height / 6;
		moveStep = 0;

		// Starting off-screen keeps the form out of view until the first move tick places it in
		// the corner.
		Location = new Point(-Width, -Height);

		originalHeight = Height;
	}

	/// <summary>
	/// Remaining seconds to be delayed.
	/// </summary>
	private int GetRemainingSeconds()
	{
		return remainingSeconds;
	}

	/// <summary>
	/// Set remaining seconds to be delayed.
	/// </summary>
	private void SetRemainingSeconds(int seconds)
	{
		remainingSeconds = seconds;

		// Counting down from 30 to 0 fills the bar from 0 to 30, which matches the range set in
		// the constructor.
		progressBar.Value = 30 - remainingSeconds;
	}

	//on one tick
	private void OnTimerTick(object sender, EventArgs e)
	{
		SetRemainingSeconds(GetRemainingSeconds() - 1);

		if (GetRemainingSeconds() == 0)
		{
			// Reaching zero gives the same OK result as pressing Continue, so a caller cannot tell
			// a timeout from a click.
			DialogResult = DialogResult.OK;
			Close();
			return;
		}

		labelTime.Text = GetRemainingSeconds().ToString() + " ...";
	}


	//on one move tick
	private void OnMoveTimerTick(object sender, EventArgs e)
	{
		moveStep++;

		//move complete
		if (moveStep == 6)
		{
			this.SetBounds(workingArea.Width - this.Width, workingArea.Height - originalHeight, this.Width, originalHeight);
			//show controls
			foreach (Control item in this.Controls)
				item.Show();

			timerMove.Stop();
		}
		else
		{
			this.SetBounds(workingArea.Width - this.Width, workingArea.Height - moveDistance * moveStep, this.Width, moveDistance * moveStep);
		}

	}

	//overwrite paint
	private void OnFormPaint(object sender, PaintEventArgs e)
	{
		//draw block strip during movement
		if (moveStep < 6 && moveStep > 0)
		{
			e.Graphics.DrawImageUnscaled(blockStrip, 0, 0);
		}
		else //common border
		{
			Pen pen = new Pen(Color.FromArgb(20, 20, 80), 1);
			Rectangle rect = new Rectangle(0, 0, this.Width - 1, this.Height - 1);
			e.Graphics.DrawRectangle(pen, rect);
		}
	}

	//on shown
	private void OnFormShown(object sender, EventArgs e)
	{
		//store screenshot (block)
		blockStrip = new Bitmap(this.Width, this.Height);
		// The capture is taken before the controls are hidden, so the strip still shows them while
		// the real controls are invisible during the slide.
		this.DrawToBitmap(blockStrip, this.ClientRectangle);
		//hide controls
		foreach (Control item in this.Controls)
			item.Hide();

		timerMove.Start();
	}

	//on closing
	private void OnFormClosingHandler(object sender, FormClosingEventArgs e)
	{
		timer.Stop();
	}

	/// <summary>
	/// Clean resources.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing && (components != null))
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Initialize UI.
	/// </summary>
	private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
		ComponentResourceManager resources = new ComponentResourceManager(typeof(LoadingSplashForm));
		this.progressBar = new System.Windows.Forms.ProgressBar();
		this.labelTitle = new System.Windows.Forms.Label();
		this.labelPath = new System.Windows.Forms.Label();
		this.buttonContinue = new System.Windows.Forms.Button();
		this.buttonCancel = new System.Windows.Forms.Button();
		this.labelTime = new System.Windows.Forms.Label();
		this.timer = new System.Windows.Forms.Timer(this.components);
		this.timerMove = new System.Windows.Forms.Timer(this.components);
		this.SuspendLayout();
		// 
		// progressBar
		// 
		this.progressBar.Location = new System.Drawing.Point(8, 122);
		this.progressBar.Name = "progressBar";
		this.progressBar.Size = new System.Drawing.Size(206, 20);
		this.progressBar.TabIndex = 0;
		// 
		// labelTitle
		// 
		this.labelTitle.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
		this.labelTitle.Location = new System.Drawing.Point(8, 25);
		this.labelTitle.Name = "labelTitle";
		this.labelTitle.Size = new System.Drawing.Size(206, 66);
		this.labelTitle.TabIndex = 2;
		this.labelTitle.Text = "The installed folder of Wallet has been changed. Would you like to continue importing?";
		this.labelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		// 
		// labelPath
		// 
		this.labelPath.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
		this.labelPath.Font = new System.Drawing.Font("宋体", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.labelPath.Location = new System.Drawing.Point(8, 7);
		this.labelPath.Name = "labelPath";
		this.labelPath.Size = new System.Drawing.Size(206, 13);
		this.labelPath.TabIndex = 2;
		this.labelPath.Text = "Installed path:";
		this.labelPath.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		// 
		// buttonContinue
		// 
		this.buttonContinue.DialogResult = System.Windows.Forms.DialogResult.OK;
		this.buttonContinue.Location = new System.Drawing.Point(12, 151);
		this.buttonContinue.Name = "buttonContinue";
		this.buttonContinue.Size = new System.Drawing.Size(95, 25);
		this.buttonContinue.TabIndex = 0;
		this.buttonContinue.Text = "Continue";
		// 
		// buttonCancel
		// 
		this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.buttonCancel.Location = new System.Drawing.Point(115, 151);
		this.buttonCancel.Name = "buttonCancel";
		this.buttonCancel.Size = new System.Drawing.Size(95, 25);
		this.buttonCancel.TabIndex = 1;
		this.buttonCancel.Text = "Cancel";
		// 
		// labelTime
		// 
		this.labelTime.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
		this.labelTime.ForeColor = System.Drawing.Color.Red;
		this.labelTime.Location = new System.Drawing.Point(8, 99);
		this.labelTime.Name = "labelTime";
		this.labelTime.Size = new System.Drawing.Size(206, 16);
		this.labelTime.TabIndex = 5;
		this.labelTime.Text = "30 ...";
		this.labelTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		// 
		// timer
		// 
		this.timer.Interval = 1000;
		this.timer.Tick += new System.EventHandler(this.OnTimerTick);
		// 
		// timerMove
		// 
		this.timerMove.Interval = 40;
		this.timerMove.Tick += new System.EventHandler(this.OnMoveTimerTick);
		// 
		// LoadingSplashForm
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
		this.ClientSize = new System.Drawing.Size(222, 184);
		this.Controls.Add(this.labelTime);
		this.Controls.Add(this.buttonContinue);
		this.Controls.Add(this.buttonCancel);
		this.Controls.Add(this.labelPath);
		this.Controls.Add(this.labelTitle);
		this.Controls.Add(this.progressBar);
		this.Font = new System.Drawing.Font("宋体", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
		this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
		this.Name = "LoadingSplashForm";
		this.ShowIcon = false;
		this.ShowInTaskbar = false;
		this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
		this.Text = "Warning";
		this.TopMost = true;
		this.Paint += new System.Windows.Forms.PaintEventHandler(this.OnFormPaint);
		this.Shown += new System.EventHandler(this.OnFormShown);
		this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosingHandler);
		this.ResumeLayout(false);

	}
}
