  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Drawing;
  using System.Windows.Forms;

  using DevExpress.Utils;
  using DevExpress.XtraBars;
  using DevExpress.XtraEditors;

  namespace SafeWallet {
      // This is the SafeWallet main form
      public partial class MainForm : DevExpress.XtraBars.Ribbon.RibbonForm {
          /// <summary>
          /// The Fill panel is added to Controls first so it gets only the space the docked bars
          /// leave.
          /// </summary>
          private void InitializeComponent() {
              this.components = new System.ComponentModel.Container();
              System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
              DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
              DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
              DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
              DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
              DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
              DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
              DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
              DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
              DevExpress.Utils.ToolTipItem toolTipItem4 = new DevExpress.Utils.ToolTipItem();
              DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
              DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
              DevExpress.Utils.ToolTipItem toolTipItem5 = new DevExpress.Utils.ToolTipItem();
              DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
              DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
              DevExpress.Utils.ToolTipItem toolTipItem6 = new DevExpress.Utils.ToolTipItem();
              DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
              DevExpress.Utils.ToolTipTitleItem toolTipTitleItem6 = new DevExpress.Utils.ToolTipTitleItem();
              DevExpress.Utils.ToolTipItem toolTipItem7 = new DevExpress.Utils.ToolTipItem();
              DevExpress.Utils.ToolTipTitleItem toolTipTitleItem7 = new DevExpress.Utils.ToolTipTitleItem();
              DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
              DevExpress.Utils.ToolTipTitleItem toolTipTitleItem8 = new DevExpress.Utils.ToolTipTitleItem();
              DevExpress.Utils.ToolTipItem toolTipItem8 = new DevExpress.Utils.ToolTipItem();
              DevExpress.Utils.ToolTipTitleItem toolTipTitleItem9 = new DevExpress.Utils.ToolTipTitleItem();
              DevExpress.Utils.SuperToolTip superToolTip8 = new DevExpress.Utils.SuperToolTip();
              DevExpress.Utils.ToolTipTitleItem toolTipTitleItem10 = new DevExpress.Utils.ToolTipTitleItem();
              DevExpress.Utils.ToolTipItem toolTipItem9 = new DevExpress.Utils.ToolTipItem();
              DevExpress.Utils.ToolTipTitleItem toolTipTitleItem11 = new DevExpress.Utils.ToolTipTitleItem();
              DevExpress.Utils.SuperToolTip superToolTip9 = new DevExpress.Utils.SuperToolTip();
              DevExpress.Utils.ToolTipTitleItem toolTipTitleItem12 = new DevExpress.Utils.ToolTipTitleItem();
              DevExpress.Utils.ToolTipItem toolTipItem10 = new DevExpress.Utils.ToolTipItem();
              DevExpress.Utils.ToolTipTitleItem toolTipTitleItem13 = new DevExpress.Utils.ToolTipTitleItem();
              DevExpress.Utils.SuperToolTip superToolTip10 = new DevExpress.Utils.SuperToolTip();
              DevExpress.Utils.ToolTipTitleItem toolTipTitleItem14 = new DevExpress.Utils.ToolTipTitleItem();
              DevExpress.Utils.ToolTipItem toolTipItem11 = new DevExpress.Utils.ToolTipItem();
              DevExpress.Utils.ToolTipTitleItem toolTipTitleItem15 = new DevExpress.Utils.ToolTipTitleItem();
              DevExpress.Utils.SuperToolTip superToolTip11 = new DevExpress.Utils.SuperToolTip();
              DevExpress.Utils.ToolTipTitleItem toolTipTitleItem16 = new DevExpress.Utils.ToolTipTitleItem();
              DevExpress.Utils.ToolTipItem toolTipItem12 = new DevExpress.Utils.ToolTipItem();
              DevExpress.Utils.ToolTipTitleItem toolTipTitleItem17 = new DevExpress.Utils.ToolTipTitleItem();
              DevExpress.Utils.SuperToolTip superToolTip12 = new DevExpress.Utils.SuperToolTip();
              DevExpress.Utils.ToolTipTitleItem toolTipTitleItem18 = new DevExpress.Utils.ToolTipTitleItem();
              DevExpress.Utils.ToolTipItem toolTipItem13 = new DevExpress.Utils.ToolTipItem();
              DevExpress.Utils.SuperToolTip superToolTip13 = new DevExpress.Utils.SuperToolTip();
              DevExpress.Utils.ToolTipTitleItem toolTipTitleItem19 = new DevExpress.Utils.ToolTipTitleItem();
              DevExpress.Utils.ToolTipItem toolTipItem14 = new DevExpress.Utils.ToolTipItem();
              DevExpress.Utils.ToolTipTitleItem toolTipTitleItem20 = new DevExpress.Utils.ToolTipTitleItem();
              DevExpress.Utils.SuperToolTip superToolTip14 = new DevExpress.Utils.SuperToolTip();
              DevExpress.Utils.ToolTipTitleItem toolTipTitleItem21 = new DevExpress.Utils.ToolTipTitleItem();
              DevExpress.Utils.ToolTipItem toolTipItem15 = new DevExpress.Utils.ToolTipItem();
              DevExpress.Utils.ToolTipTitleItem toolTipTitleItem22 = new DevExpress.Utils.ToolTipTitleItem();
              OutlookStyleControls.OutlookBarButton outlookBarButton1 = new OutlookStyleControls.OutlookBarButton();
              OutlookStyleControls.OutlookBarButton outlookBarButton2 = new OutlookStyleControls.OutlookBarButton();
              this.imageListSmall = new System.Windows.Forms.ImageList(this.components);
              this.imageListLarge = new System.Windows.Forms.ImageList(this.components);
              this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
              this.cmiNewFolder = new System.Windows.Forms.ToolStripMenuItem();
              this.cmiNewCard = new System.Windows.Forms.ToolStripMenuItem();
              this.cmiNewTemplate = new System.Windows.Forms.ToolStripMenuItem();
              this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
              this.cmiEditSelected = new System.Windows.Forms.ToolStripMenuItem();
              this.cmiCutObject = new System.Windows.Forms.ToolStripMenuItem();
              this.cmiCopyObject = new System.Windows.Forms.ToolStripMenuItem();
              this.cmiPasteObject = new System.Windows.Forms.ToolStripMenuItem();
              this.cmiRemoveObject = new System.Windows.Forms.ToolStripMenuItem();
              this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
              this.cmiToggleFavorite = new System.Windows.Forms.ToolStripMenuItem();
              this.cmiExportWallet = new System.Windows.Forms.ToolStripMenuItem();
              this.cmiChangeWalletPassword = new System.Windows.Forms.ToolStripMenuItem();
              this.cmiPrintCard = new System.Windows.Forms.ToolStripMenuItem();
              this.cmiWalletDetails = new System.Windows.Forms.ToolStripMenuItem();
              this.timerHideNotifyIconDelayService = new System.Windows.Forms.Timer(this.components);
              this.BottomToolStripPanel = new System.Windows.Forms.ToolStripPanel();
              this.TopToolStripPanel = new System.Windows.Forms.ToolStripPanel();
              this.RightToolStripPanel = new System.Windows.Forms.ToolStripPanel();
              this.LeftToolStripPanel = new System.Windows.Forms.ToolStripPanel();
              this.ContentPanel = new System.Windows.Forms.ToolStripContentPanel();
              this.imageListCardDetails = new System.Windows.Forms.ImageList(this.components);
              this.ribbonControl1 = new DevExpress.XtraBars.Ribbon.RibbonControl();
              this.applicationMenu = new DevExpress.XtraBars.Ribbon.ApplicationMenu(this.components);
              this.popupControlContainerApplicationMenuFooterButtons = new DevExpress.XtraBars.PopupControlContainer(this.components);
              this.buttonExitSafeWallet = new DevExpress.XtraEditors.SimpleButton();
              this.barButtonCreateNewWallet = new DevExpress.XtraBars.BarButtonItem();
              this.barButtonOpen = new DevExpress.XtraBars.BarButtonItem();
              this.barButtonPrintCard = new DevExpress.XtraBars.BarButtonItem();
              this.barButtonCloseWallet = new DevExpress.XtraBars.BarButtonItem();
              this.barButtonCloseAll = new DevExpress.XtraBars.BarButtonItem();
              this.barButtonSettings = new DevExpress.XtraBars.BarButtonItem();
              this.popupControlContainerRecentWallet = new DevExpress.XtraBars.PopupControlContainer(this.components);
              this.pcAppMenuWalletLabels = new DevExpress.XtraEditors.PanelControl();
              this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
              this.barAndDockingController1 = new DevExpress.XtraBars.BarAndDockingController(this.components);
              this.barButtonNewWallet = new DevExpress.XtraBars.BarButtonItem();
              this.barButtonNewFolder = new DevExpress.XtraBars.BarButtonItem();
              this.barButtonNewCard = new DevExpress.XtraBars.BarButtonItem();
              this.barButtonEditSelected = new DevExpress.XtraBars.BarButtonItem();
              this.barButtonCut = new DevExpress.XtraBars.BarButtonItem();
              this.barButtonCopy = new DevExpress.XtraBars.BarButtonItem();
              this.barButtonPaste = new DevExpress.XtraBars.BarButtonItem();
              this.barButtonRemove = new DevExpress.XtraBars.BarButtonItem();
              this.barButtonPasswordGenerator = new DevExpress.XtraBars.BarButtonItem();
              this.barLinkContainerItem1 = new DevExpress.XtraBars.BarLinkContainerItem();
              this.barButtonNewTemplate = new DevExpress.XtraBars.BarButtonItem();
              this.toolStripStatusLabel = new DevExpress.XtraBars.BarStaticItem();
              this.barButtonImportWizard = new DevExpress.XtraBars.BarButtonItem();
              this.barButtonExportWizard = new DevExpress.XtraBars.BarButtonItem();
              this.barButtonItemViewSmallIcons = new DevExpress.XtraBars.BarButtonItem();
              this.barButtonItemViewLargeIcons = new DevExpress.XtraBars.BarButtonItem();
              this.barButtonItemViewDetails = new DevExpress.XtraBars.BarButtonItem();
              this.barButtonSearch = new DevExpress.XtraBars.BarButtonItem();
              this.barButtonApplicationAbout = new DevExpress.XtraBars.BarButtonItem();
              this.barButtonApplicationSupport = new DevExpress.XtraBars.BarButtonItem();
              this.barButtonApplicationRegister = new DevExpress.XtraBars.BarButtonItem();
              this.barButtonApplicationSettings = new DevExpress.XtraBars.BarButtonItem();
              this.barButtonItemIncludeCards = new DevExpress.XtraBars.BarCheckItem();
              this.barButtonSyncManager = new DevExpress.XtraBars.BarButtonItem();
              this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
              this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
              this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
              this.ribbonPageGroup3 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
              this.ribbonPageGroupView = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
              this.ribbonPageGroupUtilities = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
              this.ribbonPage2 = new DevExpress.XtraBars.Ribbon.RibbonPage();
              this.ribbonPageGroup5 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
              this.ribbonPageGroup6 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
              this.ribbonPage3 = new DevExpress.XtraBars.Ribbon.RibbonPage();
              this.ribbonPageGroup8 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
              this.ribbonStatusBar1 = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
              this.splitContainerRightSide = new System.Windows.Forms.SplitContainer();
              this.lvExpandView = new SafeWallet.ListViewWithLabel();
              this.columnHeaderTitle = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
              this.columnHeaderItemsCount = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
              this.columnHeaderType = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
              this.columnHeaderDateModified = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
              this.pnlCardContainer = new SafeWallet.CCardPanel();
              this.defaultBarAndDockingController1 = new DevExpress.XtraBars.DefaultBarAndDockingController(this.components);
              this.SWNotifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
              this.contextMenuNotifyIcon = new System.Windows.Forms.ContextMenuStrip(this.components);
              this.unlockWalletToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
              this.closeSafeWalletToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
              this.panelQuickSearch = new System.Windows.Forms.Panel();
              this.buttonQuickSearchAdvanced = new DevExpress.XtraEditors.SimpleButton();
              this.labelQSReachedEnd = new System.Windows.Forms.Label();
              this.pictureQSReachedEnd = new System.Windows.Forms.PictureBox();
              this.buttonQuickSearchPrev = new DevExpress.XtraEditors.SimpleButton();
              this.buttonQuickSearchNext = new DevExpress.XtraEditors.SimpleButton();
              this.textQuickSearchBox = new DevExpress.XtraEditors.TextEdit();
              this.label1 = new System.Windows.Forms.Label();
              this.pictureCloseQuickSearch = new System.Windows.Forms.PictureBox();
              this.panelSplitControlContainer = new DevExpress.XtraEditors.PanelControl();
              this.splitContainer = new System.Windows.Forms.SplitContainer();
              this.OutlookBar = new OutlookStyleControls.OutlookBar();
              this.tvWallets = new System.Windows.Forms.TreeView();
              this.tvTemplates = new System.Windows.Forms.TreeView();
              this.contextMenuStrip1.SuspendLayout();
              ((System.ComponentModel.ISupportInitialize)(this.applicationMenu)).BeginInit();
              ((System.ComponentModel.ISupportInitialize)(this.popupControlContainerApplicationMenuFooterButtons)).BeginInit();
              this.popupControlContainerApplicationMenuFooterButtons.SuspendLayout();
              ((System.ComponentModel.ISupportInitialize)(this.popupControlContainerRecentWallet)).BeginInit();
              this.popupControlContainerRecentWallet.SuspendLayout();
              ((System.ComponentModel.ISupportInitialize)(this.pcAppMenuWalletLabels)).BeginInit();
              ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController1)).BeginInit();
              this.splitContainerRightSide.Panel1.SuspendLayout();
              this.splitContainerRightSide.Panel2.SuspendLayout();
              this.splitContainerRightSide.SuspendLayout();
              ((System.ComponentModel.ISupportInitialize)(this.defaultBarAndDockingController1.Controller)).BeginInit();
              this.contextMenuNotifyIcon.SuspendLayout();
              this.panelQuickSearch.SuspendLayout();
              ((System.ComponentModel.ISupportInitialize)(this.pictureQSReachedEnd)).BeginInit();
              ((System.ComponentModel.ISupportInitialize)(this.textQuickSearchBox.Properties)).BeginInit();
              ((System.ComponentModel.ISupportInitialize)(this.pictureCloseQuickSearch)).BeginInit();
              ((System.ComponentModel.ISupportInitialize)(this.panelSplitControlContainer)).BeginInit();
              this.panelSplitControlContainer.SuspendLayout();
              this.splitContainer.Panel1.SuspendLayout();
              this.splitContainer.Panel2.SuspendLayout();
              this.splitContainer.SuspendLayout();
              this.SuspendLayout();
              // 
              // imageListSmall
              // 
              this.imageListSmall.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
              this.imageListSmall.ImageSize = new System.Drawing.Size(16, 16);
              this.imageListSmall.TransparentColor = System.Drawing.Color.Transparent;
              // 
              // imageListLarge
              // 
              this.imageListLarge.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
              this.imageListLarge.ImageSize = new System.Drawing.Size(16, 16);
              this.imageListLarge.TransparentColor = System.Drawing.Color.Transparent;
              // 
              // contextMenuStrip1
              // 
              this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmiNewFolder,
            this.cmiNewCard,
            this.cmiNewTemplate,
            this.toolStripSeparator1,
            this.cmiEditSelected,
            this.cmiCutObject,
            this.cmiCopyObject,
            this.cmiPasteObject,
            this.cmiRemoveObject,
            this.toolStripSeparator10,
            this.cmiToggleFavorite,
            this.cmiExportWallet,
            this.cmiChangeWalletPassword,
            this.cmiPrintCard,
            this.cmiWalletDetails});
              this.contextMenuStrip1.Name = "contextMenuStrip1";
              this.contextMenuStrip1.Size = new System.Drawing.Size(206, 302);
              // 
              // cmiNewFolder
              // 
              this.cmiNewFolder.Image = ((System.Drawing.Image)(resources.GetObject("cmiNewFolder.Image")));
              this.cmiNewFolder.Name = "cmiNewFolder";
              this.cmiNewFolder.Size = new System.Drawing.Size(205, 22);
              this.cmiNewFolder.Text = "New Folder";
              this.cmiNewFolder.Click += new System.EventHandler(this.cmiNewFolder_Click);
              // 
              // cmiNewCard
              // 
              this.cmiNewCard.Image = ((System.Drawing.Image)(resources.GetObject("cmiNewCard.Image")));
              this.cmiNewCard.Name = "cmiNewCard";
              this.cmiNewCard.Size = new System.Drawing.Size(205, 22);
              this.cmiNewCard.Text = "New Card";
              this.cmiNewCard.Click += new System.EventHandler(this.cmiNewCard_Click);
              // 
              // cmiNewTemplate
              // 
              this.cmiNewTemplate.Image = ((System.Drawing.Image)(resources.GetObject("cmiNewTemplate.Image")));
              this.cmiNewTemplate.Name = "cmiNewTemplate";
              this.cmiNewTemplate.Size = new System.Drawing.Size(205, 22);
              this.cmiNewTemplate.Text = "New Template";
              this.cmiNewTemplate.Click += new System.EventHandler(this.cmiNewTemplate_Click);
              // 
              // toolStripSeparator1
              // 
              this.toolStripSeparator1.Name = "toolStripSeparator1";
              this.toolStripSeparator1.Size = new System.Drawing.Size(202, 6);
              // 
              // cmiEditSelected
              // 
              this.cmiEditSelected.Image = ((System.Drawing.Image)(resources.GetObject("cmiEditSelected.Image")));
              this.cmiEditSelected.ImageTransparentColor = System.Drawing.Color.Magenta;
              this.cmiEditSelected.Name = "cmiEditSelected";
              this.cmiEditSelected.Size = new System.Drawing.Size(205, 22);
              this.cmiEditSelected.Text = "Edit Selected...";
              this.cmiEditSelected.Click += new System.EventHandler(this.cmiEditSelected_Click);
              // 
              // cmiCutObject
              // 
              this.cmiCutObject.Image = ((System.Drawing.Image)(resources.GetObject("cmiCutObject.Image")));
              this.cmiCutObject.ImageTransparentColor = System.Drawing.Color.Magenta;
              this.cmiCutObject.Name = "cmiCutObject";
              this.cmiCutObject.Size = new System.Drawing.Size(205, 22);
              this.cmiCutObject.Text = "Cut";
              this.cmiCutObject.Click += new System.EventHandler(this.cmiCutObject_Click);
              // 
              // cmiCopyObject
              // 
              this.cmiCopyObject.Image = ((System.Drawing.Image)(resources.GetObject("cmiCopyObject.Image")));
              this.cmiCopyObject.ImageTransparentColor = System.Drawing.Color.Magenta;
              this.cmiCopyObject.Name = "cmiCopyObject";
              this.cmiCopyObject.Size = new System.Drawing.Size(205, 22);
              this.cmiCopyObject.Text = "Copy";
              this.cmiCopyObject.Click += new System.EventHandler(this.cmiCopyObject_Click);
              // 
              // cmiPasteObject
              // 
              this.cmiPasteObject.Image = ((System.Drawing.Image)(resources.GetObject("cmiPasteObject.Image")));
              this.cmiPasteObject.ImageTransparentColor = System.Drawing.Color.Magenta;
              this.cmiPasteObject.Name = "cmiPasteObject";
              this.cmiPasteObject.Size = new System.Drawing.Size(205, 22);
              this.cmiPasteObject.Text = "&Paste";
              this.cmiPasteObject.Click += new System.EventHandler(this.cmiPasteObject_Click);
              // 
              // cmiRemoveObject
              // 
              this.cmiRemoveObject.Image = ((System.Drawing.Image)(resources.GetObject("cmiRemoveObject.Image")));
              this.cmiRemoveObject.ImageTransparentColor = System.Drawing.Color.Magenta;
              this.cmiRemoveObject.Name = "cmiRemoveObject";
              this.cmiRemoveObject.Size = new System.Drawing.Size(205, 22);
              this.cmiRemoveObject.Text = "Remove";
              this.cmiRemoveObject.Click += new System.EventHandler(this.cmiRemoveObject_Click);
              // 
              // toolStripSeparator10
              // 
              this.toolStripSeparator10.Name = "toolStripSeparator10";
              this.toolStripSeparator10.Size = new System.Drawing.Size(202, 6);
              // 
              // cmiToggleFavorite
              // 
              this.cmiToggleFavorite.Image = ((System.Drawing.Image)(resources.GetObject("cmiToggleFavorite.Image")));
              this.cmiToggleFavorite.Name = "cmiToggleFavorite";
              this.cmiToggleFavorite.Size = new System.Drawing.Size(205, 22);
              this.cmiToggleFavorite.Text = "Make Favorite";
              this.cmiToggleFavorite.Click += new System.EventHandler(this.cmiToggleFavorite_Click);
              // 
              // cmiExportWallet
              // 
              this.cmiExportWallet.Image = ((System.Drawing.Image)(resources.GetObject("cmiExportWallet.Image")));
              this.cmiExportWallet.Name = "cmiExportWallet";
              this.cmiExportWallet.Size = new System.Drawing.Size(205, 22);
              this.cmiExportWallet.Text = "Export Wallet...";
              this.cmiExportWallet.Click += new System.EventHandler(this.cmiExportWallet_Click);
              // 
              // cmiChangeWalletPassword
              // 
              this.cmiChangeWalletPassword.Image = ((System.Drawing.Image)(resources.GetObject("cmiChangeWalletPassword.Image")));
              this.cmiChangeWalletPassword.Name = "cmiChangeWalletPassword";
              this.cmiChangeWalletPassword.Size = new System.Drawing.Size(205, 22);
              this.cmiChangeWalletPassword.Text = "Change Wallet Password...";
              this.cmiChangeWalletPassword.Click += new System.EventHandler(this.cmiChangeWalletPassword_Click);
              // 
              // cmiPrintCard
              // 
              this.cmiPrintCard.Image = ((System.Drawing.Image)(resources.GetObject("cmiPrintCard.Image")));
              this.cmiPrintCard.Name = "cmiPrintCard";
              this.cmiPrintCard.Size = new System.Drawing.Size(205, 22);
              this.cmiPrintCard.Text = "Print";
              this.cmiPrintCard.Click += new System.EventHandler(this.printToolStripMenuItem_Click);
              // 
              // cmiWalletDetails
              // 
              this.cmiWalletDetails.Image = global::SafeWallet.Properties.Resources.WalletDetails;
              this.cmiWalletDetails.Name = "cmiWalletDetails";
              this.cmiWalletDetails.Size = new System.Drawing.Size(205, 22);
              this.cmiWalletDetails.Text = "Wallet Details...";
              this.cmiWalletDetails.Click += new System.EventHandler(this.cmiWalletDetails_Click);
              // 
              // timerHideNotifyIconDelayService
              // 
              this.timerHideNotifyIconDelayService.Interval = 500;
              this.timerHideNotifyIconDelayService.Tick += new System.EventHandler(this.timerHideNotifyIconDelayService_Tick);
              // 
              // BottomToolStripPanel
              // 
              this.BottomToolStripPanel.Location = new System.Drawing.Point(0, 0);
              this.BottomToolStripPanel.Name = "BottomToolStripPanel";
              this.BottomToolStripPanel.Orientation = System.Windows.Forms.Orientation.Horizontal;
              this.BottomToolStripPanel.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
              this.BottomToolStripPanel.Size = new System.Drawing.Size(0, 0);
              // 
              // TopToolStripPanel
              // 
              this.TopToolStripPanel.BackColor = System.Drawing.SystemColors.Info;
              this.TopToolStripPanel.Location = new System.Drawing.Point(0, 0);
              this.TopToolStripPanel.Name = "TopToolStripPanel";
              this.TopToolStripPanel.Orientation = System.Windows.Forms.Orientation.Horizontal;
              this.TopToolStripPanel.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
              this.TopToolStripPanel.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
              this.TopToolStripPanel.Size = new System.Drawing.Size(0, 0);
              // 
              // RightToolStripPanel
              // 
              this.RightToolStripPanel.Location = new System.Drawing.Point(0, 0);
              this.RightToolStripPanel.Name = "RightToolStripPanel";
              this.RightToolStripPanel.Orientation = System.Windows.Forms.Orientation.Horizontal;
              this.RightToolStripPanel.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
              this.RightToolStripPanel.Size = new System.Drawing.Size(0, 0);
              // 
              // LeftToolStripPanel
              // 
              this.LeftToolStripPanel.Location = new System.Drawing.Point(0, 0);
              this.LeftToolStripPanel.Name = "LeftToolStripPanel";
              this.LeftToolStripPanel.Orientation = System.Windows.Forms.Orientation.Horizontal;
              this.LeftToolStripPanel.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
              this.LeftToolStripPanel.Size = new System.Drawing.Size(0, 0);
              // 
              // ContentPanel
              // 
              this.ContentPanel.AllowDrop = true;
              this.ContentPanel.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
              this.ContentPanel.Margin = new System.Windows.Forms.Padding(0);
              this.ContentPanel.Padding = new System.Windows.Forms.Padding(3);
              this.ContentPanel.Size = new System.Drawing.Size(772, 460);
              // 
              // imageListCardDetails
              // 
              this.imageListCardDetails.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListCardDetails.ImageStream")));
              this.imageListCardDetails.TransparentColor = System.Drawing.Color.Transparent;
              this.imageListCardDetails.Images.SetKeyName(0, "Copy.png");
              this.imageListCardDetails.Images.SetKeyName(1, "NoteExpandContent.png");
              this.imageListCardDetails.Images.SetKeyName(2, "OpenCalendarPicker.png");
              this.imageListCardDetails.Images.SetKeyName(3, "UtilitiesPasswordGenerator.png");
              // 
              // ribbonControl1
              // 
              this.ribbonControl1.ApplicationButtonDropDownControl = this.applicationMenu;
              this.ribbonControl1.ApplicationButtonKeyTip = "";
              this.ribbonControl1.ApplicationCaption = APPLICATION_NAME;
              this.ribbonControl1.ApplicationIcon = ((System.Drawing.Bitmap)(resources.GetObject("ribbonControl1.ApplicationIcon")));
              this.ribbonControl1.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
              this.ribbonControl1.Controller = this.barAndDockingController1;
              this.ribbonControl1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonNewWallet,
            this.barButtonNewFolder,
            this.barButtonNewCard,
            this.barButtonEditSelected,
            this.barButtonCut,
            this.barButtonCopy,
            this.barButtonPaste,
            this.barButtonRemove,
            this.barButtonPasswordGenerator,
            this.barButtonOpen,
            this.barButtonCloseWallet,
            this.barLinkContainerItem1,
            this.barButtonCloseAll,
            this.barButtonSettings,
            this.barButtonNewTemplate,
            this.toolStripStatusLabel,
            this.barButtonCreateNewWallet,
            this.barButtonImportWizard,
            this.barButtonExportWizard,
            this.barButtonItemViewSmallIcons,
            this.barButtonItemViewLargeIcons,
            this.barButtonItemViewDetails,
            this.barButtonSearch,
            this.barButtonApplicationAbout,
            this.barButtonApplicationSupport,
            this.barButtonApplicationRegister,
            this.barButtonApplicationSettings,
            this.barButtonItemIncludeCards,
            this.barButtonSyncManager,
            this.barButtonPrintCard,
            this.barSubItem1});
              this.ribbonControl1.Location = new System.Drawing.Point(0, 0);
              this.ribbonControl1.MaxItemId = 44;
              this.ribbonControl1.Name = "ribbonControl1";
              this.ribbonControl1.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage1,
            this.ribbonPage2,
            this.ribbonPage3});
              this.ribbonControl1.SelectedPage = this.ribbonPage1;
              this.ribbonControl1.Size = new System.Drawing.Size(882, 148);
              this.ribbonControl1.StatusBar = this.ribbonStatusBar1;
              this.ribbonControl1.ToolbarLocation = DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Hidden;
              // 
              // applicationMenu
              // 
              this.applicationMenu.BottomPaneControlContainer = this.popupControlContainerApplicationMenuFooterButtons;
              this.applicationMenu.ItemLinks.Add(this.barButtonCreateNewWallet, true);
              this.applicationMenu.ItemLinks.Add(this.barButtonOpen);
              this.applicationMenu.ItemLinks.Add(this.barButtonPrintCard);
              this.applicationMenu.ItemLinks.Add(this.barButtonCloseWallet, true);
              this.applicationMenu.ItemLinks.Add(this.barButtonCloseAll);
              this.applicationMenu.ItemLinks.Add(this.barButtonSettings, true);
              this.applicationMenu.MenuAppearance.Menu.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
              this.applicationMenu.MenuAppearance.Menu.Options.UseBackColor = true;
              this.applicationMenu.MenuAppearance.Menu.Options.UseTextOptions = true;
              this.applicationMenu.MenuAppearance.Menu.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
              this.applicationMenu.Name = "applicationMenu";
              this.applicationMenu.Ribbon = this.ribbonControl1;
              this.applicationMenu.RightPaneControlContainer = this.popupControlContainerRecentWallet;
              this.applicationMenu.RightPaneWidth = 280;
              this.applicationMenu.ShowRightPane = true;
              this.applicationMenu.BeforePopup += new System.ComponentModel.CancelEventHandler(this.applicationMenu_BeforePopup);
              // 
              // popupControlContainerApplicationMenuFooterButtons
              // 
              this.popupControlContainerApplicationMenuFooterButtons.Appearance.BackColor = System.Drawing.Color.Transparent;
              this.popupControlContainerApplicationMenuFooterButtons.Appearance.BackColor2 = System.Drawing.Color.FromArgb(255, 128, 0);
              this.popupControlContainerApplicationMenuFooterButtons.Appearance.Options.UseBackColor = true;
              this.popupControlContainerApplicationMenuFooterButtons.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
              this.popupControlContainerApplicationMenuFooterButtons.Controls.Add(this.buttonExitSafeWallet);
              this.popupControlContainerApplicationMenuFooterButtons.Location = new System.Drawing.Point(66, 239);
              this.popupControlContainerApplicationMenuFooterButtons.LookAndFeel.SkinName = "Blue";
              this.popupControlContainerApplicationMenuFooterButtons.LookAndFeel.UseWindowsXPTheme = true;
              this.popupControlContainerApplicationMenuFooterButtons.Name = "popupControlContainerApplicationMenuFooterButtons";
              this.popupControlContainerApplicationMenuFooterButtons.Ribbon = this.ribbonControl1;
              this.popupControlContainerApplicationMenuFooterButtons.Size = new System.Drawing.Size(106, 22);
              this.popupControlContainerApplicationMenuFooterButtons.TabIndex = 36;
              this.popupControlContainerApplicationMenuFooterButtons.Visible = false;
              // 
              // buttonExitSafeWallet
              // 
              this.buttonExitSafeWallet.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
              this.buttonExitSafeWallet.Appearance.Options.UseFont = true;
              this.buttonExitSafeWallet.Image = global::SafeWallet.Properties.Resources.CloseButton;
              this.buttonExitSafeWallet.Location = new System.Drawing.Point(0, 0);
              this.buttonExitSafeWallet.LookAndFeel.SkinName = "Blue";
              this.buttonExitSafeWallet.LookAndFeel.UseDefaultLookAndFeel = false;
              this.buttonExitSafeWallet.Name = "buttonExitSafeWallet";
              this.buttonExitSafeWallet.Size = new System.Drawing.Size(106, 22);
              this.buttonExitSafeWallet.TabIndex = 0;
              this.buttonExitSafeWallet.Text = "Exit SafeWallet";
              this.buttonExitSafeWallet.Click += new System.EventHandler(this.buttonExitSafeWallet_Click);
              // 
              // barButtonCreateNewWallet
              // 
              this.barButtonCreateNewWallet.Caption = "&New Wallet...";
              this.barButtonCreateNewWallet.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonCreateNewWallet.Glyph")));
              this.barButtonCreateNewWallet.Id = 23;
              this.barButtonCreateNewWallet.Name = "barButtonCreateNewWallet";
              toolTipTitleItem1.Text = "New Wallet";
              toolTipItem2.LeftIndent = 6;
              toolTipItem2.Text = "Create a new wallet using the wallet creation wizard";
              superToolTip1.Items.Add(toolTipTitleItem1);
              superToolTip1.Items.Add(toolTipItem2);
              this.barButtonCreateNewWallet.SuperTip = superToolTip1;
              this.barButtonCreateNewWallet.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonCreateNewWallet_ItemClick);
              // 
              // barButtonOpen
              // 
              this.barButtonOpen.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Left;
              this.barButtonOpen.Caption = "&Open Wallet...";
              this.barButtonOpen.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonOpen.Glyph")));
              this.barButtonOpen.Id = 24;
              this.barButtonOpen.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O));
              this.barButtonOpen.Name = "barButtonOpen";
              this.barButtonOpen.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText));
              toolTipTitleItem2.Text = "Open Existing Wallet";
              toolTipItem3.LeftIndent = 6;
              toolTipItem3.Text = "Select a local wallet file to open";
              superToolTip2.Items.Add(toolTipTitleItem2);
              superToolTip2.Items.Add(toolTipItem3);
              this.barButtonOpen.SuperTip = superToolTip2;
              this.barButtonOpen.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonOpen_ItemClick);
              // 
              // barButtonPrintCard
              // 
              this.barButtonPrintCard.Caption = "&Print Card";
              this.barButtonPrintCard.Description = "Print currently selected card";
              this.barButtonPrintCard.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonPrintCard.Glyph")));
              this.barButtonPrintCard.Id = 41;
              this.barButtonPrintCard.Name = "barButtonPrintCard";
              this.barButtonPrintCard.ShortcutKeyDisplayString = "Ctrl + p";
              this.barButtonPrintCard.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonPrintCard_ItemClick);
              // 
              // barButtonCloseWallet
              // 
              this.barButtonCloseWallet.Caption = "Close Wallet";
              this.barButtonCloseWallet.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonCloseWallet.Glyph")));
              this.barButtonCloseWallet.Id = 25;
              this.barButtonCloseWallet.Name = "barButtonCloseWallet";
              this.barButtonCloseWallet.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonCloseWallet_ItemClick);
              // 
              // barButtonCloseAll
              // 
              this.barButtonCloseAll.Caption = "Close All ";
              this.barButtonCloseAll.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonCloseAll.Glyph")));
              this.barButtonCloseAll.Id = 27;
              this.barButtonCloseAll.Name = "barButtonCloseAll";
              this.barButtonCloseAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonCloseAll_ItemClick);
              // 
              // barButtonSettings
              // 
              this.barButtonSettings.Caption = "Settings...";
              this.barButtonSettings.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonSettings.Glyph")));
              this.barButtonSettings.Id = 29;
              this.barButtonSettings.Name = "barButtonSettings";
              this.barButtonSettings.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonSettings_ItemClick);
              // 
              // popupControlContainerRecentWallet
              // 
              this.popupControlContainerRecentWallet.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
              this.popupControlContainerRecentWallet.Controls.Add(this.pcAppMenuWalletLabels);
              this.popupControlContainerRecentWallet.Controls.Add(this.labelControl1);
              this.popupControlContainerRecentWallet.Location = new System.Drawing.Point(97, 25);
              this.popupControlContainerRecentWallet.Name = "popupControlContainerRecentWallet";
              this.popupControlContainerRecentWallet.Ribbon = this.ribbonControl1;
              this.popupControlContainerRecentWallet.Size = new System.Drawing.Size(181, 232);
              this.popupControlContainerRecentWallet.TabIndex = 35;
              this.popupControlContainerRecentWallet.Visible = false;
              // 
              // pcAppMenuWalletLabels
              // 
              this.pcAppMenuWalletLabels.Appearance.BackColor = System.Drawing.Color.Transparent;
              this.pcAppMenuWalletLabels.Appearance.Options.UseBackColor = true;
              this.pcAppMenuWalletLabels.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
              this.pcAppMenuWalletLabels.Dock = System.Windows.Forms.DockStyle.Fill;
              this.pcAppMenuWalletLabels.Location = new System.Drawing.Point(0, 19);
              this.pcAppMenuWalletLabels.Name = "pcAppMenuWalletLabels";
              this.pcAppMenuWalletLabels.Padding = new System.Windows.Forms.Padding(4);
              this.pcAppMenuWalletLabels.Size = new System.Drawing.Size(181, 213);
              this.pcAppMenuWalletLabels.TabIndex = 3;
              // 
              // labelControl1
              // 
              this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
              this.labelControl1.Appearance.Options.UseFont = true;
              this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
              this.labelControl1.Dock = System.Windows.Forms.DockStyle.Top;
              this.labelControl1.LineLocation = DevExpress.XtraEditors.LineLocation.Bottom;
              this.labelControl1.LineVisible = true;
              this.labelControl1.Location = new System.Drawing.Point(0, 0);
              this.labelControl1.Name = "labelControl1";
              this.labelControl1.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
              this.labelControl1.Size = new System.Drawing.Size(181, 19);
              this.labelControl1.TabIndex = 1;
              this.labelControl1.Text = "Recent Wallets";
              // 
              // barAndDockingController1
              // 
              this.barAndDockingController1.LookAndFeel.SkinName = "Blue";
              this.barAndDockingController1.LookAndFeel.UseDefaultLookAndFeel = false;
              this.barAndDockingController1.PropertiesBar.AllowLinkLighting = false;
              // 
              // barButtonNewWallet
              // 
              this.barButtonNewWallet.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Left;
              this.barButtonNewWallet.Caption = "Wallet";
              this.barButtonNewWallet.Description = "New";
              this.barButtonNewWallet.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonNewWallet.Glyph")));
              this.barButtonNewWallet.Id = 0;
              this.barButtonNewWallet.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barButtonNewWallet.LargeGlyph")));
              this.barButtonNewWallet.LargeWidth = 50;
              this.barButtonNewWallet.Name = "barButtonNewWallet";
              this.barButtonNewWallet.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(((DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText) 
              | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText)));
              toolTipTitleItem3.Text = "New Wallet";
              toolTipItem4.LeftIndent = 6;
              toolTipItem4.Text = "Create a new wallet";
              superToolTip3.Items.Add(toolTipTitleItem3);
              superToolTip3.Items.Add(toolTipItem4);
              this.barButtonNewWallet.SuperTip = superToolTip3;
              this.barButtonNewWallet.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonNewWallet_ItemClick);
              // 
              // barButtonNewFolder
              // 
              this.barButtonNewFolder.Caption = "Folder";
              this.barButtonNewFolder.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonNewFolder.Glyph")));
              this.barButtonNewFolder.Id = 4;
              this.barButtonNewFolder.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barButtonNewFolder.LargeGlyph")));
              this.barButtonNewFolder.LargeWidth = 50;
              this.barButtonNewFolder.Name = "barButtonNewFolder";
              this.barButtonNewFolder.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(((DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText) 
              | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText)));
              toolTipTitleItem4.Text = "New Folder";
              toolTipItem5.LeftIndent = 6;
              toolTipItem5.Text = "Create a new folder";
              superToolTip4.Items.Add(toolTipTitleItem4);
              superToolTip4.Items.Add(toolTipItem5);
              this.barButtonNewFolder.SuperTip = superToolTip4;
              this.barButtonNewFolder.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonNewFolder_ItemClick);
              // 
              // barButtonNewCard
              // 
              this.barButtonNewCard.Caption = "Card";
              this.barButtonNewCard.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonNewCard.Glyph")));
              this.barButtonNewCard.Id = 5;
              this.barButtonNewCard.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barButtonNewCard.LargeGlyph")));
              this.barButtonNewCard.LargeWidth = 50;
              this.barButtonNewCard.Name = "barButtonNewCard";
              this.barButtonNewCard.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(((DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText) 
              | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText)));
              toolTipTitleItem5.Text = "New Card";
              toolTipItem6.LeftIndent = 6;
              toolTipItem6.Text = "Create a new card";
              superToolTip5.Items.Add(toolTipTitleItem5);
              superToolTip5.Items.Add(toolTipItem6);
              this.barButtonNewCard.SuperTip = superToolTip5;
              this.barButtonNewCard.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonNewCard_ItemClick);
              // 
              // barButtonEditSelected
              // 
              this.barButtonEditSelected.Caption = "Edit";
              this.barButtonEditSelected.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonEditSelected.Glyph")));
              this.barButtonEditSelected.Id = 6;
              this.barButtonEditSelected.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F2);
              this.barButtonEditSelected.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barButtonEditSelected.LargeGlyph")));
              this.barButtonEditSelected.LargeWidth = 50;
              this.barButtonEditSelected.Name = "barButtonEditSelected";
              this.barButtonEditSelected.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(((DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText) 
              | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText)));
              toolTipTitleItem6.Text = "Edit Item";
              toolTipItem7.LeftIndent = 6;
              toolTipItem7.Text = "Edit the currently selected item";
              toolTipTitleItem7.LeftIndent = 6;
              toolTipTitleItem7.Text = "  Shortcut: F2";
              superToolTip6.Items.Add(toolTipTitleItem6);
              superToolTip6.Items.Add(toolTipItem7);
              superToolTip6.Items.Add(toolTipTitleItem7);
              this.barButtonEditSelected.SuperTip = superToolTip6;
              this.barButtonEditSelected.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonEditSelected_ItemClick);
              // 
              // barButtonCut
              // 
              this.barButtonCut.Caption = "Cut";
              this.barButtonCut.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonCut.Glyph")));
              this.barButtonCut.Id = 9;
              this.barButtonCut.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X));
              this.barButtonCut.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barButtonCut.LargeGlyph")));
              this.barButtonCut.LargeWidth = 50;
              this.barButtonCut.Name = "barButtonCut";
              this.barButtonCut.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(((DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText) 
              | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText)));
              toolTipTitleItem8.Text = "Cut Item";
              toolTipItem8.LeftIndent = 6;
              toolTipItem8.Text = "Cut the currently selected item\r\nto the clipboard";
              toolTipTitleItem9.LeftIndent = 6;
              toolTipTitleItem9.Text = "  Shortcut: Ctrl+X";
              superToolTip7.Items.Add(toolTipTitleItem8);
              superToolTip7.Items.Add(toolTipItem8);
              superToolTip7.Items.Add(toolTipTitleItem9);
              this.barButtonCut.SuperTip = superToolTip7;
              this.barButtonCut.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonCut_ItemClick);
              // 
              // barButtonCopy
              // 
              this.barButtonCopy.Caption = "Copy";
              this.barButtonCopy.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonCopy.Glyph")));
              this.barButtonCopy.Id = 17;
              this.barButtonCopy.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C));
              this.barButtonCopy.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barButtonCopy.LargeGlyph")));
              this.barButtonCopy.LargeWidth = 50;
              this.barButtonCopy.Name = "barButtonCopy";
              this.barButtonCopy.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(((DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText) 
              | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText)));
              this.barButtonCopy.ShortcutKeyDisplayString = "Ctrl+C";
              toolTipTitleItem10.Text = "Copy Item";
              toolTipItem9.LeftIndent = 6;
              toolTipItem9.Text = "Copy the currently selected item\r\nto the clipboard";
              toolTipTitleItem11.LeftIndent = 6;
              toolTipTitleItem11.Text = "  Shortcut: Ctrl+C";
              superToolTip8.Items.Add(toolTipTitleItem10);
              superToolTip8.Items.Add(toolTipItem9);
              superToolTip8.Items.Add(toolTipTitleItem11);
              this.barButtonCopy.SuperTip = superToolTip8;
              this.barButtonCopy.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonCopy_ItemClick);
              // 
              // barButtonPaste
              // 
              this.barButtonPaste.Caption = "Paste";
              this.barButtonPaste.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonPaste.Glyph")));
              this.barButtonPaste.Id = 18;
              this.barButtonPaste.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V));
              this.barButtonPaste.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barButtonPaste.LargeGlyph")));
              this.barButtonPaste.LargeWidth = 50;
              this.barButtonPaste.Name = "barButtonPaste";
              this.barButtonPaste.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(((DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText) 
              | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText)));
              this.barButtonPaste.ShortcutKeyDisplayString = "Ctrl+V";
              toolTipTitleItem12.Text = "Paste Item";
              toolTipItem10.LeftIndent = 6;
              toolTipItem10.Text = "Paste the current item in the clipboard";
              toolTipTitleItem13.LeftIndent = 6;
              toolTipTitleItem13.Text = "  Shortcut: Ctrl+V";
              superToolTip9.Items.Add(toolTipTitleItem12);
              superToolTip9.Items.Add(toolTipItem10);
              superToolTip9.Items.Add(toolTipTitleItem13);
              this.barButtonPaste.SuperTip = superToolTip9;
              this.barButtonPaste.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonPaste_ItemClick);
              // 
              // barButtonRemove
              // 
              this.barButtonRemove.Caption = "Delete";
              this.barButtonRemove.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonRemove.Glyph")));
              this.barButtonRemove.Id = 19;
              this.barButtonRemove.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.Delete);
              this.barButtonRemove.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barButtonRemove.LargeGlyph")));
              this.barButtonRemove.LargeWidth = 50;
              this.barButtonRemove.Name = "barButtonRemove";
              this.barButtonRemove.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(((DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText) 
              | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText)));
              toolTipTitleItem14.Text = "Delete Item";
              toolTipItem11.LeftIndent = 6;
              toolTipItem11.Text = "Delete the currently selected item";
              toolTipTitleItem15.LeftIndent = 6;
              toolTipTitleItem15.Text = "  Shortcut: Delete";
              superToolTip10.Items.Add(toolTipTitleItem14);
              superToolTip10.Items.Add(toolTipItem11);
              superToolTip10.Items.Add(toolTipTitleItem15);
              this.barButtonRemove.SuperTip = superToolTip10;
              this.barButtonRemove.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonRemove_ItemClick);
              // 
              // barButtonPasswordGenerator
              // 
              this.barButtonPasswordGenerator.Caption = "Password Generator";
              this.barButtonPasswordGenerator.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonPasswordGenerator.Glyph")));
              this.barButtonPasswordGenerator.Id = 22;
              this.barButtonPasswordGenerator.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.G));
              this.barButtonPasswordGenerator.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barButtonPasswordGenerator.LargeGlyph")));
              this.barButtonPasswordGenerator.LargeWidth = 65;
              this.barButtonPasswordGenerator.Name = "barButtonPasswordGenerator";
              this.barButtonPasswordGenerator.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(((DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText) 
              | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText)));
              toolTipTitleItem16.Text = "Password Generator";
              toolTipItem12.LeftIndent = 6;
              toolTipItem12.Text = "Open Password Generator utility";
              toolTipTitleItem17.LeftIndent = 6;
              toolTipTitleItem17.Text = "  Shortcut: Ctrl+G";
              superToolTip11.Items.Add(toolTipTitleItem16);
              superToolTip11.Items.Add(toolTipItem12);
              superToolTip11.Items.Add(toolTipTitleItem17);
              this.barButtonPasswordGenerator.SuperTip = superToolTip11;
              this.barButtonPasswordGenerator.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonPasswordGenerator_ItemClick);
              // 
              // barLinkContainerItem1
              // 
              this.barLinkContainerItem1.Caption = "barLinkContainerItem1";
              this.barLinkContainerItem1.Id = 26;
              this.barLinkContainerItem1.Name = "barLinkContainerItem1";
              // 
              // barButtonNewTemplate
              // 
              this.barButtonNewTemplate.Caption = "Template";
              this.barButtonNewTemplate.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonNewTemplate.Glyph")));
              this.barButtonNewTemplate.Id = 31;
              this.barButtonNewTemplate.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barButtonNewTemplate.LargeGlyph")));
              this.barButtonNewTemplate.LargeWidth = 50;
              this.barButtonNewTemplate.Name = "barButtonNewTemplate";
              this.barButtonNewTemplate.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(((DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText) 
              | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText)));
              toolTipTitleItem18.Text = "New Template";
              toolTipItem13.LeftIndent = 6;
              toolTipItem13.Text = "Create a new template item";
              superToolTip12.Items.Add(toolTipTitleItem18);
              superToolTip12.Items.Add(toolTipItem13);
              this.barButtonNewTemplate.SuperTip = superToolTip12;
              this.barButtonNewTemplate.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonNewTemplate_ItemClick);
              // 
              // toolStripStatusLabel
              // 
              this.toolStripStatusLabel.Caption = "Active wallet";
              this.toolStripStatusLabel.Id = 32;
              this.toolStripStatusLabel.Name = "toolStripStatusLabel";
              this.toolStripStatusLabel.TextAlignment = System.Drawing.StringAlignment.Near;
              // 
              // barButtonImportWizard
              // 
              this.barButtonImportWizard.Caption = "Import";
              this.barButtonImportWizard.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonImportWizard.Glyph")));
              this.barButtonImportWizard.Id = 26;
              this.barButtonImportWizard.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barButtonImportWizard.LargeGlyph")));
              this.barButtonImportWizard.LargeWidth = 65;
              this.barButtonImportWizard.Name = "barButtonImportWizard";
              this.barButtonImportWizard.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
              this.barButtonImportWizard.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(((DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText) 
              | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText)));
              this.barButtonImportWizard.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonImportWizard_ItemClick);
              // 
              // barButtonExportWizard
              // 
              this.barButtonExportWizard.Caption = "Export";
              this.barButtonExportWizard.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonExportWizard.Glyph")));
              this.barButtonExportWizard.Id = 27;
              this.barButtonExportWizard.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barButtonExportWizard.LargeGlyph")));
              this.barButtonExportWizard.LargeWidth = 65;
              this.barButtonExportWizard.Name = "barButtonExportWizard";
              this.barButtonExportWizard.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(((DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText) 
              | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText)));
              this.barButtonExportWizard.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonExportWizard_ItemClick);
              // 
              // barButtonItemViewSmallIcons
              // 
              this.barButtonItemViewSmallIcons.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
              this.barButtonItemViewSmallIcons.Caption = " Small Icons";
              this.barButtonItemViewSmallIcons.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemViewSmallIcons.Glyph")));
              this.barButtonItemViewSmallIcons.Id = 29;
              this.barButtonItemViewSmallIcons.Name = "barButtonItemViewSmallIcons";
              this.barButtonItemViewSmallIcons.SmallWithTextWidth = 90;
              this.barButtonItemViewSmallIcons.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemViewSmallIcons_ItemClick);
              // 
              // barButtonItemViewLargeIcons
              // 
              this.barButtonItemViewLargeIcons.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
              this.barButtonItemViewLargeIcons.Caption = " Large Icons";
              this.barButtonItemViewLargeIcons.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemViewLargeIcons.Glyph")));
              this.barButtonItemViewLargeIcons.Id = 30;
              this.barButtonItemViewLargeIcons.Name = "barButtonItemViewLargeIcons";
              this.barButtonItemViewLargeIcons.SmallWithTextWidth = 90;
              this.barButtonItemViewLargeIcons.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemViewLargeIcons_ItemClick);
              // 
              // barButtonItemViewDetails
              // 
              this.barButtonItemViewDetails.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
              this.barButtonItemViewDetails.Caption = " Details";
              this.barButtonItemViewDetails.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemViewDetails.Glyph")));
              this.barButtonItemViewDetails.Id = 31;
              this.barButtonItemViewDetails.Name = "barButtonItemViewDetails";
              this.barButtonItemViewDetails.SmallWithTextWidth = 90;
              this.barButtonItemViewDetails.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemViewDetails_ItemClick);
              // 
              // barButtonSearch
              // 
              this.barButtonSearch.Caption = "Search";
              this.barButtonSearch.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonSearch.Glyph")));
              this.barButtonSearch.Id = 33;
              this.barButtonSearch.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F));
              this.barButtonSearch.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barButtonSearch.LargeGlyph")));
              this.barButtonSearch.LargeWidth = 65;
              this.barButtonSearch.Name = "barButtonSearch";
              this.barButtonSearch.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(((DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText) 
              | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText)));
              this.barButtonSearch.ShortcutKeyDisplayString = "Ctrl+F";
              toolTipTitleItem19.Text = "Search Tool";
              toolTipItem14.LeftIndent = 6;
              toolTipItem14.Text = "Launch SafeWallet Search tool\r\n";
              toolTipTitleItem20.LeftIndent = 6;
              toolTipTitleItem20.Text = "  Shortcut: Ctrl+F";
              superToolTip13.Items.Add(toolTipTitleItem19);
              superToolTip13.Items.Add(toolTipItem14);
              superToolTip13.Items.Add(toolTipTitleItem20);
              this.barButtonSearch.SuperTip = superToolTip13;
              this.barButtonSearch.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonSearch_ItemClick);
              // 
              // barButtonApplicationAbout
              // 
              this.barButtonApplicationAbout.Caption = "About";
              this.barButtonApplicationAbout.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonApplicationAbout.Glyph")));
              this.barButtonApplicationAbout.Id = 34;
              this.barButtonApplicationAbout.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barButtonApplicationAbout.LargeGlyph")));
              this.barButtonApplicationAbout.LargeWidth = 65;
              this.barButtonApplicationAbout.Name = "barButtonApplicationAbout";
              this.barButtonApplicationAbout.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonApplicationAbout_ItemClick);
              // 
              // barButtonApplicationSupport
              // 
              this.barButtonApplicationSupport.Caption = "Support";
              this.barButtonApplicationSupport.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonApplicationSupport.Glyph")));
              this.barButtonApplicationSupport.Id = 35;
              this.barButtonApplicationSupport.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barButtonApplicationSupport.LargeGlyph")));
              this.barButtonApplicationSupport.LargeWidth = 65;
              this.barButtonApplicationSupport.Name = "barButtonApplicationSupport";
              this.barButtonApplicationSupport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonApplicationSupport_ItemClick);
              // 
              // barButtonApplicationRegister
              // 
              this.barButtonApplicationRegister.Caption = "Register";
              this.barButtonApplicationRegister.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonApplicationRegister.Glyph")));
              this.barButtonApplicationRegister.Id = 36;
              this.barButtonApplicationRegister.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barButtonApplicationRegister.LargeGlyph")));
              this.barButtonApplicationRegister.LargeWidth = 65;
              this.barButtonApplicationRegister.Name = "barButtonApplicationRegister";
              this.barButtonApplicationRegister.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonApplicationRegister_ItemClick);
              // 
              // barButtonApplicationSettings
              // 
              this.barButtonApplicationSettings.Caption = "Settings";
              this.barButtonApplicationSettings.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonApplicationSettings.Glyph")));
              this.barButtonApplicationSettings.Id = 37;
              this.barButtonApplicationSettings.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barButtonApplicationSettings.LargeGlyph")));
              this.barButtonApplicationSettings.LargeWidth = 65;
              this.barButtonApplicationSettings.Name = "barButtonApplicationSettings";
              this.barButtonApplicationSettings.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonApplicationSettings_ItemClick);
              // 
              // barButtonItemIncludeCards
              // 
              this.barButtonItemIncludeCards.Caption = "Include Cards";
              this.barButtonItemIncludeCards.Id = 39;
              this.barButtonItemIncludeCards.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barButtonItemIncludeCards.LargeGlyph")));
              this.barButtonItemIncludeCards.LargeWidth = 65;
              this.barButtonItemIncludeCards.Name = "barButtonItemIncludeCards";
              // 
              // barButtonSyncManager
              // 
              this.barButtonSyncManager.Caption = "Sync  Manager";
              this.barButtonSyncManager.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonSyncManager.Glyph")));
              this.barButtonSyncManager.Id = 40;
              this.barButtonSyncManager.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S));
              this.barButtonSyncManager.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("barButtonSyncManager.LargeGlyph")));
              this.barButtonSyncManager.LargeWidth = 65;
              this.barButtonSyncManager.Name = "barButtonSyncManager";
              this.barButtonSyncManager.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(((DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText) 
              | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText)));
              toolTipTitleItem21.Text = "Sync Manager";
              toolTipItem15.LeftIndent = 6;
              toolTipItem15.Text = "Open Sync Manager to sync your wallet\r\nwith your mobile device.";
              toolTipTitleItem22.LeftIndent = 6;
              toolTipTitleItem22.Text = "  Shortcut: Ctrl+S";
              superToolTip14.Items.Add(toolTipTitleItem21);
              superToolTip14.Items.Add(toolTipItem15);
              superToolTip14.Items.Add(toolTipTitleItem22);
              this.barButtonSyncManager.SuperTip = superToolTip14;
              this.barButtonSyncManager.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonSyncManager_ItemClick);
              // 
              // barSubItem1
              // 
              this.barSubItem1.Caption = "barSubItem1";
              this.barSubItem1.Id = 42;
              this.barSubItem1.Name = "barSubItem1";
              this.barSubItem1.ShortcutKeyDisplayString = "Ctrl + P";
              // 
              // ribbonPage1
              // 
              this.ribbonPage1.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup1,
            this.ribbonPageGroup3,
            this.ribbonPageGroupView,
            this.ribbonPageGroupUtilities});
              this.ribbonPage1.KeyTip = "";
              this.ribbonPage1.Name = "ribbonPage1";
              this.ribbonPage1.Text = " Home ";
              // 
              // ribbonPageGroup1
              // 
              this.ribbonPageGroup1.ItemLinks.Add(this.barButtonNewWallet);
              this.ribbonPageGroup1.ItemLinks.Add(this.barButtonNewFolder);
              this.ribbonPageGroup1.ItemLinks.Add(this.barButtonNewCard);
              this.ribbonPageGroup1.ItemLinks.Add(this.barButtonNewTemplate);
              this.ribbonPageGroup1.KeyTip = "";
              this.ribbonPageGroup1.Name = "ribbonPageGroup1";
              this.ribbonPageGroup1.ShowCaptionButton = false;
              this.ribbonPageGroup1.Text = "New";
              // 
              // ribbonPageGroup3
              // 
              this.ribbonPageGroup3.ItemLinks.Add(this.barButtonEditSelected);
              this.ribbonPageGroup3.ItemLinks.Add(this.barButtonCut);
              this.ribbonPageGroup3.ItemLinks.Add(this.barButtonCopy);
              this.ribbonPageGroup3.ItemLinks.Add(this.barButtonPaste);
              this.ribbonPageGroup3.ItemLinks.Add(this.barButtonRemove);
              this.ribbonPageGroup3.KeyTip = "";
              this.ribbonPageGroup3.Name = "ribbonPageGroup3";
              this.ribbonPageGroup3.ShowCaptionButton = false;
              this.ribbonPageGroup3.Text = "Edit";
              // 
              // ribbonPageGroupView
              // 
              this.ribbonPageGroupView.ItemLinks.Add(this.barButtonItemIncludeCards);
              this.ribbonPageGroupView.ItemLinks.Add(this.barButtonItemViewSmallIcons);
              this.ribbonPageGroupView.ItemLinks.Add(this.barButtonItemViewLargeIcons);
              this.ribbonPageGroupView.ItemLinks.Add(this.barButtonItemViewDetails);
              this.ribbonPageGroupView.KeyTip = "";
              this.ribbonPageGroupView.Name = "ribbonPageGroupView";
              this.ribbonPageGroupView.ShowCaptionButton = false;
              this.ribbonPageGroupView.Text = "View";
              // 
              // ribbonPageGroupUtilities
              // 
              this.ribbonPageGroupUtilities.ItemLinks.Add(this.barButtonSearch);
              this.ribbonPageGroupUtilities.ItemLinks.Add(this.barButtonPasswordGenerator);
              this.ribbonPageGroupUtilities.ItemLinks.Add(this.barButtonSyncManager);
              this.ribbonPageGroupUtilities.KeyTip = "";
              this.ribbonPageGroupUtilities.Name = "ribbonPageGroupUtilities";
              this.ribbonPageGroupUtilities.ShowCaptionButton = false;
              this.ribbonPageGroupUtilities.Text = "Utilities";
              // 
              // ribbonPage2
              // 
              this.ribbonPage2.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup5,
            this.ribbonPageGroup6});
              this.ribbonPage2.KeyTip = "";
              this.ribbonPage2.Name = "ribbonPage2";
              this.ribbonPage2.Text = " Tools ";
              // 
              // ribbonPageGroup5
              // 
              this.ribbonPageGroup5.ItemLinks.Add(this.barButtonApplicationSettings);
              this.ribbonPageGroup5.KeyTip = "";
              this.ribbonPageGroup5.Name = "ribbonPageGroup5";
              this.ribbonPageGroup5.ShowCaptionButton = false;
              this.ribbonPageGroup5.Text = "Application";
              // 
              // ribbonPageGroup6
              // 
              this.ribbonPageGroup6.ItemLinks.Add(this.barButtonImportWizard);
              this.ribbonPageGroup6.ItemLinks.Add(this.barButtonExportWizard);
              this.ribbonPageGroup6.KeyTip = "";
              this.ribbonPageGroup6.Name = "ribbonPageGroup6";
              this.ribbonPageGroup6.ShowCaptionButton = false;
              this.ribbonPageGroup6.Text = "Data Wizard";
              // 
              // ribbonPage3
              // 
              this.ribbonPage3.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup8});
              this.ribbonPage3.KeyTip = "";
              this.ribbonPage3.Name = "ribbonPage3";
              this.ribbonPage3.Text = " Help ";
              // 
              // ribbonPageGroup8
              // 
              this.ribbonPageGroup8.ItemLinks.Add(this.barButtonApplicationAbout);
              this.ribbonPageGroup8.ItemLinks.Add(this.barButtonApplicationSupport);
              this.ribbonPageGroup8.ItemLinks.Add(this.barButtonApplicationRegister);
              this.ribbonPageGroup8.KeyTip = "";
              this.ribbonPageGroup8.Name = "ribbonPageGroup8";
              this.ribbonPageGroup8.ShowCaptionButton = false;
              this.ribbonPageGroup8.Text = "Application";
              // 
              // ribbonStatusBar1
              // 
              this.ribbonStatusBar1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
              this.ribbonStatusBar1.ItemLinks.Add(this.toolStripStatusLabel);
              this.ribbonStatusBar1.Location = new System.Drawing.Point(0, 590);
              this.ribbonStatusBar1.Name = "ribbonStatusBar1";
              this.ribbonStatusBar1.Ribbon = this.ribbonControl1;
              this.ribbonStatusBar1.Size = new System.Drawing.Size(882, 23);
              // 
              // splitContainerRightSide
              // 
              this.splitContainerRightSide.BackColor = System.Drawing.Color.FromArgb(227, 239, 255);
              this.splitContainerRightSide.Dock = System.Windows.Forms.DockStyle.Fill;
              this.splitContainerRightSide.Location = new System.Drawing.Point(0, 0);
              this.splitContainerRightSide.Margin = new System.Windows.Forms.Padding(0);
              this.splitContainerRightSide.Name = "splitContainerRightSide";
              // 
              // splitContainerRightSide.Panel1
              // 
              this.splitContainerRightSide.Panel1.BackColor = System.Drawing.SystemColors.InactiveCaption;
              this.splitContainerRightSide.Panel1.Controls.Add(this.popupControlContainerApplicationMenuFooterButtons);
              this.splitContainerRightSide.Panel1.Controls.Add(this.popupControlContainerRecentWallet);
              this.splitContainerRightSide.Panel1.Padding = new System.Windows.Forms.Padding(1);
              this.splitContainerRightSide.Panel1MinSize = 160;
              // 
              // splitContainerRightSide.Panel2
              // 
              this.splitContainerRightSide.Panel2.BackColor = System.Drawing.SystemColors.InactiveCaption;
              this.splitContainerRightSide.Panel2.Controls.Add(this.lvExpandView);
              this.splitContainerRightSide.Panel2.Controls.Add(this.pnlCardContainer);
              this.splitContainerRightSide.Panel2.Padding = new System.Windows.Forms.Padding(1);
              this.splitContainerRightSide.Panel2MinSize = 100;
              this.splitContainerRightSide.Size = new System.Drawing.Size(624, 407);
              this.splitContainerRightSide.SplitterDistance = 315;
              this.splitContainerRightSide.TabIndex = 0;
              this.splitContainerRightSide.TabStop = false;
              // 
              // lvExpandView
              // 
              this.lvExpandView.AllowDrop = true;
              this.lvExpandView.BackColor = System.Drawing.SystemColors.Window;
              this.lvExpandView.BorderStyle = System.Windows.Forms.BorderStyle.None;
              this.lvExpandView.CausesValidation = false;
              this.lvExpandView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderTitle,
            this.columnHeaderItemsCount,
            this.columnHeaderType,
            this.columnHeaderDateModified});
              this.lvExpandView.ContextMenuStrip = this.contextMenuStrip1;
              this.lvExpandView.Dock = System.Windows.Forms.DockStyle.Fill;
              this.lvExpandView.Font = new System.Drawing.Font("Tahoma", 8F);
              this.lvExpandView.HideSelection = false;
              this.lvExpandView.LargeImageList = this.imageListLarge;
              this.lvExpandView.Location = new System.Drawing.Point(1, 1);
              this.lvExpandView.MultiSelect = false;
              this.lvExpandView.Name = "lvExpandView";
              this.lvExpandView.ShowGroups = false;
              this.lvExpandView.Size = new System.Drawing.Size(303, 405);
              this.lvExpandView.SmallImageList = this.imageListSmall;
              this.lvExpandView.TabIndex = 9;
              this.lvExpandView.TileSize = new System.Drawing.Size(200, 60);
              this.lvExpandView.UseCompatibleStateImageBehavior = false;
              this.lvExpandView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lvExpandView_MouseDoubleClick);
              this.lvExpandView.SelectedIndexChanged += new System.EventHandler(this.lvExpandView_SelectedIndexChanged);
              this.lvExpandView.Enter += new System.EventHandler(this.lvExpandView_Enter);
              this.lvExpandView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyDown);
              // 
              // columnHeaderTitle
              // 
              this.columnHeaderTitle.Text = "Title";
              this.columnHeaderTitle.Width = 180;
              // 
              // columnHeaderItemsCount
              // 
              this.columnHeaderItemsCount.Text = "Items Count";
              this.columnHeaderItemsCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
              this.columnHeaderItemsCount.Width = 80;
              // 
              // columnHeaderType
              // 
              this.columnHeaderType.Text = "Type";
              this.columnHeaderType.Width = 80;
              // 
              // columnHeaderDateModified
              // 
              this.columnHeaderDateModified.Text = "Date Modified";
              this.columnHeaderDateModified.Width = 100;
              // 
              // pnlCardContainer
              // 
              this.pnlCardContainer.BackColor = System.Drawing.Color.White;
              this.pnlCardContainer.Dock = System.Windows.Forms.DockStyle.Fill;
              this.pnlCardContainer.Location = new System.Drawing.Point(1, 1);
              this.pnlCardContainer.Name = "pnlCardContainer";
              this.pnlCardContainer.Size = new System.Drawing.Size(303, 405);
              this.pnlCardContainer.TabIndex = 0;
              // 
              // defaultBarAndDockingController1
              // 
              this.defaultBarAndDockingController1.Controller.LookAndFeel.SkinName = "Blue";
              this.defaultBarAndDockingController1.Controller.LookAndFeel.UseDefaultLookAndFeel = false;
              // 
              // SWNotifyIcon
              // 
              this.SWNotifyIcon.BalloonTipText = "Your last used wallet is now securely locked. Double click this SafeWallet icon t" +
                  "o quickly access your wallet.";
              this.SWNotifyIcon.BalloonTipTitle = "Wallet Locked";
              this.SWNotifyIcon.ContextMenuStrip = this.contextMenuNotifyIcon;
              this.SWNotifyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("SWNotifyIcon.Icon")));
              this.SWNotifyIcon.Text = "SafeWallet (locked)";
              this.SWNotifyIcon.DoubleClick += new System.EventHandler(this.SWNotifyIcon_DoubleClick);
              // 
              // contextMenuNotifyIcon
              // 
              this.contextMenuNotifyIcon.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.unlockWalletToolStripMenuItem,
            this.closeSafeWalletToolStripMenuItem});
              this.contextMenuNotifyIcon.Name = "contextMenuNotifyIcon";
              this.contextMenuNotifyIcon.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
              this.contextMenuNotifyIcon.ShowImageMargin = false;
              this.contextMenuNotifyIcon.Size = new System.Drawing.Size(129, 48);
              // 
              // unlockWalletToolStripMenuItem
              // 
              this.unlockWalletToolStripMenuItem.Name = "unlockWalletToolStripMenuItem";
              this.unlockWalletToolStripMenuItem.Padding = new System.Windows.Forms.Padding(10, 1, 0, 1);
              this.unlockWalletToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
              this.unlockWalletToolStripMenuItem.Text = "  Unlock Wallet";
              this.unlockWalletToolStripMenuItem.Click += new System.EventHandler(this.unlockWalletToolStripMenuItem_Click);
              // 
              // closeSafeWalletToolStripMenuItem
              // 
              this.closeSafeWalletToolStripMenuItem.Name = "closeSafeWalletToolStripMenuItem";
              this.closeSafeWalletToolStripMenuItem.Padding = new System.Windows.Forms.Padding(10, 1, 0, 1);
              this.closeSafeWalletToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
              this.closeSafeWalletToolStripMenuItem.Text = "  Exit SafeWallet";
              this.closeSafeWalletToolStripMenuItem.Click += new System.EventHandler(this.closeSafeWalletToolStripMenuItem_Click);
              // 
              // panelQuickSearch
              // 
              this.panelQuickSearch.Controls.Add(this.buttonQuickSearchAdvanced);
              this.panelQuickSearch.Controls.Add(this.labelQSReachedEnd);
              this.panelQuickSearch.Controls.Add(this.pictureQSReachedEnd);
              this.panelQuickSearch.Controls.Add(this.buttonQuickSearchPrev);
              this.panelQuickSearch.Controls.Add(this.buttonQuickSearchNext);
              this.panelQuickSearch.Controls.Add(this.textQuickSearchBox);
              this.panelQuickSearch.Controls.Add(this.label1);
              this.panelQuickSearch.Controls.Add(this.pictureCloseQuickSearch);
              this.panelQuickSearch.Dock = System.Windows.Forms.DockStyle.Bottom;
              this.panelQuickSearch.Location = new System.Drawing.Point(0, 561);
              this.panelQuickSearch.Name = "panelQuickSearch";
              this.panelQuickSearch.Size = new System.Drawing.Size(882, 29);
              this.panelQuickSearch.TabIndex = 40;
              this.panelQuickSearch.Paint += new System.Windows.Forms.PaintEventHandler(this.panelQuickSearch_Paint);
              // 
              // buttonQuickSearchAdvanced
              // 
              this.buttonQuickSearchAdvanced.Location = new System.Drawing.Point(322, 4);
              this.buttonQuickSearchAdvanced.Name = "buttonQuickSearchAdvanced";
              this.buttonQuickSearchAdvanced.Size = new System.Drawing.Size(81, 22);
              this.buttonQuickSearchAdvanced.TabIndex = 8;
              this.buttonQuickSearchAdvanced.Text = "Advanced...";
              this.buttonQuickSearchAdvanced.Click += new System.EventHandler(this.buttonQuickSearchAdvanced_Click);
              // 
              // labelQSReachedEnd
              // 
              this.labelQSReachedEnd.AutoSize = true;
              this.labelQSReachedEnd.Location = new System.Drawing.Point(431, 9);
              this.labelQSReachedEnd.Name = "labelQSReachedEnd";
              this.labelQSReachedEnd.Size = new System.Drawing.Size(203, 13);
              this.labelQSReachedEnd.TabIndex = 7;
              this.labelQSReachedEnd.Text = "Reached last result. Starting over.";
              this.labelQSReachedEnd.Visible = false;
              // 
              // pictureQSReachedEnd
              // 
              this.pictureQSReachedEnd.Image = global::SafeWallet.Properties.Resources.QuickSearchReachedEnd;
              this.pictureQSReachedEnd.Location = new System.Drawing.Point(414, 7);
              this.pictureQSReachedEnd.Name = "pictureQSReachedEnd";
              this.pictureQSReachedEnd.Size = new System.Drawing.Size(16, 16);
              this.pictureQSReachedEnd.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
              this.pictureQSReachedEnd.TabIndex = 6;
              this.pictureQSReachedEnd.TabStop = false;
              this.pictureQSReachedEnd.Visible = false;
              // 
              // buttonQuickSearchPrev
              // 
              this.buttonQuickSearchPrev.Location = new System.Drawing.Point(269, 4);
              this.buttonQuickSearchPrev.Name = "buttonQuickSearchPrev";
              this.buttonQuickSearchPrev.Size = new System.Drawing.Size(50, 22);
              this.buttonQuickSearchPrev.TabIndex = 5;
              this.buttonQuickSearchPrev.Text = "Prev";
              this.buttonQuickSearchPrev.Click += new System.EventHandler(this.buttonQuickSearchPrev_Click);
              // 
              // buttonQuickSearchNext
              // 
              this.buttonQuickSearchNext.Location = new System.Drawing.Point(216, 4);
              this.buttonQuickSearchNext.Name = "buttonQuickSearchNext";
              this.buttonQuickSearchNext.Size = new System.Drawing.Size(50, 22);
              this.buttonQuickSearchNext.TabIndex = 4;
              this.buttonQuickSearchNext.Text = "Next";
              this.buttonQuickSearchNext.Click += new System.EventHandler(this.buttonQuickSearchNext_Click);
              // 
              // textQuickSearchBox
              // 
              this.textQuickSearchBox.Location = new System.Drawing.Point(67, 5);
              this.textQuickSearchBox.Name = "textQuickSearchBox";
              this.textQuickSearchBox.Size = new System.Drawing.Size(140, 20);
              this.textQuickSearchBox.TabIndex = 2;
              this.textQuickSearchBox.EditValueChanged += new System.EventHandler(this.textQuickSearchBox_EditValueChanged);
              this.textQuickSearchBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textQuickSearchBox_KeyDown);
              // 
              // label1
              // 
              this.label1.AutoSize = true;
              this.label1.Location = new System.Drawing.Point(31, 8);
              this.label1.Name = "label1";
              this.label1.Size = new System.Drawing.Size(35, 13);
              this.label1.TabIndex = 3;
              this.label1.Text = "Find:";
              this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
              // 
              // pictureCloseQuickSearch
              // 
              this.pictureCloseQuickSearch.Image = global::SafeWallet.Properties.Resources.CloseButton;
              this.pictureCloseQuickSearch.InitialImage = null;
              this.pictureCloseQuickSearch.Location = new System.Drawing.Point(6, 8);
              this.pictureCloseQuickSearch.Name = "pictureCloseQuickSearch";
              this.pictureCloseQuickSearch.Size = new System.Drawing.Size(14, 14);
              this.pictureCloseQuickSearch.TabIndex = 1;
              this.pictureCloseQuickSearch.TabStop = false;
              this.pictureCloseQuickSearch.Click += new System.EventHandler(this.pictureCloseQuickSearch_Click);
              // 
              // panelSplitControlContainer
              // 
              this.panelSplitControlContainer.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
              this.panelSplitControlContainer.Controls.Add(this.splitContainer);
              this.panelSplitControlContainer.Dock = System.Windows.Forms.DockStyle.Fill;
              this.panelSplitControlContainer.Location = new System.Drawing.Point(0, 148);
              this.panelSplitControlContainer.Margin = new System.Windows.Forms.Padding(0);
              this.panelSplitControlContainer.Name = "panelSplitControlContainer";
              this.panelSplitControlContainer.Padding = new System.Windows.Forms.Padding(3);
              this.panelSplitControlContainer.Size = new System.Drawing.Size(882, 413);
              this.panelSplitControlContainer.TabIndex = 41;
              // 
              // splitContainer
              // 
              this.splitContainer.BackColor = System.Drawing.Color.FromArgb(227, 239, 255);
              this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
              this.splitContainer.Location = new System.Drawing.Point(3, 3);
              this.splitContainer.Margin = new System.Windows.Forms.Padding(10);
              this.splitContainer.Name = "splitContainer";
              // 
              // splitContainer.Panel1
              // 
              this.splitContainer.Panel1.BackColor = System.Drawing.SystemColors.InactiveCaption;
              this.splitContainer.Panel1.Controls.Add(this.OutlookBar);
              this.splitContainer.Panel1.Controls.Add(this.tvWallets);
              this.splitContainer.Panel1.Controls.Add(this.tvTemplates);
              this.splitContainer.Panel1.Padding = new System.Windows.Forms.Padding(1);
              this.splitContainer.Panel1MinSize = 100;
              // 
              // splitContainer.Panel2
              // 
              this.splitContainer.Panel2.AutoScroll = true;
              this.splitContainer.Panel2.BackColor = System.Drawing.SystemColors.InactiveCaption;
              this.splitContainer.Panel2.Controls.Add(this.splitContainerRightSide);
              this.splitContainer.Size = new System.Drawing.Size(876, 407);
              this.splitContainer.SplitterDistance = 248;
              this.splitContainer.TabIndex = 38;
              this.splitContainer.TabStop = false;
              // 
              // OutlookBar
              // 
              this.OutlookBar.BackColor = System.Drawing.SystemColors.MenuHighlight;
              this.OutlookBar.ButtonHeight = 32;
              outlookBarButton1.Enabled = true;
              outlookBarButton1.Image = ((System.Drawing.Image)(resources.GetObject("outlookBarButton1.Image")));
              outlookBarButton1.Tag = null;
              outlookBarButton1.Text = "Wallets";
              outlookBarButton2.Enabled = true;
              outlookBarButton2.Image = ((System.Drawing.Image)(resources.GetObject("outlookBarButton2.Image")));
              outlookBarButton2.Tag = null;
              outlookBarButton2.Text = "Templates";
              this.OutlookBar.Buttons.Add(outlookBarButton1);
              this.OutlookBar.Buttons.Add(outlookBarButton2);
              this.OutlookBar.Cursor = System.Windows.Forms.Cursors.Hand;
              this.OutlookBar.Dock = System.Windows.Forms.DockStyle.Bottom;
              this.OutlookBar.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
              this.OutlookBar.GradientButtonHoverDark = System.Drawing.Color.FromArgb(247, 192, 91);
              this.OutlookBar.GradientButtonHoverLight = System.Drawing.Color.FromArgb(255, 255, 220);
              this.OutlookBar.GradientButtonNormalDark = System.Drawing.Color.FromArgb(117, 164, 228);
              this.OutlookBar.GradientButtonNormalLight = System.Drawing.Color.FromArgb(207, 225, 251);
              this.OutlookBar.GradientButtonSelectedDark = System.Drawing.Color.FromArgb(239, 150, 21);
              this.OutlookBar.GradientButtonSelectedLight = System.Drawing.Color.FromArgb(251, 230, 148);
              this.OutlookBar.Location = new System.Drawing.Point(1, 312);
              this.OutlookBar.Margin = new System.Windows.Forms.Padding(0);
              this.OutlookBar.Name = "OutlookBar";
              this.OutlookBar.SelectedButton = outlookBarButton1;
              this.OutlookBar.Size = new System.Drawing.Size(246, 94);
              this.OutlookBar.TabIndex = 0;
              this.OutlookBar.Click += new OutlookStyleControls.OutlookBar.ButtonClickEventHandler(this.OutlookBar_Click);
              // 
              // tvWallets
              // 
              this.tvWallets.AllowDrop = true;
              this.tvWallets.BorderStyle = System.Windows.Forms.BorderStyle.None;
              this.tvWallets.ContextMenuStrip = this.contextMenuStrip1;
              this.tvWallets.Dock = System.Windows.Forms.DockStyle.Fill;
              this.tvWallets.Font = new System.Drawing.Font("Tahoma", 8F);
              this.tvWallets.HideSelection = false;
              this.tvWallets.HotTracking = true;
              this.tvWallets.ImageIndex = 0;
              this.tvWallets.ImageList = this.imageListSmall;
              this.tvWallets.ItemHeight = 18;
              this.tvWallets.Location = new System.Drawing.Point(1, 1);
              this.tvWallets.Name = "tvWallets";
              this.tvWallets.PathSeparator = " \\ ";
              this.tvWallets.SelectedImageIndex = 0;
              this.tvWallets.Size = new System.Drawing.Size(246, 405);
              this.tvWallets.TabIndex = 1;
              this.tvWallets.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvWallets_NodeMouseDoubleClick);
              this.tvWallets.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.tvWallets_AfterCollapse);
              this.tvWallets.Enter += new System.EventHandler(this.tvWallets_Enter);
              this.tvWallets.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvWallets_AfterSelect);
              this.tvWallets.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvWallets_NodeMouseClick);
              this.tvWallets.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyDown);
              this.tvWallets.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.tvWallets_AfterExpand);
              // 
              // tvTemplates
              // 
              this.tvTemplates.BorderStyle = System.Windows.Forms.BorderStyle.None;
              this.tvTemplates.ContextMenuStrip = this.contextMenuStrip1;
              this.tvTemplates.Dock = System.Windows.Forms.DockStyle.Fill;
              this.tvTemplates.HideSelection = false;
              this.tvTemplates.HotTracking = true;
              this.tvTemplates.ImageIndex = 0;
              this.tvTemplates.ImageList = this.imageListSmall;
              this.tvTemplates.ItemHeight = 18;
              this.tvTemplates.Location = new System.Drawing.Point(1, 1);
              this.tvTemplates.Name = "tvTemplates";
              this.tvTemplates.PathSeparator = " \\ ";
              this.tvTemplates.SelectedImageIndex = 0;
              this.tvTemplates.Size = new System.Drawing.Size(246, 405);
              this.tvTemplates.TabIndex = 2;
              this.tvTemplates.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvTemplates_NodeMouseDoubleClick);
              this.tvTemplates.Enter += new System.EventHandler(this.tvTemplates_Enter);
              this.tvTemplates.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvTemplates_AfterSelect);
              this.tvTemplates.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvTemplates_NodeMouseClick);
              // 
              // MainForm
              // 
              this.Appearance.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
              this.Appearance.ForeColor = System.Drawing.SystemColors.ControlText;
              this.Appearance.Options.UseFont = true;
              this.Appearance.Options.UseForeColor = true;
              this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
              this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
              this.ClientSize = new System.Drawing.Size(882, 613);
              this.Controls.Add(this.panelSplitControlContainer);
              this.Controls.Add(this.panelQuickSearch);
              this.Controls.Add(this.ribbonControl1);
              this.Controls.Add(this.ribbonStatusBar1);
              this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
              this.MinimumSize = new System.Drawing.Size(520, 380);
              this.Name = "MainForm";
              this.Ribbon = this.ribbonControl1;
              this.StatusBar = this.ribbonStatusBar1;
              this.Text = APPLICATION_NAME;
              this.Shown += new System.EventHandler(this.MainForm_Shown);
              this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
              this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyDown);
              this.contextMenuStrip1.ResumeLayout(false);
              ((System.ComponentModel.ISupportInitialize)(this.applicationMenu)).EndInit();
              ((System.ComponentModel.ISupportInitialize)(this.popupControlContainerApplicationMenuFooterButtons)).EndInit();
              this.popupControlContainerApplicationMenuFooterButtons.ResumeLayout(false);
              ((System.ComponentModel.ISupportInitialize)(this.popupControlContainerRecentWallet)).EndInit();
              this.popupControlContainerRecentWallet.ResumeLayout(false);
              ((System.ComponentModel.ISupportInitialize)(this.pcAppMenuWalletLabels)).EndInit();
              ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController1)).EndInit();
              this.splitContainerRightSide.Panel1.ResumeLayout(false);
              this.splitContainerRightSide.Panel2.ResumeLayout(false);
              this.splitContainerRightSide.ResumeLayout(false);
              ((System.ComponentModel.ISupportInitialize)(this.defaultBarAndDockingController1.Controller)).EndInit();
              this.contextMenuNotifyIcon.ResumeLayout(false);
              this.panelQuickSearch.ResumeLayout(false);
              this.panelQuickSearch.PerformLayout();
              ((System.ComponentModel.ISupportInitialize)(this.pictureQSReachedEnd)).EndInit();
              ((System.ComponentModel.ISupportInitialize)(this.textQuickSearchBox.Properties)).EndInit();
              ((System.ComponentModel.ISupportInitialize)(this.pictureCloseQuickSearch)).EndInit();
              ((System.ComponentModel.ISupportInitialize)(this.panelSplitControlContainer)).EndInit();
              this.panelSplitControlContainer.ResumeLayout(false);
              this.splitContainer.Panel1.ResumeLayout(false);
              this.splitContainer.Panel2.ResumeLayout(false);
              this.splitContainer.ResumeLayout(false);
              this.ResumeLayout(false);

          }
      }
  }
