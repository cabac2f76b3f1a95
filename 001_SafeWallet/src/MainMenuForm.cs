/*
 * Hosts a fixed-size dialog that shows either a menu of tiles or one full-size wizard page, never
 * both. GotoMode clears all controls and rebuilds the content for the requested MenuScreen.
 * Clicking an arrow tile sends the tile's index back to GotoMode as the screen to open. Each page
 * reports back through two listeners: a result closes the form with that DialogResult, and
 * completion returns to the main menu. Escape on the form, a tile or a page cancels and closes the
 * dialog.
 */
#pragma warning disable 109

using System;
using System.Drawing;
using System.Windows.Forms;

public sealed class MainMenuForm : Form
{
    private System.ComponentModel.IContainer components;

    /// <summary>
    /// Holds -1 cast to MenuScreen before any screen is shown, so the constructor's
    /// GotoMode(MainMenu) passes the same-screen check as long as MainMenu has a different value.
    /// </summary>
    private MenuScreen currentScreen = (MenuScreen)(-1);

    public MainMenuForm()
    {
        InitializeComponent();
        
        // InitializeComponent must run first because GotoMode sizes pages from ClientRectangle and
        // tiles from Width.
        GotoMode(MenuScreen.MainMenu);
    }
    
    // magic state-machine function to switch between view modes
    private void GotoMode(MenuScreen screen)
    {
        // Returning early keeps the current controls and their state instead of rebuilding an
        // identical screen.
        if (screen == currentScreen)
        {
            // nothing to do
            return;
        }
        
        Controls.Clear();

        currentScreen = screen;

        switch (currentScreen)
        {
            case MenuScreen.MainMenu:
                #region Main Menu
                // The banner sits at row 0 and gets no click handler, so only the arrow tiles
                // below it navigate.
                AddMenuTile(StringResources.DecodeString(1878143693), StringResources.DecodeString(1878143714));
                // The last argument is both the tile's row (index times scaled 86, under the
                // banner in row 0) and the MenuScreen value its click opens.
                AddMenuArrowTile(StringResources.DecodeString(1878143553), StringResources.DecodeString(1878143591), StringResources.DecodeString(1878205212), (int)MenuScreen.AndroidSetup);
                // As a worked case, if MenuScreen.Help were 2, this tile would sit at y = 2 *
                // DpiScaler.ScaleY(86) and a click on it would call GotoMode(2).
                AddMenuArrowTile(StringResources.DecodeString(1878143451), StringResources.DecodeString(1878143474), StringResources.DecodeString(1878261008), (int)MenuScreen.Help);
                AddMenuArrowTile(StringResources.DecodeString(1878143413), StringResources.DecodeString(1878143298), StringResources.DecodeString(1878202419), (int)MenuScreen.BonjourSearch);
                AddMenuArrowTile(StringResources.DecodeString(1878143287), StringResources.DecodeString(1878143169), StringResources.DecodeString(1878215261), (int)MenuScreen.DevicePicker);
                AddMenuArrowTile(StringResources.DecodeString(1878143161), StringResources.DecodeString(1878143069), StringResources.DecodeString(1878205289), (int)MenuScreen.AndroidSettings);
                #endregion
                break;

            case MenuScreen.AndroidSetup:
                #region android setup
                // AndroidSetup and AndroidSettings open the same page class and differ only in the
                // SetupPanel mode passed in.
                AddView(new AndroidSetupForm(this, ClientRectangle.Width, ClientRectangle.Height, SetupPanel.SetupMode.Setup));
                #endregion
                break;

            case MenuScreen.BonjourSearch:
                #region bonjour search
                AddView(new BonjourSearchForm(this, ClientRectangle.Width, ClientRectangle.Height));
                #endregion
                break;

            case MenuScreen.DevicePicker:
                #region device picker
                AddView(new DevicePickerForm(this, ClientRectangle.Width, ClientRectangle.Height));
                #endregion
                break;
                
            case MenuScreen.AndroidSettings:
                #region android settings
                AddView(new AndroidSetupForm(this, ClientRectangle.Width, ClientRectangle.Height, SetupPanel.SetupMode.Settings));
                #endregion
                break;

            case MenuScreen.Help:
                #region help
                AddView(new HelpDialog(this, ClientRectangle.Width, ClientRectangle.Height));
                #endregion
                break;

        }
    }

    private void AddMenuTile(string title, string summary)
    {
        // The banner spans the form width and one scaled 86-pixel row, and it gets only the Escape
        // handler.
        TitleBanner tile = new TitleBanner(title, summary, Width, DpiScaler.ScaleY(86));
        tile.Location = new Point(0, 0);
        tile.Visible = true;
        tile.BringToFront();
        tile.KeyDown += new KeyEventHandler(t_KeyDown);
        Controls.Add(tile);
    }

    private void AddMenuArrowTile(string title, string summary, string image, Int32 index)
    {
        // The image argument is prefixed with a decoded string first; the index handed to the tile
        // is what t_MouseClick reads back through GetIndex.
        DeviceTile tile = new DeviceTile(title, summary, StringResources.DecodeString(1878201010) + image, Width, DpiScaler.ScaleY(86), index);
        tile.Location = new Point(0, index * DpiScaler.ScaleY(86));
        tile.Visible = true;
        tile.BringToFront();
        tile.KeyDown += new KeyEventHandler(t_KeyDown);
        tile.MouseClick += new MouseEventHandler(t_MouseClick);
        tile.KeyDown += new KeyEventHandler(t_KeyDown);
        Controls.Add(tile);
    }

    private void t_MouseClick(object sender, MouseEventArgs e)
    {
        // The sender is cast straight to DeviceTile, so this handler works only on such tiles;
        // their stored index becomes the next screen.
        GotoMode((MenuScreen)((DeviceTile)sender).GetIndex());
    }

    private void AddView(WizardPage page)
    {
        page.Location = new Point(0, 0);
        page.Visible = true;
        page.BringToFront();
        page.KeyDown += new KeyEventHandler(t_KeyDown);
        // A page result ends the whole dialog, while page completion goes back to the menu.
        page.AddResultListener(new WizardPage.ResultHandler(h_closeSelf));
        page.AddCompletedListener(new WizardPage.CompletedHandler(h_visitMenu));
        Controls.Add(page);

        // InitializeControls runs only after the page is in Controls and both listeners are
        // attached.
        page.InitializeControls();
    }

    private void h_closeSelf(DialogResult result)
    {
        // The result is stored before Close, so a caller of ShowDialog reads the page's result.
        DialogResult = result;
        Close();
    }

    private void h_visitMenu()
    {
        // GotoMode rebuilds the menu tiles from scratch, because the page replaced them.
        GotoMode(MenuScreen.MainMenu);
    }

    private void t_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Escape)
        {
            // Escape gives the same Cancel result a modal caller would see after the window is
            // closed without a choice.
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Sets a 589 by 515 client area with a fixed border and no minimize or maximize box, scales by
    /// DPI from a 96 DPI base, centers the window over its parent and keeps it out of the taskbar.
    /// </summary>
    private void InitializeComponent()
    {
        SuspendLayout();
        AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        BackColor = System.Drawing.Color.White;
        ClientSize = new System.Drawing.Size(589, 515);
        Cursor = Cursors.Hand;
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = StringResources.DecodeString(1878142999);
        Padding = new Padding(10);
        KeyDown += new KeyEventHandler(t_KeyDown);
        ShowIcon = false;
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
        Text = StringResources.DecodeString(1878143037);
        ResumeLayout(false);
    }
}
