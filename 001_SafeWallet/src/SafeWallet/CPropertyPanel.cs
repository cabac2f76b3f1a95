/*
 * Builds the WinForms rows that show one card property, either in a read-only card view, in a card
 * editor or in a template list. The abstract base panel lays out a bold caption and then,
 * depending on the mode, a value label with a copy icon, a thin bottom line or a field-type
 * caption. Before it sizes the value label, it asks a virtual hook which action buttons to add.
 * String-based subclasses add an edit text box in edit mode and write its text back into the
 * property kept in Tag. Further subclasses filter numeric input, mask passwords and open a
 * generator, force upper case, launch web or mail links, or shorten notes to their first line with
 * a preview dialog. Selection colours and layout suspension pass from the base class into each
 * subclass through abstract hooks.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace SafeWallet
{
    /// <summary>
    /// Base of every property row. The CCardProperty shown is stored in Tag and read back by
    /// Property through a cast, so anything else placed in Tag breaks Property and the handlers
    /// that use it.
    /// </summary>
    public abstract class CPropertyPanel : Panel
    {
        public static Font STANDARD_VALUES_FONT = new Font("Verdana", 8);
        /// <summary>
        /// Used by UpdateSelectionMark for a row that is selected but not focused.
        /// FOCUSED_VALUES_PANEL_COLOR serves both as the focused tint and as the colour of the thin
        /// bottom line.
        /// </summary>
        public static Color SELECTED_VALUES_PANEL_COLOR = Color.FromArgb(238, 242, 251);
        public static Color FOCUSED_VALUES_PANEL_COLOR = Color.FromArgb(222, 222, 238);
        public static Color STANDARD_VALUES_PANEL_COLOR = Color.White;
        /// <summary>
        /// The constructor picks 26 for template rows and 48 for card rows, both for view and edit.
        /// </summary>
        public const int CARD_PROPERTY_PANEL_HEIGHT = 48;
        public const int TEMPLATE_PROPERTY_PANEL_HEIGHT = 26;
        private bool m_Selected = false;
        private bool m_Focused = false;
        /// <summary>
        /// Set once in the constructor. It decides which child controls exist, so lblPropValue,
        /// pnlValues, lblPropType, pbCopyValue and txtPropValue may be null in a given mode.
        /// </summary>
        protected EPropertyPanelMode m_PropertyPanelMode;
        protected ImageList m_imageList;
        /// <summary>
        /// Left inset of the labels and the width CreatePropertyPanelActionButtons returns when it
        /// adds no buttons. MARGIN_SIZE_ACTION_BUTTONS is the gap added after each 20-pixel action
        /// icon.
        /// </summary>
        protected const int MARGIN_SIZE = 0;
        protected const int MARGIN_SIZE_ACTION_BUTTONS = 6;

        /// <summary>
        /// View shows a value label, edit shows a text box from the subclass, and template shows
        /// the caption with a field-type label.
        /// </summary>
        public enum EPropertyPanelMode
        {
            ppmCardView,
            ppmCardEdit,
            ppmTemplate
        };

        /// <summary>
        /// Receives the flags stored by SetSelectedState; each subclass decides how the row shows
        /// them.
        /// </summary>
        protected abstract void UpdateSelectionMark(bool Selected, bool Focused);
        /// <summary>
        /// Called by SuspendLayout, ResumeLayout and PerformLayout only after the base class has
        /// handled its own children.
        /// </summary>
        protected abstract void SuspendLayoutInt();
        protected abstract void ResumeLayoutInt(bool forcePerform);
        protected abstract void PerformLayoutInt();

        public void SetSelectedState(bool Selected, bool Focused)
        {
            m_Selected = Selected;
            m_Focused = Focused;

            UpdateSelectionMark(m_Selected, m_Focused);
        }

        /// <summary>
        /// Reads and writes the caption label directly; no separate copy of the name is kept.
        /// </summary>
        public string PropertyName { get { return lblPropName.Text; } set { lblPropName.Text = value; } }

        public CCardProperty Property { get { return (CCardProperty)Tag; } }

        /// <summary>
        /// Public child controls. pnlValues exists in view and template mode, lblPropValue and
        /// pbCopyValue only in view mode, and lblPropType only in template mode.
        /// </summary>
        public Panel pnlValues;
        public Label lblPropType;
        public Label lblPropName;
        public Label lblPropValue;
        public PictureBox pbCopyValue;

        /// <summary>
        /// The order matters: Tag, mode and image list are set first, because the virtual button
        /// hook called below reads them.
        /// </summary>
        public CPropertyPanel(CCardProperty property, int width, EPropertyPanelMode PropertyPanelMode, ImageList imageList)
        {
            Tag = property;
            m_PropertyPanelMode = PropertyPanelMode;
            m_imageList = imageList;

            Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            BackColor = Color.White;
            ForeColor = SystemColors.ControlText;
            // The row is 50 pixels narrower than the given width; width 400 in card mode gives a
            // 350 x 48 panel.
            Size = new Size(width - 50, m_PropertyPanelMode == EPropertyPanelMode.ppmTemplate ? TEMPLATE_PROPERTY_PANEL_HEIGHT : CARD_PROPERTY_PANEL_HEIGHT);
            TabStop = true;
            Visible = true;

            lblPropName = new Label();
            this.Controls.Add(lblPropName);
            lblPropName.AutoSize = true;
            lblPropName.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            lblPropName.Font = new Font("Verdana", 8, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            lblPropName.ForeColor = Color.DimGray;
            lblPropName.Size = new Size(this.ClientSize.Width, 14);
            // Template captions are centred vertically less 3 pixels. Card captions are centred on
            // the upper quarter: with height 48 and a font height of 13 this gives 12 - 6 - 1 = 5.
            lblPropName.Location = new Point(MARGIN_SIZE,
                m_PropertyPanelMode == EPropertyPanelMode.ppmTemplate ? this.Size.Height / 2 - lblPropName.Font.Height / 2 - 3 :
                this.Size.Height / 4 - lblPropName.Font.Height / 2 - 1);
            lblPropName.Name = "lblPropCaption";
            lblPropName.Text = property.Caption;
            lblPropName.BackColor = BackColor;
            lblPropName.AutoEllipsis = true;
            lblPropName.UseMnemonic = false;

            // Buttons are created before the value label because the label's width subtracts their
            // total width. An override runs here before its own class's constructor body, so it
            // may rely only on state the base has already set.
            int actionButtonsWidth = CreatePropertyPanelActionButtons(PropertyPanelMode);

            if (m_PropertyPanelMode == EPropertyPanelMode.ppmCardView)
            {
                lblPropValue = new Label();
                this.Controls.Add(lblPropValue);
                lblPropValue.AutoSize = false;
                lblPropValue.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                lblPropValue.BackColor = BackColor;
                lblPropValue.Font = STANDARD_VALUES_FONT;
                // Centres the value on the lower quarter: 48 * 3 / 4 = 36, minus half the font
                // height, minus 2.
                lblPropValue.Location = new Point(MARGIN_SIZE, this.ClientSize.Height * 3 / 4 - lblPropValue.Font.Height / 2 - 2);
                // Width is what remains left of the action buttons: 350 - 26 (copy icon plus gap)
                // - 0 = 324.
                lblPropValue.Size = new Size(this.ClientSize.Width - actionButtonsWidth - lblPropValue.Location.X, lblPropValue.Font.Height);
                lblPropValue.Name = "lblPropValue";
                lblPropValue.Text = property.Value;
                lblPropValue.AutoEllipsis = true;
                lblPropValue.UseMnemonic = false;
                // Double-clicking the value copies it, the same as pressing the copy icon.
                lblPropValue.DoubleClick += new System.EventHandler(lblPropValue_DoubleClick);
            }

            // A 1-pixel line along the bottom edge separates rows in view and template mode; edit
            // mode uses its text box instead.
            if (PropertyPanelMode != EPropertyPanelMode.ppmCardEdit)
            {
                pnlValues = new Panel();
                this.Controls.Add(pnlValues);
                pnlValues.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                pnlValues.BackColor = FOCUSED_VALUES_PANEL_COLOR;
                // Y is ClientSize.Height - 1, so the line occupies the last pixel row of the
                // panel.
                pnlValues.Location = new Point(MARGIN_SIZE, this.ClientSize.Height - 1);
                pnlValues.Size = new Size(this.ClientSize.Width - MARGIN_SIZE, 1);
                pnlValues.Name = "pnlValues";
            }

            if (m_PropertyPanelMode == EPropertyPanelMode.ppmTemplate)
            {
                lblPropType = new Label();
                this.Controls.Add(lblPropType);
                lblPropType.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                lblPropType.Font = new Font("Verdana", 8, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                lblPropType.ForeColor = Color.DimGray;
                lblPropType.Size = new Size(this.ClientSize.Width, lblPropType.Font.Height);
                lblPropType.TextAlign = ContentAlignment.MiddleRight;
                // Right-aligned in the last 160 pixels. The full-width size set just above is
                // replaced by the 160-wide size on the next line.
                lblPropType.Location = new Point(this.ClientSize.Width - 160, this.Size.Height / 2 - lblPropType.Font.Height / 2 - 3);
                lblPropType.Size = new Size(160, lblPropType.Font.Height);
                lblPropType.Name = "lblPropType";
                // The type caption from CCardProperty is followed by the word " field".
                lblPropType.Text = CCardProperty.GetCardPropertyTypeCaption(property.ObjectType) + " field";
                lblPropType.BackColor = BackColor;
                lblPropType.AutoEllipsis = true;
                lblPropType.UseMnemonic = false;
            }
        }

        /// <summary>
        /// Copying goes through the property, not the label text, so subclasses that change the
        /// displayed text still copy the stored value.
        /// </summary>
        void lblPropValue_DoubleClick(object sender, EventArgs e)
        {
            Property.CopyValue();
        }

        /// <summary>
        /// Returns the total width reserved at the right edge for action icons. In view mode it
        /// adds a 20 x 20 copy icon on the value line and returns 26; otherwise it returns 0.
        /// Overrides call this first and place their own icon to the left of the width it returns.
        /// </summary>
        protected virtual int CreatePropertyPanelActionButtons(EPropertyPanelMode PropertyPanelMode)
        {
            if (PropertyPanelMode == EPropertyPanelMode.ppmCardView)
            {
                pbCopyValue = new PictureBox();
                this.Controls.Add(pbCopyValue);
                ((System.ComponentModel.ISupportInitialize)(this.pbCopyValue)).BeginInit();
                pbCopyValue.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                pbCopyValue.Size = new Size(20, 20);
                pbCopyValue.Location = new Point(this.ClientSize.Width - pbCopyValue.Size.Width, this.ClientSize.Height * 3 / 4 - pbCopyValue.Size.Height / 2 - 2);
                pbCopyValue.Padding = new Padding(1);
                pbCopyValue.Name = "pbCopyValue";
                pbCopyValue.TabStop = true;
                // The icon is looked up in the shared image list by the ECardViewIconIndexes
                // position.
                pbCopyValue.Image = m_imageList.Images[(int)ECardViewIconIndexes.cviiCOPY_TO_CLIPBOARD];
                // Copying happens on MouseDown together with the pressed border. MouseUp or
                // MouseLeave only clears the border.
                pbCopyValue.MouseDown += new MouseEventHandler(pbCopyValue_Click);
                pbCopyValue.MouseUp += new MouseEventHandler(pbCopyValue_MouseUp);
                pbCopyValue.MouseLeave += new EventHandler(pbCopyValue_MouseLeave);
                ((System.ComponentModel.ISupportInitialize)(this.pbCopyValue)).EndInit();
                return pbCopyValue.Size.Width + MARGIN_SIZE_ACTION_BUTTONS;
            }
            else
            {
                return MARGIN_SIZE;
            }
        }

        /// <summary>
        /// Re-raises a child control's click as this panel's MouseClick, so handlers attached to
        /// the row also see clicks in the text box; the coordinates stay relative to the child.
        /// </summary>
        protected void On_MouseClick(object sender, MouseEventArgs e)
        {
            OnMouseClick(e);
        }

        protected virtual void pbCopyValue_Click(object sender, MouseEventArgs e)
        {
            pbCopyValue.BorderStyle = BorderStyle.FixedSingle;
            Property.CopyValue();
        }

        protected virtual void pbCopyValue_MouseUp(object sender, MouseEventArgs e)
        {
            pbCopyValue.BorderStyle = BorderStyle.None;
        }

        protected virtual void pbCopyValue_MouseLeave(object sender, EventArgs e)
        {
            pbCopyValue.BorderStyle = BorderStyle.None;
        }

        /// <summary>
        /// These three methods hide the non-virtual Control methods rather than override them, so
        /// they run only when called through a CPropertyPanel-typed reference. The base panel goes
        /// first, then the known children, then the subclass hook.
        /// </summary>
        public void SuspendLayout()
        {
            base.SuspendLayout();

            if (pnlValues != null) pnlValues.SuspendLayout();
            if (lblPropName != null) lblPropName.SuspendLayout();
            if (lblPropValue != null) lblPropValue.SuspendLayout();
            if (pbCopyValue != null) pbCopyValue.SuspendLayout();

            SuspendLayoutInt();
        }

        public void ResumeLayout(bool performLayout)
        {
            base.ResumeLayout(performLayout);

            if (pnlValues != null) pnlValues.ResumeLayout(performLayout);
            if (lblPropName != null) lblPropName.ResumeLayout(performLayout);
            if (lblPropValue != null) lblPropValue.ResumeLayout(performLayout);
            if (pbCopyValue != null) pbCopyValue.ResumeLayout(performLayout);

            ResumeLayoutInt(performLayout);
        }

        /// <summary>
        /// Among the base children, only pnlValues gets an explicit layout pass before the subclass
        /// hook.
        /// </summary>
        public void PerformLayout()
        {
            base.PerformLayout();

            if (pnlValues != null) pnlValues.PerformLayout();

            PerformLayoutInt();
        }
    }

    /// <summary>
    /// Text-based property row. In card-edit mode it adds an editable text box; in the other modes
    /// txtPropValue stays null and the base labels are used.
    /// </summary>
    public class CStringPropertyPanel : CPropertyPanel
    {
        public TextBox txtPropValue;

        public CStringPropertyPanel(CCardProperty property, int width, EPropertyPanelMode PropertyPanelMode, ImageList imageList)
            : base(property, width, PropertyPanelMode, imageList)
        {
            txtPropValue = null;

            if (PropertyPanelMode == EPropertyPanelMode.ppmCardEdit)
            {
                txtPropValue = new TextBox();
                this.Controls.Add(txtPropValue);
                txtPropValue.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                txtPropValue.BackColor = STANDARD_VALUES_PANEL_COLOR;
                txtPropValue.BorderStyle = BorderStyle.Fixed3D;
                txtPropValue.Font = STANDARD_VALUES_FONT;
                txtPropValue.Size = new Size(this.ClientSize.Width - MARGIN_SIZE, 16);
                // Centred on the lower quarter of the row, the same line as the view-mode value
                // label.
                txtPropValue.Location = new Point(MARGIN_SIZE, (this.Size.Height * 3 / 4 - txtPropValue.Height / 2));
                txtPropValue.TabIndex = 1;
                txtPropValue.TabStop = true;
                txtPropValue.Name = "txtPropValue";
                txtPropValue.WordWrap = true;
                txtPropValue.Text = property.Value;
                txtPropValue.ReadOnly = false;
                // Text changes go into the property; click, focus and key events are passed on to
                // the row itself.
                txtPropValue.TextChanged += new EventHandler(txtPropValue_TextChanged);
                txtPropValue.MouseClick += new MouseEventHandler(On_MouseClick);
                txtPropValue.GotFocus += new EventHandler(On_GotFocus);
                txtPropValue.KeyDown += new KeyEventHandler(txtPropValue_KeyDown);
            }
        }

        /// <summary>
        /// Passes the key to the panel's own KeyDown so container-level handlers see keys typed
        /// into the box.
        /// </summary>
        protected virtual void txtPropValue_KeyDown(object sender, KeyEventArgs e)
        {
            OnKeyDown(e);
        }

        /// <summary>
        /// Puts the caret at the end with nothing selected, then raises the panel's GotFocus.
        /// Subclasses fill placeholder text before calling this, so the caret lands after it.
        /// </summary>
        protected virtual void On_GotFocus(object sender, EventArgs e)
        {
            txtPropValue.SelectionStart = txtPropValue.Text.Length;
            txtPropValue.SelectionLength = 0;
            OnGotFocus(e);
        }

        private void txtPropValue_Enter(object sender, EventArgs e)
        {
            txtPropValue.Enter -= new EventHandler(txtPropValue_Enter);
            txtPropValue.Text = null;
        }

        /// <summary>
        /// Each edit is written into the property immediately. The cast requires the property given
        /// to the constructor to be a CStringCardProperty.
        /// </summary>
        protected virtual void txtPropValue_TextChanged(object sender, EventArgs e)
        {
            ((CStringCardProperty)Tag).Value = txtPropValue.Text;
        }

        /// <summary>
        /// Only edit mode has a box to tint: selected and focused gives the darker tint, selected
        /// only the light tint, otherwise white. Focused also moves keyboard focus into the box,
        /// which runs On_GotFocus.
        /// </summary>
        protected override void UpdateSelectionMark(bool Selected, bool Focused)
        {
            if (txtPropValue != null)
            {
                txtPropValue.BackColor = Selected ? (Focused ? FOCUSED_VALUES_PANEL_COLOR : SELECTED_VALUES_PANEL_COLOR) : STANDARD_VALUES_PANEL_COLOR;

                if (Focused) txtPropValue.Focus();
            }
        }

        protected override void SuspendLayoutInt()
        {
            if (txtPropValue != null)
            {
                txtPropValue.SuspendLayout();
            }
        }

        protected override void ResumeLayoutInt(bool forcePerform)
        {
            if (txtPropValue != null)
            {
                txtPropValue.ResumeLayout(forcePerform);
            }
        }

        protected override void PerformLayoutInt()
        {
            if (txtPropValue != null)
            {
                txtPropValue.PerformLayout();
            }
        }
    }

    /// <summary>
    /// String row whose edit box keeps only digits, '.' and '-'.
    /// </summary>
    public class CNumericPropertyPanel : CStringPropertyPanel
    {
        /// <summary>
        /// Created only in edit mode, the only mode in which the text box and its TextChanged
        /// handler exist.
        /// </summary>
        ToolTip toolTipNumericInputOnly;

        public CNumericPropertyPanel(CCardProperty property, int width, EPropertyPanelMode PropertyPanelMode, ImageList imageList)
            : base(property, width, PropertyPanelMode, imageList)
        {
            if (PropertyPanelMode == EPropertyPanelMode.ppmCardEdit)
            {
                toolTipNumericInputOnly = new ToolTip();
            }
        }

        /// <summary>
        /// Rebuilds the text from the allowed characters in order, so "12a3" becomes "123" and the
        /// tooltip is shown. Setting Text raises TextChanged again; that nested call finds only
        /// allowed characters, hides the tip and stores the value. The caret moves back one place:
        /// typing 'a' at the end of "12" leaves the caret at 3, and after filtering it is at 2.
        /// </summary>
        protected override void txtPropValue_TextChanged(object sender, EventArgs e)
        {
            int prevSelectionStart = txtPropValue.SelectionStart;
            string newContent = "";
            bool isDigit = true;

            for (int i = 0; i < txtPropValue.Text.Length; i++)
            {
                if (!Char.IsDigit(txtPropValue.Text[i]) && txtPropValue.Text[i] != '.' && txtPropValue.Text[i] != '-')
                {
                    isDigit = false;
                }
                else
                {
                    newContent += txtPropValue.Text[i];
                }
            }

            if (!isDigit)
            {
                txtPropValue.Text = newContent;
                txtPropValue.SelectionStart = prevSelectionStart - 1;

                // Shown 20, 24 pixels inside the text box for 5000 ms.
                toolTipNumericInputOnly.Show("Only digit characters can be entered to a numeric field.", txtPropValue, 20, 24, 5000);
            }
            else
            {
                toolTipNumericInputOnly.Hide(txtPropValue);
            }

            ((CStringCardProperty)Tag).Value = txtPropValue.Text;
        }
    }

    /// <summary>
    /// String row that masks the value in view mode and offers a password generator icon in edit
    /// mode.
    /// </summary>
    public class CPasswordPropertyPanel : CStringPropertyPanel
    {
        PictureBox pbPasswordGenerator;

        public CPasswordPropertyPanel(CCardProperty property, int width, EPropertyPanelMode PropertyPanelMode, ImageList imageList)
            : base(property, width, PropertyPanelMode, imageList)
        {
            // Masking replaces only the label text; copy actions read Property, so the real value
            // is still copied.
            if (PropertyPanelMode == EPropertyPanelMode.ppmCardView &&
                lblPropValue != null && CSettings.Get.MaskPasswords == 1)
            {
                // With MaskPasswordsLen equal to 1, always ten stars are shown, even for an empty
                // value. Otherwise there is one star per character ("abc" gives "***") and an
                // empty value is left blank.
                if (property.Value.Length > 0 || CSettings.Get.MaskPasswordsLen == 1)
                {
                    lblPropValue.Text = new string('*', CSettings.Get.MaskPasswordsLen == 1 ? 10 : property.Value.Length);
                }
            }
        }

        /// <summary>
        /// In edit mode the base adds no copy icon and returns 0, so the generator icon sits at the
        /// right edge. Inside this branch the mode is always edit, so the factor is 1 and the
        /// icon's top is 48 * 1 / 4 - 10 - 2 = 0.
        /// </summary>
        protected override int CreatePropertyPanelActionButtons(EPropertyPanelMode PropertyPanelMode)
        {
            int pos = base.CreatePropertyPanelActionButtons(PropertyPanelMode);

            if (PropertyPanelMode == EPropertyPanelMode.ppmCardEdit)
            {
                pbPasswordGenerator = new PictureBox();
                this.Controls.Add(pbPasswordGenerator);
                ((System.ComponentModel.ISupportInitialize)(this.pbPasswordGenerator)).BeginInit();
                pbPasswordGenerator.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                pbPasswordGenerator.Size = new Size(20, 20);
                pbPasswordGenerator.Location = new Point(this.ClientSize.Width - pos - pbPasswordGenerator.Size.Width,
                    this.ClientSize.Height * ((PropertyPanelMode == EPropertyPanelMode.ppmCardView) ? 3 : 1) / 4 - pbPasswordGenerator.Size.Height / 2 - 2);
                pbPasswordGenerator.Padding = new Padding(1);
                pbPasswordGenerator.Name = "pbPasswordGenerator";
                pbPasswordGenerator.TabStop = true;
                pbPasswordGenerator.Image = m_imageList.Images[(int)ECardViewIconIndexes.cviiOPEN_PASS_GENERATOR];
                pbPasswordGenerator.MouseDown += new MouseEventHandler(pbPasswordGenerator_MouseDown);
                pbPasswordGenerator.MouseUp += new MouseEventHandler(pbPasswordGenerator_MouseUp);
                pbPasswordGenerator.MouseLeave += new EventHandler(pbPasswordGenerator_MouseLeave);
                ((System.ComponentModel.ISupportInitialize)(this.pbPasswordGenerator)).EndInit();

                pos += pbPasswordGenerator.Size.Width + MARGIN_SIZE_ACTION_BUTTONS;
            }

            return pos;
        }

        /// <summary>
        /// MouseDown only shows the pressed border; the generator opens on MouseUp.
        /// </summary>
        void pbPasswordGenerator_MouseDown(object sender, MouseEventArgs e)
        {
            pbPasswordGenerator.BorderStyle = BorderStyle.FixedSingle;
        }

        void pbPasswordGenerator_MouseUp(object sender, MouseEventArgs e)
        {
            OpenPasswordGenerator();

            pbPasswordGenerator.BorderStyle = BorderStyle.None;
        }

        void pbPasswordGenerator_MouseLeave(object sender, EventArgs e)
        {
            pbPasswordGenerator.BorderStyle = BorderStyle.None;
        }

        /// <summary>
        /// Modal dialog. On OK the result goes into the text box, whose TextChanged stores it in
        /// the property; on any other result nothing changes.
        /// </summary>
        private void OpenPasswordGenerator()
        {
            PasswordGeneratorForm passwordGeneratorForm = new PasswordGeneratorForm(passwordGeneratorMode.pgmFieldAssociated);
            if (passwordGeneratorForm.ShowDialog() == DialogResult.OK)
            {
                txtPropValue.Text = passwordGeneratorForm.Result;
                txtPropValue.Focus();
            }
        }
    }

    /// <summary>
    /// The text box converts typed letters to upper case as they are entered.
    /// </summary>
    public class CUpperCasePropertyPanel : CStringPropertyPanel
    {
        public CUpperCasePropertyPanel(CCardProperty property, int width, EPropertyPanelMode PropertyPanelMode, ImageList imageList)
            : base(property, width, PropertyPanelMode, imageList)
        {
            if (PropertyPanelMode == EPropertyPanelMode.ppmCardEdit && txtPropValue != null)
                 txtPropValue.CharacterCasing = CharacterCasing.Upper;
        }
    }

    /// <summary>
    /// In view mode the value label looks and acts like a link. AutoSize makes it fit its text, so
    /// the hover tint covers only the text.
    /// </summary>
    public class CWebAddressPropertyPanel : CStringPropertyPanel
    {
        public CWebAddressPropertyPanel(CCardProperty property, int width, EPropertyPanelMode PropertyPanelMode, ImageList imageList)
            : base(property, width, PropertyPanelMode, imageList)
        {
            if (PropertyPanelMode == EPropertyPanelMode.ppmCardView && lblPropValue != null)
            {
                lblPropValue.Cursor = Cursors.Hand;
                lblPropValue.ForeColor = Color.Blue;
                lblPropValue.AutoSize = true;
                lblPropValue.MouseHover += new EventHandler(lblPropValue_MouseHover);
                lblPropValue.MouseLeave += new EventHandler(lblPropValue_MouseLeave);
                lblPropValue.Click += new EventHandler(lblPropValue_Click);
            }
        }

        void lblPropValue_MouseHover(object sender, EventArgs e)
        {
            lblPropValue.BackColor = Color.FromArgb(212, 239, 248);
        }

        void lblPropValue_MouseLeave(object sender, EventArgs e)
        {
            // Resets to Transparent, not to the row's white background colour.
            lblPropValue.BackColor = Color.Transparent;
        }

        protected virtual void lblPropValue_Click(object sender, EventArgs e)
        {
            // Passes the displayed text to the shell, which opens it with the default handler for
            // that address; an empty label does nothing.
            if (lblPropValue.Text.Length > 0) System.Diagnostics.Process.Start(lblPropValue.Text);
        }

        protected override void On_GotFocus(object sender, EventArgs e)
        {
            if (txtPropValue.Text.Length == 0) txtPropValue.Text = "http://";

            base.On_GotFocus(sender, e);
        }
    }

    /// <summary>
    /// Inherits the link styling but opens the mail handler through a "mailto:" prefix.
    /// </summary>
    public class CEmailPropertyPanel : CWebAddressPropertyPanel
    {
        public CEmailPropertyPanel(CCardProperty property, int width, EPropertyPanelMode PropertyPanelMode, ImageList imageList)
            : base(property, width, PropertyPanelMode, imageList)
        {
        }

        protected override void lblPropValue_Click(object sender, EventArgs e)
        {
            if (lblPropValue.Text.Length > 0) System.Diagnostics.Process.Start("mailto:" + lblPropValue.Text);
        }

        /// <summary>
        /// An empty box gets "@". After the base moves the caret to the end, it is moved back to 0
        /// so the user types the name before the "@".
        /// </summary>
        protected override void On_GotFocus(object sender, EventArgs e)
        {
            bool setSelectionStart = false;
            if (txtPropValue.Text.Length == 0)
            {
                txtPropValue.Text = "@";
                setSelectionStart = true;
            }

            base.On_GotFocus(sender, e);

            if (setSelectionStart) txtPropValue.SelectionStart = 0;
        }
    }

    /// <summary>
    /// Adds nothing to the string row; it behaves exactly like CStringPropertyPanel.
    /// </summary>
    public class CPhonePropertyPanel : CStringPropertyPanel
    {
        public CPhonePropertyPanel(CCardProperty property, int width, EPropertyPanelMode PropertyPanelMode, ImageList imageList)
            : base(property, width, PropertyPanelMode, imageList)
        {
        }
    }

    /// <summary>
    /// String row that shows only a note's first line and edits the full text in a preview dialog.
    /// </summary>
    public class CNotePropertyPanel : CStringPropertyPanel
    {
        PictureBox pbExpandNoteContent;

        public CNotePropertyPanel(CCardProperty property, int width, EPropertyPanelMode PropertyPanelMode, ImageList imageList)
            : base(property, width, PropertyPanelMode, imageList)
        {
            if (m_PropertyPanelMode == EPropertyPanelMode.ppmCardView && lblPropValue != null)
            {
                lblPropValue.AutoEllipsis = true;
                lblPropValue.Text = GetNoteTextBoxField(property.Value);
            }

            // In edit mode the box is read-only and holds only the summary line; the real text is
            // changed through the preview dialog.
            if (m_PropertyPanelMode == EPropertyPanelMode.ppmCardEdit && txtPropValue != null)
            {
                txtPropValue.ReadOnly = true;
                txtPropValue.Text = GetNoteTextBoxField(property.Value);
            }
        }

        /// <summary>
        /// Enter, or any key code from D0 through Z (digits and letters), opens the preview dialog.
        /// The key is then still passed on to the panel.
        /// </summary>
        protected override void txtPropValue_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == (int)Keys.Enter || (e.KeyValue >= (int)Keys.D0 && e.KeyValue <= (int)Keys.Z)) OpenNotePreviewForm(Property);

            base.txtPropValue_KeyDown(sender, e);
        }

        /// <summary>
        /// Returns null for null or empty input. Carriage returns are dropped and the text is split
        /// on line feeds, so "a\r\nb" gives "a..." and "a" gives "a".
        /// </summary>
        private string GetNoteTextBoxField(string NoteContent)
        {
            if (string.IsNullOrEmpty(NoteContent)) return null;

            string[] noteLines = NoteContent.Replace("\r", "").Split('\n');
            if (noteLines.Length > 0)
                return noteLines[0] + (noteLines.Length > 1 ? "..." : "");
            else
                return NoteContent;
        }

        /// <summary>
        /// View and edit mode add an expand icon to the left of whatever the base reserved. In view
        /// mode the base returns 26, so the icon sits at width - 46 on the lower quarter and 52 is
        /// returned. In edit mode it sits at the right edge on the upper quarter. Template mode
        /// reserves 0.
        /// </summary>
        protected override int CreatePropertyPanelActionButtons(EPropertyPanelMode PropertyPanelMode)
        {
            int actionButtonsWidth = base.CreatePropertyPanelActionButtons(PropertyPanelMode);

            if (PropertyPanelMode == EPropertyPanelMode.ppmCardView || PropertyPanelMode == EPropertyPanelMode.ppmCardEdit)
            {
                pbExpandNoteContent = new PictureBox();
                this.Controls.Add(pbExpandNoteContent);
                ((System.ComponentModel.ISupportInitialize)(this.pbExpandNoteContent)).BeginInit();
                pbExpandNoteContent.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                pbExpandNoteContent.Size = new Size(20, 20);
                pbExpandNoteContent.Location = new Point(this.ClientSize.Width - actionButtonsWidth - pbExpandNoteContent.Size.Width,
                    this.ClientSize.Height * ((PropertyPanelMode == EPropertyPanelMode.ppmCardView) ? 3 : 1) / 4 - pbExpandNoteContent.Size.Height / 2 - 2);
                pbExpandNoteContent.Padding = new Padding(1);
                pbExpandNoteContent.Name = "pbExpandNoteContent";
                pbExpandNoteContent.TabStop = true;
                pbExpandNoteContent.Image = m_imageList.Images[(int)ECardViewIconIndexes.cviiEXPAND_NOTE_CONTENT];
                pbExpandNoteContent.MouseDown += new MouseEventHandler(pbExpandNoteContent_MouseDown);
                pbExpandNoteContent.MouseUp += new MouseEventHandler(pbExpandNoteContent_MouseUp);
                pbExpandNoteContent.MouseLeave += new EventHandler(pbExpandNoteContent_MouseLeave);
                ((System.ComponentModel.ISupportInitialize)(this.pbExpandNoteContent)).EndInit();

                return actionButtonsWidth + pbExpandNoteContent.Size.Width + MARGIN_SIZE_ACTION_BUTTONS;
            }

            return MARGIN_SIZE;
        }

        void pbExpandNoteContent_MouseDown(object sender, MouseEventArgs e)
        {
            pbExpandNoteContent.BorderStyle = BorderStyle.FixedSingle;
        }

        /// <summary>
        /// The border is cleared before the modal dialog opens, so the icon does not stay pressed
        /// while the dialog is shown.
        /// </summary>
        void pbExpandNoteContent_MouseUp(object sender, MouseEventArgs e)
        {
            pbExpandNoteContent.BorderStyle = BorderStyle.None;

            OpenNotePreviewForm(Property);
        }

        /// <summary>
        /// The dialog receives the caption, the full value and whether the row is in view mode.
        /// Only in edit mode, and only on OK, is the new content stored in the property and the
        /// summary line refreshed.
        /// </summary>
        private void OpenNotePreviewForm(CCardProperty Property)
        {
            NotePreviewForm notePreviewForm = new NotePreviewForm(Property.Caption, Property.Value, m_PropertyPanelMode == EPropertyPanelMode.ppmCardView);
            if (notePreviewForm.ShowDialog() == DialogResult.OK && m_PropertyPanelMode == EPropertyPanelMode.ppmCardEdit && txtPropValue != null)
            {
                Property.Value = notePreviewForm.NoteContent;
                txtPropValue.Text = GetNoteTextBoxField(Property.Value);
            }
        }

        /// <summary>
        /// Left empty so the summary text put into the read-only box is never written back over the
        /// full note in the property.
        /// </summary>
        protected override void txtPropValue_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Clears the pressed border if the pointer leaves before the button is released.
        /// </summary>
        void pbExpandNoteContent_MouseLeave(object sender, EventArgs e)
        {
            pbExpandNoteContent.BorderStyle = BorderStyle.None;
        }
    }
}
