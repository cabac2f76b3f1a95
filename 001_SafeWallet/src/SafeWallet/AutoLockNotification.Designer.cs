namespace SafeWallet
{
    partial class AutoLockNotification
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AutoLockNotification));
            this.progressBarControl1 = new DevExpress.XtraEditors.ProgressBarControl();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonCloseNow = new DevExpress.XtraEditors.SimpleButton();
            this.buttonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.labelLockingInCounter = new System.Windows.Forms.Label();
            this.timerAutolockCounter = new System.Windows.Forms.Timer(this.components);
            this.timerSlidingEffect = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // progressBarControl1
            // 
            this.progressBarControl1.EditValue = 30;
            this.progressBarControl1.Location = new System.Drawing.Point(8, 122);
            this.progressBarControl1.Name = "progressBarControl1";
            this.progressBarControl1.Properties.Maximum = 30;
            this.progressBarControl1.Size = new System.Drawing.Size(206, 20);
            this.progressBarControl1.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(5, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(209, 66);
            this.label1.TabIndex = 2;
            this.label1.Text = "SafeWallet is running at the background with an opened wallet. To prevent other p" +
                "eople from viewing your wallet it will be locked within 30 seconds.";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(8, 7);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(206, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "SafeWallet Auto-Lock";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonCloseNow
            // 
            this.buttonCloseNow.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonCloseNow.Location = new System.Drawing.Point(48, 149);
            this.buttonCloseNow.Name = "buttonCloseNow";
            this.buttonCloseNow.Size = new System.Drawing.Size(80, 25);
            this.buttonCloseNow.TabIndex = 0;
            this.buttonCloseNow.Text = "Lock Now";
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(134, 149);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(80, 25);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Cancel";
            // 
            // labelLockingInCounter
            // 
            this.labelLockingInCounter.ForeColor = System.Drawing.Color.Red;
            this.labelLockingInCounter.Location = new System.Drawing.Point(8, 99);
            this.labelLockingInCounter.Name = "labelLockingInCounter";
            this.labelLockingInCounter.Size = new System.Drawing.Size(206, 16);
            this.labelLockingInCounter.TabIndex = 5;
            this.labelLockingInCounter.Text = "30 seconds left";
            this.labelLockingInCounter.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // timerAutolockCounter
            // 
            this.timerAutolockCounter.Interval = 1000;
            this.timerAutolockCounter.Tick += new System.EventHandler(this.timerAutolockCounter_Tick);
            // 
            // timerSlidingEffect
            // 
            this.timerSlidingEffect.Interval = 40;
            this.timerSlidingEffect.Tick += new System.EventHandler(this.timerSlidingEffect_Tick);
            // 
            // AutoLockNotification
            // 
            this.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(222, 184);
            this.Controls.Add(this.labelLockingInCounter);
            this.Controls.Add(this.buttonCloseNow);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.progressBarControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.LookAndFeel.SkinName = "Blue";
            this.LookAndFeel.UseDefaultLookAndFeel = false;
            this.Name = "AutoLockNotification";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Wallet Idel Notification";
            this.TopMost = true;
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.AutoLockNotification_Paint);
            this.Shown += new System.EventHandler(this.AutoLockNotification_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.ProgressBarControl progressBarControl1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraEditors.SimpleButton buttonCloseNow;
        private DevExpress.XtraEditors.SimpleButton buttonCancel;
        private System.Windows.Forms.Label labelLockingInCounter;
        private System.Windows.Forms.Timer timerAutolockCounter;
        private System.Windows.Forms.Timer timerSlidingEffect;
    }
}
