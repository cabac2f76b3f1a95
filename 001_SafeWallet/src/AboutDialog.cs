using System;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Security.Cryptography;
using System.Security.Policy;
using System.Text;
using System.Timers;
using System.Windows.Forms;
using System.Windows.Forms.Design;

/// <summary>
/// The class that will show the about dialog window.
/// </summary>
public sealed class AboutDialog : BaseForm2
{
	/// <summary>
	/// The container that will hold the components (controls).
	/// </summary>
	private System.ComponentModel.IContainer components;

	/// <summary>
	/// The help link label.
	/// </summary>
	private System.Windows.Forms.LinkLabel linkLabelHelp;

	/// <summary>
	/// The OK button.
	/// </summary>
	private System.Windows.Forms.Button buttonOk;

	/// <summary>
	/// The about text.
	/// </summary>
	private System.Windows.Forms.Label labelAbout;

	/// <summary>
	/// Constructs the dialog and loads the controls to this object.
	/// </summary>
	public AboutDialog()
	{
		InitializeComponent();
	}

	/// <summary>
	/// Called when the help link is clicked; opens the help file.
	/// </summary>
	private void linkLabelHelp_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
	{
		// The form is passed as the help window's parent.
		Help.ShowHelp(this, StringResources.DecodeString(1878141519));
	}

	/// <summary>
	/// Called when the OK button is pressed.
	/// </summary>
	private void buttonOk_Click(object sender, System.EventArgs e)
	{
		// Setting OK before Close lets the ShowDialog caller see OK.
		this.DialogResult = DialogResult.OK;
		this.Close();
	}

	/// <summary>
	/// Dispose of the resources (other than memory) used by 
	/// the form.
	/// </summary>
	protected override void Dispose(bool a_bDisposing)
	{
		// components stays null when no component needs disposal.
		if (a_bDisposing && components != null)
		{
			components.Dispose();
		}

		base.Dispose(a_bDisposing);
	}

	#region Windows Form Designer generated code
	/// <summary>
	/// Required method for Designer support - do not modify 
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutDialog));
		this.linkLabelHelp = new System.Windows.Forms.LinkLabel();
		this.buttonOk = new System.Windows.Forms.Button();
		this.labelAbout = new System.Windows.Forms.Label();
		this.SuspendLayout();
		// 
		// linkLabelHelp
		// 
		this.linkLabelHelp.AutoSize = true;
		this.linkLabelHelp.Location = new System.Drawing.Point(100, 148);
		this.linkLabelHelp.Name = StringResources.DecodeString(1878236896);
		this.linkLabelHelp.Size = new System.Drawing.Size(187, 13);
		this.linkLabelHelp.TabIndex = 26;
		this.linkLabelHelp.TabStop = true;
		this.linkLabelHelp.Text = StringResources.DecodeString(1878141444);
		this.linkLabelHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(linkLabelHelp_LinkClicked);
		// 
		// buttonOk
		// 
		this.buttonOk.BackColor = System.Drawing.Color.Transparent;
		this.buttonOk.Location = new System.Drawing.Point(394, 192);
		this.buttonOk.Name = StringResources.DecodeString(1878237007);
		this.buttonOk.Size = new System.Drawing.Size(105, 25);
		this.buttonOk.TabIndex = 24;
		this.buttonOk.Text = StringResources.DecodeString(1878198240);
		this.buttonOk.UseVisualStyleBackColor = false;
		this.buttonOk.Click += new System.EventHandler(buttonOk_Click);
		// 
		// labelAbout
		// 
		this.labelAbout.Anchor = (((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
		this.labelAbout.BackColor = System.Drawing.Color.Transparent;
		this.labelAbout.Location = new System.Drawing.Point(100, 64);
		this.labelAbout.Name = StringResources.DecodeString(1878236887);
		this.labelAbout.Size = new System.Drawing.Size(400, 72);
		this.labelAbout.TabIndex = 22;
		this.labelAbout.Text = resources.GetString(StringResources.DecodeString(1878236920));
		// 
		// AboutDialog
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
		this.Caption = StringResources.DecodeString(1878141392);
		this.ClientSize = new System.Drawing.Size(512, 226);
		this.Controls.Add(this.linkLabelHelp);
		this.Controls.Add(this.buttonOk);
		this.Controls.Add(this.labelAbout);
		this.MessageImage = (System.Drawing.Image)resources.GetObject(StringResources.DecodeString(1878198035));
		this.Name = StringResources.DecodeString(1878141439);
		this.Text = StringResources.DecodeString(1878141343);
		this.ResumeLayout(false);
		this.PerformLayout();

	}
	#endregion

}
