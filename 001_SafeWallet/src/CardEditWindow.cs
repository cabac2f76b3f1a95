/*
 * Edits a card in a dialog: a copy of its caption, icon and fields is loaded into a scrolling
 * panel with one editor control per field, stacked top to bottom. The user can add, rename, remove
 * and reorder those controls. Clicks and focus on any field go through FieldSelected, which
 * restyles the old and new selection and calls UpdateButtons so that only actions valid at that
 * position stay enabled. Edits remain in the controls and are exposed through GetTitle,
 * GetIconIndex and GetFieldControls; they are never written into the copy. The window size is
 * packed into one settings value on each resize and saved on close.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public sealed class CardEditWindow : BaseForm2
{
    /// <summary>
    /// Working copy made in the constructor; the instance passed in is not stored.
    /// </summary>
    private Card card;
    /// <summary>
    /// Index into icons16 of the icon currently shown; it is set only through SetIconIndex, so the
    /// picture box stays in step with it.
    /// </summary>
    private int selectedIcon;
    /// <summary>
    /// Field control currently selected, or null; it must be a child of pContainer whenever
    /// UpdateButtons or MoveControl looks up its index.
    /// </summary>
    private FieldBase selectedContainer;
    private ImageList icons;
    private ImageList icons16;
    private ImageList buttonIcons;
    /// <summary>
    /// Colour of the one-pixel frame that CardEditWindow_Paint draws around the field panel.
    /// </summary>
    private Color frameColor = Color.FromArgb( 127, 157, 185 );
    /// <summary>
    /// Sentinel passed to CreateField to mean "append below the last control"; any other point is
    /// used as the exact location, which is how btnRename_Click keeps a replaced field in place.
    /// </summary>
    private Point startPosition = new Point( -1, -1 );

    public CardEditWindow( Card card, ImageList icons, ImageList icons16, ImageList buttonIcons )
    {
        InitializeComponent();

        // Width is stored in the low word and height in the high word (see CardEditWindow_Resize).
        // Each is raised to the designer minimum, so an unpacked width of 400 becomes 620 and a
        // height of 400 becomes 570.
        int packedSize = SettingsManager.Current().CardEditWindowSize;
        Size = new Size( Math.Max( WordPacker.UnpackLowWord( packedSize ), MinimumSize.Width ), Math.Max( WordPacker.UnpackHighWord( packedSize ), MinimumSize.Height ) );

        // Rescales the 32-pixel icon box through DpiScaler so it matches the current DPI.
        pbCardIcon.Size = new Size( DpiScaler.ScaleX( 32 ), DpiScaler.ScaleY( 32 ) );

        // With a null card the form is closed right after sizing, and none of the copy, image
        // lists or fields are set.
        if ( card == null )
        {
            Close();
            return;
        }

        this.card = (Card) card.Copy();
        this.icons = icons;
        this.icons16 = icons16;
        this.buttonIcons = buttonIcons;
        SetFillData( this.card );
        tbName.Enabled = true;
        tbName.Focus();

        // Nothing is selected yet, so this disables Remove, Rename, Up and Down.
        UpdateButtons();
    }

    public int GetIconIndex()
    {
        return selectedIcon;
    }

    public void SetIconIndex( int value )
    {
        selectedIcon = value;
        // Uses the 16-pixel list; the larger icons list is only handed to the icon picker.
        pbCardIcon.Image = icons16.Images[ selectedIcon ];
    }

    /// <summary>
    /// Child order is kept equal to the top-to-bottom order on screen by the add, move, rename and
    /// remove handlers.
    /// </summary>
    public Control.ControlCollection GetFieldControls()
    {
        return pContainer.Controls;
    }

    public string GetTitle()
    {
        return tbName.Text;
    }

    /// <summary>
    /// Clears the panel, then adds any fixed credential fields ahead of the card's own fields, so
    /// the fixed ones always occupy the top rows.
    /// </summary>
    private void SetFillData( Card card )
    {
        pContainer.Controls.Clear();

        tbName.Text = card.Caption;
        SetIconIndex( card.IconIndex );

        CredentialCard credentialCard = card as CredentialCard;
        if ( credentialCard != null )
        {
            // The static type CredentialCard selects the other overload; passing card directly
            // would call this method again.
            SetFillData( credentialCard );
        }

        foreach ( BaseDataField field in CardFields.Get(card) )
        {
            // Each field is appended below the previous one through the startPosition sentinel, as
            // a non-fixed control.
            CreateField( field, startPosition, false );
        }

        // Restacks every control from y = 0 using their actual heights.
        ResizeControls( 0, 0 );
    }

    /// <summary>
    /// Adds the four credential values as fixed fields, each built from a template with its caption
    /// and text, appended in order below whatever the panel already holds.
    /// </summary>
    private void SetFillData( CredentialCard card )
    {
        BaseDataField template = new TextField();
        template.SetName( StringResources.DecodeString( 1878211722 ) );
        template.SetText( card.GetLogin() );
        CreateField( template, startPosition, true );

        template = new TextField();
        template.SetName( StringResources.DecodeString( 1878211769 ) );
        template.SetText( card.GetPassword() );
        CreateField( template, startPosition, true );

        template = new TextField();
        template.SetName( StringResources.DecodeString( 1878211763 ) );
        template.SetText( card.GetWebAddress() );
        CreateField( template, startPosition, true );

        template = new PasswordRule();
        template.SetName( StringResources.DecodeString( 1878199078 ) );
        template.SetText( card.GetNote() );
        CreateField( template, startPosition, true );
    }

    /// <summary>
    /// Lays controls out vertically without gaps, starting at y = top from child index startIndex.
    /// For example, top 0 with heights 30 and 40 places them at 0 and 30. Controls before
    /// startIndex are not moved.
    /// </summary>
    private void ResizeControls( int top, int startIndex )
    {
        int offset = top;

        for ( int i = startIndex; i < pContainer.Controls.Count; i++ )
        {
            Control control = pContainer.Controls[ i ];
            control.Location = new Point( 0, offset );
            offset += control.Size.Height;
        }
    }

    /// <summary>
    /// Single point for changing selection. The previous control gets ApplyState(false, false)
    /// unless it is the same one, and the new one gets ApplyState(true, true). Passing null just
    /// clears the selection before the buttons are refreshed.
    /// </summary>
    private void FieldSelected( FieldBase container )
    {
        if ( selectedContainer != null && selectedContainer != container )
        {
            selectedContainer.ApplyState( false, false );
        }

        selectedContainer = container;

        if ( selectedContainer != null )
        {
            selectedContainer.ApplyState( true, true );
        }

        UpdateButtons();
    }

    private void UpdateButtons()
    {
        // Controls reporting HasDivider cannot be renamed, removed or moved.
        if ( selectedContainer == null || selectedContainer.HasDivider() )
        {
            btnRemove.Enabled = btnRename.Enabled = btnUp.Enabled = btnDown.Enabled = false;
            return;
        }

        int index = pContainer.Controls.IndexOf( selectedContainer );
        // Up is blocked at the top and also directly below a divider control; for example, at
        // index 2 with a divider at index 1, Up stays off.
        btnUp.Enabled = ( index > 0 ) && !( (FieldBase) pContainer.Controls[ index - 1 ] ).HasDivider();
        // Down only needs a following control; with three controls, index 2 disables it.
        btnDown.Enabled = ( index < pContainer.Controls.Count - 1 );
        btnRemove.Enabled = btnRename.Enabled = true;
    }

    /// <summary>
    /// Builds the editor control for the field's kind, places and names it, hooks the selection and
    /// Escape handlers, and appends it as the last child. Kinds not listed return null and add
    /// nothing.
    /// </summary>
    private FieldBase CreateField( BaseDataField field, Point position, bool fixedField )
    {
        FieldBase container = null;
        switch ( field.GetFieldKind() )
        {
            case ItemKind.botCpString:
                container = new TextField2( field, pContainer.ClientSize.Width, FieldBase.FieldMode.Edit, buttonIcons, null, fixedField );
                break;
            case ItemKind.botCpNumeric:
                container = new NumericField( field, pContainer.ClientSize.Width, FieldBase.FieldMode.Edit, buttonIcons, null, fixedField );
                break;
            case ItemKind.botCpDate:
                container = new DateField2( field, pContainer.ClientSize.Width, FieldBase.FieldMode.Edit, buttonIcons, null, fixedField );
                break;
            case ItemKind.botCpTime:
                container = new TimeField2( field, pContainer.ClientSize.Width, FieldBase.FieldMode.Edit, buttonIcons, null, fixedField );
                break;
            case ItemKind.botCpDateTime:
                container = new DateTimeField2( field, pContainer.ClientSize.Width, FieldBase.FieldMode.Edit, buttonIcons, null, fixedField );
                break;
            case ItemKind.botCpUpperCaseString:
                container = new UpperCaseField( field, pContainer.ClientSize.Width, FieldBase.FieldMode.Edit, buttonIcons, null, fixedField );
                break;
            case ItemKind.botCpPassword:
                container = new PasswordField( field, pContainer.ClientSize.Width, FieldBase.FieldMode.Edit, buttonIcons, null, fixedField );
                break;
            case ItemKind.botCpWebAddress:
                container = new LinkField( field, pContainer.ClientSize.Width, FieldBase.FieldMode.Edit, buttonIcons, null, fixedField );
                break;
            case ItemKind.botCpEmail:
                container = new LinkTextField( field, pContainer.ClientSize.Width, FieldBase.FieldMode.Edit, buttonIcons, null, fixedField );
                break;
            case ItemKind.botCpPhoneNumber:
                container = new PlainTextField( field, pContainer.ClientSize.Width, FieldBase.FieldMode.Edit, buttonIcons, null, fixedField );
                break;
            case ItemKind.botCpNote:
                container = new EditableTextField( field, pContainer.ClientSize.Width, FieldBase.FieldMode.Edit, buttonIcons, null, fixedField );
                break;
        }
        if ( container == null )
        {
            return null;
        }

        // An explicit location wins. Otherwise the new control goes directly under the last child
        // (last at y 60 with height 30 gives y 90), or at y 0 in an empty panel.
        if ( !position.Equals( startPosition ) )
        {
            container.Location = position;
        }
        else
        {
            Control lastControl = pContainer.Controls.Count > 0 ? pContainer.Controls[ pContainer.Controls.Count - 1 ] : null;
            if ( lastControl != null )
            {
                container.Location = new Point( 0, lastControl.Location.Y + lastControl.Size.Height );
            }
            else
            {
                container.Location = new Point( 0, 0 );
            }
        }

        // The suffix is the child count before the add, so the fourth control added gets suffix 3.
        container.Name = StringResources.DecodeString( 1878211744 ) + pContainer.Controls.Count.ToString();
        // Both clicks and gaining focus, including by tabbing, move the selection to this control.
        container.MouseClick += new MouseEventHandler( controlSelected_Click );
        container.GotFocus += new EventHandler( controlSelected_Focus );
        container.KeyDown += new KeyEventHandler( this_KeyDown );

        pContainer.Controls.Add( container );
        return container;
    }

    // Event Handlers

    private void controlSelected_Click( object sender, MouseEventArgs e )
    {
        FieldSelected( (FieldBase) sender );
    }

    private void controlSelected_Focus( object sender, EventArgs e )
    {
        FieldSelected( (FieldBase) sender );
    }

    private void CardEditWindow_Deactivate( object sender, EventArgs e )
    {
        if ( selectedContainer != null )
        {
            selectedContainer.ApplyState( true, false );
        }
    }

    private void btnSelectIcon_Click( object sender, EventArgs e )
    {
        IconPickerForm iconPicker = new IconPickerForm( icons, icons16 );

        // The icon changes only when the picker returns OK.
        if ( OpenChildDialog( iconPicker ) == DialogResult.OK )
        {
            SetIconIndex( iconPicker.SelectedImageIndex() );
        }
    }

    private void btnSave_Click( object sender, EventArgs e )
    {
        this.DialogResult = DialogResult.OK;
        Close();
    }

    private void btnCancel_Click( object sender, EventArgs e )
    {
        this.DialogResult = DialogResult.Cancel;
        Close();
    }

    /// <summary>
    /// Asks for a name and type, then appends an empty field of that type at the bottom and selects
    /// it.
    /// </summary>
    private void AddText_Click( object sender, EventArgs e )
    {
        EntryEditForm window = new EntryEditForm( StringResources.DecodeString( 1878198342 ), SafeWallet.CFileObject.EFileObjectType.botCpString );

        if ( OpenChildDialog( window ) == DialogResult.OK )
        {
            BaseDataField fieldTemplate = FieldFactory.CreateField( window.SelectedFieldName, string.Empty, (ItemKind)window.SelectedFieldType );
            FieldBase container = CreateField( fieldTemplate, startPosition, false );
            FieldSelected( container );
        }
    }

    private void btnRename_Click( object sender, EventArgs e )
    {
        if ( selectedContainer != null )
        {
            // Renaming rebuilds the field rather than editing it: a new field is made from the
            // chosen name and type, with the old text carried over, and it replaces the old
            // control only if Validate accepts it.
            BaseDataField oldField = selectedContainer.GetItemData();
            EntryEditForm window = new EntryEditForm( oldField.GetName(), (SafeWallet.CFileObject.EFileObjectType)oldField.GetFieldKind() );

            if ( OpenChildDialog( window ) == DialogResult.OK )
            {
                string str = oldField.GetText();
                // Choosing the upper-case kind upper-cases the carried text, so "abc" becomes
                // "ABC".
                if ( (ItemKind)window.SelectedFieldType == ItemKind.botCpUpperCaseString )
                {
                    str = oldField.GetText().ToUpper();
                }

                BaseDataField field = FieldFactory.CreateField( window.SelectedFieldName, str, (ItemKind)window.SelectedFieldType );

                // On failure the old control stays in place and the message names the old and the
                // new type.
                if ( !field.Validate() )
                {
                    string information = StringResources.DecodeString( 1878211700 ) +
                        BaseDataField.GetTypeName( oldField.GetFieldKind() ) + StringResources.DecodeString( 1878211606 ) +
                        BaseDataField.GetTypeName( field.GetFieldKind() ) + StringResources.DecodeString( 1878211587 );

                    MessageBoxHelper.Show( StringResources.DecodeString( 1878211666 ), StringResources.DecodeString( 1878211666 ), information, MessageBoxButtons.OK );
                    return;
                }
                else
                {
                    // Index and location are read before removal because CreateField appends the
                    // new control last; SetChildIndex then moves it back into the old slot at the
                    // old position.
                    int index = pContainer.Controls.IndexOf( selectedContainer );
                    Point location = selectedContainer.Location;
                    pContainer.Controls.Remove( selectedContainer );

                    FieldBase container = CreateField( field, location, false );
                    pContainer.Controls.SetChildIndex( container, index );
                    FieldSelected( container );

                    selectedContainer = container;
                }
            }
        }
    }

    /// <summary>
    /// After removal, the control that slid into the same index is selected and everything from
    /// there is restacked. If the last control was removed, the new last one is selected; with none
    /// left the selection becomes null, which disables the buttons.
    /// </summary>
    private void btnRemove_Click( object sender, EventArgs e )
    {
        int index = pContainer.Controls.IndexOf( selectedContainer );
        pContainer.Controls.Remove( selectedContainer );
        selectedContainer = null;

        if ( pContainer.Controls.Count > index )
        {
            selectedContainer = (FieldBase) pContainer.Controls[ index ];

            // Restacking starts at the previous control's Bottom; removing index 1 of heights 30,
            // 40 and 50 moves the third control from y 70 to y 30.
            int top = index > 0 ? pContainer.Controls[ index - 1 ].Bottom : 0;
            ResizeControls( top, index );
        }
        else if ( pContainer.Controls.Count > 0 )
        {
            selectedContainer = (FieldBase) pContainer.Controls[ pContainer.Controls.Count - 1 ];
        }

        FieldSelected( selectedContainer );
    }

    private void MoveUpButton_Click( object sender, EventArgs e )
    {
        MoveControl( true );
    }

    private void MoveDownButton_Click( object sender, EventArgs e )
    {
        MoveControl( false );
    }

    /// <summary>
    /// Swaps the selected control with its neighbour, both in child order and on screen. It relies
    /// on UpdateButtons having enabled Up or Down only when index + step exists.
    /// </summary>
    private void MoveControl( bool up )
    {
        // Layout is suspended so the two index changes and the two moves are applied together.
        pContainer.SuspendLayout();

        // Set positive or negative step value:
        int step = up ? -1 : 1;
        int index = pContainer.Controls.IndexOf( selectedContainer );
        Control neighbourControl = pContainer.Controls[ index + step ];
        pContainer.Controls.SetChildIndex( selectedContainer, index + step );
        pContainer.Controls.SetChildIndex( neighbourControl, index );

        // The pair's top edge is kept: the upper control takes it and the lower one sits right
        // under the upper's height. Moving up a control of height 40 at y 30 past one of height 30
        // at y 0 puts them at 0 and 40.
        Point p = up ? neighbourControl.Location : selectedContainer.Location;
        Control upper = up ? selectedContainer : neighbourControl;
        Control lower = up ? neighbourControl : selectedContainer;
        upper.Location = p;
        lower.Location = new Point( p.X, p.Y + upper.Height );

        // The panel auto-scrolls, so this keeps the moved control visible.
        pContainer.ScrollControlIntoView( selectedContainer );

        UpdateButtons();

        pContainer.ResumeLayout();
    }

    /// <summary>
    /// Escape cancels from every control that routes key presses here: the form, the buttons and
    /// every field control.
    /// </summary>
    private void this_KeyDown( object sender, KeyEventArgs e )
    {
        if ( e.KeyCode == Keys.Escape )
        {
            this.DialogResult = DialogResult.Cancel;
            Close();
        }
    }

    /// <summary>
    /// Wired only to the name box: Return saves, and other keys fall through to the Escape check.
    /// </summary>
    private void CardEditWindow_KeyDown( object sender, KeyEventArgs e )
    {
        if ( e.KeyCode == Keys.Return )
        {
            btnSave_Click( sender, null );
            return;
        }

        this_KeyDown( sender, e );
    }

    private void CardEditWindow_Paint( object sender, PaintEventArgs e )
    {
        // DrawRectangle outlines width + 1 pixels, so with these offsets the frame sits one pixel
        // outside the panel on every side.
        Pen p = new Pen( frameColor, 1 );
        e.Graphics.DrawRectangle( p, pContainer.Left - 1, pContainer.Top - 1, pContainer.Width + 1, pContainer.Height + 1 );
    }

    private void CardEditWindow_Resize( object sender, EventArgs e )
    {
        // Runs on every resize; the settings are saved once, in CardEditWindow_FormClosing.
        SettingsManager.Current().CardEditWindowSize = WordPacker.PackWords( Size.Width, Size.Height );
    }

    private void CardEditWindow_FormClosing( object sender, FormClosingEventArgs e )
    {
        // Every way of closing, Cancel included, saves the settings, so the last window size is
        // kept.
        SettingsManager.Save();
    }

    #region Windows Form Designer generated code

    protected override void Dispose( bool disposing )
    {
        if ( disposing && ( components != null ) )
        {
            components.Dispose();
        }
        base.Dispose( disposing );
    }

    /// <summary>
    /// The side buttons are anchored top-right and OK/Cancel bottom-right. The panel stretches on
    /// all sides with AutoScroll, and every button forwards KeyDown to this_KeyDown.
    /// </summary>
    private void InitializeComponent()
    {
        this.btnOk = new System.Windows.Forms.Button();
        this.btnCancel = new System.Windows.Forms.Button();
        this.btnDown = new System.Windows.Forms.Button();
        this.btnUp = new System.Windows.Forms.Button();
        this.btnRemove = new System.Windows.Forms.Button();
        this.btnSelectIcon = new System.Windows.Forms.Button();
        this.btnRename = new System.Windows.Forms.Button();
        this.btnAddText = new System.Windows.Forms.Button();
        this.pContainer = new System.Windows.Forms.Panel();
        this.pbCardIcon = new System.Windows.Forms.PictureBox();
        this.tbName = new System.Windows.Forms.TextBox();
        ((System.ComponentModel.ISupportInitialize)(this.pbCardIcon)).BeginInit();
        this.SuspendLayout();
        // 
        // btnOk
        // 
        this.btnOk.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
        this.btnOk.BackColor = System.Drawing.Color.Transparent;
        this.btnOk.Location = new System.Drawing.Point( 384, 501 );
        this.btnOk.Name = StringResources.DecodeString( 1878211561 );
        this.btnOk.Size = new System.Drawing.Size( 105, 25 );
        this.btnOk.TabIndex = 17;
        this.btnOk.Text = StringResources.DecodeString( 1878211480 );
        this.btnOk.UseVisualStyleBackColor = false;
        this.btnOk.Click += new System.EventHandler( this.btnSave_Click );
        this.btnOk.KeyDown += new System.Windows.Forms.KeyEventHandler( this.this_KeyDown );
        // 
        // btnCancel
        // 
        this.btnCancel.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
        this.btnCancel.BackColor = System.Drawing.Color.Transparent;
        this.btnCancel.Location = new System.Drawing.Point( 495, 501 );
        this.btnCancel.Name = StringResources.DecodeString( 1878198092 );
        this.btnCancel.Size = new System.Drawing.Size( 105, 25 );
        this.btnCancel.TabIndex = 18;
        this.btnCancel.Text = StringResources.DecodeString( 1878198129 );
        this.btnCancel.UseVisualStyleBackColor = false;
        this.btnCancel.Click += new System.EventHandler( this.btnCancel_Click );
        this.btnCancel.KeyDown += new System.Windows.Forms.KeyEventHandler( this.this_KeyDown );
        // 
        // btnDown
        // 
        this.btnDown.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
        this.btnDown.BackColor = System.Drawing.Color.Transparent;
        this.btnDown.Location = new System.Drawing.Point( 510, 245 );
        this.btnDown.Name = StringResources.DecodeString( 1878211477 );
        this.btnDown.Size = new System.Drawing.Size( 90, 25 );
        this.btnDown.TabIndex = 16;
        this.btnDown.Text = StringResources.DecodeString( 1878211519 );
        this.btnDown.UseVisualStyleBackColor = false;
        this.btnDown.Click += new System.EventHandler( this.MoveDownButton_Click );
        this.btnDown.KeyDown += new System.Windows.Forms.KeyEventHandler( this.this_KeyDown );
        // 
        // btnUp
        // 
        this.btnUp.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
        this.btnUp.BackColor = System.Drawing.Color.Transparent;
        this.btnUp.Location = new System.Drawing.Point( 510, 216 );
        this.btnUp.Name = StringResources.DecodeString( 1878211496 );
        this.btnUp.Size = new System.Drawing.Size( 90, 25 );
        this.btnUp.TabIndex = 15;
        this.btnUp.Text = StringResources.DecodeString( 1878211408 );
        this.btnUp.UseVisualStyleBackColor = false;
        this.btnUp.Click += new System.EventHandler( this.MoveUpButton_Click );
        this.btnUp.KeyDown += new System.Windows.Forms.KeyEventHandler( this.this_KeyDown );
        // 
        // btnRemove
        // 
        this.btnRemove.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
        this.btnRemove.BackColor = System.Drawing.Color.Transparent;
        this.btnRemove.Location = new System.Drawing.Point( 510, 171 );
        this.btnRemove.Name = StringResources.DecodeString( 1878211403 );
        this.btnRemove.Size = new System.Drawing.Size( 90, 25 );
        this.btnRemove.TabIndex = 14;
        this.btnRemove.Text = StringResources.DecodeString( 1878199182 );
        this.btnRemove.UseVisualStyleBackColor = false;
        this.btnRemove.Click += new System.EventHandler( this.btnRemove_Click );
        this.btnRemove.KeyDown += new System.Windows.Forms.KeyEventHandler( this.this_KeyDown );
        // 
        // btnSelectIcon
        // 
        this.btnSelectIcon.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
        this.btnSelectIcon.BackColor = System.Drawing.Color.Transparent;
        this.btnSelectIcon.Location = new System.Drawing.Point( 509, 64 );
        this.btnSelectIcon.Name = StringResources.DecodeString( 1878211339 );
        this.btnSelectIcon.Size = new System.Drawing.Size( 90, 25 );
        this.btnSelectIcon.TabIndex = 11;
        this.btnSelectIcon.Text = StringResources.DecodeString( 1878211376 );
        this.btnSelectIcon.UseVisualStyleBackColor = false;
        this.btnSelectIcon.Click += new System.EventHandler( this.btnSelectIcon_Click );
        this.btnSelectIcon.KeyDown += new System.Windows.Forms.KeyEventHandler( this.this_KeyDown );
        // 
        // btnRename
        // 
        this.btnRename.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
        this.btnRename.BackColor = System.Drawing.Color.Transparent;
        this.btnRename.Location = new System.Drawing.Point( 510, 140 );
        this.btnRename.Name = StringResources.DecodeString( 1878211551 );
        this.btnRename.Size = new System.Drawing.Size( 90, 25 );
        this.btnRename.TabIndex = 13;
        this.btnRename.Text = StringResources.DecodeString( 1878211525 );
        this.btnRename.UseVisualStyleBackColor = false;
        this.btnRename.Click += new System.EventHandler( this.btnRename_Click );
        this.btnRename.KeyDown += new System.Windows.Forms.KeyEventHandler( this.this_KeyDown );
        // 
        // btnAddText
        // 
        this.btnAddText.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
        this.btnAddText.BackColor = System.Drawing.Color.Transparent;
        this.btnAddText.Location = new System.Drawing.Point( 510, 109 );
        this.btnAddText.Name = StringResources.DecodeString( 1878211443 );
        this.btnAddText.Size = new System.Drawing.Size( 90, 25 );
        this.btnAddText.TabIndex = 12;
        this.btnAddText.Text = StringResources.DecodeString( 1878211430 );
        this.btnAddText.UseVisualStyleBackColor = false;
        this.btnAddText.Click += new System.EventHandler( this.AddText_Click );
        this.btnAddText.KeyDown += new System.Windows.Forms.KeyEventHandler( this.this_KeyDown );
        // 
        // pContainer
        // 
        this.pContainer.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
                    | System.Windows.Forms.AnchorStyles.Left )
                    | System.Windows.Forms.AnchorStyles.Right ) ) );
        this.pContainer.AutoScroll = true;
        this.pContainer.BackColor = System.Drawing.SystemColors.Window;
        this.pContainer.Location = new System.Drawing.Point( 15, 109 );
        this.pContainer.Margin = new System.Windows.Forms.Padding( 0 );
        this.pContainer.Name = StringResources.DecodeString( 1878211367 );
        this.pContainer.Size = new System.Drawing.Size( 480, 366 );
        this.pContainer.TabIndex = 19;
        this.pContainer.TabStop = true;
        // 
        // pbCardIcon
        // 
        this.pbCardIcon.BackColor = System.Drawing.Color.Transparent;
        this.pbCardIcon.Location = new System.Drawing.Point( 15, 59 );
        this.pbCardIcon.Name = StringResources.DecodeString( 1878211279 );
        this.pbCardIcon.Size = new System.Drawing.Size( 32, 32 );
        this.pbCardIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
        this.pbCardIcon.TabIndex = 21;
        this.pbCardIcon.TabStop = false;
        // 
        // tbName
        // 
        this.tbName.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
                    | System.Windows.Forms.AnchorStyles.Right ) ) );
        this.tbName.Font = new System.Drawing.Font( StringResources.DecodeString( 1878198237 ), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte)( 177 ) ) );
        this.tbName.Location = new System.Drawing.Point( 58, 65 );
        this.tbName.Name = StringResources.DecodeString( 1878211318 );
        this.tbName.Size = new System.Drawing.Size( 438, 22 );
        this.tbName.TabIndex = 20;
        this.tbName.KeyDown += new System.Windows.Forms.KeyEventHandler( this.CardEditWindow_KeyDown );
        // 
        // CardEditWindow
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF( 96F, 96F );
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        this.BackColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 248 ) ) ) ), ( (int)( ( (byte)( 248 ) ) ) ), ( (int)( ( (byte)( 248 ) ) ) ) );
        this.Caption = StringResources.DecodeString( 1878211231 );
        this.ClientSize = new System.Drawing.Size( 612, 536 );
        this.Controls.Add( this.pbCardIcon );
        this.Controls.Add( this.tbName );
        this.Controls.Add( this.pContainer );
        this.Controls.Add( this.btnRename );
        this.Controls.Add( this.btnOk );
        this.Controls.Add( this.btnCancel );
        this.Controls.Add( this.btnDown );
        this.Controls.Add( this.btnUp );
        this.Controls.Add( this.btnRemove );
        this.Controls.Add( this.btnAddText );
        this.Controls.Add( this.btnSelectIcon );
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
        this.Location = new System.Drawing.Point( 0, 0 );
        this.MinimumSize = new System.Drawing.Size( 620, 570 );
        this.Name = StringResources.DecodeString( 1878211215 );
        this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = StringResources.DecodeString( 1878211231 );
        this.Paint += new System.Windows.Forms.PaintEventHandler( this.CardEditWindow_Paint );
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler( this.CardEditWindow_FormClosing );
        this.Resize += new System.EventHandler( this.CardEditWindow_Resize );
        this.KeyDown += new System.Windows.Forms.KeyEventHandler( this.this_KeyDown );
        ( (System.ComponentModel.ISupportInitialize)( this.pbCardIcon ) ).EndInit();
        this.ResumeLayout( false );
        this.PerformLayout();
    }
    #endregion

    #region Designer variables

    private IContainer components;
    private Button btnOk;
    private Button btnCancel;
    private Button btnDown;
    private Button btnUp;
    private Button btnRemove;
    private Button btnAddText;
    private Button btnSelectIcon;
    private Button btnRename;
    private Panel pContainer;
    private PictureBox pbCardIcon;
    private TextBox tbName;
    #endregion
}
