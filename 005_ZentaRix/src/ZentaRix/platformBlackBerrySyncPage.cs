/*
 * Builds an information-only sync page for the handheld device. It explains that syncing happens
 * automatically through the desktop sync software, links to a help page, and offers Back and
 * Cancel buttons. The buttons hand control back to the base class through DoForceBack and
 * DoForceClose, and painting uses the base class's title and bottom-separator painters.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;

namespace ZentaRix
{
	class platformBlackBerrySyncPage : platformSyncPage
	{
        Button cButtonCancel = null;
        Button cButtonBack = null;
        Label cInstructionsLabel;
        LinkLabel cLinkLabelSyncingTutorial;

		public platformBlackBerrySyncPage(int lWidth, int lHeight)
            : base("Sync your BlackBerry with SafeWallet for PC", "logo_blackberry.png", lWidth, lHeight)
		{
			// Layout is suspended while the controls are added and resumed at the end with false,
			// so no layout pass runs immediately.
			SuspendLayout();

            // Intro text
            cInstructionsLabel = new Label()
            {
                Location = new Point(76, 100),
                Name = "cInstructionsLabel",
                Size = new System.Drawing.Size(Width - 100, 80),
                TabIndex = 4,
                Text = "SafeWallet will automatically sync with your BlackBerry each time you sync your BlackBerry with your PC using BlackBerry Desktop Manager. There is no need to use this Sync Center tool to sync your wallets when using a BlackBerry device.",
                ForeColor = RGB_CONTENT
            };
            Controls.Add(cInstructionsLabel);

            // AutoSize is true, so the label sizes itself to its text and the Size given here is
            // replaced.
            cLinkLabelSyncingTutorial = new LinkLabel
            {
                AutoSize = true,
                Location = new System.Drawing.Point(76, 180),
                Name = "linkLabel1",
                Size = new System.Drawing.Size(Width - 100, 18),
                TabIndex = 5,
                TabStop = true,
                Text = "Read how to setup automatic sync using BlackBerry Desktop Manager"
            };
            cLinkLabelSyncingTutorial.LinkClicked += cLinkLabelSyncingTutorial_LinkClicked;

            Controls.Add(cLinkLabelSyncingTutorial);


			// Back button
			cButtonBack = new System.Windows.Forms.Button();
			// Width and Height come from the base constructor's lWidth and lHeight. At Height -
			// 42, a 25-pixel button ends 17 pixels above the bottom.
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
			// Width - 120 places the 90-pixel button's right edge 30 pixels from the right,
			// matching the Back button's 30-pixel left margin.
			cButtonCancel.Location = new System.Drawing.Point(Width - 120, Height - 42);
			cButtonCancel.Name = "cButtonCancel";
			cButtonCancel.Size = new System.Drawing.Size(90, 25);
			cButtonCancel.TabIndex = 1;
			cButtonCancel.Text = "Cancel Sync";
			cButtonCancel.UseVisualStyleBackColor = true;
			cButtonCancel.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(177)));
			cButtonCancel.Click += new System.EventHandler(this.cButtonCancel_Click);			
			Controls.Add(cButtonCancel);

			// Page-level events
			Paint += new System.Windows.Forms.PaintEventHandler(this.platformBlackBerrySyncPage_Paint);

			ResumeLayout(false);
		}

		public override void Init()
		{
		}

		#region "Form Events"

		private void platformBlackBerrySyncPage_Paint(object sender, PaintEventArgs e)
		{
			platformSyncPage_paintTitle(e);
            platformSyncPage_paintBottomSeparator(e);
 		}

		#endregion

		#region "Control Events"

		private void cButtonCancel_Click(object sender, EventArgs args)
		{
			// Detached before acting, so a second click cannot call DoForceClose again.
			cButtonCancel.Click -= cButtonCancel_Click;
			DoForceClose();
		}

		private void cButtonBack_Click(object sender, EventArgs args)
		{
			// The same guard applies to DoForceBack.
			cButtonBack.Click -= cButtonBack_Click;
			DoForceBack();
		}

        private void cLinkLabelSyncingTutorial_LinkClicked(object sender, LinkLabelLinkClickedEventArgs args)
        {
            // Opens the tutorial through Help.ShowHelp with this page as the parent.
            Help.ShowHelp(this, "http://www.walletvendor.example/products/blackberry/safewallet_pro/configuring_wallets_for_synchronization");
        }


		#endregion
	}
}
