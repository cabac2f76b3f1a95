namespace SafeWallet
{
    partial class CardEditForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.panel1 = new System.Windows.Forms.Panel();
            this.buttonEditField = new DevExpress.XtraEditors.SimpleButton();
            this.buttonSave = new DevExpress.XtraEditors.SimpleButton();
            this.buttonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.buttonMoveFieldDowd = new DevExpress.XtraEditors.SimpleButton();
            this.buttonMoveFieldUp = new DevExpress.XtraEditors.SimpleButton();
            this.buttonRemoveField = new DevExpress.XtraEditors.SimpleButton();
            this.buttonNewField = new DevExpress.XtraEditors.SimpleButton();
            this.buttonModfiyIcon = new DevExpress.XtraEditors.SimpleButton();
            this.panel3 = new System.Windows.Forms.Panel();
            this.pictureBoxCardIcon = new System.Windows.Forms.PictureBox();
            this.textBoxCardTitle = new DevExpress.XtraEditors.TextEdit();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panelCardContainer = new System.Windows.Forms.Panel();
            this.pnlCardProperties = new System.Windows.Forms.TableLayoutPanel();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCardIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxCardTitle.Properties)).BeginInit();
            this.panel2.SuspendLayout();
            this.panelCardContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.DefaultExt = "swlt";
            this.openFileDialog1.Filter = "SafeWallet files|*.swlt|All files|*.*";
            this.openFileDialog1.InitialDirectory = ".";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.buttonEditField);
            this.panel1.Controls.Add(this.buttonSave);
            this.panel1.Controls.Add(this.buttonCancel);
            this.panel1.Controls.Add(this.buttonMoveFieldDowd);
            this.panel1.Controls.Add(this.buttonMoveFieldUp);
            this.panel1.Controls.Add(this.buttonRemoveField);
            this.panel1.Controls.Add(this.buttonNewField);
            this.panel1.Controls.Add(this.buttonModfiyIcon);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Location = new System.Drawing.Point(514, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(100, 493);
            this.panel1.TabIndex = 8;
            // 
            // buttonEditField
            // 
            this.buttonEditField.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonEditField.Location = new System.Drawing.Point(2, 86);
            this.buttonEditField.Name = "buttonEditField";
            this.buttonEditField.Size = new System.Drawing.Size(89, 25);
            this.buttonEditField.TabIndex = 5;
            this.buttonEditField.Text = "Edit Field...";
            this.buttonEditField.Click += new System.EventHandler(this.buttonEditField_Click);
            this.buttonEditField.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CardEditForm_KeyDown);
            // 
            // buttonSave
            // 
            this.buttonSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSave.Location = new System.Drawing.Point(2, 430);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(89, 25);
            this.buttonSave.TabIndex = 9;
            this.buttonSave.Text = "Save";
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            this.buttonSave.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CardEditForm_KeyDown);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.Location = new System.Drawing.Point(2, 461);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(89, 25);
            this.buttonCancel.TabIndex = 10;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            this.buttonCancel.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CardEditForm_KeyDown);
            // 
            // buttonMoveFieldDowd
            // 
            this.buttonMoveFieldDowd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonMoveFieldDowd.Location = new System.Drawing.Point(2, 195);
            this.buttonMoveFieldDowd.Name = "buttonMoveFieldDowd";
            this.buttonMoveFieldDowd.Size = new System.Drawing.Size(89, 25);
            this.buttonMoveFieldDowd.TabIndex = 8;
            this.buttonMoveFieldDowd.Text = "Down";
            this.buttonMoveFieldDowd.Click += new System.EventHandler(this.buttonMoveFieldDowd_Click);
            this.buttonMoveFieldDowd.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CardEditForm_KeyDown);
            // 
            // buttonMoveFieldUp
            // 
            this.buttonMoveFieldUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonMoveFieldUp.Location = new System.Drawing.Point(2, 166);
            this.buttonMoveFieldUp.Name = "buttonMoveFieldUp";
            this.buttonMoveFieldUp.Size = new System.Drawing.Size(89, 25);
            this.buttonMoveFieldUp.TabIndex = 7;
            this.buttonMoveFieldUp.Text = "Up";
            this.buttonMoveFieldUp.Click += new System.EventHandler(this.buttonMoveFieldUp_Click);
            this.buttonMoveFieldUp.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CardEditForm_KeyDown);
            // 
            // buttonRemoveField
            // 
            this.buttonRemoveField.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonRemoveField.Location = new System.Drawing.Point(2, 117);
            this.buttonRemoveField.Name = "buttonRemoveField";
            this.buttonRemoveField.Size = new System.Drawing.Size(89, 25);
            this.buttonRemoveField.TabIndex = 6;
            this.buttonRemoveField.Text = "Remove";
            this.buttonRemoveField.Click += new System.EventHandler(this.buttonRemoveField_Click);
            this.buttonRemoveField.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CardEditForm_KeyDown);
            // 
            // buttonNewField
            // 
            this.buttonNewField.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonNewField.Location = new System.Drawing.Point(2, 55);
            this.buttonNewField.Name = "buttonNewField";
            this.buttonNewField.Size = new System.Drawing.Size(89, 25);
            this.buttonNewField.TabIndex = 4;
            this.buttonNewField.Text = "New Field...";
            this.buttonNewField.Click += new System.EventHandler(this.buttonNewField_Click);
            this.buttonNewField.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CardEditForm_KeyDown);
            // 
            // buttonModfiyIcon
            // 
            this.buttonModfiyIcon.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonModfiyIcon.Location = new System.Drawing.Point(2, 18);
            this.buttonModfiyIcon.Name = "buttonModfiyIcon";
            this.buttonModfiyIcon.Size = new System.Drawing.Size(89, 25);
            this.buttonModfiyIcon.TabIndex = 3;
            this.buttonModfiyIcon.Text = "Modify Icon...";
            this.buttonModfiyIcon.Click += new System.EventHandler(this.buttonModfiyIcon_Click);
            this.buttonModfiyIcon.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CardEditForm_KeyDown);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.pictureBoxCardIcon);
            this.panel3.Controls.Add(this.textBoxCardTitle);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(514, 48);
            this.panel3.TabIndex = 1;
            // 
            // pictureBoxCardIcon
            // 
            this.pictureBoxCardIcon.Location = new System.Drawing.Point(8, 12);
            this.pictureBoxCardIcon.Name = "pictureBoxCardIcon";
            this.pictureBoxCardIcon.Size = new System.Drawing.Size(32, 32);
            this.pictureBoxCardIcon.TabIndex = 8;
            this.pictureBoxCardIcon.TabStop = false;
            // 
            // textBoxCardTitle
            // 
            this.textBoxCardTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxCardTitle.Location = new System.Drawing.Point(50, 18);
            this.textBoxCardTitle.Name = "textBoxCardTitle";
            this.textBoxCardTitle.Properties.Appearance.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxCardTitle.Properties.Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxCardTitle.Properties.Appearance.Options.UseFont = true;
            this.textBoxCardTitle.Properties.Appearance.Options.UseForeColor = true;
            this.textBoxCardTitle.Size = new System.Drawing.Size(454, 21);
            this.textBoxCardTitle.TabIndex = 1;
            this.textBoxCardTitle.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxCardTitle_KeyDown);
            // 
            // panel2
            // 
            this.panel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panel2.Controls.Add(this.panelCardContainer);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 48);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new System.Windows.Forms.Padding(8);
            this.panel2.Size = new System.Drawing.Size(514, 445);
            this.panel2.TabIndex = 2;
            // 
            // panelCardContainer
            // 
            this.panelCardContainer.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelCardContainer.BackColor = System.Drawing.Color.FromArgb(160, 196, 235);
            this.panelCardContainer.Controls.Add(this.pnlCardProperties);
            this.panelCardContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelCardContainer.Location = new System.Drawing.Point(8, 8);
            this.panelCardContainer.Name = "panelCardContainer";
            this.panelCardContainer.Padding = new System.Windows.Forms.Padding(1);
            this.panelCardContainer.Size = new System.Drawing.Size(498, 429);
            this.panelCardContainer.TabIndex = 10;
            this.panelCardContainer.TabStop = true;
            // 
            // pnlCardProperties
            // 
            this.pnlCardProperties.AutoScroll = true;
            this.pnlCardProperties.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlCardProperties.BackColor = System.Drawing.SystemColors.Window;
            this.pnlCardProperties.ColumnCount = 1;
            this.pnlCardProperties.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.pnlCardProperties.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCardProperties.Location = new System.Drawing.Point(1, 1);
            this.pnlCardProperties.Margin = new System.Windows.Forms.Padding(1, 0, 1, 1);
            this.pnlCardProperties.Name = "pnlCardProperties";
            this.pnlCardProperties.Padding = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.pnlCardProperties.RowCount = 1;
            this.pnlCardProperties.Size = new System.Drawing.Size(496, 427);
            this.pnlCardProperties.TabIndex = 3;
            this.pnlCardProperties.TabStop = true;
            // 
            // CardEditForm
            // 
            this.Appearance.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Appearance.Options.UseFont = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(614, 493);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel1);
            this.LookAndFeel.SkinName = "Blue";
            this.LookAndFeel.UseDefaultLookAndFeel = false;
            this.MinimizeBox = false;
            this.Name = "CardEditForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Card Editor";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CardEditForm_KeyDown);
            this.panel1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCardIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxCardTitle.Properties)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panelCardContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraEditors.SimpleButton buttonEditField;
        private DevExpress.XtraEditors.SimpleButton buttonSave;
        private DevExpress.XtraEditors.SimpleButton buttonCancel;
        private DevExpress.XtraEditors.SimpleButton buttonMoveFieldDowd;
        private DevExpress.XtraEditors.SimpleButton buttonMoveFieldUp;
        private DevExpress.XtraEditors.SimpleButton buttonRemoveField;
        private DevExpress.XtraEditors.SimpleButton buttonNewField;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.PictureBox pictureBoxCardIcon;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panelCardContainer;
        private System.Windows.Forms.TableLayoutPanel pnlCardProperties;
        private DevExpress.XtraEditors.SimpleButton buttonModfiyIcon;
        private DevExpress.XtraEditors.TextEdit textBoxCardTitle;
    }
}
