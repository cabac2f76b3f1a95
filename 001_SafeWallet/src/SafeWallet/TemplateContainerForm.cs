using System;
using System.Windows.Forms;

namespace SafeWallet
{
	/// <summary>
	/// Lets the user pick a template, custom or fixed, for a new card and name the card. After
	/// OK, SelectedObject is the chosen template and SelectedObjectName the card's name.
	/// </summary>
	public class TemplateContainerForm : DevExpress.XtraEditors.XtraForm
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label labelTemplates;
		private System.Windows.Forms.TreeView tvTemplates;
		private System.Windows.Forms.Label labelCardName;
		private DevExpress.XtraEditors.TextEdit textCardName;
		private DevExpress.XtraEditors.SimpleButton buttonOK;
		private DevExpress.XtraEditors.SimpleButton buttonCancel;

		private CCard m_SelectedTemplate;

		/// <summary>
		/// The selected template, or null while a template group is selected. It is kept apart
		/// from the tree, whose selection is gone once the closed dialog's window is destroyed.
		/// </summary>
		public object SelectedObject
		{
			get { return m_SelectedTemplate; }
		}

		public string SelectedObjectName { get { return textCardName.Text; } }

		public TemplateContainerForm(CTemplates Templates, ImageList imageListSmall, ImageList imageListLarge)
		{
			InitializeComponent();

			tvTemplates.ImageList = imageListSmall;
			AddFolderToTree(Templates.CustomTemplatesFolder, tvTemplates.Nodes).Expand();
			AddFolderToTree(Templates.SafeWalletTemplatesFolder, tvTemplates.Nodes).Expand();

			UpdateButtonsState();
		}

		private TreeNode AddFolderToTree(CFolder Folder, TreeNodeCollection Nodes)
		{
			TreeNode folderNode = Nodes.Add(Folder.Caption);
			folderNode.ImageIndex = folderNode.SelectedImageIndex = Folder.IconIndex;
			folderNode.Tag = Folder;

			foreach (CSyncObject child in Folder.ChildObjects)
			{
				if (child is CFolder)
				{
					AddFolderToTree((CFolder)child, folderNode.Nodes);
				}
				else
				{
					TreeNode templateNode = folderNode.Nodes.Add(child.Caption);
					templateNode.ImageIndex = templateNode.SelectedImageIndex = child.IconIndex;
					templateNode.Tag = child;
				}
			}

			return folderNode;
		}

		private void UpdateButtonsState()
		{
			buttonOK.Enabled = SelectedObject != null;
		}

		private void tvTemplates_AfterSelect(object sender, TreeViewEventArgs e)
		{
			m_SelectedTemplate = e.Node.Tag as CCard;

			// The card is named after the template until the user types another name.
			if (SelectedObject != null)
			{
				textCardName.Text = ((CCard)SelectedObject).Caption;
			}

			UpdateButtonsState();
		}

		private void tvTemplates_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
		{
			if (e.Node.Tag is CCard)
			{
				buttonOK_Click(sender, e);
			}
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			if (SelectedObject == null)
				return;

			DialogResult = DialogResult.OK;
			Close();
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
		private void InitializeComponent()
		{
			this.labelTemplates = new System.Windows.Forms.Label();
			this.tvTemplates = new System.Windows.Forms.TreeView();
			this.labelCardName = new System.Windows.Forms.Label();
			this.textCardName = new DevExpress.XtraEditors.TextEdit();
			this.buttonOK = new DevExpress.XtraEditors.SimpleButton();
			this.buttonCancel = new DevExpress.XtraEditors.SimpleButton();
			this.SuspendLayout();
			// 
			// labelTemplates
			// 
			this.labelTemplates.AutoSize = true;
			this.labelTemplates.Location = new System.Drawing.Point(12, 12);
			this.labelTemplates.Name = "labelTemplates";
			this.labelTemplates.TabIndex = 0;
			this.labelTemplates.Text = "Choose the template of the new card:";
			// 
			// tvTemplates
			// 
			this.tvTemplates.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.tvTemplates.HideSelection = false;
			this.tvTemplates.ItemHeight = 18;
			this.tvTemplates.Location = new System.Drawing.Point(12, 32);
			this.tvTemplates.Name = "tvTemplates";
			this.tvTemplates.Size = new System.Drawing.Size(340, 300);
			this.tvTemplates.TabIndex = 1;
			this.tvTemplates.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvTemplates_AfterSelect);
			this.tvTemplates.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvTemplates_NodeMouseDoubleClick);
			// 
			// labelCardName
			// 
			this.labelCardName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.labelCardName.AutoSize = true;
			this.labelCardName.Location = new System.Drawing.Point(12, 347);
			this.labelCardName.Name = "labelCardName";
			this.labelCardName.TabIndex = 2;
			this.labelCardName.Text = "Card name:";
			// 
			// textCardName
			// 
			this.textCardName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.textCardName.Location = new System.Drawing.Point(100, 344);
			this.textCardName.Name = "textCardName";
			this.textCardName.Size = new System.Drawing.Size(252, 20);
			this.textCardName.TabIndex = 3;
			// 
			// buttonOK
			// 
			this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonOK.Location = new System.Drawing.Point(196, 378);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 4;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(277, 378);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 5;
			this.buttonCancel.Text = "Cancel";
			// 
			// TemplateContainerForm
			// 
			this.AcceptButton = this.buttonOK;
			this.Appearance.Font = new System.Drawing.Font("Verdana", 8.25F);
			this.Appearance.Options.UseFont = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(364, 413);
			this.Controls.Add(this.labelTemplates);
			this.Controls.Add(this.tvTemplates);
			this.Controls.Add(this.labelCardName);
			this.Controls.Add(this.textCardName);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.LookAndFeel.SkinName = "Blue";
			this.LookAndFeel.UseDefaultLookAndFeel = false;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(300, 300);
			this.Name = "TemplateContainerForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "New Card";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
