/*- CDateTimePropertyPanel -------------------------------------------------*
 *  DESCRIPTION: CDateTimePropertyPanel and derived classes definition and    *
 *  implementation. CDateTimePropertyPanel and derived classes is special    *
 *  property panels, used for property editing.                              *
 *  CDateTimePropertyPanel is common date time panel. CDatePropertyPanel is  *
 *  property panel, used for date editing. CTimePropertyPanel is property    *
 *  panel, used for time editing.                                            *
 *  MODULE: CDateTimePropertyPanel                                             *
 *-------------------------------------------------------------------------*/


using System;
using System.Drawing;
using System.Windows.Forms;

namespace SafeWallet
{
    /// <summary>
    /// Base DateTime property edit panel
    /// </summary>
    public class CDateTimePropertyPanel : CPropertyPanel
    {
        /// <summary>
        /// DateTime value text box
        /// </summary>
        public MaskedTextBox mtbDateTimeValue = null;
        /// <summary>
        /// DateTime picker button
        /// </summary>
        public PictureBox pbDateTimePicker = null;

        /// <summary>
        /// Create base DateTime property edit panel.
        /// </summary>
        /// <param name="property">Card property for editing</param>
        /// <param name="wigth">Initial width of panel</param>
        /// <param name="PropertyPanelMode">Property panel mode</param>
        /// <param name="imageList">Images list used on panel</param>
        public CDateTimePropertyPanel(CCardProperty property, int width, EPropertyPanelMode PropertyPanelMode, ImageList imageList)
            : base(property, width, PropertyPanelMode, imageList)
        {
            // Value
            if (PropertyPanelMode == EPropertyPanelMode.ppmCardEdit)
            {
                mtbDateTimeValue = new MaskedTextBox();
                this.Controls.Add(mtbDateTimeValue);

                mtbDateTimeValue.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                mtbDateTimeValue.BackColor = STANDARD_VALUES_PANEL_COLOR;
                mtbDateTimeValue.BorderStyle = BorderStyle.Fixed3D;
                mtbDateTimeValue.Font = STANDARD_VALUES_FONT;
                mtbDateTimeValue.Size = new Size(this.ClientSize.Width, 16);
                // This centres the box on the line at three quarters of the panel height. For a
                // panel height of 40 and a box height of 20, Y = 30 - 10 = 20.
                mtbDateTimeValue.Location = new Point(0, this.Size.Height * 3 / 4 - mtbDateTimeValue.Height / 2);
                mtbDateTimeValue.TabIndex = 1;
                mtbDateTimeValue.TabStop = true;
                mtbDateTimeValue.Name = "mtbDateTimeValue";
                mtbDateTimeValue.WordWrap = false;
                // The box spans the full client width, so the picker button overlaps its right
                // end. Sending the box to the back keeps the button visible and clickable.
                mtbDateTimeValue.SendToBack();

                // Runs only after the text box exists, because SetPropertyValue writes to it. From
                // a base constructor, the GetDateTimeValueFormat override of a derived panel is
                // called before that panel's own constructor body runs, so overrides must not
                // depend on derived-class fields. This call also rewrites a null value on the
                // property to an empty string.
                SetPropertyValue(property.Value);
                mtbDateTimeValue.Tag = property;
                // The value can only change through the picker dialog, which is opened by Enter or
                // by the picker button.
                mtbDateTimeValue.ReadOnly = true;
                mtbDateTimeValue.GotFocus += On_GotFocus;
                mtbDateTimeValue.KeyDown += mtbDateTimeValue_KeyDown;
            }

            // Set panel title
            if (m_PropertyPanelMode == EPropertyPanelMode.ppmCardView && lblPropValue != null)
            {
                // The view shows the value formatted as the value box shows it, by the override of
                // the actual panel type.
                lblPropValue.Text = GetDateTimeValueFormat(property.Value);
            }
        }

        /// <summary> On key down </summary>
        /// <param name="sender">Event source</param>
        /// <param name="e">Passed arguments</param>
        private void mtbDateTimeValue_KeyDown(object sender, KeyEventArgs e)
        {
            // The key is passed to the panel's own KeyDown handlers first, so they see every key,
            // including Enter, before the picker opens.
            OnKeyDown(e);
            if (e.KeyValue == (int)Keys.Return)
            {
                OpenDateTimePicker();
            }
        }

        /// <summary>
        /// Create panel action buttons.
        /// </summary>
        /// <param name="PropertyPanelMode">Property panel mode</param>
        /// <returns>Right border X coordinate</returns>
        protected override int CreatePropertyPanelActionButtons(EPropertyPanelMode PropertyPanelMode)
        {
            // Create action buttons
            int ActionButtonsRightX = base.CreatePropertyPanelActionButtons(PropertyPanelMode);

            // DateTime edit button
            if (PropertyPanelMode == EPropertyPanelMode.ppmCardEdit)
            {
                pbDateTimePicker = new PictureBox();
                this.Controls.Add(pbDateTimePicker);

                ((System.ComponentModel.ISupportInitialize)pbDateTimePicker).BeginInit();

                pbDateTimePicker.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                pbDateTimePicker.Size = new Size(20, 20);
                // Inside this branch the mode is always card edit, so the height factor is 3. With
                // client width 300, ActionButtonsRightX 30 and client height 40: X = 300 - 30 - 20
                // = 250 and Y = 30 - 10 - 2 = 18.
                pbDateTimePicker.Location = new Point(this.ClientSize.Width - ActionButtonsRightX - pbDateTimePicker.Size.Width, this.ClientSize.Height * (PropertyPanelMode == EPropertyPanelMode.ppmCardEdit ? 3 : 1) / 4 - pbDateTimePicker.Size.Height / 2 - 2);
                pbDateTimePicker.Padding = new Padding(1);
                pbDateTimePicker.Name = "pbDateTimePicker";
                pbDateTimePicker.TabStop = true;

                // The image comes from the list passed to the constructor, so that list must
                // contain an entry at the imBtnDateTime index.
                pbDateTimePicker.Image = m_imageList.Images[(int)EImages.imBtnDateTime];

                pbDateTimePicker.MouseDown += pbDateTimePicker_MouseDown;
                pbDateTimePicker.MouseUp += pbDateTimePicker_MouseUp;
                pbDateTimePicker.MouseLeave += pbDateTimePicker_MouseLeave;

                ((System.ComponentModel.ISupportInitialize)pbDateTimePicker).EndInit();
                // The returned offset accumulates leftwards for the buttons placed after this one.
                // Here it grows by the 20-pixel button plus a 6-pixel gap, so 30 becomes 56.
                ActionButtonsRightX += pbDateTimePicker.Size.Width + MARGIN_SIZE_ACTION_BUTTONS;
            }

            return ActionButtonsRightX;
        }

        /// <summary> Calendar picker button mouse down event. </summary>
        /// <param name="sender">Event source</param>
        /// <param name="e">Passed arguments</param>
        private void pbDateTimePicker_MouseDown(object sender, MouseEventArgs e)
        {
            // Pressing the button reports focus for the panel, just as focusing the value box
            // does.
            On_GotFocus(null, null);
            pbDateTimePicker.BorderStyle = BorderStyle.FixedSingle;
        }

        /// <summary> Calendar picker button mouse up event. </summary>
        /// <param name="sender">Event source</param>
        /// <param name="e">Passed arguments</param>
        private void pbDateTimePicker_MouseUp(object sender, MouseEventArgs e)
        {
            // ShowDialog is modal, so the pressed border stays visible until the dialog closes and
            // is reset only afterwards.
            OpenDateTimePicker();
            pbDateTimePicker.BorderStyle = BorderStyle.None;
        }

        /// <summary> Mouse leave event. </summary>
        /// <param name="sender">Event source</param>
        /// <param name="e">Passed arguments</param>
        private void pbDateTimePicker_MouseLeave(object sender, EventArgs e)
        {
            pbDateTimePicker.BorderStyle = BorderStyle.None;
        }

        /// <summary>
        /// Set focus to panel events.
        /// </summary>
        /// <param name="sender">Event source</param>
        /// <param name="e">Passed arguments</param>
        private void On_GotFocus(object sender, EventArgs e)
        {
            OnGotFocus(e);
        }

        /// <summary>
        /// Open DateTime picker dialog
        /// </summary>
        protected void OpenDateTimePicker()
        {
            // Open DateTime picker dialog
            DateTimePickerForm ActivePicker = new DateTimePickerForm(Property.Value, GetPicketMode());
            // On Cancel, or any result other than OK, the property keeps its current value.
            if (ActivePicker.ShowDialog() == DialogResult.OK)
            {
                SetPropertyValue(ActivePicker.Result);
            }
        }

        /// <summary>
        /// Get DateTime picker mode
        /// </summary>
        /// <returns>DateTime picker mode/returns>
        protected virtual dtpDialogMode GetPicketMode()
        {
            return dtpDialogMode.dtpdmDateAndTimeSelection;
        }

        /// <summary>
        /// Set property value
        /// </summary>
        /// <param name="Value">Value</param>
        private void SetPropertyValue(string Value)
        {
            // Null and empty are both stored as an empty string, so the property never holds null
            // after this. The grey text marks the "no selection" placeholder.
            if (String.IsNullOrEmpty(Value))
            {
                mtbDateTimeValue.Text = GetDateTimeValueFormat(Value);
                mtbDateTimeValue.ForeColor = Color.Gray;
                Property.Value = "";
            }
            else
            {
                mtbDateTimeValue.Text = GetDateTimeValueFormat(Value);
                mtbDateTimeValue.ForeColor = SystemColors.ControlText;
                Property.Value = Value;
            }
        }

        /// <summary>
        /// Get DateTime value format
        /// </summary>
        /// <param name="Value">Property value</param>
        /// <returns>Formated value string</returns>
        protected virtual string GetDateTimeValueFormat(string Value)
        {
            if (String.IsNullOrEmpty(Value))
            {
                return "No date/time selection";
            }
            else
            {
                // Convert.ToDateTime parses with the current culture and throws FormatException on
                // text it cannot read. A stored value written under another culture's format can
                // therefore fail here. Null and empty never reach this line.
                DateTime dtValue = Convert.ToDateTime(Value);
                return dtValue.ToShortDateString() + " " + dtValue.ToShortTimeString();
            }
        }

        /// <summary>
        /// Update property panel border and background on selection state
        /// </summary>
        /// <param name="Selected">Property panel selected</param>
        /// <param name="Focused">Selection focused</param>
        protected override void UpdateSelectionMark(bool Selected, bool Focused)
        {
            // The value box exists only in card edit mode. In every other mode this method and the
            // layout overrides below do nothing.
            if (mtbDateTimeValue != null)
            {
                mtbDateTimeValue.BackColor = (Selected ? (Focused ? FOCUSED_VALUES_PANEL_COLOR : SELECTED_VALUES_PANEL_COLOR) : STANDARD_VALUES_PANEL_COLOR);
                if (Focused)
                {
                    // Moving focus into the box raises On_GotFocus, which reports focus for the
                    // panel again.
                    mtbDateTimeValue.Focus();
                }
            }
        }

        /// <summary>
        /// Suspend layout
        /// </summary>
        protected override void SuspendLayoutInt()
        {
            if (mtbDateTimeValue != null)
            {
                mtbDateTimeValue.SuspendLayout();
            }
        }

        /// <summary>
        /// Resume layout
        /// </summary>
        /// <param name="forcePerform">Do perform</param>
        protected override void ResumeLayoutInt(bool forcePerform)
        {
            if (mtbDateTimeValue != null)
            {
                mtbDateTimeValue.ResumeLayout(forcePerform);
            }
        }

        /// <summary>
        /// Perform layout
        /// </summary>
        protected override void PerformLayoutInt()
        {
            if (mtbDateTimeValue != null)
            {
                mtbDateTimeValue.PerformLayout();
            }
        }
    }

    /// <summary>
    /// CDatePropertyPanel is property panel, used for date editing.
    /// </summary>
    public class CDatePropertyPanel : CDateTimePropertyPanel
    {
        /// <summary>
        /// Create CDatePropertyPanel
        /// </summary>
        /// <param name="property">Card property for editing</param>
        /// <param name="wigth">Initial width of panel</param>
        /// <param name="PropertyPanelMode">Property panel mode</param>
        /// <param name="imageList">Images list used on panel</param>
        public CDatePropertyPanel(CCardProperty property, int width, EPropertyPanelMode PropertyPanelMode, ImageList imageList)
            : base(property, width, PropertyPanelMode, imageList)
        {
        }

        /// <summary>
        /// Get DateTime picker mode
        /// </summary>
        /// <returns>DateTime picker mode/returns>
        protected override dtpDialogMode GetPicketMode()
        {
            return dtpDialogMode.dtpdmDateSelection;
        }

        /// <summary>
        /// Get DateTime value format
        /// </summary>
        /// <param name="Value">Property value</param>
        /// <returns>Formated value string</returns>
        protected override string GetDateTimeValueFormat(string Value)
        {
            if (String.IsNullOrEmpty(Value))
            {
                return "No date selection";
            }
            else
            {
                // Only the date part is displayed. The stored string is kept unchanged, including
                // any time part.
                return Convert.ToDateTime(Value).ToShortDateString();
            }
        }
    }

    /// <summary>
    /// CTimePropertyPanel is property panel, used for time editing.
    /// </summary>
    public class CTimePropertyPanel : CDateTimePropertyPanel
    {
        /// <summary>
        /// Create CTimePropertyPanel
        /// </summary>
        /// <param name="property">Card property for editing</param>
        /// <param name="wigth">Initial width of panel</param>
        /// <param name="PropertyPanelMode">Property panel mode</param>
        /// <param name="imageList">Images list used on panel</param>
        public CTimePropertyPanel(CCardProperty property, int width, EPropertyPanelMode PropertyPanelMode, ImageList imageList)
            : base(property, width, PropertyPanelMode, imageList)
        {
        }

        /// <summary>
        /// Get DateTime picker mode
        /// </summary>
        /// <returns>DateTime picker mode/returns>
        protected override dtpDialogMode GetPicketMode()
        {
            return dtpDialogMode.dtpdmTimeSelection;
        }

        /// <summary>
        /// Get DateTime value format
        /// </summary>
        /// <param name="Value">Property value</param>
        /// <returns>Formated value string</returns>
        protected override string GetDateTimeValueFormat(string Value)
        {
            if (String.IsNullOrEmpty(Value))
            {
                return "No time selection";
            }
            else
            {
                // Only the time part is displayed. The stored string is kept unchanged, including
                // any date part.
                return Convert.ToDateTime(Value).ToShortTimeString();
            }
        }
    }
}
