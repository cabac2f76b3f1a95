/*
 * Dialog that asks whether a wallet found on the mobile device should be synchronized with the PC.
 * The caller passes the wallet name to show, displays the form, and reads Result after it closes.
 * Each of the three buttons stores its choice in m_Result and closes the form.
 */
using System;
using System.Windows.Forms;

namespace SafeWallet.SyncManager
{
	public class SyncNewWalletFoundOnDeviceForm : DorviFen.LORRETRABaseMessageBox
	{
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label labelWalletName;
		private System.Windows.Forms.Button buttonNeverSync;
		private System.Windows.Forms.Button buttonDontSync;
		private System.Windows.Forms.Button buttonSync;
		private System.Windows.Forms.Label label2;

		/// <summary>
		/// Keeps its default value if the form is closed other than through the three buttons.
		/// </summary>
		SyncNewWalletFoundOnDeviceResult m_Result;

		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SyncNewWalletFoundOnDeviceForm));
			this.label1 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.labelWalletName = new System.Windows.Forms.Label();
			this.buttonNeverSync = new System.Windows.Forms.Button();
			this.buttonDontSync = new System.Windows.Forms.Button();
			this.buttonSync = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.label1.Location = new System.Drawing.Point(100, 62);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(353, 50);
			this.label1.TabIndex = 1;
			this.label1.Text = "A new wallet was located on your mobile device which is not synchronized with your PC. Would you like to synchronize this new wallet with your PC?";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label3.Location = new System.Drawing.Point(100, 130);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(81, 13);
			this.label3.TabIndex = 6;
			this.label3.Text = "Wallet Name:";
			// 
			// labelWalletName
			// 
			this.labelWalletName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.labelWalletName.AutoEllipsis = true;
			this.labelWalletName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelWalletName.Location = new System.Drawing.Point(187, 130);
			this.labelWalletName.Name = "labelWalletName";
			this.labelWalletName.Size = new System.Drawing.Size(266, 16);
			this.labelWalletName.TabIndex = 7;
			this.labelWalletName.Text = "New Wallet";
			// 
			// buttonNeverSync
			// 
			this.buttonNeverSync.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonNeverSync.BackColor = System.Drawing.Color.Transparent;
			this.buttonNeverSync.Location = new System.Drawing.Point(106, 269);
			this.buttonNeverSync.Name = "buttonNeverSync";
			this.buttonNeverSync.Size = new System.Drawing.Size(105, 25);
			this.buttonNeverSync.TabIndex = 13;
			this.buttonNeverSync.Text = "Never Sync";
			this.buttonNeverSync.UseVisualStyleBackColor = false;
			this.buttonNeverSync.Click += new System.EventHandler(this.buttonNeverSync_Click);
			// 
			// buttonDontSync
			// 
			this.buttonDontSync.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonDontSync.BackColor = System.Drawing.Color.Transparent;
			this.buttonDontSync.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonDontSync.Location = new System.Drawing.Point(217, 269);
			this.buttonDontSync.Name = "buttonDontSync";
			this.buttonDontSync.Size = new System.Drawing.Size(125, 25);
			this.buttonDontSync.TabIndex = 12;
			this.buttonDontSync.Text = "Don\'t Sync This Time";
			this.buttonDontSync.UseVisualStyleBackColor = false;
			this.buttonDontSync.Click += new System.EventHandler(this.buttonDontSync_Click);
			// 
			// buttonSync
			// 
			this.buttonSync.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonSync.BackColor = System.Drawing.Color.Transparent;
			this.buttonSync.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonSync.Location = new System.Drawing.Point(348, 269);
			this.buttonSync.Name = "buttonSync";
			this.buttonSync.Size = new System.Drawing.Size(105, 25);
			this.buttonSync.TabIndex = 11;
			this.buttonSync.Text = "Synchronize";
			this.buttonSync.UseVisualStyleBackColor = false;
			this.buttonSync.Click += new System.EventHandler(this.buttonSync_Click);
			// 
			// label2
			// 
			this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.label2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
			this.label2.Location = new System.Drawing.Point(100, 180);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(353, 71);
			this.label2.TabIndex = 14;
			this.label2.Text = resources.GetString("label2.Text");
			// 
			// SyncNewWalletFoundOnDeviceForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Caption = "New Wallet Found On Mobile Device";
			this.ClientSize = new System.Drawing.Size(465, 304);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.buttonNeverSync);
			this.Controls.Add(this.buttonDontSync);
			this.Controls.Add(this.buttonSync);
			this.Controls.Add(this.labelWalletName);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label1);
			this.Location = new System.Drawing.Point(0, 0);
			this.MessageImage = ((System.Drawing.Image)(resources.GetObject("$this.MessageImage")));
			this.Name = "SyncNewWalletFoundOnDeviceForm";
			this.Text = "New Mobile Wallet Detected";
			this.TopMost = true;
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		/// <summary>
		/// Callers should read this instead of DialogResult, because the Never Sync button has no
		/// DialogResult of its own.
		/// </summary>
		public SyncNewWalletFoundOnDeviceResult Result
		{
			get { return m_Result; }
		}

		/// <summary>
		/// InitializeComponent must run first so that labelWalletName exists before its text is
		/// set.
		/// </summary>
		public SyncNewWalletFoundOnDeviceForm( string WalletName )
		{
			InitializeComponent();

			labelWalletName.Text = WalletName;
		}

		private void buttonSync_Click(object sender, EventArgs e)
		{
			m_Result = SyncNewWalletFoundOnDeviceResult.snwrSynchronize;
			Close();
		}

		private void buttonDontSync_Click(object sender, EventArgs e)
		{
			m_Result = SyncNewWalletFoundOnDeviceResult.snwrDontSynchronize;
			Close();
		}

		private void buttonNeverSync_Click(object sender, EventArgs e)
		{
			m_Result = SyncNewWalletFoundOnDeviceResult.snwrNeverSynchronize;
			Close();
		}

	}
}
