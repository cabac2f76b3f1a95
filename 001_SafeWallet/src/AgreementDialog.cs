/*
 * Shows the wizard's welcome page: two labels, a picture from the form's resources, a keep-open
 * check box and a Next button. Next carries DialogResult.OK, so clicking it closes a modally shown
 * dialog with OK. The caller then reads IsAgreed for the check box state.
 */
using System.Drawing;
using System.Text;
using System.Windows.Forms;

/// <summary>
/// The welcome screen for the wizard.
/// </summary>
public sealed class AgreementDialog : BaseForm2
{
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Label welcomeLabel;
    private System.Windows.Forms.Label descriptionLabel;
    private System.Windows.Forms.Button nextButton;
    private System.Windows.Forms.PictureBox copyPicture;
    private System.Windows.Forms.CheckBox keepOpenCheckBox;

    /// <summary>
    /// Initializes a new instance of the AgreementDialog class.
    /// </summary>
    public AgreementDialog()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Gets whether importing whilst keeping this wallet open is wanted.
    /// </summary>
    public bool IsAgreed()
    {
        return this.keepOpenCheckBox.Checked;
    }

    protected override void Dispose(bool disposing)
    {
        // Nothing here assigns components, so it stays null and only the base disposal runs.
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
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AgreementDialog));
        this.welcomeLabel = new System.Windows.Forms.Label();
        this.descriptionLabel = new System.Windows.Forms.Label();
        this.nextButton = new System.Windows.Forms.Button();
        this.copyPicture = new System.Windows.Forms.PictureBox();
        this.keepOpenCheckBox = new System.Windows.Forms.CheckBox();
        ((System.ComponentModel.ISupportInitialize)(this.copyPicture)).BeginInit();
        base.SuspendLayout();
        this.welcomeLabel.Anchor = (AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right;
        this.welcomeLabel.Location = new System.Drawing.Point(12, 55);
        this.welcomeLabel.Name = "m_lblWelcomeMessage";
        this.welcomeLabel.Size = new System.Drawing.Size(417, 57);
        this.welcomeLabel.TabIndex = 0;
        this.welcomeLabel.Text = resources.GetString("m_lblWelcomeMessage.Text");
        this.descriptionLabel.Anchor = (AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right;
        this.descriptionLabel.Location = new System.Drawing.Point(12, 278);
        this.descriptionLabel.Name = "m_lblDescripton";
        this.descriptionLabel.Size = new System.Drawing.Size(417, 32);
        this.descriptionLabel.TabIndex = 1;
        this.descriptionLabel.Text = "An assistant to import passwords into your wallet from different sources.";
        this.nextButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        this.nextButton.BackColor = System.Drawing.Color.Transparent;
        this.nextButton.DialogResult = DialogResult.OK;
        this.nextButton.Location = new System.Drawing.Point(324, 328);
        this.nextButton.Name = "m_btnNext";
        this.nextButton.Size = new System.Drawing.Size(105, 25);
        this.nextButton.TabIndex = 2;
        this.nextButton.Text = "Next >";
        this.nextButton.UseVisualStyleBackColor = false;
        this.copyPicture.Anchor = (AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right;
        this.copyPicture.Image = (Image)resources.GetObject("m_picCopy.Image");
        this.copyPicture.Location = new System.Drawing.Point(12, 127);
        this.copyPicture.Name = "m_picCopy";
        this.copyPicture.Size = new System.Drawing.Size(417, 125);
        this.copyPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
        this.copyPicture.TabIndex = 3;
        this.copyPicture.TabStop = false;
        this.keepOpenCheckBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        this.keepOpenCheckBox.BackColor = System.Drawing.Color.Transparent;
        this.keepOpenCheckBox.Location = new System.Drawing.Point(13, 331);
        this.keepOpenCheckBox.Name = "m_cbCollapsed";
        this.keepOpenCheckBox.Size = new System.Drawing.Size(305, 18);
        this.keepOpenCheckBox.TabIndex = 4;
        this.keepOpenCheckBox.Text = "Keep the original wallet open until all passwords have been imported";
        this.keepOpenCheckBox.UseVisualStyleBackColor = false;
        base.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
        base.AutoScaleMode = AutoScaleMode.Dpi;
        this.Caption = "Welcome";
        base.ClientSize = new System.Drawing.Size(441, 363);
        base.Controls.Add(this.keepOpenCheckBox);
        base.Controls.Add(this.copyPicture);
        base.Controls.Add(this.nextButton);
        base.Controls.Add(this.descriptionLabel);
        base.Controls.Add(this.welcomeLabel);
        base.Location = new System.Drawing.Point(0, 0);
        base.Name = "Welcome";
        base.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
        this.Text = "Welcome";
        ((System.ComponentModel.ISupportInitialize)(this.copyPicture)).EndInit();
        base.ResumeLayout(false);
        base.PerformLayout();
    }
}
