/*
 * Text field whose content is edited in a separate editor dialog rather than inline; the inline
 * box shows only a one-line preview. In Edit mode the constructor adds an edit button. Typing,
 * Enter, a release on that button or a click in the drawn trailing strip all call OpenEditor,
 * which stores the dialog's text and refreshes the preview through GetPreviewText.
 */
using System;
using System.Windows.Forms;

public sealed class EditableTextField : TextField2
{
    private System.Windows.Forms.PictureBox editButton;

    public EditableTextField(BaseDataField dataField, int width, FieldBase.FieldMode fieldMode, System.Windows.Forms.ImageList images, FieldBase.ClickHandler clickHandler, bool hasDivider) : base(dataField, width, fieldMode, images, clickHandler, hasDivider)
    {
        if (this.mode == FieldBase.FieldMode.Edit)
        {
            this.editButton = new System.Windows.Forms.PictureBox();
            this.Controls.Add(this.editButton);

            ((System.ComponentModel.ISupportInitialize)(this.editButton)).BeginInit();
            this.editButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.editButton.Size = new System.Drawing.Size(20, 20);
            this.editButton.Location = new System.Drawing.Point(this.ClientRectangle.Width - GetContentInset() - this.editButton.Size.Width, 8);
            this.editButton.Padding = new System.Windows.Forms.Padding(1);
            this.editButton.Name = StringResources.DecodeString(1878140958);
            this.editButton.TabStop = true;
            this.editButton.Image = this.iconList.Images[1];
            this.editButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.EditButton_MouseDown);
            this.editButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.EditButton_MouseUp);
            this.editButton.MouseLeave += new System.EventHandler(this.EditButton_MouseLeave);
            ((System.ComponentModel.ISupportInitialize)(this.editButton)).EndInit();
        }
    }

    protected override void HandleKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
        // Keys.D0 to Keys.Z covers digits and letters; these, Enter, Delete, Backspace and Space
        // open the editor, and the key event is handed to it. The base handler still runs
        // afterwards, with Handled already set.
        if (e.KeyValue == (int)Keys.Return || (e.KeyValue >= (int)Keys.D0 && e.KeyValue <= (int)Keys.Z || e.KeyValue == (int)Keys.Delete || e.KeyValue == (int)Keys.Back || e.KeyValue == (int)Keys.Space))
        {
            OpenEditor(GetItemData(), e);
            e.Handled = true;
        }

        base.HandleKeyDown(sender, e);
    }

    private string GetPreviewText(string text)
    {
        if (string.IsNullOrEmpty(text))
        {
            // Null or empty text gives a null preview.
            return null;
        }

        // One substring is stripped, then the text is cut at the first newline. If more lines
        // follow, a marker string is appended to the first line.
        string cleaned = text.Replace(StringResources.DecodeString(1878140984), string.Empty);
        string[] lines = cleaned.Split(new char[] { '\n' });
        if (lines.Length > 0)
        {
            return lines[0] + (lines.Length > 1 ? StringResources.DecodeString(1878140976) : string.Empty);
        }

        return text;
    }

    protected override void DrawOverlay(System.Drawing.Graphics g)
    {
        System.Drawing.Bitmap image = this.isHovered ? ImageResources2.Image040() : ImageResources2.Image041();

        int x;
        int y;
        System.Drawing.Pen pen;

        // The icon sits 38 scaled pixels from the right edge, centred vertically. With width 300
        // at 100% scaling it starts at x 262, and the white divider is drawn at x 252.
        x = this.ClientRectangle.Width - DpiScaler.ScaleX(38);
        y = this.ClientRectangle.Height / 2 - DpiScaler.ScaleY(image.Height) / 2;

        g.DrawImage(image, x, y, DpiScaler.ScaleX(image.Width), DpiScaler.ScaleY(image.Height));
        // Disposed after drawing; this class keeps no reference to it.
        image.Dispose();

        pen = new System.Drawing.Pen(System.Drawing.Color.White, 1.0f);
        g.DrawLine(pen, x - DpiScaler.ScaleX(10), 0, x - DpiScaler.ScaleX(10), this.ClientRectangle.Height);
    }

    protected override int GetTrailingWidth()
    {
        // Reserves 50 scaled pixels at the right for the icon and divider drawn by DrawOverlay.
        return DpiScaler.ScaleX(50);
    }

    public override bool HandleMouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
    {
        System.Drawing.Rectangle buttonArea;
        System.Drawing.Rectangle client = this.ClientRectangle;
        // The hit area is the rightmost 46 scaled pixels over the full height. At width 300 and
        // 100% scaling it spans x 254 to 299, just right of the divider at 252.
        buttonArea = new System.Drawing.Rectangle(client.Width - DpiScaler.ScaleX(46), 0, DpiScaler.ScaleX(46), this.ClientRectangle.Height);
        if (buttonArea.Contains(e.Location))
        {
            OpenEditor(GetItemData(), null);
            return true;
        }

        return false;
    }

    private void EditButton_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
    {
        this.editButton.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
    }

    private void EditButton_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
    {
        this.editButton.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.OpenEditor(GetItemData(), null);
    }

    private void OpenEditor(BaseDataField dataField, System.Windows.Forms.KeyEventArgs e)
    {
        TextEditorForm editor = new TextEditorForm(dataField.GetName(), dataField.GetText(), this.mode == FieldBase.FieldMode.View, e);
        // The value is saved only on OK, in Edit mode, with an input box present. In View mode the
        // editor opens read-only and its result is dropped.
        if (editor.ShowDialog(this) == System.Windows.Forms.DialogResult.OK && this.mode == FieldBase.FieldMode.Edit && this.inputBox != null)
        {
            dataField.SetText(editor.GetText());
            this.inputBox.Text = GetPreviewText(dataField.GetText());
        }
    }

    /// <summary>
    /// Replaces the base handler with an empty one.
    /// </summary>
    protected override void SettingsTextBox_TextChanged(object sender, System.EventArgs e)
    {
    }

    private void EditButton_MouseLeave(object sender, System.EventArgs e)
    {
        this.editButton.BorderStyle = System.Windows.Forms.BorderStyle.None;
    }
}
