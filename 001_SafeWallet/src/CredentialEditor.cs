/*
 * User control for entering a password twice, with a show/hide toggle, a strength meter fed from
 * the first box, and a checkbox to go without a password. Checking that box asks for confirmation
 * and disables every password control. The updating flag lets SetNoPassword change the box without
 * the prompt. Callers read the results through the public getters.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

public sealed class CredentialEditor : UserControl
{
    private IContainer components;
    private TextBox tbPassword;
    private TextBox tbConfirmPassword;
    private Label lblPassword;
    private Label lblConfirmPassword;
    private Button btnShowPassword;
    private Label lblPasswordStrength;
    private PasswordStrengthMeter pbPasswordStrength;
    private CheckBox cbNoPassword;
    /// <summary>
    /// True only while SetNoPassword sets the checkbox, so the confirmation prompt is skipped.
    /// </summary>
    private bool updating;

    public CredentialEditor()
    {
        InitializeComponent();
    }

    public CredentialEditor( IContainer container )
    {
        container.Add( this );
        InitializeComponent();
    }

    protected override void Dispose( bool disposing )
    {
        if ( disposing && ( components != null ) )
        {
            components.Dispose();
        }
        base.Dispose( disposing );
    }

    private void InitializeComponent()
    {
        this.tbPassword = new System.Windows.Forms.TextBox();
        this.tbConfirmPassword = new System.Windows.Forms.TextBox();
        this.lblPassword = new System.Windows.Forms.Label();
        this.lblConfirmPassword = new System.Windows.Forms.Label();
        this.btnShowPassword = new System.Windows.Forms.Button();
        this.lblPasswordStrength = new System.Windows.Forms.Label();
        this.cbNoPassword = new System.Windows.Forms.CheckBox();
        this.pbPasswordStrength = new PasswordStrengthMeter();
        this.SuspendLayout();
        // 
        // tbPassword
        // 
        this.tbPassword.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
                    | System.Windows.Forms.AnchorStyles.Right ) ) );
        this.tbPassword.Location = new System.Drawing.Point( 119, 13 );
        this.tbPassword.Name = StringResources.DecodeString( 1878212372 );
        this.tbPassword.PasswordChar = '*';
        this.tbPassword.Size = new System.Drawing.Size( 265, 21 );
        this.tbPassword.TabIndex = 0;
        this.tbPassword.TextChanged += new System.EventHandler( this.tPassword_TextChanged );
        this.tbPassword.KeyDown += new System.Windows.Forms.KeyEventHandler( this.tPassword_KeyDown );
        // 
        // tbConfirmPassword
        // 
        this.tbConfirmPassword.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
                    | System.Windows.Forms.AnchorStyles.Right ) ) );
        this.tbConfirmPassword.Location = new System.Drawing.Point( 119, 39 );
        this.tbConfirmPassword.Name = StringResources.DecodeString( 1878212413 );
        this.tbConfirmPassword.PasswordChar = '*';
        this.tbConfirmPassword.Size = new System.Drawing.Size( 265, 21 );
        this.tbConfirmPassword.TabIndex = 1;
        this.tbConfirmPassword.KeyDown += new System.Windows.Forms.KeyEventHandler( this.tConfirmPassword_KeyDown );
        // 
        // lblPassword
        // 
        this.lblPassword.AutoSize = true;
        this.lblPassword.Location = new System.Drawing.Point( 8, 16 );
        this.lblPassword.Name = StringResources.DecodeString( 1878212315 );
        this.lblPassword.Size = new System.Drawing.Size( 57, 13 );
        this.lblPassword.TabIndex = 2;
        this.lblPassword.Text = StringResources.DecodeString( 1878209021 );
        // 
        // lblConfirmPassword
        // 
        this.lblConfirmPassword.AutoSize = true;
        this.lblConfirmPassword.Location = new System.Drawing.Point( 8, 42 );
        this.lblConfirmPassword.Name = StringResources.DecodeString( 1878212303 );
        this.lblConfirmPassword.Size = new System.Drawing.Size( 97, 13 );
        this.lblConfirmPassword.TabIndex = 3;
        this.lblConfirmPassword.Text = StringResources.DecodeString( 1878212328 );
        // 
        // btnShowPassword
        // 
        this.btnShowPassword.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
        this.btnShowPassword.Location = new System.Drawing.Point( 280, 67 );
        this.btnShowPassword.Name = StringResources.DecodeString( 1878212240 );
        this.btnShowPassword.Size = new System.Drawing.Size( 105, 25 );
        this.btnShowPassword.TabIndex = 2;
        this.btnShowPassword.Text = StringResources.DecodeString( 1878212281 );
        this.btnShowPassword.UseVisualStyleBackColor = true;
        this.btnShowPassword.Click += new System.EventHandler( this.bShowPassword_Click );
        this.btnShowPassword.KeyDown += new System.Windows.Forms.KeyEventHandler( this.ShowPassword_KeyDown );
        // 
        // lblPasswordStrength
        // 
        this.lblPasswordStrength.AutoSize = true;
        this.lblPasswordStrength.Location = new System.Drawing.Point( 8, 103 );
        this.lblPasswordStrength.Name = StringResources.DecodeString( 1878212267 );
        this.lblPasswordStrength.Size = new System.Drawing.Size( 101, 13 );
        this.lblPasswordStrength.TabIndex = 6;
        this.lblPasswordStrength.Text = StringResources.DecodeString( 1878212183 );
        // 
        // cbNoPassword
        // 
        this.cbNoPassword.AutoSize = true;
        this.cbNoPassword.Location = new System.Drawing.Point( 11, 133 );
        this.cbNoPassword.Name = StringResources.DecodeString( 1878212222 );
        this.cbNoPassword.Size = new System.Drawing.Size( 352, 17 );
        this.cbNoPassword.TabIndex = 8;
        this.cbNoPassword.Text = StringResources.DecodeString( 1878212123 );
        this.cbNoPassword.UseVisualStyleBackColor = true;
        this.cbNoPassword.CheckedChanged += new System.EventHandler( this.cbNoPassword_CheckedChanged );
        // 
        // pbPasswordStrength
        // 
        this.pbPasswordStrength.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
                    | System.Windows.Forms.AnchorStyles.Right ) ) );
        this.pbPasswordStrength.Location = new System.Drawing.Point( 119, 99 );
        this.pbPasswordStrength.Name = StringResources.DecodeString( 1878212053 );
        this.pbPasswordStrength.Size = new System.Drawing.Size( 265, 21 );
        this.pbPasswordStrength.TabIndex = 7;
        this.pbPasswordStrength.TabStop = false;
        // 
        // CredentialEditor
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF( 96F, 96F );
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        this.Controls.Add( this.cbNoPassword );
        this.Controls.Add( this.pbPasswordStrength );
        this.Controls.Add( this.lblPasswordStrength );
        this.Controls.Add( this.btnShowPassword );
        this.Controls.Add( this.lblConfirmPassword );
        this.Controls.Add( this.lblPassword );
        this.Controls.Add( this.tbConfirmPassword );
        this.Controls.Add( this.tbPassword );
        this.Font = new System.Drawing.Font( StringResources.DecodeString( 1878198237 ), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 177 ) ) );
        this.Name = StringResources.DecodeString( 1878212083 );
        this.Size = new System.Drawing.Size( 393, 162 );
        this.SizeChanged += new System.EventHandler( this.CredentialEditor_SizeChanged );
        this.ResumeLayout( false );
        this.PerformLayout();
    }

    #region Public methods

    public string GetPassword()
    {
        return tbPassword.Text;
    }

    public string GetConfirmPassword()
    {
        return tbConfirmPassword.Text;
    }

    public int GetMinimumStrength()
    {
        return pbPasswordStrength.GetStrength();
    }

    public bool GetNoPassword()
    {
        return cbNoPassword.Checked;
    }

    public void SetNoPassword( bool value )
    {
        updating = true;
        cbNoPassword.Checked = value;
        updating = false;
    }

    public void FocusPassword()
    {
        tbPassword.Focus();
    }

    #endregion

    #region Private methods and handlers

    // Event Handlers

    private void bShowPassword_Click( object sender, EventArgs e )
    {
        // Both boxes take the first box's new mask, so they stay in step: '*' hides the text and
        // '\0' shows it.
        tbConfirmPassword.PasswordChar =
            tbPassword.PasswordChar = tbPassword.PasswordChar == '*' ? '\0' : '*';
    }

    private void tPassword_TextChanged( object sender, EventArgs e )
    {
        pbPasswordStrength.SetPassword( tbPassword.Text );
    }

    /// <summary>
    /// These key handlers pass key presses from the child controls to this control's own OnKeyDown,
    /// so KeyDown subscribers of the editor see them.
    /// </summary>
    private void tPassword_KeyDown( object sender, KeyEventArgs e )
    {
        base.OnKeyDown( e );
    }

    private void tConfirmPassword_KeyDown( object sender, KeyEventArgs e )
    {
        base.OnKeyDown( e );
    }

    private void ShowPassword_KeyDown( object sender, KeyEventArgs e )
    {
        base.OnKeyDown( e );
    }

    private void cbNoPassword_CheckedChanged( object sender, EventArgs e )
    {
        if ( cbNoPassword.Checked && !updating )
        {
            if ( MessageBoxHelper.Show(
                StringResources.DecodeString( 1878211997 ),
                StringResources.DecodeString( 1878211997 ),
                StringResources.DecodeString( 1878211971 ),
                MessageBoxButtons.YesNo ) == DialogResult.No )
            {
                // Unchecking re-enters this handler with Checked false, which skips the prompt and
                // re-enables the controls before the outer call finishes.
                cbNoPassword.Checked = false;
            }
        }

        lblPassword.Enabled =
            tbPassword.Enabled =
            lblConfirmPassword.Enabled =
            tbConfirmPassword.Enabled =
            btnShowPassword.Enabled =
            lblPasswordStrength.Enabled =
            pbPasswordStrength.Enabled =
            !cbNoPassword.Checked;
    }

    private void CredentialEditor_SizeChanged( object sender, EventArgs e )
    {
        // At the designer width of 393 and 96 DPI this leaves 265 for the boxes and the meter,
        // matching their designer width next to the label column; the button keeps an 8-pixel
        // right margin.
        tbPassword.Width = Width - DpiScaler.ScaleX( 128 );
        tbConfirmPassword.Width = Width - DpiScaler.ScaleX( 128 );
        btnShowPassword.Left = Width - btnShowPassword.Width - DpiScaler.ScaleX( 8 );
        pbPasswordStrength.Width = Width - DpiScaler.ScaleX( 128 );
    }

    #endregion
}
