/*
 * Runs a search over cards through a shared CSearchInterface and lists the matches with their
 * paths. The query text, the result list and the selected card all live on that interface, so they
 * outlive the form, and a reopened form shows them again when it is shown. Option check boxes read
 * and write bits of CSettings.Get.SearchState. The collapse state of the options panel is kept in
 * CSettings.Get.OptionsExpanded. Activating a result selects that card on the MainForm. On close,
 * the form clears the MainForm's searchForm reference.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.LookAndFeel;

namespace SafeWallet
{
    public class SearchForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Owner form: it receives the activated card and has its searchForm reference cleared when
        /// this form closes.
        /// </summary>
        private MainForm m_MainForm;
        /// <summary>
        /// Panel heights in pixels. The form grows or shrinks by their difference (150 - 25 = 125)
        /// when the panel toggles.
        /// </summary>
        private int OPTIONS_GROUP_EXPANDED_HEIGHT = 150;
        private int OPTIONS_GROUP_COLLAPSE_HEIGHT = 25;
        /// <summary>
        /// Holds the query, the last results and the remembered selected card. It is not owned by
        /// this form and persists between instances.
        /// </summary>
        private CSearchInterface m_SearchInterface;
        private DevExpress.XtraEditors.TextEdit editSearchCriteria;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.SimpleButton buttonSearch;
        private DevExpress.XtraEditors.SimpleButton buttonClear;
        private ListViewWithLabel listViewSearchResults;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.CheckEdit checkMatchCase;
        private DevExpress.XtraEditors.CheckEdit checkNotesContent;
        private DevExpress.XtraEditors.CheckEdit checkSearchFieldValues;
        private DevExpress.XtraEditors.CheckEdit checkSearchFieldNames;
        private DevExpress.XtraEditors.CheckEdit checkSearchCardTitles;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraEditors.SimpleButton buttonOptionsCollapse;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;

        /// <summary>
        /// InitializeComponent must run before any control is touched, because the control fields
        /// are null until it creates them.
        /// </summary>
        public SearchForm(ImageList SmallImageList, CSearchInterface SearchInterface, MainForm mainForm)
        {
            m_MainForm = mainForm;

            m_SearchInterface = SearchInterface;

            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            //Load search query
            editSearchCriteria.Text = m_SearchInterface.Query;

            listViewSearchResults.SetNoItemsLabel("No search performed");

            listViewSearchResults.SmallImageList = SmallImageList;

            // The designer gives the panel its expanded height of 150. With OptionsExpanded 0 this
            // call therefore shrinks the form by 125 at startup, and with 1 it changes nothing but
            // the button text.
            SetSearchOptionsCollapseState(CSettings.Get.OptionsExpanded == 1);

            //Populate options selection
            checkMatchCase.Checked = (CSettings.Get.SearchState & (int)CSettings.SearchFlags.sfMatchCase) != 0;
            // Each option owns one CSettings.SearchFlags bit of SearchState: match case, titles,
            // field names, field values, notes. Setting Checked here can raise the
            // CheckedChanged handlers, but they only write back the bit just read.
            checkSearchCardTitles.Checked = (CSettings.Get.SearchState & (int)CSettings.SearchFlags.sfSearchCardTitles) != 0;
            checkSearchFieldNames.Checked = (CSettings.Get.SearchState & (int)CSettings.SearchFlags.sfSearchFieldNames) != 0;
            checkSearchFieldValues.Checked = (CSettings.Get.SearchState & (int)CSettings.SearchFlags.sfSearchFieldValues) != 0;
            checkNotesContent.Checked = (CSettings.Get.SearchState & (int)CSettings.SearchFlags.sfSearchNoteContent) != 0;
        }

        /// <summary>
        /// Sets the button glyph, then resizes only if the panel is not already at the target
        /// height. This makes repeated calls idempotent. Example: collapsing a panel at 150 lowers
        /// the form Height by 125 and sets the panel to 25, and a second collapse call then does
        /// nothing.
        /// </summary>
        private void SetSearchOptionsCollapseState(bool Expanded)
        {
            buttonOptionsCollapse.Text = (Expanded ? "-" : "+") ;
            if (panelControl1.Height != (Expanded ? OPTIONS_GROUP_EXPANDED_HEIGHT : OPTIONS_GROUP_COLLAPSE_HEIGHT))
            {
                // The form height changes first. The result list is anchored to the bottom, so it
                // moves with the bottom edge and stays below the resized panel.
                Height = Height + (Expanded ? OPTIONS_GROUP_EXPANDED_HEIGHT - OPTIONS_GROUP_COLLAPSE_HEIGHT : OPTIONS_GROUP_COLLAPSE_HEIGHT - OPTIONS_GROUP_EXPANDED_HEIGHT);
                panelControl1.Height = (Expanded ? OPTIONS_GROUP_EXPANDED_HEIGHT : OPTIONS_GROUP_COLLAPSE_HEIGHT);
            }
        }

        private void buttonOptionsCollapse_Click(object sender, System.EventArgs e)
        {
            // Flips between 1 and 0. Any stored value other than 1 counts as collapsed and becomes
            // 1.
            CSettings.Get.OptionsExpanded = CSettings.Get.OptionsExpanded == 1 ? (byte) 0 : (byte) 1;

            SetSearchOptionsCollapseState(CSettings.Get.OptionsExpanded == 1);
        }

        private void buttonClear_Click(object sender, System.EventArgs e)
        {
            editSearchCriteria.Text = "";
        }

        /// <summary>
        /// Sets or clears this option's bit. The bitwise result is an int and is cast back to byte,
        /// so the flag values must fit in the low eight bits. The other four handlers follow the
        /// same pattern.
        /// </summary>
        private void checkMatchCase_CheckedChanged(object sender, System.EventArgs e)
        {
            if (checkMatchCase.Checked)
            {
                CSettings.Get.SearchState = (byte) (CSettings.Get.SearchState | (int)CSettings.SearchFlags.sfMatchCase);
            }
            else
            {
                CSettings.Get.SearchState = (byte) (CSettings.Get.SearchState & ~(int)CSettings.SearchFlags.sfMatchCase);
            }
        }

        private void checkSearchCardTitles_CheckedChanged(object sender, System.EventArgs e)
        {
            if (checkSearchCardTitles.Checked)
            {
                CSettings.Get.SearchState = (byte) (CSettings.Get.SearchState | (int)CSettings.SearchFlags.sfSearchCardTitles);
            }
            else
            {
                CSettings.Get.SearchState = (byte) (CSettings.Get.SearchState & ~(int)CSettings.SearchFlags.sfSearchCardTitles);
            }
        }

        private void checkSearchFieldNames_CheckedChanged(object sender, System.EventArgs e)
        {
            if (checkSearchFieldNames.Checked)
            {
                CSettings.Get.SearchState = (byte) (CSettings.Get.SearchState | (int)CSettings.SearchFlags.sfSearchFieldNames);
            }
            else
            {
                CSettings.Get.SearchState = (byte) (CSettings.Get.SearchState & ~(int)CSettings.SearchFlags.sfSearchFieldNames);
            }
        }

        private void checkSearchFieldValues_CheckedChanged(object sender, System.EventArgs e)
        {
            if (checkSearchFieldValues.Checked)
            {
                CSettings.Get.SearchState = (byte) (CSettings.Get.SearchState | (int)CSettings.SearchFlags.sfSearchFieldValues);
            }
            else
            {
                CSettings.Get.SearchState = (byte) (CSettings.Get.SearchState & ~(int)CSettings.SearchFlags.sfSearchFieldValues);
            }
        }

        private void checkNotesContent_CheckedChanged(object sender, System.EventArgs e)
        {
            if (checkNotesContent.Checked)
            {
                CSettings.Get.SearchState = (byte) (CSettings.Get.SearchState | (int)CSettings.SearchFlags.sfSearchNoteContent);
            }
            else
            {
                CSettings.Get.SearchState = (byte) (CSettings.Get.SearchState & ~(int)CSettings.SearchFlags.sfSearchNoteContent);
            }
        }

        /// <summary>
        /// The list is cleared first because LoadSearchResultsToListView only appends rows.
        /// </summary>
        private void buttonSearch_Click(object sender, System.EventArgs e)
        {
            //Clear search results
            listViewSearchResults.ItemsClear();

            // The search replaces the interface's result list, which is read back just below.
            m_SearchInterface.Search(editSearchCriteria.Text, LookAndFeel);

            LoadSearchResultsToListView();
        }

        /// <summary>
        /// Adds one row per result, with the card caption and icon, the path as a second column,
        /// and the card itself in Tag for activation. A row whose card matches the interface's
        /// remembered selection is selected and focused. The list is then scrolled to it.
        /// </summary>
        private void LoadSearchResultsToListView()
        {
            CCard SelectedCard = m_SearchInterface.GetSelectedCard();

            // Stays -1 when no row matches, which skips the scroll. With several matches it ends
            // as the index of the last one.
            int FoundIndex = -1;

            System.Windows.Forms.ListViewItem ListItem;
            System.Windows.Forms.ListViewItem NewInsertedListItem;

            foreach (CSearchResultItem SearchResultItem in m_SearchInterface.m_SearchResults)
            {
                ListItem = new ListViewItem(SearchResultItem.Card.Caption, SearchResultItem.Card.IconIndex);

                ListItem.SubItems.Add(SearchResultItem.Path);

                ListItem.Tag = SearchResultItem.Card;

                // Passing Items.Count as the index appends the row at the end, which keeps the
                // result order.
                NewInsertedListItem = listViewSearchResults.ItemsAdd(ListItem, listViewSearchResults.Items.Count);

                // Compared with ==, so the remembered CCard must be the same card object found in
                // the results.
                if (SelectedCard == SearchResultItem.Card)
                {
                    NewInsertedListItem.Selected = true;
                    NewInsertedListItem.Focused = true;
                    FoundIndex = NewInsertedListItem.Index;
                }
            }

            if (FoundIndex != -1)
            {
                listViewSearchResults.EnsureVisible(FoundIndex);
            }

            //Empies or no results
            if (listViewSearchResults.Items.Count == 0)
            {
                listViewSearchResults.SetNoItemsLabel("No cards found");
            }

        }

        private void editSearchCriteria_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Reuses the Search button's handler. That handler never reads its EventArgs, so
                // passing null is harmless.
                buttonSearch_Click(sender,null);
            }
        }

        private void listViewSearchResults_ItemActivate(object sender, System.EventArgs e)
        {
            if (listViewSearchResults.SelectedItems.Count > 0)
            {
                // Tag holds the CCard stored when the row was added.
                CCard SelectedCard = (CCard) listViewSearchResults.SelectedItems[0].Tag;

                m_MainForm.SelectCardItem(SelectedCard);
                // Remembering the card makes later loads of these results select and scroll to it
                // again.
                m_SearchInterface.SetSelectedCard(SelectedCard);

                if (CSettings.Get.AutoCloseSearchResults == 1)
                {
                    // Closed after this handler returns: the click that activated the item is
                    // not over yet and still reaches the list.
                    BeginInvoke(new MethodInvoker(Close));
                }
            }
        }

        private void SearchForm_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            //Clear screen search results
            listViewSearchResults.ItemsClear();

            // Clearing the reference lets the MainForm know this instance is gone.
            m_MainForm.searchForm = null;
        }

        private void SearchForm_Shown(object sender, System.EventArgs e)
        {
            // No search runs here. The results already held by the interface from an earlier
            // search are listed, then the query text is focused and fully selected so typing
            // replaces it.
            LoadSearchResultsToListView();

            editSearchCriteria.Focus();
            editSearchCriteria.SelectAll();
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Managed components are released only on an explicit Dispose, not during
            // finalization.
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
            this.editSearchCriteria = new DevExpress.XtraEditors.TextEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonSearch = new DevExpress.XtraEditors.SimpleButton();
            this.buttonClear = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonOptionsCollapse = new DevExpress.XtraEditors.SimpleButton();
            this.checkMatchCase = new DevExpress.XtraEditors.CheckEdit();
            this.checkNotesContent = new DevExpress.XtraEditors.CheckEdit();
            this.checkSearchFieldValues = new DevExpress.XtraEditors.CheckEdit();
            this.checkSearchFieldNames = new DevExpress.XtraEditors.CheckEdit();
            this.checkSearchCardTitles = new DevExpress.XtraEditors.CheckEdit();
            this.listViewSearchResults = new ListViewWithLabel();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            ((System.ComponentModel.ISupportInitialize)(this.editSearchCriteria.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkMatchCase.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkNotesContent.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkSearchFieldValues.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkSearchFieldNames.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkSearchCardTitles.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // editSearchCriteria
            // 
            this.editSearchCriteria.Location = new System.Drawing.Point(74, 23);
            this.editSearchCriteria.Name = "editSearchCriteria";
            this.editSearchCriteria.Size = new System.Drawing.Size(348, 20);
            this.editSearchCriteria.TabIndex = 0;
            this.editSearchCriteria.KeyDown += new System.Windows.Forms.KeyEventHandler(this.editSearchCriteria_KeyDown);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(11, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(61, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Search for:";
            // 
            // buttonSearch
            // 
            this.buttonSearch.Location = new System.Drawing.Point(347, 49);
            this.buttonSearch.Name = "buttonSearch";
            this.buttonSearch.Size = new System.Drawing.Size(75, 23);
            this.buttonSearch.TabIndex = 5;
            this.buttonSearch.Text = "Search";
            this.buttonSearch.Click += new System.EventHandler(this.buttonSearch_Click);
            // 
            // buttonClear
            // 
            this.buttonClear.Location = new System.Drawing.Point(267, 49);
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Size = new System.Drawing.Size(75, 23);
            this.buttonClear.TabIndex = 4;
            this.buttonClear.Text = "Clear";
            this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.label2);
            this.panelControl1.Controls.Add(this.buttonOptionsCollapse);
            this.panelControl1.Controls.Add(this.checkMatchCase);
            this.panelControl1.Controls.Add(this.checkNotesContent);
            this.panelControl1.Controls.Add(this.checkSearchFieldValues);
            this.panelControl1.Controls.Add(this.checkSearchFieldNames);
            this.panelControl1.Controls.Add(this.checkSearchCardTitles);
            this.panelControl1.Location = new System.Drawing.Point(12, 78);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(410, 150);
            this.panelControl1.TabIndex = 8;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(4, 6);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(91, 13);
            this.label2.TabIndex = 14;
            this.label2.Text = "Search options";
            // 
            // buttonOptionsCollapse
            // 
            this.buttonOptionsCollapse.Appearance.Font = new System.Drawing.Font("Tahoma", 7F);
            this.buttonOptionsCollapse.Appearance.Options.UseFont = true;
            this.buttonOptionsCollapse.Appearance.Options.UseTextOptions = true;
            this.buttonOptionsCollapse.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.buttonOptionsCollapse.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.buttonOptionsCollapse.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.buttonOptionsCollapse.Location = new System.Drawing.Point(388, 4);
            this.buttonOptionsCollapse.Name = "buttonOptionsCollapse";
            this.buttonOptionsCollapse.Size = new System.Drawing.Size(17, 17);
            this.buttonOptionsCollapse.TabIndex = 13;
            this.buttonOptionsCollapse.Text = "+";
            this.buttonOptionsCollapse.Click += new System.EventHandler(this.buttonOptionsCollapse_Click);
            // 
            // checkMatchCase
            // 
            this.checkMatchCase.Location = new System.Drawing.Point(5, 29);
            this.checkMatchCase.Name = "checkMatchCase";
            this.checkMatchCase.Properties.AutoWidth = true;
            this.checkMatchCase.Properties.Caption = "Match case";
            this.checkMatchCase.Size = new System.Drawing.Size(74, 18);
            this.checkMatchCase.TabIndex = 9;
            this.checkMatchCase.CheckedChanged += new System.EventHandler(this.checkMatchCase_CheckedChanged);
            // 
            // checkNotesContent
            // 
            this.checkNotesContent.Location = new System.Drawing.Point(5, 125);
            this.checkNotesContent.Name = "checkNotesContent";
            this.checkNotesContent.Properties.AutoWidth = true;
            this.checkNotesContent.Properties.Caption = "Search card note fields content";
            this.checkNotesContent.Size = new System.Drawing.Size(170, 18);
            this.checkNotesContent.TabIndex = 8;
            this.checkNotesContent.CheckedChanged += new System.EventHandler(this.checkNotesContent_CheckedChanged);
            // 
            // checkSearchFieldValues
            // 
            this.checkSearchFieldValues.Location = new System.Drawing.Point(5, 101);
            this.checkSearchFieldValues.Name = "checkSearchFieldValues";
            this.checkSearchFieldValues.Properties.AutoWidth = true;
            this.checkSearchFieldValues.Properties.Caption = "Search card field values";
            this.checkSearchFieldValues.Size = new System.Drawing.Size(134, 18);
            this.checkSearchFieldValues.TabIndex = 7;
            this.checkSearchFieldValues.CheckedChanged += new System.EventHandler(this.checkSearchFieldValues_CheckedChanged);
            // 
            // checkSearchFieldNames
            // 
            this.checkSearchFieldNames.Location = new System.Drawing.Point(5, 77);
            this.checkSearchFieldNames.Name = "checkSearchFieldNames";
            this.checkSearchFieldNames.Properties.AutoWidth = true;
            this.checkSearchFieldNames.Properties.Caption = "Search card field names";
            this.checkSearchFieldNames.Size = new System.Drawing.Size(134, 18);
            this.checkSearchFieldNames.TabIndex = 6;
            this.checkSearchFieldNames.CheckedChanged += new System.EventHandler(this.checkSearchFieldNames_CheckedChanged);
            // 
            // checkSearchCardTitles
            // 
            this.checkSearchCardTitles.Location = new System.Drawing.Point(5, 53);
            this.checkSearchCardTitles.Name = "checkSearchCardTitles";
            this.checkSearchCardTitles.Properties.AutoWidth = true;
            this.checkSearchCardTitles.Properties.Caption = "Search card titles";
            this.checkSearchCardTitles.Size = new System.Drawing.Size(103, 18);
            this.checkSearchCardTitles.TabIndex = 5;
            this.checkSearchCardTitles.CheckedChanged += new System.EventHandler(this.checkSearchCardTitles_CheckedChanged);
            // 
            // listViewSearchResults
            // 
            this.listViewSearchResults.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.listViewSearchResults.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                        this.columnHeader1,
                        this.columnHeader2});
            this.listViewSearchResults.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listViewSearchResults.FullRowSelect = true;
            this.listViewSearchResults.Location = new System.Drawing.Point(12, 234);
            this.listViewSearchResults.Name = "listViewSearchResults";
            this.listViewSearchResults.Size = new System.Drawing.Size(410, 177);
            this.listViewSearchResults.TabIndex = 6;
            this.listViewSearchResults.UseCompatibleStateImageBehavior = false;
            this.listViewSearchResults.View = System.Windows.Forms.View.Details;
            this.listViewSearchResults.ItemActivate += new System.EventHandler(this.listViewSearchResults_ItemActivate);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Card";
            this.columnHeader1.Width = 200;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Path";
            this.columnHeader2.Width = 120;
            // 
            // SearchForm
            // 
            this.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(434, 423);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.listViewSearchResults);
            this.Controls.Add(this.buttonSearch);
            this.Controls.Add(this.buttonClear);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.editSearchCriteria);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.LookAndFeel.SkinName = "Blue";
            this.LookAndFeel.UseDefaultLookAndFeel = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SearchForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Search Tool";
            this.Shown += new System.EventHandler(this.SearchForm_Shown);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.SearchForm_FormClosed);
            this.Click += new System.EventHandler(this.buttonOptionsCollapse_Click);
            ((System.ComponentModel.ISupportInitialize)(this.editSearchCriteria.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkMatchCase.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkNotesContent.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkSearchFieldValues.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkSearchFieldNames.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkSearchCardTitles.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
