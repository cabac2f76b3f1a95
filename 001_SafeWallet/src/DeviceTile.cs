/*
 * Draws a clickable white tile with a bold heading, a wrapped body text and a 64-pixel image
 * loaded from the assembly's embedded resources, plus a line along its bottom edge. Mouse events
 * light the background blue while the pointer is over it and restore white on leave. GetIndex
 * returns the type number given at construction, so an owner can tell tiles apart.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

internal sealed class DeviceTile : Control
{
	public DeviceTile(string head, string body, string image, int width, int height, int type)
	{
		base.SuspendLayout();
		this.headText = head;
		this.bodyText = body;
		this.imageResource = image;
		// The type is stored only so that GetIndex can return it.
		this.index = type;
		base.Width = width;
		base.Height = height;
		this.BackColor = Color.FromArgb(255, 255, 255);
		this.Cursor = Cursors.Hand;
		this.Paint += new PaintEventHandler(this.OnTilePaint);
		this.MouseMove += new MouseEventHandler(this.OnTileMouseMove);
		this.MouseHover += new EventHandler(this.OnTileMouseHover);
		this.MouseLeave += new EventHandler(this.OnTileMouseLeave);
		base.ResumeLayout(false);
	}

	public int GetIndex()
	{
		return this.index;
	}

	private void OnTilePaint(object sender, PaintEventArgs e)
	{
		Font font = new Font(StringResources.DecodeString(1878198237), 9.75f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
		Brush brush = new SolidBrush(this.headColor);
		// Heading text starts 90 pixels in, clear of the 64-pixel image drawn at x 10, and ends 5
		// pixels short of the right edge.
		RectangleF rect = new RectangleF((float)(DpiScaler.ScaleX(90)), (float)(DpiScaler.ScaleY(22)), (float)(this.Width - DpiScaler.ScaleX(95)), (float)(DpiScaler.ScaleY(16)));
		StringFormat sf = new StringFormat();
		sf.Alignment = StringAlignment.Near;
		sf.FormatFlags = StringFormatFlags.NoWrap;
		sf.LineAlignment = StringAlignment.Near;
		e.Graphics.DrawString(this.headText, font, brush, rect, sf);
		font = new Font(StringResources.DecodeString(1878198237), 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
		brush = new SolidBrush(this.bodyColor);
		// The body box is 48 pixels high; with no NoWrap flag it wraps, and it is centred
		// vertically.
		rect = new RectangleF((float)(DpiScaler.ScaleX(90)), (float)(DpiScaler.ScaleY(32)), (float)(this.Width - DpiScaler.ScaleX(95)), (float)(DpiScaler.ScaleY(48)));
		sf = new StringFormat();
		sf.Alignment = StringAlignment.Near;
		sf.LineAlignment = StringAlignment.Center;
		e.Graphics.DrawString(this.bodyText, font, brush, rect, sf);
		// The image is read by resource name on every paint and released once drawn.
		Stream imageStream = this.GetType().Assembly.GetManifestResourceStream(this.imageResource);
		Bitmap img = new Bitmap(imageStream);
		// Centring example at scale 1: a 100-pixel-high tile puts the 64-pixel image at y 50 minus
		// 32, which is 18.
		e.Graphics.DrawImage(img, DpiScaler.ScaleX(10), this.Height / 2 - DpiScaler.ScaleY(32), DpiScaler.ScaleX(64), DpiScaler.ScaleY(64));
		img.Dispose();
		imageStream.Close();
		Pen separatorPen = new Pen(Color.FromArgb(160, 196, 235), 1f);
		// The line sits on the last pixel row, Height minus 1, so it stays inside the control.
		e.Graphics.DrawLine(separatorPen, 0, this.Height - 1, this.Width, this.Height - 1);
	}

	private void OnTileMouseMove(object sender, MouseEventArgs e)
	{
		// MouseMove sets the highlight at once; hover sets the same colour and MouseLeave restores
		// white.
		this.BackColor = Color.FromArgb(209, 234, 245);
	}

	private void OnTileMouseHover(object sender, EventArgs e)
	{
		this.BackColor = Color.FromArgb(209, 234, 245);
	}

	private void OnTileMouseLeave(object sender, EventArgs e)
	{
		this.BackColor = Color.FromArgb(255, 255, 255);
	}

	private string headText;

	private string bodyText;

	private string imageResource;

	private int index;

	private Color headColor = Color.FromArgb(0, 106, 155);

	private Color bodyColor = Color.FromArgb(57, 161, 209);
}
