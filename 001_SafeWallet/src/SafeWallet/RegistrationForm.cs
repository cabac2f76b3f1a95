/*
 * Shows a dialog that either reports how many days of a 12-day trial remain or takes a username
 * and key to register the program. The two pages are panels of the same size placed at the same
 * spot, so the constructor picks the visible one and the trial Register button swaps them. The
 * trial countdown starts from an installation date read from U3Interface; if none is stored,
 * today's date is saved as that date. A key is accepted if it matches any of three keys derived
 * from the username. The caller reads resultTrialExpired and resultVersionRegistered after the
 * dialog closes.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using CompilationInfo;

using DorviFen;

namespace SafeWallet
{
	public class RegistrationForm : LORRETRABaseMessageBox
	{
		/// <summary>
		/// Equals 12 minus the whole days since installation. It can drop below 1, or rise above 12
		/// if the clock moves back, and both cases take the expired branch.
		/// </summary>
		private int cTrialDaysLeft;
		public RegistrationForm(RegistrationFormPages initialPage)
		{
			InitializeComponent();
			panelTrial.Visible = initialPage == RegistrationFormPages.rfpTrial;
			panelRegistration.Visible = initialPage == RegistrationFormPages.rfpRegister;
            // Zero means no date has been stored yet, so the first run records today as epoch time
            // and later runs count from it.
            int InstallationDate = U3Interface.InitialInstallationDate;
            if (InstallationDate == 0)
            {
                U3Interface.InitialInstallationDate = InstallationDate = CAppConvertor.DateTimeToEpochTime(DateTime.Today);
            }
            
            
			// Installed 3 days ago gives 12 - 3 = 9 and the label shows 9 days. After 11 days it
			// gives 1, which shows "tomorrow". After 12 days it gives 0, which counts as expired.
			cTrialDaysLeft = 12 - (DateTime.Today - CAppConvertor.EpochTimeToDateTime(InstallationDate)).Days;
			if (cTrialDaysLeft > 1 && cTrialDaysLeft<= 12)
			{
				labelDaysLeft.Text = "Trial version expire in " + cTrialDaysLeft.ToString() + " days";
			}
			else
				if (cTrialDaysLeft == 1)
				{
                    labelDaysLeft.Text = "Trial version expire tomorrow";
				}
				else
				{
                    labelDaysLeft.Text = "Trial version expired. You will need to register SafeWallet to continue using it.";
                    buttonContinueTrial.Text = "Exit";
					// The Exit button still closes the dialog with DialogResult.OK, so the caller
					// must check this flag rather than the dialog result.
					resultTrialExpired = true;
				}
		}

		public bool resultTrialExpired = false;
		public bool resultVersionRegistered = false;
		private System.Windows.Forms.Panel panelRegistration;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Button buttonBuyLicense;
		private System.Windows.Forms.Button buttonRegister;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox editKey;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox editUsername;
		private System.Windows.Forms.Label labelDaysLeft;
		private System.Windows.Forms.Button buttonBuyLicenseTrial;
		private System.Windows.Forms.Button buttonRegisterTrial;

		/// <summary>
		/// Both Buy License buttons share this handler. Any exception is swallowed, so if opening
		/// the page fails, the dialog simply stays open.
		/// </summary>
		private void buttonBuyLicense_Click(object sender, EventArgs e)
		{
			try
			{
				Help.ShowHelp(this, CompilationInfo.CompilationInfo.REGISTER_URL);
			}
			catch
			{
			}
		}

		private void buttonRegister_Click(object sender, EventArgs e)
		{
			if (IsRegistrationCorrect(editUsername.Text, editKey.Text))
			{
				// The entered text is stored exactly as typed, and the expired flag is cleared so
				// the caller lets the program run.
				CSettings.Get.RegKey = editKey.Text;
				CSettings.Get.RegUsername = editUsername.Text;
				resultTrialExpired = false;
				resultVersionRegistered = true;
                LORRETRAMessageBox.Show("Registered Successfully", "SafeWallet Registered Successfully", "SafeWallet registered successfully. We thank you for your registration and support!");
				Close();
			}
			else
			{
                DorviFen.LORRETRAMessageBox.Show("Registration Incorrect", "SafeWallet Registration Incorrect", "SafeWallet registration incorrect. Please verify your registration details and try again.\n\nIf you are unable to register SafeWallet using the registration details you received please contact our support team through our web-site at: http://www.vendor.example/support");
			}
		}

		/// <summary>
		/// The key must match exactly and is case-sensitive. The username's case does not matter,
		/// because GetKeyForUser lowercases it. A null username throws.
		/// </summary>
		public bool IsRegistrationCorrect(string strUsername, string strKey)
		{
			return
				string.Equals(GetKeyForUserPC(strUsername), strKey)
				|| string.Equals(GetKeyForUserBlackBerry(strUsername), strKey)
				|| string.Equals(GetKeyForUserS60(strUsername), strKey)
			;
		}

		private string GetKeyForUserPC(string strUsername)
		{
			return GetKeyForUser(strUsername, "2GK7XJZXPQF8XJQ4", "hB3IU2NiUpmOXVSm46UzmVMaGwHAQR7K52fPDPOrB1UjERD8LL20RrUDmEjSkl", "900");
		}

		private string GetKeyForUserBlackBerry(string strUsername)
		{
			return GetKeyForUser(strUsername, "E68H6FDGQ9K40L2D", "Tq769107Uy3BG8R0TE4JRC31jR95PekLy5Dwtx7T4XdnlMb2506fmodwZ7Av0e", "337");
		}

		private string GetKeyForUserS60(string strUsername)
		{
			return GetKeyForUser(strUsername, "VKSAL73JD92Y14M5", "a9Azk4dA58aNswqix71seqX43hpzyg5d5wEpv68az0r5op0KUly7sgnuiqj38y", "161");
		}

	    /// <summary>
	    /// Walks the username from its last character to its first. Each character's code mod 62,
	    /// plus a seed character, plus the username length, selects a lookup character. That
	    /// character is written uppercase into one of the first 12 slots, chosen by the next
	    /// character with wraparound. The seed needs at least 12 characters and the lookup exactly
	    /// 62. An empty username leaves the seed unchanged apart from the formatting steps.
	    /// </summary>
	    private string GetKeyForUser(string strUsername, string strSeedKey, string strLookup, string strEndingCode)
		{
			string strKey = strSeedKey;
			char[] charSeedKey = strKey.ToCharArray();
			int lenUserName = strUsername.Length;
			for (int i = lenUserName - 1; i >= 0; i--)
			{
				char chCodeForUserNameChar = strUsername.ToLower()[i];
				int nCodeForUserNameChar = chCodeForUserNameChar % 62;
				nCodeForUserNameChar = nCodeForUserNameChar + charSeedKey[nCodeForUserNameChar % 10];
				char chLookup = strLookup[(nCodeForUserNameChar + lenUserName) % 62];
				int nIndex = (i + 1) % lenUserName;
				int nCurInd = strUsername.ToLower()[nIndex] % 12;
				charSeedKey[nCurInd] = chLookup.ToString().ToUpper()[0];
			}
			// With a 16-character seed and a 3-digit ending, the result has the form
			// DDD-LLLLLLLL-NNN: three digits, eight letters, then the ending.
			charSeedKey[3] = '-';
			for (int i = 0; i < 3; i++)
            { 
				if (Char.IsLetter(charSeedKey[i]))
					charSeedKey[i] = (Char)('0' + charSeedKey[i] % 10);
			}
			for (int i = 4; i < 12; i++)
            { 
				if (char.IsDigit(charSeedKey[i]))
					charSeedKey[i] = (Char)('A' + (charSeedKey[i] - '0'));
			}
			strKey = new string(charSeedKey);
			// Cuts the key to seed length minus the ending length minus 1 (16 - 3 - 1 = 12),
			// making room for the dash and the ending.
			strKey = strKey.Substring(0, strKey.Length - strEndingCode.Length - 1);
			strKey = strKey + '-' + strEndingCode;
			return strKey;
		}

		private void buttonRegisterTrial_Click(object sender, EventArgs e)
		{
			panelRegistration.Visible = true;
			panelTrial.Visible = false;
		}

		public enum RegistrationFormPages {rfpTrial, rfpRegister};
		
		private System.Windows.Forms.Panel panelTrial;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.LinkLabel linkCopyrightURL;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Button buttonContinueTrial;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Besides the form itself, this handler is attached to each button and text box, so Escape
		/// cancels whichever control has focus.
		/// </summary>
		private void RegistrationForm_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
			{
				DialogResult = DialogResult.Cancel;
				Close();
			}
		}

		private void linkCopyrightURL_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			Help.ShowHelp(this, linkCopyrightURL.Text);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources =
				new System.ComponentModel.ComponentResourceManager(typeof(RegistrationForm));
			this.panelRegistration = new System.Windows.Forms.Panel();
			this.label7 = new System.Windows.Forms.Label();
			this.buttonBuyLicense = new System.Windows.Forms.Button();
			this.buttonRegister = new System.Windows.Forms.Button();
			this.label6 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.editKey = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.editUsername = new System.Windows.Forms.TextBox();
			this.panelTrial = new System.Windows.Forms.Panel();
			this.labelDaysLeft = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.buttonBuyLicenseTrial = new System.Windows.Forms.Button();
			this.buttonRegisterTrial = new System.Windows.Forms.Button();
			this.linkCopyrightURL = new System.Windows.Forms.LinkLabel();
			this.label4 = new System.Windows.Forms.Label();
			this.buttonContinueTrial = new System.Windows.Forms.Button();

            this.panelRegistration.SuspendLayout();
			this.panelTrial.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelRegistration
			// 
			this.panelRegistration.Controls.Add(this.label7);
			this.panelRegistration.Controls.Add(this.buttonBuyLicense);
			this.panelRegistration.Controls.Add(this.buttonRegister);
			this.panelRegistration.Controls.Add(this.label6);
			this.panelRegistration.Controls.Add(this.label2);
			this.panelRegistration.Controls.Add(this.editKey);
			this.panelRegistration.Controls.Add(this.label1);
			this.panelRegistration.Controls.Add(this.editUsername);
			this.panelRegistration.Location = new System.Drawing.Point(100, 54);
			this.panelRegistration.Name = "panelRegistration";
			this.panelRegistration.Size = new System.Drawing.Size(400, 200);
			this.panelRegistration.TabIndex = 0;
			// 
			// label7
			// 
			this.label7.ForeColor = System.Drawing.Color.Black;
			this.label7.Location = new System.Drawing.Point(8, 159);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(389, 30);
			this.label7.TabIndex = 45;
			this.label7.Text = "If you do not have a username and key for SafeWallet yet use the Buy License button to obtain your registration details.";
			// 
			// buttonBuyLicense
			// 
			this.buttonBuyLicense.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonBuyLicense.Location = new System.Drawing.Point(192, 121);
			this.buttonBuyLicense.Name = "buttonBuyLicense";
			this.buttonBuyLicense.Size = new System.Drawing.Size(84, 23);
			this.buttonBuyLicense.TabIndex = 3;
			this.buttonBuyLicense.Text = "Buy License";
			this.buttonBuyLicense.Click += new System.EventHandler(this.buttonBuyLicense_Click);
			this.buttonBuyLicense.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RegistrationForm_KeyDown);
			// 
			// buttonRegister
			// 
			this.buttonRegister.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonRegister.Location = new System.Drawing.Point(282, 121);
			this.buttonRegister.Name = "buttonRegister";
			this.buttonRegister.Size = new System.Drawing.Size(85, 23);
			this.buttonRegister.TabIndex = 4;
			this.buttonRegister.Text = "Register";
			this.buttonRegister.Click += new System.EventHandler(this.buttonRegister_Click);
			this.buttonRegister.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RegistrationForm_KeyDown);
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(8, 12);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(389, 45);
			this.label6.TabIndex = 42;
			this.label6.Text = "Please enter the username and key you received at the fields below and click the Register button to complete the registration process.";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(77, 95);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(29, 13);
			this.label2.TabIndex = 41;
			this.label2.Text = "Key:";
			// 
			// editKey
			// 
			this.editKey.Location = new System.Drawing.Point(113, 92);
			this.editKey.Name = "editKey";
			this.editKey.Size = new System.Drawing.Size(254, 21);
			this.editKey.TabIndex = 2;
			this.editKey.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RegistrationForm_KeyDown);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(41, 69);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(59, 13);
			this.label1.TabIndex = 39;
			this.label1.Text = "Username:";
			// 
			// editUsername
			// 
			this.editUsername.Location = new System.Drawing.Point(113, 66);
			this.editUsername.Name = "editUsername";
			this.editUsername.Size = new System.Drawing.Size(254, 21);
			this.editUsername.TabIndex = 1;
			this.editUsername.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RegistrationForm_KeyDown);
			// 
			// panelTrial
			// 
			this.panelTrial.Controls.Add(this.labelDaysLeft);
			this.panelTrial.Controls.Add(this.label9);
			this.panelTrial.Controls.Add(this.label8);
			this.panelTrial.Controls.Add(this.buttonBuyLicenseTrial);
			this.panelTrial.Controls.Add(this.buttonRegisterTrial);
			this.panelTrial.Location = new System.Drawing.Point(100, 54);
			this.panelTrial.Name = "panelTrial";
			this.panelTrial.Size = new System.Drawing.Size(400, 200);
			this.panelTrial.TabIndex = 0;
			// 
			// labelDaysLeft
			// 
            this.labelDaysLeft.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelDaysLeft.ForeColor = System.Drawing.Color.Red;
			this.labelDaysLeft.Location = new System.Drawing.Point(4, 63);
			this.labelDaysLeft.Name = "labelDaysLeft";
			this.labelDaysLeft.Size = new System.Drawing.Size(393, 47);
			this.labelDaysLeft.TabIndex = 47;
            this.labelDaysLeft.Text = "12 days left for trial";
			this.labelDaysLeft.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(8, 116);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(389, 31);
			this.label9.TabIndex = 46;
			this.label9.Text = "Press the Buy License button to receive your username and key for SafeWallet.";
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(8, 12);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(389, 45);
			this.label8.TabIndex = 45;
			this.label8.Text = "You are running a 12 day trial version of SafeWallet. If you already registered SafeWallet press the Register button to complete the registration process.";
			// 
			// buttonBuyLicenseTrial
			// 
			this.buttonBuyLicenseTrial.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonBuyLicenseTrial.Location = new System.Drawing.Point(95, 153);
			this.buttonBuyLicenseTrial.Name = "buttonBuyLicenseTrial";
			this.buttonBuyLicenseTrial.Size = new System.Drawing.Size(105, 25);
			this.buttonBuyLicenseTrial.TabIndex = 1;
			this.buttonBuyLicenseTrial.Text = "Buy License";
			this.buttonBuyLicenseTrial.Click += new System.EventHandler(this.buttonBuyLicense_Click);
			this.buttonBuyLicenseTrial.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RegistrationForm_KeyDown);
			// 
			// buttonRegisterTrial
			// 
			this.buttonRegisterTrial.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonRegisterTrial.Location = new System.Drawing.Point(206, 153);
			this.buttonRegisterTrial.Name = "buttonRegisterTrial";
			this.buttonRegisterTrial.Size = new System.Drawing.Size(105, 25);
			this.buttonRegisterTrial.TabIndex = 2;
			this.buttonRegisterTrial.Text = "Register";
			this.buttonRegisterTrial.Click += new System.EventHandler(this.buttonRegisterTrial_Click);
			this.buttonRegisterTrial.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RegistrationForm_KeyDown);
			// 
			// linkCopyrightURL
			// 
			this.linkCopyrightURL.AutoSize = true;
			this.linkCopyrightURL.BackColor = System.Drawing.Color.Transparent;
			this.linkCopyrightURL.Cursor = System.Windows.Forms.Cursors.Hand;
			this.linkCopyrightURL.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.linkCopyrightURL.LinkColor = System.Drawing.SystemColors.ActiveCaption;
			this.linkCopyrightURL.Location = new System.Drawing.Point(7, 288);
			this.linkCopyrightURL.Name = "linkCopyrightURL";
			this.linkCopyrightURL.Size = new System.Drawing.Size(109, 13);
			this.linkCopyrightURL.TabIndex = 40;
			this.linkCopyrightURL.TabStop = true;
			this.linkCopyrightURL.Text = "http://www.vendor.example";
			// 
			// label4
			// 
			this.label4.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left))));
			this.label4.AutoSize = true;
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label4.ForeColor = System.Drawing.SystemColors.AppWorkspace;
			this.label4.Location = new System.Drawing.Point(7, 269);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(300, 13);
			this.label4.TabIndex = 39;
			this.label4.Text = "Copyright © LORRETRA Mobile Software LTD 2007-2010";
			// 
			// buttonContinueTrial
			// 
			this.buttonContinueTrial.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonContinueTrial.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonContinueTrial.Location = new System.Drawing.Point(389, 273);
			this.buttonContinueTrial.Name = "buttonContinueTrial";
			this.buttonContinueTrial.Size = new System.Drawing.Size(105, 25);
			this.buttonContinueTrial.TabIndex = 41;
			this.buttonContinueTrial.Text = "Continue Trial";
			// 
			// RegistrationForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Caption = "LORRETRA SafeWallet Trial Version";
			this.ClientSize = new System.Drawing.Size(506, 307);
			this.Controls.Add(this.buttonContinueTrial);
			this.Controls.Add(this.linkCopyrightURL);
			this.Controls.Add(this.label4);

			this.Controls.Add(this.panelTrial);
			this.Controls.Add(this.panelRegistration);

			this.MessageImage = ((System.Drawing.Image) (resources.GetObject("$this.MessageImage")));
			this.Name = "RegistrationForm";
			this.Text = "Register SafeWallet";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RegistrationForm_KeyDown);
			this.panelRegistration.ResumeLayout(false);
			this.panelRegistration.PerformLayout();
			this.panelTrial.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
