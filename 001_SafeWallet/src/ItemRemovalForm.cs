/*
 * Dialog that lists the children of a wallet's login folder and lets the user delete them one at a
 * time. Each delete changes the wallet immediately, and nothing here undoes it. GetItemsRemoved
 * tells the caller afterwards whether anything was deleted.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

public sealed class ItemRemovalForm : System.Windows.Forms.Form
{
	private System.ComponentModel.IContainer components;
	private System.Windows.Forms.Button btnRemove;
	private System.Windows.Forms.Label label1;
	private System.Windows.Forms.Label label2;
	private System.Windows.Forms.ListView lvLogins;
	private System.Windows.Forms.ColumnHeader columnHeader1;
	private System.Windows.Forms.ImageList imageList1;
	private System.Windows.Forms.Button btnOK;
	private SecureContainer container;
	/// <summary>
	/// Set once any delete happens and never cleared.
	/// </summary>
	private bool itemsRemoved = false;

	public ItemRemovalForm(SecureContainer pdb)
	{
		this.container = pdb;

		InitializeComponent();

		foreach (DocumentNode item in GetLoginsFolder(pdb).ChildObjects)
		{
			ListViewItem tableview_item = new ListViewItem(item.Caption, 0);
			tableview_item.Tag = item;
			// Inserting at Count appends, which keeps the folder's order; each row's Tag holds its
			// node so it can be deleted later.
			this.lvLogins.Items.Insert(this.lvLogins.Items.Count, tableview_item);
		}
	}

	/// <summary>
	/// The wallet's folder of saved website logins; a wallet that has none shows an empty list.
	/// </summary>
	private static Folder GetLoginsFolder(SecureContainer wallet)
	{
		foreach (DocumentNode node in wallet.ChildObjects)
		{
			if (node is LoginFolder)
				return (Folder)node;
		}
		return new LoginFolder(wallet.WalletType);
	}

	/// <summary>
	/// 
	/// </summary>
	/// <param name="disposing"></param>
	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			if (this.components != null)
				this.components.Dispose();
		}
		base.Dispose(disposing);
	}

	#region InitializeComponent
	private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ItemRemovalForm));
		this.btnRemove = new System.Windows.Forms.Button();
		this.label1 = new System.Windows.Forms.Label();
		this.label2 = new System.Windows.Forms.Label();
		this.lvLogins = new System.Windows.Forms.ListView();
		this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
		this.imageList1 = new System.Windows.Forms.ImageList(this.components);
		this.btnOK = new System.Windows.Forms.Button();
		this.SuspendLayout();
		// 
		// btnRemove
		// 
		this.btnRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		this.btnRemove.AutoSize = true;
		this.btnRemove.Enabled = false;
		this.btnRemove.Location = new System.Drawing.Point(439, 327);
		this.btnRemove.Name = "btnRemove";
		this.btnRemove.Size = new System.Drawing.Size(105, 27);
		this.btnRemove.TabIndex = 105;
		this.btnRemove.Text = "Quitar";
		this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
		// 
		// label1
		// 
		this.label1.AutoSize = true;
		this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold)), System.Drawing.GraphicsUnit.Point, ((System.Byte)(177)));
		this.label1.Location = new System.Drawing.Point(12, 18);
		this.label1.Name = "label1";
		this.label1.Size = new System.Drawing.Size(124, 13);
		this.label1.TabIndex = 103;
		this.label1.Text = "Logins Guardados";
		// 
		// label2
		// 
		this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
		this.label2.Location = new System.Drawing.Point(11, 40);
		this.label2.Name = "label2";
		this.label2.Size = new System.Drawing.Size(533, 60);
		this.label2.TabIndex = 102;
		this.label2.Text = resources.GetString("label2.Text");
		// 
		// lvLogins
		// 
		this.lvLogins.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
		this.lvLogins.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
        this.columnHeader1});
		this.lvLogins.FullRowSelect = true;
		this.lvLogins.Location = new System.Drawing.Point(12, 108);
		this.lvLogins.Name = "lvLogins";
		this.lvLogins.Size = new System.Drawing.Size(532, 213);
		this.lvLogins.SmallImageList = this.imageList1;
		this.lvLogins.TabIndex = 104;
		this.lvLogins.UseCompatibleStateImageBehavior = false;
		this.lvLogins.View = System.Windows.Forms.View.Details;
		this.lvLogins.SelectedIndexChanged += new System.EventHandler(this.lvLogins_SelectedIndexChanged);
		// 
		// columnHeader1
		// 
		this.columnHeader1.Text = "Nombre del Escritorio";
		this.columnHeader1.Width = 505;
		// 
		// imageList1
		// 
		this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
		this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
		this.imageList1.Images.SetKeyName(0, "folder16.gif");
		// 
		// btnOK
		// 
		this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		this.btnOK.AutoSize = true;
		this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
		this.btnOK.Location = new System.Drawing.Point(328, 327);
		this.btnOK.Name = "btnOK";
		this.btnOK.Size = new System.Drawing.Size(105, 27);
		this.btnOK.TabIndex = 106;
		this.btnOK.Text = "&Aceptar";
		// 
		// dRemoveStoredLogins
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.ClientSize = new System.Drawing.Size(556, 366);
		this.Controls.Add(this.btnOK);
		this.Controls.Add(this.btnRemove);
		this.Controls.Add(this.label1);
		this.Controls.Add(this.label2);
		this.Controls.Add(this.lvLogins);
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "dRemoveStoredLogins";
		this.ShowIcon = false;
		this.ShowInTaskbar = false;
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		this.Text = "Logins Guardados";
		this.ResumeLayout(false);
		this.PerformLayout();

	}
	#endregion

	////////////////////////////////////////////////////////////////////////
	#region Accessors
	public bool GetItemsRemoved() { return itemsRemoved; }
	#endregion

	#region Events
	private void lvLogins_SelectedIndexChanged(object sender, System.EventArgs e)
	{
		// Remove is usable only while a row is selected.
		this.btnRemove.Enabled = this.lvLogins.SelectedItems.Count > 0;
	}

	private void btnRemove_Click(object sender, System.EventArgs e)
	{
		if (this.lvLogins.SelectedItems.Count > 0)
		{
			ListItemData drOld;

			drOld = (ListItemData)this.lvLogins.SelectedItems[0].Tag;
			// The row leaves the list before the node is deleted from the folder, which
			// GetLoginsFolder looks up again on every click.
			this.lvLogins.Items.Remove(this.lvLogins.SelectedItems[0]);

			GetLoginsFolder(this.container).DeleteChild(drOld);

			this.itemsRemoved = true;
		}
	}
	#endregion
}
