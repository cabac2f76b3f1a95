/*
 * Two dialog forms sit on a shared painted look. The base form paints a background through
 * LORRETRAExtendedGrfx, an optional 72x72 image at the top left and a bold caption to its right,
 * and it repaints whenever Caption or MessageImage is set. The derived form adds an OK button and
 * a block of body text. It picks a 420x240 or a 540x300 size, depending on whether the text fits,
 * before its layout runs. It also loads a warning image from an embedded resource.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DorviFen
{
    public class LORRETRABaseMessageBox : Form
    {
        private string m_Caption;
        private System.ComponentModel.IContainer components;
        private System.Drawing.Image m_MessageImage;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 266);
            this.BackColor = System.Drawing.Color.White;
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            this.Name = "LORRETRABaseMessageBox";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Paint += new System.Windows.Forms.PaintEventHandler(LORRETRAMessageBox_Paint);
            this.ResumeLayout(false);
        }
        public string Caption
        {
            set
            {
                m_Caption = value;
                // Invalidate followed by Update repaints right away, so a caption changed on a
                // visible dialog shows without waiting for the next paint message.
                Invalidate();
                Update();
            }
            get
            {
                return m_Caption;
            }
        }
        public Image MessageImage
        {
            set
            {
                m_MessageImage = value;
                Invalidate();
                Update();
            }
            get
            {
                return m_MessageImage;
            }
        }
        public LORRETRABaseMessageBox()
        {
            InitializeComponent();
        }
        private void LORRETRAMessageBox_Paint(object sender, PaintEventArgs e)
        {
            LORRETRAExtendedGrfx.DrawBackgroundStripes(e.Graphics, ClientRectangle.Width, ClientRectangle.Height, 45, 45);
			
			if (m_MessageImage != null)
				e.Graphics.DrawImage(m_MessageImage, 12, 12, 72, 72);
			
            Font     fntCaption   = new Font("Tahoma", 9.75f, FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			Brush    brsCaption   = new SolidBrush(Color.FromArgb(0, 106, 155));
			// The caption starts at x 98, to the right of the image drawn from x 12 to x 84.
			// NoWrap keeps it on one line.
			Rectangle rectCaption = new Rectangle(98, 14, Width - 85, 22);
            StringFormat frmat    = new StringFormat();
                        frmat.Alignment = StringAlignment.Near;
                        frmat.FormatFlags = StringFormatFlags.NoWrap;
                        frmat.LineAlignment = StringAlignment.Near;

            e.Graphics.DrawString(m_Caption, fntCaption, brsCaption, rectCaption, frmat);
        }
    }

    public class LORRETRAMessageBoxDefine : LORRETRABaseMessageBox
    {
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button cButtonOK;
        private string m_Text;
        
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.SuspendLayout();
			this.cButtonOK = new System.Windows.Forms.Button();
			
			this.cButtonOK.BackColor = System.Drawing.Color.Transparent;
			this.cButtonOK.Location = new System.Drawing.Point(this.ClientRectangle.Width - 95, this.ClientRectangle.Height - 35);
			this.cButtonOK.Name = "buttonContinueSync";
			this.cButtonOK.Size = new System.Drawing.Size(85, 25);
			this.cButtonOK.TabIndex = 17;
			this.cButtonOK.Text = "OK";
			this.cButtonOK.UseVisualStyleBackColor = false;
			this.cButtonOK.Click += new System.EventHandler(this.cButtonOK_Click);
			
            this.Controls.Add(this.cButtonOK);

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			MaximizeBox = false;
			MinimizeBox = false;
            this.Name = "LORRETRAMessageBox";
			ShowIcon = false;
            ShowInTaskbar = false;
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
			
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.LORRETRAMessageBoxSimple_Paint);
            this.ResumeLayout(false);
        }
        public LORRETRAMessageBoxDefine(string msgTitle, string msgCaption, string msgText)
        {
            Width  = 420;
            Height = 240;

			// IsTextFits measures against the client area of the 420x240 size just set. When the
			// text does not fit, the form grows once to 540x300 and the text is not measured
			// again.
			if (!IsTextFits(msgText))
			{
				Width  = 540;
				Height = 300;
			}

			// The layout runs after the size is chosen because the OK button is placed 95 and 35
			// pixels in from the client area's right and bottom edges.
			InitializeComponent();

            Text = msgTitle;
            Caption = msgCaption;
            m_Text = msgText;
            
            MessageImage = Image.FromStream(GetType().Assembly.GetManifestResourceStream("DorviFen.Resources.message_box_warning_72_72.png"));
        }
        private bool IsTextFits(string Text)
        {
			Font fntTextDisp = new Font("Tahoma", 8.25f, FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			SizeF layoutSize = new SizeF(ClientRectangle.Width - 110, ClientRectangle.Height - 120);
			StringFormat format = new StringFormat();
						format.Alignment = StringAlignment.Near;
						format.LineAlignment = StringAlignment.Near;

			Graphics gComptation = CreateGraphics();
			int intChars;
			int intLines;
    		SizeF sValue = gComptation.MeasureString(Text, fntTextDisp, layoutSize, format, out intChars, out intLines);
			// The text fits only if all four tests pass: the measured height and width fit the
			// area, every character was laid out, and the line count times the font height fits
			// the height.
			return layoutSize.Height >= sValue.Height & layoutSize.Width >= sValue.Width & intChars == Text.Length & (intLines * fntTextDisp.Height) <= layoutSize.Height;
        }
        private void LORRETRAMessageBoxSimple_Paint(object sender, PaintEventArgs e)
        {
			Font fntTextDisp = new Font("Tahoma", 8.25f, FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			Brush    brsText    = new SolidBrush(Color.FromArgb(0, 106, 155));
			// This rectangle has the same size as the layout area in IsTextFits, so the text that
			// was measured is the text that gets drawn.
			Rectangle rectTextDisp = new Rectangle(98, 60, ClientRectangle.Width - 110, ClientRectangle.Height - 120);
			StringFormat format = new StringFormat();
						format.Alignment = StringAlignment.Near;
						format.LineAlignment = StringAlignment.Near;
						
            e.Graphics.DrawString(m_Text, fntTextDisp, brsText, rectTextDisp, format);
		}
        private void cButtonOK_Click(object sender, System.EventArgs args)
        {
			// Setting DialogResult closes a form that was shown with ShowDialog and returns OK to
			// the caller.
			this.DialogResult = DialogResult.OK;
        }
    }
}
