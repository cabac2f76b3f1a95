/*
 * Builds a wizard page that tells the user how to export passwords from another application. All
 * controls are created in code in the constructor and placed with DpiScaler and the page's own
 * Width and Height. Finish reports DialogResult.Cancel through RaiseResult, and Previous calls
 * RaiseCompleted. Each of these handlers detaches itself before reporting. The help link opens the
 * bundled help file, and the Paint handler draws the base class header and footer.
 */
using System;
using System.Windows.Forms;

/// <summary>
/// Wallet instructions page for migration of passwords.
/// </summary>
internal sealed class HelpDialog : WizardPage
{
    /// <summary>
    /// The finish button.
    /// </summary>
    private System.Windows.Forms.Button finishButton;

    /// <summary>
    /// The previous button.
    /// </summary>
    private System.Windows.Forms.Button previousButton;

    /// <summary>
    /// Static label describing how to export.
    /// </summary>
    private System.Windows.Forms.Label descriptionLabel;

    /// <summary>
    /// Label with link for help.
    /// </summary>
    private System.Windows.Forms.LinkLabel helpLink;

    /// <summary>
    /// Initializes a new instance of the HelpDialog class.
    /// </summary>
    /// <param name="owner">Specifies the owning window.</param>
    public HelpDialog(IWin32Window owner, int width, int height)
        : base(owner, "Wallet information", "How to export your passwords.", width, height)
    {
        // Layout is suspended while the controls are added and is resumed without an immediate
        // layout pass at the end of the constructor.
        base.SuspendLayout();

        this.descriptionLabel = new System.Windows.Forms.Label();
        this.descriptionLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.descriptionLabel.Location = new System.Drawing.Point(DpiScaler.ScaleX(46), DpiScaler.ScaleY(110));
        this.descriptionLabel.Name = "m_lblDescription1";
        // The width follows the page width. For example, on a 500-pixel-wide page at 1:1 scaling,
        // the label is 424 wide and starts at 46, which leaves a 30-pixel right margin.
        this.descriptionLabel.Size = new System.Drawing.Size(this.Width - DpiScaler.ScaleX(76), DpiScaler.ScaleY(110));
        this.descriptionLabel.TabIndex = 4;
        this.descriptionLabel.Text = ""
            + "Most password applications provide an export option. "
            + "Consult the help or documentation for your wallet application.";

        this.descriptionLabel.ForeColor = this.AccentColor;
        base.Controls.Add(this.descriptionLabel);

        this.helpLink = new System.Windows.Forms.LinkLabel();
        this.helpLink.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.5F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        // With AutoSize on, the link sizes itself to its text, so the Size set below may not hold.
        this.helpLink.AutoSize = true;
        this.helpLink.Location = new System.Drawing.Point(DpiScaler.ScaleX(46), DpiScaler.ScaleY(240));
        this.helpLink.Name = "m_lblLink";
        this.helpLink.Size = new System.Drawing.Size(this.Width - DpiScaler.ScaleX(100), DpiScaler.ScaleY(18));
        this.helpLink.TabIndex = 5;
        this.helpLink.TabStop = false;
        this.helpLink.Text = "Learn more about exporting SafeWallet databases";
        this.helpLink.LinkClicked += new LinkLabelLinkClickedEventHandler(OnHelpLinkClicked);
        base.Controls.Add(this.helpLink);

        this.previousButton = new System.Windows.Forms.Button();
        this.finishButton = new System.Windows.Forms.Button();

        // Both buttons sit 42 scaled pixels above the page bottom. Previous is 12 pixels in from
        // the left, and Finish starts at Width minus 117, so its 105-pixel width leaves a matching
        // 12-pixel right margin.
        this.previousButton.Location = new System.Drawing.Point(DpiScaler.ScaleX(12), this.Height - DpiScaler.ScaleY(42));
        this.previousButton.Name = "m_btnPrevious";
        this.previousButton.Size = new System.Drawing.Size(DpiScaler.ScaleX(105), DpiScaler.ScaleY(25));
        this.previousButton.TabIndex = 1;
        this.previousButton.Text = "< Previous";
        this.previousButton.UseVisualStyleBackColor = true;

        this.previousButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
        // Key presses on either button go to the base class HandleKeyDown.
        this.previousButton.KeyDown += new KeyEventHandler(this.HandleKeyDown);
        this.previousButton.Click += new EventHandler(OnPreviousClick);
        base.Controls.Add(this.previousButton);

        this.finishButton.Location = new System.Drawing.Point(this.Width - DpiScaler.ScaleX(117), this.Height - DpiScaler.ScaleY(42));
        this.finishButton.Name = "m_btnNext";
        this.finishButton.Size = new System.Drawing.Size(DpiScaler.ScaleX(105), DpiScaler.ScaleY(25));
        this.finishButton.TabIndex = 1;
        this.finishButton.Text = "Finish";
        this.finishButton.UseVisualStyleBackColor = true;

        this.finishButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
        this.finishButton.KeyDown += new KeyEventHandler(this.HandleKeyDown);
        this.finishButton.Click += new EventHandler(OnFinishClick);
        base.Controls.Add(this.finishButton);

        // The header and footer are drawn on every repaint, not once.
        this.Paint += new PaintEventHandler(OnPaintPage);

        this.TabStop = false;

        base.ResumeLayout(false);
    }

    /// <summary>
    /// Nothing to set up here; every control is already built in the constructor.
    /// </summary>
    public override void InitializeControls()
    {
    }

    private void OnPaintPage(object sender, PaintEventArgs e)
    {
        this.PaintHeader(e);
        base.PaintFooter(e);
    }

    /// <summary>
    /// Called when the Finish button has been clicked.
    /// </summary>
    private void OnFinishClick(object sender, EventArgs e)
    {
        // The handler detaches itself first, so a second click on Finish can't report the result
        // again.
        this.finishButton.Click -= new EventHandler(this.OnFinishClick);
        // Finishing from this page reports Cancel rather than OK.
        this.RaiseResult(DialogResult.Cancel);
    }

    /// <summary>
    /// Called when the Previous button has been clicked.
    /// </summary>
    private void OnPreviousClick(object sender, EventArgs e)
    {
        // The handler detaches itself first, so a repeated click can't signal completion twice.
        this.previousButton.Click -= new EventHandler(this.OnPreviousClick);
        this.RaiseCompleted();
    }

    /// <summary>
    /// Called when the help link should be launched.
    /// </summary>
    private void OnHelpLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        try
        {
            // Any failure while opening the help file is swallowed, so the click then has no
            // visible effect.
            Help.ShowHelp(this, "SafeWallet.chm");
        }
        catch
        {
        }
    }
}
