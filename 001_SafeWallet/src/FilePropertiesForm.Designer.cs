public sealed partial class FilePropertiesForm
{
    /// <summary>
    /// 必需的设计器变量。
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    private System.Windows.Forms.Label filesValueLabel;
    private System.Windows.Forms.Label filesLabel;
    private System.Windows.Forms.Label foldersValueLabel;
    private System.Windows.Forms.Label foldersLabel;
    private System.Windows.Forms.Label sizeValueLabel;
    private System.Windows.Forms.Label sizeLabel;
    private System.Windows.Forms.Label pathLabel;
    private System.Windows.Forms.Button locateButton;
    private System.Windows.Forms.TextBox pathTextBox;
    private System.Windows.Forms.Button copyPathButton;
    private System.Windows.Forms.Label modifiedValueLabel;
    private System.Windows.Forms.Label modifiedLabel;
    private System.Windows.Forms.Label versionValueLabel;
    private System.Windows.Forms.Label versionLabel;
    private System.Windows.Forms.Button okButton;
    private System.Windows.Forms.Label statisticsHeaderLabel;
    private System.Windows.Forms.Label nameLabel;
    private System.Windows.Forms.TextBox nameTextBox;
    private System.Windows.Forms.Button passwordButton;
    private System.Windows.Forms.Button iconButton;
    private System.Windows.Forms.PictureBox iconPictureBox;
    private System.Windows.Forms.Label accessHeaderLabel;
    private System.Windows.Forms.CheckBox hiddenCheckBox;

    /// <summary>
    /// 清理正在使用的所有资源。
    /// </summary>
    /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region 组件设计器生成的代码

    /// <summary>
    /// 设计器支持所需的方法 - 不要
    /// 使用代码编辑器修改此方法的内容。
    /// </summary>
    private void InitializeComponent()
    {
        this.modifiedValueLabel = new System.Windows.Forms.Label();
        this.modifiedLabel = new System.Windows.Forms.Label();
        this.versionValueLabel = new System.Windows.Forms.Label();
        this.versionLabel = new System.Windows.Forms.Label();
        this.filesValueLabel = new System.Windows.Forms.Label();
        this.filesLabel = new System.Windows.Forms.Label();
        this.foldersValueLabel = new System.Windows.Forms.Label();
        this.foldersLabel = new System.Windows.Forms.Label();
        this.copyPathButton = new System.Windows.Forms.Button();
        this.locateButton = new System.Windows.Forms.Button();
        this.pathTextBox = new System.Windows.Forms.TextBox();
        this.pathLabel = new System.Windows.Forms.Label();
        this.sizeValueLabel = new System.Windows.Forms.Label();
        this.sizeLabel = new System.Windows.Forms.Label();
        this.okButton = new System.Windows.Forms.Button();
        this.statisticsHeaderLabel = new System.Windows.Forms.Label();
        this.nameLabel = new System.Windows.Forms.Label();
        this.nameTextBox = new System.Windows.Forms.TextBox();
        this.passwordButton = new System.Windows.Forms.Button();
        this.iconButton = new System.Windows.Forms.Button();
        this.iconPictureBox = new System.Windows.Forms.PictureBox();
        this.accessHeaderLabel = new System.Windows.Forms.Label();
        this.hiddenCheckBox = new System.Windows.Forms.CheckBox();
        ((System.ComponentModel.ISupportInitialize)(this.iconPictureBox)).BeginInit();
        this.SuspendLayout();
        // 
        // modifiedValueLabel
        // 
        this.modifiedValueLabel.AutoSize = true;
        this.modifiedValueLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.modifiedValueLabel.Location = new System.Drawing.Point(210, 215);
        this.modifiedValueLabel.Name = "LE";
        this.modifiedValueLabel.Size = new System.Drawing.Size(13, 13);
        this.modifiedValueLabel.TabIndex = 9;
        this.modifiedValueLabel.Text = "+";
        // 
        // modifiedLabel
        // 
        this.modifiedLabel.AutoSize = true;
        this.modifiedLabel.Location = new System.Drawing.Point(100, 215);
        this.modifiedLabel.Name = "LB";
        this.modifiedLabel.Size = new System.Drawing.Size(81, 13);
        this.modifiedLabel.TabIndex = 8;
        this.modifiedLabel.Text = "创建或解锁時间";
        // 
        // versionValueLabel
        // 
        this.versionValueLabel.AutoSize = true;
        this.versionValueLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.versionValueLabel.Location = new System.Drawing.Point(210, 241);
        this.versionValueLabel.Name = "LI";
        this.versionValueLabel.Size = new System.Drawing.Size(13, 13);
        this.versionValueLabel.TabIndex = 11;
        this.versionValueLabel.Text = "+";
        // 
        // versionLabel
        // 
        this.versionLabel.AutoSize = true;
        this.versionLabel.Location = new System.Drawing.Point(100, 241);
        this.versionLabel.Name = "MA";
        this.versionLabel.Size = new System.Drawing.Size(83, 13);
        this.versionLabel.TabIndex = 10;
        this.versionLabel.Text = "解锁嘗試次数";
        // 
        // filesValueLabel
        // 
        this.filesValueLabel.AutoSize = true;
        this.filesValueLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.filesValueLabel.Location = new System.Drawing.Point(210, 189);
        this.filesValueLabel.Name = "L7";
        this.filesValueLabel.Size = new System.Drawing.Size(13, 13);
        this.filesValueLabel.TabIndex = 7;
        this.filesValueLabel.Text = "+";
        // 
        // filesLabel
        // 
        this.filesLabel.AutoSize = true;
        this.filesLabel.Location = new System.Drawing.Point(100, 189);
        this.filesLabel.Name = "L8";
        this.filesLabel.Size = new System.Drawing.Size(90, 13);
        this.filesLabel.TabIndex = 6;
        this.filesLabel.Text = "最後修改使用时间";
        // 
        // foldersValueLabel
        // 
        this.foldersValueLabel.AutoSize = true;
        this.foldersValueLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.foldersValueLabel.Location = new System.Drawing.Point(210, 164);
        this.foldersValueLabel.Name = "L4";
        this.foldersValueLabel.Size = new System.Drawing.Size(13, 13);
        this.foldersValueLabel.TabIndex = 5;
        this.foldersValueLabel.Text = "+";
        // 
        // foldersLabel
        // 
        this.foldersLabel.AutoSize = true;
        this.foldersLabel.Location = new System.Drawing.Point(100, 163);
        this.foldersLabel.Name = "L5";
        this.foldersLabel.Size = new System.Drawing.Size(97, 13);
        this.foldersLabel.TabIndex = 4;
        this.foldersLabel.Text = "內部文件个數統計";
        // 
        // copyPathButton
        // 
        this.copyPathButton.BackColor = System.Drawing.SystemColors.ButtonFace;
        this.copyPathButton.Location = new System.Drawing.Point(283, 320);
        this.copyPathButton.Name = "Okvp";
        this.copyPathButton.Size = new System.Drawing.Size(105, 25);
        this.copyPathButton.TabIndex = 3;
        this.copyPathButton.Text = "确定(&C)";
        this.copyPathButton.UseVisualStyleBackColor = true;
        this.copyPathButton.Click += new System.EventHandler(this.OnCopyPathClick);
        this.copyPathButton.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnEscapeKeyDown);
        // 
        // locateButton
        // 
        this.locateButton.Location = new System.Drawing.Point(394, 320);
        this.locateButton.Name = "Lock";
        this.locateButton.Size = new System.Drawing.Size(105, 25);
        this.locateButton.TabIndex = 4;
        this.locateButton.Text = "定位位寘(&L)";
        this.locateButton.UseVisualStyleBackColor = true;
        this.locateButton.Click += new System.EventHandler(this.OnLocateClick);
        this.locateButton.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnEscapeKeyDown);
        // 
        // pathTextBox
        // 
        this.pathTextBox.BackColor = System.Drawing.Color.White;
        this.pathTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.pathTextBox.Location = new System.Drawing.Point(213, 293);
        this.pathTextBox.Name = "LP";
        this.pathTextBox.ReadOnly = true;
        this.pathTextBox.Size = new System.Drawing.Size(287, 14);
        this.pathTextBox.TabIndex = 2;
        this.pathTextBox.Text = "LP";
        this.pathTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnEscapeKeyDown);
        // 
        // pathLabel
        // 
        this.pathLabel.AutoSize = true;
        this.pathLabel.Location = new System.Drawing.Point(100, 293);
        this.pathLabel.Name = "LF";
        this.pathLabel.Size = new System.Drawing.Size(52, 13);
        this.pathLabel.TabIndex = 11;
        this.pathLabel.Text = "檔案約定";
        // 
        // sizeValueLabel
        // 
        this.sizeValueLabel.AutoSize = true;
        this.sizeValueLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.sizeValueLabel.Location = new System.Drawing.Point(210, 267);
        this.sizeValueLabel.Name = "LN";
        this.sizeValueLabel.Size = new System.Drawing.Size(13, 13);
        this.sizeValueLabel.TabIndex = 10;
        this.sizeValueLabel.Text = "+";
        // 
        // sizeLabel
        // 
        this.sizeLabel.AutoSize = true;
        this.sizeLabel.Location = new System.Drawing.Point(100, 267);
        this.sizeLabel.Name = "LG";
        this.sizeLabel.Size = new System.Drawing.Size(48, 13);
        this.sizeLabel.TabIndex = 9;
        this.sizeLabel.Text = "所占空間";
        // 
        // okButton
        // 
        this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.okButton.Location = new System.Drawing.Point(399, 431);
        this.okButton.Name = "側2";
        this.okButton.Size = new System.Drawing.Size(105, 25);
        this.okButton.TabIndex = 1;
        this.okButton.Text = "确定(&O)";
        this.okButton.UseVisualStyleBackColor = true;
        this.okButton.Click += new System.EventHandler(this.OnOkClick);
        this.okButton.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnEscapeKeyDown);
        // 
        // statisticsHeaderLabel
        // 
        this.statisticsHeaderLabel.AutoSize = true;
        this.statisticsHeaderLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
        this.statisticsHeaderLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(106)))), ((int)(((byte)(155)))));
        this.statisticsHeaderLabel.Location = new System.Drawing.Point(100, 133);
        this.statisticsHeaderLabel.Name = "L9";
        this.statisticsHeaderLabel.Size = new System.Drawing.Size(131, 13);
        this.statisticsHeaderLabel.TabIndex = 41;
        this.statisticsHeaderLabel.Text = "數据庫基本信息統計";
        // 
        // nameLabel
        // 
        this.nameLabel.AutoSize = true;
        this.nameLabel.Location = new System.Drawing.Point(100, 62);
        this.nameLabel.Name = "LO";
        this.nameLabel.Size = new System.Drawing.Size(81, 13);
        this.nameLabel.TabIndex = 46;
        this.nameLabel.Text = "數据庫呢稱：";
        // 
        // nameTextBox
        // 
        this.nameTextBox.Location = new System.Drawing.Point(237, 59);
        this.nameTextBox.Name = "LC";
        this.nameTextBox.Size = new System.Drawing.Size(261, 21);
        this.nameTextBox.TabIndex = 47;
        // 
        // passwordButton
        // 
        this.passwordButton.BackColor = System.Drawing.SystemColors.ButtonFace;
        this.passwordButton.Location = new System.Drawing.Point(283, 91);
        this.passwordButton.Name = "側4";
        this.passwordButton.Size = new System.Drawing.Size(105, 25);
        this.passwordButton.TabIndex = 48;
        this.passwordButton.Text = "設置密碼";
        this.passwordButton.UseVisualStyleBackColor = true;
        this.passwordButton.Click += new System.EventHandler(this.OnSetPasswordClick);
        // 
        // iconButton
        // 
        this.iconButton.Location = new System.Drawing.Point(394, 91);
        this.iconButton.Name = "側5";
        this.iconButton.Size = new System.Drawing.Size(105, 25);
        this.iconButton.TabIndex = 49;
        this.iconButton.Text = "變更圖標";
        this.iconButton.UseVisualStyleBackColor = true;
        this.iconButton.Click += new System.EventHandler(this.OnChangeIconClick);
        // 
        // iconPictureBox
        // 
        this.iconPictureBox.Location = new System.Drawing.Point(215, 61);
        this.iconPictureBox.Name = "LOW";
        this.iconPictureBox.Size = new System.Drawing.Size(16, 16);
        this.iconPictureBox.TabIndex = 50;
        this.iconPictureBox.TabStop = false;
        // 
        // accessHeaderLabel
        // 
        this.accessHeaderLabel.AutoSize = true;
        this.accessHeaderLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
        this.accessHeaderLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(106)))), ((int)(((byte)(155)))));
        this.accessHeaderLabel.Location = new System.Drawing.Point(100, 360);
        this.accessHeaderLabel.Name = "RodaLabel";
        this.accessHeaderLabel.Size = new System.Drawing.Size(89, 13);
        this.accessHeaderLabel.TabIndex = 51;
        this.accessHeaderLabel.Text = "數据庫讀写權限";
        // 
        // hiddenCheckBox
        // 
        this.hiddenCheckBox.AutoSize = true;
        this.hiddenCheckBox.Location = new System.Drawing.Point(103, 390);
        this.hiddenCheckBox.Name = "RO";
        this.hiddenCheckBox.Size = new System.Drawing.Size(231, 17);
        this.hiddenCheckBox.TabIndex = 52;
        this.hiddenCheckBox.Text = "標記為只讀（窗口閃躲式或移動設置此項生效）";
        this.hiddenCheckBox.UseVisualStyleBackColor = true;
        // 
        // DatabasePropertiesForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        this.Caption = StringResources.DecodeString(1878246895);
        this.ClientSize = new System.Drawing.Size(516, 466);
        this.Controls.Add(this.hiddenCheckBox);
        this.Controls.Add(this.accessHeaderLabel);
        this.Controls.Add(this.iconPictureBox);
        this.Controls.Add(this.passwordButton);
        this.Controls.Add(this.iconButton);
        this.Controls.Add(this.nameTextBox);
        this.Controls.Add(this.nameLabel);
        this.Controls.Add(this.statisticsHeaderLabel);
        this.Controls.Add(this.versionValueLabel);
        this.Controls.Add(this.versionLabel);
        this.Controls.Add(this.modifiedValueLabel);
        this.Controls.Add(this.modifiedLabel);
        this.Controls.Add(this.filesValueLabel);
        this.Controls.Add(this.filesLabel);
        this.Controls.Add(this.foldersValueLabel);
        this.Controls.Add(this.foldersLabel);
        this.Controls.Add(this.copyPathButton);
        this.Controls.Add(this.locateButton);
        this.Controls.Add(this.pathTextBox);
        this.Controls.Add(this.pathLabel);
        this.Controls.Add(this.sizeValueLabel);
        this.Controls.Add(this.sizeLabel);
        this.Controls.Add(this.okButton);
        this.MessageImage = ImageResources2.Image031();
        this.Name = "DatabasePropertiesForm";
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = StringResources.DecodeString(1878246895);
        this.Paint += new System.Windows.Forms.PaintEventHandler(this.OnFormPaint);
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnPropertiesFormClosing);
        this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnEscapeKeyDown);
        ((System.ComponentModel.ISupportInitialize)(this.iconPictureBox)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    #endregion
}
