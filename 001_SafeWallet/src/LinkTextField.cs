/*
 * Link field that draws a clickable icon strip at its right edge and passes the caption to
 * Process.Start when that strip is clicked. When the box gets focus while empty, it first fills in
 * a default text and puts the caret at its start.
 */
using System;
using System.Windows.Forms;

public sealed class LinkTextField : LinkField
{
    public LinkTextField(BaseDataField dataField, int width, FieldBase.FieldMode fieldMode, System.Windows.Forms.ImageList images, FieldBase.ClickHandler clickHandler, bool hasDivider) : base(dataField, width, fieldMode, images, clickHandler, hasDivider)
    {
    }

    protected override void HandleGotFocus(object sender, System.EventArgs e)
    {
        bool wasEmpty = false;
        if (this.inputBox.Text.Length == 0)
        {
            // The text is filled in before the base handler runs, so base sees it. The caret is
            // moved only after base returns, and only when this method supplied the text.
            this.inputBox.Text = StringResources.DecodeString(1878141032);
            wasEmpty = true;
        }

        base.HandleGotFocus(sender, e);
        if (wasEmpty)
        {
            this.inputBox.SelectionStart = 0;
        }
    }

    protected override void DrawOverlay(System.Drawing.Graphics g)
    {
        System.Drawing.Bitmap image = this.isHovered ? ImageResources2.Image019() : ImageResources2.Image020();
        int x;
        int y;
        System.Drawing.Pen pen;

        // Same geometry as the other icon fields: the icon sits 38 scaled pixels from the right,
        // and the divider 10 further left.
        x = this.ClientRectangle.Width - DpiScaler.ScaleX(38);
        y = this.ClientRectangle.Height / 2 - DpiScaler.ScaleY(image.Height) / 2;

        g.DrawImage(image, x, y, DpiScaler.ScaleX(image.Width), DpiScaler.ScaleY(image.Height));
        image.Dispose();

        pen = new System.Drawing.Pen(System.Drawing.Color.White, 1.0f);
        g.DrawLine(pen, x - DpiScaler.ScaleX(10), 0, x - DpiScaler.ScaleX(10), this.ClientRectangle.Height);
    }

    protected override int GetTrailingWidth()
    {
        return DpiScaler.ScaleX(50);
    }

    public override bool HandleMouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
    {
        System.Drawing.Rectangle buttonArea;
        System.Drawing.Rectangle client = this.ClientRectangle;
        buttonArea = new System.Drawing.Rectangle(client.Width - DpiScaler.ScaleX(46), 0, DpiScaler.ScaleX(46), this.ClientRectangle.Height);
        if (buttonArea.Contains(e.Location))
        {
            // The click is consumed whenever it lands in the strip, even when the caption is empty
            // and nothing is started.
            if (this._ItemCaption.Length > 0)
            {
                System.Diagnostics.Process.Start(StringResources.DecodeString(1878141024) + this._ItemCaption);
            }

            return true;
        }

        return false;
    }
}
