/*
 * Draws a two-line header control: on each paint it fills a vertical grey gradient, draws a
 * one-pixel divider along the bottom edge, then renders a bold title and a smaller grey subtitle
 * inset from the left. Text positions go through DpiScaler, and every brush, pen, font and format
 * made during a paint is disposed before the handler returns.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
internal sealed class TitleBanner : Control {
	private String title;
	private String subtitle;
	private Color titleColor = Color.FromArgb(0, 106, 155);
	private Color subtitleColor = Color.FromArgb(92, 92, 92);
	public TitleBanner(String titleText, String subtitleText, int width, int height) {
		SuspendLayout();
		title = titleText;
		subtitle = subtitleText;
		Width = width;
		Height = height;
		Paint += new System.Windows.Forms.PaintEventHandler(OnBannerPaint);
		ResumeLayout(false);
	}
	private void OnBannerPaint(object sender, System.Windows.Forms.PaintEventArgs e) {
		// Height is cut by one so the gradient stops above the bottom row, which the divider line
		// then fills.
		Rectangle bounds = new Rectangle(0, 0, Width, Height - 1);
		Brush background = new System.Drawing.Drawing2D.LinearGradientBrush(bounds, Color.FromArgb(242, 242, 242), Color.FromArgb(230, 230, 230), 90f);
		e.Graphics.FillRectangle(background, bounds);
		background.Dispose();
		Pen divider = new Pen(Color.FromArgb(180, 180, 180), 1f);
		e.Graphics.DrawLine(divider, 0, Height - 1, Width, Height - 1);
		divider.Dispose();
		Font font = new Font(StringResources.DecodeString(1878198237), 11f, FontStyle.Bold, GraphicsUnit.Point, ((byte) (0)));
		Brush textBrush = new SolidBrush(titleColor);
		// The title box starts 14 scaled units in and 20 down and is 20 units tall; NoWrap keeps a
		// long title on one line.
		RectangleF textRect = new RectangleF(DpiScaler.ScaleX(14), DpiScaler.ScaleY(20), (float) (Width - DpiScaler.ScaleX(14)), DpiScaler.ScaleY(20));
		StringFormat format = new StringFormat();
		format.Alignment = StringAlignment.Near;
		format.FormatFlags = StringFormatFlags.NoWrap;
		format.LineAlignment = StringAlignment.Near;
		e.Graphics.DrawString(title, font, textBrush, textRect, format);
		font.Dispose();
		textBrush.Dispose();
		format.Dispose();
		font = new Font(StringResources.DecodeString(1878198237), 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte) (0)));
		textBrush = new SolidBrush(subtitleColor);
		// The subtitle box sits 46 units down and is 16 tall, with the text centred vertically
		// inside it.
		textRect = new RectangleF(DpiScaler.ScaleX(14), DpiScaler.ScaleY(46), (float) (Width - DpiScaler.ScaleX(14)), DpiScaler.ScaleY(16));
		format = new StringFormat();
		format.Alignment = StringAlignment.Near;
		format.LineAlignment = StringAlignment.Center;
		e.Graphics.DrawString(subtitle, font, textBrush, textRect, format);
		font.Dispose();
		textBrush.Dispose();
		format.Dispose();
	}
}
