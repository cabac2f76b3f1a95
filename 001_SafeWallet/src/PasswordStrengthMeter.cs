/*
 * Control that scores a password from 0 to 100 and draws the score as a red-to-green gradient bar,
 * whitening the part above the score. SetPassword recalculates the score and repaints at once, and
 * GetStrength returns the last score.
 */
using System;
using System.Windows.Forms;

public sealed class PasswordStrengthMeter : System.Windows.Forms.Control
{
    private int strength;
    private System.Windows.Forms.ProgressBar progressBar;

    public PasswordStrengthMeter()
    {
        this.strength = 0;
        this.InitializeComponent();
        this.Paint += new System.Windows.Forms.PaintEventHandler(this.PasswordStrengthMeter_Paint);
    }

    public int GetStrength()
    {
        return this.strength;
    }

    public void SetPassword(string password)
    {
        this.strength = this.CalculateStrength(password);
        this.Refresh();
    }

    private int CalculateStrength(string password)
    {
        // Integer division comes first: every two characters add one, capped at 5, so ten or more
        // characters give the full factor. An empty password scores 0.
        float lengthFactor = System.Math.Min(password.Length / 2, 5);

        int upperCount = 0;
        int lowerCount = 0;
        int digitCount = 0;
        int otherCount = 0;

        // Each character falls into exactly one class; letters that are neither upper nor lower
        // case count as other.
        foreach (char c in password)
        {
            if (System.Char.IsUpper(c))
            {
                upperCount++;
            }
            else if (System.Char.IsLower(c))
            {
                lowerCount++;
            }
            else if (System.Char.IsDigit(c))
            {
                digitCount++;
            }
            else
            {
                otherCount++;
            }
        }

        // Upper and lower case score 3 or 4, digits and others 2 or 3, and the total is capped at
        // 10. For "Abc12345!": length factor 4, variety 3+4+3+2=12 capped to 10, variety factor 2,
        // score 8, result 80.
        float varietyScore = 0;
        varietyScore += upperCount >= 2 ? 4 : upperCount >= 1 ? 3 : 0;
        varietyScore += lowerCount >= 2 ? 4 : lowerCount >= 1 ? 3 : 0;
        varietyScore += digitCount >= 2 ? 3 : digitCount >= 1 ? 2 : 0;
        varietyScore += otherCount >= 2 ? 3 : otherCount >= 1 ? 2 : 0;

        varietyScore = System.Math.Min(varietyScore, 10);

        float varietyFactor = varietyScore / 5f;
        float score = varietyFactor * lengthFactor;

        return (int)(score * 10f);
    }

    private void PasswordStrengthMeter_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
    {
        System.Drawing.Pen borderPen = new System.Drawing.Pen(System.Drawing.Color.FromArgb(127, 157, 185), 1f);
        e.Graphics.DrawRectangle(borderPen, 0, 0, this.Width - 1, this.Height - 1);

        System.Drawing.Rectangle barRect = new System.Drawing.Rectangle(2, 2, this.Width - 4, this.Height - 4);
        System.Drawing.Brush gradientBrush = new System.Drawing.Drawing2D.LinearGradientBrush(barRect, System.Drawing.Color.FromArgb(228, 25, 48), System.Drawing.Color.FromArgb(10, 128, 42), System.Drawing.Drawing2D.LinearGradientMode.Horizontal);
        e.Graphics.FillRectangle(gradientBrush, barRect);

        // The blank width is the unscored share of the inner width. At width 104 and strength 80
        // it is 20, so white covers x 82 to 101.
        float emptyWidth = (this.Width - 4f) / 100f * (100f - this.strength);

        System.Drawing.Rectangle emptyRect = new System.Drawing.Rectangle(this.Width - (int)emptyWidth - 2, 2, (int)emptyWidth, this.Height - 4);
        System.Drawing.Brush emptyBrush = new System.Drawing.SolidBrush(System.Drawing.Color.White);
        e.Graphics.FillRectangle(emptyBrush, emptyRect);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && this.progressBar != null)
        {
            this.progressBar.Dispose();
        }

        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.progressBar = new System.Windows.Forms.ProgressBar();
    }
}
