using System;
using System.Windows.Forms;

namespace SafeWallet
{
	/// <summary>
	/// Edits the program settings: locking on close or minimize, locking after idle time,
	/// password masking, the quick search panel and the lock message and hint window. The
	/// values are written to CSettings.Get on OK; the caller saves them.
	/// </summary>
	public class SettingsForm : DevExpress.XtraEditors.XtraForm
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.GroupBox groupLocking;
		private System.Windows.Forms.CheckBox checkLockWhenClosed;
		private System.Windows.Forms.RadioButton radioLockOnClose;
		private System.Windows.Forms.RadioButton radioLockOnMinimize;
		private System.Windows.Forms.CheckBox checkAutoLock;
		private System.Windows.Forms.NumericUpDown numericAutoLockInterval;
		private System.Windows.Forms.Label labelMinutes;
		private System.Windows.Forms.CheckBox checkDisplayLockMessage;
		private System.Windows.Forms.GroupBox groupDisplay;
		private System.Windows.Forms.CheckBox checkMaskPasswords;
		private System.Windows.Forms.CheckBox checkMaskPasswordsLen;
		private System.Windows.Forms.CheckBox checkUseQuickSearchPanel;
		private System.Windows.Forms.CheckBox checkDisplayHintWindow;
		private DevExpress.XtraEditors.SimpleButton buttonOK;
		private DevExpress.XtraEditors.SimpleButton buttonCancel;

		public SettingsForm()
		{
			InitializeComponent();

			checkLockWhenClosed.Checked = CSettings.Get.LockSWWhenClosed != 0;
			radioLockOnClose.Checked = CSettings.Get.LockWalletAction == 0;
			radioLockOnMinimize.Checked = CSettings.Get.LockWalletAction == 1;
			checkAutoLock.Checked = CSettings.Get.UseAutoClose != 0;
			numericAutoLockInterval.Value = Math.Max(numericAutoLockInterval.Minimum, Math.Min(numericAutoLockInterval.Maximum, CSettings.Get.AutoCloseInterval));
			checkDisplayLockMessage.Checked = CSettings.Get.DisplayLockMessageNotify == 1;
			checkMaskPasswords.Checked = CSettings.Get.MaskPasswords == 1;
			checkMaskPasswordsLen.Checked = CSettings.Get.MaskPasswordsLen == 1;
			checkUseQuickSearchPanel.Checked = CSettings.Get.UseQuickSearchPanel == 1;
			checkDisplayHintWindow.Checked = CSettings.Get.DisplayHintWindow == 1;

			UpdateControlsState(null, null);
		}

		private void UpdateControlsState(object sender, EventArgs e)
		{
			radioLockOnClose.Enabled = radioLockOnMinimize.Enabled = checkLockWhenClosed.Checked;
			numericAutoLockInterval.Enabled = checkAutoLock.Checked;
			checkMaskPasswordsLen.Enabled = checkMaskPasswords.Checked;
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			CSettings.Get.LockSWWhenClosed = checkLockWhenClosed.Checked ? 1 : 0;
			CSettings.Get.LockWalletAction = radioLockOnMinimize.Checked ? 1 : 0;
			CSettings.Get.UseAutoClose = checkAutoLock.Checked ? 1 : 0;
			CSettings.Get.AutoCloseInterval = (int)numericAutoLockInterval.Value;
			CSettings.Get.DisplayLockMessageNotify = checkDisplayLockMessage.Checked ? 1 : 0;
			CSettings.Get.MaskPasswords = checkMaskPasswords.Checked ? 1 : 0;
			CSettings.Get.MaskPasswordsLen = checkMaskPasswordsLen.Checked ? 1 : 0;
			CSettings.Get.UseQuickSearchPanel = checkUseQuickSearchPanel.Checked ? 1 : 0;
			CSettings.Get.DisplayHintWindow = checkDisplayHintWindow.Checked ? 1 : 0;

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
			this.groupLocking = new System.Windows.Forms.GroupBox();
			this.checkLockWhenClosed = new System.Windows.Forms.CheckBox();
			this.radioLockOnClose = new System.Windows.Forms.RadioButton();
			this.radioLockOnMinimize = new System.Windows.Forms.RadioButton();
			this.checkAutoLock = new System.Windows.Forms.CheckBox();
			this.numericAutoLockInterval = new System.Windows.Forms.NumericUpDown();
			this.labelMinutes = new System.Windows.Forms.Label();
			this.checkDisplayLockMessage = new System.Windows.Forms.CheckBox();
			this.groupDisplay = new System.Windows.Forms.GroupBox();
			this.checkMaskPasswords = new System.Windows.Forms.CheckBox();
			this.checkMaskPasswordsLen = new System.Windows.Forms.CheckBox();
			this.checkUseQuickSearchPanel = new System.Windows.Forms.CheckBox();
			this.checkDisplayHintWindow = new System.Windows.Forms.CheckBox();
			this.buttonOK = new DevExpress.XtraEditors.SimpleButton();
			this.buttonCancel = new DevExpress.XtraEditors.SimpleButton();
			this.groupLocking.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericAutoLockInterval)).BeginInit();
			this.groupDisplay.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupLocking
			// 
			this.groupLocking.Controls.Add(this.checkLockWhenClosed);
			this.groupLocking.Controls.Add(this.radioLockOnClose);
			this.groupLocking.Controls.Add(this.radioLockOnMinimize);
			this.groupLocking.Controls.Add(this.checkAutoLock);
			this.groupLocking.Controls.Add(this.numericAutoLockInterval);
			this.groupLocking.Controls.Add(this.labelMinutes);
			this.groupLocking.Controls.Add(this.checkDisplayLockMessage);
			this.groupLocking.Location = new System.Drawing.Point(12, 12);
			this.groupLocking.Name = "groupLocking";
			this.groupLocking.Size = new System.Drawing.Size(380, 168);
			this.groupLocking.TabIndex = 0;
			this.groupLocking.TabStop = false;
			this.groupLocking.Text = "Locking";
			// 
			// checkLockWhenClosed
			// 
			this.checkLockWhenClosed.Location = new System.Drawing.Point(12, 22);
			this.checkLockWhenClosed.Name = "checkLockWhenClosed";
			this.checkLockWhenClosed.Size = new System.Drawing.Size(360, 20);
			this.checkLockWhenClosed.TabIndex = 0;
			this.checkLockWhenClosed.Text = "Lock SafeWallet to the system tray instead of";
			this.checkLockWhenClosed.CheckedChanged += new System.EventHandler(this.UpdateControlsState);
			// 
			// radioLockOnClose
			// 
			this.radioLockOnClose.Location = new System.Drawing.Point(32, 46);
			this.radioLockOnClose.Name = "radioLockOnClose";
			this.radioLockOnClose.Size = new System.Drawing.Size(340, 20);
			this.radioLockOnClose.TabIndex = 1;
			this.radioLockOnClose.Text = "closing the window";
			// 
			// radioLockOnMinimize
			// 
			this.radioLockOnMinimize.Location = new System.Drawing.Point(32, 68);
			this.radioLockOnMinimize.Name = "radioLockOnMinimize";
			this.radioLockOnMinimize.Size = new System.Drawing.Size(340, 20);
			this.radioLockOnMinimize.TabIndex = 2;
			this.radioLockOnMinimize.Text = "minimizing the window";
			// 
			// checkAutoLock
			// 
			this.checkAutoLock.Location = new System.Drawing.Point(12, 100);
			this.checkAutoLock.Name = "checkAutoLock";
			this.checkAutoLock.Size = new System.Drawing.Size(220, 20);
			this.checkAutoLock.TabIndex = 3;
			this.checkAutoLock.Text = "Lock SafeWallet when idle for";
			this.checkAutoLock.CheckedChanged += new System.EventHandler(this.UpdateControlsState);
			// 
			// numericAutoLockInterval
			// 
			this.numericAutoLockInterval.Location = new System.Drawing.Point(236, 100);
			this.numericAutoLockInterval.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
			this.numericAutoLockInterval.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.numericAutoLockInterval.Name = "numericAutoLockInterval";
			this.numericAutoLockInterval.Size = new System.Drawing.Size(56, 20);
			this.numericAutoLockInterval.TabIndex = 4;
			this.numericAutoLockInterval.Value = new decimal(new int[] { 5, 0, 0, 0 });
			// 
			// labelMinutes
			// 
			this.labelMinutes.AutoSize = true;
			this.labelMinutes.Location = new System.Drawing.Point(298, 103);
			this.labelMinutes.Name = "labelMinutes";
			this.labelMinutes.TabIndex = 5;
			this.labelMinutes.Text = "minutes";
			// 
			// checkDisplayLockMessage
			// 
			this.checkDisplayLockMessage.Location = new System.Drawing.Point(12, 134);
			this.checkDisplayLockMessage.Name = "checkDisplayLockMessage";
			this.checkDisplayLockMessage.Size = new System.Drawing.Size(360, 20);
			this.checkDisplayLockMessage.TabIndex = 6;
			this.checkDisplayLockMessage.Text = "Show a message when SafeWallet is locked";
			// 
			// groupDisplay
			// 
			this.groupDisplay.Controls.Add(this.checkMaskPasswords);
			this.groupDisplay.Controls.Add(this.checkMaskPasswordsLen);
			this.groupDisplay.Controls.Add(this.checkUseQuickSearchPanel);
			this.groupDisplay.Controls.Add(this.checkDisplayHintWindow);
			this.groupDisplay.Location = new System.Drawing.Point(12, 190);
			this.groupDisplay.Name = "groupDisplay";
			this.groupDisplay.Size = new System.Drawing.Size(380, 124);
			this.groupDisplay.TabIndex = 1;
			this.groupDisplay.TabStop = false;
			this.groupDisplay.Text = "Display";
			// 
			// checkMaskPasswords
			// 
			this.checkMaskPasswords.Location = new System.Drawing.Point(12, 22);
			this.checkMaskPasswords.Name = "checkMaskPasswords";
			this.checkMaskPasswords.Size = new System.Drawing.Size(360, 20);
			this.checkMaskPasswords.TabIndex = 0;
			this.checkMaskPasswords.Text = "Mask passwords in card view";
			this.checkMaskPasswords.CheckedChanged += new System.EventHandler(this.UpdateControlsState);
			// 
			// checkMaskPasswordsLen
			// 
			this.checkMaskPasswordsLen.Location = new System.Drawing.Point(32, 44);
			this.checkMaskPasswordsLen.Name = "checkMaskPasswordsLen";
			this.checkMaskPasswordsLen.Size = new System.Drawing.Size(340, 20);
			this.checkMaskPasswordsLen.TabIndex = 1;
			this.checkMaskPasswordsLen.Text = "Hide the length of masked passwords";
			// 
			// checkUseQuickSearchPanel
			// 
			this.checkUseQuickSearchPanel.Location = new System.Drawing.Point(12, 70);
			this.checkUseQuickSearchPanel.Name = "checkUseQuickSearchPanel";
			this.checkUseQuickSearchPanel.Size = new System.Drawing.Size(360, 20);
			this.checkUseQuickSearchPanel.TabIndex = 2;
			this.checkUseQuickSearchPanel.Text = "Search with the quick search panel";
			// 
			// checkDisplayHintWindow
			// 
			this.checkDisplayHintWindow.Location = new System.Drawing.Point(12, 94);
			this.checkDisplayHintWindow.Name = "checkDisplayHintWindow";
			this.checkDisplayHintWindow.Size = new System.Drawing.Size(360, 20);
			this.checkDisplayHintWindow.TabIndex = 3;
			this.checkDisplayHintWindow.Text = "Show the hints window at start";
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(236, 326);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 2;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(317, 326);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 3;
			this.buttonCancel.Text = "Cancel";
			// 
			// SettingsForm
			// 
			this.AcceptButton = this.buttonOK;
			this.Appearance.Font = new System.Drawing.Font("Verdana", 8.25F);
			this.Appearance.Options.UseFont = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(404, 361);
			this.Controls.Add(this.groupLocking);
			this.Controls.Add(this.groupDisplay);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.LookAndFeel.SkinName = "Blue";
			this.LookAndFeel.UseDefaultLookAndFeel = false;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SettingsForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Settings";
			this.groupLocking.ResumeLayout(false);
			this.groupLocking.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericAutoLockInterval)).EndInit();
			this.groupDisplay.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
