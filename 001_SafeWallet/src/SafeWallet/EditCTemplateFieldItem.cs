using System;
using System.Windows.Forms;

namespace SafeWallet
{
	/// <summary>
	/// Edits the name and the type of one card field. After OK the caller reads
	/// SelectedFieldName and SelectedFieldType.
	/// </summary>
	public class EditCTemplateFieldItem : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// The field types offered, in the order they are listed.
		/// </summary>
		private static readonly CFileObject.EFileObjectType[] FIELD_TYPES = new CFileObject.EFileObjectType[] {
			CFileObject.EFileObjectType.botCpString,
			CFileObject.EFileObjectType.botCpUpperCaseString,
			CFileObject.EFileObjectType.botCpNumeric,
			CFileObject.EFileObjectType.botCpPassword,
			CFileObject.EFileObjectType.botCpDate,
			CFileObject.EFileObjectType.botCpTime,
			CFileObject.EFileObjectType.botCpDateTime,
			CFileObject.EFileObjectType.botCpWebAddress,
			CFileObject.EFileObjectType.botCpEmail,
			CFileObject.EFileObjectType.botCpPhoneNumber,
			CFileObject.EFileObjectType.botCpNote };

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label labelFieldName;
		private DevExpress.XtraEditors.TextEdit textFieldName;
		private System.Windows.Forms.Label labelFieldType;
		private System.Windows.Forms.ComboBox comboFieldType;
		private DevExpress.XtraEditors.SimpleButton buttonOK;
		private DevExpress.XtraEditors.SimpleButton buttonCancel;

		public string SelectedFieldName { get { return textFieldName.Text; } }

		public CFileObject.EFileObjectType SelectedFieldType { get { return FIELD_TYPES[comboFieldType.SelectedIndex]; } }

		public EditCTemplateFieldItem(string FieldName, CFileObject.EFileObjectType FieldType)
		{
			InitializeComponent();

			foreach (CFileObject.EFileObjectType type in FIELD_TYPES)
			{
				comboFieldType.Items.Add(CCardProperty.GetCardPropertyTypeCaption(type));
			}

			textFieldName.Text = FieldName;
			// A type that is not offered falls back to the first one.
			comboFieldType.SelectedIndex = Math.Max(Array.IndexOf(FIELD_TYPES, FieldType), 0);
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
			this.labelFieldName = new System.Windows.Forms.Label();
			this.textFieldName = new DevExpress.XtraEditors.TextEdit();
			this.labelFieldType = new System.Windows.Forms.Label();
			this.comboFieldType = new System.Windows.Forms.ComboBox();
			this.buttonOK = new DevExpress.XtraEditors.SimpleButton();
			this.buttonCancel = new DevExpress.XtraEditors.SimpleButton();
			this.SuspendLayout();
			// 
			// labelFieldName
			// 
			this.labelFieldName.AutoSize = true;
			this.labelFieldName.Location = new System.Drawing.Point(12, 18);
			this.labelFieldName.Name = "labelFieldName";
			this.labelFieldName.TabIndex = 0;
			this.labelFieldName.Text = "Field name:";
			// 
			// textFieldName
			// 
			this.textFieldName.Location = new System.Drawing.Point(96, 15);
			this.textFieldName.Name = "textFieldName";
			this.textFieldName.Size = new System.Drawing.Size(180, 20);
			this.textFieldName.TabIndex = 1;
			// 
			// labelFieldType
			// 
			this.labelFieldType.AutoSize = true;
			this.labelFieldType.Location = new System.Drawing.Point(12, 50);
			this.labelFieldType.Name = "labelFieldType";
			this.labelFieldType.TabIndex = 2;
			this.labelFieldType.Text = "Field type:";
			// 
			// comboFieldType
			// 
			this.comboFieldType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboFieldType.Location = new System.Drawing.Point(96, 47);
			this.comboFieldType.Name = "comboFieldType";
			this.comboFieldType.Size = new System.Drawing.Size(180, 21);
			this.comboFieldType.TabIndex = 3;
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(120, 88);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 4;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(201, 88);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 5;
			this.buttonCancel.Text = "Cancel";
			// 
			// EditCTemplateFieldItem
			// 
			this.AcceptButton = this.buttonOK;
			this.Appearance.Font = new System.Drawing.Font("Verdana", 8.25F);
			this.Appearance.Options.UseFont = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(288, 123);
			this.Controls.Add(this.labelFieldName);
			this.Controls.Add(this.textFieldName);
			this.Controls.Add(this.labelFieldType);
			this.Controls.Add(this.comboFieldType);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.LookAndFeel.SkinName = "Blue";
			this.LookAndFeel.UseDefaultLookAndFeel = false;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EditCTemplateFieldItem";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Field";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
