/*
 * Exports a wallet's folder and card tree to a new XML or plain-text file through a two-page
 * dialog. The first page picks the format, which is stored in exportFileFormat. Next then proposes
 * a file name and shows the second page, where Browse can replace that path. Finish calls
 * ExportWalletToFile, which walks the tree recursively with one XML or text routine for folders
 * and one for cards, fills a memory buffer, and writes the buffer to disk in one step.
 * currentWizardPage tracks the visible page, and the Next and Back handlers end by refreshing the
 * navigation buttons from it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.Xml;
using System.Text;

namespace SafeWallet.ImportExportWizards
{
    public class WalletExportWizard : XtraForm
    {

        /// <summary>
        /// Page order matters: ewpFormatSelection is the first member, so it is the default value
        /// currentWizardPage starts with.
        /// </summary>
        private enum exportWizardPages
        {
            ewpFormatSelection,
            ewpFileNameFinish
        }

        private enum exportFileFormats
        {
            effXML,
            effTXT
        }

        /// <summary>
        /// Indent for card captions in the text export; property lines use a deeper four-space
        /// indent.
        /// </summary>
        private const string strIndent = "  ";

        private CWallet m_Wallet;
        private exportWizardPages currentWizardPage;
        /// <summary>
        /// Set only when leaving the first page, then read by Browse and Finish so both use the
        /// same format.
        /// </summary>
        private exportFileFormats exportFileFormat;

        public WalletExportWizard(CWallet Wallet)
        {
            // The panel visibility here must match currentWizardPage's default (the first page),
            // or the buttons and the visible panel would disagree.
            m_Wallet = Wallet;
            InitializeComponent();
            panelPhase1.Visible = true;
            panelPhase2.Visible = false;
            UpdateNavigationButtonsState();
        }

        private void UpdateNavigationButtonsState()
        {
            // Back is disabled on the first page and enabled on the second. Next reads "Finish"
            // only on the last page.
            btnBack.Enabled = currentWizardPage != exportWizardPages.ewpFormatSelection;
            btnNextFinish.Text = currentWizardPage == exportWizardPages.ewpFileNameFinish ? "Finish" : "Next >";
        }

        #region controlEventsRoutines

        private void panelNavigationButtonsContainer_Paint(object sender, PaintEventArgs e)
        {
            // Draws a 1-pixel line across the top edge of the button strip to separate it from the
            // pages above.
            System.Drawing.Pen penBorder = new Pen(Color.FromArgb(160, 196, 235), 1);
            e.Graphics.DrawLine(penBorder, 0, 0, panelNavigationButtonsContainer.Width, 0);
        }

        private void btnNextFinish_Click(object sender, EventArgs e)
        {
            switch (currentWizardPage)
            {
                case exportWizardPages.ewpFormatSelection:
                    //first page, just update step lbl and show next panel
                    exportFileFormat = checkFileFormatXML.Checked ? exportFileFormats.effXML : exportFileFormats.effTXT;
                    // Recomputed on every pass through the first page, so going Back and changing
                    // the format replaces a path chosen earlier with Browse by a new recommended
                    // name with the matching extension.
                    textEditExportFilePath.Text = WizardsHelperFunctions.BuildRecommendedWalletFileName(m_Wallet.Caption, exportFileFormat == exportFileFormats.effXML ? "xml" : "txt");
                    panelPhase1.Visible = false;
                    panelPhase2.Visible = true;
                    currentWizardPage = exportWizardPages.ewpFileNameFinish;
                    break;
                case exportWizardPages.ewpFileNameFinish:
                    string msg;
                    //final page, try to do the business
                    if (ExportWalletToFile(textEditExportFilePath.Text, exportFileFormat))
                    {
                        msg = "Wallet: \"" + m_Wallet.Caption + "\" exported successfully to file: \"" + textEditExportFilePath.Text + "\"";
                        XtraMessageBox.Show(LookAndFeel, msg, "Wallet Exported Euccessfully", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                    }
                    else
                    {
                        msg = "Problem exporting wallet: \"" + m_Wallet.Caption + "\". Wallet export action canceled.";
                        XtraMessageBox.Show(LookAndFeel, msg, "Wallet Export Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    }
                    // The dialog closes with OK whether or not the export succeeded; the outcome
                    // is reported only through the message box above.
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                    break;
            }
            UpdateNavigationButtonsState();
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            switch (currentWizardPage)
            {
                // Only the second page has a previous page; on the first page the switch matches
                // nothing and only the button state is refreshed.
                case exportWizardPages.ewpFileNameFinish:
                    //second page, go return to the first one
                    panelPhase1.Visible = true;
                    panelPhase2.Visible = false;
                    currentWizardPage = exportWizardPages.ewpFormatSelection;
                    break;
            }
            UpdateNavigationButtonsState();
        }

        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            // Seeds the dialog with the current path. Filter and extension are set per format,
            // overriding the designer's defaults. Cancelling the dialog leaves the path unchanged.
            saveExportedFileDialog.FileName = textEditExportFilePath.Text;
            saveExportedFileDialog.Filter = exportFileFormat == exportFileFormats.effXML ? "XML files|*.xml|All files|*.*" : "Text files|*.txt|All files|*.*";
            saveExportedFileDialog.DefaultExt = exportFileFormat == exportFileFormats.effXML ? "xml" : "txt";
            if (saveExportedFileDialog.ShowDialog() == DialogResult.OK)
            {
                textEditExportFilePath.Text = saveExportedFileDialog.FileName;
            }
        }

        #endregion

        #region Helper Functions

        /// <summary>
        /// Returns true only when the whole export was built and written. Any exception, from
        /// serialisation or file access, is caught and turned into false.
        /// </summary>
        private Boolean ExportWalletToFile(string FileName, exportFileFormats FileFormat)
        {
            MemoryStream memStream;
            XmlTextWriter xmlWriter;
            FileStream walletExportFileStream;
            try
            {
                // The entire export is built in memory first, so nothing reaches the disk unless
                // building the tree output completes.
                memStream = new MemoryStream();
                switch (FileFormat)
                {
                    case exportFileFormats.effXML:
                        // The XML output is encoded as UTF-16 (Encoding.Unicode). The text export
                        // uses UTF-8.
                        xmlWriter = new XmlTextWriter(memStream, Encoding.Unicode);
                        xmlWriter.Formatting = Formatting.Indented;
                        xmlWriter.WriteStartElement("SafeWallet");
                        // Only folder and card children are exported; any other object type
                        // matches no case and is skipped.
                        foreach (CSyncObject fo in m_Wallet.ChildObjects)
                        {
                            switch (fo.ObjectType)
                            {
                                case CFileObject.EFileObjectType.botFolder:
                                    xmlExportFolder(xmlWriter, (CFolder)fo);
                                    break;
                                case CFileObject.EFileObjectType.botCard:
                                    xmlExportCard(xmlWriter, (CCard)fo);
                                    break;
                            }
                        }
                        xmlWriter.WriteEndElement();
                        xmlWriter.Flush();
                        break;
                    case exportFileFormats.effTXT:
                        // The wallet itself is passed as the top folder, so the text output begins
                        // with a "Folder:" header for the wallet caption.
                        txtExportFolder(memStream, m_Wallet, "");
                        break;
                }
                // FileMode.CreateNew throws if the file already exists. The catch turns that into
                // false, so an existing file is never overwritten.
                walletExportFileStream = new FileStream(FileName, FileMode.CreateNew);
                walletExportFileStream.Write(memStream.ToArray(), 0, (int)memStream.Length);
                walletExportFileStream.Flush();
                walletExportFileStream.Close();
                memStream.Close();
                return true;
            }
            catch 
            {
            }
            return false;
        }

        private void xmlExportFolder(XmlTextWriter xmlWriter, CFolder Folder)
        {
            // Only regular folders are written. A folder of any other type is skipped together
            // with everything under it. The text export has no such check.
            if (Folder.FolderType == CFolder.EFolderType.eftRegular)
            {
                xmlWriter.WriteStartElement("Folder");
                xmlWriter.WriteAttributeString("Caption", Folder.Caption);
                xmlWriter.WriteAttributeString("Icon", Folder.IconIndex.ToString());
                // Recurses depth-first, so nested folders become nested Folder elements in tree
                // order.
                foreach (CSyncObject fo in Folder.ChildObjects)
                {
                    switch (fo.ObjectType)
                    {
                        case CFileObject.EFileObjectType.botFolder:
                            xmlExportFolder(xmlWriter, (CFolder)fo);
                            break;
                        case CFileObject.EFileObjectType.botCard:
                            xmlExportCard(xmlWriter, (CCard)fo);
                            break;
                    }
                }
                xmlWriter.WriteEndElement();
            }
        }

        private void xmlExportCard(XmlTextWriter xmlWriter, CCard Card)
        {
            xmlWriter.WriteStartElement("Card");
            xmlWriter.WriteAttributeString("Caption", Card.Caption);
            xmlWriter.WriteAttributeString("Icon", Card.IconIndex.ToString());
            foreach (CCardProperty prop in Card.Properties)
            {               
                xmlWriter.WriteStartElement("Property");
                // Each property becomes a Property element with its type name and caption as
                // attributes and its value as text. Empty values are still written, unlike in the
                // text export.
                xmlWriter.WriteAttributeString("Type", CCardProperty.GetCardPropertyTypeCaption(prop.ObjectType));
                xmlWriter.WriteAttributeString("Caption", prop.Caption);
                xmlWriter.WriteString(prop.Value);
                xmlWriter.WriteEndElement();
            }
            xmlWriter.WriteEndElement();
        }

        private void txtExportFolder(MemoryStream memStream, CFolder Folder, String Path)
        {
            // Path accumulates ancestor captions joined by " > ". For example, wallet "Home"
            // containing folder "Bank" containing "Cards" gives the headers "Folder: Home",
            // "Folder: Home > Bank" and "Folder: Home > Bank > Cards".
            Byte[] tmpBuffer = Encoding.UTF8.GetBytes("Folder: " + Path + Folder.Caption + System.Environment.NewLine + "----------------------------------------" + System.Environment.NewLine);
            memStream.Write(tmpBuffer, 0, tmpBuffer.Length);
            foreach (CSyncObject fo in Folder.ChildObjects)
            {
                switch (fo.ObjectType)
                {
                    case CFileObject.EFileObjectType.botFolder:
                        txtExportFolder(memStream, (CFolder)fo, Path + Folder.Caption + " > ");
                        break;
                    case CFileObject.EFileObjectType.botCard:
                        txtExportCard(memStream, (CCard)fo);
                        break;
                }
            }
        }

        private void txtExportCard(MemoryStream memStream, CCard Card)
        {
            // Layout per card: the caption indented two spaces, then one four-space-indented
            // "Caption: Value" line per property, then a dashed separator.
            Byte[] tmpBuffer = Encoding.UTF8.GetBytes(strIndent + Card.Caption + System.Environment.NewLine);
            memStream.Write(tmpBuffer, 0, tmpBuffer.Length);
            foreach (CCardProperty prop in Card.Properties)
            {
                // Properties whose value is null or empty are omitted from the text output.
                if (!String.IsNullOrEmpty(prop.Value))
                {
                    tmpBuffer = Encoding.UTF8.GetBytes("    " + prop.Caption + ": " + prop.Value + System.Environment.NewLine);
                    memStream.Write(tmpBuffer, 0, tmpBuffer.Length);
                }
            }
            // The separator is pure ASCII, so its ASCII and UTF-8 bytes are identical and the file
            // stays valid UTF-8.
            tmpBuffer = Encoding.ASCII.GetBytes("----------------------------------------" + System.Environment.NewLine);
            memStream.Write(tmpBuffer, 0, tmpBuffer.Length);
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Container for designer components; disposed in Dispose when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panelNavigationButtonsContainer;
        private DevExpress.XtraEditors.SimpleButton btnBack;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnNextFinish;
        private System.Windows.Forms.Panel panelWizardPicContainer;
        private System.Windows.Forms.PictureBox pictureBox1;
        private DevExpress.XtraEditors.PanelControl panelPhase2;
        private System.Windows.Forms.Label labelWalletExportInstructions;
        private System.Windows.Forms.Label labelWalletExportInstructionsTitle;
        private DevExpress.XtraEditors.PanelControl panelPhase1;
        private System.Windows.Forms.Label label3;
        private DevExpress.XtraEditors.CheckEdit checkFileFormatTXT;
        private System.Windows.Forms.Label label4;
        private DevExpress.XtraEditors.CheckEdit checkFileFormatXML;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private DevExpress.XtraEditors.TextEdit textEditExportFilePath;
        private DevExpress.XtraEditors.SimpleButton buttonBrowse;
        private System.Windows.Forms.SaveFileDialog saveExportedFileDialog;

        protected override void Dispose(bool disposing)
        {
            // Releases designer-created components only on explicit disposal; the base class
            // handles the form's own controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both format options share radio group 0, so checking one unchecks the other, and XML
        /// starts checked. The path box is read-only, so the path can change only through Next or
        /// Browse. The Close button's DialogResult of Cancel closes the form without exporting.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WalletExportWizard));
            this.panelNavigationButtonsContainer = new System.Windows.Forms.Panel();
            this.btnBack = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnNextFinish = new DevExpress.XtraEditors.SimpleButton();
            this.panelWizardPicContainer = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panelPhase2 = new DevExpress.XtraEditors.PanelControl();
            this.buttonBrowse = new DevExpress.XtraEditors.SimpleButton();
            this.textEditExportFilePath = new DevExpress.XtraEditors.TextEdit();
            this.labelWalletExportInstructions = new System.Windows.Forms.Label();
            this.labelWalletExportInstructionsTitle = new System.Windows.Forms.Label();
            this.panelPhase1 = new DevExpress.XtraEditors.PanelControl();
            this.label3 = new System.Windows.Forms.Label();
            this.checkFileFormatTXT = new DevExpress.XtraEditors.CheckEdit();
            this.label4 = new System.Windows.Forms.Label();
            this.checkFileFormatXML = new DevExpress.XtraEditors.CheckEdit();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.saveExportedFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.panelNavigationButtonsContainer.SuspendLayout();
            this.panelWizardPicContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelPhase2)).BeginInit();
            this.panelPhase2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditExportFilePath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelPhase1)).BeginInit();
            this.panelPhase1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkFileFormatTXT.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkFileFormatXML.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelNavigationButtonsContainer
            // 
            this.panelNavigationButtonsContainer.BackColor = System.Drawing.Color.FromArgb(227, 239, 255);
            this.panelNavigationButtonsContainer.Controls.Add(this.btnBack);
            this.panelNavigationButtonsContainer.Controls.Add(this.btnCancel);
            this.panelNavigationButtonsContainer.Controls.Add(this.btnNextFinish);
            this.panelNavigationButtonsContainer.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelNavigationButtonsContainer.Location = new System.Drawing.Point(0, 366);
            this.panelNavigationButtonsContainer.Margin = new System.Windows.Forms.Padding(0);
            this.panelNavigationButtonsContainer.Name = "panelNavigationButtonsContainer";
            this.panelNavigationButtonsContainer.Size = new System.Drawing.Size(556, 51);
            this.panelNavigationButtonsContainer.TabIndex = 3;
            this.panelNavigationButtonsContainer.Paint += new System.Windows.Forms.PaintEventHandler(this.panelNavigationButtonsContainer_Paint);
            // 
            // btnBack
            // 
            this.btnBack.Enabled = false;
            this.btnBack.Location = new System.Drawing.Point(310, 14);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(75, 23);
            this.btnBack.TabIndex = 2;
            this.btnBack.Text = "< Back";
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(476, 14);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Close";
            // 
            // btnNextFinish
            // 
            this.btnNextFinish.Location = new System.Drawing.Point(388, 14);
            this.btnNextFinish.Name = "btnNextFinish";
            this.btnNextFinish.Size = new System.Drawing.Size(75, 23);
            this.btnNextFinish.TabIndex = 3;
            this.btnNextFinish.Text = "Next >";
            this.btnNextFinish.Click += new System.EventHandler(this.btnNextFinish_Click);
            // 
            // panelWizardPicContainer
            // 
            this.panelWizardPicContainer.Controls.Add(this.pictureBox1);
            this.panelWizardPicContainer.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelWizardPicContainer.Location = new System.Drawing.Point(0, 0);
            this.panelWizardPicContainer.Name = "panelWizardPicContainer";
            this.panelWizardPicContainer.Size = new System.Drawing.Size(164, 366);
            this.panelWizardPicContainer.TabIndex = 8;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.InitialImage = null;
            this.pictureBox1.Location = new System.Drawing.Point(0, -1);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(163, 370);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 3;
            this.pictureBox1.TabStop = false;
            // 
            // panelPhase2
            // 
            this.panelPhase2.Appearance.ForeColor = System.Drawing.Color.Black;
            this.panelPhase2.Appearance.Options.UseForeColor = true;
            this.panelPhase2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelPhase2.Controls.Add(this.buttonBrowse);
            this.panelPhase2.Controls.Add(this.textEditExportFilePath);
            this.panelPhase2.Controls.Add(this.labelWalletExportInstructions);
            this.panelPhase2.Controls.Add(this.labelWalletExportInstructionsTitle);
            this.panelPhase2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelPhase2.Location = new System.Drawing.Point(164, 0);
            this.panelPhase2.Name = "panelPhase2";
            this.panelPhase2.Size = new System.Drawing.Size(392, 366);
            this.panelPhase2.TabIndex = 10;
            // 
            // buttonBrowse
            // 
            this.buttonBrowse.Location = new System.Drawing.Point(305, 122);
            this.buttonBrowse.Name = "buttonBrowse";
            this.buttonBrowse.Size = new System.Drawing.Size(75, 23);
            this.buttonBrowse.TabIndex = 6;
            this.buttonBrowse.Text = "Browse...";
            this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
            // 
            // textEditExportFilePath
            // 
            this.textEditExportFilePath.Location = new System.Drawing.Point(18, 96);
            this.textEditExportFilePath.Name = "textEditExportFilePath";
            this.textEditExportFilePath.Properties.ReadOnly = true;
            this.textEditExportFilePath.Size = new System.Drawing.Size(362, 20);
            this.textEditExportFilePath.TabIndex = 5;
            // 
            // labelWalletExportInstructions
            // 
            this.labelWalletExportInstructions.Location = new System.Drawing.Point(15, 48);
            this.labelWalletExportInstructions.Name = "labelWalletExportInstructions";
            this.labelWalletExportInstructions.Size = new System.Drawing.Size(365, 31);
            this.labelWalletExportInstructions.TabIndex = 4;
            this.labelWalletExportInstructions.Text = "Use the Browse button to set the exported wallet file destination file";
            // 
            // labelWalletExportInstructionsTitle
            // 
            this.labelWalletExportInstructionsTitle.AutoSize = true;
            this.labelWalletExportInstructionsTitle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelWalletExportInstructionsTitle.Location = new System.Drawing.Point(15, 20);
            this.labelWalletExportInstructionsTitle.Name = "labelWalletExportInstructionsTitle";
            this.labelWalletExportInstructionsTitle.Size = new System.Drawing.Size(220, 13);
            this.labelWalletExportInstructionsTitle.TabIndex = 3;
            this.labelWalletExportInstructionsTitle.Text = "Step 2. Choose Export Destination File";
            // 
            // panelPhase1
            // 
            this.panelPhase1.Appearance.ForeColor = System.Drawing.Color.Black;
            this.panelPhase1.Appearance.Options.UseForeColor = true;
            this.panelPhase1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelPhase1.Controls.Add(this.label3);
            this.panelPhase1.Controls.Add(this.checkFileFormatTXT);
            this.panelPhase1.Controls.Add(this.label4);
            this.panelPhase1.Controls.Add(this.checkFileFormatXML);
            this.panelPhase1.Controls.Add(this.label5);
            this.panelPhase1.Controls.Add(this.label6);
            this.panelPhase1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelPhase1.Location = new System.Drawing.Point(164, 0);
            this.panelPhase1.Name = "panelPhase1";
            this.panelPhase1.Size = new System.Drawing.Size(392, 366);
            this.panelPhase1.TabIndex = 11;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(33, 202);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(347, 56);
            this.label3.TabIndex = 9;
            this.label3.Text = resources.GetString("label3.Text");
            // 
            // checkFileFormatTXT
            // 
            this.checkFileFormatTXT.Location = new System.Drawing.Point(16, 177);
            this.checkFileFormatTXT.Name = "checkFileFormatTXT";
            this.checkFileFormatTXT.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkFileFormatTXT.Properties.Appearance.Options.UseFont = true;
            this.checkFileFormatTXT.Properties.AutoHeight = false;
            this.checkFileFormatTXT.Properties.Caption = " Export to text file";
            this.checkFileFormatTXT.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.checkFileFormatTXT.Properties.RadioGroupIndex = 0;
            this.checkFileFormatTXT.Size = new System.Drawing.Size(364, 24);
            this.checkFileFormatTXT.TabIndex = 8;
            this.checkFileFormatTXT.TabStop = false;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(33, 117);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(347, 56);
            this.label4.TabIndex = 7;
            this.label4.Text = resources.GetString("label4.Text");
            // 
            // checkFileFormatXML
            // 
            this.checkFileFormatXML.EditValue = true;
            this.checkFileFormatXML.Location = new System.Drawing.Point(16, 92);
            this.checkFileFormatXML.Name = "checkFileFormatXML";
            this.checkFileFormatXML.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkFileFormatXML.Properties.Appearance.Options.UseFont = true;
            this.checkFileFormatXML.Properties.AutoHeight = false;
            this.checkFileFormatXML.Properties.Caption = " Export to XML file";
            this.checkFileFormatXML.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.checkFileFormatXML.Properties.RadioGroupIndex = 0;
            this.checkFileFormatXML.Size = new System.Drawing.Size(364, 24);
            this.checkFileFormatXML.TabIndex = 6;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(15, 48);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(365, 31);
            this.label5.TabIndex = 4;
            this.label5.Text = "Use the selection below to choose the desired export file format for the wallet.";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(15, 20);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(152, 13);
            this.label6.TabIndex = 3;
            this.label6.Text = "Step 1. Export File Format";
            // 
            // saveExportedFileDialog
            // 
            this.saveExportedFileDialog.DefaultExt = "swlt";
            this.saveExportedFileDialog.Filter = "SafeWallet files|*.swlt|All files|*.*";
            // 
            // WalletExportWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(556, 417);
            this.Controls.Add(this.panelPhase2);
            this.Controls.Add(this.panelPhase1);
            this.Controls.Add(this.panelWizardPicContainer);
            this.Controls.Add(this.panelNavigationButtonsContainer);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.LookAndFeel.SkinName = "Blue";
            this.LookAndFeel.UseDefaultLookAndFeel = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WalletExportWizard";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "SafeWallet Export Wizard";
            this.panelNavigationButtonsContainer.ResumeLayout(false);
            this.panelWizardPicContainer.ResumeLayout(false);
            this.panelWizardPicContainer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelPhase2)).EndInit();
            this.panelPhase2.ResumeLayout(false);
            this.panelPhase2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditExportFilePath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelPhase1)).EndInit();
            this.panelPhase1.ResumeLayout(false);
            this.panelPhase1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkFileFormatTXT.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkFileFormatXML.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

    }
}
