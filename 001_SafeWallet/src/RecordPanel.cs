/*
 * Shows one record as a header and a scrolling column of field controls, or a centered label when
 * no record is shown. The header holds the record's icon, its title and an optional lock image.
 * ShowRecord rebuilds the field controls from the card; AddField picks a control class for each
 * field kind and stacks each control below the previous one. A left click lets the field handle
 * the click or else copies its value, and a right click on a password field reveals it. Either
 * click flashes a status strip and notifies selection listeners. Three timers share statusHeight
 * to animate the strip: it slides up, holds for two seconds, then slides down.
 */
#pragma warning disable 109

using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

/// <summary>
/// Main page control
/// </summary>
internal sealed class RecordPanel : ContentPanel
{
    /// <summary>
    /// A two-row table: the header row sizes to its content and the fields row takes the rest. Its
    /// height is kept at client height minus statusHeight so the status strip shows below it.
    /// </summary>
    private TableLayoutPanel layoutPanel;
    private ContentPanel headerPanel;
    private ContentPanel fieldsPanel;    // Holder for fields editor
    public ImageList Icons;
    private Label emptyLabel;    // Label to display 'nothing to show' text

    /// <summary>
    /// holdTimer is stopped after its first tick and then starts the slide down; the two slide
    /// timers step statusHeight every 20 ms.
    /// </summary>
    private Timer holdTimer, slideUpTimer, slideDownTimer;

    /// <summary>
    /// Raised when a field of the current record is used
    /// </summary> 
    private RecordSelectedHandler recordSelected;
    
    // Page data
    private Card currentRecord;
    /// <summary>
    /// Set by ShowRecord; HandleFieldMouseUp stamps the current record as recently used in this
    /// container on each click.
    /// </summary>
    private SecureContainer currentContainer;

    private string recordTitle;      // Current item title text
    private bool showLockIcon;       // Show stock lock icon
    private Image recordIcon;        // Current item icon from 'stock' image list

    /// <summary>
    /// Ranges from 0, strip hidden, to DpiScaler.ScaleY(24), fully shown; layout and paint code
    /// subtract it from the client height.
    /// </summary>
    private Int32 statusHeight;      // Status line visible height
    private string statusText;       // Status line title

    // 
    // Constructor
    // 
    public RecordPanel()
    {
        // InitializeComponent only hooks Paint and ClientSizeChanged; the child controls are built
        // below.
        InitializeComponent();

        // init animations
        holdTimer = new Timer();
        holdTimer.Enabled = false;
        // How long, in milliseconds, the fully raised strip stays before it slides back down.
        holdTimer.Interval = 2000;
        holdTimer.Tick += new EventHandler(OnHoldTimerTick);

        slideUpTimer = new Timer();
        slideUpTimer.Enabled = false;
        slideUpTimer.Interval = 20;
        slideUpTimer.Tick += new EventHandler(OnSlideUpTick);

        slideDownTimer = new Timer();
        slideDownTimer.Enabled = false;
        slideDownTimer.Interval = 20;
        slideDownTimer.Tick += new EventHandler(OnSlideDownTick);

        // Content layout panel
        layoutPanel = new TableLayoutPanel();
        headerPanel = new ContentPanel(); 
        fieldsPanel = new ContentPanel();

        // Top panel: item title
        headerPanel.BackColor = FieldBase.baseBackColor;
        headerPanel.Dock = DockStyle.Top;
        headerPanel.Location = new System.Drawing.Point(0, 0);
        headerPanel.Margin = new System.Windows.Forms.Padding(0);
        headerPanel.Name = StringResources.DecodeString(1878245014);
        headerPanel.Size = new System.Drawing.Size(100+278, 60);
        headerPanel.TabIndex = 21;
        // The header draws its icon, title and lock image itself, using the fields that ShowRecord
        // sets.
        headerPanel.Paint += new System.Windows.Forms.PaintEventHandler(DrawItemPanel);

        // Bottom panel: scrolled fields panel
        fieldsPanel.AutoScroll = true;
        // AutoScroll lets a long field list scroll inside the second table row instead of growing
        // the page.
        fieldsPanel.AutoSize = true;
        fieldsPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        fieldsPanel.BackColor = FieldBase.baseBackColor;
        fieldsPanel.Dock = DockStyle.Fill;
        fieldsPanel.Location = new System.Drawing.Point(0, 61);
        fieldsPanel.Margin = new System.Windows.Forms.Padding(0);
        fieldsPanel.Padding = new System.Windows.Forms.Padding(0);
        fieldsPanel.Name = StringResources.DecodeString(1878244999);
        fieldsPanel.Size = new System.Drawing.Size(500, 500);
        fieldsPanel.TabIndex = 22;

        // 
        // Page itself (main panel)
        // 
        layoutPanel.BackColor = System.Drawing.Color.White;
        layoutPanel.ColumnCount = 1;
        layoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        // Anchored top, left and right but not bottom, so its height is set by hand in
        // fit_controls_to_size and the slide handlers to leave room for the strip.
        layoutPanel.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
        			| AnchorStyles.Right)));
        layoutPanel.Location = new System.Drawing.Point(0, 0);
        layoutPanel.Name = StringResources.DecodeString(1878245045);
        layoutPanel.RowCount = 2;
        // Row 0 sizes to the header; row 1 takes all the remaining height for the fields.
        layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
        layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        layoutPanel.Size = new System.Drawing.Size(this.Width, this.Height);
        layoutPanel.TabIndex = 0;
        layoutPanel.Controls.Add(headerPanel, 0, 0);
        layoutPanel.Controls.Add(fieldsPanel, 0, 1);

        // A label for 'Nothing to edit' (when no item is selected)
        emptyLabel = new System.Windows.Forms.Label();
        emptyLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
        emptyLabel.Dock = DockStyle.Fill;
        emptyLabel.Font = new System.Drawing.Font(StringResources.DecodeString(1878198237), 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        emptyLabel.Location = new System.Drawing.Point(0, 0);
        emptyLabel.Name = StringResources.DecodeString(1878235743);
        emptyLabel.Text = StringResources.DecodeString(1878244957);
        emptyLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        // The label and layoutPanel overlap; ClearRecord and ShowRecord switch which one is
        // visible.
        this.Controls.Add(emptyLabel);
        
        // Add page to control
        this.Controls.Add(layoutPanel);

        // init stuff
        ClearRecord();
    }

    /// <summary>
    /// Adds a listener for record use.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void AddSelectionHandler(RecordSelectedHandler handler)
    {
        // Synchronized locks the instance, so adds and removes from different threads cannot
        // overwrite each other's change to the delegate.
        recordSelected += handler;
    }

    /// <summary>
    /// Removes a listener for record use.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void RemoveSelectionHandler(RecordSelectedHandler handler)
    {
        recordSelected -= handler;
    }

    public void OnHoldTimerTick(object sender, EventArgs e)
    {
        // Stopping first makes the hold a single 2000 ms wait. The slide down starts only if the
        // strip is still showing.
        holdTimer.Stop();
        if (statusHeight > 0)
            slideDownTimer.Start();
    }

    public void OnSlideUpTick(object sender, EventArgs e)
    {
        // Each 20 ms tick raises the strip by ScaleY(6) up to ScaleY(24). If ScaleY returned its
        // input unchanged, heights would go 6, 12, 18, 24: four ticks, then the hold starts.
        if (statusHeight < DpiScaler.ScaleY(24))
        {
            statusHeight = statusHeight + DpiScaler.ScaleY(6);
            if (statusHeight >= DpiScaler.ScaleY(24))
            {
                // Clamping keeps the height at exactly ScaleY(24) even when the step does not
                // divide it evenly.
                statusHeight = DpiScaler.ScaleY(24);
                slideUpTimer.Stop();
                holdTimer.Start();
            }
            
            // fit to size
            layoutPanel.Size = new System.Drawing.Size(this.ClientRectangle.Width, this.ClientRectangle.Height - statusHeight);
            
            // invalidate the bottom toasty rectangle
            Rectangle invalid = new Rectangle(0, this.ClientRectangle.Height - statusHeight + 1, this.Width, statusHeight);
            // Only the strip area is invalidated, and Update paints it at once instead of waiting
            // for a later paint.
            this.Invalidate(invalid);
            this.Update();
        }
    }

    public void OnSlideDownTick(object sender, EventArgs e)
    {
        if (statusHeight > 0)
        {
            // A step that would go below zero is clamped to 0, which stops the timer and leaves
            // layoutPanel at full client height.
            statusHeight = statusHeight - DpiScaler.ScaleY(6);
            if (statusHeight <= 0)
            {
                statusHeight = 0;
                slideDownTimer.Stop();
            }
            
            // fit to size
            layoutPanel.Size = new System.Drawing.Size(this.ClientRectangle.Width, this.ClientRectangle.Height - statusHeight); 
            
            // invalidate the bottom toasty rectangle
            Rectangle invalid = new Rectangle(0, this.ClientRectangle.Height - statusHeight + 1, this.Width, statusHeight);
            this.Invalidate(invalid);
            this.Update();
        }
    }

    /// <summary>
    /// Display the fields of a record
    /// </summary>
    public void ShowRecord(SecureContainer wallet, Card item, ImageList stockimages, bool isAuthorized)
    {
        // Suspend redrawing while the fields are rebuilt
        SafeWallet.CImportFunctions.SendMessage((int)this.Handle, SafeWallet.CImportFunctions.WM_SETREDRAW, 0, 0);

        // Both are kept for HandleFieldMouseUp, which stamps and reports this record on every
        // field click.
        currentRecord = item;          // current record is set
        currentContainer = wallet;     // current container is set

        // Clear previous fields
        for (int i = fieldsPanel.Controls.Count - 1; i >= 0; i--)
            fieldsPanel.Controls[i].Dispose();
        // Disposing a control also removes it from fieldsPanel. Going from the last index down
        // keeps the remaining indices valid, and Clear removes anything still left.
        fieldsPanel.Controls.Clear();
        // Layout stays suspended while the fields are added and is resumed only after every
        // field's content layout is resumed.
        fieldsPanel.SuspendLayout();
        
        recordTitle = item.Caption;
        // IconIndex must be a valid index into stockimages, since DrawItemPanel paints this image.
        recordIcon = stockimages.Images[item.IconIndex];
        // Decides whether the header draws the lock image and narrows the title area by 50 pixels.
        showLockIcon = item.FavoriteCard;

        // populate fields            
        if (item is CredentialCard) 
        {
            // Add credential fields
            AddCredentialFields((CredentialCard)item);
        }

        // Credential rows, when added above, come first; the card's own fields follow in
        // CardFields order. Unauthorized views skip fields with empty text, and authorized views
        // show all of them in Edit mode.
        foreach (BaseDataField field in CardFields.Get(item)) 
        {
            // Display non-empty field only or always for 'edit fields' window
            if (isAuthorized || !string.IsNullOrEmpty(field.GetText()))
            {
                AddField(field, isAuthorized ? FieldBase.FieldMode.Edit : FieldBase.FieldMode.View);
            }
        }

        // Resume layout of every field
        FieldBase div = null;
        for (int i = 0; i < fieldsPanel.Controls.Count; i++)
        {
            // The cast holds because fieldsPanel was emptied above and only AddField has added to
            // it since.
            div = (FieldBase)fieldsPanel.Controls[i];
            div.ResumeContentLayout(true);
        }

        // Show UI
        {
            // Redraw comes back only after layout, so the finished list appears in one repaint.
            // Refresh forces that paint, since invalidations were ignored while redraw was off.
            fieldsPanel.ResumeLayout(true);
            fieldsPanel.VerticalScroll.Visible = true;
            fieldsPanel.Visible = headerPanel.Visible = true;
            emptyLabel.Visible = false;
            SafeWallet.CImportFunctions.SendMessage((int)this.Handle, SafeWallet.CImportFunctions.WM_SETREDRAW, 1, 0);
            Refresh();
        }
    }

    /// <summary>
    /// Adds four rows built from the card's getters, always in View mode, even when the rest are
    /// editable. Each row's kind from GetFieldKind picks its control in AddField, and a kind with
    /// no case there is not shown.
    /// </summary>
    private void AddCredentialFields(CredentialCard credentialCard)
    {
        BaseDataField section1 = new TextField();
        section1.SetName(StringResources.DecodeString(1878211722));
        section1.SetText(credentialCard.GetLogin());
        AddField(section1, FieldBase.FieldMode.View);

        BaseDataField section2 = new TextField();
        section2.SetName(StringResources.DecodeString(1878211769));
        section2.SetText(credentialCard.GetPassword());
        AddField(section2, FieldBase.FieldMode.View);

        BaseDataField section3 = new TextField();
        section3.SetName(StringResources.DecodeString(1878211763));
        section3.SetText(credentialCard.GetWebAddress());
        AddField(section3, FieldBase.FieldMode.View);
        
        BaseDataField section4 = new PasswordRule();
        section4.SetName(StringResources.DecodeString(1878199078));
        section4.SetText(credentialCard.GetNote());
        AddField(section4, FieldBase.FieldMode.View);
    }

    //
    // Summary panel
    //
    private void DrawItemPanel(object sender, PaintEventArgs e)
    {
        // The title starts 56 pixels from the left, to the right of the icon drawn at x = 10.
        const int left = 56;
        
        // item icon
        e.Graphics.DrawImage(recordIcon, 10, headerPanel.Height / 2 - recordIcon.Height / 2, recordIcon.Width, recordIcon.Height);
        
        // lock icon in top-right corner
        if (showLockIcon)
        {
            // A new bitmap is created for each paint and disposed right after it is drawn.
            Bitmap lockImage = ImageResources2.Image021();
            e.Graphics.DrawImage(lockImage, headerPanel.Width - lockImage.Width - 10, headerPanel.Height / 2 - lockImage.Height / 2, lockImage.Width, lockImage.Height);
            lockImage.Dispose();
        }

        // With the lock shown, the title loses 50 pixels on the right: a 378-wide header gives 378
        // - 56 - 50 = 272 pixels of title.
        Rectangle rect = new Rectangle(left, 1, headerPanel.Width - left - (showLockIcon ? 50 : 0), headerPanel.Height);

        // title
        Font cur_Font = new System.Drawing.Font(StringResources.DecodeString(1878198237), 11, FontStyle.Bold, GraphicsUnit.Point, 0);
        // The title is kept to one line, centered vertically, and cut with an ellipsis when too
        // long.
        StringFormat tit_format = new StringFormat();
        tit_format.Alignment = StringAlignment.Near;
        tit_format.FormatFlags = StringFormatFlags.NoWrap;
        tit_format.LineAlignment = StringAlignment.Center;
        tit_format.Trimming = StringTrimming.EllipsisCharacter;
        Brush titleBrush = new SolidBrush(FieldBase.textColor);
        e.Graphics.DrawString(recordTitle, cur_Font, titleBrush, rect, tit_format);
        titleBrush.Dispose();
        tit_format.Dispose();
        cur_Font.Dispose();

        // bottom blue bar
        Brush bottomLineBrush = new SolidBrush(FieldBase.borderColor);
        // Draws a 1-pixel line along the header's bottom edge, inset 6 on the left and 7 on the
        // right; the control clips the rest of the rectangle.
        Rectangle rect_bot = new Rectangle(6, headerPanel.Height - 1, headerPanel.Width-13, headerPanel.Height);
        e.Graphics.FillRectangle(bottomLineBrush, rect_bot);
        bottomLineBrush.Dispose();
    }

    //
    // Fields panel
    //
    public void HandleFieldMouseUp(object sender, MouseEventArgs e)
    {
        if (e.Button == System.Windows.Forms.MouseButtons.Left) 
        {
            // AddField wires this handler only to FieldBase controls, so the cast holds for them.
            FieldBase div = ((FieldBase)sender);
            // The field gets the first chance at the click. The value is copied only when the
            // field returns false, and the status shows only if the copy reports success.
            if (!div.HandleMouseClick(sender,e)) 
            {
                if (div.GetItemData().CopyToClipboard())
                {
                    ShowStatus(StringResources.DecodeString(1878244930));
                }
            }

            // The stamp and the listener call happen on every left click, whether the field
            // handled it, the copy worked or it failed.
            currentContainer.UpdateRecentlyUsedFolder(currentRecord); // Stamp as accessed
            if (this.recordSelected != null)
                this.recordSelected(currentRecord);
            return;
        }
       
        if (e.Button == System.Windows.Forms.MouseButtons.Right) 
        {
            // Right clicks on any other field type do nothing.
            if (sender is PasswordField)
            {
                PasswordField divPassword = (PasswordField)sender;

                divPassword.RevealPassword();
                ShowStatus(StringResources.DecodeString(1878244973));

                currentContainer.UpdateRecentlyUsedFolder(currentRecord); // Stamp as accessed
                if (this.recordSelected != null)
                    this.recordSelected(currentRecord);
            }
            return;
        }
    }

    /// <summary>
    /// Animations
    /// </summary>
    private void ShowStatus(string text)
    {
        // The text is replaced at once; Control_Paint draws whatever statusText holds at paint
        // time.
        statusText = text;

        // The slide up starts only from 0. A call during a slide up or a slide down does not
        // restart it, and the new text rides along on the current slide.
        if (statusHeight == 0)
        {
            slideUpTimer.Start();
        }

        // restart animations if currently doing so 
        if (holdTimer.Enabled)
        {
            holdTimer.Stop();
            holdTimer.Start();

            // invalidate the toasty rectangle
            Rectangle invalid = new Rectangle(0, this.ClientRectangle.Height - statusHeight + 1, this.Width, statusHeight);
            this.Invalidate(invalid);
            this.Update();
        }
    }

    private void AddField(BaseDataField field, FieldBase.FieldMode mode)
    {
        FieldBase div = null;

        // Each kind maps to one control class, each given the panel's client width, the mode, the
        // shared Icons list and HandleFieldMouseUp. A kind with no case leaves div null and the
        // field is dropped.
        switch (field.GetFieldKind())
        {
            case ItemKind.botCpString:
                div = new TextField2(field, fieldsPanel.ClientSize.Width, mode, Icons, new FieldBase.ClickHandler(HandleFieldMouseUp), false);
                break;
            case ItemKind.botCpNumeric:
                div = new NumericField(field, fieldsPanel.ClientSize.Width, mode, Icons, new FieldBase.ClickHandler(HandleFieldMouseUp), false);
                break;
            case ItemKind.botCpDate:
                div = new DateField2(field, fieldsPanel.ClientSize.Width, mode, Icons, new FieldBase.ClickHandler(HandleFieldMouseUp), false);
                break;
            case ItemKind.botCpTime:
                div = new TimeField2(field, fieldsPanel.ClientSize.Width, mode, Icons, new FieldBase.ClickHandler(HandleFieldMouseUp), false);
                break;
            case ItemKind.botCpDateTime:
                div = new DateTimeField2(field, fieldsPanel.ClientSize.Width, mode, Icons, new FieldBase.ClickHandler(HandleFieldMouseUp), false);
                break;
            case ItemKind.botCpPassword:
                div = new PasswordField(field, fieldsPanel.ClientSize.Width, mode, Icons, new FieldBase.ClickHandler(HandleFieldMouseUp), false);
                break;
            case ItemKind.botCpUpperCaseString:
                div = new UpperCaseField(field, fieldsPanel.ClientSize.Width, mode, Icons, new FieldBase.ClickHandler(HandleFieldMouseUp), false);
                break;
            case ItemKind.botCpWebAddress:
                div = new LinkField(field, fieldsPanel.ClientSize.Width, mode, Icons, new FieldBase.ClickHandler(HandleFieldMouseUp), false);
                break;
            case ItemKind.botCpEmail:
                div = new LinkTextField(field, fieldsPanel.ClientSize.Width, mode, Icons, new FieldBase.ClickHandler(HandleFieldMouseUp), false);
                break;
            case ItemKind.botCpPhoneNumber:
                div = new PlainTextField(field, fieldsPanel.ClientSize.Width, mode, Icons, new FieldBase.ClickHandler(HandleFieldMouseUp), false);
                break;
            case ItemKind.botCpNote:
                div = new EditableTextField(field, fieldsPanel.ClientSize.Width, mode, Icons, new FieldBase.ClickHandler(HandleFieldMouseUp), false);
                break;
        }

        if (div == null)
            return;

        // Content layout stays suspended until ShowRecord resumes every field once all of them are
        // added.
        div.SuspendContentLayout();

        if (fieldsPanel.Controls.Count > 0)
        {
            Control prevEntryDiv = fieldsPanel.Controls[fieldsPanel.Controls.Count - 1];
            // Each control goes right under the previous one: after a first field at y = 0 that is
            // 40 high, the second goes at y = 40.
            div.Location = new System.Drawing.Point(0, prevEntryDiv.Location.Y + prevEntryDiv.Size.Height);
        }
        else
        {
            div.Location = new System.Drawing.Point(0, 0);
        }
        // The suffix is the count before adding, so names end in 0, 1, 2 and so on in display
        // order.
        div.Name = StringResources.DecodeString(1878211744) + fieldsPanel.Controls.Count.ToString();
        fieldsPanel.Controls.Add(div);
        div.ResumeLayout();
    }

    #region Indigo

    /// <summary>
    /// The old field controls stay in fieldsPanel, hidden, until the next ShowRecord disposes them.
    /// </summary>
    public void ClearRecord() 
    {
        currentRecord = null;
        fieldsPanel.Visible = headerPanel.Visible = false;
        emptyLabel.Visible = true;
    }

    /// <summary>
    /// Changes only the empty label's text, not the header title, which comes from recordTitle.
    /// </summary>
    public void SetTitle(string text) 
    {
        emptyLabel.Text = text;
    }

    public void AddControl(Control control)
    {
        this.Controls.Add(control);
        // Controls already holds emptyLabel and layoutPanel, so the count is never 0 and this
        // always hides the label.
        emptyLabel.Visible = this.Controls.Count == 0;
    }

    /// <summary>
    /// Removes every direct child except the empty label and layoutPanel, walking backwards so
    /// indices stay valid; the label returns only if no record is shown.
    /// </summary>
    public void ClearControls()
    {
        for (int i = this.Controls.Count - 1; i >= 0; i--)
            if (this.Controls[i] != emptyLabel && this.Controls[i] != layoutPanel)
                this.Controls.RemoveAt(i);
        emptyLabel.Visible = currentRecord == null;
    }

    #endregion
    
    #region Component Designer generated code
    
    /// <summary>
    /// Hooks the strip painting and the layout-panel resizing; it runs before the child controls
    /// are created.
    /// </summary>
    private void InitializeComponent()
    {
        SuspendLayout();
        //
        // Page
        //
        Paint += new PaintEventHandler(Control_Paint);
        ClientSizeChanged +=new EventHandler(fit_controls_to_size);
        ResumeLayout(false);
    }

    /// <summary>
    /// On resize, keeps layoutPanel's height at client height minus statusHeight so the strip's
    /// space stays free; the right anchor keeps its width.
    /// </summary>
    private void fit_controls_to_size(object sender, EventArgs e)
    {
        if (this.layoutPanel.Height != this.ClientRectangle.Height - statusHeight)
        {
            // fit to size
            layoutPanel.Height = this.ClientRectangle.Height - statusHeight;
        }
    }

    private void Control_Paint(object sender, PaintEventArgs e)
    {
       // Nothing is drawn while the strip is hidden.
       if (statusHeight > 0)
        {
            // draw the toasty rectangle
            Rectangle rect = new Rectangle(0, this.Height - statusHeight, this.Width, DpiScaler.ScaleY(24));

            Brush toastBrush;
            // A vertical gradient, at 90 degrees, from light to darker yellow.
            toastBrush = new LinearGradientBrush(rect, Color.FromArgb(255, 227, 96), Color.FromArgb(226, 198, 8), 90);
            e.Graphics.FillRectangle(toastBrush, rect);

            // line above rectangle
            Rectangle rect_top = new Rectangle(0, this.Height - statusHeight, this.Width, 1);

            Brush topLineBrush = new SolidBrush(Color.FromArgb(201, 147, 0));
            e.Graphics.FillRectangle(topLineBrush, rect_top);

            // text
            Font cur_Font = new Font(StringResources.DecodeString(1878198237), 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            StringFormat tit_format = new StringFormat();
            tit_format.Alignment = StringAlignment.Center;
            tit_format.FormatFlags = StringFormatFlags.NoWrap;
            tit_format.LineAlignment = StringAlignment.Center;
            Brush textBrush = new SolidBrush(Color.FromArgb(66, 55, 7));
            // The text moves down one pixel, below the 1-pixel top line.
            rect.Offset(0, 1);
            e.Graphics.DrawString(statusText, cur_Font, textBrush, rect, tit_format);
        }
    }

    #endregion

    /// <summary>
    /// Listeners receive the card whose field was clicked.
    /// </summary>
    public delegate void RecordSelectedHandler(Card record);
}
