using System;
using System.Windows.Forms;
using DorviFen;

namespace SafeWallet.SyncManager
{
    /// <summary>
    /// Asked during a sync when a wallet's password was changed both on the PC and on the device:
    /// the synced wallet keeps the password of the version chosen here.
    /// </summary>
    public class PswdModificationSelectionForm : LORRETRABaseMessageBox
    {
        public enum WalletVersion
        {
            wvPC,
            wvMobile
        }

        private System.Windows.Forms.Label labelDlgText;
        private System.Windows.Forms.Button buttonMobile;
        private System.Windows.Forms.Button buttonPC;

        /// <summary>
        /// Closing the message without a choice keeps the PC password.
        /// </summary>
        private WalletVersion m_Result = WalletVersion.wvPC;

        public WalletVersion Result
        {
            get { return m_Result; }
        }

        public PswdModificationSelectionForm(CWallet pcWallet)
        {
            InitializeComponent();

            labelDlgText.Text = "The password of the wallet \"" + pcWallet.Caption + "\" was changed both on your PC and on your mobile device since they were last synchronized. Which password should the synchronized wallet use?";
        }

        private void InitializeComponent()
        {
            this.labelDlgText = new System.Windows.Forms.Label();
            this.buttonMobile = new System.Windows.Forms.Button();
            this.buttonPC = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelDlgText
            // 
            this.labelDlgText.BackColor = System.Drawing.Color.Transparent;
            this.labelDlgText.Location = new System.Drawing.Point(12, 50);
            this.labelDlgText.Name = "labelDlgText";
            this.labelDlgText.Size = new System.Drawing.Size(441, 72);
            this.labelDlgText.TabIndex = 0;
            // 
            // buttonMobile
            // 
            this.buttonMobile.Location = new System.Drawing.Point(188, 140);
            this.buttonMobile.Name = "buttonMobile";
            this.buttonMobile.Size = new System.Drawing.Size(130, 25);
            this.buttonMobile.TabIndex = 2;
            this.buttonMobile.Text = "Use Mobile Password";
            this.buttonMobile.Click += new System.EventHandler(this.buttonMobile_Click);
            // 
            // buttonPC
            // 
            this.buttonPC.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonPC.Location = new System.Drawing.Point(324, 140);
            this.buttonPC.Name = "buttonPC";
            this.buttonPC.Size = new System.Drawing.Size(130, 25);
            this.buttonPC.TabIndex = 1;
            this.buttonPC.Text = "Use PC Password";
            // 
            // PswdModificationSelectionForm
            // 
            this.Caption = "Wallet Password Changed On Both Sides";
            this.ClientSize = new System.Drawing.Size(465, 177);
            this.Controls.Add(this.labelDlgText);
            this.Controls.Add(this.buttonMobile);
            this.Controls.Add(this.buttonPC);
            this.Name = "PswdModificationSelectionForm";
            this.Text = "Wallet Password";
            this.TopMost = true;
            this.ResumeLayout(false);
        }

        private void buttonMobile_Click(object sender, EventArgs e)
        {
            m_Result = WalletVersion.wvMobile;
            DialogResult = DialogResult.OK;
        }
    }
}
