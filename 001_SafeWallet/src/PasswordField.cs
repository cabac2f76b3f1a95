/*
 * Field for secret values. In Edit mode it hosts a PasswordBox that writes to the record on every
 * change and can be filled with a generated password, either directly or through the generator
 * dialog. In View mode it draws the value masked according to the current settings, unless
 * RevealPassword has unmasked it for the next 30 seconds.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

public sealed class PasswordField : FieldBase
{
    #region Flag

    /// <summary>
    /// When true, DrawValue shows the plain value; it is set by RevealPassword and cleared by the
    /// timer.
    /// </summary>
    private bool _isRevealed;

    /// <summary>
    /// Created on the first reveal and reused after that.
    /// </summary>
    private Timer _revealTimer;
    #endregion

    #region Components

    private PasswordBox _TextBoxPassword;

    #endregion
    #region Constructors
    /// <summary>
    /// In Edit mode the box is the row width minus both insets and ScaleY(20) high, centred on
    /// three quarters of the height: for a 54-pixel row, y = 40 - 10 = 30.
    /// </summary>
    public PasswordField(BaseDataField _tag, int _width, FieldMode _mode, ImageList _imageList, ClickHandler _click, bool _hasDivider) : base(_tag, _width, _mode, _imageList, _click, _hasDivider)
    {
        //Definition of the text box 
        if (_mode == FieldMode.Edit)
        {
            _TextBoxPassword = new PasswordBox();
            Controls.Add(_TextBoxPassword);
            _TextBoxPassword.Padding = new Padding(0);
            _TextBoxPassword.Margin = new Padding(0);
            _TextBoxPassword.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            _TextBoxPassword.BackColor = inputBackColor;
            _TextBoxPassword.BorderStyle = System.Windows.Forms.BorderStyle.None;
            _TextBoxPassword.Font = defaultFont;
            _TextBoxPassword.Size = new System.Drawing.Size(this.ClientRectangle.Width - GetContentInset() * 2, DpiScaler.ScaleY(20));
            _TextBoxPassword.Location = new System.Drawing.Point(GetContentInset(), this.Size.Height * 3 / 4 - _TextBoxPassword.Height / 2);
            _TextBoxPassword.TabIndex = 1;
            _TextBoxPassword.TabStop = true;
            _TextBoxPassword.Name = StringResources.DecodeString(1878141014);
            // The value is loaded before TextChanged is subscribed, so the initial load does not
            // write back to the record.
            _TextBoxPassword.SetPassword(_tag.GetText());
            _TextBoxPassword.TextChanged += OnPasswordChanged;
            _TextBoxPassword.MouseClick += OnMouseClicked;
            _TextBoxPassword.GotFocus += OnBoxGotFocus;
            _TextBoxPassword.KeyDown += HandleBoxKeyDown;
            // One handler fills a random password directly; the other opens the generator dialog.
            _TextBoxPassword.AddGenerateHandler(new PasswordBox.ValueProvider(HandleGenerate));
            _TextBoxPassword.AddDialogHandler(new PasswordBox.ActionCallback(HandleOpenDialog));
        }
    }
    #endregion
    #region EventHandling
    /// <summary>
    /// Writes each change straight to the record, which must be a TextField.
    /// </summary>
    protected void OnPasswordChanged(object sender, EventArgs e)
    {
        ((TextField)Tag).SetText(_TextBoxPassword.GetPassword());
    }


    /// <summary>
    /// Forwards focus and key events from the box to the row, so listeners on the field see them.
    /// </summary>
    protected void OnBoxGotFocus(object sender, EventArgs e)
    {
        this.OnGotFocus(e);
    }

    protected void HandleBoxKeyDown(object sender, KeyEventArgs e)
    {
        this.OnKeyDown(e);
    }

    protected void HandleGenerate(object sender, EventArgs e)
    {
        _TextBoxPassword.SetPassword(PasswordGeneratorForm.GenerateRandomPassword());
    }

    protected void HandleOpenDialog(object sender, EventArgs e)
    {
        _OpenGenerator();
    }


    private void _OpenGenerator()
    {
        // Opens the generator as a modal dialog; anything other than OK leaves the password
        // unchanged.
        PasswordGeneratorForm generatorForm = new PasswordGeneratorForm(SafeWallet.passwordGeneratorMode.pgmFieldAssociated);
        if (generatorForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            _TextBoxPassword.SetPassword(generatorForm.GetPassword());
    }
    #endregion
    #region Override
    /// <summary>
    /// Unlike the base version, the value rectangle is not narrowed by GetTrailingWidth.
    /// </summary>
    protected override void DrawValue(Graphics graphics)
    {
        Font _font = new Font(StringResources.DecodeString(1878198237), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        System.Drawing.Brush brush = new SolidBrush(isHovered ? Color.White : Color.DimGray);
        int _startingY = this.Size.Height / 2 + DpiScaler.ScaleY(3);
        RectangleF _captionRect = new RectangleF(GetContentInset(), _startingY, this.ClientSize.Width - GetContentInset() * 2, DpiScaler.ScaleY(14));
        StringFormat stringFormat = new StringFormat();
        stringFormat.Alignment = StringAlignment.Near;
        stringFormat.FormatFlags = StringFormatFlags.NoWrap;
        stringFormat.LineAlignment = StringAlignment.Near;
        stringFormat.Trimming = StringTrimming.EllipsisCharacter;
        String _displayText = _ItemCaption;
        // Masking applies only when MaskPasswords is 1 and the value has not been revealed. With
        // MaskPasswordsLen at 1, every value shows as 10 stars, even an empty one, so the length
        // stays hidden; otherwise "abc" becomes "***" and an empty value stays blank.
        if (SettingsManager.Current().MaskPasswords == 1 && !_isRevealed && (_displayText.Length > 0 || SettingsManager.Current().MaskPasswordsLen == 1))
        {
            _displayText = new string('*', SettingsManager.Current().MaskPasswordsLen == 1 ? 10 : _displayText.Length);
            // Stars are drawn 3 pixels lower than plain text.
            _captionRect.Offset(0.0F, 3.0F);
        }

        graphics.DrawString(_displayText, _font, brush, _captionRect, stringFormat);
    }
    #endregion
    #region Local
    /// <summary>
    /// Does not repaint by itself, so the caller must refresh the row to show the plain value.
    /// </summary>
    public void RevealPassword()
    {
        _isRevealed = true;
        if (_revealTimer == null)
        {
            _revealTimer = new System.Windows.Forms.Timer();
            _revealTimer.Interval = 30000;
            _revealTimer.Tick += _OnStopReveal;
        }

        // Reveal lasts 30000 ms, which is 30 seconds.
        _revealTimer.Start();
    }


    /// <summary>
    /// Stops the timer on its first tick so that each reveal ends only once, then repaints if the
    /// value was still shown.
    /// </summary>
    private void _OnStopReveal(object sender, EventArgs e)
    {
        _revealTimer.Stop();
        if (_isRevealed)
        {
            _isRevealed = false;
            Refresh();
        }
    }
    /// <summary>
    /// State and layout hooks forward to the password box, which exists only in Edit mode.
    /// </summary>
    protected override void OnStateChanged(bool _active, bool _selected)
    {
        if (_TextBoxPassword != null)
            _TextBoxPassword.ApplyState(_active, _selected);
    }

    protected override void OnSuspendLayout()
    {
        if (_TextBoxPassword != null)
            _TextBoxPassword.SuspendLayout();
    }

    protected override void OnResumeLayout(bool performLayout)
    {
        if (_TextBoxPassword != null)
            _TextBoxPassword.ResumeLayout(performLayout);
    }

    protected override void OnPerformLayout()
    {
        if (_TextBoxPassword != null)
            _TextBoxPassword.PerformLayout();
    }
    #endregion
}
