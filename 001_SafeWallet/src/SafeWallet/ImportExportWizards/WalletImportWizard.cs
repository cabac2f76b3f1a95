/*
 * Runs a step-by-step import wizard in one dialog. Seven panels fill the same area, and only the
 * one matching currentWizardPage is shown. The Next handler checks the current page's input, then
 * hides that panel and shows the next. The Back handler goes the other way without any checks. The
 * choice made on the welcome page creates an ImportWalletInterface implementation. That object
 * supplies the page text and file filters, and at the file step it does the import, producing the
 * CWallet that newWallet exposes. Closing from the last page sets DialogResult to OK if a wallet
 * was created and to Abort otherwise.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using System.Windows.Forms;

namespace SafeWallet.ImportExportWizards
{
	public class WalletImportWizard : DevExpress.XtraEditors.XtraForm
	{
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// The values are listed in the order the pages appear. iwpWelcome comes first, so its
		/// value is 0, which is the field default, and the wizard starts there without an explicit
		/// assignment. iwpImportFinishedSuccessfully is also the page reached when the import
		/// fails.
		/// </summary>
		private enum importWizardPages {iwpWelcome, iwpFlexWallet2006P1, iwpFlexWallet2006P2, iwpChooseWalletName, iwpChoosePassword, iwpChooseWalletFile, iwpImportFinishedSuccessfully}

		/// <summary>
		/// Stays null until the file step gets a non-null result from ImportWallet. A failed import
		/// sets it back to null.
		/// </summary>
		CWallet m_newWallet;
		/// <summary>
		/// Set when Next is pressed on the welcome page, and replaced each time that page is passed
		/// again. Every later page reads its text, file filters and import logic from this object.
		/// </summary>
		ImportWalletInterface interfaceImportWallet;

		/// <summary>
		/// The single record of which page is showing. Each change of panel visibility in the Next
		/// and Back handlers is paired with an assignment here, and the button state is derived
		/// from it.
		/// </summary>
		WalletImportWizard.importWizardPages currentWizardPage;
		private System.Windows.Forms.Panel panelNavigationButtonsContainer;
		private DevExpress.XtraEditors.SimpleButton btnBack;
		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private DevExpress.XtraEditors.SimpleButton btnNextFinish;
		private System.Windows.Forms.Panel panelWizardPicContainer;
		private System.Windows.Forms.PictureBox pictureBox1;
		private DevExpress.XtraEditors.PanelControl panelWelcomePhase;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private DevExpress.XtraEditors.RadioGroup radioGroupWalletApp;
		private DevExpress.XtraEditors.PanelControl panelFlexWallet2006Phase1;
		private System.Windows.Forms.Label labelWalletExportInstructions;
		private System.Windows.Forms.Label labelWalletExportInstructionsTitle;
		private System.Windows.Forms.Panel panelFlexWallet2006Phase2;
		private System.Windows.Forms.Label labelImportingExportedWallet;
		private System.Windows.Forms.Label labelImportingExportedWalletTitle;
		/// <summary>
		/// Both Browse buttons use this one dialog. Each handler resets every property it relies on
		/// before showing it, because the other handler leaves its own settings behind.
		/// </summary>
		private System.Windows.Forms.OpenFileDialog FileDialog;
		private DevExpress.XtraEditors.SimpleButton buttonBrowseFlexWalletFile;
		private DevExpress.XtraEditors.TextEdit textEditFlexWalletFilePath;
		private System.Windows.Forms.Panel panelChoosePassword;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label13;
		private WalletPasswordEntry walletPasswordEntry;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Panel panelChooseNewWalletName;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label4;
		private DevExpress.XtraEditors.TextEdit textEditWalletName;
		private System.Windows.Forms.Panel panelNewWalletFile;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label16;
		private DevExpress.XtraEditors.SimpleButton simpleButtonFileBrowse;
		private System.Windows.Forms.Label label17;
		private DevExpress.XtraEditors.TextEdit textEditWalletFileName;
		private System.Windows.Forms.Panel panelImportCompleted;
		private System.Windows.Forms.Label labelImportFinishedSuccessfully;
		private System.Windows.Forms.Label labelImportFinishedSuccessfullyTitle;
		/// <summary>
		/// Checked by default: EditValue is set to true in InitializeComponent.
		/// </summary>
		private DevExpress.XtraEditors.CheckEdit checkAutomaticExportFileDeletion;
		private System.Windows.Forms.Label labelCustomCSVImportInstructions;
		private LinkLabel linkCustomCSVFormatLink;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WalletImportWizard));
			this.panelNavigationButtonsContainer = new System.Windows.Forms.Panel();
			this.btnBack = new DevExpress.XtraEditors.SimpleButton();
			this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
			this.btnNextFinish = new DevExpress.XtraEditors.SimpleButton();
			this.panelWizardPicContainer = new System.Windows.Forms.Panel();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.panelWelcomePhase = new DevExpress.XtraEditors.PanelControl();
			this.label3 = new System.Windows.Forms.Label();
			this.radioGroupWalletApp = new DevExpress.XtraEditors.RadioGroup();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.panelFlexWallet2006Phase1 = new DevExpress.XtraEditors.PanelControl();
			this.linkCustomCSVFormatLink = new System.Windows.Forms.LinkLabel();
			this.labelCustomCSVImportInstructions = new System.Windows.Forms.Label();
			this.labelWalletExportInstructions = new System.Windows.Forms.Label();
			this.labelWalletExportInstructionsTitle = new System.Windows.Forms.Label();
			this.panelFlexWallet2006Phase2 = new System.Windows.Forms.Panel();
			this.checkAutomaticExportFileDeletion = new DevExpress.XtraEditors.CheckEdit();
			this.buttonBrowseFlexWalletFile = new DevExpress.XtraEditors.SimpleButton();
			this.textEditFlexWalletFilePath = new DevExpress.XtraEditors.TextEdit();
			this.labelImportingExportedWallet = new System.Windows.Forms.Label();
			this.labelImportingExportedWalletTitle = new System.Windows.Forms.Label();
			this.FileDialog = new System.Windows.Forms.OpenFileDialog();
			this.panelChoosePassword = new System.Windows.Forms.Panel();
			this.walletPasswordEntry = new WalletPasswordEntry(this.components);
			this.label12 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.panelChooseNewWalletName = new System.Windows.Forms.Panel();
			this.label4 = new System.Windows.Forms.Label();
			this.textEditWalletName = new DevExpress.XtraEditors.TextEdit();
			this.label11 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.panelNewWalletFile = new System.Windows.Forms.Panel();
			this.simpleButtonFileBrowse = new DevExpress.XtraEditors.SimpleButton();
			this.label17 = new System.Windows.Forms.Label();
			this.textEditWalletFileName = new DevExpress.XtraEditors.TextEdit();
			this.label15 = new System.Windows.Forms.Label();
			this.label16 = new System.Windows.Forms.Label();
			this.panelImportCompleted = new System.Windows.Forms.Panel();
			this.labelImportFinishedSuccessfully = new System.Windows.Forms.Label();
			this.labelImportFinishedSuccessfullyTitle = new System.Windows.Forms.Label();
			this.panelNavigationButtonsContainer.SuspendLayout();
			this.panelWizardPicContainer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelWelcomePhase)).BeginInit();
			this.panelWelcomePhase.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.radioGroupWalletApp.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelFlexWallet2006Phase1)).BeginInit();
			this.panelFlexWallet2006Phase1.SuspendLayout();
			this.panelFlexWallet2006Phase2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.checkAutomaticExportFileDeletion.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditFlexWalletFilePath.Properties)).BeginInit();
			this.panelChoosePassword.SuspendLayout();
			this.panelChooseNewWalletName.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.textEditWalletName.Properties)).BeginInit();
			this.panelNewWalletFile.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.textEditWalletFileName.Properties)).BeginInit();
			this.panelImportCompleted.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelNavigationButtonsContainer
			// 
			this.panelNavigationButtonsContainer.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(227)), ((System.Byte)(239)), ((System.Byte)(255)));
			this.panelNavigationButtonsContainer.Controls.AddRange(new System.Windows.Forms.Control[] {
																										   this.btnBack,
																										   this.btnCancel,
																										   this.btnNextFinish});
			this.panelNavigationButtonsContainer.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelNavigationButtonsContainer.Location = new System.Drawing.Point(0, 368);
			this.panelNavigationButtonsContainer.Margin = new System.Windows.Forms.Padding(0);
			this.panelNavigationButtonsContainer.Name = "panelNavigationButtonsContainer";
			this.panelNavigationButtonsContainer.Size = new System.Drawing.Size(558, 51);
			this.panelNavigationButtonsContainer.TabIndex = 2;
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
			this.panelWizardPicContainer.Controls.AddRange(new System.Windows.Forms.Control[] {
																								  this.pictureBox1});
			this.panelWizardPicContainer.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelWizardPicContainer.Location = new System.Drawing.Point(0, 0);
			this.panelWizardPicContainer.Name = "panelWizardPicContainer";
			this.panelWizardPicContainer.Size = new System.Drawing.Size(164, 368);
			this.panelWizardPicContainer.TabIndex = 7;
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
			// panelWelcomePhase
			// 
			this.panelWelcomePhase.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelWelcomePhase.Controls.AddRange(new System.Windows.Forms.Control[] {
																							 this.label3,
																							 this.radioGroupWalletApp,
																							 this.label2,
																							 this.label1});
			this.panelWelcomePhase.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelWelcomePhase.Location = new System.Drawing.Point(164, 0);
			this.panelWelcomePhase.Name = "panelWelcomePhase";
			this.panelWelcomePhase.Size = new System.Drawing.Size(394, 368);
			this.panelWelcomePhase.TabIndex = 8;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(15, 312);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(172, 13);
			this.label3.TabIndex = 3;
			this.label3.Text = "Press the Next button to proceed.";
			// 
			// radioGroupWalletApp
			// 
			this.radioGroupWalletApp.Location = new System.Drawing.Point(18, 94);
			this.radioGroupWalletApp.Name = "radioGroupWalletApp";
			this.radioGroupWalletApp.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.radioGroupWalletApp.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.radioGroupWalletApp.Properties.Appearance.Options.UseBackColor = true;
			this.radioGroupWalletApp.Properties.Appearance.Options.UseFont = true;
			this.radioGroupWalletApp.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.radioGroupWalletApp.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
																														new DevExpress.XtraEditors.Controls.RadioGroupItem(null, " DataVault"),
																														new DevExpress.XtraEditors.Controls.RadioGroupItem(null, " eWallet"),
																														new DevExpress.XtraEditors.Controls.RadioGroupItem(null, " FlexWallet"),
																														new DevExpress.XtraEditors.Controls.RadioGroupItem(null, " Handy Safe"),
																														new DevExpress.XtraEditors.Controls.RadioGroupItem(null, " Handy Safe Pro"),
																														new DevExpress.XtraEditors.Controls.RadioGroupItem(null, " MiniSafe"),
																														new DevExpress.XtraEditors.Controls.RadioGroupItem(null, " SafeWallet"),
																														new DevExpress.XtraEditors.Controls.RadioGroupItem(null, " EvriVik"),
																														new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Custom CSV")});
			this.radioGroupWalletApp.Size = new System.Drawing.Size(345, 206);
			this.radioGroupWalletApp.TabIndex = 2;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.Location = new System.Drawing.Point(15, 20);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(262, 13);
			this.label2.TabIndex = 1;
			this.label2.Text = "Welcome to SafeWallet Wallet Import Wizard";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(15, 48);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(368, 49);
			this.label1.TabIndex = 0;
			this.label1.Text = "Use this wizard to import your wallet content from a different wallet application" +
				" to SafeWallet. To get started please choose the wallet application you wish to " +
				"import your wallet information from.";
			// 
			// panelFlexWallet2006Phase1
			// 
			this.panelFlexWallet2006Phase1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelFlexWallet2006Phase1.Controls.AddRange(new System.Windows.Forms.Control[] {
																									this.linkCustomCSVFormatLink,
																									this.labelCustomCSVImportInstructions,
																									this.labelWalletExportInstructions,
																									this.labelWalletExportInstructionsTitle});
			this.panelFlexWallet2006Phase1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelFlexWallet2006Phase1.Location = new System.Drawing.Point(164, 0);
			this.panelFlexWallet2006Phase1.Name = "panelFlexWallet2006Phase1";
			this.panelFlexWallet2006Phase1.Size = new System.Drawing.Size(394, 368);
			this.panelFlexWallet2006Phase1.TabIndex = 9;
			// 
			// linkCustomCSVFormatLink
			// 
			this.linkCustomCSVFormatLink.AutoSize = true;
			this.linkCustomCSVFormatLink.Location = new System.Drawing.Point(13, 232);
			this.linkCustomCSVFormatLink.Name = "linkCustomCSVFormatLink";
			this.linkCustomCSVFormatLink.Size = new System.Drawing.Size(229, 13);
			this.linkCustomCSVFormatLink.TabIndex = 6;
			this.linkCustomCSVFormatLink.TabStop = true;
			this.linkCustomCSVFormatLink.Text = "Click here to review custom CSV format details";
			this.linkCustomCSVFormatLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkCustomCSVFormatLink_LinkClicked);
			// 
			// labelCustomCSVImportInstructions
			// 
			this.labelCustomCSVImportInstructions.Location = new System.Drawing.Point(15, 48);
			this.labelCustomCSVImportInstructions.Name = "labelCustomCSVImportInstructions";
			this.labelCustomCSVImportInstructions.Size = new System.Drawing.Size(365, 172);
			this.labelCustomCSVImportInstructions.TabIndex = 5;
			this.labelCustomCSVImportInstructions.Text = @"To export your wallet content from your current CSV wallet application you first need to export your data to a CSV file.

Once you export your CSV file with SafeWallet file format compatibility SafeWallet will be able to import your wallet content with ease.

To take advantage of importing your CSV wallet to SafeWallet please review the custom CSV format by clicking the button below.";
			// 
			// labelWalletExportInstructions
			// 
			this.labelWalletExportInstructions.Location = new System.Drawing.Point(15, 48);
			this.labelWalletExportInstructions.Name = "labelWalletExportInstructions";
			this.labelWalletExportInstructions.Size = new System.Drawing.Size(365, 291);
			this.labelWalletExportInstructions.TabIndex = 4;
			this.labelWalletExportInstructions.Text = @"To export your wallet content from your current wallet please use this button and select ""Export"" from the displayed wallet menu options.

Once you export your wallet content choose the ""FlexWallet 2006 Exported Wallet File"" option from the list of available export file formats in the file selection dialog. You can enter any arbitrary file name at this point since the file extension (*.XML) will be assigned automaticaly by FlexWallet 2006.

Please refer to your FlexWallet 2006 help documentation on how to export your wallet content to another application if you are experiencing any problems with this task.";
			// 
			// labelWalletExportInstructionsTitle
			// 
			this.labelWalletExportInstructionsTitle.AutoSize = true;
			this.labelWalletExportInstructionsTitle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelWalletExportInstructionsTitle.Location = new System.Drawing.Point(15, 20);
			this.labelWalletExportInstructionsTitle.Name = "labelWalletExportInstructionsTitle";
			this.labelWalletExportInstructionsTitle.Size = new System.Drawing.Size(171, 13);
			this.labelWalletExportInstructionsTitle.TabIndex = 3;
			this.labelWalletExportInstructionsTitle.Text = "Step 1. Exporting Your Wallet";
			// 
			// panelFlexWallet2006Phase2
			// 
			this.panelFlexWallet2006Phase2.Controls.AddRange(new System.Windows.Forms.Control[] {
																									 this.checkAutomaticExportFileDeletion,
																									 this.buttonBrowseFlexWalletFile,
																									 this.textEditFlexWalletFilePath,
																									 this.labelImportingExportedWallet,
																									 this.labelImportingExportedWalletTitle});
			this.panelFlexWallet2006Phase2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelFlexWallet2006Phase2.Location = new System.Drawing.Point(164, 0);
			this.panelFlexWallet2006Phase2.Name = "panelFlexWallet2006Phase2";
			this.panelFlexWallet2006Phase2.Size = new System.Drawing.Size(394, 368);
			this.panelFlexWallet2006Phase2.TabIndex = 3;
			// 
			// checkAutomaticExportFileDeletion
			// 
			this.checkAutomaticExportFileDeletion.EditValue = true;
			this.checkAutomaticExportFileDeletion.Location = new System.Drawing.Point(16, 164);
			this.checkAutomaticExportFileDeletion.Name = "checkAutomaticExportFileDeletion";
			this.checkAutomaticExportFileDeletion.Properties.AutoWidth = true;
			this.checkAutomaticExportFileDeletion.Properties.Caption = "Automatically delete exported wallet file once import is completed";
			this.checkAutomaticExportFileDeletion.Size = new System.Drawing.Size(333, 18);
			this.checkAutomaticExportFileDeletion.TabIndex = 11;
			this.checkAutomaticExportFileDeletion.CheckedChanged += new System.EventHandler(this.checkAutomaticExportFileDeletion_CheckedChanged);
			// 
			// buttonBrowseFlexWalletFile
			// 
			this.buttonBrowseFlexWalletFile.Location = new System.Drawing.Point(301, 129);
			this.buttonBrowseFlexWalletFile.Name = "buttonBrowseFlexWalletFile";
			this.buttonBrowseFlexWalletFile.Size = new System.Drawing.Size(80, 23);
			this.buttonBrowseFlexWalletFile.TabIndex = 10;
			this.buttonBrowseFlexWalletFile.Text = "Browse...";
			this.buttonBrowseFlexWalletFile.Click += new System.EventHandler(this.buttonBrowseFlexWalletFile_Click);
			// 
			// textEditFlexWalletFilePath
			// 
			this.textEditFlexWalletFilePath.Location = new System.Drawing.Point(17, 131);
			this.textEditFlexWalletFilePath.Name = "textEditFlexWalletFilePath";
			this.textEditFlexWalletFilePath.Properties.Appearance.BackColor = System.Drawing.Color.White;
			this.textEditFlexWalletFilePath.Properties.Appearance.Options.UseBackColor = true;
			this.textEditFlexWalletFilePath.Properties.ReadOnly = true;
			this.textEditFlexWalletFilePath.Size = new System.Drawing.Size(276, 20);
			this.textEditFlexWalletFilePath.TabIndex = 9;
			// 
			// labelImportingExportedWallet
			// 
			this.labelImportingExportedWallet.Location = new System.Drawing.Point(15, 48);
			this.labelImportingExportedWallet.Name = "labelImportingExportedWallet";
			this.labelImportingExportedWallet.Size = new System.Drawing.Size(365, 47);
			this.labelImportingExportedWallet.TabIndex = 8;
			this.labelImportingExportedWallet.Text = "Press the \"Browse...\" button and choose your FlexWallet Wallet file you exported " +
				"in Step 1. After selecting the exported FlexWallet Wallet file press the Next b" +
				"utton to proceed.";
			// 
			// labelImportingExportedWalletTitle
			// 
			this.labelImportingExportedWalletTitle.AutoSize = true;
			this.labelImportingExportedWalletTitle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelImportingExportedWalletTitle.Location = new System.Drawing.Point(15, 20);
			this.labelImportingExportedWalletTitle.Name = "labelImportingExportedWalletTitle";
			this.labelImportingExportedWalletTitle.Size = new System.Drawing.Size(276, 13);
			this.labelImportingExportedWalletTitle.TabIndex = 7;
			this.labelImportingExportedWalletTitle.Text = "Step 2. Importing Your FlexWallet to SafeWallet";
			// 
			// FileDialog
			// 
			this.FileDialog.Filter = "FlexWallet Exported Wallet|*.xml";
			// 
			// panelChoosePassword
			// 
			this.panelChoosePassword.Controls.AddRange(new System.Windows.Forms.Control[] {
																							  this.walletPasswordEntry,
																							  this.label12,
																							  this.label13});
			this.panelChoosePassword.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelChoosePassword.Location = new System.Drawing.Point(164, 0);
			this.panelChoosePassword.Name = "panelChoosePassword";
			this.panelChoosePassword.Size = new System.Drawing.Size(394, 368);
			this.panelChoosePassword.TabIndex = 1;
			// 
			// walletPasswordEntry
			// 
			this.walletPasswordEntry.Location = new System.Drawing.Point(12, 113);
			this.walletPasswordEntry.Name = "walletPasswordEntry";
			this.walletPasswordEntry.Size = new System.Drawing.Size(370, 134);
			this.walletPasswordEntry.TabIndex = 1;
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(15, 45);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(365, 47);
			this.label12.TabIndex = 10;
			this.label12.Text = "Please choose the password that will be used for the newly imported wallet file. " +
				"Choosing a strong password will ensure the security of your wallet important inf" +
				"ormation.";
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label13.Location = new System.Drawing.Point(15, 20);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(241, 13);
			this.label13.TabIndex = 9;
			this.label13.Text = "Step 4. Setting Your New Wallet Password";
			// 
			// panelChooseNewWalletName
			// 
			this.panelChooseNewWalletName.Controls.AddRange(new System.Windows.Forms.Control[] {
																									this.label4,
																									this.textEditWalletName,
																									this.label11,
																									this.label14});
			this.panelChooseNewWalletName.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelChooseNewWalletName.Location = new System.Drawing.Point(164, 0);
			this.panelChooseNewWalletName.Name = "panelChooseNewWalletName";
			this.panelChooseNewWalletName.Size = new System.Drawing.Size(394, 368);
			this.panelChooseNewWalletName.TabIndex = 13;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(24, 124);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(67, 13);
			this.label4.TabIndex = 8;
			this.label4.Text = "Wallet Name";
			// 
			// textEditWalletName
			// 
			this.textEditWalletName.Location = new System.Drawing.Point(97, 120);
			this.textEditWalletName.Name = "textEditWalletName";
			this.textEditWalletName.Size = new System.Drawing.Size(266, 20);
			this.textEditWalletName.TabIndex = 7;
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(15, 48);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(365, 44);
			this.label11.TabIndex = 6;
			this.label11.Text = "Please enter below the name for the newly created wallet and press the Next butto" +
				"n to proceed.";
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label14.Location = new System.Drawing.Point(15, 20);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(184, 13);
			this.label14.TabIndex = 5;
			this.label14.Text = "Step 3. Select New Wallet Name";
			// 
			// panelNewWalletFile
			// 
			this.panelNewWalletFile.Controls.AddRange(new System.Windows.Forms.Control[] {
																							 this.simpleButtonFileBrowse,
																							 this.label17,
																							 this.textEditWalletFileName,
																							 this.label15,
																							 this.label16});
			this.panelNewWalletFile.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelNewWalletFile.Location = new System.Drawing.Point(164, 0);
			this.panelNewWalletFile.Name = "panelNewWalletFile";
			this.panelNewWalletFile.Size = new System.Drawing.Size(394, 368);
			this.panelNewWalletFile.TabIndex = 13;
			// 
			// simpleButtonFileBrowse
			// 
			this.simpleButtonFileBrowse.Location = new System.Drawing.Point(294, 140);
			this.simpleButtonFileBrowse.Name = "simpleButtonFileBrowse";
			this.simpleButtonFileBrowse.Size = new System.Drawing.Size(75, 23);
			this.simpleButtonFileBrowse.TabIndex = 16;
			this.simpleButtonFileBrowse.Text = "Browse...";
			this.simpleButtonFileBrowse.Click += new System.EventHandler(this.simpleButtonFileBrowse_Click);
			// 
			// label17
			// 
			this.label17.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label17.Location = new System.Drawing.Point(21, 117);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(67, 13);
			this.label17.TabIndex = 15;
			this.label17.Text = "Wallet File";
			this.label17.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// textEditWalletFileName
			// 
			this.textEditWalletFileName.Location = new System.Drawing.Point(97, 114);
			this.textEditWalletFileName.Name = "textEditWalletFileName";
			this.textEditWalletFileName.Properties.Appearance.BackColor = System.Drawing.Color.White;
			this.textEditWalletFileName.Properties.Appearance.Options.UseBackColor = true;
			this.textEditWalletFileName.Properties.ReadOnly = true;
			this.textEditWalletFileName.Size = new System.Drawing.Size(272, 20);
			this.textEditWalletFileName.TabIndex = 14;
			// 
			// label15
			// 
			this.label15.Location = new System.Drawing.Point(15, 48);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(365, 34);
			this.label15.TabIndex = 12;
			this.label15.Text = "Choose desired wallet file name. The newly created wallet will be stored in the s" +
				"elected file name.";
			// 
			// label16
			// 
			this.label16.AutoSize = true;
			this.label16.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label16.Location = new System.Drawing.Point(15, 20);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(184, 13);
			this.label16.TabIndex = 11;
			this.label16.Text = "Step 5. Set New Wallet File Path";
			// 
			// panelImportCompleted
			// 
			this.panelImportCompleted.Controls.AddRange(new System.Windows.Forms.Control[] {
																							   this.labelImportFinishedSuccessfully,
																							   this.labelImportFinishedSuccessfullyTitle});
			this.panelImportCompleted.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelImportCompleted.Location = new System.Drawing.Point(164, 0);
			this.panelImportCompleted.Name = "panelImportCompleted";
			this.panelImportCompleted.Size = new System.Drawing.Size(394, 368);
			this.panelImportCompleted.TabIndex = 17;
			// 
			// labelImportFinishedSuccessfully
			// 
			this.labelImportFinishedSuccessfully.Location = new System.Drawing.Point(15, 48);
			this.labelImportFinishedSuccessfully.Name = "labelImportFinishedSuccessfully";
			this.labelImportFinishedSuccessfully.Size = new System.Drawing.Size(365, 62);
			this.labelImportFinishedSuccessfully.TabIndex = 14;
			this.labelImportFinishedSuccessfully.Text = "The Wallet Import Wizard finished importing your wallet successfully. A new walle" +
				"t named: (New Wallet Name) was created and is now available on the Wallets Naviga" +
				"tion tree display once you press the Finish button to close the wizard.";
			// 
			// labelImportFinishedSuccessfullyTitle
			// 
			this.labelImportFinishedSuccessfullyTitle.AutoSize = true;
			this.labelImportFinishedSuccessfullyTitle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelImportFinishedSuccessfullyTitle.Location = new System.Drawing.Point(15, 20);
			this.labelImportFinishedSuccessfullyTitle.Name = "labelImportFinishedSuccessfullyTitle";
			this.labelImportFinishedSuccessfullyTitle.Size = new System.Drawing.Size(192, 13);
			this.labelImportFinishedSuccessfullyTitle.TabIndex = 13;
			this.labelImportFinishedSuccessfullyTitle.Text = "MyWallet Imported Successfully!";
			// 
			// WalletImportWizard
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(558, 419);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.panelWelcomePhase,
																		  this.panelFlexWallet2006Phase1,
																		  this.panelNewWalletFile,
																		  this.panelImportCompleted,
																		  this.panelChoosePassword,
																		  this.panelChooseNewWalletName,
																		  this.panelFlexWallet2006Phase2,
																		  this.panelWizardPicContainer,
																		  this.panelNavigationButtonsContainer});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.LookAndFeel.SkinName = "Blue";
			this.LookAndFeel.UseDefaultLookAndFeel = false;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "WalletImportWizard";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "SafeWallet Import Wizard";
			this.Shown += new System.EventHandler(this.WalletImportWizard_Shown);
			this.panelNavigationButtonsContainer.ResumeLayout(false);
			this.panelWizardPicContainer.ResumeLayout(false);
			this.panelWizardPicContainer.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelWelcomePhase)).EndInit();
			this.panelWelcomePhase.ResumeLayout(false);
			this.panelWelcomePhase.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.radioGroupWalletApp.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelFlexWallet2006Phase1)).EndInit();
			this.panelFlexWallet2006Phase1.ResumeLayout(false);
			this.panelFlexWallet2006Phase1.PerformLayout();
			this.panelFlexWallet2006Phase2.ResumeLayout(false);
			this.panelFlexWallet2006Phase2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.checkAutomaticExportFileDeletion.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditFlexWalletFilePath.Properties)).EndInit();
			this.panelChoosePassword.ResumeLayout(false);
			this.panelChoosePassword.PerformLayout();
			this.panelChooseNewWalletName.ResumeLayout(false);
			this.panelChooseNewWalletName.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.textEditWalletName.Properties)).EndInit();
			this.panelNewWalletFile.ResumeLayout(false);
			this.panelNewWalletFile.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.textEditWalletFileName.Properties)).EndInit();
			this.panelImportCompleted.ResumeLayout(false);
			this.panelImportCompleted.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Read by the caller once the dialog closes. It is non-null only when the form closed with
		/// DialogResult.OK from the final page.
		/// </summary>
		public CWallet newWallet
		{
			get{return m_newWallet;}
		}

		/// <summary>
		/// InitializeComponent leaves every page panel visible, stacked in the same Fill-docked
		/// area. This hides all of them except the welcome panel, so the Back button starts out
		/// disabled.
		/// </summary>
		public WalletImportWizard()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
			panelWelcomePhase.Visible = true;
			panelFlexWallet2006Phase1.Visible = false;
			panelFlexWallet2006Phase2.Visible = false;
			panelChooseNewWalletName.Visible = false;
			panelChoosePassword.Visible = false;
			panelNewWalletFile.Visible = false;
			panelImportCompleted.Visible	= false;	
			UpdateNavigationButtonsState();
		}		


		/// <summary>
		/// Draws a one-pixel line across the top edge of the button strip to separate it from the
		/// page above.
		/// </summary>
		private void panelNavigationButtonsContainer_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			System.Drawing.Pen p = new Pen(Color.FromArgb(160, 196, 235), 1);
			e.Graphics.DrawLine(p, 0, 0, panelNavigationButtonsContainer.Width, 0); 
		}

        /// <summary>
        /// Uses only currentWizardPage to set the buttons. Back is disabled only on the welcome
        /// page, and Next reads "Finish" only on the final page. Both handlers call this after
        /// every move between pages.
        /// </summary>
        private void UpdateNavigationButtonsState()
        { 
            btnBack.Enabled 		= !(currentWizardPage == importWizardPages.iwpWelcome);
            btnNextFinish.Text		= (currentWizardPage == importWizardPages.iwpImportFinishedSuccessfully) ? "Finish" : "Next >";
        }

		/// <summary>
		/// Each case first checks its page. If the check fails it shows a message or sets focus and
		/// returns before any state changes, so the button refresh at the end can be skipped. When
		/// the check passes, it swaps panels and advances currentWizardPage.
		/// </summary>
		private void btnNextFinish_Click(object sender, System.EventArgs e)
        {
			switch(currentWizardPage)
			{
				case importWizardPages.iwpWelcome:
					// The selected index is cast straight to the enum, so the radio items must
					// stay in the same order as the EWalletImportInterface values. For example,
					// index 8, the last item "Custom CSV", becomes ewiiCustomCSV.
					switch((EWalletImportInterface)radioGroupWalletApp.SelectedIndex)
					{
						case EWalletImportInterface.ewiiDataVault:
							interfaceImportWallet = new ImportDataVault(this);
							break;
						case EWalletImportInterface.ewiiEWallet:
							interfaceImportWallet = new ImportEWallet(this);
							break;
						case EWalletImportInterface.ewiiFlexWallet:
							interfaceImportWallet = new ImportFlexWallet(this);
							break;
						case EWalletImportInterface.ewiiHandySafe:
							interfaceImportWallet = new ImportHandySafe(this);
							break;
						case EWalletImportInterface.ewiiHandySafePro:
							interfaceImportWallet = new ImportHandySafePro(this);
							break;
						case EWalletImportInterface.ewiiMiniSafe:
							interfaceImportWallet = new ImportMiniSafe(this);
							break;
						case EWalletImportInterface.ewiiSafeWallet:
							interfaceImportWallet = new ImportSafeWallet(this);
							break;
						case EWalletImportInterface.ewiiEvriVik:
							interfaceImportWallet = new ImportEvriVik(this);
							break;
						case EWalletImportInterface.ewiiCustomCSV:
							interfaceImportWallet = new ImportCustomCSV(this);
							break;
					}
					// The step 1 title and body come from the chosen importer, so this page's
					// content depends on the welcome page choice.
					labelWalletExportInstructionsTitle.Text	= interfaceImportWallet.ExportInstructionsTitle();
					labelWalletExportInstructions.Text		= interfaceImportWallet.ExportInstructionsLable();
					panelFlexWallet2006Phase1.Visible 		= true;
					panelWelcomePhase.Visible				= false;
					currentWizardPage						= importWizardPages.iwpFlexWallet2006P1;
					// The custom CSV importer gets its own explanation and format link. Every
					// other importer uses labelWalletExportInstructions. The two sets are made
					// mutually exclusive on each pass.
					linkCustomCSVFormatLink.Visible	= labelCustomCSVImportInstructions.Visible = interfaceImportWallet is ImportCustomCSV;
					labelWalletExportInstructions.Visible = !linkCustomCSVFormatLink.Visible;
					btnNextFinish.Focus();
					break;
					
				case importWizardPages.iwpFlexWallet2006P1:
					// Inserts the importer's application name into the step 2 title and, three
					// times, into the instruction text.
					labelImportingExportedWalletTitle.Text	= "Step 2. Importing Your " + interfaceImportWallet.WalletAppName() + " to SafeWallet";
					labelImportingExportedWallet.Text		= "Press the \"Browse...\" button and choose your " +
						interfaceImportWallet.WalletAppName() + " Wallet file you exported in Step 1. After selecting the exported " +
						interfaceImportWallet.WalletAppName() + " Wallet file press the Next button to proceed.";						
					panelFlexWallet2006Phase2.Visible 		= true;
					panelFlexWallet2006Phase1.Visible 		= false;
					currentWizardPage						= importWizardPages.iwpFlexWallet2006P2;
					buttonBrowseFlexWalletFile.Focus();
					break;
					
				case importWizardPages.iwpFlexWallet2006P2:
					// The path box is read-only, so only the Browse button can fill it. Empty
					// means no file has been chosen yet.
					if(string.IsNullOrEmpty(textEditFlexWalletFilePath.Text))
					{
						XtraMessageBox.Show(this.LookAndFeel, "Please choose your exported " + interfaceImportWallet.WalletAppName() + " Wallet file first.", "File Selection Missing", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
						return;
					}
					// Checked again because the file may have been moved or deleted after it was
					// chosen.
					if(!System.IO.File.Exists(textEditFlexWalletFilePath.Text))
					{
						XtraMessageBox.Show(this.LookAndFeel, "Problem finding the selected " + interfaceImportWallet.WalletAppName() + " Wallet exported file. Plesae use the Browse button to re-select a proper " + interfaceImportWallet.WalletAppName() + " Wallet exported file.", "Problem Accessing File", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
						return;
					}
					// Suggests a wallet name based on the chosen path. This runs each time the
					// page is passed, so it replaces a name the user typed before going Back.
					textEditWalletName.Text	= WizardsHelperFunctions.GetWalletName(textEditFlexWalletFilePath.Text);
					currentWizardPage		= importWizardPages.iwpChooseWalletName;
					panelChooseNewWalletName.Visible	= true;
					panelFlexWallet2006Phase2.Visible	= false;
					textEditWalletName.Focus();
					break;
					
				case importWizardPages.iwpChooseWalletName:
					// Any message to the user is left to VerifyWalletName. This code only returns
					// focus to the name box.
					if(!WizardsHelperFunctions.VerifyWalletName(textEditWalletName.Text))
					{
						textEditWalletName.Focus();
						return;
						
					}
					currentWizardPage		= importWizardPages.iwpChoosePassword;
					panelChoosePassword.Visible			= true;
					panelChooseNewWalletName.Visible	= false;
					walletPasswordEntry.Focus();
					break;
				case importWizardPages.iwpChoosePassword:
					// Checks the password, its confirmation and its strength together. On failure,
					// focus goes back to the password entry.
					if(!WizardsHelperFunctions.VerifyWalletPassword(walletPasswordEntry.Password, walletPasswordEntry.PasswordConfirm, walletPasswordEntry.PasswordStrength))
					{
						walletPasswordEntry.FocusPasswordEntry();
						return;
					}
					// Filled only when empty, so a path picked with Browse or built earlier is
					// kept across Back and Next. Renaming the wallet later does not update it.
					if(string.IsNullOrEmpty(textEditWalletFileName.Text))
					{
						textEditWalletFileName.Text = WizardsHelperFunctions.BuildRecommendedWalletFileName(textEditWalletName.Text, "swlt");
					}
					currentWizardPage		= importWizardPages.iwpChooseWalletFile;
					panelNewWalletFile.Visible	= true;
					panelChoosePassword.Visible	= false;
					btnNextFinish.Focus();
					break;
				case importWizardPages.iwpChooseWalletFile:
					// Runs the import with the source path, target file, password and name. A null
					// result means failure, and the failure text tells the user to check a popup
					// shown during the import.
					m_newWallet = interfaceImportWallet.ImportWallet(textEditFlexWalletFilePath.Text, textEditWalletFileName.Text, walletPasswordEntry.Password, textEditWalletName.Text);
					if(m_newWallet != null)	// New wallet was created and imported successfully?
					{
						// The exported file is deleted only after a successful import. If the
						// delete throws, the user is told, but the import still counts as
						// successful.
						if(checkAutomaticExportFileDeletion.Checked)
						{
							// delete exported wallet file...
							try{System.IO.File.Delete(textEditFlexWalletFilePath.Text);}
							catch
							{
								DorviFen.LORRETRAMessageBox.Show("Operation Failed", "Failed To Delete Exported Wallet File", "SafeWallet imported your wallet successfully but failed to delete the wallet file you exported from the source wallet application. It seems that the exported wallet file is locked by another application and therefore SafeWallet can't delete it.\n\nPlease remember to manually delete the exported wallet file from your PC for the safety of your sensitive information. The exported wallet file that SafeWallet failed to delete can be found at the following path:\n\n" + textEditFlexWalletFilePath.Text);
							}
						}
						labelImportFinishedSuccessfullyTitle.Text	= m_newWallet.Caption + " Imported Successfully!";
						labelImportFinishedSuccessfully.Text		= "The Wallet Import Wizard finished importing your wallet successfully. A new wallet named: " + m_newWallet.Caption + " was created and is now available on the Wallets Navigation tree display once you press the Finish button to close the wizard.";
					}
					else
					{
						labelImportFinishedSuccessfullyTitle.Text	= "Wallet Import Failed!";
						labelImportFinishedSuccessfully.Text		= "Wallet Import Wizard failed. Please check the import failure reason as indicated in the popup message during import process and try running the Wallet Import Wizard once again. Press the Finish button to close the wizard.";
					}

					// Success and failure both lead to this same page. Only the label text
					// differs.
					currentWizardPage				= importWizardPages.iwpImportFinishedSuccessfully;
					panelImportCompleted.Visible	= true;
					panelNewWalletFile.Visible		= false;
					btnNextFinish.Focus();
					break;
					
				case importWizardPages.iwpImportFinishedSuccessfully:
					// Tells the caller whether a wallet was created. Closing with Cancel yields
					// DialogResult.Cancel instead.
					this.DialogResult = (m_newWallet != null) ? DialogResult.OK : DialogResult.Abort;
					this.Close();
					break;
			}
			UpdateNavigationButtonsState();
		}

		/// <summary>
		/// Undoes one forward step per case, with no checks. The welcome page has no case because
		/// Back is disabled there. Going back from the final page to the file page means a second
		/// Next runs ImportWallet again.
		/// </summary>
		private void btnBack_Click(object sender, System.EventArgs e)
		{
			switch(currentWizardPage)
			{
				case importWizardPages.iwpFlexWallet2006P1:
					panelWelcomePhase.Visible				= true;
					panelFlexWallet2006Phase1.Visible		= false;
					currentWizardPage						= importWizardPages.iwpWelcome;
					break;
				case importWizardPages.iwpFlexWallet2006P2:
					panelFlexWallet2006Phase1.Visible		= true;
					panelFlexWallet2006Phase2.Visible		= false;
					currentWizardPage						= importWizardPages.iwpFlexWallet2006P1;
					break;
				case importWizardPages.iwpChooseWalletName:
					panelFlexWallet2006Phase2.Visible		= true;
					panelChooseNewWalletName.Visible		= false;
					currentWizardPage						= importWizardPages.iwpFlexWallet2006P2;
					break;
				case importWizardPages.iwpChoosePassword:
					panelChooseNewWalletName.Visible		= true;
					panelChoosePassword.Visible				= false;
					currentWizardPage						= importWizardPages.iwpChooseWalletName;
					break;			
				case importWizardPages.iwpChooseWalletFile:
					panelChoosePassword.Visible				= true;
					panelNewWalletFile.Visible				= false;
					currentWizardPage						= importWizardPages.iwpChoosePassword;
					break;
				case importWizardPages.iwpImportFinishedSuccessfully:
					panelNewWalletFile.Visible				= true;
					panelImportCompleted.Visible			= false;
					currentWizardPage						= importWizardPages.iwpChooseWalletFile;
					break;
			}
			UpdateNavigationButtonsState();
		}

		/// <summary>
		/// Sets up the dialog as a strict open dialog: the file must exist, and the extension and
		/// filter come from the current importer. Cancelling leaves any earlier path unchanged.
		/// </summary>
		private void buttonBrowseFlexWalletFile_Click(object sender, System.EventArgs e)
		{
			FileDialog.AddExtension			= true;
			FileDialog.CheckFileExists		= true;
			FileDialog.CheckPathExists		= true;
			FileDialog.DefaultExt			= interfaceImportWallet.ExportedFileDefaultExt();
			FileDialog.Filter				= interfaceImportWallet.ExportedFileFormatFilter();
			FileDialog.ValidateNames		= true;
			if(FileDialog.ShowDialog() == DialogResult.Cancel)
				return;
			textEditFlexWalletFilePath.Text	= FileDialog.FileName;
		}

		/// <summary>
		/// Uses the open dialog to pick a save target. With CheckFileExists turned off, a new file
		/// name is accepted. The dialog opens on the current name, and the box changes only when
		/// the user presses OK.
		/// </summary>
		private void simpleButtonFileBrowse_Click(object sender, System.EventArgs e)
		{
			FileDialog.AddExtension	= true;
			FileDialog.CheckFileExists = false;
			FileDialog.CheckPathExists = true;
			FileDialog.DefaultExt = ".swlt";
			FileDialog.Filter = "SafeWallet Wallet File|*.swlt";
			FileDialog.ValidateNames = true;
			FileDialog.FileName	= textEditWalletFileName.Text;
			if(FileDialog.ShowDialog(this) == DialogResult.OK)
				textEditWalletFileName.Text = FileDialog.FileName;
		}

		/// <summary>
		/// Unchecking the option brings up a warning. Answering No sets Checked back to true, which
		/// raises this event again, but with Checked true there is no second prompt.
		/// </summary>
		private void checkAutomaticExportFileDeletion_CheckedChanged(object sender, System.EventArgs e)
		{
			if(!checkAutomaticExportFileDeletion.Checked)
			{
				if(XtraMessageBox.Show(this.LookAndFeel, "This option is used to automaticaly delete your exported wallet file from your PC,\nunchecking it will leave your exported wallet on your PC even after the wizard is done.\nYour exported wallet file includes sensitive data without encryption.\n\nIt is recommended that you leave this option checked and let SafeWallet automaticaly\ndelete the exported wallet file once the wizard is done.\n\nWould you like to disable this option anyway?"
					, "Security Notice", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.No)
					checkAutomaticExportFileDeletion.Checked = true;
			}
				
		}

		/// <summary>
		/// Puts focus on the application choice once the form is shown, so the keyboard starts on
		/// the first decision.
		/// </summary>
		private void WalletImportWizard_Shown(object sender, System.EventArgs e)
		{
			radioGroupWalletApp.Focus();
		}

		/// <summary>
		/// Opens the help page for the custom CSV format at a path under
		/// CompilationInfo.REGISTER_URL.
		/// </summary>
		private void linkCustomCSVFormatLink_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			Help.ShowHelp(this, CompilationInfo.CompilationInfo.REGISTER_URL + "/custom_csv_format");
		}
	}
}
