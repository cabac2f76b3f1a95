/*
 * Shows either an about/trial panel or a key entry panel, and tracks a 12-day trial. The
 * constructor reads the stored trial start as a Unix time, saving today's date if none is stored,
 * then sets the days-left text and isExpired. On a register click the typed key is compared with
 * the key regenerated from the user name; on a match both are put into the current settings and
 * isRegistered is set.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public sealed partial class RegistrationForm : BaseForm2
{
	/// <summary>
	/// Days left in the trial, set once by the constructor.
	/// </summary>
	int _nDaysLeft = 0;
	public bool isExpired = false;
	public bool isRegistered = false; // if the user got the key during the trial-related code

	private System.ComponentModel.IContainer components;
	private Panel regNowPanel;
	private Label label1;
	private Button buttonRegNow;
	private Button buttonCancel;
	private Label labelInstructions;
	private Label label2;
	private TextBox textBoxRegKey;
	private Label label3;
	private TextBox textBoxUserName;
	private Panel panelAbout;
	private Button buttonContinueTrial;
	private Button buttonEnterKey;
	private Label labelProgName;
	private Label labelShareware;
	private Label labelUnregTrialDaysRemaining;
	private LinkLabel linkLabelLicense;
	private Label label5;
	private Button HelpButton;

	public RegistrationForm(PanelMode useOfForm)
	{
		InitializeComponent();

		// see what has to be displayed
		panelAbout.Visible = useOfForm == PanelMode.eShowAbout;
		regNowPanel.Visible = useOfForm == PanelMode.eShowRegInfoRequirement;

		// Zero means no trial start has been stored yet.
		int nDaysInTrasction = EnvironmentHelper.LoadRegistryValue();
		if (nDaysInTrasction == 0)
		{ 
			// The assignment inside the call both saves today's stamp and uses it below, so a
			// first run gets a full 12 days.
			EnvironmentHelper.SaveRegistryValue(nDaysInTrasction = UnixTime.ToUnixTime(DateTime.Today));
		}
		// Example: started 11 days ago gives 1; 12 days ago gives 0. A start 3 days ahead of today
		// gives 15, which falls to the expired branch.
		_nDaysLeft = 12 - (DateTime.Today - UnixTime.FromUnixTime(nDaysInTrasction)).Days;
		if (_nDaysLeft > 1 && _nDaysLeft <= 12)
		{
			labelUnregTrialDaysRemaining.Text = "* " + _nDaysLeft.ToString() + " days remain in trial version.  Please enter a valid key or buy SafeWallet if you wish to continue using this software after the trial period.";
		}
		else if (_nDaysLeft == 1)
		{
			labelUnregTrialDaysRemaining.Text = "* 1 day remains in trial version.";
		}
		else
		{
			labelUnregTrialDaysRemaining.Text = "* Trial period has expired. Please enter registration key.";
			HelpButton.Text = "Exit";
			isExpired = true;
		}
	}

	private void HelpButton_Click(object sender, EventArgs e)
	{
		// Any exception from showing help is ignored, so the dialog stays open.
		try
		{
			Help.ShowHelp(this, CaptionStrings.FifthLabel);
		}
		catch
		{
		}
	}

	private void buttonRegNow_Click(object sender, EventArgs e)
	{
		// The key must match exactly, case included; the user name is lower-cased during
		// generation, so its case does not matter.
		if (ValidateKey(textBoxUserName.Text, textBoxRegKey.Text))
		{
			SettingsManager.Current().RegKey = textBoxRegKey.Text;
			SettingsManager.Current().RegUsername = textBoxUserName.Text;

			isExpired = false;
			isRegistered = true;
			MessageBoxHelper.Show("Thank you for registering SafeWallet!\n" + 
				"You may use this copy of SafeWallet immediately and\nuntil a new release is made."
				, "Registration Successful", string.Empty, MessageBoxButtons.OK);
			Close();
		}
		else
		{
			MessageBoxHelper.Show("Invalid username/key combination. \nYour registration key must match your username or " +
				"the username \nmust be entered exactly as it was sent \nto you inyour registation confirmation letter."
				, "Invalid Registration", string.Empty, MessageBoxButtons.OK);
		}
	}

	public bool ValidateKey(string UserName, string Key)
	{
		// A null user name throws in GenerateRegKey rather than returning false.
		return string.Equals(GenerateRegKey(UserName), Key);
	}

	/// <summary>
	/// Generate the registration key
	/// </summary>
	/// <param name="username">Username</param>
	private string GenerateRegKey(string username)
	{
		return GenerateRegKey(username,
							"GreE9559WmCDmdZcgbSgdxtX81A4SarwWKGFNvJq6WxaeCg1tEoFGu22JPwkZ9QJgSzE", 
							"xtubJLWlgIZoZ4uTJLFiGWL0bmGm9d9WvsixGLgO7ebbC4jMmvhkFEvxveAvbUdLzrp", 
							"cj4ZaesSaSLsXfJ3r9cAOOU6cRe7oy47qVDgsAtrpADclusgBe80Fa57lYn1AYs0pqk");
	}

	/// <summary>
	/// Generates registration key
	/// </summary>
	private string GenerateRegKey(string username, string String1, string String2, string String3)
	{
		// Fancy way to create a registration key for a particular username.
		string s = String1;
		// The first string is the template; only positions 0 to 11 are overwritten below, so it
		// needs at least 12 characters.
		char[] key = s.ToCharArray();
		int username_length = username.Length;	

		// An empty user name skips the loop, which also keeps the modulo by username_length away
		// from zero.
		for (int i = username_length - 1; i >= 0; --i)
		{
			char cTemp = username.ToLower()[i];
			int as3 = cTemp % 62;	
			// Adds the code of one of the first ten template characters, which earlier passes may
			// already have changed.
			as3 += key[as3 % 10];
			// The index stays in 0 to 61, so the second string needs at least 62 characters.
			char cTemp2 = String2[(as3 + username_length) % 62];
			int nIndex = (i + 1) % username_length;
			// Char code modulo 12 picks which of positions 0 to 11 gets the upper-cased character.
			int nIndex2 = username.ToLower()[nIndex] % 12;
			key[nIndex2] = cTemp2.ToString().ToUpper()[0];
		}

		key[3] = '-';

		for (int i = 0; i < 3; ++i)
		{
			char cTemp = key[i];
			if (char.IsLetter(cTemp))
				cTemp = (char) (48 + cTemp % 10);
			key[i] = cTemp;
		}

		for (int i = 4; i < 12; ++i)
		{
			char cTemp = key[i];
			if (char.IsDigit(cTemp))
				cTemp = (char) (65 + (cTemp - 48));
			key[i] = cTemp;
		}

		s = new string(key);
		// Drops the tail that the dash and third string replace, so the result keeps the
		// template's length.
		s = s.Substring(0, s.Length - String3.Length - 1);
		s = s + '-' + String3;

		return s;
	}

	private void buttonEnterKey_Click(object sender, EventArgs e)
	{
		regNowPanel.Visible = true;
		panelAbout.Visible = false;
	}

	/// <summary>
	/// Escape cancels and closes; the designer attaches this to the form and to each input so it
	/// fires whichever has focus.
	/// </summary>
	private void AboutDlg_KeyDown(object sender, KeyEventArgs e)
	{
		if (e.KeyCode == Keys.Escape)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}
	}

	private void linkLabelLicense_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
	{
		Help.ShowHelp(this, linkLabelLicense.Text);
	}
   
	protected override void Dispose(bool disposing)
	{
		// Disposes the designer's component container along with the form.
		if (disposing && (components != null))
			components.Dispose();

		base.Dispose(disposing);
	}

	#region Windows Form Designer generated code

	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
		this.regNowPanel = new System.Windows.Forms.Panel();
		this.labelInstructions = new System.Windows.Forms.Label();
		this.buttonRegNow = new System.Windows.Forms.Button();
		this.buttonCancel = new System.Windows.Forms.Button();
		this.label2 = new System.Windows.Forms.Label();
		this.label3 = new System.Windows.Forms.Label();
		this.textBoxRegKey = new System.Windows.Forms.TextBox();
		this.label1 = new System.Windows.Forms.Label();
		this.textBoxUserName = new System.Windows.Forms.TextBox();
		this.panelAbout = new System.Windows.Forms.Panel();
		this.labelUnregTrialDaysRemaining = new System.Windows.Forms.Label();
		this.labelProgName = new System.Windows.Forms.Label();
		this.labelShareware = new System.Windows.Forms.Label();
		this.buttonContinueTrial = new System.Windows.Forms.Button();
		this.buttonEnterKey = new System.Windows.Forms.Button();
		this.linkLabelLicense = new System.Windows.Forms.LinkLabel();
		this.label5 = new System.Windows.Forms.Label();
		this.HelpButton = new System.Windows.Forms.Button();
		this.regNowPanel.SuspendLayout();
		this.panelAbout.SuspendLayout();
		this.SuspendLayout();
		// 
		// regNowPanel
		// 
		this.regNowPanel.Controls.Add(this.labelInstructions);
		this.regNowPanel.Controls.Add(this.buttonRegNow);
		this.regNowPanel.Controls.Add(this.buttonCancel);
		this.regNowPanel.Controls.Add(this.label2);
		this.regNowPanel.Controls.Add(this.label3);
		this.regNowPanel.Controls.Add(this.textBoxRegKey);
		this.regNowPanel.Controls.Add(this.label1);
		this.regNowPanel.Controls.Add(this.textBoxUserName);
		this.regNowPanel.Location = new System.Drawing.Point(100, 54);
		this.regNowPanel.Name = "regNowPanel";
		this.regNowPanel.Size = new System.Drawing.Size(400, 200);
		this.regNowPanel.TabIndex = 0;
		// 
		// labelInstructions
		// 
		this.labelInstructions.ForeColor = System.Drawing.Color.Black;
		this.labelInstructions.Location = new System.Drawing.Point(8, 159);
		this.labelInstructions.Name = "labelInstructions";
		this.labelInstructions.Size = new System.Drawing.Size(389, 30);
		this.labelInstructions.TabIndex = 45;
		this.labelInstructions.Text = "To purchase SafeWallet, please go to http://www.privitec.com/Products/SafeWallet" +
			"/Ordering/Ordering.htm.";
		// 
		// buttonRegNow
		// 
		this.buttonRegNow.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
		this.buttonRegNow.BackColor = System.Drawing.Color.Transparent;
		this.buttonRegNow.Location = new System.Drawing.Point(171, 121);
		this.buttonRegNow.Name = "buttonRegNow";
		this.buttonRegNow.Size = new System.Drawing.Size(95, 23);
		this.buttonRegNow.TabIndex = 3;
		this.buttonRegNow.Text = "Register";
		this.buttonRegNow.UseVisualStyleBackColor = false;
		this.buttonRegNow.Click += new System.EventHandler(this.HelpButton_Click);
		this.buttonRegNow.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AboutDlg_KeyDown);
		// 
		// buttonCancel
		// 
		this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
		this.buttonCancel.BackColor = System.Drawing.Color.Transparent;
		this.buttonCancel.Location = new System.Drawing.Point(272, 121);
		this.buttonCancel.Name = "buttonCancel";
		this.buttonCancel.Size = new System.Drawing.Size(95, 23);
		this.buttonCancel.TabIndex = 4;
		this.buttonCancel.Text = "Cancel";
		this.buttonCancel.UseVisualStyleBackColor = false;
		this.buttonCancel.Click += new System.EventHandler(this.buttonRegNow_Click);
		this.buttonCancel.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AboutDlg_KeyDown);
		// 
		// label2
		// 
		this.label2.Location = new System.Drawing.Point(8, 12);
		this.label2.Name = "label2";
		this.label2.Size = new System.Drawing.Size(389, 45);
		this.label2.TabIndex = 42;
		this.label2.Text = "To Register SafeWallet:\nEnter your Registration Key Code and User Name exactly a" +
			"s they were \nsent in your registration confirmation letter.";
		// 
		// label3
		// 
		this.label3.AutoSize = true;
		this.label3.Location = new System.Drawing.Point(77, 95);
		this.label3.Name = "label3";
		this.label3.Size = new System.Drawing.Size(29, 13);
		this.label3.TabIndex = 41;
		this.label3.Text = "Key:";
		// 
		// textBoxRegKey
		// 
		this.textBoxRegKey.Location = new System.Drawing.Point(113, 92);
		this.textBoxRegKey.Name = "textBoxRegKey";
		this.textBoxRegKey.Size = new System.Drawing.Size(254, 21);
		this.textBoxRegKey.TabIndex = 2;
		this.textBoxRegKey.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AboutDlg_KeyDown);
		// 
		// label1
		// 
		this.label1.AutoSize = true;
		this.label1.Location = new System.Drawing.Point(47, 69);
		this.label1.Name = "label1";
		this.label1.Size = new System.Drawing.Size(59, 13);
		this.label1.TabIndex = 39;
		this.label1.Text = "User Name:";
		// 
		// textBoxUserName
		// 
		this.textBoxUserName.Location = new System.Drawing.Point(113, 66);
		this.textBoxUserName.Name = "textBoxUserName";
		this.textBoxUserName.Size = new System.Drawing.Size(254, 21);
		this.textBoxUserName.TabIndex = 1;
		this.textBoxUserName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AboutDlg_KeyDown);
		// 
		// panelAbout
		// 
		this.panelAbout.Controls.Add(this.labelUnregTrialDaysRemaining);
		this.panelAbout.Controls.Add(this.labelProgName);
		this.panelAbout.Controls.Add(this.labelShareware);
		this.panelAbout.Controls.Add(this.buttonContinueTrial);
		this.panelAbout.Controls.Add(this.buttonEnterKey);
		this.panelAbout.Location = new System.Drawing.Point(100, 54);
		this.panelAbout.Name = "panelAbout";
		this.panelAbout.Size = new System.Drawing.Size(400, 200);
		this.panelAbout.TabIndex = 0;
		// 
		// labelUnregTrialDaysRemaining
		// 
		this.labelUnregTrialDaysRemaining.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.labelUnregTrialDaysRemaining.ForeColor = System.Drawing.Color.Red;
		this.labelUnregTrialDaysRemaining.Location = new System.Drawing.Point(4, 63);
		this.labelUnregTrialDaysRemaining.Name = "labelUnregTrialDaysRemaining";
		this.labelUnregTrialDaysRemaining.Size = new System.Drawing.Size(393, 47);
		this.labelUnregTrialDaysRemaining.TabIndex = 47;
		this.labelUnregTrialDaysRemaining.Text = "(* 10 days remain in trial version. To purchase, please go to www.privitec.com)";
		this.labelUnregTrialDaysRemaining.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		// 
		// labelProgName
		// 
		this.labelProgName.Location = new System.Drawing.Point(8, 116);
		this.labelProgName.Name = "labelProgName";
		this.labelProgName.Size = new System.Drawing.Size(389, 31);
		this.labelProgName.TabIndex = 46;
		this.labelProgName.Text = "SafeWallet for Linux 0.9.0 - July 2009\r\n";
		// 
		// labelShareware
		// 
		this.labelShareware.Location = new System.Drawing.Point(8, 12);
		this.labelShareware.Name = "labelShareware";
		this.labelShareware.Size = new System.Drawing.Size(389, 45);
		this.labelShareware.TabIndex = 45;
		this.labelShareware.Text = "This is a shareware program. In order to continue using this software after the 1" +
			"2 day trial period, you must register and purchase this software from http://www" +
			".privitec.com";
		// 
		// buttonContinueTrial
		// 
		this.buttonContinueTrial.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
		this.buttonContinueTrial.BackColor = System.Drawing.Color.Transparent;
		this.buttonContinueTrial.Location = new System.Drawing.Point(95, 153);
		this.buttonContinueTrial.Name = "buttonContinueTrial";
		this.buttonContinueTrial.Size = new System.Drawing.Size(105, 25);
		this.buttonContinueTrial.TabIndex = 1;
		this.buttonContinueTrial.Text = "Register";
		this.buttonContinueTrial.UseVisualStyleBackColor = false;
		this.buttonContinueTrial.Click += new System.EventHandler(this.HelpButton_Click);
		this.buttonContinueTrial.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AboutDlg_KeyDown);
		// 
		// buttonEnterKey
		// 
		this.buttonEnterKey.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
		this.buttonEnterKey.BackColor = System.Drawing.Color.Transparent;
		this.buttonEnterKey.Location = new System.Drawing.Point(206, 153);
		this.buttonEnterKey.Name = "buttonEnterKey";
		this.buttonEnterKey.Size = new System.Drawing.Size(105, 25);
		this.buttonEnterKey.TabIndex = 2;
		this.buttonEnterKey.Text = "Cancel";
		this.buttonEnterKey.UseVisualStyleBackColor = false;
		this.buttonEnterKey.Click += new System.EventHandler(this.buttonEnterKey_Click);
		this.buttonEnterKey.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AboutDlg_KeyDown);
		// 
		// linkLabelLicense
		// 
		this.linkLabelLicense.AutoSize = true;
		this.linkLabelLicense.BackColor = System.Drawing.Color.Transparent;
		this.linkLabelLicense.Cursor = System.Windows.Forms.Cursors.Hand;
		this.linkLabelLicense.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
		this.linkLabelLicense.LinkColor = System.Drawing.SystemColors.ActiveCaption;
		this.linkLabelLicense.Location = new System.Drawing.Point(7, 288);
		this.linkLabelLicense.Name = "linkLabelLicense";
		this.linkLabelLicense.Size = new System.Drawing.Size(109, 13);
		this.linkLabelLicense.TabIndex = 40;
		this.linkLabelLicense.TabStop = true;
		this.linkLabelLicense.Text = "License Agreement";
		// 
		// label5
		// 
		this.label5.Anchor = (((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
		this.label5.AutoSize = true;
		this.label5.BackColor = System.Drawing.Color.Transparent;
		this.label5.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.label5.ForeColor = System.Drawing.SystemColors.AppWorkspace;
		this.label5.Location = new System.Drawing.Point(7, 269);
		this.label5.Name = "label5";
		this.label5.Size = new System.Drawing.Size(197, 13);
		this.label5.TabIndex = 39;
		this.label5.Text = "Copyright (c) 2003-2005 DorlaRia, Inc.";
		// 
		// HelpButton
		// 
		this.HelpButton.Anchor = (((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		this.HelpButton.BackColor = System.Drawing.Color.Transparent;
		this.HelpButton.DialogResult = System.Windows.Forms.DialogResult.OK;
		this.HelpButton.Location = new System.Drawing.Point(389, 273);
		this.HelpButton.Name = "HelpButton";
		this.HelpButton.Size = new System.Drawing.Size(105, 25);
		this.HelpButton.TabIndex = 41;
		this.HelpButton.Text = "OK";
		this.HelpButton.UseVisualStyleBackColor = false;
		// 
		// RegistrationForm
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.Caption = "About SafeWallet";
		this.ClientSize = new System.Drawing.Size(506, 307);
		this.Controls.Add(this.HelpButton);
		this.Controls.Add(this.linkLabelLicense);
		this.Controls.Add(this.label5);
		this.Controls.Add(this.regNowPanel);
		this.Controls.Add(this.panelAbout);
		this.Location = new System.Drawing.Point(0, 0);
		this.MessageImage = ImageResources2.Image050();
		this.Name = "AboutDlg";
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		this.Text = "About SafeWallet";
		this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AboutDlg_KeyDown);
		this.regNowPanel.ResumeLayout(false);
		this.regNowPanel.PerformLayout();
		this.panelAbout.ResumeLayout(false);
		this.ResumeLayout(false);
		this.PerformLayout();
	}
	#endregion
}
