/*
 * A resizable dialog that shows or edits a text in a rich text box. It has OK and Cancel buttons,
 * a cut/copy/paste context menu, and Escape to cancel. The window size is restored from a packed
 * width/height setting at construction and written back on every resize. When the dialog is opened
 * editable from a keystroke, that key's character is appended, so typing carries over into the
 * editor. Callers read the result through GetText.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

public sealed class TextEditorForm : BaseForm2
{
	private System.ComponentModel.IContainer components;

	private Button mOkButton;
	private Button mCancelButton;
	private RichTextBox mNoteText;
	private ContextMenuStrip mContextMenu;
	private ToolStripMenuItem mContextCut;
	private ToolStripMenuItem mContextCopy;
	private ToolStripMenuItem mContextPaste;

	public TextEditorForm(string title, string text, bool readOnly, KeyEventArgs e)
	{
		InitializeComponent();

		int windowSize = SettingsManager.Current().WindowSizeNote;
		// The low word is the width and the high word the height. For example, 0x01F40258 gives
		// 600 by 500, and each value is raised to at least the 250 by 300 minimum.
		this.Size = new Size(Math.Max(WordPacker.UnpackLowWord(windowSize), this.MinimumSize.Width), Math.Max(WordPacker.UnpackHighWord(windowSize), this.MinimumSize.Height)); // force minimum size

		Caption = title;

		// Literal backslash-n sequences become real newlines, and CRLF pairs collapse to LF.
		text = text.Replace("\\n", "\n");
		text = text.Replace("\r\n", "\n");
		mNoteText.Text = text;

		if (readOnly) // where the item is read only
		{
			mNoteText.ReadOnly = true;
			mNoteText.BackColor = Color.FromArgb(247, 249, 255);
		}
		else if (e != null) // Only take the char if its an alphanumeric or space.
		{
			if ((e.KeyValue >= (int)Keys.D0 && e.KeyValue <= (int)Keys.Z) || (e.KeyValue == (int)Keys.Space))
			{
				mNoteText.Text += GetKey(e);
			}
		}
	}

	public string GetText()
	{
		return mNoteText.Text;
	}

	// Transform the KeyEventArgs into a char.
	private char GetKey (KeyEventArgs e)
	{
		int key = e.KeyValue;

		// Letter keys without Shift map to lower case. For example, A is 65, plus 32 gives 97,
		// 'a'. Digits and space pass through as their own codes.
		if (!e.Shift && key >= (int)Keys.A && key <= (int)Keys.Z)
		{
			return (char)(key + 32);
		}
		else
		{
			return (char)key;
		}
	}

	// Move the text cursor to the end of the text
	private void Event_Shown(Object sender, EventArgs e)
	{
		// The caret goes to the end when editable and to the start when read-only.
		mNoteText.SelectionStart = mNoteText.ReadOnly ? 0 : mNoteText.Text.Length;
		mNoteText.SelectionLength = 0;
	}

	// Catch escape key and close the form.
	private void Event_KeyDown(Object sender, KeyEventArgs e)
	{
		if (e.KeyCode == Keys.Escape)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}
	}

	private void Event_Resize(Object sender, EventArgs e)
	{
		// Saved on every resize, so the last size becomes the next dialog's starting size.
		SettingsManager.Current().WindowSizeNote = WordPacker.PackWords(this.Size.Width, this.Size.Height); // Save the size.
	}

	private void Event_SizeChanged(Object sender, EventArgs e)
	{
		mNoteText.Size = new Size(this.ClientRectangle.Width, this.Height - DpiScaler.ScaleY(126));
	}

	private void Event_Cut(Object sender, EventArgs e)
	{
		mNoteText.Cut();
	}

	private void Event_Copy(Object sender, EventArgs e)
	{
		mNoteText.Copy();
	}

	private void Event_Paste(Object sender, EventArgs e)
	{
		mNoteText.Paste();
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && (components != null))
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
		this.mOkButton = new System.Windows.Forms.Button();
		this.mCancelButton = new System.Windows.Forms.Button();
		this.mNoteText = new System.Windows.Forms.RichTextBox();
		this.mContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
		this.mContextCut = new System.Windows.Forms.ToolStripMenuItem();
		this.mContextCopy = new System.Windows.Forms.ToolStripMenuItem();
		this.mContextPaste = new System.Windows.Forms.ToolStripMenuItem();
		this.mContextMenu.SuspendLayout();
		this.SuspendLayout();
		// 
		// mOkButton
		// 
		this.mOkButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		this.mOkButton.BackColor = System.Drawing.Color.Transparent;
		this.mOkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
		this.mOkButton.Location = new System.Drawing.Point(275, 404);
		this.mOkButton.Name = "mOkButton";
		this.mOkButton.Size = new System.Drawing.Size(105, 25);
		this.mOkButton.TabIndex = 2;
		this.mOkButton.Text = "OK";
		this.mOkButton.UseVisualStyleBackColor = false;
		this.mOkButton.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Event_KeyDown);
		// 
		// mCancelButton
		// 
		this.mCancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		this.mCancelButton.BackColor = System.Drawing.Color.Transparent;
		this.mCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.mCancelButton.Location = new System.Drawing.Point(386, 404);
		this.mCancelButton.Name = "mCancelButton";
		this.mCancelButton.Size = new System.Drawing.Size(105, 25);
		this.mCancelButton.TabIndex = 3;
		this.mCancelButton.Text = "Cancel";
		this.mCancelButton.UseVisualStyleBackColor = false;
		this.mCancelButton.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Event_KeyDown);
		// 
		// mNoteText
		// 
		this.mNoteText.BackColor = System.Drawing.Color.White;
		this.mNoteText.BorderStyle = System.Windows.Forms.BorderStyle.None;
		this.mNoteText.ContextMenuStrip = this.mContextMenu;
		this.mNoteText.Dock = System.Windows.Forms.DockStyle.Fill;
		this.mNoteText.Location = new System.Drawing.Point(0, 45);
		this.mNoteText.Name = "mNoteText";
		this.mNoteText.Size = new System.Drawing.Size(502, 349);
		this.mNoteText.TabIndex = 1;
		this.mNoteText.Text = "";
		this.mNoteText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Event_KeyDown);
		// 
		// mContextMenu
		// 
		this.mContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.mContextCut,
        this.mContextCopy,
        this.mContextPaste});
		this.mContextMenu.Name = "mContextMenu";
		this.mContextMenu.Size = new System.Drawing.Size(140, 70);
		this.mContextMenu.Text = "Cut";
		// 
		// mContextCut
		// 
		this.mContextCut.Image = ImageResources2.Image015();
		this.mContextCut.Name = "mContextCut";
		this.mContextCut.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
		this.mContextCut.Size = new System.Drawing.Size(139, 22);
		this.mContextCut.Text = "Cut";
		this.mContextCut.Click += new System.EventHandler(this.Event_Cut);
		// 
		// mContextCopy
		// 
		this.mContextCopy.Image = ImageResources2.Image014();
		this.mContextCopy.Name = "mContextCopy";
		this.mContextCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
		this.mContextCopy.Size = new System.Drawing.Size(139, 22);
		this.mContextCopy.Text = "Copy";
		this.mContextCopy.Click += new System.EventHandler(this.Event_Copy);
		// 
		// mContextPaste
		// 
		this.mContextPaste.Image = ImageResources2.Image016();
		this.mContextPaste.Name = "mContextPaste";
		this.mContextPaste.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P)));
		this.mContextPaste.Size = new System.Drawing.Size(139, 22);
		this.mContextPaste.Text = "Paste";
		this.mContextPaste.Click += new System.EventHandler(this.Event_Paste);
		// 
		// NoteForm
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
		this.ClientSize = new System.Drawing.Size(502, 439);
		this.Controls.Add(this.mNoteText);
		this.Controls.Add(this.mCancelButton);
		this.Controls.Add(this.mOkButton);
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
		this.Location = new System.Drawing.Point(0, 0);
		this.MinimumSize = new System.Drawing.Size(250, 300);
		this.Name = "NoteForm";
		this.Padding = new System.Windows.Forms.Padding(0, 45, 0, 45);
		this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
		this.Text = "Form";
		this.SizeChanged += new System.EventHandler(this.Event_SizeChanged);
		this.Shown += new System.EventHandler(this.Event_Shown);
		this.Resize += new System.EventHandler(this.Event_Resize);
		this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Event_KeyDown);
		this.mContextMenu.ResumeLayout(false);
		this.ResumeLayout(false);
	}
}
