/*
 * Shows a note's title and text in a dialog, read-only when PreviewMode is set and editable
 * otherwise. The window size is restored from a packed setting and saved again on every resize.
 * Escape cancels, and after the dialog closes the caller reads the edited text through
 * NoteContent.
 */
using System;
using System.Windows.Forms;

namespace SafeWallet
{
	public class NotePreviewForm : DevExpress.XtraEditors.XtraForm
	{
		private DevExpress.XtraEditors.SimpleButton buttonCancel;
		private System.Windows.Forms.Label labelNoteTitle;
		private DevExpress.XtraEditors.SimpleButton buttonClose;
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.MemoEdit memoBoxNoteContent;

		public string NoteContent { get { return memoBoxNoteContent.Text; } }
		public NotePreviewForm(string NoteName, string NoteContent, bool PreviewMode)
		{
			InitializeComponent();

			// устанавливаем размер окна
			int nSize = CSettings.Get.WindowSizeNote;
			// The low word of the setting is the width and the high word the height, each raised
			// to at least MinimumSize, so a zero setting opens the window at its minimum size.
			Size = new System.Drawing.Size(Math.Max(CMathExtension.LoWord(nSize), MinimumSize.Width),
					Math.Max(CMathExtension.HiWord(nSize), MinimumSize.Height));

			// инициализируем поля
			labelNoteTitle.Text = NoteName;
			// Here NoteContent is the parameter, not the property. Turning CRLF into LF first
			// keeps the next step from doubling it, e.g. "a\r\nb\nc" becomes "a\r\nb\r\nc".
			NoteContent = NoteContent.Replace("\r\n", "\n");
			NoteContent = NoteContent.Replace("\n", "\r\n");
			memoBoxNoteContent.Text = NoteContent;

			// предпросмотр
			if (true == PreviewMode)
			{
				memoBoxNoteContent.Properties.ReadOnly = true;
				memoBoxNoteContent.BackColor = System.Drawing.Color.FromArgb(247, 249, 255);
			}
		}

		void NotePreviewForm_Shown(object sender, EventArgs e)
		{
			// помещаем курсор в начало контрола (просмотр) или в конец (редактирование)
			memoBoxNoteContent.SelectionStart = memoBoxNoteContent.Properties.ReadOnly ? 0 : memoBoxNoteContent.Text.Length;
			memoBoxNoteContent.SelectionLength = 0;
		}

		void NotePreviewForm_KeyDown(object sender, KeyEventArgs e)
		{
			// закрытие окна через ESC
			if (Keys.Escape == e.KeyCode)
			{
				// The form and each control send KeyDown here, so Escape closes the dialog
				// whichever one has focus.
				DialogResult = DialogResult.Cancel;
				Close();
			}
		}

		void NotePreviewForm_Resize(object sender, EventArgs e)
		{
			// Packs the width and height the same way the constructor unpacks them.
			CSettings.Get.WindowSizeNote = CMathExtension.MakeLong(Size.Width, Size.Height);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.labelNoteTitle = new System.Windows.Forms.Label();
			this.buttonClose = new DevExpress.XtraEditors.SimpleButton();
			this.buttonCancel = new DevExpress.XtraEditors.SimpleButton();
			this.memoBoxNoteContent = new DevExpress.XtraEditors.MemoEdit();
			((System.ComponentModel.ISupportInitialize)(this.memoBoxNoteContent.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// labelNoteTitle
			// 
			this.labelNoteTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.labelNoteTitle.AutoEllipsis = true;
			this.labelNoteTitle.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelNoteTitle.Location = new System.Drawing.Point(10, 15);
			this.labelNoteTitle.Name = "labelNoteTitle";
			this.labelNoteTitle.Size = new System.Drawing.Size(410, 14);
			this.labelNoteTitle.TabIndex = ((int)(2));
			this.labelNoteTitle.Text = "Note title";
			// 
			// buttonClose
			// 
			this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonClose.Location = new System.Drawing.Point(268, 346);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(75, 23);
			this.buttonClose.TabIndex = ((int)(2));
			this.buttonClose.Text = "OK";
			this.buttonClose.KeyDown += new System.Windows.Forms.KeyEventHandler(this.NotePreviewForm_KeyDown);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(348, 346);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = ((int)(3));
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.KeyDown += new System.Windows.Forms.KeyEventHandler(this.NotePreviewForm_KeyDown);
			// 
			// memoBoxNoteContent
			// 
			this.memoBoxNoteContent.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.memoBoxNoteContent.Location = new System.Drawing.Point(12, 42);
			this.memoBoxNoteContent.Name = "memoBoxNoteContent";
			this.memoBoxNoteContent.Properties.Appearance.BackColor = System.Drawing.Color.White;
			this.memoBoxNoteContent.Properties.Appearance.Options.UseBackColor = true;
			this.memoBoxNoteContent.Size = new System.Drawing.Size(408, 290);
			this.memoBoxNoteContent.TabIndex = ((int)(1));
			this.memoBoxNoteContent.KeyDown += new System.Windows.Forms.KeyEventHandler(this.NotePreviewForm_KeyDown);
			// 
			// NotePreviewForm
			// 
			this.Appearance.Font = new System.Drawing.Font("Verdana", 8.25F);
			this.Appearance.Options.UseFont = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(433, 381);
			this.Controls.Add(this.memoBoxNoteContent);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.labelNoteTitle);
			this.Controls.Add(this.buttonClose);
			this.LookAndFeel.SkinName = "Blue";
			this.LookAndFeel.UseDefaultLookAndFeel = false;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(250, 300);
			this.Name = "NotePreviewForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Note Preview";
			this.Resize += new System.EventHandler(this.NotePreviewForm_Resize);
			this.Shown += new System.EventHandler(this.NotePreviewForm_Shown);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.NotePreviewForm_KeyDown);
			((System.ComponentModel.ISupportInitialize)(this.memoBoxNoteContent.Properties)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
