/*
 * Shows a card for editing: its title, its icon and one property panel per card property, stacked
 * in a single-column table that the user can add to, edit, remove from and reorder. The
 * constructor fills the controls from the card through BuildCardPropertyControls. The current
 * selection lives in m_selectedPanel, and selection changes pass through ChangeSelectedPanel,
 * which then calls UpdateControlsState to enable the field buttons from the selected panel's
 * index. The edited state is exposed through CardPanels, CardCaption and CardIconIndex. Save and
 * Cancel only set DialogResult and close; Escape cancels from any control wired to
 * CardEditForm_KeyDown, and Enter in the title saves.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;

namespace SafeWallet
{
    public partial class CardEditForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Card passed to the constructor; in this class it is only read, by
        /// BuildCardPropertyControls.
        /// </summary>
        private CCard m_originCard;
        /// <summary>
        /// Backing value for CardIconIndex, used as an index into the image lists.
        /// </summary>
        private int m_CardIconIndex;
        /// <summary>
        /// Currently selected panel, or null. When it is not null it is expected to be a child of
        /// pnlCardProperties, because the move, remove and edit handlers look up its index there.
        /// </summary>
        private CPropertyPanel m_selectedPanel;

        /// <summary>
        /// The small list is only handed to IconSelectionForm.
        /// </summary>
        private ImageList m_ImageListSmall;
        /// <summary>
        /// Supplies the 32x32 picture shown for the card icon.
        /// </summary>
        private ImageList m_ImageListLarge;
        /// <summary>
        /// Passed to every property panel this form creates.
        /// </summary>
        private ImageList m_imageListCardDetails;

        #region Properties

        /// <summary>
        /// Setting the index also swaps the picture at once, so the value must be a valid index
        /// into m_ImageListLarge, or the image collection indexer throws.
        /// </summary>
        public int CardIconIndex
        {
            set
            {
                m_CardIconIndex = value;
                this.pictureBoxCardIcon.Image = m_ImageListLarge.Images[m_CardIconIndex];
            }
            get { return m_CardIconIndex; }
        }

        /// <summary>
        /// Returns the live control collection. Its child order is the display order that the Up
        /// and Down buttons change.
        /// </summary>
        public TableLayoutControlCollection CardPanels
        {
            get 
            { 
	            return this.pnlCardProperties.Controls;
            }
        }

        /// <summary>
        /// Reads the title box text at the moment of the call, so it reflects any edits.
        /// </summary>
        public string CardCaption
        {
            get 
            { 
	            return this.textBoxCardTitle.Text;
            }
        }

        #endregion // Properties

        #region Methods

        public CardEditForm(CCard card, ImageList imageListSmall, ImageList imageListLarge, ImageList imageListCardDetails)
        {
            InitializeComponent();

            if (card == null)
            {
                this.Close();
            }
            m_originCard = card;

            // The image lists must be stored before BuildCardPropertyControls runs. Setting
            // CardIconIndex reads m_ImageListLarge, and each new panel receives
            // m_imageListCardDetails.
            m_ImageListSmall = imageListSmall;
            m_ImageListLarge = imageListLarge;
            m_imageListCardDetails = imageListCardDetails;

            BuildCardPropertyControls(m_originCard);

            // set focus on the card title edit box
            textBoxCardTitle.Enabled = true;
            textBoxCardTitle.Focus();

            // No panel is selected yet, so this disables Remove, Edit, Up and Down.
            UpdateControlsState();
        }

        /// <summary>
        /// Clears any existing panels, then loads the title, the icon and one panel per property in
        /// the card's order. A property whose type has no matching panel gets no row, because
        /// AddPropertyControlPanel returns null for it.
        /// </summary>
        private void BuildCardPropertyControls(CCard Card)
        {
            this.pnlCardProperties.Controls.Clear();

            this.textBoxCardTitle.Text = Card.Caption;
            this.CardIconIndex = Card.IconIndex;

            foreach (CCardProperty prop in Card.Properties)
            {
                this.AddPropertyControlPanel(prop);
            }

            this.UpdatePropertyControlsPosition();
        }

        /// <summary>
        /// Lays the panels out top to bottom in child order. For example, heights 30 and 50 place
        /// the panels at y 0 and y 30.
        /// </summary>
        private void UpdatePropertyControlsPosition() 
        {
            int yOffset = 0;
            foreach (Control ctrl in pnlCardProperties.Controls)
            {
                ctrl.Location = new Point(0, yOffset);
                yOffset += ctrl.Size.Height;
            }
        }

        /// <summary>
        /// Ignores any panel that is not currently in the table. Reselecting the same panel skips
        /// the deselect step, so it is only set to (true, true) again.
        /// </summary>
        private void ChangeSelectedPanel(CPropertyPanel NewSelectedPanel) 
        {
            if (!pnlCardProperties.Controls.Contains(NewSelectedPanel)) return;

            if ((m_selectedPanel != null) && (m_selectedPanel != NewSelectedPanel))
            {
                m_selectedPanel.SetSelectedState(false, false);
            }
            m_selectedPanel = NewSelectedPanel;
            m_selectedPanel.SetSelectedState(true, true);

            this.UpdateControlsState();
        }

        /// <summary>
        /// Remove and Edit need a selection. Up and Down depend on position: with three panels,
        /// index 0 enables only Down, index 2 enables only Up, and a single panel disables both.
        /// MoveFieldClick relies on these bounds.
        /// </summary>
        private void UpdateControlsState()
        {
            bool validPanel = (m_selectedPanel != null);

            buttonRemoveField.Enabled = buttonEditField.Enabled = validPanel;

            if (validPanel)
            {
                int selPanelIndex = this.pnlCardProperties.Controls.IndexOf(m_selectedPanel);
                this.buttonMoveFieldUp.Enabled = selPanelIndex > 0;
                this.buttonMoveFieldDowd.Enabled = selPanelIndex < this.pnlCardProperties.Controls.Count - 1;
            }
            else
            {
                buttonMoveFieldUp.Enabled = buttonMoveFieldDowd.Enabled = false;
            }
        }

        /// <summary>
        /// Chooses the panel class from the property's ObjectType. Every panel is built in
        /// ppmCardEdit mode at the table's current client width. A type not listed in the switch
        /// yields null and adds nothing.
        /// </summary>
        private CPropertyPanel AddPropertyControlPanel(CCardProperty property) 
	    {
            CPropertyPanel propPanel = null;

            // creates the proper card property edit panel for the card implementation
            switch (property.ObjectType)
            {
                case CFileObject.EFileObjectType.botCpString:
                    propPanel = new CStringPropertyPanel(property, this.pnlCardProperties.ClientSize.Width, CPropertyPanel.EPropertyPanelMode.ppmCardEdit, m_imageListCardDetails);
                    break;

                case CFileObject.EFileObjectType.botCpNumeric:
                    propPanel = new CNumericPropertyPanel(property, this.pnlCardProperties.ClientSize.Width, CPropertyPanel.EPropertyPanelMode.ppmCardEdit, m_imageListCardDetails);
                    break;

                case CFileObject.EFileObjectType.botCpDate:
                    propPanel = new CDatePropertyPanel(property, this.pnlCardProperties.ClientSize.Width, CPropertyPanel.EPropertyPanelMode.ppmCardEdit, m_imageListCardDetails);
                    break;

                case CFileObject.EFileObjectType.botCpTime:
                    propPanel = new CTimePropertyPanel(property, this.pnlCardProperties.ClientSize.Width, CPropertyPanel.EPropertyPanelMode.ppmCardEdit, m_imageListCardDetails);
                    break;

                case CFileObject.EFileObjectType.botCpDateTime:
                    propPanel = new CDateTimePropertyPanel(property, this.pnlCardProperties.ClientSize.Width, CPropertyPanel.EPropertyPanelMode.ppmCardEdit, m_imageListCardDetails);
                    break;

                case CFileObject.EFileObjectType.botCpUpperCaseString:
                    propPanel = new CUpperCasePropertyPanel(property, this.pnlCardProperties.ClientSize.Width, CPropertyPanel.EPropertyPanelMode.ppmCardEdit, m_imageListCardDetails);
                    break;

                case CFileObject.EFileObjectType.botCpPassword:
                    propPanel = new CPasswordPropertyPanel(property, this.pnlCardProperties.ClientSize.Width, CPropertyPanel.EPropertyPanelMode.ppmCardEdit, m_imageListCardDetails);
                    break;

                case CFileObject.EFileObjectType.botCpWebAddress:
                    propPanel = new CWebAddressPropertyPanel(property, this.pnlCardProperties.ClientSize.Width, CPropertyPanel.EPropertyPanelMode.ppmCardEdit, m_imageListCardDetails);
                    break;

                case CFileObject.EFileObjectType.botCpEmail:
                    propPanel = new CEmailPropertyPanel(property, this.pnlCardProperties.ClientSize.Width, CPropertyPanel.EPropertyPanelMode.ppmCardEdit, m_imageListCardDetails);
                    break;

                case CFileObject.EFileObjectType.botCpPhoneNumber:
                    propPanel = new CPhonePropertyPanel(property, this.pnlCardProperties.ClientSize.Width, CPropertyPanel.EPropertyPanelMode.ppmCardEdit, m_imageListCardDetails);
                    break;

                case CFileObject.EFileObjectType.botCpNote:
                    propPanel = new CNotePropertyPanel(property, this.pnlCardProperties.ClientSize.Width, CPropertyPanel.EPropertyPanelMode.ppmCardEdit, m_imageListCardDetails);
                    break;
            }

            // Callers such as buttonNewField_Click pass this result straight to
            // ChangeSelectedPanel, which returns early for a panel not in the table.
            if (propPanel == null) return null;

            // Compute new control position
            Control lastControl = (pnlCardProperties.Controls.Count > 0) ? pnlCardProperties.Controls[pnlCardProperties.Controls.Count - 1] : null;
            // The new panel goes directly below the last one. For example, a last panel at y 40
            // with height 25 puts the new panel at y 65.
            if (lastControl != null)
            {
                propPanel.Location = new Point(0, lastControl.Location.Y + lastControl.Size.Height);
            }
            else
            {
                propPanel.Location = new Point(0, 0);
            }

            // Set the panel name
            propPanel.Name = "pnlProperty" + pnlCardProperties.Controls.Count.ToString();

            // Clicking or focusing a panel selects it. KeyDown lets Escape cancel the dialog from
            // inside a panel.
            propPanel.MouseClick += new MouseEventHandler(Panel_MouseClick);
            propPanel.GotFocus += new EventHandler(Panel_GotFocus);
            propPanel.KeyDown += new KeyEventHandler(CardEditForm_KeyDown);

            // Add the control
            this.pnlCardProperties.Controls.Add(propPanel);

            return propPanel;
        }

        #endregion // Methods

        #region Events

        #region Window Events

        /// <summary>
        /// The sender is always a CPropertyPanel, because this handler is only attached in
        /// AddPropertyControlPanel.
        /// </summary>
        private void Panel_MouseClick(object sender, MouseEventArgs e)
        {
            // Change the selection
            this.ChangeSelectedPanel((CPropertyPanel)sender);
        }

        private void Panel_GotFocus(object sender, EventArgs e)
        {
            // Change the selection
            this.ChangeSelectedPanel((CPropertyPanel)sender);
        }

        /// <summary>
        /// When focus leaves the table, the selected panel stays selected but its second flag is
        /// cleared, unlike the (true, true) state that ChangeSelectedPanel sets.
        /// </summary>
        private void pnlCardProperties_Leave(object sender, System.EventArgs e)
        {
            // Change the state of the selected panel
            if (m_selectedPanel != null)
            {
                m_selectedPanel.SetSelectedState(true, false);
            }
        }

        #endregion // Window Events

        #region Buttons Events

        /// <summary>
        /// The icon changes only when the selection form returns OK. Cancelling leaves the current
        /// index and picture as they are.
        /// </summary>
        private void buttonModfiyIcon_Click(object sender, EventArgs e)
        {
            // Show the icon selection form
            IconSelectionForm iconForm = new IconSelectionForm(m_ImageListSmall, m_ImageListLarge);
            if (iconForm.ShowDialog(this) == DialogResult.OK)
            {
                this.CardIconIndex = iconForm.SelectedIconIndex;
            }
        }

        private void buttonSave_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void buttonCancel_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Opens the field editor preset to "Untitled" with the plain string type. On OK, it
        /// creates a property with an empty value, appends its panel at the end and selects it.
        /// </summary>
        private void buttonNewField_Click(object sender, System.EventArgs e)
        {
            // Define new field
            EditCTemplateFieldItem fieldForm = new EditCTemplateFieldItem("Untitled", CFileObject.EFileObjectType.botCpString);
            if (fieldForm.ShowDialog(this) == DialogResult.OK)
            {
                // Create and add a new property panel
                CCardProperty prop = CCardPropertyFactory.GetProperty(fieldForm.SelectedFieldName, "", fieldForm.SelectedFieldType);
                CPropertyPanel panel = this.AddPropertyControlPanel(prop);
                this.ChangeSelectedPanel(panel);
            }
        }

        /// <summary>
        /// Builds a replacement property with the chosen name and type that keeps the old value,
        /// uppercased when the target type is upper-case string. If the replacement fails Validate,
        /// a message is shown and the old panel stays unchanged.
        /// </summary>
        private void buttonEditField_Click(object sender, System.EventArgs e)
        {
            if (m_selectedPanel != null)
            {	
	            CCardProperty prop = m_selectedPanel.Property;
	            EditCTemplateFieldItem fieldForm = new EditCTemplateFieldItem(prop.Caption, prop.ObjectType);
	            if (fieldForm.ShowDialog(this) == DialogResult.OK)
	            {	
		            string newValue = prop.Value;
		            if (fieldForm.SelectedFieldType == CFileObject.EFileObjectType.botCpUpperCaseString)
		            {
			            // Convert to Uppercase
			            newValue = prop.Value.ToUpper();
		            }
		            // Create a new card property with the same type of old one
		            CCardProperty newProp = CCardPropertyFactory.GetProperty(fieldForm.SelectedFieldName, newValue, fieldForm.SelectedFieldType);
		            // Try to convert old property value on new one
		            if (!newProp.Validate())
		            {
			            XtraMessageBox.Show(this.LookAndFeel, "Field type conversion from " + CCardProperty.GetCardPropertyTypeCaption(prop.ObjectType) 
				            + " to " + CCardProperty.GetCardPropertyTypeCaption(newProp.ObjectType) 
				            + " failed. Field modification canceled.", "Field Type Conversion Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
			            return;
		            }

		            // The index is captured before Remove. AddPropertyControlPanel appends the new
		            // panel at the end, and SetChildIndex then moves it back into the old slot.
		            int panelIndex = this.pnlCardProperties.Controls.IndexOf(m_selectedPanel);
		            this.pnlCardProperties.Controls.Remove(m_selectedPanel);
		            CPropertyPanel panel = this.AddPropertyControlPanel(newProp);
		            this.pnlCardProperties.Controls.SetChildIndex(panel, panelIndex);
		            // m_selectedPanel still refers to the removed panel at this point, so
		            // ChangeSelectedPanel deselects it before selecting the replacement.
		            this.ChangeSelectedPanel(panel);
		            m_selectedPanel = panel;
	            }
            }
        }

        /// <summary>
        /// Selects whichever panel moved into the freed index, or else the new last panel. With
        /// three panels, removing index 1 selects the former third panel, and removing index 2
        /// selects index 1. With no panels left, it only refreshes the buttons.
        /// </summary>
        private void buttonRemoveField_Click(object sender, System.EventArgs e)
        {
            // Get the selected panel index
            int selIndex = this.pnlCardProperties.Controls.IndexOf(m_selectedPanel);
            // Remove it from the card panels collection
            this.pnlCardProperties.Controls.Remove(m_selectedPanel);
            m_selectedPanel = null;
            // Change the selection panel, if possible
            if (this.pnlCardProperties.Controls.Count > selIndex)
            {
                m_selectedPanel = (CPropertyPanel)this.pnlCardProperties.Controls[selIndex];
            }
            else if (this.pnlCardProperties.Controls.Count > 0)
            {
                m_selectedPanel = (CPropertyPanel)this.pnlCardProperties.Controls[this.pnlCardProperties.Controls.Count - 1];
            }

            if (m_selectedPanel != null)
            {
                this.ChangeSelectedPanel(m_selectedPanel);
            }
            else
            {
                this.UpdateControlsState();
            }
        }

        private void buttonMoveFieldUp_Click(object sender, System.EventArgs e)
        {
            // Moving up the selected field
            this.MoveFieldClick(true);
        }

        private void buttonMoveFieldDowd_Click(object sender, System.EventArgs e)
        {
            // Moving down the selected field
            this.MoveFieldClick(false);
        }

        /// <summary>
        /// Relies on UpdateControlsState having disabled Up at index 0 and Down at the last index;
        /// otherwise selIndex + offset falls outside the collection. For example, in [A, B, C]
        /// moving C up moves C to index 1, giving [A, C, B], and B then ends up at index 2.
        /// </summary>
        private void MoveFieldClick(bool MoveUp)
        {
            // Compute move offset
            int offset = MoveUp ? -1 : 1;
            // Get the selected panel index
            int selIndex = this.pnlCardProperties.Controls.IndexOf(m_selectedPanel);

            // Get the changing panel
            Control changePanel = this.pnlCardProperties.Controls[selIndex + offset];
            // Swap controls
            this.pnlCardProperties.Controls.SetChildIndex(m_selectedPanel, selIndex + offset);
            this.pnlCardProperties.Controls.SetChildIndex(changePanel, selIndex);
            // Update accesors
            this.UpdateControlsState();
        }

        #endregion // Buttons Events

        #region Other Events

        /// <summary>
        /// This handler is attached to the form, the buttons, every property panel and, through
        /// textBoxCardTitle_KeyDown, the title box, so Escape cancels from any of them.
        /// </summary>
        private void CardEditForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
        }

        /// <summary>
        /// Enter saves through buttonSave_Click, which ignores its arguments. Any other key is
        /// forwarded so that Escape still cancels.
        /// </summary>
        private void textBoxCardTitle_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.buttonSave_Click(sender, null);
            } 
            else 
            {
	            this.CardEditForm_KeyDown(sender, e);
            }

        }

        #endregion // Other Events

        #endregion // Events
    }
}
