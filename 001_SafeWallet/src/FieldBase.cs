/*
 * Base class for one data-field row built on ContentPanel. It keeps the field record in Tag and
 * paints the title, and for some modes the type text, value and overlay, itself. Outside Edit mode
 * it tracks hover and press from mouse events, repaints on each change and calls the click handler
 * on press. Edit mode attaches none of those mouse handlers and paints only the title, so
 * subclasses add their own input controls. The layout methods forward to this panel, then to
 * contentPanel when set, then to the subclass hook.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Windows.Forms;

public abstract partial class FieldBase : ContentPanel {
    #region Statics

    /// <summary>
    /// Shared font given to the input boxes that subclasses create in Edit mode; the paint code
    /// builds its own 8.25-point fonts instead.
    /// </summary>
    public static Font defaultFont = new Font(StringResources.DecodeString(1878198237), 8.0f);

    /// <summary>
    /// Input box background when a field is active but not selected (see
    /// TextField2.OnStateChanged).
    /// </summary>
    public static Color selectedBackColor = Color.FromArgb(238, 242, 251);

    /// <summary>
    /// Input box background when a field is both active and selected.
    /// </summary>
    public static Color focusBackColor = Color.FromArgb(222, 222, 238);

    /// <summary>
    /// Row background, also passed as the base color of the rounded hover/press bitmap.
    /// </summary>
    public static Color baseBackColor = Color.White;

    /// <summary>
    /// Input box background when the field is not active.
    /// </summary>
    public static Color inputBackColor = Color.White;

    public static Color borderColor = Color.FromArgb(192, 192, 192);

    /// <summary>
    /// Colour of the one-pixel line drawn along the bottom of non-Edit rows.
    /// </summary>
    public static Color dividerColor = Color.FromArgb(222, 222, 222);

    /// <summary>
    /// Title and value colour when the row is not hovered; hovered rows draw in white over the
    /// highlight.
    /// </summary>
    public static Color textColor = Color.FromArgb(51, 51, 51);
    #endregion

    #region Constructor
    /// <summary>
    /// _tag must not be null, since its name and text are read below. Header rows are ScaleY(36)
    /// high and all others ScaleY(54); the width is taken as given, and the anchor lets it stretch
    /// with the parent.
    /// </summary>
    public FieldBase(BaseDataField _tag, int _width, FieldMode _mode, ImageList _imageList, ClickHandler _click, bool _hasDivider) {
        Tag = _tag;
        mode = _mode;
        iconList = _imageList;
        clickHandler = _click;
        Padding = new Padding(0);
        Margin = new Padding(0);
        Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
         | AnchorStyles.Right)));
        BackColor = baseBackColor;
        ForeColor = SystemColors.ControlText;
        Size = new Size(_width, mode == FieldMode.Header ? DpiScaler.ScaleY(36) : DpiScaler.ScaleY(54));
        TabStop = true;
        Visible = true;
        Paint += _OnPaint;

        // Edit rows get no hover or press tracking, so clicks reach their input controls without
        // highlighting the row.
        if (mode != FieldMode.Edit)
        {
            MouseHover += OnMouseHover;
            MouseEnter += OnMouseEnter;
            MouseLeave += OnMouseExit;
            MouseDown += OnMouseDown;
            MouseUp += OnMouseUp;
        }

        // Title and value text are read once here; the row does not see later changes to the
        // record, apart from SetCaption for the title.
        _ItemTitle = _tag.GetName();
        _ItemCaption = _tag.GetText();
        hasDivider = _hasDivider;
    }
    #endregion

    #region Property
    /// <summary>
    /// Set by mouse enter or hover and cleared on leave; paint uses it to draw the highlight and
    /// white text.
    /// </summary>
    protected bool isHovered;

    /// <summary>
    /// Set on mouse down and cleared on mouse up or leave, so a press dragged off the row stops
    /// showing as pressed.
    /// </summary>
    protected bool isPressed;

    private bool isActive;

    private bool isSelected;

    private bool hasDivider;

    private string _ItemTitle;

    protected string _ItemCaption;

    protected FieldMode mode;

    protected ImageList iconList;
    public System.Windows.Forms.Panel contentPanel;

    private ClickHandler clickHandler;

    /// <summary>
    /// The base paint code never reads these flags; only the subclass hook acts on them, such as
    /// recolouring or focusing an input box.
    /// </summary>
    public void ApplyState(bool _active, bool _selected) {
        isActive = _active;
        isSelected = _selected;
        OnStateChanged(isActive, isSelected);
    }
    /// <summary>
    /// Returns the bold title, not the value text held in _ItemCaption.
    /// </summary>
    public string GetCaption() {
        return _ItemTitle;
    }
    public void SetCaption(string _caption) {
        this._ItemTitle = _caption;
    }

    public bool HasDivider() {
        return hasDivider;
    }

    /// <summary>
    /// Left margin of the title and value, also subtracted twice for their width: a 300-pixel Edit
    /// row gives a box 276 wide at x 12.
    /// </summary>
    protected int GetContentInset() {
        if (mode != FieldMode.Edit)
        {
            return 15;
        }
        else
        {
            return 12;
        }
    }

    /// <summary>
    /// Casts Tag, which the constructor set to the field record; replacing Tag with another type
    /// makes this throw.
    /// </summary>
    public BaseDataField GetItemData() {
        return (BaseDataField)Tag;
    }

    /// <summary>
    /// Synchronized locks on this instance, so concurrent add and remove calls cannot lose a
    /// delegate while combining.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void AddClickHandler(ClickHandler value)
    {
        clickHandler += value;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void RemoveClickHandler(ClickHandler value)
    {
        clickHandler -= value;
    }
     #endregion
    #region Paint
    //Draw
    void _OnPaint(object sender, PaintEventArgs e)
    {
        // Non-Edit rows draw the highlight, the title, the header type text or the value and
        // overlay, and then the bottom divider.
        if (mode != FieldMode.Edit)
        {
            // The highlight sits 5 scaled pixels in from the left and 3 from the top, and is 10
            // narrower and 7 shorter than the row; it is yellow when pressed and blue when only
            // hovered.
            if (isHovered || isPressed)
                DrawRoundedRectangle(e.Graphics, (float)DpiScaler.ScaleX(5), (float)DpiScaler.ScaleY(3), ((float)(this.Width - DpiScaler.ScaleX(10))), ((float)(this.Height - DpiScaler.ScaleY(7))), isPressed);
            Font _font = new Font(StringResources.DecodeString(1878198237), 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            System.Drawing.Brush brush = new SolidBrush(isHovered ? Color.White : textColor);
            int _startingY;
            // View titles sit above the centre line; with a 54-pixel row and a 13-pixel font, y =
            // 27 - 13 - 3 = 11. Header titles are centred instead: 36/2 - 13/2 = 12.
            if (mode != FieldMode.Header)
                _startingY = (this.Size.Height / 2 - _font.Height - DpiScaler.ScaleY(3));
            else
                _startingY = (this.Size.Height / 2 - _font.Height / 2);
            // NoWrap together with EllipsisCharacter keeps a long title on one 14-pixel line, cut
            // off with an ellipsis.
            Rectangle _titleRect = new Rectangle(GetContentInset(), _startingY, this.ClientSize.Width - GetContentInset() * 2, DpiScaler.ScaleY(14));
            StringFormat stringFormat = new StringFormat();
            stringFormat.Alignment = StringAlignment.Near;
            stringFormat.FormatFlags = StringFormatFlags.NoWrap;
            stringFormat.LineAlignment = StringAlignment.Near;
            stringFormat.Trimming = StringTrimming.EllipsisCharacter;
            e.Graphics.DrawString(_ItemTitle, _font, brush, _titleRect, stringFormat);
            // Header rows also draw the field's type name plus a resource suffix, right-aligned in
            // the same rectangle by switching the reused format to Far.
            if (mode == FieldMode.Header)
            {
              Font _captionFont = new Font(StringResources.DecodeString(1878198237), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                string _typeString = BaseDataField.GetTypeName(GetItemData().GetFieldKind()) + StringResources.DecodeString(1878141161);
                stringFormat.Alignment = StringAlignment.Far;
                e.Graphics.DrawString(_typeString, _captionFont, brush, _titleRect, stringFormat);
            }
            // Only View rows draw a value and overlay; Header rows show just the title and the
            // type text.
            if (mode == FieldMode.View)
            {
                DrawValue(e.Graphics);
                DrawOverlay(e.Graphics);
            }
            // Divider is a one-pixel rectangle on the last row of pixels, starting 6 scaled pixels
            // in and ending 7 short of the right edge.
            Pen _dividerPen = new Pen(dividerColor, 1F);
            e.Graphics.DrawRectangle(_dividerPen, DpiScaler.ScaleX(6), this.Height - 1, this.Width - DpiScaler.ScaleX(13), 1);
        }
        // Edit rows paint only the title, at the same place as a View title, above the input
        // control the subclass adds.
        if (mode == FieldMode.Edit)
        {
            Font _font = new Font(StringResources.DecodeString(1878198237), 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            System.Drawing.Brush brush = new SolidBrush(textColor);
            int _startingY;
            _startingY = (this.Size.Height / 2 - _font.Height - DpiScaler.ScaleY(3));
            RectangleF _titleRect = new RectangleF(GetContentInset(), _startingY, this.ClientSize.Width - GetContentInset() * 2, DpiScaler.ScaleY(14));
            StringFormat stringFormat = new StringFormat();
            stringFormat.Alignment = StringAlignment.Near;
            stringFormat.FormatFlags = StringFormatFlags.NoWrap;
            stringFormat.LineAlignment = StringAlignment.Near;
            stringFormat.Trimming = StringTrimming.EllipsisCharacter;
            e.Graphics.DrawString(_ItemTitle, _font, brush, _titleRect, stringFormat);
        }
    }
    /// <summary>
    /// Draws the value just below the centre line at Height/2 + 3, narrowed by GetTrailingWidth so
    /// it ends before any overlay drawn on the right.
    /// </summary>
    protected virtual void DrawValue(Graphics graphics) {
        Font _font = new Font(StringResources.DecodeString(1878198237), 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        System.Drawing.Brush brush = new SolidBrush(isHovered ? Color.White : textColor);
        int _startingY = this.Size.Height / 2 + DpiScaler.ScaleY(3);
        RectangleF _captionRect = new RectangleF(GetContentInset(), _startingY, this.ClientSize.Width - GetContentInset() * 2 - GetTrailingWidth(), DpiScaler.ScaleY(14));
        StringFormat stringFormat = new StringFormat();
        stringFormat.Alignment = StringAlignment.Near;
        stringFormat.FormatFlags = StringFormatFlags.NoWrap;
        stringFormat.LineAlignment = StringAlignment.Near;
        stringFormat.Trimming = StringTrimming.EllipsisCharacter;
        graphics.DrawString(_ItemCaption, _font, brush, _captionRect, stringFormat);
    }
    /// <summary>
    /// Hook drawn after the value in View mode; the base draws nothing.
    /// </summary>
    protected virtual void DrawOverlay(Graphics graphics) { }
    /// <summary>
    /// Width reserved at the right of the value text; 0 means the value may use the full inner
    /// width.
    /// </summary>
    protected virtual int GetTrailingWidth() { return 0; }
    /// <summary>
    /// Hover and Enter both set the same flag, and each repaints only on a change, so repeated
    /// events cause no extra redraws.
    /// </summary>
    void OnMouseHover(object sender, EventArgs e)
    {
        if (!isHovered)
        {
            isHovered = true;
            Refresh();
        }
    }

    void OnMouseEnter(object sender, EventArgs e)
    {
        if (!isHovered)
        {
            isHovered = true;
            Refresh();
        }
    }

    /// <summary>
    /// Clears the press as well, so releasing the button outside the row leaves no pressed look.
    /// </summary>
    void OnMouseExit(object sender, EventArgs e)
    {
        if (isHovered)
        {
            isHovered = false;
            isPressed = false;
            Refresh();
        }
    }

    /// <summary>
    /// The click handler fires on press, not on release, and only once until the next mouse up or
    /// leave.
    /// </summary>
    void OnMouseDown(object sender, MouseEventArgs e)
    {
        if (!isPressed)
        {
            isPressed = true;
            Refresh();
            if (clickHandler != null) 
                clickHandler(this, e);
        }
    }

    /// <summary>
    /// Default reports the click as unhandled; subclasses return true when a click at e.Location
    /// hit one of their own areas.
    /// </summary>
    public virtual bool HandleMouseClick(object sender, MouseEventArgs e)
    {
        return false;
    }

    void OnMouseUp(object sender, MouseEventArgs e)
    {
        if (isPressed)
        {
            isPressed = false;
            Refresh();
        }
    }

    /// <summary>
    /// A new rounded bitmap is built for every paint and disposed right after drawing.
    /// </summary>
    void DrawRoundedRectangle(Graphics gfx, float x, float y, float width, float height, bool pressed)
    {
        Bitmap _bitmap = RoundedBitmapFactory.CreateRoundedBitmap(baseBackColor, (int)width, (int)height, pressed ? Color.FromArgb(255, 221, 51) : Color.FromArgb(50, 152, 254), pressed ? Color.FromArgb(255, 187, 3) : Color.FromArgb(59, 130, 243));
        gfx.DrawImage(_bitmap, x, y, width, height);
        _bitmap.Dispose();
    }

    /// <summary>
    /// Re-raises a click from a child input box as this row's own MouseClick, so listeners on the
    /// row also see clicks inside it.
    /// </summary>
    protected  void OnMouseClicked(object sender, MouseEventArgs e) {
        OnMouseClick(e);
    }

    #endregion
    #region Suspend
    /// <summary>
    /// Called by ApplyState after the flags are stored.
    /// </summary>
    protected abstract void OnStateChanged(bool _active, bool _selected);

    protected abstract void OnSuspendLayout();

    protected abstract void OnResumeLayout(bool performLayout);

    protected abstract void OnPerformLayout();

    /// <summary>
    /// Suspends this panel, then contentPanel if set, then whatever the subclass hosts; Resume and
    /// Perform below keep the same order.
    /// </summary>
    public void SuspendContentLayout()
    {
        this.SuspendLayout();
        if (contentPanel != null)
            contentPanel.SuspendLayout();
        OnSuspendLayout();
    }

    public void ResumeContentLayout(bool performLayout)
    {
        this.ResumeLayout(performLayout);
        if (contentPanel != null)
            contentPanel.ResumeLayout(performLayout);
        OnResumeLayout(performLayout);
    }

    public void PerformContentLayout() {
        this.PerformLayout();
        if (contentPanel != null)
            contentPanel.PerformLayout();
        OnPerformLayout();
    }
    #endregion

    /// <summary>
    /// Signature shared by the constructor argument and AddClickHandler and RemoveClickHandler.
    /// </summary>
    public delegate void ClickHandler(object sender, MouseEventArgs e);
}
