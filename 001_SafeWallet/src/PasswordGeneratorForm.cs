/*
 * Builds a password from character sets and a length kept in shared settings, either by drawing
 * each character from a cryptographic random source or by passing the set and length to a
 * mouse-driven dialog. The checkbox, special-character box and track bar handlers write straight
 * into the settings object, so GetValidChars reads the current choices. Each set handler undoes
 * its own change if it would leave the combined set empty. The generate handler is also run by the
 * Copy and Insert buttons, and the constructor loads the controls from settings, then shows or
 * hides buttons by mode.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Security.Cryptography;
using System.Windows.Forms;
using SafeWallet;

public sealed class PasswordGeneratorForm : SafeWalletControls.SafeWalletBaseDialog
{
    #region Default Instance
    public string GetPassword()
    {
        return txtPass.Text;
    }

    /// <summary>
    /// Reads the read-only password box, so it stays empty until something has been generated.
    /// </summary>
    public string Result
    {
        get { return GetPassword(); }
    }
    #endregion
    #region Core Responsibilities
    /// <summary>
    /// Static, so it can run without a form instance, but it reads the same settings as the dialog.
    /// The only caller here first checks that the set is non-empty. Example: upper and lower case
    /// alone give 52 characters, and a length of 10 picks 10 indexes in 0..51.
    /// </summary>
    public static string GenerateRandomPassword()
    {
        string any_valid_chars = GetValidChars();

        // The password grows by one concatenation per character.
        string pswd_to_generate = string.Empty;

        int pswd_length = CSettings.Get.PGPswdLength;

        // The length comes from settings, which the track bar keeps within 2 to 32.
        RandomNumberGenerator rng = new RNGCryptoServiceProvider();

        for (int i = 0; i < pswd_length; i++)
        {
            // Each character is drawn uniformly from the set; random values that would favour
            // some positions are discarded and drawn again. A character listed twice in the set
            // is picked twice as often.
            pswd_to_generate += any_valid_chars[MouseEntropyDialog.NextIndex(rng, any_valid_chars.Length)];
        }

        return pswd_to_generate;
    }

    /// <summary>
    /// Appends the sets in a fixed order: upper case, lower case, digits, then the special
    /// characters exactly as typed. A flag counts only when it equals 1. Example: lower case plus
    /// digits gives 36 characters. With every set off, the result is an empty string.
    /// </summary>
    private static string GetValidChars()
    {
        string any_valid_chars = string.Empty;

        any_valid_chars += CSettings.Get.PGIncludeUpperCaseLetters == 1
                               ? "ABCDEFGHIJKLMNOPQRSTUVWXYZ"
                               : "";

        any_valid_chars += CSettings.Get.PGIncludeLowerCaseLetters == 1
                               ? "abcdefghijklmnopqrstuvwxyz"
                               : "";

        // The order of the digits does not change the odds, because selection is by uniform index
        // and only membership and repeats matter.
        any_valid_chars += CSettings.Get.PGIncludeDigits == 1
                               ? "8364951027"
                               : "";

        any_valid_chars += CSettings.Get.PGIncludeSpecialChars == 1
                               ? CSettings.Get.PGSpecialChars
                               : "";


        return any_valid_chars;
    }

    /// <summary>
    /// The current box text is returned unless the dialog ends with OK, so cancelling leaves the
    /// password as it was.
    /// </summary>
    private string GeneratePasswordWithMouse()
    {
        string any_valid_chars = GetValidChars();

        int pswd_length = CSettings.Get.PGPswdLength;

        string cur_pswd = txtPass.Text;

        using (MouseEntropyDialog pswd_gen_user_dialog = new MouseEntropyDialog(any_valid_chars, pswd_length))
        {
            if (pswd_gen_user_dialog.ShowDialog(this) == DialogResult.OK)
            {
                cur_pswd = pswd_gen_user_dialog.GetResult();
            }
        }

        return cur_pswd;

    }
    #endregion
    #region Event Handlers
    private void txtPass_TextChanged(object sender, EventArgs e)
    {
        // Comparing with "" is nonzero for any non-empty text, so the strength meter receives the
        // box text either way.
        tbBar.SetPassword(String.Compare(txtPass.Text, "", true) != 0 ? txtPass.Text : string.Empty);
    }

    private void PasswordGeneratorForm_Shown(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Wired to both the form and txtPass, so Escape cancels even while the password box has focus.
    /// </summary>
    private void PasswordGeneratorForm_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Escape)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }

    /// <summary>
    /// Draws two 1-pixel light grey lines from label5's left edge to the form's right edge. One
    /// sits 6 scaled pixels above the heading. The other sits one font height plus 11 scaled pixels
    /// lower, framing it.
    /// </summary>
    private void PasswordGeneratorForm_Paint(object sender, PaintEventArgs e)
    {
        Brush line_brush = new SolidBrush(Color.FromArgb(233, 233, 233));

        Rectangle line_rect;

        line_rect = new Rectangle(label5.Location.X, label5.Location.Y - DpiScaler.ScaleY(6), Width - label5.Location.X, 1);

        e.Graphics.FillRectangle(line_brush, line_rect);

        line_rect.Offset(0, label5.Font.Height + DpiScaler.ScaleY(11));

        e.Graphics.FillRectangle(line_brush, line_rect);
    }


    /// <summary>
    /// Index 0 of cmbEnd, "Predetermined endpoints", selects the random generator, and any other
    /// index opens the mouse dialog.
    /// </summary>
    private void btn_change_pswd_Click(object sender, EventArgs e)
    {
        if (string.IsNullOrEmpty(GetValidChars()))
        {
            DorviFen.LORRETRAMessageBox.Show("Cannot generate a password without any valid characters.", "Cannot generate a password without any valid characters.", "Select at least one set of valid characters.", MessageBoxButtons.OK);

            return;
        }

        if (cmbEnd.SelectedIndex == 0)
        {
            txtPass.Text = GenerateRandomPassword();
        }
        else
        {
            txtPass.Text = GeneratePasswordWithMouse();
        }
    }

    private void btnCopy_Click(object sender, EventArgs e)
    {
        // Regenerates before copying, so the clipboard gets a fresh password. If generation is
        // refused, the previous text is copied.
        btn_change_pswd_Click(null, null);

        Clipboard.SetText(txtPass.Text);
    }

    private void btnOK_Click(object sender, EventArgs e)
    {
        // Insert also regenerates, so Result holds a new password. In mouse mode, cancelling the
        // inner dialog keeps the old text, yet this form still closes with OK.
        btn_change_pswd_Click(null, null);

        DialogResult = DialogResult.OK;

        Close();

    }

    private void cb_up_CheckedChanged(object sender, EventArgs e)
    {
        // The setting is written before the check so that GetValidChars sees the new state.
        // Re-checking the box fires this handler again, which writes 1 back. The three other set
        // handlers follow the same pattern.
        CSettings.Get.PGIncludeUpperCaseLetters = cb_up.Checked ? 1 : 0;

        if (CSettings.Get.PGIncludeUpperCaseLetters == 0 && GetValidChars().Length == 0)
        {
            DorviFen.LORRETRAMessageBox.Show("At least one character set must be selected!", "At least one character set must be selected!", "You cannot generate a password with no character set selected.", MessageBoxButtons.OK);

            cb_up.Checked = true;
        }
    }

    private void cb_low_CheckedChanged(object sender, EventArgs e)
    {
        CSettings.Get.PGIncludeLowerCaseLetters = cb_low.Checked ? 1 : 0;

        if (CSettings.Get.PGIncludeLowerCaseLetters == 0 && GetValidChars().Length == 0)
        {
            DorviFen.LORRETRAMessageBox.Show("At least one character set must be selected!", "At least one character set must be selected!", "You cannot generate a password with no character set selected.", MessageBoxButtons.OK);

            cb_low.Checked = true;
        }
    }

    private void cb_digs_CheckedChanged(object sender, EventArgs e)
    {
        CSettings.Get.PGIncludeDigits = cb_digs.Checked ? 1 : 0;

        if (CSettings.Get.PGIncludeDigits == 0 && GetValidChars().Length == 0)
        {
            DorviFen.LORRETRAMessageBox.Show("At least one character set must be selected!", "At least one character set must be selected!", "You cannot generate a password with no character set selected.", MessageBoxButtons.OK);

            cb_digs.Checked = true;
        }
    }

    private void cb_spec_CheckedChanged(object sender, EventArgs e)
    {
        // The special-character box is editable only while its set is included.
        txtChars.Enabled = cb_spec.Checked;

        CSettings.Get.PGIncludeSpecialChars = cb_spec.Checked ? 1 : 0;

        if (CSettings.Get.PGIncludeSpecialChars == 0 && GetValidChars().Length == 0)
        {
            DorviFen.LORRETRAMessageBox.Show("At least one character set must be selected!", "At least one character set must be selected!", "You cannot generate a password with no character set selected.", MessageBoxButtons.OK);

            cb_spec.Checked = true;
        }
    }

    private void trackBar_ValueChanged(object sender, EventArgs e)
    {
        lblLength.Text = trackBar.Value.ToString();

        // The designer limits the value to 2..32, which is the range the generator relies on.
        CSettings.Get.PGPswdLength = trackBar.Value;
    }

    private void txtChars_TextChanged(object sender, EventArgs e)
    {
        // The old value is kept so it can be restored. Assigning it back re-enters this handler,
        // which writes it to settings again.
        string old_special_chars = CSettings.Get.PGSpecialChars;

        CSettings.Get.PGSpecialChars = txtChars.Text;

        if (GetValidChars().Length == 0)
        {
            DorviFen.LORRETRAMessageBox.Show("At least one character set must be selected!", "At least one character set must be selected!", "You cannot generate a password with no character set selected.", MessageBoxButtons.OK);

            txtChars.Text = old_special_chars;
        }

    }
    #endregion
    #region Construct/Destruct
    /// <summary>
    /// Assigning each control from settings can fire its change handler, which writes the same
    /// value back. The combo starts at index 0, the random generator, and the meter is cleared
    /// before any password exists.
    /// </summary>
    public PasswordGeneratorForm(passwordGeneratorMode mode)
    {
        InitializeComponent();

        cmbEnd.SelectedIndex = 0;

        txtPass_TextChanged(null, null);

        cb_up.Checked = CSettings.Get.PGIncludeUpperCaseLetters == 1;
        cb_low.Checked = CSettings.Get.PGIncludeLowerCaseLetters == 1;
        cb_digs.Checked = CSettings.Get.PGIncludeDigits == 1;
        cb_spec.Checked = CSettings.Get.PGIncludeSpecialChars == 1;

        trackBar.Value = CSettings.Get.PGPswdLength;

        txtChars.Text = CSettings.Get.PGSpecialChars;

        switch (mode)
        {
            // Copy and Change share one designer position, so Copy moves to Insert's place when
            // Change is shown.
            case passwordGeneratorMode.pgmStandaloneUtility:
                btnCopy.Location = new Point(btnOK.Left, btnOK.Top);
                btn_change_pswd.Visible = true;
                btnOK.Visible = false;
                break;
            case passwordGeneratorMode.pgmFieldAssociated:
                btn_change_pswd.Visible = false;
                btnOK.Visible = true;
                break;
        }
    }
    #endregion

    private IContainer components;
    private TextBox txtPass;
    private Label label1;
    private Label label3;
    private PasswordStrengthMeter tbBar;
    private CheckBox cb_digs;
    private TextBox txtChars;
    private CheckBox cb_spec;
    private CheckBox cb_low;
    private CheckBox cb_up;
    private Label label2;
    private ComboBox cmbEnd;
    private Label label4;
    private Button btnCancel;
    private Button btnCopy;
    private Button btnOK;
    private Label label5;
    private Button btn_change_pswd;
    private TrackBar trackBar;
    private Label lblLength;
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
    /// <summary>
    /// cmbEnd's item order matters because btn_change_pswd_Click branches on index 0. The track bar
    /// starts at 10 within 2..32, matching lblLength's initial text.
    /// </summary>
    private void InitializeComponent()
    {
        txtPass = new TextBox();
        label1 = new Label();
        label3 = new Label();
        cb_digs = new CheckBox();
        txtChars = new TextBox();
        cb_spec = new CheckBox();
        cb_low = new CheckBox();
        cb_up = new CheckBox();
        label2 = new Label();
        cmbEnd = new ComboBox();
        label4 = new Label();
        btnCancel = new Button();
        btnCopy = new Button();
        btnOK = new Button();
        label5 = new Label();
        btn_change_pswd = new Button();
        trackBar = new TrackBar();
        lblLength = new Label();
        tbBar = new PasswordStrengthMeter();
        ((System.ComponentModel.ISupportInitialize)(trackBar)).BeginInit();
        SuspendLayout();
        // 
        // txtPass
        // 
        txtPass.BackColor = Color.WhiteSmoke;
        txtPass.Location = new Point(240, 65);
        txtPass.Name = "txtPass";
        txtPass.ReadOnly = true;
        txtPass.Size = new Size(243, 21);
        txtPass.TabIndex = 10;
        txtPass.Text = "";
        txtPass.TextAlign = HorizontalAlignment.Center;
        txtPass.TextChanged += new EventHandler(txtPass_TextChanged);
        txtPass.KeyDown += new KeyEventHandler(PasswordGeneratorForm_KeyDown);
        // 
        // label1
        // 
        label1.AutoSize = true;
        label1.Location = new Point(111, 63);
        label1.Name = "label1";
        label1.Size = new Size(57, 13);
        label1.TabIndex = 34;
        label1.Text = "Password:";
        // 
        // label3
        // 
        label3.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
        label3.Location = new Point(111, 92);
        label3.Name = "label3";
        label3.Size = new Size(53, 13);
        label3.TabIndex = 37;
        label3.Text = "Strength:";
        label3.TextAlign = ContentAlignment.MiddleLeft;
        // 
        // cb_digs
        // 
        cb_digs.Location = new Point(112, 279);
        cb_digs.Name = "cb_digs";
        cb_digs.Size = new Size(101, 19);
        cb_digs.TabIndex = 40;
        cb_digs.Text = "Digits";
        cb_digs.CheckedChanged += new EventHandler(cb_digs_CheckedChanged);
        // 
        // txtChars
        // 
        txtChars.Enabled = false;
        txtChars.Location = new Point(238, 304);
        txtChars.Name = "txtChars";
        txtChars.Size = new Size(245, 21);
        txtChars.TabIndex = 42;
        txtChars.TextChanged += new EventHandler(txtChars_TextChanged);
        // 
        // cb_spec
        // 
        cb_spec.Location = new Point(112, 306);
        cb_spec.Name = "cb_spec";
        cb_spec.Size = new Size(101, 19);
        cb_spec.TabIndex = 41;
        cb_spec.Text = "Special chars";
        cb_spec.CheckedChanged += new EventHandler(cb_spec_CheckedChanged);
        // 
        // cb_low
        // 
        cb_low.Location = new Point(112, 252);
        cb_low.Name = "cb_low";
        cb_low.Size = new Size(114, 19);
        cb_low.TabIndex = 39;
        cb_low.Text = "Lower case";
        cb_low.CheckedChanged += new EventHandler(cb_low_CheckedChanged);
        // 
        // cb_up
        // 
        cb_up.Location = new Point(112, 225);
        cb_up.Name = "cb_up";
        cb_up.Size = new Size(134, 19);
        cb_up.TabIndex = 38;
        cb_up.Text = "Upper ASCII";
        cb_up.CheckedChanged += new EventHandler(cb_up_CheckedChanged);
        // 
        // label2
        // 
        label2.AutoSize = true;
        label2.Location = new Point(109, 195);
        label2.Name = "label2";
        label2.Size = new Size(112, 13);
        label2.TabIndex = 46;
        label2.Text = "Password endpoints";
        // 
        // cmbEnd
        // 
        cmbEnd.DisplayMember = "Text";
        cmbEnd.DropDownStyle = ComboBoxStyle.DropDownList;
        cmbEnd.Items.AddRange(new object[] {
            "Predetermined endpoints",
            "Change endpoints"});
        cmbEnd.Location = new Point(240, 192);
        cmbEnd.Name = "cmbEnd";
        cmbEnd.Size = new Size(243, 21);
        cmbEnd.TabIndex = 44;
        // 
        // label4
        // 
        label4.AutoSize = true;
        label4.Location = new Point(109, 162);
        label4.Name = "label4";
        label4.Size = new Size(90, 13);
        label4.TabIndex = 45;
        label4.Text = "Password length";
        // 
        // btnCancel
        // 
        btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        btnCancel.BackColor = Color.Transparent;
        btnCancel.DialogResult = DialogResult.Cancel;
        btnCancel.Location = new Point(378, 357);
        btnCancel.Name = "btnCancel";
        btnCancel.Size = new Size(105, 25);
        btnCancel.TabIndex = 47;
        btnCancel.Text = "Cancel";
        btnCancel.UseVisualStyleBackColor = false;
        // 
        // btnCopy
        // 
        btnCopy.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        btnCopy.BackColor = Color.Transparent;
        btnCopy.Location = new Point(156, 357);
        btnCopy.Name = "btnCopy";
        btnCopy.Size = new Size(105, 25);
        btnCopy.TabIndex = 48;
        btnCopy.Text = "Copy";
        btnCopy.UseVisualStyleBackColor = false;
        btnCopy.Click += new EventHandler(btnCopy_Click);
        // 
        // btnOK
        // 
        btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        btnOK.BackColor = Color.Transparent;
        btnOK.Location = new Point(267, 357);
        btnOK.Name = "btnOK";
        btnOK.Size = new Size(105, 25);
        btnOK.TabIndex = 49;
        btnOK.Text = "Insert";
        btnOK.UseVisualStyleBackColor = false;
        btnOK.Click += new EventHandler(btnOK_Click);
        // 
        // label5
        // 
        label5.AutoSize = true;
        label5.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 177);
        label5.ForeColor = Color.FromArgb(0, 106, 155);
        label5.Location = new Point(109, 129);
        label5.Name = "label5";
        label5.Size = new Size(111, 13);
        label5.TabIndex = 50;
        label5.Text = "Character selection";
        // 
        // btn_change_pswd
        // 
        btn_change_pswd.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        btn_change_pswd.BackColor = Color.Transparent;
        btn_change_pswd.Location = new Point(156, 357);
        btn_change_pswd.Name = "btn_change_pswd";
        btn_change_pswd.Size = new Size(105, 25);
        btn_change_pswd.TabIndex = 51;
        btn_change_pswd.Text = "Change";
        btn_change_pswd.UseVisualStyleBackColor = false;
        btn_change_pswd.Click += new EventHandler(btn_change_pswd_Click);
        // 
        // trackBar
        // 
        trackBar.Location = new Point(234, 158);
        trackBar.Maximum = 32;
        trackBar.Minimum = 2;
        trackBar.Name = "trackBar";
        trackBar.Size = new Size(230, 45);
        trackBar.TabIndex = 52;
        trackBar.TickStyle = TickStyle.None;
        trackBar.Value = 10;
        trackBar.ValueChanged += new EventHandler(trackBar_ValueChanged);
        // 
        // label1
        // 
        lblLength.Location = new Point(460, 162);
        lblLength.Name = "label1";
        lblLength.Size = new Size(23, 13);
        lblLength.TabIndex = 53;
        lblLength.Text = "10";
        lblLength.TextAlign = ContentAlignment.MiddleRight;
        // 
        // tbBar
        // 
        tbBar.Location = new Point(240, 92);
        tbBar.Name = "tbBar";
        tbBar.Size = new Size(243, 22);
        tbBar.TabIndex = 36;
        // 
        // PasswordGenerator
        // 
        this.AutoScaleDimensions = new SizeF(96F, 96F);
        this.AutoScaleMode = AutoScaleMode.Dpi;
        this.AutoSizeMode = AutoSizeMode.GrowOnly;
        this.AutoSize = true;
        Caption = "Password Generator";
        this.ClientSize = new Size(495, 392);
        this.Controls.Add(lblLength);
        this.Controls.Add(cmbEnd);
        this.Controls.Add(trackBar);
        this.Controls.Add(label5);
        this.Controls.Add(btnCancel);
        this.Controls.Add(btnCopy);
        this.Controls.Add(label2);
        this.Controls.Add(label4);
        this.Controls.Add(cb_digs);
        this.Controls.Add(txtChars);
        this.Controls.Add(cb_spec);
        this.Controls.Add(cb_low);
        this.Controls.Add(cb_up);
        this.Controls.Add(label3);
        this.Controls.Add(tbBar);
        this.Controls.Add(label1);
        this.Controls.Add(txtPass);
        this.Controls.Add(btn_change_pswd);
        this.Controls.Add(btnOK);
        this.Location = new Point(0, 0);
        this.MaximumSize = new Size(1000, 1000);
        this.Name = "PasswordGenerator";
        this.SizeGripStyle = SizeGripStyle.Hide;
        this.Text = "Password Generator";
        this.Paint += new PaintEventHandler(PasswordGeneratorForm_Paint);
        this.Shown += new EventHandler(PasswordGeneratorForm_Shown);
        this.KeyDown += new KeyEventHandler(PasswordGeneratorForm_KeyDown);
        ((System.ComponentModel.ISupportInitialize)(trackBar)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();

    }
}
