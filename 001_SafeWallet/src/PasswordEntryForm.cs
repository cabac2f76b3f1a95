/*
 * Shows a modal dialog that collects a user name, a password with its confirmation, and three
 * options. The caller reads the results through the getters after ShowDialog returns OK. The OK
 * button validates the user name first, then the password and confirmation pair with the meter's
 * strength, and skips the password check when the no-password option is checked. Escape on most
 * controls cancels the dialog. MessageBoxHelper asks the user to confirm the no-password choice,
 * beeping before its modal dialog opens.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

public sealed class PasswordEntryForm : BaseForm2 {
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Button okButton;
    private System.Windows.Forms.TextBox userNameTextBox;
    private System.Windows.Forms.Label userNameLabel;
    private System.Windows.Forms.CheckBox rememberCheckBox;
    private System.Windows.Forms.TextBox passwordTextBox;
    private System.Windows.Forms.Label passwordLabel;
    private System.Windows.Forms.TextBox confirmTextBox;
    private System.Windows.Forms.Label confirmLabel;
    private System.Windows.Forms.Button showPasswordButton;
    private System.Windows.Forms.Label strengthLabel;
    private System.Windows.Forms.CheckBox encryptCheckBox;
    private System.Windows.Forms.Label accountHeaderLabel;
    /// <summary>
    /// Receives every edit of the password box, and its GetStrength result is passed to the
    /// confirmation check on OK.
    /// </summary>
    private PasswordStrengthMeter strengthMeter;
    private System.Windows.Forms.Button cancelButton;
    private System.Windows.Forms.Label optionsHeaderLabel;
    /// <summary>
    /// When checked, OK skips password validation and the password-related controls are disabled.
    /// </summary>
    private System.Windows.Forms.CheckBox noPasswordCheckBox;

    public PasswordEntryForm() {
        this.InitializeComponent();
    }

    protected override void Dispose(bool disposing) {
        if (disposing && this.components != null) {
            this.components.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// Creates and places every control with layout suspended until all are added. All focusable
    /// controls except the no-password checkbox, plus the form itself, route KeyDown to
    /// OnControlKeyDown.
    /// </summary>
    private void InitializeComponent() {
        this.okButton = new System.Windows.Forms.Button();
        this.userNameTextBox = new System.Windows.Forms.TextBox();
        this.userNameLabel = new System.Windows.Forms.Label();
        this.rememberCheckBox = new System.Windows.Forms.CheckBox();
        this.passwordTextBox = new System.Windows.Forms.TextBox();
        this.passwordLabel = new System.Windows.Forms.Label();
        this.confirmTextBox = new System.Windows.Forms.TextBox();
        this.confirmLabel = new System.Windows.Forms.Label();
        this.showPasswordButton = new System.Windows.Forms.Button();
        this.strengthLabel = new System.Windows.Forms.Label();
        this.encryptCheckBox = new System.Windows.Forms.CheckBox();
        this.accountHeaderLabel = new System.Windows.Forms.Label();
        this.cancelButton = new System.Windows.Forms.Button();
        this.optionsHeaderLabel = new System.Windows.Forms.Label();
        this.strengthMeter = new PasswordStrengthMeter();
        this.noPasswordCheckBox = new System.Windows.Forms.CheckBox();
        this.SuspendLayout();

        this.okButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
        this.okButton.BackColor = System.Drawing.Color.Transparent;
        this.okButton.Location = new System.Drawing.Point(288, 386);
        this.okButton.Name = StringResources.DecodeString(1878144951);
        this.okButton.Size = new System.Drawing.Size(105, 27);
        this.okButton.TabIndex = 7;
        this.okButton.Text = StringResources.DecodeString(1878200497);
        this.okButton.UseVisualStyleBackColor = false;
        this.okButton.Click += new System.EventHandler(this.OnOkClick);
        this.okButton.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyDown);

        this.userNameTextBox.Font = new System.Drawing.Font(StringResources.DecodeString(1878198237), 8.25F, ((FontStyle)((FontStyle.Regular))), ((GraphicsUnit)((GraphicsUnit.Point))), ((byte)(0xB1)));
        this.userNameTextBox.Location = new System.Drawing.Point(210, 61);
        this.userNameTextBox.Name = StringResources.DecodeString(1878235562);
        this.userNameTextBox.Size = new System.Drawing.Size(288, 21);
        this.userNameTextBox.TabIndex = 1;
        this.userNameTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyDown);

        this.userNameLabel.AutoSize = true;
        this.userNameLabel.Font = new System.Drawing.Font(StringResources.DecodeString(1878198237), 8.25F, ((FontStyle)((FontStyle.Regular))), ((GraphicsUnit)((GraphicsUnit.Point))), ((byte)(0)));
        this.userNameLabel.ForeColor = System.Drawing.SystemColors.ControlText;
        this.userNameLabel.Location = new System.Drawing.Point(100, 63);
        this.userNameLabel.Name = StringResources.DecodeString(1878241556);
        this.userNameLabel.Size = new System.Drawing.Size(70, 13);
        this.userNameLabel.TabIndex = 12;
        this.userNameLabel.Text = StringResources.DecodeString(1878144933);

        this.rememberCheckBox.AutoSize = true;
        this.rememberCheckBox.Checked = true;
        this.rememberCheckBox.CheckState = ((CheckState)((CheckState.Checked)));
        this.rememberCheckBox.Font = new System.Drawing.Font(StringResources.DecodeString(1878198237), 8.25F, ((FontStyle)((FontStyle.Regular))), ((GraphicsUnit)((GraphicsUnit.Point))), ((byte)(0xB1)));
        this.rememberCheckBox.ForeColor = System.Drawing.SystemColors.ControlText;
        this.rememberCheckBox.Location = new System.Drawing.Point(103, 346);
        this.rememberCheckBox.Name = StringResources.DecodeString(1878144854);
        this.rememberCheckBox.Size = new System.Drawing.Size(221, 17);
        this.rememberCheckBox.TabIndex = 6;
        this.rememberCheckBox.Text = StringResources.DecodeString(1878144877);
        this.rememberCheckBox.UseVisualStyleBackColor = true;
        this.rememberCheckBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyDown);

        this.passwordTextBox.Font = new System.Drawing.Font(StringResources.DecodeString(1878198237), 8.25F, ((FontStyle)((FontStyle.Regular))), ((GraphicsUnit)((GraphicsUnit.Point))), ((byte)(0xB1)));
        this.passwordTextBox.Location = new System.Drawing.Point(210, 132);
        this.passwordTextBox.Name = StringResources.DecodeString(1878212372);
        this.passwordTextBox.PasswordChar = '*';
        this.passwordTextBox.Size = new System.Drawing.Size(288, 21);
        this.passwordTextBox.TabIndex = 2;
        this.passwordTextBox.TextChanged += new System.EventHandler(this.OnPasswordTextChanged);
        this.passwordTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyDown);

        this.passwordLabel.AutoSize = true;
        this.passwordLabel.Font = new System.Drawing.Font(StringResources.DecodeString(1878198237), 8.25F, ((FontStyle)((FontStyle.Regular))), ((GraphicsUnit)((GraphicsUnit.Point))), ((byte)(0)));
        this.passwordLabel.ForeColor = System.Drawing.SystemColors.ControlText;
        this.passwordLabel.Location = new System.Drawing.Point(100, 135);
        this.passwordLabel.Name = StringResources.DecodeString(1878212315);
        this.passwordLabel.Size = new System.Drawing.Size(57, 13);
        this.passwordLabel.TabIndex = 16;
        this.passwordLabel.Text = StringResources.DecodeString(1878209021);

        this.confirmTextBox.Font = new System.Drawing.Font(StringResources.DecodeString(1878198237), 8.25F, ((FontStyle)((FontStyle.Regular))), ((GraphicsUnit)((GraphicsUnit.Point))), ((byte)(0xB1)));
        this.confirmTextBox.Location = new System.Drawing.Point(210, 158);
        this.confirmTextBox.Name = StringResources.DecodeString(1878212413);
        this.confirmTextBox.PasswordChar = '*';
        this.confirmTextBox.Size = new System.Drawing.Size(288, 21);
        this.confirmTextBox.TabIndex = 3;
        this.confirmTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyDown);

        this.confirmLabel.AutoSize = true;
        this.confirmLabel.Font = new System.Drawing.Font(StringResources.DecodeString(1878198237), 8.25F, ((FontStyle)((FontStyle.Regular))), ((GraphicsUnit)((GraphicsUnit.Point))), ((byte)(0)));
        this.confirmLabel.ForeColor = System.Drawing.SystemColors.ControlText;
        this.confirmLabel.Location = new System.Drawing.Point(100, 161);
        this.confirmLabel.Name = StringResources.DecodeString(1878212303);
        this.confirmLabel.Size = new System.Drawing.Size(97, 13);
        this.confirmLabel.TabIndex = 18;
        this.confirmLabel.Text = StringResources.DecodeString(1878212328);

        this.showPasswordButton.BackColor = System.Drawing.Color.Transparent;
        this.showPasswordButton.Location = new System.Drawing.Point(394, 186);
        this.showPasswordButton.Name = StringResources.DecodeString(1878212240);
        this.showPasswordButton.Size = new System.Drawing.Size(105, 25);
        this.showPasswordButton.TabIndex = 4;
        this.showPasswordButton.Text = StringResources.DecodeString(1878212281);
        this.showPasswordButton.UseVisualStyleBackColor = false;
        this.showPasswordButton.Click += new System.EventHandler(this.OnShowPasswordClick);
        this.showPasswordButton.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyDown);

        this.strengthLabel.AutoSize = true;
        this.strengthLabel.Font = new System.Drawing.Font(StringResources.DecodeString(1878198237), 8.25F, ((FontStyle)((FontStyle.Regular))), ((GraphicsUnit)((GraphicsUnit.Point))), ((byte)(0)));
        this.strengthLabel.ForeColor = System.Drawing.SystemColors.ControlText;
        this.strengthLabel.Location = new System.Drawing.Point(100, 222);
        this.strengthLabel.Name = StringResources.DecodeString(1878212267);
        this.strengthLabel.Size = new System.Drawing.Size(101, 13);
        this.strengthLabel.TabIndex = 20;
        this.strengthLabel.Text = StringResources.DecodeString(1878212183);

        this.encryptCheckBox.AutoSize = true;
        this.encryptCheckBox.Checked = true;
        this.encryptCheckBox.CheckState = ((CheckState)((CheckState.Checked)));
        this.encryptCheckBox.Font = new System.Drawing.Font(StringResources.DecodeString(1878198237), 8.25F, ((FontStyle)((FontStyle.Regular))), ((GraphicsUnit)((GraphicsUnit.Point))), ((byte)(0xB1)));
        this.encryptCheckBox.ForeColor = System.Drawing.SystemColors.ControlText;
        this.encryptCheckBox.Location = new System.Drawing.Point(103, 320);
        this.encryptCheckBox.Name = StringResources.DecodeString(1878144831);
        this.encryptCheckBox.Size = new System.Drawing.Size(231, 17);
        this.encryptCheckBox.TabIndex = 5;
        this.encryptCheckBox.Text = StringResources.DecodeString(1878144728);
        this.encryptCheckBox.UseVisualStyleBackColor = true;
        this.encryptCheckBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyDown);

        this.accountHeaderLabel.AutoSize = true;
        this.accountHeaderLabel.Font = new System.Drawing.Font(StringResources.DecodeString(1878198237), 8.25F, ((FontStyle)((FontStyle.Bold))), ((GraphicsUnit)((GraphicsUnit.Point))), ((byte)(0xB1)));
        this.accountHeaderLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(106)))), ((int)(((byte)(155)))));
        this.accountHeaderLabel.Location = new System.Drawing.Point(100, 102);
        this.accountHeaderLabel.Name = StringResources.DecodeString(1878144747);
        this.accountHeaderLabel.Size = new System.Drawing.Size(54, 13);
        this.accountHeaderLabel.TabIndex = 49;
        this.accountHeaderLabel.Text = StringResources.DecodeString(1878199577);

        this.cancelButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
        this.cancelButton.BackColor = System.Drawing.Color.Transparent;
        this.cancelButton.DialogResult = ((DialogResult)((DialogResult.Cancel)));
        this.cancelButton.Location = new System.Drawing.Point(399, 386);
        this.cancelButton.Name = StringResources.DecodeString(1878198092);
        this.cancelButton.Size = new System.Drawing.Size(105, 27);
        this.cancelButton.TabIndex = 51;
        this.cancelButton.Text = StringResources.DecodeString(1878198129);
        this.cancelButton.UseVisualStyleBackColor = false;
        this.cancelButton.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyDown);

        this.optionsHeaderLabel.AutoSize = true;
        this.optionsHeaderLabel.Font = new System.Drawing.Font(StringResources.DecodeString(1878198237), 8.25F, ((FontStyle)((FontStyle.Bold))), ((GraphicsUnit)((GraphicsUnit.Point))), ((byte)(0xB1)));
        this.optionsHeaderLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(106)))), ((int)(((byte)(155)))));
        this.optionsHeaderLabel.Location = new System.Drawing.Point(100, 290);
        this.optionsHeaderLabel.Name = StringResources.DecodeString(1878144671);
        this.optionsHeaderLabel.Size = new System.Drawing.Size(89, 13);
        this.optionsHeaderLabel.TabIndex = 48;
        this.optionsHeaderLabel.Text = StringResources.DecodeString(1878144646);

        this.strengthMeter.Location = new System.Drawing.Point(210, 218);
        this.strengthMeter.Name = StringResources.DecodeString(1878212053);
        this.strengthMeter.Size = new System.Drawing.Size(288, 21);
        this.strengthMeter.TabIndex = 50;

        this.noPasswordCheckBox.AutoSize = true;
        this.noPasswordCheckBox.Font = new System.Drawing.Font(StringResources.DecodeString(1878198237), 8.25F, ((FontStyle)((FontStyle.Regular))), ((GraphicsUnit)((GraphicsUnit.Point))), ((byte)(0xB1)));
        this.noPasswordCheckBox.ForeColor = System.Drawing.SystemColors.ControlText;
        this.noPasswordCheckBox.Location = new System.Drawing.Point(103, 252);
        this.noPasswordCheckBox.Name = StringResources.DecodeString(1878212222);
        this.noPasswordCheckBox.Size = new System.Drawing.Size(365, 17);
        this.noPasswordCheckBox.TabIndex = 52;
        this.noPasswordCheckBox.Text = StringResources.DecodeString(1878144685);
        this.noPasswordCheckBox.UseVisualStyleBackColor = true;
        this.noPasswordCheckBox.CheckedChanged += new System.EventHandler(this.OnNoPasswordCheckedChanged);

        this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        this.AutoScaleMode = ((AutoScaleMode)((AutoScaleMode.Dpi)));
        this.AutoSize = true;
        this.Caption = StringResources.DecodeString(1878144537);
        this.ClientSize = new System.Drawing.Size(516, 422);
        this.Controls.Add(this.noPasswordCheckBox);
        this.Controls.Add(this.cancelButton);
        this.Controls.Add(this.strengthMeter);
        this.Controls.Add(this.accountHeaderLabel);
        this.Controls.Add(this.optionsHeaderLabel);
        this.Controls.Add(this.encryptCheckBox);
        this.Controls.Add(this.strengthLabel);
        this.Controls.Add(this.showPasswordButton);
        this.Controls.Add(this.confirmLabel);
        this.Controls.Add(this.confirmTextBox);
        this.Controls.Add(this.passwordLabel);
        this.Controls.Add(this.passwordTextBox);
        this.Controls.Add(this.rememberCheckBox);
        this.Controls.Add(this.userNameLabel);
        this.Controls.Add(this.userNameTextBox);
        this.Controls.Add(this.okButton);
        this.MessageImage = (Image)ImageResources2.Image032();
        this.Name = StringResources.DecodeString(1878144513);
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = StringResources.DecodeString(1878144537);
        this.Paint += new System.Windows.Forms.PaintEventHandler(this.OnFormPaint);
        this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyDown);
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    public string GetUserName() {
        return this.userNameTextBox.Text;
    }

    /// <summary>
    /// Returns an empty string whatever the form's state.
    /// </summary>
    public string GetEmptyValue() {
        return string.Empty;
    }

    /// <summary>
    /// Returns the typed text even when the no-password option is checked, so callers should
    /// consult IsNoPassword first.
    /// </summary>
    public string GetPassword() {
        return this.passwordTextBox.Text;
    }

    public bool IsNoPassword() {
        return this.noPasswordCheckBox.Checked;
    }

    public bool IsEncrypted() {
        return this.encryptCheckBox.Checked;
    }

    public bool IsRemembered() {
        return this.rememberCheckBox.Checked;
    }

    private void OnControlKeyDown(object sender, KeyEventArgs e) {
        if (e.KeyCode == Keys.Escape)
        {
            // Setting Cancel before closing makes the caller of ShowDialog see a cancel rather
            // than the default result.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }

    /// <summary>
    /// Draws a light-gray, one-pixel line above and below each section header. For a header at Y
    /// with a 13-pixel font at unit scale, the lines land at Y-6 and Y-6+13+11 = Y+18.
    /// </summary>
    private void OnFormPaint(object sender, PaintEventArgs e) {
        Brush brush = new SolidBrush(Color.FromArgb(233, 233, 233));
        var line = new Rectangle(accountHeaderLabel.Location.X, accountHeaderLabel.Location.Y - DpiScaler.ScaleY(6), this.Width - accountHeaderLabel.Location.X, 1);
        e.Graphics.FillRectangle(brush, line);
        line.Offset(0, accountHeaderLabel.Font.Height + DpiScaler.ScaleY(11));
        e.Graphics.FillRectangle(brush, line);

        line = new Rectangle(optionsHeaderLabel.Location.X, optionsHeaderLabel.Location.Y - DpiScaler.ScaleY(6), this.Width - optionsHeaderLabel.Location.X, 1);
        e.Graphics.FillRectangle(brush, line);
        line.Offset(0, optionsHeaderLabel.Font.Height + DpiScaler.ScaleY(11));
        e.Graphics.FillRectangle(brush, line);
    }

    private void OnPasswordTextChanged(object sender, EventArgs e) {
        this.strengthMeter.SetPassword(this.passwordTextBox.Text);
    }

    private void OnShowPasswordClick(object sender, EventArgs e) {
        // Both boxes take the password box's new mask, so the confirmation box always follows it;
        // '\0' shows plain text.
        this.confirmTextBox.PasswordChar = (this.passwordTextBox.PasswordChar = ((this.passwordTextBox.PasswordChar == '*') ? '\0' : '*'));
    }

    private void OnOkClick(object sender, EventArgs e) {
        if (!KeyValidator.ValidateKey(this.userNameTextBox.Text)) {
            this.userNameTextBox.Focus();
            return;
        }

        // A failed check focuses the password box and leaves the dialog open with no result set.
        if (!this.IsNoPassword() && !KeyValidator.ValidateConfirmation(this.passwordTextBox.Text, this.confirmTextBox.Text, this.strengthMeter.GetStrength())) {
            this.passwordTextBox.Focus();
            return;
        }

        this.DialogResult = DialogResult.OK;
        this.Close();
    }

    private void OnNoPasswordCheckedChanged(object sender, EventArgs e) {
        // The prompt appears only when the box becomes checked. Answering No unchecks it, which
        // raises this handler again with Checked false, so no second prompt appears and the
        // controls are re-enabled.
        if (this.noPasswordCheckBox.Checked && MessageBoxHelper.Show(StringResources.DecodeString(1878211997), StringResources.DecodeString(1878211997), StringResources.DecodeString(1878144555), MessageBoxButtons.YesNo) == DialogResult.No) {
            this.noPasswordCheckBox.Checked = false;
        }

        // All seven controls take the inverse of the checkbox state in one chained assignment.
        this.passwordLabel.Enabled = (this.passwordTextBox.Enabled = (this.confirmLabel.Enabled = (this.confirmTextBox.Enabled = (this.showPasswordButton.Enabled = (this.strengthLabel.Enabled = (this.strengthMeter.Enabled = !this.noPasswordCheckBox.Checked))))));
    }
}

public static class MessageBoxHelper {
    [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "MessageBeep")]
    private static extern void MessageBeep(uint type);

    /// <summary>
    /// Uses the first button as the default.
    /// </summary>
    public static System.Windows.Forms.DialogResult Show(string title, string caption, string message, System.Windows.Forms.MessageBoxButtons buttons) {
        return MessageBoxHelper.ShowWithDefaultButton(title, caption, message, buttons, System.Windows.Forms.MessageBoxDefaultButton.Button1);
    }

    public static System.Windows.Forms.DialogResult ShowWithDefaultButton(string title, string caption, string message, System.Windows.Forms.MessageBoxButtons buttons, System.Windows.Forms.MessageBoxDefaultButton defaultButton) {
        // The Win32 exclamation sound plays before the modal dialog opens.
        MessageBoxHelper.MessageBeep((uint)System.Windows.Forms.MessageBoxIcon.Exclamation);
        // The dialog's result is returned unchanged to the caller.
        MessageDialog dialog = new MessageDialog(title, caption, message, buttons, defaultButton);
        return dialog.ShowDialog();
    }
}
