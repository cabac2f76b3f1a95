// Stand-in for the DevExpress WinForms controls, with the members the program uses: the
// appearance, tool-tip and alignment types of DevExpress.Utils and the look-and-feel settings
// of DevExpress.LookAndFeel. They hold what the forms set on them.
using System.Collections.Generic;
using System.Drawing;
using System.Text;

namespace DevExpress.Utils
{
    public enum HorzAlignment { Default, Near, Center, Far }

    public enum VertAlignment { Default, Top, Center, Bottom }

    public enum Trimming { Default, None, Character, Word, EllipsisCharacter, EllipsisWord, EllipsisPath }

    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseFont { get; set; }
        public bool UseTextOptions { get; set; }
    }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
        public VertAlignment VAlignment { get; set; }
        public Trimming Trimming { get; set; }
    }

    public class AppearanceObject
    {
        public Color BackColor { get; set; }
        public Color BackColor2 { get; set; }
        public Color ForeColor { get; set; }
        public Font Font { get; set; }
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();
    }

    /// <summary>One line of a SuperToolTip.</summary>
    public abstract class BaseToolTipItem
    {
        public string Text { get; set; }
        public int LeftIndent { get; set; }
    }

    public class ToolTipTitleItem : BaseToolTipItem { }

    public class ToolTipItem : BaseToolTipItem { }

    public class SuperToolTip
    {
        public List<BaseToolTipItem> Items { get; } = new List<BaseToolTipItem>();

        /// <summary>The lines of the tip, one item to a line, indented by LeftIndent.</summary>
        internal string GetText()
        {
            StringBuilder text = new StringBuilder();
            foreach (BaseToolTipItem item in Items)
            {
                if (text.Length > 0)
                    text.AppendLine();
                text.Append(new string(' ', item.LeftIndent / 3)).Append(item.Text);
            }
            return text.ToString();
        }
    }
}

namespace DevExpress.LookAndFeel
{
    public class UserLookAndFeel
    {
        public string SkinName { get; set; }
        public bool UseDefaultLookAndFeel { get; set; } = true;
        public bool UseWindowsXPTheme { get; set; }
    }
}
