/*
 * A message box reporting a finished wallet sync, with a Close button and a checkbox whose state a
 * caller can read through DontDisplayMsgAgain.
 */
using System;
using System.Windows.Forms;

using DorviFen;

namespace SafeWallet.SyncManager
{
    public class SWSyncMsg_SuccessfulSync : LORRETRABaseMessageBox
    {
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.CheckBox checkDontDisplayMsgAnymore;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Label labelDlgText;

        protected override void Dispose(bool disposing)
        {
            // Only disposes the designer container on an explicit Dispose, not during
            // finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SWSyncMsg_SuccessfulSync));
            this.checkDontDisplayMsgAnymore = new System.Windows.Forms.CheckBox();
            this.buttonClose = new System.Windows.Forms.Button();
            this.labelDlgText = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // checkDontDisplayMsgAnymore
            // 
            this.checkDontDisplayMsgAnymore.AutoSize = true;
            this.checkDontDisplayMsgAnymore.BackColor = System.Drawing.Color.Transparent;
            this.checkDontDisplayMsgAnymore.Location = new System.Drawing.Point(12, 196);
            this.checkDontDisplayMsgAnymore.Name = "checkDontDisplayMsgAnymore";
            this.checkDontDisplayMsgAnymore.Size = new System.Drawing.Size(204, 17);
            this.checkDontDisplayMsgAnymore.TabIndex = 10;
            this.checkDontDisplayMsgAnymore.Text = "Do not display this message anymore";
            this.checkDontDisplayMsgAnymore.UseVisualStyleBackColor = false;
            // 
            // buttonClose
            // 
            this.buttonClose.BackColor = System.Drawing.Color.Transparent;
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(395, 191);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(105, 25);
            this.buttonClose.TabIndex = 11;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = false;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // labelDlgText
            // 
            this.labelDlgText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelDlgText.Location = new System.Drawing.Point(100, 64);
            this.labelDlgText.Name = "labelDlgText";
            this.labelDlgText.Size = new System.Drawing.Size(400, 67);
            this.labelDlgText.TabIndex = 14;
            this.labelDlgText.Text = "Your wallets synchronization finished successfully. You can now launch SafeWallet" +
                " on your mobile device and access your synchronized wallets.";
            // 
            // SWSyncMsg_SuccessfulSync
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Caption = "Synchronization Finished Successfully";
            this.ClientSize = new System.Drawing.Size(512, 226);
            this.Controls.Add(this.labelDlgText);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.checkDontDisplayMsgAnymore);
            this.Location = new System.Drawing.Point(0, 0);
            this.MessageImage = ((System.Drawing.Image)(resources.GetObject("$this.MessageImage")));
            this.Name = "SWSyncMsg_SuccessfulSync";
            this.Text = "Wallet Synchronized Successfully";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Reads the checkbox directly, so the value is whatever the user has left it at.
        /// </summary>
        public bool DontDisplayMsgAgain
        {
            get
            {
                return this.checkDontDisplayMsgAnymore.Checked;
            }
        }

        public SWSyncMsg_SuccessfulSync()
        {
            this.InitializeComponent();
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            // The button also has DialogResult.Cancel, so a caller using ShowDialog gets Cancel
            // back.
            this.Close();
        }
    }
}
