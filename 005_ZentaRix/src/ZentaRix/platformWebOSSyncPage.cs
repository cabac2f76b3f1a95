using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZentaRix
{
	/// <summary>
	/// Wizard page for WebOS users; it tells that this Sync Manager has no WebOS sync and offers
	/// Back and Cancel.
	/// </summary>
	class platformWebOSSyncPage : platformSyncPage
	{
		Button cButtonCancel = null;
		Button cButtonBack = null;
		Label cInstructionsLabel;

		public platformWebOSSyncPage(int lWidth, int lHeight)
			: base("Sync your WebOS phone with SafeWallet for PC", "logo_webos.png", lWidth, lHeight)
		{
			SuspendLayout();

			// Intro text
			cInstructionsLabel = new Label()
			{
				Location = new Point(76, 100),
				Name = "cInstructionsLabel",
				Size = new System.Drawing.Size(Width - 100, 80),
				TabIndex = 4,
				Text = "Syncing wallets with WebOS phones is not available in this version of SafeWallet Sync Manager.",
				ForeColor = RGB_CONTENT
			};
			Controls.Add(cInstructionsLabel);

			// Back button
			cButtonBack = new System.Windows.Forms.Button();
			cButtonBack.Location = new System.Drawing.Point(30, Height - 42);
			cButtonBack.Name = "cButtonBack";
			cButtonBack.Size = new System.Drawing.Size(90, 25);
			cButtonBack.TabIndex = 1;
			cButtonBack.Text = "Back";
			cButtonBack.UseVisualStyleBackColor = true;
			cButtonBack.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(177)));
			cButtonBack.Click += new System.EventHandler(this.cButtonBack_Click);
			Controls.Add(cButtonBack);

			// Cancel button
			cButtonCancel = new System.Windows.Forms.Button();
			cButtonCancel.Location = new System.Drawing.Point(Width - 120, Height - 42);
			cButtonCancel.Name = "cButtonCancel";
			cButtonCancel.Size = new System.Drawing.Size(90, 25);
			cButtonCancel.TabIndex = 1;
			cButtonCancel.Text = "Cancel Sync";
			cButtonCancel.UseVisualStyleBackColor = true;
			cButtonCancel.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(177)));
			cButtonCancel.Click += new System.EventHandler(this.cButtonCancel_Click);
			Controls.Add(cButtonCancel);

			Paint += new System.Windows.Forms.PaintEventHandler(this.platformWebOSSyncPage_Paint);

			ResumeLayout(false);
		}

		public override void Init()
		{
		}

		private void platformWebOSSyncPage_Paint(object sender, PaintEventArgs e)
		{
			platformSyncPage_paintTitle(e);
			platformSyncPage_paintBottomSeparator(e);
		}

		private void cButtonCancel_Click(object sender, EventArgs args)
		{
			cButtonCancel.Click -= cButtonCancel_Click;
			DoForceClose();
		}

		private void cButtonBack_Click(object sender, EventArgs args)
		{
			cButtonBack.Click -= cButtonBack_Click;
			DoForceBack();
		}
	}
}
