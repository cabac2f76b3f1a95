using System;
using System.Windows.Forms;
using DorviFen;

namespace ZentaRix
{
    /// <summary>
    /// Notice shown when Bonjour cannot browse the network for the phone. Continue returns
    /// DialogResult.OK, and the caller then asks for the phone's address; Cancel ends the sync.
    /// </summary>
    public class FormBonjourMissingMessage : LORRETRABaseMessageBox
    {
        private LinkLabel linkBonjourDownload;
        private CheckBox checkDontDisplayMsgAnymore;
        private Button buttonContinueSync;
        private Button buttonCancel;
        private Label labelDlgText;

        public FormBonjourMissingMessage()
        {
            InitializeComponent();
        }
        private void linkBonjourDownload_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Help.ShowHelp(this, "http://support.apple.com/downloads/Bonjour_for_Windows");
        }
        private void buttonContinueSync_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        public bool DontDisplayMsgAgain { get { return this.checkDontDisplayMsgAnymore.Checked; } }

        private void InitializeComponent()
        {
            this.linkBonjourDownload = new System.Windows.Forms.LinkLabel();
            this.checkDontDisplayMsgAnymore = new System.Windows.Forms.CheckBox();
            this.buttonContinueSync = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.labelDlgText = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelDlgText
            // 
            this.labelDlgText.BackColor = System.Drawing.Color.Transparent;
            this.labelDlgText.Location = new System.Drawing.Point(12, 50);
            this.labelDlgText.Name = "labelDlgText";
            this.labelDlgText.Size = new System.Drawing.Size(488, 72);
            this.labelDlgText.TabIndex = 22;
            this.labelDlgText.Text = "Bonjour, which finds your iPhone/iPod Touch in your WiFi network, is not available on this PC. You can install Bonjour and sync again, or continue and type the address and port that SafeWallet shows in Sync Mode on your device.";
            // 
            // linkBonjourDownload
            // 
            this.linkBonjourDownload.AutoSize = true;
            this.linkBonjourDownload.Location = new System.Drawing.Point(12, 130);
            this.linkBonjourDownload.Name = "linkBonjourDownload";
            this.linkBonjourDownload.TabIndex = 26;
            this.linkBonjourDownload.TabStop = true;
            this.linkBonjourDownload.Text = "Click here to download Bonjour";
            this.linkBonjourDownload.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkBonjourDownload_LinkClicked);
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
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(283, 192);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(105, 25);
            this.buttonCancel.TabIndex = 25;
            this.buttonCancel.Text = "Cancel";
            // 
            // buttonContinueSync
            // 
            this.buttonContinueSync.BackColor = System.Drawing.Color.Transparent;
            this.buttonContinueSync.Location = new System.Drawing.Point(394, 192);
            this.buttonContinueSync.Name = "buttonContinueSync";
            this.buttonContinueSync.Size = new System.Drawing.Size(105, 25);
            this.buttonContinueSync.TabIndex = 24;
            this.buttonContinueSync.Text = "Continue";
            this.buttonContinueSync.UseVisualStyleBackColor = false;
            this.buttonContinueSync.Click += new System.EventHandler(this.buttonContinueSync_Click);
            // 
            // FormBonjourMissingMessage
            // 
            this.CancelButton = this.buttonCancel;
            this.Caption = "Bonjour Missing";
            this.ClientSize = new System.Drawing.Size(512, 226);
            this.Controls.Add(this.linkBonjourDownload);
            this.Controls.Add(this.checkDontDisplayMsgAnymore);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonContinueSync);
            this.Controls.Add(this.labelDlgText);
            this.Name = "FormBonjourMissingMessage";
            this.Text = "Missing Component Notice";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
