/*
 * Shows a resizable dialog where the user picks one template (a Card from either of two module
 * folders) in a list view and types a category text. The window size, list layout and the two
 * source toggles live in SettingsManager; the constructor restores them and the handlers write
 * them back as they change. Each change of selection or text runs UpdateFormState, so OK is
 * enabled only when an item is selected and the text is not empty. The caller reads the result
 * through GetSelectedTemplate and GetFilterText.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

public sealed class TemplateSelectionDialog : BaseForm2
{
	private ModuleLoader		mModuleLoader;
	private System.ComponentModel.IContainer components;
	private EmptyStateListView	mListViewTmplts;
	private ColumnHeader		columnHeaderName;
	private ColumnHeader		columnHeaderNoOfItems;
	private ColumnHeader		columnHeaderModified;
	private Label				labelCategory;
	private TextBox				textBoxCategory;
	private Button				buttonOk;
	private Button				buttonCancel;
	private Button				buttonToggleFixedTmplts;
	private Button				buttonToggleCustomTmplts;
	private Button				buttonDetailedView;
	private Button				buttonLargeIconView;
	private Button				buttonSmallIconView;
	private Color				mSidebarButtonColor		= Color.FromArgb( 202, 230, 246 );
	private Color				mTopbarButtonColor		= Color.White;
	private Color				mTopbarButtonOutlineColor	= Color.FromArgb( 127, 157, 185 );
	public  ProfileRegistry		ActiveRegistry			= ProfileRegistry.GetInstance();

	public TemplateSelectionDialog( ModuleLoader moduleLoader, ImageList imageList16x16, ImageList imageList32x32 )
	{
		mModuleLoader = moduleLoader;

		InitializeComponent();

		this.FormBorderStyle	= FormBorderStyle.Sizable;
		// The stored size packs width in the low word and height in the high word, and each is
		// clamped to MinimumSize (520x500), so a stored 400x600 opens as 520x600. This must run
		// after InitializeComponent, which sets MinimumSize.
		this.Size				= new System.Drawing.Size( Math.Max( WordPacker.UnpackLowWord( SettingsManager.Current().TemplateSelectionDlgSize ), this.MinimumSize.Width), Math.Max( WordPacker.UnpackHighWord( SettingsManager.Current().TemplateSelectionDlgSize ), this.MinimumSize.Height ));

		// Codes are 0 List, 1 LargeIcon and 2 Details; any other value keeps the designer's
		// Details view. The handlers ignore their arguments, so null is fine, and each writes the
		// same code back.
		switch( SettingsManager.Current().ViewLayoutTemplateSelectionDlg )
		{
			case 0:
				OnSmallIconViewClick( null, null );
				break;

			case 1:
				OnLargeIconViewClick( null, null );
				break;

			case 2:
				OnDetailedViewClick( null, null );
				break;
		}

		mListViewTmplts.SmallImageList = imageList16x16;
		mListViewTmplts.LargeImageList = imageList32x32;
		mListViewTmplts.SetNoItemsLabel( StringResources.DecodeString( 1878203060 ) );

		// A stored 1 means the source is shown, and its button gets the highlight color.
		buttonToggleFixedTmplts.BackColor = SettingsManager.Current().TemplateSelectionDlgFixedTmplts == 1 ? mSidebarButtonColor : mTopbarButtonColor;
		buttonToggleCustomTmplts.BackColor = SettingsManager.Current().TemplateSelectionDlgCustomTmplts == 1 ? mSidebarButtonColor : mTopbarButtonColor;

		PopulateListView( SettingsManager.Current().TemplateSelectionDlgFixedTmplts == 1, SettingsManager.Current().TemplateSelectionDlgCustomTmplts == 1 );

		UpdateFormState();
	}

	/// <summary>
	/// Returns the Card kept in the item's Tag, or null when nothing is selected; MultiSelect is
	/// off, so at most one item is selected.
	/// </summary>
	public object GetSelectedTemplate()
	{
		return mListViewTmplts.SelectedItems.Count > 0 ? mListViewTmplts.SelectedItems[0].Tag : null;
	}

	public string GetFilterText()
	{
		return textBoxCategory.Text;
	}

	/// <summary>
	/// Both sources are optional, so the list can end up empty. The list sorts ascending, so
	/// Items[0] is the first caption in sort order, and selecting it fires SelectedIndexChanged.
	/// </summary>
	private void PopulateListView( bool populateFixed, bool populateCustom )
	{
		mListViewTmplts.ItemsClear();

		if( populateFixed == true )
		{
			PopulateListView( mModuleLoader.GetStartupModule(), 0 );
		}

		if( populateCustom == true )
		{
			PopulateListView( mModuleLoader.GetApplicationModule(), 1 );
		}

		if( mListViewTmplts.Items.Count > 0 )
		{
			mListViewTmplts.Items[0].Selected = true;;
		}
	}

	/// <summary>
	/// The Modified column reads "Fixed" for group 0 and the card's short date otherwise. The count
	/// restarts at 0 for each folder.
	/// </summary>
	private void PopulateListView( Folder folder, int group )
	{
		int count = 0;

		foreach( Card card in folder.ChildObjects )
		{
			ListViewItem item = new ListViewItem( card.Caption );

			item.ImageIndex	= card.IconIndex;
			item.Tag		= card;
			item.SubItems.Add( card.Properties.Count.ToString() );
			item.SubItems.Add( group == 0 ? "Fixed" : card.LastModificationDate.ToShortDateString() );

			mListViewTmplts.ItemsAdd( item, count++ );
		}
	}

	/// <summary>
	/// Runs for the OK button and for Enter in the text box, and closes with an OK result.
	/// </summary>
	private void OnDoubleClickAction( object sender, System.EventArgs e )
	{
		DialogResult = DialogResult.OK;;
		Close();
	}

	private void OnTextChanged( object sender, System.EventArgs e )
	{
		UpdateFormState();
	}

	/// <summary>
	/// With no selection, OK is disabled whatever the text is.
	/// </summary>
	private void UpdateFormState()
	{
		if( mListViewTmplts.SelectedItems.Count < 1 )
		{
			buttonOk.Enabled = false;
			return;
		}

		buttonOk.Enabled = String.IsNullOrEmpty( textBoxCategory.Text ) == false;
	}

	private void OnSelectedIndexChanged(object sender, System.EventArgs e)
	{
		UpdateFormState();
	}

	private void OnKeyDown( object sender, KeyEventArgs e )
	{
		if( e.KeyCode == Keys.Escape )
		{
			DialogResult = DialogResult.Cancel;;
			Close();
		}
	}

	/// <summary>
	/// Enter accepts only while OK is enabled; otherwise every key, including Enter, goes to
	/// OnKeyDown, which acts only on Escape.
	/// </summary>
	private void OnTextKeyDown( object sender, KeyEventArgs e )
	{
		if( e.KeyCode == Keys.Return && buttonOk.Enabled == true )
		{
			OnDoubleClickAction( sender, null );
		}
		else
		{
			OnKeyDown( sender, e );
		}
	}

	private void OnResizeEnd( object sender, System.EventArgs e )
	{
		// Packs the words in the same order the constructor unpacks them.
		SettingsManager.Current().TemplateSelectionDlgSize = WordPacker.PackWords( Size.Width, Size.Height );
	}

	private void OnSmallIconViewClick( object sender, System.EventArgs e )
	{
		mListViewTmplts.View = View.List;
		buttonSmallIconView.BackColor = mSidebarButtonColor;
		buttonLargeIconView.BackColor = mTopbarButtonColor;
		buttonDetailedView.BackColor = mTopbarButtonColor;
		SettingsManager.Current().ViewLayoutTemplateSelectionDlg = 0;
	}

	private void OnLargeIconViewClick( object sender, System.EventArgs e )
	{
		mListViewTmplts.View = View.LargeIcon;
		buttonSmallIconView.BackColor = mTopbarButtonColor;
		buttonLargeIconView.BackColor = mSidebarButtonColor;
		buttonDetailedView.BackColor = mTopbarButtonColor;
		SettingsManager.Current().ViewLayoutTemplateSelectionDlg = 1;
	}

	private void OnDetailedViewClick( object sender, System.EventArgs e )
	{
		mListViewTmplts.View = View.Details;
		buttonSmallIconView.BackColor = mTopbarButtonColor;
		buttonLargeIconView.BackColor = mTopbarButtonColor;
		buttonDetailedView.BackColor = mSidebarButtonColor;
		SettingsManager.Current().ViewLayoutTemplateSelectionDlg = 2;
	}

	private void OnToggleFixedTmpltsClick( object sender, System.EventArgs e )
	{
		// 0 becomes 1 and any other value becomes 0. Repopulating selects the first item again.
		SettingsManager.Current().TemplateSelectionDlgFixedTmplts = ( SettingsManager.Current().TemplateSelectionDlgFixedTmplts == 0 ? 1 : 0 );
		buttonToggleFixedTmplts.BackColor = SettingsManager.Current().TemplateSelectionDlgFixedTmplts == 1 ? mSidebarButtonColor : mTopbarButtonColor;
		PopulateListView( SettingsManager.Current().TemplateSelectionDlgFixedTmplts == 1, SettingsManager.Current().TemplateSelectionDlgCustomTmplts == 1 );
	}

	private void OnToggleCustomTmpltsClick( object sender, System.EventArgs e )
	{
		SettingsManager.Current().TemplateSelectionDlgCustomTmplts = ( SettingsManager.Current().TemplateSelectionDlgCustomTmplts == 0 ? 1 : 0 );
		buttonToggleCustomTmplts.BackColor = SettingsManager.Current().TemplateSelectionDlgCustomTmplts == 1 ? mSidebarButtonColor : mTopbarButtonColor;
		PopulateListView( SettingsManager.Current().TemplateSelectionDlgFixedTmplts == 1, SettingsManager.Current().TemplateSelectionDlgCustomTmplts == 1 );
	}

	private void OnPaintAction( object sender, PaintEventArgs e )
	{
		// The list view has no border of its own, so this outline sits one pixel outside it on
		// every side.
		Pen pen		= new Pen( mTopbarButtonOutlineColor, 1 );
		Rectangle r	= new Rectangle( mListViewTmplts.Left - 1, mListViewTmplts.Top - 1, mListViewTmplts.Width + 1, mListViewTmplts.Height + 1 );

		e.Graphics.DrawRectangle( pen, r );
	}

	/// <summary>
	/// Disposes the designer's components container when it exists.
	/// </summary>
	protected override void Dispose( bool disposing )
	{
		if( disposing && (components != null) )
		{
			components.Dispose();
		}

		base.Dispose( disposing );
	}

	#region Windows Form Designer generated code

	/// <summary>
	/// Every control sends KeyDown to OnKeyDown except the text box, which uses OnTextKeyDown. The
	/// groups are created, but ShowGroups is false and the populated items are never assigned to
	/// them.
	/// </summary>
	private void InitializeComponent()
	{
		var fixedTemplatesGroup		= new ListViewGroup( "Fixed", HorizontalAlignment.Left);
		var customTemplatesGroup	= new ListViewGroup( "CustomTitle", HorizontalAlignment.Left);

		this.labelCategory				= new System.Windows.Forms.Label();
		this.textBoxCategory			= new System.Windows.Forms.TextBox();
		this.buttonOk					= new System.Windows.Forms.Button();
		this.buttonCancel				= new System.Windows.Forms.Button();
		this.buttonToggleFixedTmplts	= new System.Windows.Forms.Button();
		this.buttonToggleCustomTmplts	= new System.Windows.Forms.Button();
		this.buttonDetailedView			= new System.Windows.Forms.Button();
		this.buttonLargeIconView		= new System.Windows.Forms.Button();
		this.buttonSmallIconView		= new System.Windows.Forms.Button();
		this.mListViewTmplts			= new EmptyStateListView();
		this.columnHeaderName			= new System.Windows.Forms.ColumnHeader();
		this.columnHeaderNoOfItems		= new System.Windows.Forms.ColumnHeader();
		this.columnHeaderModified		= new System.Windows.Forms.ColumnHeader();
		this.SuspendLayout();

		this.labelCategory.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
		this.labelCategory.AutoSize = true;
		this.labelCategory.Location = new System.Drawing.Point(12, 424);
		this.labelCategory.Name = "labelCategory";
		this.labelCategory.Size = new System.Drawing.Size(60, 13);
		this.labelCategory.TabIndex = 10;
		this.labelCategory.Text = "MatchingCategory";
		this.labelCategory.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
		this.textBoxCategory.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
		this.textBoxCategory.Location = new System.Drawing.Point(78, 421);
		this.textBoxCategory.Name = "textBoxCategory";
		this.textBoxCategory.Size = new System.Drawing.Size(469, 21);
		this.textBoxCategory.TabIndex = 7;
		this.textBoxCategory.TextChanged += new System.EventHandler(this.OnTextChanged);
		this.textBoxCategory.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnTextKeyDown);
		this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		this.buttonCancel.AutoSize = true;
		this.buttonCancel.BackColor = System.Drawing.Color.Transparent;
		this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.buttonCancel.Location = new System.Drawing.Point(441, 469);
		this.buttonCancel.Name = "buttonCancel";
		this.buttonCancel.Size = new System.Drawing.Size(105, 27);
		this.buttonCancel.TabIndex = 9;
		this.buttonCancel.Text = "Cancel";
		this.buttonCancel.UseVisualStyleBackColor = false;
		this.buttonCancel.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
		this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		this.buttonOk.AutoSize = true;
		this.buttonOk.BackColor = System.Drawing.Color.Transparent;
		this.buttonOk.Enabled = false;
		this.buttonOk.Location = new System.Drawing.Point(330, 469);
		this.buttonOk.Name = "buttonOk";
		this.buttonOk.Size = new System.Drawing.Size(105, 27);
		this.buttonOk.TabIndex = 8;
		this.buttonOk.Text = "OK";
		this.buttonOk.UseVisualStyleBackColor = false;
		this.buttonOk.Click += new System.EventHandler(this.OnDoubleClickAction);
		this.buttonOk.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
		this.buttonToggleCustomTmplts.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.buttonToggleCustomTmplts.AutoSize = true;
		this.buttonToggleCustomTmplts.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
		this.buttonToggleCustomTmplts.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		this.buttonToggleCustomTmplts.Font = new System.Drawing.Font("Arial Rounded MT Bold", 8F);
		this.buttonToggleCustomTmplts.Image = ImageResources2.Image010();
		this.buttonToggleCustomTmplts.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
		this.buttonToggleCustomTmplts.Location = new System.Drawing.Point(425, 57);
		this.buttonToggleCustomTmplts.Margin = new System.Windows.Forms.Padding(1);
		this.buttonToggleCustomTmplts.Name = "buttonToggleCustomTmplts";
		this.buttonToggleCustomTmplts.Size = new System.Drawing.Size(122, 26);
		this.buttonToggleCustomTmplts.TabIndex = 5;
		this.buttonToggleCustomTmplts.Text = "CustomTitle";
		this.buttonToggleCustomTmplts.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
		this.buttonToggleCustomTmplts.UseVisualStyleBackColor = true;
		this.buttonToggleCustomTmplts.Click += new System.EventHandler(this.OnToggleCustomTmpltsClick);
		this.buttonToggleCustomTmplts.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
		this.buttonToggleFixedTmplts.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.buttonToggleFixedTmplts.AutoSize = true;
		this.buttonToggleFixedTmplts.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
		this.buttonToggleFixedTmplts.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		this.buttonToggleFixedTmplts.Font = new System.Drawing.Font("Arial Rounded MT Bold", 8F);
		this.buttonToggleFixedTmplts.Image = ImageResources2.Image022();
		this.buttonToggleFixedTmplts.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
		this.buttonToggleFixedTmplts.Location = new System.Drawing.Point(299, 57);
		this.buttonToggleFixedTmplts.Name = "buttonToggleFixedTmplts";
		this.buttonToggleFixedTmplts.Size = new System.Drawing.Size(122, 26);
		this.buttonToggleFixedTmplts.TabIndex = 4;
		this.buttonToggleFixedTmplts.Text = "Fixed";
		this.buttonToggleFixedTmplts.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
		this.buttonToggleFixedTmplts.UseVisualStyleBackColor = true;
		this.buttonToggleFixedTmplts.Click += new System.EventHandler(this.OnToggleFixedTmpltsClick);
		this.buttonToggleFixedTmplts.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
		this.buttonDetailedView.AutoSize = true;
		this.buttonDetailedView.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
		this.buttonDetailedView.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		this.buttonDetailedView.Image = ImageResources2.Image074();
		this.buttonDetailedView.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
		this.buttonDetailedView.Location = new System.Drawing.Point(156, 57);
		this.buttonDetailedView.Name = "buttonDetailedView";
		this.buttonDetailedView.Size = new System.Drawing.Size(68, 26);
		this.buttonDetailedView.TabIndex = 3;
		this.buttonDetailedView.Text = "Details";
		this.buttonDetailedView.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
		this.buttonDetailedView.UseVisualStyleBackColor = true;
		this.buttonDetailedView.Click += new System.EventHandler(this.OnDetailedViewClick);
		this.buttonDetailedView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
		this.buttonLargeIconView.AutoSize = true;
		this.buttonLargeIconView.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
		this.buttonLargeIconView.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		this.buttonLargeIconView.Image = ImageResources2.Image075();
		this.buttonLargeIconView.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
		this.buttonLargeIconView.Location = new System.Drawing.Point(85, 57);
		this.buttonLargeIconView.Margin = new System.Windows.Forms.Padding(0);
		this.buttonLargeIconView.Name = "buttonLargeIconView";
		this.buttonLargeIconView.Size = new System.Drawing.Size(68, 26);
		this.buttonLargeIconView.TabIndex = 2;
		this.buttonLargeIconView.Text = "Large";
		this.buttonLargeIconView.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
		this.buttonLargeIconView.UseVisualStyleBackColor = true;
		this.buttonLargeIconView.Click += new System.EventHandler(this.OnLargeIconViewClick);
		this.buttonLargeIconView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
		this.buttonSmallIconView.AutoSize = true;
		this.buttonSmallIconView.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
		this.buttonSmallIconView.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		this.buttonSmallIconView.Image = ImageResources2.Image076();
		this.buttonSmallIconView.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
		this.buttonSmallIconView.Location = new System.Drawing.Point(14, 57);
		this.buttonSmallIconView.Name = "buttonSmallIconView";
		this.buttonSmallIconView.Size = new System.Drawing.Size(68, 26);
		this.buttonSmallIconView.TabIndex = 1;
		this.buttonSmallIconView.Text = "Small";
		this.buttonSmallIconView.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
		this.buttonSmallIconView.UseVisualStyleBackColor = true;
		this.buttonSmallIconView.Click += new System.EventHandler(this.OnSmallIconViewClick);
		this.buttonSmallIconView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
		this.mListViewTmplts.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
		this.mListViewTmplts.BorderStyle = System.Windows.Forms.BorderStyle.None;
		this.mListViewTmplts.Columns.AddRange(new ColumnHeader[] { this.columnHeaderName, this.columnHeaderNoOfItems, this.columnHeaderModified });
		this.mListViewTmplts.FullRowSelect = true;
		fixedTemplatesGroup.Header = "Fixed";
		fixedTemplatesGroup.Name = "groupFixed";
		customTemplatesGroup.Header = "CustomTitle";
		customTemplatesGroup.Name = "groupCustom";
		this.mListViewTmplts.Groups.AddRange(new ListViewGroup[] { fixedTemplatesGroup, customTemplatesGroup });
		this.mListViewTmplts.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
		this.mListViewTmplts.HideSelection = false;
		this.mListViewTmplts.Location = new System.Drawing.Point(15, 92);
		this.mListViewTmplts.MultiSelect = false;
		this.mListViewTmplts.Name = "mListViewTmplts";
		this.mListViewTmplts.ShowGroups = false;
		this.mListViewTmplts.Size = new System.Drawing.Size(531, 312);
		this.mListViewTmplts.Sorting = System.Windows.Forms.SortOrder.Ascending;
		this.mListViewTmplts.TabIndex = 6;
		this.mListViewTmplts.UseCompatibleStateImageBehavior = false;
		this.mListViewTmplts.View = System.Windows.Forms.View.Details;
		this.mListViewTmplts.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChanged);
		this.mListViewTmplts.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
		this.columnHeaderName.Text = "Title";
		this.columnHeaderName.Width = 200;
		this.columnHeaderNoOfItems.Text = "Items";
		this.columnHeaderNoOfItems.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
		this.columnHeaderNoOfItems.Width = 100;
		this.columnHeaderModified.Text = "Modified";
		this.columnHeaderModified.Width = 120;
		this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
		this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
		this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
		this.Caption = "SelectCategory";
		this.ClientSize = new System.Drawing.Size(558, 506);
		this.Controls.Add(this.buttonToggleFixedTmplts);
		this.Controls.Add(this.buttonToggleCustomTmplts);
		this.Controls.Add(this.buttonDetailedView);
		this.Controls.Add(this.buttonLargeIconView);
		this.Controls.Add(this.buttonSmallIconView);
		this.Controls.Add(this.labelCategory);
		this.Controls.Add(this.textBoxCategory);
		this.Controls.Add(this.buttonCancel);
		this.Controls.Add(this.buttonOk);
		this.Controls.Add(this.mListViewTmplts);
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
		this.MinimumSize = new System.Drawing.Size(520, 500);
		this.Name = "SelectMasterPasswordTypeDlg";
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		this.Text = "SelectCategory";
		this.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaintAction);
		this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
		this.ResizeEnd += new System.EventHandler(this.OnResizeEnd);
		this.ResumeLayout( false );
		this.PerformLayout();
	}
	#endregion
}
