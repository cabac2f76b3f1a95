/*
 * Runs a two-page wizard that exports a SecureContainer tree to a file, either as indented XML or
 * as UTF-8 plain text. The state field decides which panel is visible. The first Next press
 * records the format and proposes an unused file name in the user's documents folder. The second
 * press builds the whole export in memory, writes it to the chosen path and closes the dialog. XML
 * output recurses through the SaveLeaf overloads and text output through the SaveToMemoryStream
 * overloads, both branching on each child's ItemKind, and UpdateForm runs after each navigation to
 * keep the buttons in step.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Data.SqlTypes;
using System.Drawing;
using System.Data;
using System.Xml;
using System.IO;

public sealed class ExportDialog : BaseForm2
{
    /// <summary>
    /// SelectStorage is the format page and SelectFilename is the path page; the numeric values
    /// only matter for the initial default.
    /// </summary>
    public enum DialogState { SelectStorage = 0, SelectFilename = 1 };
    public enum ExportFormat { XML = 0, Text = 1 };

    private DialogState state = DialogState.SelectStorage;
    /// <summary>
    /// Set from the radio buttons when leaving the first page, then read by btnSelFile_Click and
    /// passed to SaveToFile, so it is only meaningful once the first Next has run.
    /// </summary>
    private ExportFormat format = ExportFormat.XML;

    /// <summary>
    /// Root of the export; its Caption seeds the file name and messages, and its ChildObjects are
    /// walked by both formats.
    /// </summary>
    private SecureContainer tree;

    private System.ComponentModel.IContainer components = null;
    private Panel pageSelectFile;
    private Label lblSelectFileText;
    private Label lblSelectFileTitle;
    private Panel pageStorage;
    private Label lblTextInfo;
    private Label lblXMLInfo;
    private Label lblStorageText;
    private Label lblStorageTitle;
    private TextBox txtOut;
    private Button btnSelFile;
    private SaveFileDialog dlgSaveFileDialog;
    private Button btnPrev;
    private Button btnCancel;
    private Button btnNext;
    private RadioButton radioXML;
    private RadioButton radioText;

    /// <summary>
    /// The panels overlap, so exactly one is made visible here, and UpdateForm then aligns the
    /// buttons with the starting state.
    /// </summary>
    public ExportDialog(SecureContainer tree)
    {
        this.tree = tree;

        InitializeComponent();

        pageStorage.Visible = true;
        pageSelectFile.Visible = false;

        UpdateForm();
    }

    /// <summary>
    /// Prev is enabled only on the path page, and Next switches its label between two resource
    /// strings depending on the page.
    /// </summary>
    private void UpdateForm()
    {
        btnPrev.Enabled = (state == DialogState.SelectFilename);
        btnNext.Text = (state == DialogState.SelectFilename) ? StringResources.DecodeString(1878200967) : StringResources.DecodeString(1878235702);
    }

    private void btnNext_Click(object sender, EventArgs e)
    {
        switch (state)
        {
            case DialogState.SelectStorage:
                // The XML radio button is checked by default, so the format falls back to Text
                // only when the user picks the other option.
                format = (radioXML.Checked ? ExportFormat.XML : ExportFormat.Text);

                txtOut.Text = GetSafeFilename(tree.Caption, format == ExportFormat.XML ? StringResources.DecodeString(1878239405) : StringResources.DecodeString(1878239411));

                pageStorage.Visible = false;
                pageSelectFile.Visible = true;

                state = DialogState.SelectFilename;
                break;
            case DialogState.SelectFilename:
                // The dialog is closed with DialogResult.OK after both the success message and the
                // failure message, so callers cannot tell from the result whether the file was
                // written.
                if (SaveToFile(txtOut.Text, format))
                {
                    string title = StringResources.DecodeString(1878239399);
                    string caption = StringResources.DecodeString(1878239399);
                    string text = StringResources.DecodeString(1878239352) + tree.Caption + StringResources.DecodeString(1878239336) + txtOut.Text + StringResources.DecodeString(1878239235);
                    MessageBoxHelper.Show(title, caption, text, MessageBoxButtons.OK);
                }
                else
                    MessageBoxHelper.Show(StringResources.DecodeString(1878239291), StringResources.DecodeString(1878239291), StringResources.DecodeString(1878239269) + tree.Caption + StringResources.DecodeString(1878243271), MessageBoxButtons.OK);

                DialogResult = DialogResult.OK;
                Close();
                break;
        }

        UpdateForm();
    }

    /// <summary>
    /// Builds Personal folder + joiner + cleaned name + resource + Ext, then adds a counter until
    /// the path does not exist. If the first two candidates exist, the loop builds the i=2 name,
    /// finds it taken and returns the i=3 name.
    /// </summary>
    private string GetSafeFilename(string BaseName, string Ext)
    {
        string outputPath = String.Empty;
        string documentsDir = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

        string name = CleanFilename(BaseName);

        string filename = name + StringResources.DecodeString(1878198009) + Ext;
        outputPath = documentsDir + StringResources.DecodeString(1878233404) + filename;
        int i = 2;
        while (File.Exists(outputPath))
        {
            filename = name + StringResources.DecodeString(1878243231) + i.ToString() + StringResources.DecodeString(1878243223) + Ext;
            outputPath = documentsDir + StringResources.DecodeString(1878233404) + filename;
            i++;
        }

        return outputPath;
    }

    /// <summary>
    /// Removes nine resource substrings from the caption. The first is the same joiner
    /// GetSafeFilename puts between the directory and the name, so the caption cannot push that
    /// joiner into the generated path.
    /// </summary>
    private string CleanFilename(string BaseName)
    {
        BaseName = BaseName.Replace(StringResources.DecodeString(1878233404), String.Empty);
        BaseName = BaseName.Replace(StringResources.DecodeString(1878233396), String.Empty);
        BaseName = BaseName.Replace(StringResources.DecodeString(1878243214), String.Empty);
        BaseName = BaseName.Replace(StringResources.DecodeString(1878243206), String.Empty);
        BaseName = BaseName.Replace(StringResources.DecodeString(1878243262), String.Empty);
        BaseName = BaseName.Replace(StringResources.DecodeString(1878239235), String.Empty);
        BaseName = BaseName.Replace(StringResources.DecodeString(1878243254), String.Empty);
        BaseName = BaseName.Replace(StringResources.DecodeString(1878243246), String.Empty);
        BaseName = BaseName.Replace(StringResources.DecodeString(1878243238), String.Empty);

        return BaseName;
    }

    private void btnPrev_Click(object sender, EventArgs e)
    {
        // Going back keeps format and txtOut; the next Next press recomputes both.
        if (state == DialogState.SelectFilename)
        {
            pageSelectFile.Visible = false;
            pageStorage.Visible = true;

            state = DialogState.SelectStorage;
        }

        UpdateForm();
    }

    /// <summary>
    /// txtOut is read-only, so this picker and the generated default are the only ways to change
    /// the target path. The text changes only when the picker returns OK.
    /// </summary>
    private void btnSelFile_Click(object sender, EventArgs e)
    {
        dlgSaveFileDialog.FileName = txtOut.Text;
        dlgSaveFileDialog.Filter = format == ExportFormat.XML ? StringResources.DecodeString(1878243189) : StringResources.DecodeString(1878243166);
        dlgSaveFileDialog.DefaultExt = format == ExportFormat.XML ? StringResources.DecodeString(1878239405) : StringResources.DecodeString(1878239411);

        if (dlgSaveFileDialog.ShowDialog() == DialogResult.OK)
        {
            txtOut.Text = dlgSaveFileDialog.FileName;
        }
    }

    /// <summary>
    /// Builds the full export in a MemoryStream before touching disk, so an exception while
    /// building leaves no partial file. Any exception, including one from the file step, turns into
    /// false.
    /// </summary>
    private bool SaveToFile(string Path, ExportFormat Format)
    {
        try
        {
            MemoryStream TempStream = new MemoryStream();

            switch (Format)
            {
                case ExportFormat.XML:
                    // Save to MemoryStream
                    XmlTextWriter Writer = new XmlTextWriter(TempStream, System.Text.Encoding.Unicode);

                    Writer.Formatting = Formatting.Indented;
                    Writer.WriteStartElement(StringResources.DecodeString(1878237262));

                    Writer.WriteAttributeString(StringResources.DecodeString(1878243081), tree.Caption);

                    foreach (DocumentNode leaf in tree.ChildObjects)
                    {
                        // Children of any other ItemKind are skipped without output.
                        switch ((ItemKind)leaf.ObjectType)
                        {
                            case ItemKind.botFolder:
                                SaveLeaf(Writer, (Folder)leaf);
                                break;
                            case ItemKind.botCard:
                                SaveLeaf(Writer, (Card)leaf);
                                break;
                        }
                    }
                    Writer.WriteEndElement();
                    // The writer buffers its output, so it must be flushed before
                    // TempStream.ToArray reads the bytes.
                    Writer.Flush();
                    
                    break;
                case ExportFormat.Text:
                    // The container is passed as the root Folder with an empty path prefix.
                    SaveToMemoryStream(TempStream, tree, String.Empty);
                    break;
            }

            // Create file and then dump mem content in
            FileStream fileWriter = new FileStream(Path, FileMode.CreateNew);

            int outputLength = (int)TempStream.Length;
            fileWriter.Write(TempStream.ToArray(), 0, outputLength);

            fileWriter.Flush();

            fileWriter.Close();
            TempStream.Close();

            return true;
        }
        catch (Exception)
        {
            return false;
        }
    }

    private void SaveLeaf(XmlTextWriter Writer, Folder Node)
    {
        // Only ftNormal folders are written; any other folder type is dropped together with all of
        // its descendants.
        if (Node.FolderType == Folder.EFolderType.ftNormal)
        {
            Writer.WriteStartElement(StringResources.DecodeString(1878198391));
            Writer.WriteAttributeString(StringResources.DecodeString(1878243128), Node.Caption);
            Writer.WriteAttributeString(StringResources.DecodeString(1878243126), Node.IconIndex.ToString());

            foreach (DocumentNode leaf in Node.ChildObjects)
            {
                switch ((ItemKind)leaf.ObjectType)
                {
                    case ItemKind.botFolder:
                        SaveLeaf(Writer, (Folder)leaf);
                        break;
                    case ItemKind.botCard:
                        SaveLeaf(Writer, (Card)leaf);
                        break;
                }
            }

            Writer.WriteEndElement();
        }
    }

    private void SaveLeaf(XmlTextWriter Writer, Card Node)
    {
        Writer.WriteStartElement(StringResources.DecodeString(1878237155));
        Writer.WriteAttributeString(StringResources.DecodeString(1878243128), Node.Caption);
        Writer.WriteAttributeString(StringResources.DecodeString(1878243126), Node.IconIndex.ToString());
        // The favourite attribute is written only when true, so its absence in the output means
        // not a favourite.
        if (Node.FavoriteCard) { Writer.WriteAttributeString(StringResources.DecodeString(1878243107), StringResources.DecodeString(1878243024)); }

        foreach (BaseDataField field in CardFields.Get(Node))
        {
            Writer.WriteStartElement(StringResources.DecodeString(1878243021));
            Writer.WriteAttributeString(StringResources.DecodeString(1878243066), BaseDataField.GetTypeName(field.GetFieldKind()));
            Writer.WriteAttributeString(StringResources.DecodeString(1878243128), field.GetName());

            // WriteString escapes markup characters, and every field is written here, including
            // ones with empty text.
            Writer.WriteString(field.GetText());

            Writer.WriteEndElement();
        }

        Writer.WriteEndElement();
    }

    /// <summary>
    /// Writes a header line for the folder prefixed by ExtraInfo, the chain of ancestor captions
    /// joined by a separator. For root R and child folder F, F's header gets ExtraInfo R plus the
    /// separator, while R's own header gets an empty prefix.
    /// </summary>
    private void SaveToMemoryStream(MemoryStream Mem, Folder Node, String ExtraInfo)
    {
        byte[] data = Encoding.UTF8.GetBytes(StringResources.DecodeString(1878243063) + ExtraInfo + Node.Caption + StringResources.DecodeString(1878243044));
        Mem.Write(data, 0, data.Length);

        foreach (DocumentNode leaf in Node.ChildObjects)
        {
            switch ((ItemKind)leaf.ObjectType)
            {
                case ItemKind.botFolder:
                    SaveToMemoryStream(Mem, (Folder)leaf, ExtraInfo + Node.Caption + StringResources.DecodeString(1878242985));
                    break;
                case ItemKind.botCard:
                    SaveToMemoryStream(Mem, (Card)leaf);
                    break;
            }
        }
    }

    private void SaveToMemoryStream(MemoryStream Mem, Card Node)
    {
        byte[] data = Encoding.UTF8.GetBytes(StringResources.DecodeString(1878242979) + Node.Caption + StringResources.DecodeString(1878242906));
        Mem.Write(data, 0, data.Length);

        foreach (BaseDataField field in CardFields.Get(Node))
        {
            // Unlike the XML format, fields with null or empty text are left out of the text
            // export.
            if (!String.IsNullOrEmpty(field.GetText()))
            {
                data = Encoding.UTF8.GetBytes(StringResources.DecodeString(1878242901) + field.GetName() + StringResources.DecodeString(1878242894) + field.GetText() + StringResources.DecodeString(1878242906));
                Mem.Write(data, 0, data.Length);
            }
        }

        // A closing resource string is written after every card, even one with no non-empty
        // fields.
        data = Encoding.UTF8.GetBytes(StringResources.DecodeString(1878242937));
        Mem.Write(data, 0, data.Length);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null) { components.Dispose(); }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Both pages share the same location and size, so the constructor's visibility settings decide
    /// which one shows. btnCancel has DialogResult.Cancel, which closes the dialog without a click
    /// handler.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportDialog));
        this.pageSelectFile = new Panel();
        this.btnSelFile = new Button();
        this.txtOut = new TextBox();
        this.lblSelectFileText = new Label();
        this.lblSelectFileTitle = new Label();
        this.pageStorage = new Panel();
        this.radioText = new RadioButton();
        this.radioXML = new RadioButton();
        this.lblTextInfo = new Label();
        this.lblXMLInfo = new Label();
        this.lblStorageText = new Label();
        this.lblStorageTitle = new Label();
        this.dlgSaveFileDialog = new SaveFileDialog();
        this.btnPrev = new Button();
        this.btnCancel = new Button();
        this.btnNext = new Button();
        this.pageSelectFile.SuspendLayout();
        this.pageStorage.SuspendLayout();
        this.SuspendLayout();
        // 
        // pageSelectFile
        // 
        this.pageSelectFile.Controls.Add(this.btnSelFile);
        this.pageSelectFile.Controls.Add(this.txtOut);
        this.pageSelectFile.Controls.Add(this.lblSelectFileText);
        this.pageSelectFile.Controls.Add(this.lblSelectFileTitle);
        this.pageSelectFile.Location = new Point(100, 45);
        this.pageSelectFile.Name = StringResources.DecodeString(1878242824);
        this.pageSelectFile.Size = new Size(456, 327);
        this.pageSelectFile.TabIndex = 10;
        // 
        // btnSelFile
        // 
        this.btnSelFile.BackColor = Color.Transparent;
        this.btnSelFile.Location = new Point(339, 123);
        this.btnSelFile.Name = StringResources.DecodeString(1878242874);
        this.btnSelFile.Size = new Size(105, 25);
        this.btnSelFile.TabIndex = 6;
        this.btnSelFile.Text = StringResources.DecodeString(1878238601);
        this.btnSelFile.UseVisualStyleBackColor = false;
        this.btnSelFile.Click += new EventHandler(this.btnSelFile_Click);
        // 
        // txtOut
        // 
        this.txtOut.BackColor = Color.White;
        this.txtOut.Location = new Point(18, 96);
        this.txtOut.Name = StringResources.DecodeString(1878242863);
        this.txtOut.ReadOnly = true;
        this.txtOut.Size = new Size(426, 21);
        this.txtOut.TabIndex = 5;
        // 
        // lblSelectFileText
        // 
        this.lblSelectFileText.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this.lblSelectFileText.Location = new Point(15, 48);
        this.lblSelectFileText.Name = StringResources.DecodeString(1878238858);
        this.lblSelectFileText.Size = new Size(429, 31);
        this.lblSelectFileText.TabIndex = 4;
        this.lblSelectFileText.Text = StringResources.DecodeString(1878242762);
        // 
        // lblSelectFileTitle
        // 
        this.lblSelectFileTitle.AutoSize = true;
        this.lblSelectFileTitle.Font = new Font(StringResources.DecodeString(1878198237), 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
        this.lblSelectFileTitle.Location = new Point(15, 20);
        this.lblSelectFileTitle.Name = StringResources.DecodeString(1878239082);
        this.lblSelectFileTitle.Size = new Size(220, 13);
        this.lblSelectFileTitle.TabIndex = 3;
        this.lblSelectFileTitle.Text = StringResources.DecodeString(1878242745);
        // 
        // pageStorage
        // 
        this.pageStorage.Controls.Add(this.radioText);
        this.pageStorage.Controls.Add(this.radioXML);
        this.pageStorage.Controls.Add(this.lblTextInfo);
        this.pageStorage.Controls.Add(this.lblXMLInfo);
        this.pageStorage.Controls.Add(this.lblStorageText);
        this.pageStorage.Controls.Add(this.lblStorageTitle);
        this.pageStorage.Location = new Point(100, 45);
        this.pageStorage.Name = StringResources.DecodeString(1878242644);
        this.pageStorage.Size = new Size(456, 327);
        this.pageStorage.TabIndex = 11;
        // 
        // radioText
        // 
        this.radioText.AutoSize = true;
        this.radioText.Font = new Font(StringResources.DecodeString(1878198237), 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(177)));
        this.radioText.Location = new Point(16, 181);
        this.radioText.Name = StringResources.DecodeString(1878242630);
        this.radioText.Size = new Size(124, 17);
        this.radioText.TabIndex = 11;
        this.radioText.Text = StringResources.DecodeString(1878242656);
        this.radioText.UseVisualStyleBackColor = true;
        // 
        // radioXML
        // 
        this.radioXML.AutoSize = true;
        this.radioXML.Checked = true;
        this.radioXML.Font = new Font(StringResources.DecodeString(1878198237), 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(177)));
        this.radioXML.Location = new Point(16, 92);
        this.radioXML.Name = StringResources.DecodeString(1878242570);
        this.radioXML.Size = new Size(123, 17);
        this.radioXML.TabIndex = 10;
        this.radioXML.TabStop = true;
        this.radioXML.Text = StringResources.DecodeString(1878242613);
        this.radioXML.UseVisualStyleBackColor = true;
        // 
        // lblTextInfo
        // 
        this.lblTextInfo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this.lblTextInfo.Location = new Point(33, 206);
        this.lblTextInfo.Name = StringResources.DecodeString(1878200185);
        this.lblTextInfo.Size = new Size(411, 56);
        this.lblTextInfo.TabIndex = 9;
        this.lblTextInfo.Text = resources.GetString(StringResources.DecodeString(1878200180));
        // 
        // lblXMLInfo
        // 
        this.lblXMLInfo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this.lblXMLInfo.Location = new Point(33, 117);
        this.lblXMLInfo.Name = StringResources.DecodeString(1878196580);
        this.lblXMLInfo.Size = new Size(411, 56);
        this.lblXMLInfo.TabIndex = 7;
        this.lblXMLInfo.Text = resources.GetString(StringResources.DecodeString(1878242524));
        // 
        // lblStorageText
        // 
        this.lblStorageText.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this.lblStorageText.Location = new Point(15, 48);
        this.lblStorageText.Name = StringResources.DecodeString(1878196626);
        this.lblStorageText.Size = new Size(429, 31);
        this.lblStorageText.TabIndex = 4;
        this.lblStorageText.Text = StringResources.DecodeString(1878242510);
        // 
        // lblStorageTitle
        // 
        this.lblStorageTitle.AutoSize = true;
        this.lblStorageTitle.Font = new Font(StringResources.DecodeString(1878198237), 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
        this.lblStorageTitle.Location = new Point(15, 20);
        this.lblStorageTitle.Name = StringResources.DecodeString(1878199337);
        this.lblStorageTitle.Size = new Size(152, 13);
        this.lblStorageTitle.TabIndex = 3;
        this.lblStorageTitle.Text = StringResources.DecodeString(1878242487);
        // 
        // dlgSaveFileDialog
        // 
        this.dlgSaveFileDialog.DefaultExt = StringResources.DecodeString(1878207843);
        this.dlgSaveFileDialog.Filter = StringResources.DecodeString(1878242390);
        // 
        // btnPrev
        // 
        this.btnPrev.BackColor = Color.Transparent;
        this.btnPrev.Enabled = false;
        this.btnPrev.Location = new Point(202, 382);
        this.btnPrev.Name = StringResources.DecodeString(1878235673);
        this.btnPrev.Size = new Size(105, 25);
        this.btnPrev.TabIndex = 12;
        this.btnPrev.Text = StringResources.DecodeString(1878235671);
        this.btnPrev.UseVisualStyleBackColor = false;
        this.btnPrev.Click += new EventHandler(this.btnPrev_Click);
        // 
        // btnCancel
        // 
        this.btnCancel.BackColor = Color.Transparent;
        this.btnCancel.DialogResult = DialogResult.Cancel;
        this.btnCancel.Location = new Point(439, 382);
        this.btnCancel.Name = StringResources.DecodeString(1878202827);
        this.btnCancel.Size = new Size(105, 25);
        this.btnCancel.TabIndex = 14;
        this.btnCancel.Text = StringResources.DecodeString(1878208603);
        this.btnCancel.UseVisualStyleBackColor = false;
        // 
        // btnNext
        // 
        this.btnNext.BackColor = Color.Transparent;
        this.btnNext.Location = new Point(313, 382);
        this.btnNext.Name = StringResources.DecodeString(1878235650);
        this.btnNext.Size = new Size(105, 25);
        this.btnNext.TabIndex = 13;
        this.btnNext.Text = StringResources.DecodeString(1878235702);
        this.btnNext.UseVisualStyleBackColor = false;
        this.btnNext.Click += new EventHandler(this.btnNext_Click);
        // 
        // ExportDialog
        // 
        this.AutoScaleDimensions = new SizeF(96F, 96F);
        this.AutoScaleMode = AutoScaleMode.Dpi;
        this.Caption = StringResources.DecodeString(1878242402);
        this.ClientSize = new Size(556, 417);
        this.Controls.Add(this.btnPrev);
        this.Controls.Add(this.btnCancel);
        this.Controls.Add(this.btnNext);
        this.Controls.Add(this.pageStorage);
        this.Controls.Add(this.pageSelectFile);
        this.MessageImage = ImageResources2.Image077();
        this.Name = StringResources.DecodeString(1878242319);
        this.Text = StringResources.DecodeString(1878242402);
        this.pageSelectFile.ResumeLayout(false);
        this.pageSelectFile.PerformLayout();
        this.pageStorage.ResumeLayout(false);
        this.pageStorage.PerformLayout();
        this.ResumeLayout(false);
    }
}
