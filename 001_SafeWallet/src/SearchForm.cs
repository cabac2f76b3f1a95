/*
 * Single search window over cards. Create builds it once and keeps it in a static field, which
 * CloseInstance and OnFormClosed clear. Enter or the search button clears the list, runs
 * search.Search and fills it from search.m_SearchResults. The five checkboxes read and write bits
 * of SettingsManager.Current().SearchState. Activating a result selects its card in mainForm and
 * may close the form. Escape on any control cancels and closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

public sealed class SearchForm : BaseForm2
{
	/// <summary>
	/// The open form, or null when none exists.
	/// </summary>
	private static SearchForm instance;

	private MainForm mainForm;

	private CardSearch search;

	private System.ComponentModel.IContainer components;

	private TextBox searchTextBox;

	private Label searchLabel;

	private Button searchButton;

	private Button clearButton;

	private EmptyStateListView resultsListView;

	private ColumnHeader nameColumn;

	private ColumnHeader labelColumn;

	private CheckBox firstOptionCheckBox;

	private CheckBox fifthOptionCheckBox;

	private CheckBox fourthOptionCheckBox;

	private CheckBox thirdOptionCheckBox;

	private CheckBox secondOptionCheckBox;

	private Button closeButton;

	public SearchForm(ImageList images, CardSearch cardSearch, MainForm owner)
	{
		mainForm = owner;
		search = cardSearch;
		InitializeComponent();
		// Restores the last query kept by the CardSearch.
		searchTextBox.Text = search.Query;
		resultsListView.SetNoItemsLabel(StringResources.DecodeString(1878136123));
		resultsListView.SmallImageList = images;
		// SearchState is a shared set of CSettings.SearchFlags bits, one per checkbox. Each
		// handler below changes only its own bit.
		firstOptionCheckBox.Checked = ((SettingsManager.Current().SearchState & (int)SafeWallet.CSettings.SearchFlags.sfMatchCase) != 0);
		secondOptionCheckBox.Checked = ((SettingsManager.Current().SearchState & (int)SafeWallet.CSettings.SearchFlags.sfSearchCardTitles) != 0);
		thirdOptionCheckBox.Checked = ((SettingsManager.Current().SearchState & (int)SafeWallet.CSettings.SearchFlags.sfSearchFieldNames) != 0);
		fourthOptionCheckBox.Checked = ((SettingsManager.Current().SearchState & (int)SafeWallet.CSettings.SearchFlags.sfSearchFieldValues) != 0);
		fifthOptionCheckBox.Checked = ((SettingsManager.Current().SearchState & (int)SafeWallet.CSettings.SearchFlags.sfSearchNoteContent) != 0);
	}

	public static SearchForm GetInstance()
	{
		return instance;
	}

	/// <summary>
	/// If a form already exists it is returned as is, and these arguments are ignored.
	/// </summary>
	public static SearchForm Create(ImageList images, CardSearch cardSearch, MainForm owner)
	{
		if (instance == null)
		{
			instance = new SearchForm(images, cardSearch, owner);
		}
		return instance;
	}

	public static void CloseInstance()
	{
		if (instance != null)
		{
			instance.Close();
			// Also nulled by OnFormClosed; clearing it here as well leaves nothing stale behind.
			instance = null;
		}
	}

	private void OnClearClick(object sender, EventArgs e)
	{
		// Clears only the text; the listed results remain.
		searchTextBox.Text = string.Empty;
	}

	private void OnFirstOptionChanged(object sender, EventArgs e)
	{
		if (firstOptionCheckBox.Checked)
		{
			SettingsManager.Current().SearchState |= (int)SafeWallet.CSettings.SearchFlags.sfMatchCase;
		}
		else
		{
			SettingsManager.Current().SearchState &= ~(int)SafeWallet.CSettings.SearchFlags.sfMatchCase;
		}
	}

	private void OnSecondOptionChanged(object sender, EventArgs e)
	{
		if (secondOptionCheckBox.Checked)
		{
			SettingsManager.Current().SearchState |= (int)SafeWallet.CSettings.SearchFlags.sfSearchCardTitles;
		}
		else
		{
			SettingsManager.Current().SearchState &= ~(int)SafeWallet.CSettings.SearchFlags.sfSearchCardTitles;
		}
	}

	private void OnThirdOptionChanged(object sender, EventArgs e)
	{
		if (thirdOptionCheckBox.Checked)
		{
			SettingsManager.Current().SearchState |= (int)SafeWallet.CSettings.SearchFlags.sfSearchFieldNames;
		}
		else
		{
			SettingsManager.Current().SearchState &= ~(int)SafeWallet.CSettings.SearchFlags.sfSearchFieldNames;
		}
	}

	private void OnFourthOptionChanged(object sender, EventArgs e)
	{
		if (fourthOptionCheckBox.Checked)
		{
			SettingsManager.Current().SearchState |= (int)SafeWallet.CSettings.SearchFlags.sfSearchFieldValues;
		}
		else
		{
			SettingsManager.Current().SearchState &= ~(int)SafeWallet.CSettings.SearchFlags.sfSearchFieldValues;
		}
	}

	private void OnFifthOptionChanged(object sender, EventArgs e)
	{
		if (fifthOptionCheckBox.Checked)
		{
			SettingsManager.Current().SearchState |= (int)SafeWallet.CSettings.SearchFlags.sfSearchNoteContent;
		}
		else
		{
			SettingsManager.Current().SearchState &= ~(int)SafeWallet.CSettings.SearchFlags.sfSearchNoteContent;
		}
	}

	private void OnSearchClick(object sender, EventArgs e)
	{
		// Clearing first stops new results being appended after the old ones.
		resultsListView.ItemsClear();
		search.Search(searchTextBox.Text, null);
		ShowResults();
	}

	/// <summary>
	/// Appends rows in result order with the path as a subitem, then selects and scrolls to the row
	/// whose card is the same object as the search's selected card.
	/// </summary>
	private void ShowResults()
	{
		Card current = search.GetSelectedCard();
		int selectedIndex = -1;
		foreach (SafeWallet.CSearchResultItem item in search.m_SearchResults)
		{
			ListViewItem listViewItem = new ListViewItem(item.Card.Caption, item.Card.IconIndex);
			listViewItem.SubItems.Add(item.Path);
			listViewItem.Tag = item.Card;
			ListViewItem insertedItem = resultsListView.ItemsAdd(listViewItem, resultsListView.Items.Count);
			if (current == item.Card)
			{
				insertedItem.Selected = true;
				insertedItem.Focused = true;
				selectedIndex = insertedItem.Index;
			}
		}
		if (selectedIndex != -1)
		{
			resultsListView.EnsureVisible(selectedIndex);
		}
		if (resultsListView.Items.Count == 0)
		{
			// Replaces the label set in the constructor once a search has produced no rows.
			resultsListView.SetNoItemsLabel(StringResources.DecodeString(1878136101));
		}
	}

	private void OnSearchTextKeyDown(object sender, KeyEventArgs e)
	{
		if (e.KeyCode == Keys.Return)
		{
			// OnSearchClick ignores its arguments, so null EventArgs is enough here.
			OnSearchClick(sender, null);
		}
		else
		{
			HandleEscape(sender, e);
		}
	}

	private void OnResultActivate(object sender, EventArgs e)
	{
		if (resultsListView.SelectedItems.Count > 0)
		{
			// Only the first selected row counts; its Tag is the Card stored by ShowResults.
			Card card = (Card)resultsListView.SelectedItems[0].Tag;
			mainForm.SelectCardItem(card);
			search.SetSelectedCard(card);
			// Auto-close happens only when the setting is exactly 1.
			if (SettingsManager.Current().AutoCloseSearchResults == 1)
			{
				Close();
			}
		}
	}

	private void OnFormClosed(object sender, FormClosedEventArgs e)
	{
		resultsListView.ItemsClear();
		// Lets the next Create build a fresh form.
		instance = null;
	}

	private void OnShown(object sender, EventArgs e)
	{
		// Results from an earlier search reappear, since the CardSearch still holds them.
		ShowResults();
		searchTextBox.Focus();
		searchTextBox.SelectAll();
	}

	private void OnCloseClick(object sender, EventArgs e)
	{
		Close();
	}

	private void HandleEscape(object sender, KeyEventArgs e)
	{
		if (e.KeyCode == Keys.Escape)
		{
			// Sets DialogResult to Cancel before closing; every control's KeyDown comes through
			// here.
			base.DialogResult = DialogResult.Cancel;
			Close();
		}
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Lays out controls at fixed positions with tab order text box, clear, search, checkboxes 3 to
	/// 7 top to bottom, list 8 and close 9. The text box routes keys to OnSearchTextKeyDown and
	/// every other control to HandleEscape.
	/// </summary>
	private void InitializeComponent()
	{
		searchTextBox = new TextBox();
		searchLabel = new Label();
		searchButton = new Button();
		clearButton = new Button();
		firstOptionCheckBox = new CheckBox();
		fifthOptionCheckBox = new CheckBox();
		fourthOptionCheckBox = new CheckBox();
		thirdOptionCheckBox = new CheckBox();
		secondOptionCheckBox = new CheckBox();
		closeButton = new Button();
		resultsListView = new EmptyStateListView();
		nameColumn = new ColumnHeader();
		labelColumn = new ColumnHeader();
		SuspendLayout();
		searchTextBox.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
		searchTextBox.Location = new Point(74, 64);
		searchTextBox.Name = StringResources.DecodeString(1878136008);
		searchTextBox.Size = new Size(348, 21);
		searchTextBox.TabIndex = 0;
		searchTextBox.KeyDown += OnSearchTextKeyDown;
		searchLabel.AutoSize = true;
		searchLabel.Font = new Font(StringResources.DecodeString(1878198237), 8.25f);
		searchLabel.Location = new Point(11, 67);
		searchLabel.Name = StringResources.DecodeString(1878198191);
		searchLabel.Size = new Size(61, 13);
		searchLabel.TabIndex = 1;
		searchLabel.Text = StringResources.DecodeString(1878136051);
		searchButton.Anchor = AnchorStyles.Right | AnchorStyles.Top;
		searchButton.BackColor = Color.Transparent;
		searchButton.Location = new Point(317, 93);
		searchButton.Name = StringResources.DecodeString(1878136037);
		searchButton.Size = new Size(105, 25);
		searchButton.TabIndex = 2;
		searchButton.Text = StringResources.DecodeString(1878199697);
		searchButton.UseVisualStyleBackColor = false;
		searchButton.Click += OnSearchClick;
		searchButton.KeyDown += HandleEscape;
		clearButton.Anchor = AnchorStyles.Right | AnchorStyles.Top;
		clearButton.BackColor = Color.Transparent;
		clearButton.Location = new Point(206, 93);
		clearButton.Name = StringResources.DecodeString(1878135958);
		clearButton.Size = new Size(105, 25);
		clearButton.TabIndex = 1;
		clearButton.Text = StringResources.DecodeString(1878135992);
		clearButton.UseVisualStyleBackColor = false;
		clearButton.Click += OnClearClick;
		clearButton.KeyDown += HandleEscape;
		firstOptionCheckBox.Location = new Point(12, 133);
		firstOptionCheckBox.Name = StringResources.DecodeString(1878135988);
		firstOptionCheckBox.Size = new Size(410, 20);
		firstOptionCheckBox.TabIndex = 3;
		firstOptionCheckBox.Text = StringResources.DecodeString(1878135899);
		firstOptionCheckBox.CheckedChanged += OnFirstOptionChanged;
		firstOptionCheckBox.KeyDown += HandleEscape;
		fifthOptionCheckBox.Location = new Point(12, 229);
		fifthOptionCheckBox.Name = StringResources.DecodeString(1878135882);
		fifthOptionCheckBox.Size = new Size(410, 20);
		fifthOptionCheckBox.TabIndex = 7;
		fifthOptionCheckBox.Text = StringResources.DecodeString(1878135922);
		fifthOptionCheckBox.CheckedChanged += OnFifthOptionChanged;
		fifthOptionCheckBox.KeyDown += HandleEscape;
		fourthOptionCheckBox.Location = new Point(12, 205);
		fourthOptionCheckBox.Name = StringResources.DecodeString(1878135816);
		fourthOptionCheckBox.Size = new Size(410, 20);
		fourthOptionCheckBox.TabIndex = 6;
		fourthOptionCheckBox.Text = StringResources.DecodeString(1878135863);
		fourthOptionCheckBox.CheckedChanged += OnFourthOptionChanged;
		fourthOptionCheckBox.KeyDown += HandleEscape;
		thirdOptionCheckBox.Location = new Point(12, 181);
		thirdOptionCheckBox.Name = StringResources.DecodeString(1878135764);
		thirdOptionCheckBox.Size = new Size(410, 20);
		thirdOptionCheckBox.TabIndex = 5;
		thirdOptionCheckBox.Text = StringResources.DecodeString(1878135792);
		thirdOptionCheckBox.CheckedChanged += OnThirdOptionChanged;
		thirdOptionCheckBox.KeyDown += HandleEscape;
		secondOptionCheckBox.Location = new Point(12, 157);
		secondOptionCheckBox.Name = StringResources.DecodeString(1878135710);
		secondOptionCheckBox.Size = new Size(410, 20);
		secondOptionCheckBox.TabIndex = 4;
		secondOptionCheckBox.Text = StringResources.DecodeString(1878135738);
		secondOptionCheckBox.CheckedChanged += OnSecondOptionChanged;
		secondOptionCheckBox.KeyDown += HandleEscape;
		closeButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		closeButton.BackColor = Color.Transparent;
		closeButton.DialogResult = DialogResult.OK;
		closeButton.Location = new Point(317, 456);
		closeButton.Name = StringResources.DecodeString(1878135717);
		closeButton.Size = new Size(105, 25);
		closeButton.TabIndex = 9;
		closeButton.Text = StringResources.DecodeString(1878200497);
		closeButton.UseVisualStyleBackColor = false;
		closeButton.Click += OnCloseClick;
		closeButton.KeyDown += HandleEscape;
		resultsListView.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		resultsListView.Columns.AddRange(new ColumnHeader[2] { nameColumn, labelColumn });
		resultsListView.Font = new Font(StringResources.DecodeString(1878198237), 8f);
		resultsListView.FullRowSelect = true;
		resultsListView.Location = new Point(12, 259);
		resultsListView.Name = StringResources.DecodeString(1878135636);
		resultsListView.Size = new Size(410, 177);
		resultsListView.TabIndex = 8;
		resultsListView.UseCompatibleStateImageBehavior = false;
		resultsListView.View = View.Details;
		resultsListView.ItemActivate += OnResultActivate;
		resultsListView.KeyDown += HandleEscape;
		nameColumn.Text = StringResources.DecodeString(1878237155);
		nameColumn.Width = 200;
		labelColumn.Text = StringResources.DecodeString(1878135664);
		labelColumn.Width = 120;
		AutoScaleDimensions = new SizeF(96f, 96f);
		AutoScaleMode = AutoScaleMode.Dpi;
		Caption = StringResources.DecodeString(1878135661);
		ClientSize = new Size(434, 491);
		base.Controls.Add(closeButton);
		base.Controls.Add(firstOptionCheckBox);
		base.Controls.Add(fifthOptionCheckBox);
		base.Controls.Add(fourthOptionCheckBox);
		base.Controls.Add(thirdOptionCheckBox);
		base.Controls.Add(secondOptionCheckBox);
		base.Controls.Add(resultsListView);
		base.Controls.Add(searchButton);
		base.Controls.Add(clearButton);
		base.Controls.Add(searchLabel);
		base.Controls.Add(searchTextBox);
		Name = StringResources.DecodeString(1878135583);
		Text = StringResources.DecodeString(1878135661);
		Shown += OnShown;
		FormClosed += OnFormClosed;
		KeyDown += HandleEscape;
		ResumeLayout(false);
		PerformLayout();
	}
}
