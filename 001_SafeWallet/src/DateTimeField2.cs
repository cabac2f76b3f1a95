/*
 * Shows a data field's date/time value in a read-only masked box and lets it change only through a
 * picker dialog. In Edit mode the constructor builds the box and a calendar button. Enter in the
 * box, or a release on the button, calls OpenPicker, which seeds the dialog with the stored text
 * and hands the result to SetValue. SetValue writes the display text and the data field together.
 * Subclasses override GetFormatKind and FormatDisplayValue for date-only or time-only use.
 */
using System;
using System.Windows.Forms;

public class DateTimeField2 : FieldBase
{
    /// <summary>
    /// Created only in Edit mode and null otherwise, which is why the state and layout overrides
    /// test it first.
    /// </summary>
    public System.Windows.Forms.MaskedTextBox valueBox;
    public System.Windows.Forms.PictureBox calendarButton;

    public DateTimeField2(BaseDataField dataField, int width, FieldBase.FieldMode fieldMode, System.Windows.Forms.ImageList images, FieldBase.ClickHandler clickHandler, bool hasDivider) : base(dataField, width, fieldMode, images, clickHandler, hasDivider)
    {
        if (fieldMode == FieldBase.FieldMode.Edit)
        {
            this.valueBox = new System.Windows.Forms.MaskedTextBox();
            this.Controls.Add(this.valueBox);
            this.valueBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.valueBox.BackColor = FieldBase.inputBackColor;
            this.valueBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.valueBox.Font = FieldBase.defaultFont;
            // Width fills the client area minus the inset on both sides. The vertical position
            // centres the box at three quarters of the field height, so a height of 40 puts its
            // centre at y 30.
            this.valueBox.Size = new System.Drawing.Size(this.ClientRectangle.Width - GetContentInset() * 2, 16);
            this.valueBox.Location = new System.Drawing.Point(GetContentInset(), this.Size.Height * 3 / 4 - this.valueBox.Height / 2);
            this.valueBox.TabIndex = 1;
            this.valueBox.TabStop = true;
            this.valueBox.Name = StringResources.DecodeString(1878140970);
            this.valueBox.WordWrap = false;
            this.valueBox.SendToBack();
            // Shows the initial value, and SetValue also writes it back, so an empty value is
            // stored as string.Empty.
            this.SetValue(dataField.GetText());
            this.valueBox.Tag = dataField;
            this.valueBox.ReadOnly = true;
            this.valueBox.GotFocus += new System.EventHandler(this.ValueBox_GotFocus);
            this.valueBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ValueBox_KeyDown);

            this.calendarButton = new System.Windows.Forms.PictureBox();
            this.Controls.Add(this.calendarButton);
            ((System.ComponentModel.ISupportInitialize)(this.calendarButton)).BeginInit();
            this.calendarButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.calendarButton.Size = new System.Drawing.Size(20, 20);
            // Placed at the right edge inside the inset and anchored right, so it stays there when
            // the field widens.
            this.calendarButton.Location = new System.Drawing.Point(this.ClientRectangle.Width - GetContentInset() - this.calendarButton.Size.Width, 8);
            this.calendarButton.Padding = new System.Windows.Forms.Padding(1);
            this.calendarButton.Name = StringResources.DecodeString(1878144979);
            this.calendarButton.TabStop = true;
            this.calendarButton.Image = this.iconList.Images[2];
            this.calendarButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.CalendarButton_MouseDown);
            this.calendarButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.CalendarButton_MouseUp);
            this.calendarButton.MouseLeave += new System.EventHandler(this.CalendarButton_MouseLeave);
            ((System.ComponentModel.ISupportInitialize)(this.calendarButton)).EndInit();
        }
    }

    private void ValueBox_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
        this.OnKeyDown(e);
        // The key first goes through the field's own KeyDown handling, and Enter then also opens
        // the picker.
        if (e.KeyValue == (int)System.Windows.Forms.Keys.Return)
        {
            this.OpenPicker();
        }
    }

    private void CalendarButton_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
    {
        // Raises the field's focus handling as if the value box had gained focus, so pressing the
        // button selects the field.
        this.ValueBox_GotFocus(null, null);
        this.calendarButton.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
    }

    private void CalendarButton_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
    {
        // The picker opens on release, not on press, and the pressed border is cleared only after
        // the modal dialog closes.
        this.OpenPicker();
        this.calendarButton.BorderStyle = System.Windows.Forms.BorderStyle.None;
    }

    private void CalendarButton_MouseLeave(object sender, System.EventArgs e)
    {
        this.calendarButton.BorderStyle = System.Windows.Forms.BorderStyle.None;
    }

    private void ValueBox_GotFocus(object sender, System.EventArgs e)
    {
        this.OnGotFocus(e);
    }

    protected void OpenPicker()
    {
        // The dialog starts from the stored text, not the display text, and its mode comes from
        // the virtual GetFormatKind. A cancelled dialog leaves the value untouched.
        DatePickerDialog picker = new DatePickerDialog(this.GetItemData().GetText(), this.GetFormatKind());
        if (picker.ShowDialog() == System.Windows.Forms.DialogResult.OK)
        {
            this.SetValue(picker.Result);
        }
    }

    protected virtual ValueKind GetFormatKind()
    {
        return ValueKind.dtpdmDateAndTimeSelection;
    }

    private void SetValue(string value)
    {
        // Null and empty are treated alike: the box shows the formatted empty text in gray, and
        // the data field is set to string.Empty, never null.
        if (string.IsNullOrEmpty(value))
        {
            this.valueBox.Text = this.FormatDisplayValue(value);
            this.valueBox.ForeColor = System.Drawing.Color.Gray;
            this.GetItemData().SetText(string.Empty);
        }
        else
        {
            this.valueBox.Text = this.FormatDisplayValue(value);
            this.valueBox.ForeColor = System.Drawing.SystemColors.ControlText;
            this.GetItemData().SetText(value);
        }
    }

    protected virtual string FormatDisplayValue(string value)
    {
        if (string.IsNullOrEmpty(value))
        {
            return StringResources.DecodeString(1878145016);
        }

        // Convert.ToDateTime parses with the current culture, so text it cannot read throws
        // FormatException here.
        System.DateTime dateTime = System.Convert.ToDateTime(value);
        return dateTime.ToShortDateString() + StringResources.DecodeString(1878247754) + dateTime.ToShortTimeString();
    }

    protected override void OnStateChanged(bool selected, bool focused)
    {
        if (this.valueBox != null)
        {
            // Selected and focused uses the focus color, selected alone uses the selected color,
            // and anything else uses the normal input color.
            this.valueBox.BackColor = selected ? (focused ? FieldBase.focusBackColor : FieldBase.selectedBackColor) : FieldBase.inputBackColor;
            if (focused)
            {
                this.valueBox.Focus();
            }
        }
    }

    protected override void OnSuspendLayout()
    {
        if (this.valueBox != null)
        {
            this.valueBox.SuspendLayout();
        }
    }

    protected override void OnResumeLayout(bool performLayout)
    {
        if (this.valueBox != null)
        {
            this.valueBox.ResumeLayout(performLayout);
        }
    }

    protected override void OnPerformLayout()
    {
        if (this.valueBox != null)
        {
            this.valueBox.PerformLayout();
        }
    }
}
