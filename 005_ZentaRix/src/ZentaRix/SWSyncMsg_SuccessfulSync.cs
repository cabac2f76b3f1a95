/*
 * Shows a topmost, screen-centred message box reporting a finished wallet synchronization. Its
 * Close button returns DialogResult.Cancel, and callers read the check box state through
 * DontDisplayMsgAgain once the box has closed.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DorviFen;

namespace ZentaRix
{
	// Successful Sync Message Box
	public class SWSyncMsg_SuccessfulSync : LORRETRABaseMessageBox
	{
		#region constructors/destructors

		public SWSyncMsg_SuccessfulSync()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Frees the designer container only on explicit disposal, not on the finalizer path, and
		/// then lets the base box free its own resources.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose( disposing );
		}

        #endregion // constructors/destructors

        #region Member Fields
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.CheckBox checkDontDisplayMsgAnymore;
		private System.Windows.Forms.Button buttonClose;
		private System.Windows.Forms.Label labelDlgText;
        #endregion

		#region Windows Forms Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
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
			this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonClose.Location = new System.Drawing.Point(395, 191);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(105, 25);
			this.buttonClose.TabIndex = 11;
			this.buttonClose.Text = "Close";
			this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
			// 
			// labelDlgText
			// 
			this.labelDlgText.Location = new System.Drawing.Point(100, 64);
			this.labelDlgText.Name = "labelDlgText";
			this.labelDlgText.Size = new System.Drawing.Size(394, 67);
			this.labelDlgText.TabIndex = 14;
			this.labelDlgText.Text = "Your wallets synchronization finished successfully. You can now launch SafeWallet" +
				" on your mobile device and access your synchronized wallets.";
			// 
			// SWSyncMsg_SuccessfulSync
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Caption = "Synchronization Finished Successfully";
			this.ClientSize = new System.Drawing.Size(512, 226);
			this.Controls.Add(this.labelDlgText);
			this.Controls.Add(this.buttonClose);
			this.Controls.Add(this.checkDontDisplayMsgAnymore);
			this.MessageImage = ((System.Drawing.Image)(resources.GetObject("$this.MessageImage")));
			this.Name = "SWSyncMsg_SuccessfulSync";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Wallet Synchronized Successfully";
			this.TopMost = true;
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		// Close button was clicked
		private void buttonClose_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		// Public - gets "don't show again" box's state
		public bool DontDisplayMsgAgain { get { return this.checkDontDisplayMsgAnymore.Checked; } }
	}
}
