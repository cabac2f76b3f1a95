using System;
using System.Windows.Forms;
using DorviFen;
using SafeWallet.SyncManager;

namespace ZentaRix
{
	/// <summary>
	/// Asks for the network address and port the phone shows in Sync Mode. The last address used
	/// is offered again next time.
	/// </summary>
	public class SWSyncKeyForm : LORRETRABaseMessageBox
	{
		private System.Windows.Forms.Label labelDlgText;
		private System.Windows.Forms.Label labelIPAddress;
		private System.Windows.Forms.Label labelPort;
		private System.Windows.Forms.TextBox textIPAddress;
		private System.Windows.Forms.TextBox textPort;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;

		public SWSyncKeyForm()
		{
			InitializeComponent();

			// The key is kept as "address:port".
			string[] lastKey = CSCSettings.Get.LastUsedSyncKey.Split(':');
			if (lastKey.Length == 2)
			{
				textIPAddress.Text = lastKey[0];
				textPort.Text = lastKey[1];
			}
		}

		private void InitializeComponent()
		{
			this.labelDlgText = new System.Windows.Forms.Label();
			this.labelIPAddress = new System.Windows.Forms.Label();
			this.labelPort = new System.Windows.Forms.Label();
			this.textIPAddress = new System.Windows.Forms.TextBox();
			this.textPort = new System.Windows.Forms.TextBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelDlgText
			// 
			this.labelDlgText.BackColor = System.Drawing.Color.Transparent;
			this.labelDlgText.Location = new System.Drawing.Point(12, 50);
			this.labelDlgText.Name = "labelDlgText";
			this.labelDlgText.Size = new System.Drawing.Size(440, 40);
			this.labelDlgText.TabIndex = 0;
			this.labelDlgText.Text = "Type the network address and port shown by SafeWallet in Sync Mode on your iPhone/iPod Touch.";
			// 
			// labelIPAddress
			// 
			this.labelIPAddress.AutoSize = true;
			this.labelIPAddress.BackColor = System.Drawing.Color.Transparent;
			this.labelIPAddress.Location = new System.Drawing.Point(12, 100);
			this.labelIPAddress.Name = "labelIPAddress";
			this.labelIPAddress.TabIndex = 1;
			this.labelIPAddress.Text = "Address:";
			// 
			// textIPAddress
			// 
			this.textIPAddress.Location = new System.Drawing.Point(80, 97);
			this.textIPAddress.Name = "textIPAddress";
			this.textIPAddress.Size = new System.Drawing.Size(200, 20);
			this.textIPAddress.TabIndex = 2;
			// 
			// labelPort
			// 
			this.labelPort.AutoSize = true;
			this.labelPort.BackColor = System.Drawing.Color.Transparent;
			this.labelPort.Location = new System.Drawing.Point(300, 100);
			this.labelPort.Name = "labelPort";
			this.labelPort.TabIndex = 3;
			this.labelPort.Text = "Port:";
			// 
			// textPort
			// 
			this.textPort.Location = new System.Drawing.Point(340, 97);
			this.textPort.Name = "textPort";
			this.textPort.Size = new System.Drawing.Size(80, 20);
			this.textPort.TabIndex = 4;
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(350, 150);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(105, 25);
			this.buttonOK.TabIndex = 5;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(239, 150);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(105, 25);
			this.buttonCancel.TabIndex = 6;
			this.buttonCancel.Text = "Cancel";
			// 
			// SWSyncKeyForm
			// 
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.Caption = "Device Address";
			this.ClientSize = new System.Drawing.Size(467, 187);
			this.Controls.Add(this.labelDlgText);
			this.Controls.Add(this.labelIPAddress);
			this.Controls.Add(this.textIPAddress);
			this.Controls.Add(this.labelPort);
			this.Controls.Add(this.textPort);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.Name = "SWSyncKeyForm";
			this.Text = "Sync Key";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		// The dialog closes with OK only once the port is a number.
		private void buttonOK_Click(object sender, EventArgs e)
		{
			int port;
			if (!int.TryParse(textPort.Text.Trim(), out port))
			{
				MessageBox.Show("Please type the port number shown on your device.", "Device Address", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}

			CSCSettings.Get.LastUsedSyncKey = SyncKeyIPAddress + ":" + port.ToString();
			CSCSettings.Save();

			DialogResult = DialogResult.OK;
			Close();
		}

		public string SyncKeyIPAddress { get { return textIPAddress.Text.Trim(); } }

		public int SyncKeyPort { get { return int.Parse(textPort.Text.Trim()); } }
	}
}
