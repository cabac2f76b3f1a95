/*
 * Text field whose View row draws a link icon at its right end and opens the value with
 * Process.Start when that area is clicked. In Edit mode, focusing an empty box fills it with a
 * default resource string.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

public class LinkField : TextField2
{
    #region Constructors

    public LinkField(BaseDataField _tag, int _width, FieldMode _mode, ImageList _imageList, ClickHandler _click, bool _hasDivider) : base(_tag, _width, _mode, _imageList, _click, _hasDivider)
    {
      
    }
    #endregion
    #region Override
    protected override void DrawOverlay(Graphics graphics)
    {
        Bitmap _bitmap = isHovered ? ImageResources2.Image067() : ImageResources2.Image068();
        int _imgX = 0, _imgY = 0;
        _imgX = this.ClientRectangle.Width - DpiScaler.ScaleX(38);
        _imgY = this.ClientRectangle.Height / 2 - DpiScaler.ScaleY(_bitmap.Height) / 2;
        graphics.DrawImage(_bitmap, _imgX, _imgY, DpiScaler.ScaleX(_bitmap.Width), DpiScaler.ScaleY(_bitmap.Height));
        _bitmap.Dispose();
        System.Drawing.Pen _borderPen = new Pen(Color.White, 1F);
        graphics.DrawLine(_borderPen, _imgX - DpiScaler.ScaleX(10), 0, _imgX - DpiScaler.ScaleX(10), this.ClientRectangle.Height);
    }

    /// <summary>
    /// Reserves 50 scaled pixels so the value text stops before the separator and the icon.
    /// </summary>
    protected override int GetTrailingWidth()
    {
        return DpiScaler.ScaleX(50);
    }

    /// <summary>
    /// The hit area is the rightmost 46 scaled pixels at full height. A click there returns true
    /// even when the value is empty or starting it throws, since any exception is swallowed.
    /// </summary>
    public override bool HandleMouseClick(object sender, MouseEventArgs e)
    {
            Rectangle _linkButton = new Rectangle(this.ClientRectangle.Width - DpiScaler.ScaleX(46), 0, DpiScaler.ScaleX(46), this.ClientRectangle.Height);
            if (_linkButton.Contains(e.Location))
            {
                if (_ItemCaption.Length > 0)
                {
                    try
                    {
                        System.Diagnostics.Process.Start(_ItemCaption);
                    }
                    catch
                    {
                    }
                }
                return true;
            }
            return false;
        
    }
    /// <summary>
    /// Setting the text raises TextChanged, so the default is also written to the record before the
    /// base moves the caret to the end.
    /// </summary>
    protected override void HandleGotFocus(object sender, EventArgs e)
    {
        if (inputBox.Text.Length == 0)
        {
            inputBox.Text = StringResources.DecodeString(1878141050);
        }
        base.HandleGotFocus(sender, e);
    }
    #endregion
}
