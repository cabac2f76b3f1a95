partial class ImportWizard
{
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.OpenFileDialog m_openFileDialog;
    private System.Windows.Forms.Button m_buttonNext;
    private System.Windows.Forms.Button m_buttonCancel;
    private System.Windows.Forms.Button m_buttonPrevious;
    private System.Windows.Forms.Panel m_panelPassword;
    private System.Windows.Forms.CheckBox m_checkBox;
    private System.Windows.Forms.Label m_labelRepeat;
    private System.Windows.Forms.TextBox m_textBoxRepeat;
    private System.Windows.Forms.Label m_labelPassword;
    private System.Windows.Forms.Label m_labelPasswordNotice;
    private System.Windows.Forms.Panel m_panelParameter;
    private CredentialEditor m_passwordControl;
    private System.Windows.Forms.Label m_labelParameterNotice;
    private System.Windows.Forms.Label m_labelParameter;
    private System.Windows.Forms.Panel m_panelError;
    private System.Windows.Forms.LinkLabel m_linkLabelHelp;
    private System.Windows.Forms.Label m_labelError;
    private System.Windows.Forms.Label m_labelCondition3;
    private System.Windows.Forms.Label m_labelCondition;
    private System.Windows.Forms.Panel m_panelFile;
    private System.Windows.Forms.CheckBox m_checkBoxDelete;
    private System.Windows.Forms.Button m_buttonFileChoose;
    private System.Windows.Forms.TextBox m_textBoxFileChoose;
    private System.Windows.Forms.Label m_labelFileChoose;
    private System.Windows.Forms.Label m_labelCondition4;
    private System.Windows.Forms.Panel m_panelFormat;
    private System.Windows.Forms.Label m_labelNotice3;
    private System.Windows.Forms.Label m_labelFormat;
    private System.Windows.Forms.Panel m_panelFileChoose;
    private System.Windows.Forms.ListView m_listView;
    private System.Windows.Forms.ColumnHeader chName;
    private System.Windows.Forms.ImageList m_imageList;
    private System.Windows.Forms.Label m_labelNotice;
    private System.Windows.Forms.Panel m_panelFileChoose2;
    private System.Windows.Forms.Button m_buttonFile2;
    private System.Windows.Forms.TextBox m_textBoxFile2;
    private System.Windows.Forms.Label m_labelFile2;
    private System.Windows.Forms.Label m_labelNotice2;
    private System.Windows.Forms.Panel m_panelImport;
    private System.Windows.Forms.Label m_labelImportKey;
    private System.Windows.Forms.TextBox m_textBoxImportKey;
    private System.Windows.Forms.Label m_labelImportNotice;
    private System.Windows.Forms.Label m_labelImport;

    /// <summary>
    /// 清理所有正在使用的资源。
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

    #region Windows 窗体设计器生成的代码

    /// <summary>
    /// 设计器支持所需的方法 - 不要
    /// 使用代码编辑器修改此方法的内容。
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportWizard));
        this.m_openFileDialog = new System.Windows.Forms.OpenFileDialog();
        this.m_buttonPrevious = new System.Windows.Forms.Button();
        this.m_buttonCancel = new System.Windows.Forms.Button();
        this.m_buttonNext = new System.Windows.Forms.Button();
        this.m_panelPassword = new System.Windows.Forms.Panel();
        this.m_checkBox = new System.Windows.Forms.CheckBox();
        this.m_labelRepeat = new System.Windows.Forms.Label();
        this.m_textBoxRepeat = new System.Windows.Forms.TextBox();
        this.m_labelPassword = new System.Windows.Forms.Label();
        this.m_labelPasswordNotice = new System.Windows.Forms.Label();
        this.m_panelParameter = new System.Windows.Forms.Panel();
        this.m_labelParameterNotice = new System.Windows.Forms.Label();
        this.m_labelParameter = new System.Windows.Forms.Label();
        this.m_panelError = new System.Windows.Forms.Panel();
        this.m_linkLabelHelp = new System.Windows.Forms.LinkLabel();
        this.m_labelError = new System.Windows.Forms.Label();
        this.m_labelCondition3 = new System.Windows.Forms.Label();
        this.m_labelCondition = new System.Windows.Forms.Label();
        this.m_panelFile = new System.Windows.Forms.Panel();
        this.m_checkBoxDelete = new System.Windows.Forms.CheckBox();
        this.m_buttonFileChoose = new System.Windows.Forms.Button();
        this.m_textBoxFileChoose = new System.Windows.Forms.TextBox();
        this.m_labelFileChoose = new System.Windows.Forms.Label();
        this.m_labelCondition4 = new System.Windows.Forms.Label();
        this.m_panelFormat = new System.Windows.Forms.Panel();
        this.m_labelNotice3 = new System.Windows.Forms.Label();
        this.m_labelFormat = new System.Windows.Forms.Label();
        this.m_panelFileChoose = new System.Windows.Forms.Panel();
        this.m_listView = new System.Windows.Forms.ListView();
        this.chName = new System.Windows.Forms.ColumnHeader();
        this.m_imageList = new System.Windows.Forms.ImageList(this.components);
        this.m_labelNotice = new System.Windows.Forms.Label();
        this.m_panelFileChoose2 = new System.Windows.Forms.Panel();
        this.m_buttonFile2 = new System.Windows.Forms.Button();
        this.m_textBoxFile2 = new System.Windows.Forms.TextBox();
        this.m_labelFile2 = new System.Windows.Forms.Label();
        this.m_labelNotice2 = new System.Windows.Forms.Label();
        this.m_panelImport = new System.Windows.Forms.Panel();
        this.m_labelImportKey = new System.Windows.Forms.Label();
        this.m_textBoxImportKey = new System.Windows.Forms.TextBox();
        this.m_labelImportNotice = new System.Windows.Forms.Label();
        this.m_labelImport = new System.Windows.Forms.Label();
        this.m_passwordControl = new CredentialEditor(this.components);
        this.m_panelPassword.SuspendLayout();
        this.m_panelParameter.SuspendLayout();
        this.m_panelError.SuspendLayout();
        this.m_panelFile.SuspendLayout();
        this.m_panelFormat.SuspendLayout();
        this.m_panelFileChoose.SuspendLayout();
        this.m_panelFileChoose2.SuspendLayout();
        this.m_panelImport.SuspendLayout();
        this.SuspendLayout();
        // 
        // openFileDialog
        // 
        this.m_openFileDialog.Filter = "所有文件 (*.*)|*.*";
        // 
        // buttonPrevious
        // 
        this.m_buttonPrevious.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right)));
        this.m_buttonPrevious.BackColor = System.Drawing.Color.Transparent;
        this.m_buttonPrevious.Enabled = false;
        this.m_buttonPrevious.Location = new System.Drawing.Point(216, 382);
        this.m_buttonPrevious.Name = "buttonPrevious";
        this.m_buttonPrevious.Size = new System.Drawing.Size(105, 25);
        this.m_buttonPrevious.TabIndex = 18;
        this.m_buttonPrevious.Text = "上一步(&L)";
        this.m_buttonPrevious.UseVisualStyleBackColor = false;
        this.m_buttonPrevious.Click += new System.EventHandler(this.m_buttonPrevious_Click);
        // 
        // buttonCancel
        // 
        this.m_buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right)));
        this.m_buttonCancel.BackColor = System.Drawing.Color.Transparent;
        this.m_buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.m_buttonCancel.Location = new System.Drawing.Point(439, 382);
        this.m_buttonCancel.Name = "buttonCancel";
        this.m_buttonCancel.Size = new System.Drawing.Size(105, 25);
        this.m_buttonCancel.TabIndex = 20;
        this.m_buttonCancel.Text = "取消";
        this.m_buttonCancel.UseVisualStyleBackColor = false;
        // 
        // buttonNext
        // 
        this.m_buttonNext.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right)));
        this.m_buttonNext.BackColor = System.Drawing.Color.Transparent;
        this.m_buttonNext.Enabled = false;
        this.m_buttonNext.Location = new System.Drawing.Point(325, 382);
        this.m_buttonNext.Name = "buttonNext";
        this.m_buttonNext.Size = new System.Drawing.Size(105, 25);
        this.m_buttonNext.TabIndex = 19;
        this.m_buttonNext.Text = "下一步(&N)";
        this.m_buttonNext.UseVisualStyleBackColor = false;
        this.m_buttonNext.Click += new System.EventHandler(this.m_buttonNext_Click);
        // 
        // panelPassword
        // 
        this.m_panelPassword.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
        | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right)));
        this.m_panelPassword.Controls.Add(this.m_checkBox);
        this.m_panelPassword.Controls.Add(this.m_labelRepeat);
        this.m_panelPassword.Controls.Add(this.m_textBoxRepeat);
        this.m_panelPassword.Controls.Add(this.m_labelPassword);
        this.m_panelPassword.Controls.Add(this.m_labelPasswordNotice);
        this.m_panelPassword.Location = new System.Drawing.Point(100, 45);
        this.m_panelPassword.Name = "panelPassword";
        this.m_panelPassword.Size = new System.Drawing.Size(456, 327);
        this.m_panelPassword.TabIndex = 23;
        // 
        // checkBox
        // 
        this.m_checkBox.AutoSize = true;
        this.m_checkBox.Checked = true;
        this.m_checkBox.CheckState = System.Windows.Forms.CheckState.Checked;
        this.m_checkBox.Location = new System.Drawing.Point(13, 158);
        this.m_checkBox.Name = "checkBox";
        this.m_checkBox.Size = new System.Drawing.Size(245, 17);
        this.m_checkBox.TabIndex = 9;
        this.m_checkBox.Text = "记录该客户端的访问密码到应用设置（推荐）    ";
        this.m_checkBox.UseVisualStyleBackColor = true;
        // 
        // labelRepeat
        // 
        this.m_labelRepeat.AutoSize = true;
        this.m_labelRepeat.Location = new System.Drawing.Point(13, 100);
        this.m_labelRepeat.Name = "labelRepeat";
        this.m_labelRepeat.Size = new System.Drawing.Size(67, 13);
        this.m_labelRepeat.TabIndex = 8;
        this.m_labelRepeat.Text = "重复密码(&R)";
        // 
        // textBoxRepeat
        // 
        this.m_textBoxRepeat.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right)));
        this.m_textBoxRepeat.Location = new System.Drawing.Point(13, 120);
        this.m_textBoxRepeat.Name = "textBoxRepeat";
        this.m_textBoxRepeat.Size = new System.Drawing.Size(431, 21);
        this.m_textBoxRepeat.TabIndex = 7;
        // 
        // labelPassword
        // 
        this.m_labelPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right)));
        this.m_labelPassword.Location = new System.Drawing.Point(6, 48);
        this.m_labelPassword.Name = "labelPassword";
        this.m_labelPassword.Size = new System.Drawing.Size(438, 44);
        this.m_labelPassword.TabIndex = 6;
        this.m_labelPassword.Text = "请设置一个访问区块链的密码，该密码将作为用于生成密钥的种子，请务必牢记此密码，因为它是唯一用于保护区块链的资产的方式，一旦丢失则无法找回，这将会导致您的资产永久丢失。";
        // 
        // labelPasswordNotice
        // 
        this.m_labelPasswordNotice.AutoSize = true;
        this.m_labelPasswordNotice.Font = new System.Drawing.Font("微软雅黑", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.m_labelPasswordNotice.Location = new System.Drawing.Point(6, 20);
        this.m_labelPasswordNotice.Name = "labelPasswordNotice";
        this.m_labelPasswordNotice.Size = new System.Drawing.Size(184, 13);
        this.m_labelPasswordNotice.TabIndex = 5;
        this.m_labelPasswordNotice.Text = "通过密码创建新的区块链位置 :";
        // 
        // panelParameter
        // 
        this.m_panelParameter.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
        | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right)));
        this.m_panelParameter.Controls.Add(this.m_passwordControl);
        this.m_panelParameter.Controls.Add(this.m_labelParameterNotice);
        this.m_panelParameter.Controls.Add(this.m_labelParameter);
        this.m_panelParameter.Location = new System.Drawing.Point(100, 45);
        this.m_panelParameter.Name = "panelParameter";
        this.m_panelParameter.Size = new System.Drawing.Size(456, 327);
        this.m_panelParameter.TabIndex = 25;
        // 
        // labelParameterNotice
        // 
        this.m_labelParameterNotice.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right)));
        this.m_labelParameterNotice.Location = new System.Drawing.Point(6, 45);
        this.m_labelParameterNotice.Name = "labelParameterNotice";
        this.m_labelParameterNotice.Size = new System.Drawing.Size(421, 47);
        this.m_labelParameterNotice.TabIndex = 10;
        this.m_labelParameterNotice.Text = "请输入您要使用的 Odyssey 节点的通信参数，如果不了解这些参数，请与您的网络管理员联系。";
        // 
        // labelParameter
        // 
        this.m_labelParameter.AutoSize = true;
        this.m_labelParameter.Font = new System.Drawing.Font("微软雅黑", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.m_labelParameter.Location = new System.Drawing.Point(6, 20);
        this.m_labelParameter.Name = "labelParameter";
        this.m_labelParameter.Size = new System.Drawing.Size(241, 13);
        this.m_labelParameter.TabIndex = 9;
        this.m_labelParameter.Text = "请输入 Odyssey 节点的连接参数 :";
        // 
        // panelError
        // 
        this.m_panelError.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
        | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right)));
        this.m_panelError.Controls.Add(this.m_linkLabelHelp);
        this.m_panelError.Controls.Add(this.m_labelError);
        this.m_panelError.Controls.Add(this.m_labelCondition);
        this.m_panelError.Controls.Add(this.m_labelCondition3);
        this.m_panelError.Location = new System.Drawing.Point(100, 45);
        this.m_panelError.Name = "panelError";
        this.m_panelError.Size = new System.Drawing.Size(456, 327);
        this.m_panelError.TabIndex = 26;
        // 
        // linkLabelHelp
        // 
        this.m_linkLabelHelp.AutoSize = true;
        this.m_linkLabelHelp.Location = new System.Drawing.Point(6, 236);
        this.m_linkLabelHelp.Name = "linkLabelHelp";
        this.m_linkLabelHelp.Size = new System.Drawing.Size(229, 13);
        this.m_linkLabelHelp.TabIndex = 6;
        this.m_linkLabelHelp.TabStop = true;
        this.m_linkLabelHelp.Text = "如何连接 Odyssey 节点 访问 YTC 区块链？";
        this.m_linkLabelHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.m_linkLabelHelp_LinkClicked);
        // 
        // labelError
        // 
        this.m_labelError.AutoSize = true;
        this.m_labelError.Font = new System.Drawing.Font("微软雅黑", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.m_labelError.Location = new System.Drawing.Point(6, 20);
        this.m_labelError.Name = "labelError";
        this.m_labelError.Size = new System.Drawing.Size(171, 13);
        this.m_labelError.TabIndex = 3;
        this.m_labelError.Text = "导入说明 :";
        // 
        // labelCondition3
        // 
        this.m_labelCondition3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right)));
        this.m_labelCondition3.Location = new System.Drawing.Point(6, 48);
        this.m_labelCondition3.Name = "labelCondition3";
        this.m_labelCondition3.Size = new System.Drawing.Size(438, 172);
        this.m_labelCondition3.TabIndex = 5;
        this.m_labelCondition3.Text = resources.GetString("labelCondition3.Text");
        // 
        // labelCondition
        // 
        this.m_labelCondition.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right)));
        this.m_labelCondition.Location = new System.Drawing.Point(6, 48);
        this.m_labelCondition.Name = "labelCondition";
        this.m_labelCondition.Size = new System.Drawing.Size(438, 172);
        this.m_labelCondition.TabIndex = 4;
        this.m_labelCondition.Text = resources.GetString("labelCondition.Text");
        // 
        // panelFile
        // 
        this.m_panelFile.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
        | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right)));
        this.m_panelFile.Controls.Add(this.m_checkBoxDelete);
        this.m_panelFile.Controls.Add(this.m_buttonFileChoose);
        this.m_panelFile.Controls.Add(this.m_textBoxFileChoose);
        this.m_panelFile.Controls.Add(this.m_labelFileChoose);
        this.m_panelFile.Controls.Add(this.m_labelCondition4);
        this.m_panelFile.Location = new System.Drawing.Point(100, 45);
        this.m_panelFile.Name = "panelFile";
        this.m_panelFile.Size = new System.Drawing.Size(456, 327);
        this.m_panelFile.TabIndex = 27;
        // 
        // checkBoxDelete
        // 
        this.m_checkBoxDelete.Checked = true;
        this.m_checkBoxDelete.CheckState = System.Windows.Forms.CheckState.Checked;
        this.m_checkBoxDelete.Location = new System.Drawing.Point(9, 164);
        this.m_checkBoxDelete.Name = "checkBoxDelete";
        this.m_checkBoxDelete.Size = new System.Drawing.Size(354, 18);
        this.m_checkBoxDelete.TabIndex = 11;
        this.m_checkBoxDelete.Text = "导入成功后从磁盘删除请进去文件";
        this.m_checkBoxDelete.CheckedChanged += new System.EventHandler(this.m_checkBoxDelete_CheckedChanged);
        //
        // buttonFileChoose
        // 
        this.m_buttonFileChoose.BackColor = System.Drawing.Color.Transparent;
        this.m_buttonFileChoose.Location = new System.Drawing.Point(292, 130);
        this.m_buttonFileChoose.Name = "buttonFileChoose";
        this.m_buttonFileChoose.Size = new System.Drawing.Size(80, 23);
        this.m_buttonFileChoose.TabIndex = 10;
        this.m_buttonFileChoose.Text = "浏览(&O)...";
        this.m_buttonFileChoose.UseVisualStyleBackColor = false;
        this.m_buttonFileChoose.Click += new System.EventHandler(this.m_buttonFileChoose_Click);
        // 
        // textBoxFileChoose
        // 
        this.m_textBoxFileChoose.Location = new System.Drawing.Point(8, 131);
        this.m_textBoxFileChoose.Name = "textBoxFileChoose";
        this.m_textBoxFileChoose.ReadOnly = true;
        this.m_textBoxFileChoose.Size = new System.Drawing.Size(276, 21);
        this.m_textBoxFileChoose.TabIndex = 9;
        // 
        // labelFileChoose
        // 
        this.m_labelFileChoose.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right)));
        this.m_labelFileChoose.Location = new System.Drawing.Point(6, 48);
        this.m_labelFileChoose.Name = "labelFileChoose";
        this.m_labelFileChoose.Size = new System.Drawing.Size(438, 47);
        this.m_labelFileChoose.TabIndex = 8;
        this.m_labelFileChoose.Text = "您选择的文件是：";
        // 
        // labelCondition4
        // 
        this.m_labelCondition4.AutoSize = true;
        this.m_labelCondition4.Font = new System.Drawing.Font("微软雅黑", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.m_labelCondition4.Location = new System.Drawing.Point(6, 20);
        this.m_labelCondition4.Name = "labelCondition4";
        this.m_labelCondition4.Size = new System.Drawing.Size(276, 13);
        this.m_labelCondition4.TabIndex = 7;
        this.m_labelCondition4.Text = "请选择要创建邮箱的区块链目录";
        // 
        // panelFormat
        // 
        this.m_panelFormat.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
        | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right)));
        this.m_panelFormat.Controls.Add(this.m_labelNotice3);
        this.m_panelFormat.Controls.Add(this.m_labelFormat);
        this.m_panelFormat.Location = new System.Drawing.Point(100, 45);
        this.m_panelFormat.Name = "panelFormat";
        this.m_panelFormat.Size = new System.Drawing.Size(456, 327);
        this.m_panelFormat.TabIndex = 28;
        // 
        // labelNotice3
        // 
        this.m_labelNotice3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right)));
        this.m_labelNotice3.Location = new System.Drawing.Point(6, 48);
        this.m_labelNotice3.Name = "labelNotice3";
        this.m_labelNotice3.Size = new System.Drawing.Size(438, 93);
        this.m_labelNotice3.TabIndex = 14;
        this.m_labelNotice3.Text = resources.GetString("label2.Text");
        // 
        // labelFormat
        // 
        this.m_labelFormat.AutoSize = true;
        this.m_labelFormat.Font = new System.Drawing.Font("微软雅黑", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.m_labelFormat.Location = new System.Drawing.Point(6, 20);
        this.m_labelFormat.Name = "labelFormat";
        this.m_labelFormat.Size = new System.Drawing.Size(192, 13);
        this.m_labelFormat.TabIndex = 13;
        this.m_labelFormat.Text = "邮箱创建成功";
        // 
        // panelFileChoose
        // 
        this.m_panelFileChoose.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
        | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right)));
        this.m_panelFileChoose.Controls.Add(this.m_listView);
        this.m_panelFileChoose.Controls.Add(this.m_labelNotice);
        this.m_panelFileChoose.Location = new System.Drawing.Point(100, 45);
        this.m_panelFileChoose.Name = "panelFileChoose";
        this.m_panelFileChoose.Size = new System.Drawing.Size(456, 327);
        this.m_panelFileChoose.TabIndex = 30;
        // 
        // listView
        // 
        this.m_listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
        this.chName});
        this.m_listView.FullRowSelect = true;
        this.m_listView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
        this.m_listView.Location = new System.Drawing.Point(7, 70);
        this.m_listView.MultiSelect = false;
        this.m_listView.Name = "listView";
        this.m_listView.OwnerDraw = true;
        this.m_listView.Size = new System.Drawing.Size(437, 242);
        this.m_listView.SmallImageList = this.m_imageList;
        this.m_listView.TabIndex = 4;
        this.m_listView.UseCompatibleStateImageBehavior = false;
        this.m_listView.View = System.Windows.Forms.View.Details;
        this.m_listView.ClientSizeChanged += new System.EventHandler(this.m_listView_ClientSizeChanged);
        this.m_listView.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.m_listView_DrawItem);
        this.m_listView.SelectedIndexChanged += new System.EventHandler(this.m_listView_SelectedIndexChanged);
        // 
        // chName
        // 
        this.chName.Text = "标题";
        this.chName.Width = 200;
        // 
        // imageList
        // 
        this.m_imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
        this.m_imageList.TransparentColor = System.Drawing.Color.Transparent;
        this.m_imageList.Images.SetKeyName(0, "Text File.png");
        this.m_imageList.Images.SetKeyName(1, "Excel File.png");
        // 
        // labelNotice
        // 
        this.m_labelNotice.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right)));
        this.m_labelNotice.Location = new System.Drawing.Point(6, 16);
        this.m_labelNotice.Name = "labelNotice";
        this.m_labelNotice.Size = new System.Drawing.Size(438, 51);
        this.m_labelNotice.TabIndex = 0;
        this.m_labelNotice.Text = "请选择您希望创建的邮箱类型。";
        // 
        // panelFileChoose2
        // 
        this.m_panelFileChoose2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
        | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right)));
        this.m_panelFileChoose2.Controls.Add(this.m_buttonFile2);
        this.m_panelFileChoose2.Controls.Add(this.m_textBoxFile2);
        this.m_panelFileChoose2.Controls.Add(this.m_labelFile2);
        this.m_panelFileChoose2.Controls.Add(this.m_labelNotice2);
        this.m_panelFileChoose2.Location = new System.Drawing.Point(100, 45);
        this.m_panelFileChoose2.Name = "panelFileChoose2";
        this.m_panelFileChoose2.Size = new System.Drawing.Size(456, 327);
        this.m_panelFileChoose2.TabIndex = 31;
        this.m_panelFileChoose2.Visible = false;
        // 
        // buttonFile2
        // 
        this.m_buttonFile2.BackColor = System.Drawing.Color.Transparent;
        this.m_buttonFile2.Location = new System.Drawing.Point(292, 130);
        this.m_buttonFile2.Name = "buttonFile2";
        this.m_buttonFile2.Size = new System.Drawing.Size(80, 23);
        this.m_buttonFile2.TabIndex = 10;
        this.m_buttonFile2.Text = "浏览(&O)...";
        this.m_buttonFile2.UseVisualStyleBackColor = false;
        this.m_buttonFile2.Click += new System.EventHandler(this.m_buttonFile2_Click);
        // 
        // textBoxFile2
        // 
        this.m_textBoxFile2.Location = new System.Drawing.Point(8, 131);
        this.m_textBoxFile2.Name = "textBoxFile2";
        this.m_textBoxFile2.ReadOnly = true;
        this.m_textBoxFile2.Size = new System.Drawing.Size(276, 21);
        this.m_textBoxFile2.TabIndex = 9;
        // 
        // labelFile2
        // 
        this.m_labelFile2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right)));
        this.m_labelFile2.Location = new System.Drawing.Point(6, 48);
        this.m_labelFile2.Name = "labelFile2";
        this.m_labelFile2.Size = new System.Drawing.Size(438, 69);
        this.m_labelFile2.TabIndex = 8;
        this.m_labelFile2.Text = resources.GetString("labelFile2.Text");
        // 
        // labelNotice2
        // 
        this.m_labelNotice2.AutoSize = true;
        this.m_labelNotice2.Font = new System.Drawing.Font("微软雅黑", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.m_labelNotice2.Location = new System.Drawing.Point(6, 20);
        this.m_labelNotice2.Name = "labelNotice2";
        this.m_labelNotice2.Size = new System.Drawing.Size(198, 13);
        this.m_labelNotice2.TabIndex = 7;
        this.m_labelNotice2.Text = "请选择用于创建帐户（账号）的 区块链位置。 您可以选择另一位置，也可以输入新位置名称。";
        // 
        // panelImport
        // 
        this.m_panelImport.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
        | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right)));
        this.m_panelImport.Controls.Add(this.m_labelImportKey);
        this.m_panelImport.Controls.Add(this.m_textBoxImportKey);
        this.m_panelImport.Controls.Add(this.m_labelImportNotice);
        this.m_panelImport.Controls.Add(this.m_labelImport);
        this.m_panelImport.Location = new System.Drawing.Point(100, 45);
        this.m_panelImport.Name = "panelImport";
        this.m_panelImport.Size = new System.Drawing.Size(456, 327);
        this.m_panelImport.TabIndex = 32;
        // 
        // labelImportKey
        // 
        this.m_labelImportKey.AutoSize = true;
        this.m_labelImportKey.Location = new System.Drawing.Point(13, 134);
        this.m_labelImportKey.Name = "labelImportKey";
        this.m_labelImportKey.Size = new System.Drawing.Size(86, 13);
        this.m_labelImportKey.TabIndex = 8;
        this.m_labelImportKey.Text = "附加参数(&P)";
        // 
        // textBoxImportKey
        // 
        this.m_textBoxImportKey.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right)));
        this.m_textBoxImportKey.Location = new System.Drawing.Point(13, 154);
        this.m_textBoxImportKey.Name = "textBoxImportKey";
        this.m_textBoxImportKey.Size = new System.Drawing.Size(423, 21);
        this.m_textBoxImportKey.TabIndex = 7;
        // 
        // labelImportNotice
        // 
        this.m_labelImportNotice.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right)));
        this.m_labelImportNotice.Location = new System.Drawing.Point(6, 48);
        this.m_labelImportNotice.Name = "labelImportNotice";
        this.m_labelImportNotice.Size = new System.Drawing.Size(438, 69);
        this.m_labelImportNotice.TabIndex = 6;
        this.m_labelImportNotice.Text = resources.GetString("labelImportNotice.Text");
        // 
        // labelImport
        // 
        this.m_labelImport.AutoSize = true;
        this.m_labelImport.Font = new System.Drawing.Font("微软雅黑", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.m_labelImport.Location = new System.Drawing.Point(6, 20);
        this.m_labelImport.Name = "labelImport";
        this.m_labelImport.Size = new System.Drawing.Size(218, 13);
        this.m_labelImport.TabIndex = 5;
        this.m_labelImport.Text = "请输入导入参数 :";
        // 
        // passwordControl
        // 
        this.m_passwordControl.Font = new System.Drawing.Font("微软雅黑", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
        this.m_passwordControl.Location = new System.Drawing.Point(13, 111);
        this.m_passwordControl.Name = "passwordControl";
        this.m_passwordControl.SetNoPassword(false);
        this.m_passwordControl.Size = new System.Drawing.Size(414, 134);
        this.m_passwordControl.TabIndex = 1;
        //
        // ImportWizard
        //
        this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        this.Caption = "创建客户端";
        this.ClientSize = new System.Drawing.Size(556, 417);
        this.Controls.Add(this.m_buttonPrevious);
        this.Controls.Add(this.m_buttonCancel);
        this.Controls.Add(this.m_buttonNext);
        this.Controls.Add(this.m_panelError);
        this.Controls.Add(this.m_panelFileChoose2);
        this.Controls.Add(this.m_panelFile);
        this.Controls.Add(this.m_panelFormat);
        this.Controls.Add(this.m_panelFileChoose);
        this.Controls.Add(this.m_panelParameter);
        this.Controls.Add(this.m_panelImport);
        this.Controls.Add(this.m_panelPassword);
        this.MessageImage = ImageResources2.Image077();
        this.Name = "ImportWizard";
        this.Text = "创建客户端";
        this.m_panelPassword.ResumeLayout(false);
        this.m_panelPassword.PerformLayout();
        this.m_panelParameter.ResumeLayout(false);
        this.m_panelParameter.PerformLayout();
        this.m_panelError.ResumeLayout(false);
        this.m_panelError.PerformLayout();
        this.m_panelFile.ResumeLayout(false);
        this.m_panelFile.PerformLayout();
        this.m_panelFormat.ResumeLayout(false);
        this.m_panelFormat.PerformLayout();
        this.m_panelFileChoose.ResumeLayout(false);
        this.m_panelFileChoose2.ResumeLayout(false);
        this.m_panelFileChoose2.PerformLayout();
        this.m_panelImport.ResumeLayout(false);
        this.m_panelImport.PerformLayout();
        this.ResumeLayout(false);
    }

    #endregion
}
