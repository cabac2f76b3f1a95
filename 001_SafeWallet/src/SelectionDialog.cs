/*
 * Offers three choices: a banner on top with three tiles stacked beneath it, each one scaled
 * banner height tall. Clicking a tile stores its index as a DialogOption and closes the dialog;
 * Escape closes it and leaves the default value. Callers read GetSelection after the dialog
 * closes.
 */
using System.Drawing;
using System.Windows.Forms;

public sealed partial class SelectionDialog : Form
{
	private DialogOption selection;

	private System.ComponentModel.IContainer components;

	public SelectionDialog()
	{
		InitializeComponent();
		// default(DialogOption) is 0, distinct from the tile indices 1 to 3, so it marks a close
		// without a choice.
		selection = default(DialogOption);
		AddBanner(StringResources.DecodeString(1878136829), StringResources.DecodeString(1878136730));
		AddTile(StringResources.DecodeString(1878136673), StringResources.DecodeString(1878136585), StringResources.DecodeString(1878136569), 1);
		AddTile(StringResources.DecodeString(1878136478), StringResources.DecodeString(1878136492), StringResources.DecodeString(1878136322), 2);
		AddTile(StringResources.DecodeString(1878136357), StringResources.DecodeString(1878136317), StringResources.DecodeString(1878136144), 3);
	}

	public DialogOption GetSelection()
	{
		return selection;
	}

	private void AddBanner(string title, string subtitle)
	{
		TitleBanner banner = new TitleBanner(title, subtitle, base.Width, DpiScaler.ScaleY(86));
		banner.Location = new Point(0, 0);
		banner.Visible = true;
		banner.BringToFront();
		banner.KeyDown += HandleKeyDown;
		base.Controls.Add(banner);
	}

	private void AddTile(string title, string description, string image, int index)
	{
		// The image name is appended to a fixed prefix string.
		DeviceTile tile = new DeviceTile(title, description, StringResources.DecodeString(1878136171) + image, base.Width, DpiScaler.ScaleY(86), index);
		// Index times one scaled height: at 100% scaling tiles 1 to 3 sit at y 86, 172 and 258,
		// under the banner at 0.
		tile.Location = new Point(0, index * DpiScaler.ScaleY(86));
		tile.Visible = true;
		tile.BringToFront();
		tile.KeyDown += HandleKeyDown;
		tile.MouseClick += HandleTileClick;
		tile.KeyDown += HandleKeyDown;
		base.Controls.Add(tile);
	}

	private void HandleKeyDown(object sender, KeyEventArgs e)
	{
		if (e.KeyCode == Keys.Escape)
		{
			Close();
		}
	}

	private void HandleTileClick(object sender, MouseEventArgs e)
	{
		// Casts the clicked tile's index, 1 to 3, to DialogOption.
		selection = (DialogOption)((DeviceTile)sender).GetIndex();
		Close();
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		base.SuspendLayout();
		base.AutoScaleDimensions = new SizeF(6f, 13f);
		base.AutoScaleMode = AutoScaleMode.Font;
		BackColor = Color.White;
		base.ClientSize = new Size(587, 343);
		base.FormBorderStyle = FormBorderStyle.FixedDialog;
		base.MaximizeBox = false;
		base.MinimizeBox = false;
		Name = StringResources.DecodeString(1878136083);
		base.ShowIcon = false;
		base.ShowInTaskbar = false;
		base.SizeGripStyle = SizeGripStyle.Hide;
		base.StartPosition = FormStartPosition.CenterParent;
		Text = StringResources.DecodeString(1878136829);
		KeyDown += HandleKeyDown;
		ResumeLayout(false);
	}
}
