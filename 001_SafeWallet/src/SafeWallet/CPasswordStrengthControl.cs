/*
 * Shows a password strength meter: SetPassword scores a string from 0 to 100 and stores it as the
 * progress bar's Position, and the Paint handler, attached in the constructor, draws a matching
 * label from "Very low" to "Very high" centred over the bar. The score combines password length
 * with how many character classes appear.
 */
namespace SafeWallet {
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    
    public class CPasswordStrengthControl : ProgressBarControl {

        private ProgressBarControl components;

        public CPasswordStrengthControl() {
            InitializeComponent();
            this.Paint += new PaintEventHandler(CPasswordStrengthControl_Paint);
        }

        /// <summary>
        /// Position takes the score directly, 0 to 100; Password must not be null, since its Length
        /// is read.
        /// </summary>
        public void SetPassword(string Password) {           
            Position = GetPasswordStrength(Password);
        }

        /// <summary>
        /// Score is classPoints / 5 × lengthPoints × 10, at most 10 / 5 × 5 × 10 = 100. For
        /// "Abc12345": length 8 gives 4 length points (the integer division drops any odd
        /// remainder); one upper (3), two lower (4), five digits (3) and no special (0) make 10;
        /// the score 2 × 4 = 8 returns 80.
        /// </summary>
        private int GetPasswordStrength(string Password) {
            //Half a point per character to a maximum of 5 points
            float lengthPoints = (float)Math.Min(Password.Length / 2, 5);
            
            //Contains
            int upper = 0, lower = 0, digits = 0, special = 0;
            // Each character lands in exactly one class, tested as upper, then lower, then digit;
            // anything else counts as special.
            foreach(char ch in Password) {
                if(char.IsUpper(ch)) 
                    upper += 1;
                else if(char.IsLower(ch)) 
                    lower += 1;
                else if(char.IsDigit(ch)) 
                    digits += 1;
                else 
                    special += 1;
            }
            
            float classPoints = 0;
            classPoints += upper >= 2 ? 4 : (upper >= 1 ? 3 : 0);    //upper: 4 > 3 > 0
            classPoints += lower >= 2 ? 4 : (lower >= 1 ? 3 : 0);    //lower: 4 > 3 > 0
            classPoints += digits >= 2 ? 3 : (digits >= 1 ? 2 : 0);  //digits: 3 > 2 > 0
            classPoints += special >= 2 ? 3 : (special >= 1 ? 2 : 0);//special: 3 > 2 > 0
            
            //More then 10 points result in 10 points.
            classPoints = Math.Min(classPoints, 10);
            
            //Calculate the Score: (Specials / 5) * Length
            float score = (classPoints / 5) * lengthPoints;

            //10 Points == 100
            return (int)(score * 10);
        }

        private void CPasswordStrengthControl_Paint(object sender, PaintEventArgs e) {
            string strengthText = "";
            // Bands use inclusive upper bounds: 20 reads "Very low", 21 reads "Low", and 80 reads
            // "High".
            if (this.Position <= 20) {
                strengthText = "Very low";
            } else if (this.Position <= 40) {
                strengthText = "Low";
            } else if (this.Position <= 60) {
                strengthText = "Medium";
            } else if (this.Position <= 80) {
                strengthText = "High";
            } else {
                strengthText = "Very high";
            }

            // The label is drawn across the whole control without wrapping, on top of what the bar
            // has already painted.
            Font f = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            RectangleF rectf = new RectangleF(0, 0, Width, Height);
            StringFormat stringFormat = new StringFormat();

            stringFormat.Alignment = StringAlignment.Center;
            stringFormat.FormatFlags = StringFormatFlags.NoWrap;
            stringFormat.LineAlignment = StringAlignment.Center;
            e.Graphics.DrawString(strengthText, f, Brushes.Black, rectf, stringFormat);

            this.Properties.StartColor = Color.Black;
            this.Properties.EndColor = Color.Black;
        }

        /// <summary>
        /// Disposes the inner bar created in InitializeComponent before the base cleanup runs.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            components = new ProgressBarControl();
        }
    }
}
