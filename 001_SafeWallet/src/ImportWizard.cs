/*
 * A multi-step wizard that imports data from a chosen source format into a new SecureContainer.
 * The first page picks an ImporterBase implementation by list index. That importer's IsImportPage
 * answer then decides the route: either a file picker followed by an extra-parameter page, or an
 * instructions page followed by a file page. Both routes then go through a key page and a password
 * page. Next and Previous move between steps by toggling panel visibility and updating m_step, and
 * every panel shares one location. The final Next calls ImportWallet and shows the outcome, and
 * callers read it through GetResult and DialogResult.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;

public sealed partial class ImportWizard : BaseForm2
{
    /// <summary>
    /// Text colour for list rows that are not selected; selected rows use white text instead.
    /// </summary>
    protected Color darkTextColor = Color.FromArgb(51, 51, 51);
    /// <summary>
    /// Colour of the dotted separator drawn under each list row.
    /// </summary>
    protected Color lightLineColor = Color.FromArgb(222, 222, 222);

    /// <summary>
    /// Steps in the order Next visits them. EnterKey shows m_panelPassword (the m_textBoxRepeat
    /// entry), and EnterPassword shows m_panelParameter (the CredentialEditor). The step names do
    /// not match the panel names, so check the mapping before changing either.
    /// </summary>
    private enum WizardStep
    {
        SelectFormat,
        SelectSource,
        SelectFile,
        EnterKey,
        EnterPassword,
        Result
    }

    /// <summary>
    /// m_step starts at SelectFormat because that is the enum's default value. Next stays disabled,
    /// as set in the designer, until a list item is selected.
    /// </summary>
    public ImportWizard()
    {
        InitializeComponent();

        //初始化页面参数
        m_panelFileChoose.Visible = true;
        m_panelError.Visible = false;
        m_panelFileChoose2.Visible = false;
        m_panelFile.Visible = false;
        m_panelImport.Visible = false;
        m_panelPassword.Visible = false;
        m_panelParameter.Visible = false;
        m_panelFormat.Visible = false;

        // FillPageList must run before the first selection, because m_buttonNext_Click maps each
        // item's index to an importer class.
        FillPageList();
        UpdatePageControls();
    }

    /// <summary>
    ///     初始化功能列表
    /// </summary>
    private void FillPageList()
    {
        // Image index 0 and 1 pick the two images in m_imageList, which DrawItem paints at the
        // left of each row.
        m_listView.Items.Add("YT 队列（暂不支持）", 0);
        m_listView.Items.Add("Ethereum（暂不支持）", 0);
        m_listView.Items.Add("Bitcoin（暂不支持）", 0);
        m_listView.Items.Add("EOS（暂不支持）", 0);
        m_listView.Items.Add("NEO（暂不支持）", 0);
        m_listView.Items.Add("IOST（暂不支持）", 0);
        m_listView.Items.Add("TRON（暂不支持）", 0);
        m_listView.Items.Add("BitShares（暂不支持）", 0);
        m_listView.Items.Add("Lisk（暂不支持）", 0);
        m_listView.Items.Add("Litecoin（暂不支持）", 0);
        m_listView.Items.Add("电子邮件文件", 1);
    }

    /// <summary>
    ///     初始化界面元素
    /// </summary>
    private void UpdatePageControls()
    {
        // Called after each step change in Next and Previous. On the Result step the Next button
        // is relabelled, and its click then closes the form.
        m_buttonPrevious.Enabled = m_step != WizardStep.SelectFormat;
        m_buttonNext.Text = m_step == WizardStep.Result ? "操作成功" : "下一步(&N)";
    }

    /// <summary>
    ///     下一步
    /// </summary>
    private void m_buttonNext_Click(object sender, EventArgs e)
    {
        switch (m_step)
        {
            case WizardStep.SelectFormat:
                // Next is enabled only while an item is selected, and the list allows one
                // selection, so index 0 exists here. The index must match the item order in
                // FillPageList.
                switch (m_listView.SelectedItems[0].Index)
                {
                    case 0: m_page = new FormatImporter1(this); break;
                    case 1: m_page = new FormatImporter2(this); break;
                    case 2: m_page = new XmlDatabaseImporter(this); break;
                    case 3: m_page = new TextFileImporter(this); break;
                    case 4: m_page = new FormatImporter5(this); break;
                    case 5: m_page = new XmlImporter(this); break;
                    case 6: m_page = new TextImporter(this); break;
                    case 7: m_page = new XmlStoreReader(this); break;
                    case 8: m_page = new SqliteImporter(this); break;
                    case 9: m_page = new DelimitedFileImporter(this); break;
                    case 10: m_page = new TextImporter2(this); break;
                }

                // Import pages go straight to the m_panelFileChoose2 file picker. Other pages
                // first show instructions text supplied by the importer.
                if (m_page.IsImportPage())
                {
                    m_panelFileChoose2.Visible = true;
                    m_panelFileChoose.Visible = false;
                    m_step = WizardStep.SelectSource;
                }
                else
                {
                    m_labelError.Text = m_page.ExportInstructionsTitle();
                    m_labelCondition.Text = m_page.ExportInstructionsLable();
                    m_panelError.Visible = true;
                    m_panelFileChoose.Visible = false;
                    m_step = WizardStep.SelectSource;
                    // Only TextImporter2 shows the help link and the alternate m_labelCondition3
                    // text, which hides m_labelCondition because both labels occupy the same
                    // bounds.
                    m_linkLabelHelp.Visible = m_labelCondition3.Visible = m_page is TextImporter2;
                    m_labelCondition.Visible = !m_linkLabelHelp.Visible;
                }
                m_buttonNext.Focus();
                break;
            case WizardStep.SelectSource:
                // On an import page the file is checked here, before the extra-parameter page. The
                // file is checked again for existence because it may have been moved or deleted
                // after the dialog picked it.
                if (m_page.IsImportPage())
                {
                    if (string.IsNullOrEmpty(m_textBoxFile2.Text))
                    {
                        MessageBoxHelper.Show("提示", "提示", "请选择要导入的 " + m_page.WalletAppName() + " 文件！", MessageBoxButtons.OK);
                        return;
                    }
                    if (!File.Exists(m_textBoxFile2.Text))
                    {
                        MessageBoxHelper.Show("错误", "错误", "找不到指定的 " + m_page.WalletAppName() + " 文件，请确认 " + m_page.WalletAppName() + " 文件的路径是否正确。", MessageBoxButtons.OK);
                        return;
                    }
                    m_panelImport.Visible = true;
                    m_panelFileChoose2.Visible = false;
                    m_textBoxImportKey.Focus();
                }
                else
                {
                    // On other pages no file has been chosen yet, so this step only fills in the
                    // file page's labels from the importer's WalletAppName.
                    m_labelCondition4.Text = "导入 " + m_page.WalletAppName() + " 文件 :";
                    m_labelFileChoose.Text = "请选择要导入的 " + m_page.WalletAppName() + " 文件，导入成功后建议从磁盘删除该 " + m_page.WalletAppName() + " 文件。";
                    m_panelFile.Visible = true;
                    m_panelError.Visible = false;
                    m_buttonFileChoose.Focus();
                }
                // Both branches reach SelectFile, even though they show different panels
                // (m_panelImport or m_panelFile).
                m_step = WizardStep.SelectFile;
                break;
            case WizardStep.SelectFile:
                // Import pages skip this check because their file was already checked on the
                // SelectSource step.
                if (!m_page.IsImportPage())
                {
                    if (string.IsNullOrEmpty(m_textBoxFileChoose.Text))
                    {
                        MessageBoxHelper.Show("提示", "提示", "请选择 " + m_page.WalletAppName() + " 文件！", MessageBoxButtons.OK);
                        return;
                    }
                    if (!File.Exists(m_textBoxFileChoose.Text))
                    {
                        MessageBoxHelper.Show("错误", "错误", "找不到指定的 " + m_page.WalletAppName() + " 文件，请重新选择 " + m_page.WalletAppName() + " 文件。", MessageBoxButtons.OK);
                        return;
                    }
                }
                // Clears the key entry each time this page is entered, including when the user
                // goes back and forward again.
                m_textBoxRepeat.Text = string.Empty;
                m_step = WizardStep.EnterKey;
                m_panelPassword.Visible = true;
                m_panelFile.Visible = false;
                m_panelImport.Visible = false;
                m_textBoxRepeat.Focus();
                break;
            case WizardStep.EnterKey:
                // If validation fails, the wizard stays on this step. UpdatePageControls is
                // skipped because m_step has not changed.
                if (!KeyValidator.ValidateKey(m_textBoxRepeat.Text))
                {
                    m_textBoxRepeat.Focus();
                    return;
                }
                m_step = WizardStep.EnterPassword;
                m_panelParameter.Visible = true;
                m_panelPassword.Visible = false;
                m_passwordControl.Focus();
                break;
            case WizardStep.EnterPassword:
                if (!KeyValidator.ValidateConfirmation(m_passwordControl.GetPassword(), m_passwordControl.GetConfirmPassword(), m_passwordControl.GetMinimumStrength()))
                {
                    m_passwordControl.FocusPassword();
                    return;
                }
                // Each route keeps its path in a different text box, so the source file is chosen
                // by the same IsImportPage test used when the file was picked.
                string sourceFile = m_page.IsImportPage() ? m_textBoxFile2.Text : m_textBoxFileChoose.Text;
                // The ImportWallet arguments, in order, are the file path, the CredentialEditor
                // password, the key text and the extra-parameter text. The last argument is empty
                // on routes that never showed m_panelImport. A null return is treated as failure.
                m_container = m_page.ImportWallet(sourceFile, m_passwordControl.GetPassword(), m_textBoxRepeat.Text, m_textBoxImportKey.Text);
                if (m_container != null)
                {
                    // Deletion applies only to the m_panelFile route, which owns m_checkBoxDelete.
                    // A failed delete only shows a warning, and the import still counts as
                    // successful.
                    if (m_checkBoxDelete.Checked && !m_page.IsImportPage())
                    {
                        try
                        {
                            File.Delete(m_textBoxFileChoose.Text);
                        }
                        catch (Exception)
                        {
                            MessageBoxHelper.Show("警告", "删除文件失败", "无法删除文件 " + m_textBoxFileChoose.Text, MessageBoxButtons.OK);
                        }
                    }
                    // When the checkbox is ticked, an entry keyed by the container's RootGUID,
                    // formatted with "X4", is added to SyncedWallets with the value "1".
                    if (m_checkBox.Checked)
                        WalletStore.Instance().SyncedWallets.AddItem(m_container.RootGUID.ToString("X4"), "1");
                    m_labelFormat.Text = "导入 " + m_container.Caption + " 成功";
                    m_labelNotice3.Text = "您的数据已成功导入到 " + m_container.Caption + " 中。";
                }
                else
                {
                    m_labelFormat.Text = "导入失败";
                    m_labelNotice3.Text = "导入数据失败，请确认文件和密码是否正确。";
                }
                m_step = WizardStep.Result;
                m_panelFormat.Visible = true;
                m_panelParameter.Visible = false;
                m_buttonNext.Focus();
                break;
            case WizardStep.Result:
                // Abort signals that the import failed, so the caller can tell it apart from
                // Cancel, which comes from m_buttonCancel.
                DialogResult = m_container == null ? System.Windows.Forms.DialogResult.Abort : System.Windows.Forms.DialogResult.OK;
                Close();
                break;
        }
        UpdatePageControls();
    }

    /// <summary>
    ///     上一步
    /// </summary>
    private void m_buttonPrevious_Click(object sender, EventArgs e)
    {
        // Each case reverses the matching Next transition. SelectFormat has no case because
        // Previous is disabled there. Going back from Result and pressing Next again runs
        // ImportWallet a second time.
        switch (m_step)
        {
            case WizardStep.SelectSource:
                m_panelFileChoose.Visible = true;
                m_panelError.Visible = false;
                m_panelFileChoose2.Visible = false;
                m_step = WizardStep.SelectFormat;
                break;
            case WizardStep.SelectFile:
                // Returns to whichever source page this importer's route used.
                m_panelError.Visible = !m_page.IsImportPage();
                m_panelFileChoose2.Visible = m_page.IsImportPage();
                m_panelFile.Visible = false;
                m_panelImport.Visible = false;
                m_step = WizardStep.SelectSource;
                break;
            case WizardStep.EnterKey:
                m_panelFile.Visible = !m_page.IsImportPage();
                m_panelImport.Visible = m_page.IsImportPage();
                m_panelPassword.Visible = false;
                m_step = WizardStep.SelectFile;
                break;
            case WizardStep.EnterPassword:
                m_panelPassword.Visible = true;
                m_panelParameter.Visible = false;
                m_step = WizardStep.EnterKey;
                break;
            case WizardStep.Result:
                m_panelParameter.Visible = true;
                m_panelFormat.Visible = false;
                m_step = WizardStep.EnterPassword;
                break;
        }
        UpdatePageControls();
    }

    /// <summary>
    /// The dialog's extension and filter come from the chosen importer. Cancelling leaves the
    /// previous path unchanged, and the text box is read-only, so this dialog is the only way to
    /// set it.
    /// </summary>
    private void m_buttonFile2_Click(object sender, EventArgs e)
    {
        m_openFileDialog.AddExtension = true;
        m_openFileDialog.CheckFileExists = true;
        m_openFileDialog.CheckPathExists = true;
        m_openFileDialog.DefaultExt = m_page.ExportedFileDefaultExt();
        m_openFileDialog.Filter = m_page.ExportedFileFormatFilter();
        m_openFileDialog.ValidateNames = true;
        if (m_openFileDialog.ShowDialog() == DialogResult.Cancel)
            return;
        m_textBoxFile2.Text = m_openFileDialog.FileName;
    }

    private void m_linkLabelHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        Help.ShowHelp(this, @"http://wallet.example/help/welcome");
    }

    /// <summary>
    /// Unticking asks for confirmation, and answering No ticks the box again. That raises this
    /// handler once more, but it does nothing because Checked is now true.
    /// </summary>
    private void m_checkBoxDelete_CheckedChanged(object sender, EventArgs e)
    {
        if (!m_checkBoxDelete.Checked && MessageBoxHelper.Show("请确认", "请确认", "保留该文件可能导致其中的数据被他人读取，是否确定不删除该文件？", MessageBoxButtons.YesNo) == DialogResult.No)
        {
            m_checkBoxDelete.Checked = true;
        }
    }

    /// <summary>
    /// The list is owner-drawn. A selected row gets a rounded bitmap inset by 5 px on each side and
    /// starting 2 px below the row top; an unselected row is filled white.
    /// </summary>
    private void m_listView_DrawItem(object sender, DrawListViewItemEventArgs e)
    {
        bool selected = e.Item.Selected;
        if (selected)
        {
            using (Bitmap bitmap = RoundedBitmapFactory.CreateRoundedBitmap(Color.White, e.Bounds.Width - 10, e.Bounds.Height - 5, Color.FromArgb(50, 152, 254), Color.FromArgb(59, 130, 243)))
            {
                e.Graphics.DrawImage(bitmap, 5, e.Bounds.Top + 2, bitmap.Width, bitmap.Height);
            }
        }
        else
        {
            using (Brush brush = new SolidBrush(Color.White))
            {
                e.Graphics.FillRectangle(brush, e.Bounds);
            }
        }
        if (e.Item.ImageIndex != -1)
        {
            Image image = e.Item.ImageList.Images[e.Item.ImageIndex];
            // The icon is centred vertically. For example, a 24 px row with a 16 px image puts the
            // image at Top + 4.
            e.Graphics.DrawImage(image, 4, e.Bounds.Top + (e.Bounds.Height - image.Height) / 2, image.Width, image.Height);
        }
        using (Font font = new Font("微软雅黑", 8.5f, FontStyle.Bold, GraphicsUnit.Point, 0))
        using (Brush foreBrush = new SolidBrush(selected ? Color.White : darkTextColor))
        using (StringFormat format = new StringFormat())
        {
            // Text starts at x = 56, leaving room for the icon, and is centred vertically then
            // raised 1 px. NoWrap with ellipsis trimming keeps long names on one line.
            RectangleF bounds = new RectangleF(56, e.Bounds.Top + (e.Bounds.Height - font.Height) / 2 - 1, e.Bounds.Width - 56, font.Height);
            format.Alignment = StringAlignment.Near;
            format.FormatFlags = StringFormatFlags.NoWrap;
            format.LineAlignment = StringAlignment.Near;
            format.Trimming = StringTrimming.EllipsisCharacter;
            e.Graphics.DrawString(e.Item.Text, font, foreBrush, bounds, format);
        }
        using (Pen pen = new Pen(lightLineColor, 1f))
        {
            pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
            // A dotted line on the row's last pixel separates items.
            e.Graphics.DrawLine(pen, 0, e.Bounds.Bottom - 1, e.Bounds.Width, e.Bounds.Bottom - 1);
        }
    }

    /// <summary>
    /// Keeps the single header-less column as wide as the client area, so each row, and the Bounds
    /// that DrawItem receives, spans the full width.
    /// </summary>
    private void m_listView_ClientSizeChanged(object sender, EventArgs e)
    {
        m_listView.Columns[0].Width = m_listView.ClientRectangle.Width;
    }

    private void m_listView_SelectedIndexChanged(object sender, EventArgs e)
    {
        m_buttonNext.Enabled = m_listView.SelectedItems.Count > 0;
    }

    /// <summary>
    /// Same dialog setup as m_buttonFile2_Click, but the result goes to m_panelFile's text box.
    /// </summary>
    private void m_buttonFileChoose_Click(object sender, EventArgs e)
    {
        m_openFileDialog.AddExtension = true;
        m_openFileDialog.CheckFileExists = true;
        m_openFileDialog.CheckPathExists = true;
        m_openFileDialog.DefaultExt = m_page.ExportedFileDefaultExt();
        m_openFileDialog.Filter = m_page.ExportedFileFormatFilter();
        m_openFileDialog.ValidateNames = true;
        if (m_openFileDialog.ShowDialog() == DialogResult.Cancel)
            return;
        m_textBoxFileChoose.Text = m_openFileDialog.FileName;
    }

    /// <summary>
    /// Returns null if the wizard closed before an import ran or if ImportWallet failed.
    /// </summary>
    public SecureContainer GetResult()
    {
        return m_container;
    }

    private SecureContainer m_container;

    /// <summary>
    /// Set on the first Next from SelectFormat and replaced each time the user returns there and
    /// continues. Every later step reads it, so it must not be null past SelectFormat.
    /// </summary>
    private ImporterBase m_page;

    private WizardStep m_step;
}
