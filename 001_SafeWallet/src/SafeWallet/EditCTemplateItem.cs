/*
 * A modal dialog for editing a card template: its caption, its icon and an ordered list of fields,
 * each with a name and a type. The constructor fills the controls from an existing CCard, or uses
 * defaults when none is given. Field rows are added, edited, removed and reordered through
 * EditCTemplateFieldItem dialogs and the Up and Down buttons. Callers read the results afterwards
 * through TemplateCaption, IconIndex and fieldsListView. The selection handler keeps the button
 * states in step with the current row, and Escape cancels from the form and from every input
 * control.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SafeWallet
{
	public class EditCTemplateItem : DevExpress.XtraEditors.XtraForm
	{
        private ImageList m_ImageListLarge, m_ImageListSmall;
        /// <summary>
        /// Index into both image lists; the setter is the only place that also refreshes the
        /// preview picture.
        /// </summary>
        private int m_IconIndex;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox pictureBoxTemplateIcon;
        private DevExpress.XtraEditors.TextEdit textBoxTemplateCaption;
        private System.Windows.Forms.ListView listViewFields;
        private DevExpress.XtraEditors.SimpleButton buttonNewField;
        private DevExpress.XtraEditors.SimpleButton buttonModifyIcon;
        private DevExpress.XtraEditors.SimpleButton buttonEditField;
        private DevExpress.XtraEditors.SimpleButton buttonUp;
        private DevExpress.XtraEditors.SimpleButton buttonDown;
        private DevExpress.XtraEditors.SimpleButton buttonRemoveField;
        private System.Windows.Forms.ColumnHeader columnHeaderName;
        private System.Windows.Forms.ColumnHeader columnHeaderType;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraEditors.SimpleButton buttonOK;
        private DevExpress.XtraEditors.SimpleButton buttonCancel;
        
        public string TemplateCaption
        {
            get
            {
				return textBoxTemplateCaption.Text;
            }
        }
        public int IconIndex
        {
            get
            {
                return m_IconIndex;
            }
            set
            {
                m_IconIndex = value;
                // Shows the large version of the icon, so the index must be valid for
                // m_ImageListLarge.
                pictureBoxTemplateIcon.Image = m_ImageListLarge.Images[m_IconIndex];
            }
        }
        /// <summary>
        /// Every row's Text is the field name, SubItems[1] the type caption, and Tag the
        /// CFileObject.EFileObjectType; callers rebuild the template from these three parts.
        /// </summary>
        public ListView fieldsListView
        {
            get
            {
                return listViewFields;
            }
        }
		public EditCTemplateItem(CCard Template,
									ImageList imageListLarge,
									ImageList imageListSmall)
		{
			m_ImageListLarge = imageListLarge;
            m_ImageListSmall = imageListSmall;
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            //
            // Initial check
            //
            if (Template == null)
            {
                // With no template to edit, the dialog starts with the caption "Untitled", the
                // default icon and an empty field list.
                textBoxTemplateCaption.Text = @"Untitled";
                this.IconIndex = (int)EObjectIconIndexes.oiiDEFAULT_TEMPLATE_ICON_IDX;
            }
            else
            {
                //
                // Template holds an old template being edited.
                //
                textBoxTemplateCaption.Text = Template.Caption;
                this.IconIndex = Template.IconIndex;
                // Each existing property becomes one row, in the template's own order, so the row
                // order is the field order.
                foreach (CCardProperty P in Template.Properties)
                {
                    ListViewItem NewItem = new ListViewItem(P.Caption);
                    NewItem.SubItems.Add(CCardProperty.GetCardPropertyTypeCaption(P.ObjectType));
                    NewItem.Tag = P.ObjectType;
                    listViewFields.Items.Add(NewItem);
                }
            }
            //
            // Enable/Disable buttons
            //
            listViewFields_SelectedIndexChanged(null, null);
		}
        private void buttonModifyIcon_Click(object sender, EventArgs e)
        {
            IconSelectionForm IconForm = new IconSelectionForm(m_ImageListSmall, m_ImageListLarge);
            // The icon changes only if the picker is accepted; setting IconIndex also updates the
            // picture.
            if (IconForm.ShowDialog(this)==DialogResult.OK)
            {
                this.IconIndex = IconForm.SelectedIconIndex;
            }
        }
        private void buttonNewField_Click(object sender, EventArgs e)
        {
            // A new field starts as "Untitled" with string type; a row is added only if the dialog
            // is accepted.
            EditCTemplateFieldItem FieldForm = new EditCTemplateFieldItem(@"Untitled", CFileObject.EFileObjectType.botCpString);
            if (FieldForm.ShowDialog(this)==DialogResult.OK)
            {
                ListViewItem NewItem = new ListViewItem(FieldForm.SelectedFieldName);
                NewItem.SubItems.Add(CCardProperty.GetCardPropertyTypeCaption(FieldForm.SelectedFieldType));
                NewItem.Tag = FieldForm.SelectedFieldType;
                listViewFields.Items.Add(NewItem);
            }
        }
        private void buttonEditField_Click(object sender, EventArgs e)
        {
            if (listViewFields.SelectedItems.Count > 0)
            {
                ListViewItem CurrentItem = listViewFields.SelectedItems[0];
                // Tag is cast back to the enum; every path that creates or edits a row stores an
                // EFileObjectType there.
                EditCTemplateFieldItem FieldForm = new EditCTemplateFieldItem(CurrentItem.Text, (CFileObject.EFileObjectType)(CurrentItem.Tag));
                if (FieldForm.ShowDialog(this) == DialogResult.OK)
                {
                    CurrentItem.Text = FieldForm.SelectedFieldName;
                    CurrentItem.SubItems[1].Text = CCardProperty.GetCardPropertyTypeCaption(FieldForm.SelectedFieldType);
                    CurrentItem.Tag = FieldForm.SelectedFieldType;
                }
                // Focus goes back to the list whether the dialog was accepted or cancelled.
                listViewFields.Focus();
            }
        }
        private void listViewFields_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listViewFields.SelectedItems.Count > 0)
            {
                buttonRemoveField.Enabled = buttonEditField.Enabled = true;
                ListViewItem CurrentItem = listViewFields.SelectedItems[0];
                // Up is enabled except on the first row, and Down except on the last. For example,
                // with 3 rows and index 2 selected, 2 < 2 is false, so Down is disabled.
                buttonUp.Enabled = CurrentItem.Index != 0;
                buttonDown.Enabled = CurrentItem.Index < (listViewFields.Items.Count-1);
            }
            else
            {
                buttonUp.Enabled = buttonDown.Enabled = false;
            }
        }
        private void buttonRemoveField_Click(object sender, EventArgs e)
        {
            if (listViewFields.SelectedItems.Count > 0)
            {
                ListViewItem CurrentItem = listViewFields.SelectedItems[0];
                int SelectedIndex = CurrentItem.Index;
                listViewFields.Items.Remove(CurrentItem);
                // Selection moves to the row that took the removed row's place, or to the new last
                // row. For example, removing index 2 of 3 leaves a count of 2 ≤ 2, so index 1 is
                // selected. Removing the only row gives -1, and nothing is selected.
                if (listViewFields.Items.Count <= SelectedIndex)
                {
                    SelectedIndex = listViewFields.Items.Count - 1;
                }
                if (SelectedIndex>=0)
                {
                    listViewFields.Items[SelectedIndex].Selected = true;
                }
                listViewFields.Focus();
            }
        }
        private void buttonUp_Click(object sender, EventArgs e)
        {
            FlipSelectedItemLocation(true);
        }
        private void buttonDown_Click(object sender, EventArgs e)
        {
            FlipSelectedItemLocation(false);
        }
        private void FlipSelectedItemLocation(bool MoveUp)
        {
            if (listViewFields.SelectedItems.Count > 0)
            {
                ListViewItem CurrentItem = listViewFields.SelectedItems[0];
                int CurrentItemListIndex = CurrentItem.Index;
                // The same bounds as the button states are checked again, so a call at the list's
                // ends changes nothing.
                if ((MoveUp && CurrentItemListIndex>0) ||
                    (!MoveUp && CurrentItemListIndex < (listViewFields.Items.Count - 1)))
                {
                    int OtherItemListIndex = MoveUp ? CurrentItemListIndex - 1 : CurrentItemListIndex + 1;
                    ListViewItem OtherItem = listViewFields.Items[OtherItemListIndex];
                    ListViewItem CurrentItemClone = (ListViewItem)CurrentItem.Clone();
                    ListViewItem OtherItemClone = (ListViewItem)OtherItem.Clone();
                    // Both rows are removed and their clones reinserted. The insert order depends
                    // on direction so that each index is valid when used. Moving up from 3: the
                    // current clone goes in at 2, then the other at 3. Moving down from 2: the
                    // other clone goes in at 2, then the current at 3.
                    listViewFields.Items.Remove(CurrentItem);
                    listViewFields.Items.Remove(OtherItem);
                    if (MoveUp)
                        listViewFields.Items.Insert(OtherItemListIndex, CurrentItemClone);
                    listViewFields.Items.Insert(CurrentItemListIndex, OtherItemClone);
                    if (!MoveUp)
                        listViewFields.Items.Insert(OtherItemListIndex, CurrentItemClone);
                    // The moved row now sits at the neighbour's old index and is reselected there,
                    // which also refreshes the Up and Down states.
                    listViewFields.Items[OtherItemListIndex].Selected = true;
                }
                listViewFields.Focus();
            }
        }
        private void listViewFields_DoubleClick(object sender, EventArgs e)
        {
            // With standard activation a double-click already raises ItemActivate.
            if (listViewFields.Activation == ItemActivation.Standard)
                return;
            // With other activation modes, a double-click opens the field editor directly.
            buttonEditField_Click(sender, e);
        }
        private void listViewFields_ItemActivate(object sender, EventArgs e)
        {
            // ItemActivate covers Enter and standard double-click activation of a row.
            buttonEditField_Click(sender, e);
        }
        private void panel1_Paint(object sender, PaintEventArgs e)
        {
            // Draws a one-pixel line across the top edge of the bottom button panel.
            Pen TopLinePen = new Pen(Color.FromArgb(160, 196, 235), 1.0F);
            e.Graphics.DrawLine(TopLinePen, 0, 0, panel1.Width, 0);
        }
        private void EditCTemplateItem_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                // This handler is attached to the form, the caption box, the list and every
                // button, so Escape cancels the dialog wherever focus is.
                this.DialogResult = DialogResult.Cancel;
                Close();
            }
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            textBoxTemplateCaption = new DevExpress.XtraEditors.TextEdit();
            listViewFields = new System.Windows.Forms.ListView();
            columnHeaderName = new System.Windows.Forms.ColumnHeader();
            columnHeaderType = new System.Windows.Forms.ColumnHeader();
            buttonNewField = new DevExpress.XtraEditors.SimpleButton();
            buttonModifyIcon = new DevExpress.XtraEditors.SimpleButton();
            buttonEditField = new DevExpress.XtraEditors.SimpleButton();
            buttonUp = new DevExpress.XtraEditors.SimpleButton();
            buttonDown = new DevExpress.XtraEditors.SimpleButton();
            buttonRemoveField = new DevExpress.XtraEditors.SimpleButton();
            pictureBoxTemplateIcon = new System.Windows.Forms.PictureBox();
            panel1 = new System.Windows.Forms.Panel();
            buttonOK = new DevExpress.XtraEditors.SimpleButton();
            buttonCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(textBoxTemplateCaption.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBoxTemplateIcon)).BeginInit();
            panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // textBoxTemplateCaption
            // 
            textBoxTemplateCaption.Location = new System.Drawing.Point(54, 20);
            textBoxTemplateCaption.Name = "textBoxTemplateCaption";
            textBoxTemplateCaption.Size = new System.Drawing.Size(204, 20);
            textBoxTemplateCaption.TabIndex = 1;
            textBoxTemplateCaption.KeyDown += new KeyEventHandler(EditCTemplateItem_KeyDown);
            // 
            // listViewFields
            // 
            listViewFields.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { columnHeaderName, columnHeaderType });
            listViewFields.FullRowSelect = true;
            listViewFields.Location = new System.Drawing.Point(12, 63);
            listViewFields.MultiSelect = false;
            listViewFields.Name = "listViewFields";
            listViewFields.Size = new System.Drawing.Size(246, 292);
            listViewFields.TabIndex = 2;
            listViewFields.UseCompatibleStateImageBehavior = false;
            listViewFields.View = System.Windows.Forms.View.Details;
            listViewFields.ItemActivate += new EventHandler(listViewFields_ItemActivate);
            listViewFields.SelectedIndexChanged += new EventHandler(listViewFields_SelectedIndexChanged);
            listViewFields.DoubleClick += new EventHandler(listViewFields_DoubleClick);
            listViewFields.KeyDown += new KeyEventHandler(EditCTemplateItem_KeyDown);
            // 
            // columnHeaderName
            // 
            columnHeaderName.Text = "Name";
            columnHeaderName.Width = 132;
            // 
            // columnHeaderType
            // 
            columnHeaderType.Text = "Type";
            columnHeaderType.Width = 76;
            // 
            // buttonNewField
            // 
            buttonNewField.Location = new System.Drawing.Point(265, 63);
            buttonNewField.Name = "buttonNewField";
            buttonNewField.Size = new System.Drawing.Size(81, 23);
            buttonNewField.TabIndex = 4;
            buttonNewField.Text = "New Field...";
            buttonNewField.Click += new EventHandler(buttonNewField_Click);
            buttonNewField.KeyDown += new KeyEventHandler(EditCTemplateItem_KeyDown);
            // 
            // buttonModifyIcon
            // 
            buttonModifyIcon.Location = new System.Drawing.Point(265, 18);
            buttonModifyIcon.Name = "buttonModifyIcon";
            buttonModifyIcon.Size = new System.Drawing.Size(81, 23);
            buttonModifyIcon.TabIndex = 3;
            buttonModifyIcon.Text = "Modify Icon...";
            buttonModifyIcon.Click += new EventHandler(buttonModifyIcon_Click);
            buttonModifyIcon.KeyDown += new KeyEventHandler(EditCTemplateItem_KeyDown);
            // 
            // buttonEditField
            // 
            buttonEditField.Location = new System.Drawing.Point(265, 92);
            buttonEditField.Name = "buttonEditField";
            buttonEditField.Size = new System.Drawing.Size(81, 23);
            buttonEditField.TabIndex = 5;
            buttonEditField.Text = "Edit Field...";
            buttonEditField.Click += new EventHandler(buttonEditField_Click);
            buttonEditField.KeyDown += new KeyEventHandler(EditCTemplateItem_KeyDown);
            // 
            // buttonUp
            // 
            buttonUp.Location = new System.Drawing.Point(265, 165);
            buttonUp.Name = "buttonUp";
            buttonUp.Size = new System.Drawing.Size(81, 23);
            buttonUp.TabIndex = 7;
            buttonUp.Text = "Up";
            buttonUp.Click += new EventHandler(buttonUp_Click);
            buttonUp.KeyDown += new KeyEventHandler(EditCTemplateItem_KeyDown);
            // 
            // buttonDown
            // 
            buttonDown.Location = new System.Drawing.Point(265, 194);
            buttonDown.Name = "buttonDown";
            buttonDown.Size = new System.Drawing.Size(81, 23);
            buttonDown.TabIndex = 8;
            buttonDown.Text = "Down";
            buttonDown.Click += new EventHandler(buttonDown_Click);
            buttonDown.KeyDown += new KeyEventHandler(EditCTemplateItem_KeyDown);
            // 
            // buttonRemoveField
            // 
            buttonRemoveField.Location = new System.Drawing.Point(265, 121);
            buttonRemoveField.Name = "buttonRemoveField";
            buttonRemoveField.Size = new System.Drawing.Size(81, 23);
            buttonRemoveField.TabIndex = 6;
            buttonRemoveField.Text = "Remove";
            buttonRemoveField.Click += new EventHandler(buttonRemoveField_Click);
            buttonRemoveField.KeyDown += new KeyEventHandler(EditCTemplateItem_KeyDown);
            // 
            // pictureBoxTemplateIcon
            // 
            pictureBoxTemplateIcon.Location = new System.Drawing.Point(12, 14);
            pictureBoxTemplateIcon.Name = "pictureBoxTemplateIcon";
            pictureBoxTemplateIcon.Size = new System.Drawing.Size(32, 32);
            pictureBoxTemplateIcon.TabIndex = 0;
            pictureBoxTemplateIcon.TabStop = false;
            // 
            // panel1
            // 
            panel1.Controls.Add(buttonOK);
            panel1.Controls.Add(buttonCancel);
            panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            panel1.Location = new System.Drawing.Point(0, 366);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(355, 46);
            panel1.TabIndex = 9;
            panel1.Paint += new PaintEventHandler(panel1_Paint);
            // 
            // buttonOK
            // 
            buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            buttonOK.Location = new System.Drawing.Point(177, 11);
            buttonOK.Name = "buttonOK";
            buttonOK.Size = new System.Drawing.Size(81, 23);
            buttonOK.TabIndex = 10;
            buttonOK.Text = "OK";
            buttonOK.KeyDown += new KeyEventHandler(EditCTemplateItem_KeyDown);
            // 
            // buttonCancel
            // 
            buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            buttonCancel.Location = new System.Drawing.Point(265, 11);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new System.Drawing.Size(81, 23);
            buttonCancel.TabIndex = 11;
            buttonCancel.Text = "Cancel";
            buttonCancel.KeyDown += new KeyEventHandler(EditCTemplateItem_KeyDown);
            // 
            // EditCTemplateItem
            // 
            this.Appearance.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(355, 412);
            this.Controls.Add(panel1);
            this.Controls.Add(buttonRemoveField);
            this.Controls.Add(buttonDown);
            this.Controls.Add(buttonUp);
            this.Controls.Add(buttonEditField);
            this.Controls.Add(buttonModifyIcon);
            this.Controls.Add(buttonNewField);
            this.Controls.Add(listViewFields);
            this.Controls.Add(textBoxTemplateCaption);
            this.Controls.Add(pictureBoxTemplateIcon);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.LookAndFeel.SkinName = "Blue";
            this.LookAndFeel.UseDefaultLookAndFeel = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditCTemplateItem";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Template Editor";
            this.KeyDown += new KeyEventHandler(EditCTemplateItem_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(textBoxTemplateCaption.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBoxTemplateIcon)).EndInit();
            panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
	}
}
