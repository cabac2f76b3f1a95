/*
 * A dialog that shows and edits a SecureContainer's properties. The constructor stores the
 * container and the two icon lists, builds the controls, and then fills them in LoadProperties.
 * The caller reads the edited name, icon index and checkbox state through the getters after an OK
 * result; the form does not write them back to the container. Setting a password works
 * differently: it changes the container and saves it at once through CDataManager. A recursive
 * walk of the container's folder tree gives the card and folder counts.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;

public sealed partial class FilePropertiesForm : BaseForm2
{
    private SecureContainer container;
    private ImageList smallIcons;
    private ImageList largeIcons;
    /// <summary>
    /// The chosen icon starts as container.IconIndex and changes only when the icon picker returns
    /// OK.
    /// </summary>
    private int iconIndex;

    public FilePropertiesForm(SecureContainer vc, ImageList lvIcons, ImageList lvIconsLarge)
    {
        container = vc;
        smallIcons = lvIcons;
        largeIcons = lvIconsLarge;
        // InitializeComponent must run first, because LoadProperties writes into the controls it
        // creates.
        InitializeComponent();
        LoadProperties();
    }

    public string GetName() { return nameTextBox.Text; }
    public int GetIconIndex() { return iconIndex; }
    public bool GetHidden() { return hiddenCheckBox.Checked; }

    /// <summary>
    /// The stored icon index must be valid for smallIcons, or the Images indexer throws.
    /// FileInfo.Length throws if no file exists at the RootFileName path.
    /// </summary>
    void LoadProperties(){ 
        nameTextBox.Text = container.Caption;
        iconIndex = container.IconIndex;
        iconPictureBox.Image = smallIcons.Images[iconIndex];
        int treeDirs = 0;
        int treeFiles = 0;
        // The container is walked as the root folder and is not counted itself.
        CountItems(container, ref treeDirs, ref treeFiles);
        filesValueLabel.Text = treeFiles.ToString();
        foldersValueLabel.Text = treeDirs.ToString();
        // The last sync date is shown in local time as a short date and a short time in the
        // current culture.
        DateTime ctime = container.RootLastSyncDate.ToLocalTime();
        modifiedValueLabel.Text = ctime.ToShortDateString() + " " + ctime.ToShortTimeString();
        versionValueLabel.Text = container.RootFileVersion.ToString();
        System.IO.FileInfo metaFile = new System.IO.FileInfo(container.RootFileName);
        long lengthInByte = metaFile.Length;
        sizeValueLabel.Text = FormatSize(lengthInByte);
        pathTextBox.Text = container.RootFileName;
        // The checkbox shows AutoValidateWalletPswd, and GetHidden returns its state.
        hiddenCheckBox.Checked = container.AutoValidateWalletPswd;
    }

    /// <summary>
    /// Counts Card nodes as files. Only folders of kind botFolder are counted and
    /// descended into; other folders, and everything under them, are not counted.
    /// </summary>
    void CountItems(Folder folder, ref int treeDirs, ref int treeFiles)
    {
        foreach (DocumentNode virtualFile in folder.ChildObjects)
        {
            if (virtualFile is Card)
            {
                treeFiles = treeFiles + 1;
            }
            else if (virtualFile is Folder)
            {
                Folder subDir = (Folder)virtualFile;
                if ((ItemKind)subDir.ObjectType == ItemKind.botFolder)
                {
                    CountItems(subDir, ref treeDirs, ref treeFiles);
                    // A folder is counted after its contents; a root holding folder A, which holds
                    // folder B with 3 cards, gives treeDirs 2 and treeFiles 3.
                    treeDirs = treeDirs + 1;
                }
            }
        }
    }

    /// <summary>
    /// Each threshold uses strict greater-than, so 1024 prints "1024 B" and 1536 prints "1.5 KB";
    /// the format shows up to two decimals and drops trailing zeros.
    /// </summary>
    string FormatSize(long size)
    {
        const long kiloByte = 1024;
        const long megaByte = kiloByte * kiloByte;
        const long gigaByte = kiloByte * megaByte;
        const long teraByte = kiloByte * gigaByte;

        if (size > teraByte)
        {
            double scaledSize = ((double)size) / ((double)teraByte);
            return scaledSize.ToString("0.## TB");
        }
        else if (size > gigaByte)
        {
            double scaledSize = ((double)size) / ((double)gigaByte);
            return scaledSize.ToString("0.## GB");
        }
        else if (size > megaByte)
        {
            double scaledSize = ((double)size) / ((double)megaByte);
            return scaledSize.ToString("0.## MB");
        }
        else if (size > kiloByte)
        {
            double scaledSize = ((double)size) / ((double)kiloByte);
            return scaledSize.ToString("0.## KB");
        }
        else { 
            return size + " B";
        }
    }

    private void OnCopyPathClick(object sender, EventArgs e){
        Clipboard.SetText(pathTextBox.Text); 
    }

    private void OnLocateClick(object sender, EventArgs e)
    {
        // The /select switch makes Explorer open the containing folder with the file selected; the
        // quotes keep a path with spaces as one argument.
        string filePath = "/select,\"" + pathTextBox.Text + "\"";

        Process.Start("explorer.exe", filePath);
    }

    /// <summary>
    /// This handler is attached to the form and to several controls, so Escape closes the dialog
    /// whichever of them has focus.
    /// </summary>
    private void OnEscapeKeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Escape)
        {
            this.Close();
        }
    }

    private void OnFormPaint(object sender, PaintEventArgs e)
    {
        Brush borderBrush = new SolidBrush(Color.FromArgb(233, 233, 233));

        // A 1-pixel rule sits 6 scaled pixels above each header label and runs from its X to the
        // form width; the offset then moves it below the header by font height plus 11 scaled
        // pixels.
        Rectangle rc = new Rectangle(statisticsHeaderLabel.Location.X, statisticsHeaderLabel.Location.Y - DpiScaler.ScaleY(6), this.Width - statisticsHeaderLabel.Location.X, 1);
        e.Graphics.FillRectangle(borderBrush, rc);
        rc.Offset(0, statisticsHeaderLabel.Font.Height + DpiScaler.ScaleY(11));
        e.Graphics.FillRectangle(borderBrush, rc);

        rc = new Rectangle(accessHeaderLabel.Location.X, accessHeaderLabel.Location.Y - DpiScaler.ScaleY(6), this.Width - accessHeaderLabel.Location.X, 1);
        e.Graphics.FillRectangle(borderBrush, rc);
        rc.Offset(0, statisticsHeaderLabel.Font.Height + DpiScaler.ScaleY(11));
        e.Graphics.FillRectangle(borderBrush, rc);
    }

    void OnChangeIconClick(object sender, EventArgs e)
    {
        IconPickerForm picker = new IconPickerForm(smallIcons, largeIcons);
        // The selection is used only on OK; the picked index must be valid for smallIcons.
        if (OpenChildDialog(picker) == DialogResult.OK)
        {
            iconIndex = picker.SelectedImageIndex();
            iconPictureBox.Image = smallIcons.Images[iconIndex];
        }
    }

    void OnOkClick(object sender, EventArgs e)
    {
        // The name goes through KeyValidator only when it differs, ignoring case, from the current
        // caption. On failure focus returns to the box and the dialog stays open.
        if (String.Compare(nameTextBox.Text, container.Caption, true) != 0 &&
            !KeyValidator.ValidateKey(nameTextBox.Text))
        {
            nameTextBox.Focus();
            return;
        }
        this.DialogResult = DialogResult.OK;
        this.Close();
    }

    private void OnSetPasswordClick(object sender, EventArgs e)
    {
        // The second argument is true when PswdType is 2, the value set below when the user
        // chooses no password; otherwise PswdType becomes 0.
        KeyEntryDialog keyDialog = new KeyEntryDialog(container.Caption, container.PswdType == 2);
        if (OpenChildDialog(keyDialog) == DialogResult.OK)
        {
            container.SetPswdSalt(keyDialog.GetValue());
            container.PswdType = keyDialog.GetNoPassword() == true ? 2 : 0;
            container.PswdModifiedSinceLastSync = true;
            // The save happens now, whether or not the properties dialog later closes with OK.
            CDataManager.GetDataManager().SaveWalletToFile(container);
        }
    }

    private void OnPropertiesFormClosing(object sender, FormClosingEventArgs e)
    {
        CloseChildDialogIfExists();
    }
}
