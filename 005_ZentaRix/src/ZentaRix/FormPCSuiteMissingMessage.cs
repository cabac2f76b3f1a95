/*
 * A dialog box that tells the user a desktop sync component is missing. It offers a link that
 * opens a download page and an OK button that closes the dialog with an OK result.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DorviFen;

namespace ZentaRix
{
    public class FormPCSuiteMissingMessage : LORRETRABaseMessageBox
    {
        private System.ComponentModel.IContainer components;

        private LinkLabel linkPCSuiteDownload;
        private Button buttonContinueSync;
        private Label labelDlgText;

        public FormPCSuiteMissingMessage()
        {
            InitializeComponent();
        }
        private void linkPCSuiteDownload_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Help.ShowHelp with a web address opens that address in the system's default handler.
            Help.ShowHelp(this, "http://europe.nokia.com/support/download-software/nokia-pc-suite");
        }
        private void buttonContinueSync_Click(object sender, EventArgs e)
        {
            // Setting DialogResult before Close makes ShowDialog return OK to the code that opened
            // this box.
            DialogResult = DialogResult.OK;
            Close();
        }
        #region Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // disposing is false when called from the finalizer, and then only the base cleanup
            // runs.
            if (disposing)
            {
                // components stays null when the form holds no designer components that need
                // disposal.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPCSuiteMissingMessage));
            this.linkPCSuiteDownload = new System.Windows.Forms.LinkLabel();
            this.buttonContinueSync = new System.Windows.Forms.Button();
            this.labelDlgText = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // linkPCSuiteDownload
            // 
            this.linkPCSuiteDownload.AutoSize = true;
            this.linkPCSuiteDownload.Location = new System.Drawing.Point(100, 148);
            this.linkPCSuiteDownload.Name = "linkPCSuiteDownload";
            this.linkPCSuiteDownload.Size = new System.Drawing.Size(187, 13);
            this.linkPCSuiteDownload.TabIndex = 26;
            this.linkPCSuiteDownload.TabStop = true;
            this.linkPCSuiteDownload.Text = "Click here to download Nokia PC Suite";
            this.linkPCSuiteDownload.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkPCSuiteDownload_LinkClicked);
            // 
            // buttonContinueSync
            // 
            this.buttonContinueSync.BackColor = System.Drawing.Color.Transparent;
            this.buttonContinueSync.Location = new System.Drawing.Point(394, 192);
            this.buttonContinueSync.Name = "buttonContinueSync";
            this.buttonContinueSync.Size = new System.Drawing.Size(105, 25);
            this.buttonContinueSync.TabIndex = 24;
            this.buttonContinueSync.Text = "OK";
            this.buttonContinueSync.UseVisualStyleBackColor = false;
            this.buttonContinueSync.Click += new System.EventHandler(this.buttonContinueSync_Click);
            // 
            // labelDlgText
            // 
            this.labelDlgText.BackColor = System.Drawing.Color.Transparent;
            this.labelDlgText.Location = new System.Drawing.Point(100, 64);
            this.labelDlgText.Name = "labelDlgText";
            this.labelDlgText.Size = new System.Drawing.Size(402, 72);
            this.labelDlgText.TabIndex = 22;
            this.labelDlgText.Text = resources.GetString("labelDlgText.Text");
            // 
            // FormPCSuiteMissingMessage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Caption = "Nokia PC Suite Missing";
            this.ClientSize = new System.Drawing.Size(512, 226);
            this.Controls.Add(this.linkPCSuiteDownload);
            this.Controls.Add(this.buttonContinueSync);
            this.Controls.Add(this.labelDlgText);
            this.MessageImage = ((System.Drawing.Image)(resources.GetObject("$this.MessageImage")));
            this.Name = "FormPCSuiteMissingMessage";
            this.Text = "Missing Component Notice";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
