/*
 * Asks for a wallet's master password, or lets the user choose no password protection, through an
 * embedded CredentialEditor. Save validates the entry unless no password is chosen. If validation
 * fails, the dialog stays open with the password focused; otherwise it closes with OK. Escape on
 * any control closes the dialog, and Cancel closes it with Cancel. The caller then reads GetValue
 * and GetNoPassword.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Popup for entering the master password of a wallet.
/// </summary>
public sealed class KeyEntryDialog : BaseForm2
{
    private System.ComponentModel.IContainer components;
    private CredentialEditor credentialEditor;
    private System.Windows.Forms.Button saveButton;
    private System.Windows.Forms.Button cancelButton;

    /// <summary>
    /// Asks for a master password and whether the wallet should be password protected.
    /// </summary>
    /// <param name="path">Path to a wallet file.</param>
    /// <param name="noPassword">Whether no password is wanted initially.</param>
    public KeyEntryDialog(string path, bool noPassword)
    {
        InitializeComponent();
        this.Text = "Wallet file: " + path;
        // This runs after InitializeComponent, which sets the no-password state to false, so the
        // caller's choice replaces that default.
        this.credentialEditor.SetNoPassword(noPassword);
    }

    /// <summary>
    /// Returns the entered password, or an empty string when the wallet isn't password protected.
    /// </summary>
    public string GetValue()
    {
        if (!this.GetNoPassword())
        {
            return this.credentialEditor.GetPassword();
        }
        // With no password protection, the caller gets an empty string whatever was typed.
        return "";
    }

    /// <summary>
    /// Whether the wallet should not be password protected.
    /// </summary>
    public bool GetNoPassword()
    {
        return this.credentialEditor.GetNoPassword();
    }

    /// <summary>
    /// Validates input and sets the dialog status to OK.
    /// </summary>
    private void OnSaveClick(object sender, EventArgs e)
    {
        // The editor's minimum strength is passed as the entropy, so a value of 40 or less
        // triggers the 'not very secure' prompt, and answering No keeps the dialog open.
        if (!this.GetNoPassword() && !KeyValidator.ValidateConfirmation(this.credentialEditor.GetPassword(), this.credentialEditor.GetConfirmPassword(), this.credentialEditor.GetMinimumStrength()))
        {
            this.credentialEditor.FocusPassword();
            return;
        }
        base.DialogResult = DialogResult.OK;
        base.Close();
    }

    /// <summary>
    /// Called when a key has been pressed.
    /// </summary>
    private void HandleEscapeKey(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Escape)
        {
            // The dialog closes without setting a result, so a modal caller sees Cancel rather
            // than OK.
            base.Close();
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Initializes the UI components.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();

        this.saveButton = new System.Windows.Forms.Button();
        this.cancelButton = new System.Windows.Forms.Button();
        this.credentialEditor = new CredentialEditor(this.components);
        base.SuspendLayout();
        this.saveButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        this.saveButton.BackColor = System.Drawing.Color.Transparent;
        this.saveButton.Location = new System.Drawing.Point(399, 227);
        this.saveButton.Name = "m_btnOK";
        this.saveButton.Size = new System.Drawing.Size(105, 25);
        this.saveButton.TabIndex = 2;
        this.saveButton.Text = "Save";
        this.saveButton.UseVisualStyleBackColor = false;
        this.saveButton.Click += new EventHandler(this.OnSaveClick);
        this.saveButton.KeyDown += new KeyEventHandler(this.HandleEscapeKey);
        this.cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        this.cancelButton.BackColor = System.Drawing.Color.Transparent;
        this.cancelButton.DialogResult = DialogResult.Cancel;
        this.cancelButton.Location = new System.Drawing.Point(288, 227);
        this.cancelButton.Name = "m_btnCancel";
        this.cancelButton.Size = new System.Drawing.Size(105, 25);
        this.cancelButton.TabIndex = 1;
        this.cancelButton.Text = "Cancel";
        this.cancelButton.UseVisualStyleBackColor = false;
        this.cancelButton.KeyDown += new KeyEventHandler(this.HandleEscapeKey);
        this.credentialEditor.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.credentialEditor.BackColor = System.Drawing.Color.Transparent;
        this.credentialEditor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 177);
        this.credentialEditor.Location = new System.Drawing.Point(92, 49);
        this.credentialEditor.Name = "m_uiWalletName";
        this.credentialEditor.SetNoPassword(false);
        this.credentialEditor.Size = new System.Drawing.Size(415, 153);
        this.credentialEditor.TabIndex = 0;
        this.credentialEditor.KeyDown += new KeyEventHandler(this.HandleEscapeKey);
        base.AutoScaleDimensions = new SizeF(96f, 96f);
        base.AutoScaleMode = AutoScaleMode.Dpi;
        this.Caption = "$this.Background";
        base.ClientSize = new System.Drawing.Size(516, 262);
        base.Controls.Add(this.saveButton);
        base.Controls.Add(this.cancelButton);
        base.Controls.Add(this.credentialEditor);
        this.MessageImage = ImageResources2.Image005();
        this.Name = "WalletNameAndOptionsControl";
        base.StartPosition = FormStartPosition.CenterParent;
        this.Text = "New wallet name";
        base.KeyDown += new KeyEventHandler(this.HandleEscapeKey);

        base.ResumeLayout(false);
    }
}
