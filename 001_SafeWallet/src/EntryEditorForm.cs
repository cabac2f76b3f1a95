/*
 * Dialog that edits a card's name, icon and ordered list of extra fields, or prepares a new card
 * when given null. Each field is a row in lvProperties: the name as text, the type name in the
 * second column and the ItemKind in Tag. Every add, edit, remove and move handler keeps that
 * shape. After the dialog closes, the caller reads GetEntryName, GetImageIndex and GetItemList.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

public sealed class EntryEditorForm : BaseForm2
{
	private System.Windows.Forms.ImageList largeImages;
	private System.Windows.Forms.ImageList smallImages;
	private int imageIndex;
	private System.ComponentModel.IContainer components;
	private System.Windows.Forms.PictureBox pbFolderIcon;
	private System.Windows.Forms.TextBox tbFolderName;
	private System.Windows.Forms.ListView lvProperties;
	private System.Windows.Forms.Button bAddProperty;
	private System.Windows.Forms.Button bBrowseIcon;
	private System.Windows.Forms.Button bEditProperty;
	private System.Windows.Forms.Button bMoveUp;
	private System.Windows.Forms.Button bMoveDown;
	private System.Windows.Forms.Button bRemoveProperty;
	private System.Windows.Forms.ColumnHeader columnHeader1;
	private System.Windows.Forms.ColumnHeader columnHeader2;
	private System.Windows.Forms.Button btnOK;
	private System.Windows.Forms.Button btnCancel;
	private System.Windows.Forms.Label label1;

	public EntryEditorForm(Card card, ImageList ilarge, ImageList ismall)
	{
		// Stored before anything else because the SetImageIndex calls below read largeImages.
		this.largeImages = ilarge;
		this.smallImages = ismall;

		InitializeComponent();

		// A null card gets a decoded default name and the default card icon; otherwise the card's
		// caption, icon and fields are loaded.
		if (card == null)
		{
			string title = StringResources.DecodeString(1878244756);
			Caption = title;
			this.Text = title;
			this.tbFolderName.Text = StringResources.DecodeString(1878198342);
			this.SetImageIndex((int)SafeWallet.EObjectIconIndexes.oiiDEFAULT_CARD_ICON_IDX);
		}
		else
		{
			this.Text = StringResources.DecodeString(1878137878);
			Caption = StringResources.DecodeString(1878137914) + card.Caption;
			this.tbFolderName.Text = card.Caption;

			this.SetImageIndex(card.IconIndex);
			foreach (BaseDataField field in CardFields.Get(card))
			{
				ListViewItem lvi = new ListViewItem(field.GetName());
				lvi.SubItems.Add(BaseDataField.GetTypeName(field.GetFieldKind()));
				// Tag must hold an ItemKind, because bEditProperty_Click unboxes it as one and any
				// other value would make that cast throw.
				lvi.Tag = field.GetFieldKind();
				this.lvProperties.Items.Add(lvi);
			}
		}
		// Runs the selection handler once so the move buttons start disabled, since nothing is
		// selected yet.
		this.lvProperties_SelectedIndexChanged(null, null);
	}

	public string GetEntryName() { return this.tbFolderName.Text; }
	public int GetImageIndex() { return this.imageIndex; }
	public void SetImageIndex(int n)
	{
		this.imageIndex = n;
		// An index outside largeImages makes the indexer throw after imageIndex has already been
		// changed.
		this.pbFolderIcon.Image = this.largeImages.Images[this.imageIndex];
	}
	public ListView GetItemList() { return this.lvProperties; }

	////////////////////////////////////////////////////////////////////////

	private void bBrowseIcon_Click(object sender, System.EventArgs e)
	{
		// Select icon
		IconPickerForm iconDlg = new IconPickerForm(this.smallImages, this.largeImages);
		if (OpenChildDialog(iconDlg) == DialogResult.OK)
			this.SetImageIndex(iconDlg.SelectedImageIndex());
	}

	private void bAddProperty_Click(object sender, System.EventArgs e)
	{
		// Add form
		EntryEditForm fieldDlg = new EntryEditForm(StringResources.DecodeString(1878198342), SafeWallet.CFileObject.EFileObjectType.botCpString);
		// A new field starts with the decoded default name and the botCpString type; if accepted,
		// it is appended as the last row.
		if (OpenChildDialog(fieldDlg) == DialogResult.OK)
		{
			ListViewItem lvi = new ListViewItem(fieldDlg.SelectedFieldName);
			lvi.SubItems.Add(BaseDataField.GetTypeName((ItemKind)fieldDlg.SelectedFieldType));
			lvi.Tag = (ItemKind)fieldDlg.SelectedFieldType;
			this.lvProperties.Items.Add(lvi);
		}
	}

	private void bEditProperty_Click(object sender, System.EventArgs e)
	{
		// Edit form
		if (this.lvProperties.SelectedItems.Count > 0)
		{
			ListViewItem lvi = this.lvProperties.SelectedItems[0];
			// On OK the row is rewritten in place, so its position and selection are kept.
			EntryEditForm fieldDlg = new EntryEditForm(lvi.Text, (SafeWallet.CFileObject.EFileObjectType)(ItemKind)lvi.Tag);
			if (OpenChildDialog(fieldDlg) == DialogResult.OK)
			{
				lvi.Text = fieldDlg.SelectedFieldName;
				lvi.SubItems[1].Text = BaseDataField.GetTypeName((ItemKind)fieldDlg.SelectedFieldType);
				lvi.Tag = (ItemKind)fieldDlg.SelectedFieldType;
			}
			this.lvProperties.Focus();
		}
	}

	private void lvProperties_SelectedIndexChanged(object sender, System.EventArgs e)
	{
		// Listview item selected, so enable edit, remove, move up and move down
		if (this.lvProperties.SelectedItems.Count > 0)
		{
			this.bRemoveProperty.Enabled = this.bEditProperty.Enabled = true;
			ListViewItem lvi = this.lvProperties.SelectedItems[0];
			// With three rows and index 2 selected, up is enabled and down is not, since 2 < 2
			// fails.
			this.bMoveUp.Enabled = !(lvi.Index == 0);
			this.bMoveDown.Enabled = lvi.Index < this.lvProperties.Items.Count - 1;
		}
		else
			this.bMoveUp.Enabled = this.bMoveDown.Enabled = false;
	}

	private void bRemoveProperty_Click(object sender, System.EventArgs e)
	{
		// Remove
		if (this.lvProperties.SelectedItems.Count > 0)
		{
			ListViewItem lvi = this.lvProperties.SelectedItems[0];
			int index = lvi.Index;
			this.lvProperties.Items.Remove(lvi);
			// The same index now holds the following row, and if the last row was removed,
			// selection steps back one. With three rows, removing index 2 leaves a count of 2, so
			// index 1 is selected. Removing the only row gives -1 and selects nothing.
			if (this.lvProperties.Items.Count <= index)
				index = this.lvProperties.Items.Count - 1;
			if (index >= 0)
				this.lvProperties.Items[index].Selected = true;
			this.lvProperties.Focus();
		}
	}

	private void bMoveUp_Click(object sender, System.EventArgs e)
	{
		// Move up
		this.MoveItem(true);
	}

	private void bMoveDown_Click(object sender, System.EventArgs e)
	{
		// Move down
		this.MoveItem(false);
	}

	private void MoveItem(bool bUp)
	{
		if (this.lvProperties.SelectedItems.Count > 0)
		{
			ListViewItem lviCurrent = this.lvProperties.SelectedItems[0];
			int currentIndex = lviCurrent.Index;

			// This repeats the button rule, so moving the first row up or the last row down only
			// refocuses the list.
			if ((bUp && (currentIndex > 0)) || (!bUp && (currentIndex < this.lvProperties.Items.Count - 1)))
			{
				// Copy the item and subitems
				int otherIndex = bUp ? (currentIndex - 1) : (currentIndex + 1);
				var lviOther = this.lvProperties.Items[otherIndex];
				var lviCurrentCopy = (ListViewItem)lviCurrent.Clone();
				var lviOtherCopy = (ListViewItem)lviOther.Clone();

				// Swap the elements
				this.lvProperties.Items.Remove(lviCurrent);
				this.lvProperties.Items.Remove(lviOther);
				// Both rows are removed, then clones are inserted with the lower position filled
				// first so each index exists when it is used. Moving up from 2: the moved row goes
				// to 1 and the other to 2. Moving down from 1: the other row goes to 1 and the
				// moved row to 2. Either way, otherIndex ends up holding the moved row, which is
				// then selected.
				if (bUp)
					this.lvProperties.Items.Insert(otherIndex, lviCurrentCopy);
				this.lvProperties.Items.Insert(currentIndex, lviOtherCopy);
				if (!bUp)
					this.lvProperties.Items.Insert(otherIndex, lviCurrentCopy);

				// Refresh selected
				this.lvProperties.Items[otherIndex].Selected = true;
			}

			this.lvProperties.Focus();
		}
	}

	/// <summary>
	/// Activation opens the editor, which does nothing when no item is selected; with standard
	/// activation a double-click already raises activation, so it does not open it again.
	/// </summary>
	private void lvProperties_DoubleClick(object sender, System.EventArgs e)
	{
		if (this.lvProperties.Activation == ItemActivation.Standard)
			return;
		this.bEditProperty_Click(sender, e);
	}

	private void lvProperties_ItemActivate(object sender, System.EventArgs e)
	{
		this.bEditProperty_Click(sender, e);
	}

	private void Control_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
	{
		// Escape, close dialog
		if (e.KeyCode == Keys.Escape)
		{
			// Cancel is set before closing so the caller sees the same result as with the Cancel
			// button; the form and most of its controls route KeyDown here.
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}
	}

	private void Form_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
	{
		// Runs on every close, whether by OK, Cancel or Escape.
		CloseChildDialogIfExists();
	}

	////////////////////////////////////////////////////////////////////////

	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			if (this.components != null)
				this.components.Dispose();
		}
		base.Dispose(disposing);
	}

	#region Windows Form Designer generated code
	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
		this.tbFolderName = new System.Windows.Forms.TextBox();
		this.lvProperties = new System.Windows.Forms.ListView();
		this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
		this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
		this.bAddProperty = new System.Windows.Forms.Button();
		this.bBrowseIcon = new System.Windows.Forms.Button();
		this.bEditProperty = new System.Windows.Forms.Button();
		this.bMoveUp = new System.Windows.Forms.Button();
		this.bMoveDown = new System.Windows.Forms.Button();
		this.bRemoveProperty = new System.Windows.Forms.Button();
		this.pbFolderIcon = new System.Windows.Forms.PictureBox();
		this.btnOK = new System.Windows.Forms.Button();
		this.btnCancel = new System.Windows.Forms.Button();
		this.label1 = new System.Windows.Forms.Label();
		((System.ComponentModel.ISupportInitialize)(this.pbFolderIcon)).BeginInit();
		this.SuspendLayout();
		// 
		// tbFolderName
		// 
		this.tbFolderName.Location = new System.Drawing.Point(53, 63);
		this.tbFolderName.Name = "tbFolderName";
		this.tbFolderName.Size = new System.Drawing.Size(225, 21);
		this.tbFolderName.TabIndex = 1;
		this.tbFolderName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Control_KeyDown);
		// 
		// lvProperties
		// 
		this.lvProperties.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
        this.columnHeader1,
        this.columnHeader2});
		this.lvProperties.FullRowSelect = true;
		this.lvProperties.Location = new System.Drawing.Point(11, 122);
		this.lvProperties.MultiSelect = false;
		this.lvProperties.Name = "lvProperties";
		this.lvProperties.Size = new System.Drawing.Size(267, 282);
		this.lvProperties.TabIndex = 2;
		this.lvProperties.UseCompatibleStateImageBehavior = false;
		this.lvProperties.View = System.Windows.Forms.View.Details;
		this.lvProperties.ItemActivate += new System.EventHandler(this.lvProperties_ItemActivate);
		this.lvProperties.SelectedIndexChanged += new System.EventHandler(this.lvProperties_SelectedIndexChanged);
		this.lvProperties.DoubleClick += new System.EventHandler(this.lvProperties_DoubleClick);
		this.lvProperties.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Control_KeyDown);
		// 
		// columnHeader1
		// 
		this.columnHeader1.Text = "Nombre";
		this.columnHeader1.Width = 132;
		// 
		// columnHeader2
		// 
		this.columnHeader2.Text = "Tipo";
		this.columnHeader2.Width = 76;
		// 
		// bAddProperty
		// 
		this.bAddProperty.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
		this.bAddProperty.BackColor = System.Drawing.Color.Transparent;
		this.bAddProperty.Location = new System.Drawing.Point(290, 122);
		this.bAddProperty.Name = "bAddProperty";
		this.bAddProperty.Size = new System.Drawing.Size(90, 25);
		this.bAddProperty.TabIndex = 4;
		this.bAddProperty.Text = "Nueva Propiedad";
		this.bAddProperty.UseVisualStyleBackColor = false;
		this.bAddProperty.Click += new System.EventHandler(this.bAddProperty_Click);
		this.bAddProperty.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Control_KeyDown);
		// 
		// bBrowseIcon
		// 
		this.bBrowseIcon.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
		this.bBrowseIcon.BackColor = System.Drawing.Color.Transparent;
		this.bBrowseIcon.Location = new System.Drawing.Point(290, 60);
		this.bBrowseIcon.Name = "bBrowseIcon";
		this.bBrowseIcon.Size = new System.Drawing.Size(90, 25);
		this.bBrowseIcon.TabIndex = 3;
		this.bBrowseIcon.Text = "Cambiar";
		this.bBrowseIcon.UseVisualStyleBackColor = false;
		this.bBrowseIcon.Click += new System.EventHandler(this.bBrowseIcon_Click);
		this.bBrowseIcon.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Control_KeyDown);
		// 
		// bEditProperty
		// 
		this.bEditProperty.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
		this.bEditProperty.BackColor = System.Drawing.Color.Transparent;
		this.bEditProperty.Location = new System.Drawing.Point(290, 153);
		this.bEditProperty.Name = "bEditProperty";
		this.bEditProperty.Size = new System.Drawing.Size(90, 25);
		this.bEditProperty.TabIndex = 5;
		this.bEditProperty.Text = "Editar";
		this.bEditProperty.UseVisualStyleBackColor = false;
		this.bEditProperty.Click += new System.EventHandler(this.bEditProperty_Click);
		this.bEditProperty.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Control_KeyDown);
		// 
		// bMoveUp
		// 
		this.bMoveUp.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
		this.bMoveUp.BackColor = System.Drawing.Color.Transparent;
		this.bMoveUp.Location = new System.Drawing.Point(290, 236);
		this.bMoveUp.Name = "bMoveUp";
		this.bMoveUp.Size = new System.Drawing.Size(90, 25);
		this.bMoveUp.TabIndex = 7;
		this.bMoveUp.Text = "Subir";
		this.bMoveUp.UseVisualStyleBackColor = false;
		this.bMoveUp.Click += new System.EventHandler(this.bMoveUp_Click);
		this.bMoveUp.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Control_KeyDown);
		// 
		// bMoveDown
		// 
		this.bMoveDown.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
		this.bMoveDown.BackColor = System.Drawing.Color.Transparent;
		this.bMoveDown.Location = new System.Drawing.Point(290, 267);
		this.bMoveDown.Name = "bMoveDown";
		this.bMoveDown.Size = new System.Drawing.Size(90, 25);
		this.bMoveDown.TabIndex = 8;
		this.bMoveDown.Text = "Bajar";
		this.bMoveDown.UseVisualStyleBackColor = false;
		this.bMoveDown.Click += new System.EventHandler(this.bMoveDown_Click);
		this.bMoveDown.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Control_KeyDown);
		// 
		// bRemoveProperty
		// 
		this.bRemoveProperty.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
		this.bRemoveProperty.BackColor = System.Drawing.Color.Transparent;
		this.bRemoveProperty.Location = new System.Drawing.Point(290, 184);
		this.bRemoveProperty.Name = "bRemoveProperty";
		this.bRemoveProperty.Size = new System.Drawing.Size(90, 25);
		this.bRemoveProperty.TabIndex = 6;
		this.bRemoveProperty.Text = "Quitar";
		this.bRemoveProperty.UseVisualStyleBackColor = false;
		this.bRemoveProperty.Click += new System.EventHandler(this.bRemoveProperty_Click);
		this.bRemoveProperty.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Control_KeyDown);
		// 
		// pbFolderIcon
		// 
		this.pbFolderIcon.Location = new System.Drawing.Point(11, 57);
		this.pbFolderIcon.Name = "pbFolderIcon";
		this.pbFolderIcon.Size = new System.Drawing.Size(32, 32);
		this.pbFolderIcon.TabIndex = 0;
		this.pbFolderIcon.TabStop = false;
		// 
		// btnOK
		// 
		this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
		this.btnOK.BackColor = System.Drawing.Color.Transparent;
		this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
		this.btnOK.Location = new System.Drawing.Point(275, 428);
		this.btnOK.Name = "btnOK";
		this.btnOK.Size = new System.Drawing.Size(105, 25);
		this.btnOK.TabIndex = 12;
		this.btnOK.Text = "&Aceptar";
		this.btnOK.UseVisualStyleBackColor = false;
		// 
		// btnCancel
		// 
		this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
		this.btnCancel.BackColor = System.Drawing.Color.Transparent;
		this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.btnCancel.Location = new System.Drawing.Point(164, 428);
		this.btnCancel.Name = "btnCancel";
		this.btnCancel.Size = new System.Drawing.Size(105, 25);
		this.btnCancel.TabIndex = 13;
		this.btnCancel.Text = "&Cancelar";
		this.btnCancel.UseVisualStyleBackColor = false;
		// 
		// label1
		// 
		this.label1.AutoSize = true;
		this.label1.Location = new System.Drawing.Point(9, 104);
		this.label1.Name = "label1";
		this.label1.Size = new System.Drawing.Size(54, 13);
		this.label1.TabIndex = 14;
		this.label1.Text = "Campos adicionales:";
		// 
		// mEditFolder
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		Caption = StringResources.DecodeString(1878137878);
		this.ClientSize = new System.Drawing.Size(392, 463);
		this.Controls.Add(this.label1);
		this.Controls.Add(this.btnOK);
		this.Controls.Add(this.btnCancel);
		this.Controls.Add(this.bRemoveProperty);
		this.Controls.Add(this.bMoveDown);
		this.Controls.Add(this.bMoveUp);
		this.Controls.Add(this.bEditProperty);
		this.Controls.Add(this.bBrowseIcon);
		this.Controls.Add(this.bAddProperty);
		this.Controls.Add(this.lvProperties);
		this.Controls.Add(this.tbFolderName);
		this.Controls.Add(this.pbFolderIcon);
		this.Name = "mEditFolder";
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		this.Text = StringResources.DecodeString(1878137878);
		this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_FormClosing);
		this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Control_KeyDown);
		((System.ComponentModel.ISupportInitialize)(this.pbFolderIcon)).EndInit();
		this.ResumeLayout(false);
		this.PerformLayout();

	}
	#endregion
}
