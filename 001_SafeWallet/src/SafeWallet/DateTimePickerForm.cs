using System;
using System.Windows.Forms;

namespace SafeWallet
{
	/// <summary>
	/// Picks a date, a time or both for a date/time card field. Result holds the picked value in
	/// the text form the card properties store (Convert.ToString of a DateTime). In date mode
	/// it is the date alone, in time mode the time on the old value's date.
	/// </summary>
	public class DateTimePickerForm : DevExpress.XtraEditors.XtraForm
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label labelDate;
		private System.Windows.Forms.DateTimePicker dtpDate;
		private System.Windows.Forms.Label labelTime;
		private System.Windows.Forms.DateTimePicker dtpTime;
		private DevExpress.XtraEditors.SimpleButton buttonOK;
		private DevExpress.XtraEditors.SimpleButton buttonCancel;
		private dtpDialogMode m_DialogMode;

		public string Result
		{
			get
			{
				DateTime value = dtpDate.Value.Date;
				if (m_DialogMode != dtpDialogMode.dtpdmDateSelection)
					value += dtpTime.Value.TimeOfDay;
				return Convert.ToString(value);
			}
		}

		public DateTimePickerForm(string Value, dtpDialogMode DialogMode)
		{
			InitializeComponent();
			m_DialogMode = DialogMode;

			// An empty field starts at the current date and time.
			DateTime initialValue = String.IsNullOrEmpty(Value) ? DateTime.Now : Convert.ToDateTime(Value);
			dtpDate.Value = initialValue;
			dtpTime.Value = initialValue;

			labelDate.Visible = dtpDate.Visible = DialogMode != dtpDialogMode.dtpdmTimeSelection;
			labelTime.Visible = dtpTime.Visible = DialogMode != dtpDialogMode.dtpdmDateSelection;
			switch (DialogMode)
			{
				case dtpDialogMode.dtpdmDateSelection:
					Text = "Select Date";
					break;
				case dtpDialogMode.dtpdmTimeSelection:
					Text = "Select Time";
					break;
				default:
					Text = "Select Date and Time";
					break;
			}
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
			this.labelDate = new System.Windows.Forms.Label();
			this.dtpDate = new System.Windows.Forms.DateTimePicker();
			this.labelTime = new System.Windows.Forms.Label();
			this.dtpTime = new System.Windows.Forms.DateTimePicker();
			this.buttonOK = new DevExpress.XtraEditors.SimpleButton();
			this.buttonCancel = new DevExpress.XtraEditors.SimpleButton();
			this.SuspendLayout();
			// 
			// labelDate
			// 
			this.labelDate.AutoSize = true;
			this.labelDate.Location = new System.Drawing.Point(12, 18);
			this.labelDate.Name = "labelDate";
			this.labelDate.TabIndex = 0;
			this.labelDate.Text = "Date:";
			// 
			// dtpDate
			// 
			this.dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Long;
			this.dtpDate.Location = new System.Drawing.Point(60, 15);
			this.dtpDate.Name = "dtpDate";
			this.dtpDate.Size = new System.Drawing.Size(216, 20);
			this.dtpDate.TabIndex = 1;
			// 
			// labelTime
			// 
			this.labelTime.AutoSize = true;
			this.labelTime.Location = new System.Drawing.Point(12, 50);
			this.labelTime.Name = "labelTime";
			this.labelTime.TabIndex = 2;
			this.labelTime.Text = "Time:";
			// 
			// dtpTime
			// 
			this.dtpTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
			this.dtpTime.Location = new System.Drawing.Point(60, 47);
			this.dtpTime.Name = "dtpTime";
			this.dtpTime.ShowUpDown = true;
			this.dtpTime.Size = new System.Drawing.Size(216, 20);
			this.dtpTime.TabIndex = 3;
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(120, 88);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 4;
			this.buttonOK.Text = "OK";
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
			// DateTimePickerForm
			// 
			this.AcceptButton = this.buttonOK;
			this.Appearance.Font = new System.Drawing.Font("Verdana", 8.25F);
			this.Appearance.Options.UseFont = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(288, 123);
			this.Controls.Add(this.labelDate);
			this.Controls.Add(this.dtpDate);
			this.Controls.Add(this.labelTime);
			this.Controls.Add(this.dtpTime);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.LookAndFeel.SkinName = "Blue";
			this.LookAndFeel.UseDefaultLookAndFeel = false;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DateTimePickerForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
