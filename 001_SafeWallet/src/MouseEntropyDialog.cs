using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Security.Cryptography;
using System.Windows.Forms;

/// <summary>
/// Collects one byte per sampled mouse step until targetLength bytes exist, then turns each byte
/// into one keySet character.
/// </summary>
public sealed class MouseEntropyDialog : Form
{
	IContainer components;
	ProgressBar progressBar;
	Label randomProgress;
	Button cancel;
	Label label1;
	Label label2;
	
	string keySet;
	int targetLength;
	
	private Point prevMousePosition;
	int moveCount;
	byte[] buffer;
	string result;
	public MouseEntropyDialog(string keySet, int targetLength)
	{
		InitializeComponent();
		this.keySet = keySet;
		this.targetLength = targetLength;
		prevMousePosition = new Point(0, 0);
		moveCount = 0;
		buffer = new byte[targetLength];
		progressBar.Minimum = 0;
		progressBar.Maximum = targetLength;
		result = string.Empty;
		this.Capture = true;
		components = new Container();
		Timer timer = new Timer(components);
		timer.Interval = 100;
		timer.Tick += new EventHandler(TimerTick);
		timer.Start();
		this.VisibleChanged += delegate { timer.Enabled = Visible && progressBar.Value < targetLength; };
	}
	protected override void Dispose(bool isDisposing)
	{
		if (isDisposing && components != null) {
			components.Dispose();
		}
		base.Dispose(isDisposing);
	}
	void InitializeComponent()
	{
		ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MouseEntropyDialog));
		this.progressBar = new System.Windows.Forms.ProgressBar();
		this.randomProgress = new System.Windows.Forms.Label();
		this.cancel = new System.Windows.Forms.Button();
		this.label1 = new System.Windows.Forms.Label();
		this.label2 = new System.Windows.Forms.Label();
		this.SuspendLayout();
		// 
		// progressBar
		// 
		this.progressBar.Location = new System.Drawing.Point(45, 176);
		this.progressBar.Name = "progressBar";
		this.progressBar.Size = new System.Drawing.Size(317, 22);
		this.progressBar.TabIndex = 1;
		this.progressBar.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Dialog_KeyDown);
		// 
		// randomProgress
		// 
		this.randomProgress.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		this.randomProgress.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
		this.randomProgress.Location = new System.Drawing.Point(12, 151);
		this.randomProgress.Name = "randomProgress";
		this.randomProgress.Size = new System.Drawing.Size(383, 13);
		this.randomProgress.TabIndex = 2;
		this.randomProgress.Text = "This is the random progress label";
		this.randomProgress.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		// 
		// cancel
		// 
		this.cancel.BackColor = System.Drawing.Color.Transparent;
		this.cancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
		this.cancel.Location = new System.Drawing.Point(151, 216);
		this.cancel.Name = "cancel";
		this.cancel.Size = new System.Drawing.Size(105, 25);
		this.cancel.TabIndex = 3;
		this.cancel.Text = "Cancel";
		this.cancel.UseVisualStyleBackColor = false;
		this.cancel.Click += new System.EventHandler(this.CancelClick);
		this.cancel.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Dialog_KeyDown);
		// 
		// label1
		// 
		this.label1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
		this.label1.Location = new System.Drawing.Point(12, 10);
		this.label1.Name = "label1";
		this.label1.Size = new System.Drawing.Size(383, 71);
		this.label1.TabIndex = 4;
		this.label1.Text = ((string)(resources.GetString("label1.Text")));
		// 
		// label2
		// 
		this.label2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
		this.label2.Location = new System.Drawing.Point(12, 91);
		this.label2.Name = "label2";
		this.label2.Size = new System.Drawing.Size(383, 31);
		this.label2.TabIndex = 5;
		this.label2.Text = "To begin generating the key seed, move the mouse around each of these 37 squares:" +
"";
		// 
		// MouseEntropyDialog
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.BackColor = System.Drawing.SystemColors.Control;
		this.ClientSize = new System.Drawing.Size(407, 255);
		this.Controls.Add(this.label2);
		this.Controls.Add(this.label1);
		this.Controls.Add(this.cancel);
		this.Controls.Add(this.randomProgress);
		this.Controls.Add(this.progressBar);
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "DialogMouseKeySeed";
		this.ShowIcon = false;
		this.ShowInTaskbar = false;
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		this.Text = "Generating Random Key Seed";
		this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Dialog_KeyDown);
		this.ResumeLayout(false);

	}
	/// <summary>
	/// Empty until the dialog closes with OK, and again after Cancel or Escape.
	/// </summary>
	public string GetResult()
	{
		return result;
	}
	void TimerTick(object sender, EventArgs e)
	{
		// A move counts only when X and Y both changed by more than 5 pixels. The reference point
		// moves only on a counted move.
		if (Math.Abs(prevMousePosition.X - Cursor.Position.X) > 5) {
			if (Math.Abs(prevMousePosition.Y - Cursor.Position.Y) > 5) {
				moveCount++;
				prevMousePosition = Cursor.Position;
			}
		}
		// Every sixth counted move stores one byte at the progress bar's value, so the bar and the
		// buffer fill in step.
		if (moveCount == 6) {
			buffer[progressBar.Value] = (byte)((Cursor.Position.X + Cursor.Position.Y) % 255);
			progressBar.Value += 1;
			moveCount = 0;
			if (progressBar.Value == targetLength) {
				((Timer)sender).Stop();
				result = string.Empty;
				using (RandomNumberGenerator rng = RandomNumberGenerator.Create()) {
					for (int i = 0; i < targetLength; i++) {
						// Random offset plus sample byte, wrapped. For example, with keySet length
						// 62, offset 40 and byte 30, (40 + 30) % 62 = 8.
						int index = (NextIndex(rng, keySet.Length) + buffer[i]) % keySet.Length;
						result = result + keySet[index];
					}
				}
				DialogResult = DialogResult.OK;
				Close();
			}
		}
	}
	/// <summary>
	/// Values at or above the largest multiple of count are redrawn, so value % count is uniform.
	/// For count 10 the limit is 4294967295 - 5 = 4294967290. A count of zero throws
	/// DivideByZeroException.
	/// </summary>
	internal static int NextIndex(RandomNumberGenerator rng, int count)
	{
		byte[] bytes = new byte[4];
		uint limit = uint.MaxValue - (uint.MaxValue % (uint)count);
		uint value;
		do {
			rng.GetBytes(bytes);
			value = BitConverter.ToUInt32(bytes, 0);
		} while (value >= limit);
		return (int)(value % (uint)count);
	}
	void CancelClick(object sender, EventArgs e)
	{
		result = string.Empty;
		DialogResult = DialogResult.Cancel;
		Close();
	}
	void Dialog_KeyDown(object sender, KeyEventArgs e)
	{
		if (e.KeyCode == Keys.Escape) {
			CancelClick(sender, null);
		}
	}
}
