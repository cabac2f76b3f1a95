using System.Drawing;
using System.Drawing.Drawing2D;

namespace OutlookStyleControls
{
	/// <summary>
	/// One button of an OutlookBar: an image and a caption drawn as a gradient row. A disabled
	/// button is drawn plain and cannot be selected.
	/// </summary>
	public sealed class OutlookBarButton
	{
		protected Image image;
		protected object tag;
		protected OutlookBar bar;
		protected string text;
		protected int position;
		private bool visible;

		public OutlookBarButton()
		{
			this.visible = true;
			this.bar = new OutlookBar();
			this.text = string.Empty;
		}

		public OutlookBarButton(OutlookBar ownerBar)
		{
			this.visible = true;
			this.bar = ownerBar;
			this.text = string.Empty;
		}

		public bool Enabled
		{
			get { return IsVisible(); }
			set { SetVisible(value); }
		}

		public Image Image
		{
			get { return GetImage(); }
			set { SetImage(value); }
		}

		public object Tag
		{
			get { return GetTag(); }
			set { SetTag(value); }
		}

		public string Text
		{
			get { return GetText(); }
			set { SetText(value); }
		}

		public bool IsVisible()
		{
			return this.visible;
		}

		public void SetVisible(bool value)
		{
			this.visible = value;
		}

		public Image GetImage()
		{
			return this.image;
		}

		public void SetImage(Image value)
		{
			this.image = value;
			this.bar.Invalidate();
		}

		public object GetTag()
		{
			return this.tag;
		}

		public void SetTag(object value)
		{
			this.tag = value;
		}

		internal OutlookBar GetBar()
		{
			return this.bar;
		}

		internal void SetBar(OutlookBar value)
		{
			this.bar = value;
		}

		public string GetText()
		{
			return this.text;
		}

		public void SetText(string value)
		{
			this.text = value;
			this.bar.Invalidate();
		}

		public int GetItemHeight()
		{
			if (this.bar != null)
			{
				return this.bar.GetButtonHeight();
			}
			return 30;
		}

		public int GetItemWidth()
		{
			if (this.bar != null)
			{
				return this.bar.Width;
			}
			return 60;
		}

		public void Draw(Graphics grafP, int intLeft, int intTop, bool blnIsMouseOverHeader, bool blnIsHeaderPressed)
		{
			Brush brush;
			Rectangle rect = new Rectangle(0, intTop, this.GetItemWidth(), this.GetItemHeight());
			if (this.visible)
			{
				if (blnIsMouseOverHeader)
				{
					if (blnIsHeaderPressed)
					{
						brush = new LinearGradientBrush(rect, this.bar.GetSelectedColor(), this.bar.GetHighlightColor(), 90f);
					}
					else
					{
						brush = new LinearGradientBrush(rect, this.bar.GetHighlightColor(), this.bar.GetSelectedColor(), 90f);
					}
				}
				else if (blnIsHeaderPressed)
				{
					brush = new LinearGradientBrush(rect, this.bar.GetPanelColor(), this.bar.GetBorderColor(), 90f);
				}
				else
				{
					brush = new LinearGradientBrush(rect, this.bar.GetButtonHoverColor(), this.bar.GetButtonColor(), 90f);
				}
			}
			else
			{
				brush = new LinearGradientBrush(rect, this.bar.GetButtonHoverColor(), this.bar.GetButtonColor(), 90f);
			}
			grafP.FillRectangle(brush, intLeft, intTop, this.GetItemWidth(), this.GetItemHeight());
			brush.Dispose();
			if (this.text.Length > 0)
			{
				grafP.DrawString(this.GetText(), this.bar.Font, Brushes.Black, 36f, (float) ((intTop + (this.GetItemHeight() / 2)) - (this.bar.Font.Height / 2)));
			}
			if (this.image != null)
			{
				grafP.DrawImage(this.image, 0x12 - (this.image.Width / 2), (intTop + (this.GetItemHeight() / 2)) - (this.image.Height / 2), this.image.Width, this.image.Height);
			}
		}
	}
}
