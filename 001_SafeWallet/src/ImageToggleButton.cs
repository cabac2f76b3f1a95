using System;
using System.Windows.Forms;
using System.Drawing;

/// <summary>
/// Represents a toggle button control showing an image and a text.
/// </summary>
public sealed class ImageToggleButton : System.Windows.Forms.UserControl
{
	private System.ComponentModel.IContainer components;

	private Boolean isMouseDown = false;
	private Boolean isMouseOver = false;
	private MouseEventActionHandler buttonClicked;

	/// <summary>
	/// This is the checked state. It selects checkedIcon over icon when painting, and only SetChecked
	/// changes it.
	/// </summary>
	private bool isChecked;
	private Image icon;
	private Image checkedIcon;
	private string mainText;

	/// <summary>
	/// Initializes a new instance of the <see cref="ImageToggleButton"/> class.
	/// </summary>
	public ImageToggleButton()
	{ 
		isMouseDown = false;
		isChecked = false;

		InitializeComponent();
	}

	/// <summary>
	/// Synchronized locks the instance, so concurrent add and remove calls cannot lose a handler.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public void AddClickHandler(MouseEventActionHandler handler)
	{
		buttonClicked += handler;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public void RemoveClickHandler(MouseEventActionHandler value)
	{
		buttonClicked -= value;
	}

	/// <summary>
	/// This method raises the buttonClicked event when the button is clicked.
	/// </summary>
	protected void RaiseClick(MouseEventArgs mea)
	{
		if (buttonClicked != null)
			buttonClicked(this, mea);
	}

	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if( disposing )
		{
			if( components != null )
			{
				components.Dispose();
			}
		}
		base.Dispose( disposing );
	}

	#region Win Form UI Disigner Generated Code
	/// <summary>
	/// Required method for Designer support - do not modify 
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
		this.SuspendLayout();
		// 
		// ButtonMainmenu
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.Name = "ButtonMainmenu";
		this.MouseLeave += new System.EventHandler(this.Event_MouseLeave);
		this.Paint += new System.Windows.Forms.PaintEventHandler(this.Event_Paint);
		this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Event_MouseDown);
		this.MouseHover += new System.EventHandler(this.Event_MouseEnter);
		this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Event_MouseUp);
		this.MouseEnter += new System.EventHandler(this.Event_MouseEnter);
		this.ResumeLayout(false);
	}
	#endregion

	#region Event_Handler
	private void Event_Paint(object sender, PaintEventArgs e)
	{
		// Background
		if (isMouseOver || isMouseDown)
		{
			// A pressed button draws a yellow fill and a hovered one a blue fill. The bitmap is
			// rebuilt at the client size on each paint and disposed straight after drawing.
			Bitmap bm = RoundedBitmapFactory.CreateRoundedBitmap(Color.White, ClientRectangle.Width, ClientRectangle.Height, isMouseDown ? Color.FromArgb(255, 221, 51) : Color.FromArgb(50, 152, 254), isMouseDown ? Color.FromArgb(255, 187, 3) : Color.FromArgb(59, 130, 243));
			e.Graphics.DrawImage(bm, 0, 0, bm.Width, bm.Height); 
			bm.Dispose();
		}

		// Icon
		Image img = isChecked ? checkedIcon : icon;
		if (img != null)
		{
			// The icon is centred horizontally, 6 pixels from the top. For an 80-pixel-wide button
			// and a 32-pixel icon, that puts it at x = 24.
			e.Graphics.DrawImage(img, ((ClientRectangle.Width / 2) - (img.Width / 2)), 6, img.Width, img.Height); 

			// Text
			if (!string.IsNullOrEmpty(mainText))
			{
				Font font = new Font("Segoe UI", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
				Brush brush = new SolidBrush(isMouseOver ? Color.White : Color.Black); 
				// The text sits in a single-line band over the bottom 20 pixels, centred both
				// ways.
				RectangleF rectangle = new RectangleF(0, (ClientRectangle.Bottom - 20), (ClientRectangle.Width), 20);
				StringFormat stringFormat = new StringFormat();
				stringFormat.Alignment = StringAlignment.Center;
				stringFormat.FormatFlags = StringFormatFlags.NoWrap;
				stringFormat.LineAlignment = StringAlignment.Center;
				e.Graphics.DrawString(mainText, font, brush, rectangle, stringFormat); 
				stringFormat.Dispose();
				brush.Dispose();
				font.Dispose();
			}
		}
	}

	// Called when the mouse enters or hovers over the button. 
	// This method changes the "isMouseOver" mem. var. of this object
	// and calls Refresh() to highlight the button.
	private void Event_MouseEnter(object sender, System.EventArgs e)
	{
		// This handler is also wired to MouseHover, and the guard keeps repeated hover events from
		// redrawing each time.
		if (!isMouseOver)
		{
			isMouseOver = true;
			Refresh();
		}                
	}

	// Called when the mouse leaves the button. 
	// This method changes the "isMouseOver" mem. var. of this object and redraws the button.
	private void Event_MouseLeave(object sender, System.EventArgs e)
	{
		if (isMouseOver)
		{
			isMouseOver = false;
			Refresh();
		}
	}

	// Called when the mouse is pressed over the button. 
	// This method changes the "isMouseDown" mem. var. of this object.
	// Refresh() is then called to redraw the background of the button.
	private void Event_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
	{
		if (!isMouseDown)
		{
			isMouseDown = true;
			Refresh();
		}
	}

	// Called when the mouse is released over the button. 
	// This method changes the "isMouseDown" mem. var. of this object.
	// Refresh() is then called to redraw the background of the button.
	private void Event_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
	{
		if (isMouseDown)
		{
			isMouseDown = false;
			Refresh();
		}
		
		// Handlers run on every MouseUp, after the pressed background has been cleared.
		RaiseClick(e);
	}
	#endregion

	#region Default get and set
	/// <summary>
	/// Gets whether the button is checked.
	/// </summary>
	public bool GetChecked()
	{
		return isChecked;
	}

	/// <summary>
	/// Sets whether the button is checked.
	/// </summary>
	public void SetChecked(bool value)
	{
		isChecked = value;
		// Invalidate followed by Update repaints at once rather than waiting for the next paint
		// cycle.
		Invalidate();
		Update();
	}

	/// <summary>
	/// Gets the icon shown when the button is checked.
	/// </summary>
	public Image GetCheckedImage()
	{
		return checkedIcon;
	}

	/// <summary>
	/// Sets the icon shown when the button is checked.
	/// </summary>
	public void SetCheckedImage(Image value)
	{
		checkedIcon = value;
		Invalidate();
		Update();
	}

	/// <summary>
	/// Gets the icon shown when the button is not checked.
	/// </summary>
	public Image GetUncheckedImage()
	{
		return icon;
	}

	/// <summary>
	/// Sets the icon shown when the button is not checked.
	/// </summary>
	public void SetUncheckedImage(Image value)
	{
		icon = value;
		Invalidate();
		Update();
	}

	/// <summary>
	/// Gets the text shown on the button.
	/// </summary>
	public string GetText()
	{
		return mainText;
	}

	/// <summary>
	/// Sets the text shown on the button.
	/// </summary>
	public void SetText(string value)
	{
		mainText = value;
		Invalidate();
		Update();
	}
	#endregion
}
