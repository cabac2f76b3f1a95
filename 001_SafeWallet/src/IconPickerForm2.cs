/*
 * Dialog for naming a folder and choosing its icon, used both to create a folder under a parent
 * and to edit an existing one. The constructor fills the name and icon from the folder. When the
 * folder is null, it uses the parent's default new-item name and the folder icon instead. Callers
 * read the outcome through GetName and GetIconIndex after an OK result.
 */
using System;
using System.Windows.Forms;

public sealed class IconPickerForm2 : BaseForm2
{
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Button changeIconButton;
    private System.Windows.Forms.PictureBox iconPictureBox;
    private System.Windows.Forms.TextBox nameTextBox;
    private System.Windows.Forms.Button okButton;
    private System.Windows.Forms.Button cancelButton;
    private System.Windows.Forms.ImageList largeImageList;
    private System.Windows.Forms.ImageList smallImageList;
    private int iconIndex;

    public IconPickerForm2(Folder parentFolder, Folder folder, System.Windows.Forms.ImageList largeImages, System.Windows.Forms.ImageList smallImages)
    {
        InitializeComponent();
        // With neither folder given there is nothing to name, so an error is shown and the dialog
        // closes as Cancel inside the constructor.
        if (parentFolder == null && folder == null)
        {
            System.Windows.Forms.MessageBox.Show(StringResources.DecodeString(1878242237), StringResources.DecodeString(1878242104), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
            return;
        }

        Caption = folder == null ? StringResources.DecodeString(1878242011) : StringResources.DecodeString(1878242100) + folder.Caption;
        this.Text = folder == null ? StringResources.DecodeString(1878242011) : StringResources.DecodeString(1878242277);
        // The image lists must be set before SetIconIndex below, which reads the large list.
        largeImageList = largeImages;
        smallImageList = smallImages;
        nameTextBox.Text = folder != null ? folder.Caption : parentFolder.GetDefaultNewItemName(StringResources.DecodeString(1878241994));

        SetIconIndex(folder != null ? folder.IconIndex : (int)SafeWallet.EObjectIconIndexes.oiiFOLDER_ICON_IDX);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.changeIconButton = new System.Windows.Forms.Button();
        this.iconPictureBox = new System.Windows.Forms.PictureBox();
        this.nameTextBox = new System.Windows.Forms.TextBox();
        this.okButton = new System.Windows.Forms.Button();
        this.cancelButton = new System.Windows.Forms.Button();
        ((System.ComponentModel.ISupportInitialize)(iconPictureBox)).BeginInit();
        this.SuspendLayout();
        // 
        // changeIconButton
        // 
        this.changeIconButton.BackColor = System.Drawing.Color.Transparent;
        this.changeIconButton.Location = new System.Drawing.Point(99, 140);
        this.changeIconButton.Name = StringResources.DecodeString(1878242358);
        this.changeIconButton.Size = new System.Drawing.Size(105, 25);
        this.changeIconButton.TabIndex = 2;
        this.changeIconButton.Text = StringResources.DecodeString(1878211376);
        this.changeIconButton.UseVisualStyleBackColor = false;
        this.changeIconButton.Click += new System.EventHandler(this.ChangeIconButton_Click);
        this.changeIconButton.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Control_KeyDown);
        // 
        // iconPictureBox
        // 
        this.iconPictureBox.Location = new System.Drawing.Point(18, 71);
        this.iconPictureBox.Name = StringResources.DecodeString(1878242271);
        this.iconPictureBox.Size = new System.Drawing.Size(32, 32);
        this.iconPictureBox.TabIndex = 1;
        this.iconPictureBox.TabStop = false;
        // 
        // nameTextBox
        // 
        this.nameTextBox.Location = new System.Drawing.Point(69, 77);
        this.nameTextBox.Name = StringResources.DecodeString(1878242296);
        this.nameTextBox.Size = new System.Drawing.Size(356, 21);
        this.nameTextBox.TabIndex = 1;
        this.nameTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.NameTextBox_KeyDown);
        // 
        // okButton
        // 
        this.okButton.BackColor = System.Drawing.Color.Transparent;
        this.okButton.Location = new System.Drawing.Point(321, 140);
        this.okButton.Name = StringResources.DecodeString(1878211561);
        this.okButton.Size = new System.Drawing.Size(105, 25);
        this.okButton.TabIndex = 4;
        this.okButton.Text = StringResources.DecodeString(1878211480);
        this.okButton.UseVisualStyleBackColor = false;
        this.okButton.Click += new System.EventHandler(this.OkButton_Click);
        this.okButton.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Control_KeyDown);
        // 
        // cancelButton
        // 
        this.cancelButton.BackColor = System.Drawing.Color.Transparent;
        this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.cancelButton.Location = new System.Drawing.Point(210, 140);
        this.cancelButton.Name = StringResources.DecodeString(1878198092);
        this.cancelButton.Size = new System.Drawing.Size(105, 25);
        this.cancelButton.TabIndex = 3;
        this.cancelButton.Text = StringResources.DecodeString(1878198129);
        this.cancelButton.UseVisualStyleBackColor = false;
        this.cancelButton.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Control_KeyDown);
        // 
        // IconPickerForm2
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        this.AutoSize = true;
        this.Caption = StringResources.DecodeString(1878242277);
        this.ClientSize = new System.Drawing.Size(438, 175);
        this.Controls.Add(this.cancelButton);
        this.Controls.Add(this.okButton);
        this.Controls.Add(this.nameTextBox);
        this.Controls.Add(this.iconPictureBox);
        this.Controls.Add(this.changeIconButton);
        this.Name = StringResources.DecodeString(1878242199);
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = StringResources.DecodeString(1878242277);
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_FormClosing);
        this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Control_KeyDown);
        ((System.ComponentModel.ISupportInitialize)(iconPictureBox)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    public int GetIconIndex()
    {
        return iconIndex;
    }

    public void SetIconIndex(int index)
    {
        iconIndex = index;
        // The index is used as-is; an index outside the large list's range throws here.
        this.iconPictureBox.Image = largeImageList.Images[iconIndex];
    }

    public string GetName()
    {
        return nameTextBox.Text;
    }

    private void ChangeIconButton_Click(object sender, System.EventArgs e)
    {
        // The picker gets both image lists. An OK result replaces the current icon, and any other
        // result keeps it.
        IconPickerForm picker = new IconPickerForm(smallImageList, largeImageList);
        if (OpenChildDialog(picker) == System.Windows.Forms.DialogResult.OK)
        {
            SetIconIndex(picker.SelectedImageIndex());
        }
    }

    private void OkButton_Click(object sender, System.EventArgs e)
    {
        this.DialogResult = System.Windows.Forms.DialogResult.OK;
        Close();
    }

    /// <summary>
    /// Escape in any control wired to this handler, or on the form itself, closes the dialog as
    /// Cancel.
    /// </summary>
    private void Control_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
        if (e.KeyCode == System.Windows.Forms.Keys.Escape)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }
    }

    private void NameTextBox_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
        if (e.KeyCode == System.Windows.Forms.Keys.Return)
        {
            // Enter in the name box confirms, just like the OK button.
            OkButton_Click(sender, null);
        }
        else
        {
            Control_KeyDown(sender, e);
        }
    }

    private void Form_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
    {
        // Closes any child dialog still open, such as the icon picker, before this form goes.
        CloseChildDialogIfExists();
    }
}
