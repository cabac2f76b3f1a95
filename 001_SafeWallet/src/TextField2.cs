/*
 * Plain text field. In Edit mode it adds a TextBox below the title that writes each change to the
 * record, forwards key and focus events to the row, and changes its background with the active and
 * selected state. Other modes create no box, so every override checks inputBox for null.
 * Subclasses change the input by overriding the TextChanged, focus and key handlers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

public class TextField2 : FieldBase
{
    #region Component
    /// <summary>
    /// Non-null only in Edit mode; subclasses must check for null before using it.
    /// </summary>
    public TextBox inputBox;
    #endregion
    #region Constructors
    public TextField2(BaseDataField _tag, int _width, FieldMode _mode, ImageList _imageList, ClickHandler _click, bool _hasDivider) : base(_tag, _width, _mode, _imageList, _click, _hasDivider)
    {
      inputBox = null;
        //text box of the Setting
        if (_mode == FieldMode.Edit)
        {
            //definition of the text box            
            inputBox = new System.Windows.Forms.TextBox();
            Controls.Add(inputBox);
            inputBox.Padding = new Padding(0);
            inputBox.Margin = new Padding(0);
            inputBox.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            inputBox.BackColor = inputBackColor;
            inputBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            inputBox.Font = defaultFont;
            // Box is ScaleY(16) high and centred on three quarters of the row height: for 54
            // pixels, about 40 - 8 = 32.
            inputBox.Size = new System.Drawing.Size(this.ClientRectangle.Width - GetContentInset() * 2, DpiScaler.ScaleY(16));
            inputBox.Location = new System.Drawing.Point(GetContentInset(), this.Size.Height * 3 / 4 - inputBox.Height / 2);
            inputBox.TabIndex = 1;
            inputBox.TabStop = true;
            inputBox.Name = StringResources.DecodeString(1878141156);
            inputBox.WordWrap = true;
            // Text is loaded before TextChanged is subscribed, so the initial value is not written
            // back.
            inputBox.Text = _tag.GetText();
            inputBox.ReadOnly = false;
            //event Handler
            inputBox.TextChanged += SettingsTextBox_TextChanged;
            inputBox.MouseClick += OnMouseClicked;
            inputBox.GotFocus += HandleGotFocus;
            inputBox.KeyDown += HandleKeyDown;
        }
    }
    #endregion
    #region EventHandling
    /// <summary>
    /// Lets row-level KeyDown listeners see keys typed in the box.
    /// </summary>
    protected virtual void HandleKeyDown(object sender, KeyEventArgs e)
    {
        this.OnKeyDown(e);
    }
    /// <summary>
    /// Puts the caret at the end with nothing selected, then raises GotFocus on the row.
    /// </summary>
    protected virtual void HandleGotFocus(object sender, EventArgs e)
    {
        inputBox.SelectionStart = inputBox.Text.Length;
        inputBox.SelectionLength = 0;
        this.OnGotFocus(e);
    }
    /// <summary>
    /// Unsubscribes itself before clearing the text, so each subscription clears the box only once.
    /// </summary>
    void _RemoveHandler(object sender, EventArgs e)
    {
        inputBox.Enter -= _RemoveHandler;
        inputBox.Text = null;
    }
    /// <summary>
    /// Requires the record to be a TextField; any other type throws on the cast.
    /// </summary>
    protected virtual void SettingsTextBox_TextChanged(object sender, EventArgs e)
    {
        ((TextField)Tag).SetText(this.inputBox.Text);
    }
    #endregion
    #region Override

    protected override void OnStateChanged(bool _active, bool _selected)
    {
    
        if (inputBox != null)
        {
            // Inactive boxes use inputBackColor; active ones use selectedBackColor, or
            // focusBackColor when also selected.
            inputBox.BackColor = _active ? (_selected ? focusBackColor : selectedBackColor) : inputBackColor;
            if (_selected)
            {
                // A selected field also takes keyboard focus.
                inputBox.Focus();

            }
        }
    }
    protected override void OnSuspendLayout()
    {
        if (inputBox != null)
            inputBox.SuspendLayout();

    }

    protected override void OnResumeLayout(bool performLayout)
    {
        if (inputBox != null)
            inputBox.ResumeLayout(performLayout);
    }

    protected override void OnPerformLayout()
    {
        if (inputBox != null)
            inputBox.PerformLayout();
    }
    #endregion
}
