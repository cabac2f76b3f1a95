/*
 * Asks for the password of the database at a given path and accepts it only when loading that
 * file's wallet with it succeeds. The constructor reads the file header for the caption shown to
 * the user and for whether typing alone triggers a check. A successful load closes the dialog with
 * OK, a wrong password keeps it open, and any other load error closes it with Cancel. Callers read
 * the accepted text through GetEnteredPassword.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public sealed class PasswordDialog : BaseForm2
{
	// Class item declarations
	String dbPath;
	String authId;
	private IContainer components;
	private TextBox passwordText;
	private Label passwordLabel;
	private Label authIntroLabel;
	private Label authIdLabel;
	private Button cancelButton;
	private Button loginButton;

	public PasswordDialog(String dbPath)
	{
		this.dbPath = dbPath;
		InitializeComponent();

		DatabaseHeader header = new DatabaseHeader();
		header.Load(dbPath);
		// The caption is kept in authId because the wrong-password message repeats it.
		authId = header.GetCaption();
		authIdLabel.Text = authId;

		Text = StringResources.DecodeString(1878147035) + authId;

		if (header.GetAutoValidatePswd()) {
			// The password is checked each time it changes.
			passwordText.TextChanged += new System.EventHandler(autoLoginIsEnabled);
		}

		// Any nonzero setting masks the input, and zero leaves it visible.
		if (SettingsManager.Current().MaskEnteredPswd != 0) {
			passwordText.PasswordChar = '*';
		}
	}

	private void autoLoginIsEnabled(object source, EventArgs e)
	{
		validatePassword(passwordText.Text, false);
	}

	private ResultCode validatePasswordForAccount(string password)
	{
		SecureContainer wallet;
		// The loaded container is discarded, so only the result code decides whether the password
		// is accepted.
		return CDataManager.GetDataManager().LoadWalletFromFile(dbPath, password, false, false, out wallet, SecureContainer.EWalletType.wtNormal, null);
	}

	private void validatePassword(string password, bool checkRequired)
	{
		// The password value is checked with the database.
		// If there is a match the dialog is closed.
		ResultCode loadResult = validatePasswordForAccount(password);
		switch (loadResult) {
			case ResultCode.aeNoError:
				DialogResult = DialogResult.OK;
				Close();
				break;
			case ResultCode.aeLOAD_WALLET_INVALID_PASSWORD:
				// Only an explicit login passes true, so typing never raises this box. Selecting
				// the text lets the user retype at once.
				if (checkRequired) {
					// Show a MessageBox to indicate the password doesn't match the database.
					MessageBoxHelper.Show(StringResources.DecodeString(1878247610),
						StringResources.DecodeString(1878147022),
						StringResources.DecodeString(1878147052) + authId,
						MessageBoxButtons.OK);
					passwordText.SelectAll();
					passwordText.Focus();
				}
				break;
			default:
				MessageBoxHelper.Show(StringResources.DecodeString(1878147007),
					StringResources.DecodeString(1878146904),
					StringResources.DecodeString(1878146936),
					MessageBoxButtons.OK);
				DialogResult = DialogResult.Cancel;
				Close();
				break;
		}
	}

	private void loginButtonClick(object sender, EventArgs e)
	{
		validatePassword(passwordText.Text, true);
	}

	private void passwordClick(object sender, KeyEventArgs e)
	{
		if (e.KeyCode == Keys.Return) {
			// Return submits just as the login button does. The null event args are never read
			// there.
			loginButtonClick(sender, null);
		}
		else {
			// Every other key goes to the Escape check, which ignores all keys but Escape.
			cancelButtonClick(sender, e);
		}
	}

	private void cancelButtonClick(object sender, KeyEventArgs e)
	{
		if (e.KeyCode == Keys.Escape) {
			DialogResult = DialogResult.Cancel;
			Close();
		}
	}

	private void loginMakesFormActive(object sender, EventArgs e)
	{
		// Force this popup login form to be the active form.
		BringToFront();
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && (components != null)) {
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		ComponentResourceManager resources = new ComponentResourceManager(typeof(PasswordDialog));
		passwordText = new TextBox();
		passwordLabel = new Label();
		authIntroLabel = new Label();
		authIdLabel = new Label();
		cancelButton = new Button();
		loginButton = new Button();
		this.SuspendLayout();
		// 
		// passwordText
		// 
		passwordText.Location = new Point(158, 127);
		passwordText.MaxLength = 0;
		passwordText.Name = StringResources.DecodeString(1878208971);
		passwordText.Size = new Size(342, 21);
		passwordText.TabIndex = 0;
		passwordText.KeyDown += new KeyEventHandler(passwordClick);
		// 
		// passwordLabel
		// 
		passwordLabel.AutoSize = true;
		passwordLabel.Font = new Font(StringResources.DecodeString(1878198237), 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
		passwordLabel.Location = new Point(99, 130);
		passwordLabel.Name = StringResources.DecodeString(1878198191);
		passwordLabel.Size = new Size(53, 13);
		passwordLabel.TabIndex = 2;
		passwordLabel.Text = StringResources.DecodeString(1878199078);
		// 
		// authIntroLabel
		// 
		authIntroLabel.AutoSize = true;
		authIntroLabel.Font = new Font(StringResources.DecodeString(1878198237), 8.25F);
		authIntroLabel.Location = new Point(99, 64);
		authIntroLabel.Name = StringResources.DecodeString(1878200166);
		authIntroLabel.Size = new Size(168, 13);
		authIntroLabel.TabIndex = 7;
		authIntroLabel.Text = StringResources.DecodeString(1878146759);
		// 
		// authIdLabel
		// 
		authIdLabel.AutoEllipsis = true;
		authIdLabel.AutoSize = true;
		authIdLabel.Font = new Font(StringResources.DecodeString(1878198237), 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
		authIdLabel.Location = new Point(99, 90);
		authIdLabel.Name = StringResources.DecodeString(1878241556);
		authIdLabel.Size = new Size(78, 13);
		authIdLabel.TabIndex = 8;
		authIdLabel.Text = StringResources.DecodeString(1878146719);
		// 
		// cancelButton
		// 
		cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		cancelButton.AutoSize = true;
		cancelButton.BackColor = Color.Transparent;
		cancelButton.DialogResult = DialogResult.Cancel;
		cancelButton.Location = new Point(395, 190);
		cancelButton.Name = StringResources.DecodeString(1878198092);
		cancelButton.Size = new Size(105, 27);
		cancelButton.TabIndex = 2;
		cancelButton.Text = StringResources.DecodeString(1878198129);
		cancelButton.UseVisualStyleBackColor = false;
		cancelButton.KeyDown += new KeyEventHandler(cancelButtonClick);
		// 
		// loginButton
		// 
		loginButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		loginButton.AutoSize = true;
		loginButton.BackColor = Color.Transparent;
		loginButton.Location = new Point(279, 190);
		loginButton.Name = StringResources.DecodeString(1878198259);
		loginButton.Size = new Size(105, 27);
		loginButton.TabIndex = 1;
		loginButton.Text = StringResources.DecodeString(1878198240);
		loginButton.UseVisualStyleBackColor = false;
		loginButton.Click += new EventHandler(loginButtonClick);
		loginButton.KeyDown += new KeyEventHandler(cancelButtonClick);
		// 
		// PasswordDialog
		// 
		this.AutoScaleDimensions = new SizeF(96F, 96F);
		this.AutoScaleMode = AutoScaleMode.Dpi;
		this.AutoSize = true;
		this.AutoValidate = AutoValidate.EnablePreventFocusChange;
		this.Caption = StringResources.DecodeString(1878136993);
		this.ClientSize = new Size(512, 226);
		this.Controls.Add(loginButton);
		this.Controls.Add(cancelButton);
		this.Controls.Add(authIdLabel);
		this.Controls.Add(authIntroLabel);
		this.Controls.Add(passwordLabel);
		this.Controls.Add(passwordText);
		this.Location = new Point(0, 0);
		this.MessageImage = (Image)resources.GetObject(StringResources.DecodeString(1878198035));
		this.Name = StringResources.DecodeString(1878146689);
		this.StartPosition = FormStartPosition.CenterParent;
		this.Text = StringResources.DecodeString(1878136993);
		this.Shown += new EventHandler(loginMakesFormActive);
		this.KeyDown += new KeyEventHandler(cancelButtonClick);
		this.ResumeLayout(false);
		this.PerformLayout();
	}

	public string GetEnteredPassword()
	{
		// This is the text that loaded the wallet when the dialog closed with OK.
		return passwordText.Text;
	}
}
