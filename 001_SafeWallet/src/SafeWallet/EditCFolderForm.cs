using System;
using System.Windows.Forms;

namespace SafeWallet
{
	/// <summary>
	/// Edits the caption and icon of a folder or a wallet. With a null Folder it asks for a new
	/// folder under Parent; a null Parent means Folder is a wallet. The caller applies
	/// FolderCaption and ImageIndex after OK.
	/// </summary>
	public class EditCFolderForm : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Icon of the folders that a new wallet starts with.
		/// </summary>
		private const int DEFAULT_FOLDER_ICON_INDEX = (int)EObjectIconIndexes.oiiFOLDER_ICON_IDX;

		private System.ComponentModel.IContainer components = null;
		private ImageList m_ImageListLarge, m_ImageListSmall;
		private int m_ImageIndex;
		private System.Windows.Forms.PictureBox pictureBoxFolderIcon;
		private System.Windows.Forms.Label labelCaption;
		private DevExpress.XtraEditors.TextEdit textFolderCaption;
		private DevExpress.XtraEditors.SimpleButton buttonModifyIcon;
		private DevExpress.XtraEditors.SimpleButton buttonOK;
		private DevExpress.XtraEditors.SimpleButton buttonCancel;

		public string FolderCaption { get { return textFolderCaption.Text; } }

		public int ImageIndex
		{
			get { return m_ImageIndex; }
			set
			{
				m_ImageIndex = value;
				pictureBoxFolderIcon.Image = m_ImageListLarge.Images[m_ImageIndex];
			}
		}

		public EditCFolderForm(CFolder Parent, CFolder Folder, ImageList imageListLarge, ImageList imageListSmall)
		{
			m_ImageListLarge = imageListLarge;
			m_ImageListSmall = imageListSmall;

			InitializeComponent();

			if (Folder == null)
			{
				Text = "New Folder";
				textFolderCaption.Text = Parent.GetDefaultNewItemName("New Folder ");
				ImageIndex = DEFAULT_FOLDER_ICON_INDEX;
			}
			else
			{
				Text = Parent == null ? "Edit Wallet" : "Edit Folder";
				textFolderCaption.Text = Folder.Caption;
				ImageIndex = Folder.IconIndex;
			}
		}

		private void buttonModifyIcon_Click(object sender, EventArgs e)
		{
			IconSelectionForm iconForm = new IconSelectionForm(m_ImageListSmall, m_ImageListLarge);
			if (iconForm.ShowDialog(this) == DialogResult.OK)
			{
				ImageIndex = iconForm.SelectedIconIndex;
			}
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.pictureBoxFolderIcon = new System.Windows.Forms.PictureBox();
			this.labelCaption = new System.Windows.Forms.Label();
			this.textFolderCaption = new DevExpress.XtraEditors.TextEdit();
			this.buttonModifyIcon = new DevExpress.XtraEditors.SimpleButton();
			this.buttonOK = new DevExpress.XtraEditors.SimpleButton();
			this.buttonCancel = new DevExpress.XtraEditors.SimpleButton();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxFolderIcon)).BeginInit();
			this.SuspendLayout();
			// 
			// pictureBoxFolderIcon
			// 
			this.pictureBoxFolderIcon.Location = new System.Drawing.Point(12, 14);
			this.pictureBoxFolderIcon.Name = "pictureBoxFolderIcon";
			this.pictureBoxFolderIcon.Size = new System.Drawing.Size(32, 32);
			this.pictureBoxFolderIcon.TabIndex = 0;
			this.pictureBoxFolderIcon.TabStop = false;
			// 
			// labelCaption
			// 
			this.labelCaption.AutoSize = true;
			this.labelCaption.Location = new System.Drawing.Point(54, 8);
			this.labelCaption.Name = "labelCaption";
			this.labelCaption.TabIndex = 1;
			this.labelCaption.Text = "Name:";
			// 
			// textFolderCaption
			// 
			this.textFolderCaption.Location = new System.Drawing.Point(54, 26);
			this.textFolderCaption.Name = "textFolderCaption";
			this.textFolderCaption.Size = new System.Drawing.Size(204, 20);
			this.textFolderCaption.TabIndex = 2;
			// 
			// buttonModifyIcon
			// 
			this.buttonModifyIcon.Location = new System.Drawing.Point(12, 62);
			this.buttonModifyIcon.Name = "buttonModifyIcon";
			this.buttonModifyIcon.Size = new System.Drawing.Size(81, 23);
			this.buttonModifyIcon.TabIndex = 3;
			this.buttonModifyIcon.Text = "Icon...";
			this.buttonModifyIcon.Click += new System.EventHandler(this.buttonModifyIcon_Click);
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(96, 102);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(81, 23);
			this.buttonOK.TabIndex = 4;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(183, 102);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 5;
			this.buttonCancel.Text = "Cancel";
			// 
			// EditCFolderForm
			// 
			this.AcceptButton = this.buttonOK;
			this.Appearance.Font = new System.Drawing.Font("Verdana", 8.25F);
			this.Appearance.Options.UseFont = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(270, 137);
			this.Controls.Add(this.pictureBoxFolderIcon);
			this.Controls.Add(this.labelCaption);
			this.Controls.Add(this.textFolderCaption);
			this.Controls.Add(this.buttonModifyIcon);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.LookAndFeel.SkinName = "Blue";
			this.LookAndFeel.UseDefaultLookAndFeel = false;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EditCFolderForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxFolderIcon)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
