/*
 * Shows a borderless, topmost countdown that slides up at the bottom-right of the screen's working
 * area and closes with DialogResult.OK after 30 one-second ticks. The constructor starts the
 * countdown and parks the form off-screen. Shown snapshots the form, controls included, into a
 * bitmap, then hides the controls and starts the 40 ms slide timer. The sixth slide tick restores
 * full height and the controls. Paint draws the snapshot during the slide and a frame otherwise.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace SafeWallet
{
    public partial class AutoLockNotification : DevExpress.XtraEditors.XtraForm
    {
        private int m_lockCounter;
        private int slidingCounter;
        private Rectangle waRect;
        private int verticalStep;
        private Bitmap osBitmap;
        private int originCy;
        private const int LOCK_TIME_OUT_SECONDS = 30;
        private const int SLIDE_STEPS = 6;

        /// <summary>
        /// Setting the counter also moves the progress bar, which fills as time runs out: counter
        /// 30 gives position 0, and counter 25 gives 5.
        /// </summary>
        private int lockCounter
        {
            get { return this.m_lockCounter; }
            set
            {
                this.m_lockCounter = value;
                progressBarControl1.Position = LOCK_TIME_OUT_SECONDS - this.m_lockCounter;
            }
        }

        public AutoLockNotification()
        {
            InitializeComponent();
            this.lockCounter = LOCK_TIME_OUT_SECONDS;
            this.progressBarControl1.Properties.Maximum = LOCK_TIME_OUT_SECONDS;
            this.progressBarControl1.Properties.Minimum = 0;
            this.timerAutolockCounter.Start();
            this.buttonCloseNow.Focus();
            // because of the sliding down effect, the size and
            // the position are set here totaly separately from
            // the designer file.
            waRect = new Rectangle();
            waRect = System.Windows.Forms.Screen.GetWorkingArea(waRect);
            // Integer division: for a height of 184 the step is 30, so the slide frames are 30, 60
            // … 150 pixels tall before the final full-height frame.
            verticalStep = this.Height / SLIDE_STEPS;
            slidingCounter = 0;
            this.Location = new Point(-this.Width, -this.Height);
            originCy = this.Height;
        }

        private void timerAutolockCounter_Tick( Object sender, EventArgs e )
        {
            this.lockCounter--;
            // Reached on the 30th tick; OK is the same result as pressing Lock Now.
            if (this.lockCounter == 0)
            {
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                this.Close();
            }
            else
            {
                this.labelLockingInCounter.Text = this.lockCounter.ToString() + " seconds left";
            }
        }

        private void timerSlidingEffect_Tick(Object sender, EventArgs e)
        {
            slidingCounter++;
            if (slidingCounter == SLIDE_STEPS)
            {
                // The last step uses the full height saved in originCy, because six truncated
                // steps can fall short of it (6 × 30 = 180 < 184).
                this.SetBounds(waRect.Width - this.Width, waRect.Height - originCy, this.Width, originCy);
                foreach (Control control in this.Controls)
                {
                    control.Show();
                }
                timerSlidingEffect.Stop();
            }
            else
            {
                this.SetBounds(waRect.Width - this.Width, waRect.Height - verticalStep * slidingCounter, this.Width, verticalStep * slidingCounter);
            }
        }

        private void AutoLockNotification_Paint(object sender, PaintEventArgs e)
        {
            // only when shown and sliding
            if ((slidingCounter < SLIDE_STEPS) && (slidingCounter > 0))
            {
                // Drawn unscaled at the origin, so only the top rows of the snapshot that fit the
                // current height appear.
                e.Graphics.DrawImageUnscaled(osBitmap, 0, 0);
            }
            else
            {
                // draw frame
                Pen p = new Pen(Color.FromArgb(20, 20, 80), 1f);
                Rectangle rect = new Rectangle(0, 0, this.Width - 1, this.Height - 1);
                e.Graphics.DrawRectangle(p, rect);
            }
        }

        private void AutoLockNotification_Shown(object sender, EventArgs e)
        {
            // Prepare the bitmap for the future animation
            osBitmap = new Bitmap(this.Width, this.Height);
            this.DrawToBitmap(osBitmap, this.ClientRectangle);
            foreach (Control control in this.Controls)
            {
                control.Hide();
            }
            timerSlidingEffect.Start();
        }
    }
}
