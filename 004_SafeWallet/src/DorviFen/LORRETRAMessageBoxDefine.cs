/*
 * Shows a white, centered dialog that paints a message in Tahoma and offers OK, Yes/No or
 * OK/Cancel buttons. The constructor builds the controls and measures the text to choose between
 * the normal 441×266 client size and a larger 540×300 window. It then shows and relabels the
 * buttons for the requested set. The Paint handler draws the text into an area the same size as
 * the one IsTextFits measured, and each button's DialogResult closes the dialog and returns the
 * caller's answer.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SafeWallet;

namespace DorviFen
{
  public class LORRETRAMessageBoxDefine : LORRETRABaseMessageBox
  {
    // Designer-related Variables------------------------------
    private System.ComponentModel.IContainer components;
    /// <summary>
    /// All three buttons start hidden, and the constructor shows only those the requested set
    /// needs, so OK and No can share one location.
    /// </summary>
    private System.Windows.Forms.Button cButtonOK;
    private System.Windows.Forms.Button cButtonYes;
    private System.Windows.Forms.Button cButtonNo;
    // End of Designer-related Variables------------------------

    private String m_Text;
    private MessageBoxDefaultButton m_msgDefaultButton;

    protected override void Dispose(Boolean disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      cButtonOK = new System.Windows.Forms.Button();
      cButtonYes = new System.Windows.Forms.Button();
      cButtonNo = new System.Windows.Forms.Button();
      this.SuspendLayout();
      //'cButtonOK
      this.cButtonOK.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
      this.cButtonOK.BackColor = System.Drawing.Color.Transparent;
      this.cButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.cButtonOK.Location = new System.Drawing.Point(335, 231);
      this.cButtonOK.Margin = new System.Windows.Forms.Padding(48, 22, 48, 22);
      this.cButtonOK.Name = "cButtonOK";
      this.cButtonOK.Size = new System.Drawing.Size(95, 25);
      this.cButtonOK.TabIndex = 17;
      this.cButtonOK.Text = "OK";
      this.cButtonOK.UseVisualStyleBackColor = false;
      this.cButtonOK.Visible = false;
      //'cButtonYes
      this.cButtonYes.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
      this.cButtonYes.BackColor = System.Drawing.Color.Transparent;
      this.cButtonYes.DialogResult = System.Windows.Forms.DialogResult.Yes;
      this.cButtonYes.Location = new System.Drawing.Point(232, 231);
      this.cButtonYes.Margin = new System.Windows.Forms.Padding(48, 22, 48, 22);
      this.cButtonYes.Name = "cButtonYes";
      this.cButtonYes.Size = new System.Drawing.Size(95, 25);
      this.cButtonYes.TabIndex = 17;
      this.cButtonYes.Text = "Yes";
      this.cButtonYes.UseVisualStyleBackColor = false;
      this.cButtonYes.Visible = false;
      //'cButtonNo
      this.cButtonNo.BackColor = System.Drawing.Color.Transparent;
      this.cButtonNo.DialogResult = System.Windows.Forms.DialogResult.No;
      this.cButtonNo.Location = new System.Drawing.Point(335, 231);
      this.cButtonNo.Margin = new System.Windows.Forms.Padding(48, 22, 48, 22);
      this.cButtonNo.Name = "cButtonNo";
      this.cButtonNo.Size = new System.Drawing.Size(95, 25);
      this.cButtonNo.TabIndex = 17;
      this.cButtonNo.Text = "No";
      this.cButtonNo.UseVisualStyleBackColor = false;
      this.cButtonNo.Visible = false;
      //'LORRETRAMessageBoxDefine
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.BackColor = System.Drawing.Color.White;
      this.ClientSize = new System.Drawing.Size(441, 266);
      this.Controls.Add(this.cButtonOK);
      this.Controls.Add(this.cButtonYes);
      this.Controls.Add(this.cButtonNo);
      this.Location = new System.Drawing.Point(0, 0);
      this.Margin = new System.Windows.Forms.Padding(48, 22, 48, 22);
      this.Name = "LORRETRAMessageBoxDefine";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Paint += this.LORRETRAMessageBoxSimple_Paint;
      this.Shown += this.LORRETRAMessageBoxDefine_Shown;
      this.ResumeLayout(false);
    }

    public LORRETRAMessageBoxDefine(String msgTitle, String msgCaption, String msgText,
                                MessageBoxButtons msgBoxButtons, MessageBoxDefaultButton msgDefaultButton)
    {
      // InitializeComponent sets the normal size. It runs before IsTextFits, which measures
      // against the current client area, and before the larger size, which it would reset.
      this.InitializeComponent();

      // The fit check runs once against the normal size, and the enlarged window is not measured
      // again.
      if (!IsTextFits(msgText))
      {
        this.Width = 540;
        this.Height = 300;
      }

      this.Text = msgTitle;
      m_msgDefaultButton = msgDefaultButton;
      this.Caption = msgCaption;
      m_Text = msgText;

      // Every caller gets the warning image, read from the assembly's embedded resources.
      MessageImage = System.Drawing.Image.FromStream(this.GetType().Assembly.GetManifestResourceStream("DorviFen.Resources.message_box_warning_72_72.png"));

      switch (msgBoxButtons)
      {
        case MessageBoxButtons.OK:
          cButtonOK.Visible = true;
          break;

        case MessageBoxButtons.OKCancel:
        case MessageBoxButtons.YesNo:

          cButtonYes.Visible = true;
          cButtonNo.Visible = true;

          // OKCancel reuses the Yes/No pair, and changing their labels and DialogResult values
          // makes ShowDialog return OK or Cancel instead of Yes or No.
          if (msgBoxButtons == MessageBoxButtons.OKCancel)
          {
            // "Yes" -> "OK"
            this.cButtonYes.Text = "OK";
            this.cButtonYes.DialogResult = DialogResult.OK;

            // "No" -> "Cancel"
            this.cButtonNo.Text = "Cancel";
            this.cButtonNo.DialogResult = DialogResult.Cancel;
          }

          // The default button only sets tab order: Button1 gives the left Yes button tab index 1,
          // Button2 gives it to the right No button, and any other value leaves both at 17.
          switch (msgDefaultButton)
          {
            case MessageBoxDefaultButton.Button1:
              cButtonNo.TabIndex = 2;
              cButtonYes.TabIndex = 1;
              break;
            case MessageBoxDefaultButton.Button2:
              cButtonNo.TabIndex = 1;
              cButtonYes.TabIndex = 2;
              break;
          }

          break;
      }
    }

    /// <summary>
    /// Returns true only when the measured text fits the layout area in width and height, every
    /// character was laid out, and the line count times the font height stays within the area; for
    /// example, 12 lines of a 13-pixel font need 156 pixels and fail in a 146-pixel-high area.
    /// </summary>
    private Boolean IsTextFits(String Text)
    {
      System.Drawing.Font drawFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular,
                                                             System.Drawing.GraphicsUnit.Point, (Byte) 0);

      var layoutSize = new System.Drawing.SizeF(ClientRectangle.Width - DPIScale.X(110), ClientRectangle.Height - DPIScale.Y(120));

      var drawFormat = new System.Drawing.StringFormat();
      drawFormat.Alignment = System.Drawing.StringAlignment.Near;
      drawFormat.LineAlignment = System.Drawing.StringAlignment.Near;

      System.Drawing.Graphics g = this.CreateGraphics();
      Int32 numChars, numLines;
      System.Drawing.SizeF stringSize = g.MeasureString(Text, drawFont, layoutSize, drawFormat, out numChars, out numLines);

      return layoutSize.Height >= stringSize.Height && layoutSize.Width >= stringSize.Width &&
             numChars == Text.Length && numLines * drawFont.Height <= layoutSize.Height;
    }

    /// <summary>
    /// Draws m_Text wrapped in a rectangle whose size must match the layout size in IsTextFits, or
    /// text judged to fit could be clipped.
    /// </summary>
    private void LORRETRAMessageBoxSimple_Paint(System.Object sender, System.Windows.Forms.PaintEventArgs e)
    {
      System.Drawing.Font drawFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular,
                                                             System.Drawing.GraphicsUnit.Point, (Byte) 0);
      System.Drawing.Brush drawBrush = new System.Drawing.SolidBrush(System.Drawing.Color.
                                        FromArgb(0x00, 0x6a, 0x9b));

      System.Drawing.Rectangle drawRect = new System.Drawing.Rectangle(DPIScale.X(98), DPIScale.Y(60), 
                                                                       ClientRectangle.Width - DPIScale.X(110),
                                                                       ClientRectangle.Height - DPIScale.Y(120));

      var drawFormat = new System.Drawing.StringFormat();
      drawFormat.Alignment = System.Drawing.StringAlignment.Near;
      drawFormat.LineAlignment = System.Drawing.StringAlignment.Near;

      e.Graphics.DrawString(m_Text, drawFont, drawBrush, drawRect, drawFormat);
    }

    private void LORRETRAMessageBoxDefine_Shown(System.Object sender, System.EventArgs e)
    {
    }
  }
}
