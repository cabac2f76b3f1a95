// Stand-in for the DevExpress WinForms controls, with the members the program uses: the bar
// items of DevExpress.XtraBars (the commands a ribbon, its application menu and its status bar
// show), their click events and shortcuts, and the controller components, which hold what is
// set on them.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;

namespace DevExpress.XtraBars
{
    public enum BarButtonStyle { Default, Check, DropDown }

    public enum BarItemPaintStyle { Standard, Caption, CaptionInMenu, CaptionGlyph }

    public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }

    public enum BarItemLinkAlignment { Default, Left, Right }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item)
        {
            Item = item;
        }

        public BarItem Item { get; }
    }

    /// <summary>The key combination that clicks an item from the keyboard.</summary>
    public class BarShortcut
    {
        public BarShortcut(Keys key)
        {
            Key = key;
        }

        public Keys Key { get; }
    }

    /// <summary>A command. The ribbon, the application menu and the status bar show it; a click
    /// on what they show, or its ItemShortcut, raises ItemClick.</summary>
    public class BarItem : Component
    {
        private string m_caption;
        private Image m_glyph;
        private Image m_largeGlyph;
        private bool m_enabled = true;
        private BarItemVisibility m_visibility;

        /// <summary>Raised when something that changes how the item is shown changes.</summary>
        internal event EventHandler Changed;

        public event ItemClickEventHandler ItemClick;

        public string Name { get; set; }
        public int Id { get; set; }
        public string Description { get; set; }
        public int LargeWidth { get; set; }
        public int SmallWithTextWidth { get; set; }
        public RibbonItemStyles RibbonStyle { get; set; }
        public BarItemPaintStyle PaintStyle { get; set; }
        public BarItemLinkAlignment Alignment { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public BarShortcut ItemShortcut { get; set; }
        public string ShortcutKeyDisplayString { get; set; }

        public string Caption
        {
            get { return m_caption; }
            set { m_caption = value; OnChanged(); }
        }

        public Image Glyph
        {
            get { return m_glyph; }
            set { m_glyph = value; OnChanged(); }
        }

        public Image LargeGlyph
        {
            get { return m_largeGlyph; }
            set { m_largeGlyph = value; OnChanged(); }
        }

        public bool Enabled
        {
            get { return m_enabled; }
            set { m_enabled = value; OnChanged(); }
        }

        public BarItemVisibility Visibility
        {
            get { return m_visibility; }
            set { m_visibility = value; OnChanged(); }
        }

        /// <summary>Whether the item is drawn pressed.</summary>
        internal virtual bool IsPressed
        {
            get { return false; }
        }

        /// <summary>Whether the item can be clicked now: enabled and not hidden.</summary>
        internal bool CanClick
        {
            get { return m_enabled && m_visibility != BarItemVisibility.Never; }
        }

        protected void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>A click on the item, from the mouse or its shortcut.</summary>
        internal virtual void OnClick()
        {
            if (CanClick)
                ItemClick?.Invoke(this, new ItemClickEventArgs(this));
        }
    }

    public class BarButtonItem : BarItem
    {
        private bool m_down;

        public BarButtonStyle ButtonStyle { get; set; }

        /// <summary>Whether a Check-style button is pressed; a click toggles it.</summary>
        public bool Down
        {
            get { return m_down; }
            set { m_down = value; OnChanged(); }
        }

        internal override bool IsPressed
        {
            get { return m_down; }
        }

        internal override void OnClick()
        {
            if (CanClick && ButtonStyle == BarButtonStyle.Check)
                Down = !Down;
            base.OnClick();
        }
    }

    public class BarCheckItem : BarItem
    {
        private bool m_checked;

        /// <summary>Raised whenever Checked changes, whether by a click or by code.</summary>
        public event ItemClickEventHandler CheckedChanged;

        public bool Checked
        {
            get { return m_checked; }
            set
            {
                if (m_checked == value)
                    return;
                m_checked = value;
                OnChanged();
                CheckedChanged?.Invoke(this, new ItemClickEventArgs(this));
            }
        }

        internal override bool IsPressed
        {
            get { return m_checked; }
        }

        internal override void OnClick()
        {
            if (CanClick)
                Checked = !Checked;
            base.OnClick();
        }
    }

    /// <summary>A text that is shown, not clicked.</summary>
    public class BarStaticItem : BarItem
    {
        public StringAlignment TextAlignment { get; set; }
    }

    public class BarSubItem : BarItem { }

    public class BarLinkContainerItem : BarItem { }

    /// <summary>An item's place in a page group, menu or status bar.</summary>
    public class BarItemLink
    {
        internal BarItemLink(BarItem item, bool beginGroup)
        {
            Item = item;
            BeginGroup = beginGroup;
        }

        public BarItem Item { get; }

        /// <summary>Whether a separator comes before the item.</summary>
        public bool BeginGroup { get; }
    }

    public class BarItemLinkCollection : Collection<BarItemLink>
    {
        public BarItemLink Add(BarItem item)
        {
            return Add(item, false);
        }

        public BarItemLink Add(BarItem item, bool beginGroup)
        {
            BarItemLink link = new BarItemLink(item, beginGroup);
            Add(link);
            return link;
        }
    }

    /// <summary>A panel of controls that the application menu shows as one of its panes. Out
    /// of the menu it stays where the form put it, hidden.</summary>
    public class PopupControlContainer : PanelControl
    {
        public PopupControlContainer() { }

        public PopupControlContainer(IContainer container) { }

        public RibbonControl Ribbon { get; set; }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
    }

    public class BarProperties
    {
        public bool AllowLinkLighting { get; set; }
    }

    public class BarAndDockingController : Component, ISupportInitialize
    {
        public BarAndDockingController() { }

        public BarAndDockingController(IContainer container)
        {
            container.Add(this);
        }

        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public BarProperties PropertiesBar { get; } = new BarProperties();

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class DefaultBarAndDockingController : Component
    {
        public DefaultBarAndDockingController() { }

        public DefaultBarAndDockingController(IContainer container)
        {
            container.Add(this);
        }

        public BarAndDockingController Controller { get; } = new BarAndDockingController();
    }
}
