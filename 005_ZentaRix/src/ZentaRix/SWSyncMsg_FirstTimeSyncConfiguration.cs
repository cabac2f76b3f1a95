using System;
using System.Windows.Forms;
using DorviFen;

namespace ZentaRix
{
	/// <summary>
	/// Shown before the first sync with a platform: it offers to choose the wallets to sync (OK)
	/// and links to the tutorial on doing so.
	/// </summary>
	public class SWSyncMsg_FirstTimeSyncConfiguration : LORRETRABaseMessageBox
	{
		private System.Windows.Forms.Label labelDlgText;
		private System.Windows.Forms.LinkLabel linkTutorial;
		private System.Windows.Forms.CheckBox checkDontDisplayMsgAnymore;
		private System.Windows.Forms.Button buttonClose;
		private System.Windows.Forms.Button buttonConfigure;

		private string m_urlTutorial;

		public SWSyncMsg_FirstTimeSyncConfiguration(string urlWalletsForSyncingConfigurationTutorial, string platformName)
		{
			InitializeComponent();

			m_urlTutorial = urlWalletsForSyncingConfigurationTutorial;
			labelDlgText.Text = "Only the wallets in the list of synchronized wallets are synced with your " + platformName +
				" device. Click Configure Wallets to choose the wallets to synchronize now.";
		}

		private void InitializeComponent()
		{
			this.labelDlgText = new System.Windows.Forms.Label();
			this.linkTutorial = new System.Windows.Forms.LinkLabel();
			this.checkDontDisplayMsgAnymore = new System.Windows.Forms.CheckBox();
			this.buttonClose = new System.Windows.Forms.Button();
			this.buttonConfigure = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelDlgText
			// 
			this.labelDlgText.BackColor = System.Drawing.Color.Transparent;
			this.labelDlgText.Location = new System.Drawing.Point(12, 50);
			this.labelDlgText.Name = "labelDlgText";
			this.labelDlgText.Size = new System.Drawing.Size(488, 67);
			this.labelDlgText.TabIndex = 14;
			// 
			// linkTutorial
			// 
			this.linkTutorial.AutoSize = true;
			this.linkTutorial.Location = new System.Drawing.Point(12, 130);
			this.linkTutorial.Name = "linkTutorial";
			this.linkTutorial.TabIndex = 15;
			this.linkTutorial.TabStop = true;
			this.linkTutorial.Text = "Read how to configure wallets for synchronization";
			this.linkTutorial.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkTutorial_LinkClicked);
			// 
			// checkDontDisplayMsgAnymore
			// 
			this.checkDontDisplayMsgAnymore.AutoSize = true;
			this.checkDontDisplayMsgAnymore.BackColor = System.Drawing.Color.Transparent;
			this.checkDontDisplayMsgAnymore.Location = new System.Drawing.Point(12, 196);
			this.checkDontDisplayMsgAnymore.Name = "checkDontDisplayMsgAnymore";
			this.checkDontDisplayMsgAnymore.TabIndex = 10;
			this.checkDontDisplayMsgAnymore.Text = "Do not display this message anymore";
			this.checkDontDisplayMsgAnymore.UseVisualStyleBackColor = false;
			// 
			// buttonClose
			// 
			this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonClose.Location = new System.Drawing.Point(283, 192);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(105, 25);
			this.buttonClose.TabIndex = 12;
			this.buttonClose.Text = "Close";
			// 
			// buttonConfigure
			// 
			this.buttonConfigure.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonConfigure.Location = new System.Drawing.Point(394, 192);
			this.buttonConfigure.Name = "buttonConfigure";
			this.buttonConfigure.Size = new System.Drawing.Size(105, 25);
			this.buttonConfigure.TabIndex = 11;
			this.buttonConfigure.Text = "Configure Wallets";
			// 
			// SWSyncMsg_FirstTimeSyncConfiguration
			// 
			this.CancelButton = this.buttonClose;
			this.Caption = "Configure Wallets for Synchronization";
			this.ClientSize = new System.Drawing.Size(512, 226);
			this.Controls.Add(this.labelDlgText);
			this.Controls.Add(this.linkTutorial);
			this.Controls.Add(this.checkDontDisplayMsgAnymore);
			this.Controls.Add(this.buttonClose);
			this.Controls.Add(this.buttonConfigure);
			this.Name = "SWSyncMsg_FirstTimeSyncConfiguration";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Wallets Synchronization";
			this.TopMost = true;
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private void linkTutorial_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			Help.ShowHelp(this, m_urlTutorial);
		}

		public bool DontDisplayMsgAgain { get { return this.checkDontDisplayMsgAnymore.Checked; } }
	}
}
