// Stand-in for the DevExpress WinForms controls, with the members the program uses: the ribbon
// of DevExpress.XtraBars.Ribbon. The ribbon shows a row of page tabs after an application
// button, and the selected page's groups of item buttons; the application button opens the
// application menu; the status bar shows its items; a RibbonForm hands its key strokes to the
// ribbon, which clicks the item whose ItemShortcut they are.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace DevExpress.XtraBars.Ribbon
{
    [Flags]
    public enum RibbonItemStyles { Default = 0, Large = 1, SmallWithText = 2, SmallWithoutText = 4, All = 7 }

    public enum RibbonQuickAccessToolbarLocation { Default, Above, Below, Hidden }

    public class RibbonPage
    {
        public string Name { get; set; }
        public string Text { get; set; }
        public string KeyTip { get; set; }
        public List<RibbonPageGroup> Groups { get; } = new List<RibbonPageGroup>();
    }

    public class RibbonPageGroup
    {
        public string Name { get; set; }
        public string Text { get; set; }
        public string KeyTip { get; set; }
        public bool ShowCaptionButton { get; set; } = true;
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
    }

    /// <summary>Colours and sizes of the ribbon's parts.</summary>
    internal static class RibbonLook
    {
        public static readonly Color TabRow = Color.FromArgb(191, 219, 255);
        public static readonly Color Body = Color.FromArgb(227, 239, 255);
        public static readonly Color Pressed = Color.FromArgb(255, 213, 140);
        public static readonly Color Hot = Color.FromArgb(255, 236, 180);
        public static readonly Color Caption = Color.FromArgb(21, 66, 139);
        public static readonly Color AppButton = Color.FromArgb(42, 87, 154);
        public const int TabRowHeight = 26;
        public const int LargeHeight = 86;
        public const int SmallHeight = 28;
        public const int GroupCaptionHeight = 18;
    }

    /// <summary>A button of the ribbon: like a ribbon's item, it leaves the keyboard focus where
    /// it is.</summary>
    internal class RibbonButton : Button
    {
        public RibbonButton()
        {
            SetStyle(ControlStyles.Selectable, false);
        }
    }

    /// <summary>A button that shows a bar item and clicks it.</summary>
    internal class BarItemButton : RibbonButton
    {
        private readonly BarItem m_item;
        private bool m_large;
        private readonly Color m_back;
        private readonly Action m_beforeClick;

        public BarItemButton(BarItem item, bool large, Color back, Action beforeClick)
        {
            m_item = item;
            m_large = large;
            m_back = back;
            m_beforeClick = beforeClick;
            FlatStyle = FlatStyle.Flat;
            FlatAppearance.BorderSize = 0;
            FlatAppearance.MouseOverBackColor = RibbonLook.Hot;
            m_item.Changed += new EventHandler(Item_Changed);
            Large = large;
        }

        public BarItem Item
        {
            get { return m_item; }
        }

        /// <summary>A large item shows its large image over its caption, a small one its image
        /// before its caption.</summary>
        public bool Large
        {
            get { return m_large; }
            set
            {
                m_large = value;
                TextImageRelation = value ? TextImageRelation.ImageAboveText : TextImageRelation.ImageBeforeText;
                TextAlign = value ? ContentAlignment.BottomCenter : ContentAlignment.MiddleLeft;
                ImageAlign = value ? ContentAlignment.TopCenter : ContentAlignment.MiddleLeft;
                ShowItem();
            }
        }

        private void Item_Changed(object sender, EventArgs e)
        {
            ShowItem();
        }

        private void ShowItem()
        {
            Text = m_item.Caption;
            Image = m_large && m_item.LargeGlyph != null ? m_item.LargeGlyph : m_item.Glyph;
            Enabled = m_item.Enabled;
            Visible = m_item.Visibility != BarItemVisibility.Never;
            BackColor = m_item.IsPressed ? RibbonLook.Pressed : m_back;
            FlatAppearance.BorderSize = m_item.IsPressed ? 1 : 0;
        }

        /// <summary>The width the item needs: at least its LargeWidth or SmallWithTextWidth; a
        /// large item's caption wraps between words, a small one's stays on one line.</summary>
        public int PreferredWidth(bool large)
        {
            string caption = m_item.Caption ?? "";
            Image image = large && m_item.LargeGlyph != null ? m_item.LargeGlyph : m_item.Glyph;
            int imageWidth = image == null ? 0 : image.Width;
            int needed;
            if (large)
            {
                needed = imageWidth;
                foreach (string word in caption.Split(' '))
                    needed = Math.Max(needed, TextRenderer.MeasureText(word, Font).Width);
                needed += 12;
            }
            else
                needed = TextRenderer.MeasureText(caption, Font).Width + imageWidth + 16;
            return Math.Max(needed, large ? m_item.LargeWidth : m_item.SmallWithTextWidth);
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (m_beforeClick != null)
                m_beforeClick();
            m_item.OnClick();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                m_item.Changed -= new EventHandler(Item_Changed);
            base.Dispose(disposing);
        }
    }

    /// <summary>A page group: its items laid out in columns (a large item fills a column, small
    /// items stack three to a column) over its caption. A squeezed group shows its large items
    /// as small ones.</summary>
    internal class RibbonGroupPanel : Panel
    {
        private readonly RibbonPageGroup m_group;
        private readonly List<BarItemButton> m_buttons = new List<BarItemButton>();
        private readonly Label m_caption;
        private bool m_squeezed;

        public RibbonGroupPanel(RibbonPageGroup group, ToolTip toolTip)
        {
            m_group = group;
            BackColor = RibbonLook.Body;
            Margin = new Padding(2, 3, 2, 0);
            foreach (BarItemLink link in group.ItemLinks)
            {
                BarItemButton button = new BarItemButton(link.Item, IsLarge(link.Item), RibbonLook.Body, null);
                if (link.Item.SuperTip != null)
                    toolTip.SetToolTip(button, link.Item.SuperTip.GetText());
                m_buttons.Add(button);
                Controls.Add(button);
            }
            m_caption = new Label();
            m_caption.Text = group.Text;
            m_caption.TextAlign = ContentAlignment.MiddleCenter;
            m_caption.ForeColor = RibbonLook.Caption;
            Controls.Add(m_caption);
            Height = RibbonLook.LargeHeight + RibbonLook.GroupCaptionHeight + 8;
        }

        public bool Squeezed
        {
            get { return m_squeezed; }
            set
            {
                m_squeezed = value;
                PerformLayout();
            }
        }

        /// <summary>An item is large when its style asks for it, or when it keeps the default
        /// style and has a large image.</summary>
        private static bool IsLarge(BarItem item)
        {
            if (item.RibbonStyle == RibbonItemStyles.Default)
                return item.LargeGlyph != null;
            return (item.RibbonStyle & RibbonItemStyles.Large) != 0;
        }

        /// <summary>The width the group needs, squeezed or not.</summary>
        public int NeededWidth(bool squeezed)
        {
            return Arrange(squeezed, false);
        }

        /// <summary>Places the items (when apply is set) and gives the width they take.</summary>
        private int Arrange(bool squeezed, bool apply)
        {
            int x = 4;
            int y = 4;
            int columnWidth = 0;
            int smallInColumn = 0;
            foreach (BarItemButton button in m_buttons)
            {
                if (button.Item.Visibility == BarItemVisibility.Never)
                    continue;
                bool large = !squeezed && IsLarge(button.Item);
                if (large || smallInColumn == 3)
                {
                    x += columnWidth;
                    y = 4;
                    columnWidth = 0;
                    smallInColumn = 0;
                }
                int width = button.PreferredWidth(large);
                if (apply)
                {
                    if (button.Large != large)
                        button.Large = large;
                    button.SetBounds(x, y, width, large ? RibbonLook.LargeHeight : RibbonLook.SmallHeight);
                }
                columnWidth = Math.Max(columnWidth, width + 2);
                if (large)
                {
                    x += columnWidth;
                    columnWidth = 0;
                }
                else
                {
                    y += RibbonLook.SmallHeight + 1;
                    smallInColumn++;
                }
            }
            x += columnWidth + 4;
            int captionWidth = TextRenderer.MeasureText(m_group.Text ?? "", m_caption.Font).Width + 12;
            return Math.Max(x, captionWidth);
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (m_caption == null)
                return;
            int panelWidth = Arrange(m_squeezed, true);
            m_caption.SetBounds(0, Height - RibbonLook.GroupCaptionHeight - 2, panelWidth, RibbonLook.GroupCaptionHeight);
            if (Width != panelWidth)
                Width = panelWidth;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.DrawLine(SystemPens.ControlDark, Width - 1, 4, Width - 1, Height - 4);
        }
    }

    /// <summary>A page's groups from left to right. Where the page is narrower than its groups,
    /// the groups that get narrower so are squeezed from the right until they fit.</summary>
    internal class RibbonPageView : FlowLayoutPanel
    {
        protected override void OnLayout(LayoutEventArgs levent)
        {
            List<RibbonGroupPanel> groups = new List<RibbonGroupPanel>();
            List<int> fullWidths = new List<int>();
            int width = Padding.Horizontal;
            foreach (Control control in Controls)
            {
                RibbonGroupPanel group = control as RibbonGroupPanel;
                if (group == null)
                    continue;
                groups.Add(group);
                fullWidths.Add(group.NeededWidth(false));
                width += fullWidths[fullWidths.Count - 1] + group.Margin.Horizontal;
            }
            for (int i = groups.Count - 1; i >= 0; i--)
            {
                int saved = fullWidths[i] - groups[i].NeededWidth(true);
                bool squeeze = width > ClientSize.Width && saved > 0;
                if (squeeze)
                    width -= saved;
                if (groups[i].Squeezed != squeeze)
                    groups[i].Squeezed = squeeze;
            }
            base.OnLayout(levent);
        }
    }

    public class RibbonControl : Control
    {
        private readonly FlowLayoutPanel m_tabRow = new FlowLayoutPanel();
        private readonly Button m_appButton = new RibbonButton();
        private readonly Label m_captionLabel = new Label();
        private readonly Panel m_body = new Panel();
        private readonly ToolTip m_toolTip = new ToolTip();
        private readonly Dictionary<RibbonPage, Control> m_pageViews = new Dictionary<RibbonPage, Control>();
        private readonly Dictionary<RibbonPage, Button> m_tabs = new Dictionary<RibbonPage, Button>();
        private RibbonPage m_selectedPage;
        private string m_applicationCaption;
        private bool m_built;

        public RibbonControl()
        {
            Dock = DockStyle.Top;
            Height = 148;
            m_body.Dock = DockStyle.Fill;
            m_body.BackColor = RibbonLook.Body;
            Controls.Add(m_body);

            m_tabRow.Dock = DockStyle.Top;
            m_tabRow.Height = RibbonLook.TabRowHeight;
            m_tabRow.BackColor = RibbonLook.TabRow;
            m_tabRow.WrapContents = false;
            m_tabRow.Padding = new Padding(2, 1, 2, 0);
            Controls.Add(m_tabRow);

            m_appButton.FlatStyle = FlatStyle.Flat;
            m_appButton.FlatAppearance.BorderSize = 0;
            m_appButton.BackColor = RibbonLook.AppButton;
            m_appButton.Size = new Size(44, RibbonLook.TabRowHeight - 2);
            m_appButton.Margin = new Padding(0, 0, 6, 0);
            m_appButton.Click += new EventHandler(AppButton_Click);
            m_tabRow.Controls.Add(m_appButton);

            m_captionLabel.AutoSize = true;
            m_captionLabel.Margin = new Padding(16, 5, 0, 0);
            m_captionLabel.ForeColor = RibbonLook.Caption;
        }

        /// <summary>The menu that the application button opens.</summary>
        public ApplicationMenu ApplicationButtonDropDownControl { get; set; }
        public string ApplicationButtonKeyTip { get; set; }
        public BarAndDockingController Controller { get; set; }
        public int MaxItemId { get; set; }
        public RibbonStatusBar StatusBar { get; set; }
        public RibbonQuickAccessToolbarLocation ToolbarLocation { get; set; }

        /// <summary>All the items of the ribbon, its menu and its status bar; their shortcuts work.</summary>
        public List<BarItem> Items { get; } = new List<BarItem>();
        public List<RibbonPage> Pages { get; } = new List<RibbonPage>();

        /// <summary>The application's caption; a RibbonForm shows it as its title.</summary>
        public string ApplicationCaption
        {
            get { return m_applicationCaption; }
            set
            {
                m_applicationCaption = value;
                m_captionLabel.Text = value;
                RibbonForm form = Parent as RibbonForm;
                if (form != null && form.Ribbon == this && !string.IsNullOrEmpty(value))
                    form.Text = value;
            }
        }

        public Image ApplicationIcon
        {
            get { return m_appButton.Image; }
            set { m_appButton.Image = value; }
        }

        public RibbonPage SelectedPage
        {
            get { return m_selectedPage; }
            set
            {
                m_selectedPage = value;
                ShowSelectedPage();
            }
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            if (m_built)
                return;
            m_built = true;
            foreach (RibbonPage page in Pages)
            {
                Button tab = new RibbonButton();
                tab.Text = page.Text;
                tab.AutoSize = true;
                tab.FlatStyle = FlatStyle.Flat;
                tab.FlatAppearance.BorderSize = 0;
                tab.Height = RibbonLook.TabRowHeight - 2;
                tab.Margin = new Padding(0, 0, 2, 0);
                RibbonPage tabPage = page;
                tab.Click += delegate { SelectedPage = tabPage; };
                m_tabs.Add(page, tab);
                m_tabRow.Controls.Add(tab);

                FlowLayoutPanel view = new RibbonPageView();
                view.Dock = DockStyle.Fill;
                view.WrapContents = false;
                view.BackColor = RibbonLook.Body;
                foreach (RibbonPageGroup group in page.Groups)
                    view.Controls.Add(new RibbonGroupPanel(group, m_toolTip));
                m_pageViews.Add(page, view);
                m_body.Controls.Add(view);
            }
            m_tabRow.Controls.Add(m_captionLabel);
            if (m_selectedPage == null && Pages.Count > 0)
                m_selectedPage = Pages[0];
            ShowSelectedPage();
        }

        private void ShowSelectedPage()
        {
            foreach (KeyValuePair<RibbonPage, Control> view in m_pageViews)
                view.Value.Visible = view.Key == m_selectedPage;
            foreach (KeyValuePair<RibbonPage, Button> tab in m_tabs)
                tab.Value.BackColor = tab.Key == m_selectedPage ? RibbonLook.Body : RibbonLook.TabRow;
        }

        private void AppButton_Click(object sender, EventArgs e)
        {
            ApplicationMenu menu = ApplicationButtonDropDownControl;
            if (menu == null)
                return;
            if (menu.IsOpen)
                menu.HidePopup();
            else
                menu.ShowPopup(m_appButton, new Point(0, m_appButton.Height));
        }

        /// <summary>Clicks the enabled, shown item whose ItemShortcut is the key. A focused text
        /// box keeps the keys it edits with (Delete, Ctrl+X, Ctrl+C, Ctrl+V).</summary>
        internal bool ProcessShortcut(Keys keyData, Control focused)
        {
            bool editKey = keyData == Keys.Delete || keyData == (Keys.Control | Keys.X)
                || keyData == (Keys.Control | Keys.C) || keyData == (Keys.Control | Keys.V);
            if (editKey && focused is TextBoxBase)
                return false;
            foreach (BarItem item in Items)
            {
                if (item.ItemShortcut != null && item.ItemShortcut.Key == keyData && item.CanClick)
                {
                    item.OnClick();
                    return true;
                }
            }
            return false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                m_toolTip.Dispose();
            base.Dispose(disposing);
        }
    }

    public class MenuAppearances
    {
        public AppearanceObject Menu { get; } = new AppearanceObject();
    }

    /// <summary>The menu of the application button: its ItemLinks in a column, the right pane
    /// beside them and the bottom pane under them, shown over the form. Clicking an item, Esc
    /// or a click outside the menu closes it.</summary>
    public class ApplicationMenu : Component, ISupportInitialize, IMessageFilter
    {
        private const int ItemsWidth = 220;
        private const int WM_KEYDOWN = 0x100;
        private const int WM_LBUTTONDOWN = 0x201;
        private const int WM_RBUTTONDOWN = 0x204;

        private Panel m_panel;
        private int m_itemsHeight;
        private Control m_opener;
        private readonly Dictionary<Control, Control> m_paneParents = new Dictionary<Control, Control>();

        public ApplicationMenu() { }

        public ApplicationMenu(IContainer container)
        {
            container.Add(this);
        }

        public event CancelEventHandler BeforePopup;

        public string Name { get; set; }
        public RibbonControl Ribbon { get; set; }
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
        public MenuAppearances MenuAppearance { get; } = new MenuAppearances();
        public PopupControlContainer BottomPaneControlContainer { get; set; }
        public PopupControlContainer RightPaneControlContainer { get; set; }
        public int RightPaneWidth { get; set; }
        public bool ShowRightPane { get; set; }

        internal bool IsOpen
        {
            get { return m_panel != null && m_panel.Parent != null; }
        }

        /// <summary>Opens the menu at a point of the opener (the application button).</summary>
        internal void ShowPopup(Control opener, Point location)
        {
            Form form = opener.FindForm();
            if (IsOpen || form == null)
                return;
            CancelEventArgs e = new CancelEventArgs();
            BeforePopup?.Invoke(this, e);
            if (e.Cancel)
                return;
            if (m_panel == null)
                Build();

            int height = m_itemsHeight;
            int width = ItemsWidth + 4;
            PopupControlContainer right = ShowRightPane ? RightPaneControlContainer : null;
            if (right != null)
            {
                int paneWidth = RightPaneWidth > 0 ? RightPaneWidth : right.Width;
                height = Math.Max(height, right.Height + 4);
                AddPane(right, new Rectangle(width, 2, paneWidth, height - 4));
                width += paneWidth + 4;
            }
            PopupControlContainer bottom = BottomPaneControlContainer;
            if (bottom != null)
            {
                AddPane(bottom, new Rectangle(width - bottom.Width - 6, height + 2, bottom.Width, bottom.Height));
                height += bottom.Height + 6;
            }
            m_panel.Size = new Size(width + 2, height + 2);
            m_panel.Location = form.PointToClient(opener.PointToScreen(location));
            form.Controls.Add(m_panel);
            m_panel.BringToFront();
            m_opener = opener;
            Application.AddMessageFilter(this);
        }

        public void HidePopup()
        {
            if (!IsOpen)
                return;
            Application.RemoveMessageFilter(this);
            m_panel.Parent.Controls.Remove(m_panel);
            // The panes go back where the form keeps them, hidden.
            foreach (KeyValuePair<Control, Control> pane in m_paneParents)
            {
                pane.Key.Visible = false;
                pane.Key.Parent = pane.Value;
            }
            m_paneParents.Clear();
        }

        private void Build()
        {
            m_panel = new Panel();
            m_panel.BackColor = Color.White;
            m_panel.BorderStyle = BorderStyle.FixedSingle;
            int y = 2;
            foreach (BarItemLink link in ItemLinks)
            {
                if (link.BeginGroup && y > 2)
                {
                    Panel separator = new Panel();
                    separator.BackColor = SystemColors.ControlLight;
                    separator.SetBounds(6, y + 2, ItemsWidth - 10, 1);
                    m_panel.Controls.Add(separator);
                    y += 5;
                }
                BarItemButton button = new BarItemButton(link.Item, false, Color.White, HidePopup);
                button.SetBounds(2, y, ItemsWidth, 30);
                m_panel.Controls.Add(button);
                y += 31;
            }
            m_itemsHeight = y + 2;
        }

        /// <summary>Moves a pane into the menu while it is open.</summary>
        private void AddPane(Control pane, Rectangle bounds)
        {
            m_paneParents.Add(pane, pane.Parent);
            pane.Parent = m_panel;
            pane.Bounds = bounds;
            pane.Visible = true;
        }

        /// <summary>While the menu is open: Esc, or a mouse press outside the menu and its
        /// opener, closes it (after the message is handled).</summary>
        bool IMessageFilter.PreFilterMessage(ref Message m)
        {
            bool close = false;
            if (m.Msg == WM_KEYDOWN)
                close = ((Keys)(int)m.WParam & Keys.KeyCode) == Keys.Escape;
            else if (m.Msg == WM_LBUTTONDOWN || m.Msg == WM_RBUTTONDOWN)
            {
                Control target = Control.FromChildHandle(m.HWnd);
                close = target == null || !(m_panel.Contains(target) || target == m_panel || target == m_opener);
            }
            if (close)
                m_panel.BeginInvoke(new MethodInvoker(HidePopup));
            return false;
        }

        public void BeginInit() { }
        public void EndInit() { }

        protected override void Dispose(bool disposing)
        {
            if (disposing && m_panel != null)
            {
                HidePopup();
                m_panel.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>A file entry of the application menu: its Caption (a number with an access key)
    /// before its Text; a click, or the access key, raises LabelClick.</summary>
    public class AppMenuFileLabel : Label
    {
        private string m_caption = "";
        private bool m_autoHeight;

        public AppMenuFileLabel()
        {
            Cursor = Cursors.Hand;
            Padding = new Padding(4, 2, 4, 2);
        }

        public event EventHandler LabelClick;

        public string Caption
        {
            get { return m_caption; }
            set { m_caption = value ?? ""; Invalidate(); }
        }

        /// <summary>When set, the label is one line of text high.</summary>
        public bool AutoHeight
        {
            get { return m_autoHeight; }
            set
            {
                m_autoHeight = value;
                if (value)
                    Height = Font.Height + Padding.Vertical + 8;
            }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (Enabled)
                LabelClick?.Invoke(this, EventArgs.Empty);
        }

        protected override bool ProcessMnemonic(char charCode)
        {
            if (Enabled && Visible && IsMnemonic(charCode, m_caption))
            {
                LabelClick?.Invoke(this, EventArgs.Empty);
                return true;
            }
            return false;
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            if (Enabled)
                BackColor = RibbonLook.Hot;
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            ResetBackColor();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Color color = Enabled ? ForeColor : SystemColors.GrayText;
            Rectangle area = new Rectangle(Padding.Left, 0, Width - Padding.Horizontal, Height);
            TextFormatFlags flags = TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis;
            TextRenderer.DrawText(e.Graphics, m_caption, Font, area, color, flags);
            int indent = m_caption.Length > 0 ? 22 : 0;
            area = new Rectangle(area.Left + indent, 0, area.Width - indent, Height);
            TextRenderer.DrawText(e.Graphics, Text, Font, area, color, flags | TextFormatFlags.NoPrefix);
        }
    }

    /// <summary>The bar under the form: its items' captions from left to right.</summary>
    public class RibbonStatusBar : Control
    {
        private bool m_built;

        public RibbonStatusBar()
        {
            Dock = DockStyle.Bottom;
            Height = 23;
            BackColor = RibbonLook.TabRow;
        }

        public RibbonControl Ribbon { get; set; }
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            if (m_built)
                return;
            m_built = true;
            // Docked controls take their places from the last added on, so the links are added
            // in reverse to run from left to right.
            for (int i = ItemLinks.Count - 1; i >= 0; i--)
            {
                BarItem item = ItemLinks[i].Item;
                Control view;
                if (item is BarStaticItem)
                    view = new StatusItemLabel(item);
                else
                {
                    BarItemButton button = new BarItemButton(item, false, RibbonLook.TabRow, null);
                    button.Width = button.PreferredWidth(false);
                    view = button;
                }
                view.Dock = DockStyle.Left;
                Controls.Add(view);
            }
        }

        /// <summary>Shows a static item's caption as it changes.</summary>
        private class StatusItemLabel : Label
        {
            private readonly BarItem m_item;

            public StatusItemLabel(BarItem item)
            {
                m_item = item;
                AutoSize = true;
                Padding = new Padding(4, 5, 4, 0);
                m_item.Changed += new EventHandler(Item_Changed);
                Text = item.Caption;
            }

            private void Item_Changed(object sender, EventArgs e)
            {
                Text = m_item.Caption;
                Visible = m_item.Visibility != BarItemVisibility.Never;
            }

            protected override void Dispose(bool disposing)
            {
                if (disposing)
                    m_item.Changed -= new EventHandler(Item_Changed);
                base.Dispose(disposing);
            }
        }
    }

    /// <summary>A form with a ribbon on top and a status bar below; it shows the ribbon's
    /// ApplicationCaption as its title and hands its key strokes to the ribbon's shortcuts.</summary>
    public class RibbonForm : XtraForm
    {
        private RibbonControl m_ribbon;

        public RibbonStatusBar StatusBar { get; set; }

        public RibbonControl Ribbon
        {
            get { return m_ribbon; }
            set
            {
                m_ribbon = value;
                if (value != null && !string.IsNullOrEmpty(value.ApplicationCaption))
                    Text = value.ApplicationCaption;
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (m_ribbon != null && m_ribbon.ProcessShortcut(keyData, Control.FromChildHandle(msg.HWnd)))
                return true;
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
