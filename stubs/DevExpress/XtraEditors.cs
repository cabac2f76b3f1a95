// Stand-in for the DevExpress WinForms controls, with the members the program uses: the
// editors, buttons, panels, labels and forms of DevExpress.XtraEditors, each a thin subclass of
// the Windows Forms control that does the same work.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { Default, NoBorder, Simple }

    public enum CheckStyles { Standard, Radio }

    public class RadioGroupItem
    {
        public RadioGroupItem(object value, string description)
        {
            Value = value;
            Description = description;
        }

        public object Value { get; set; }
        public string Description { get; set; }
    }

    public class RadioGroupItemCollection : Collection<RadioGroupItem>
    {
        internal event EventHandler Changed;

        public void AddRange(RadioGroupItem[] items)
        {
            foreach (RadioGroupItem item in items)
                Items.Add(item);
            Changed?.Invoke(this, EventArgs.Empty);
        }

        protected override void InsertItem(int index, RadioGroupItem item)
        {
            base.InsertItem(index, item);
            Changed?.Invoke(this, EventArgs.Empty);
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            Changed?.Invoke(this, EventArgs.Empty);
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }
}

namespace DevExpress.XtraEditors
{
    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }

    public enum LineLocation { Default, Top, Bottom, Left, Right, Center }

    public class XtraForm : Form
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
    }

    /// <summary>Message boxes; each returns the answer of a real MessageBox.</summary>
    public static class XtraMessageBox
    {
        public static DialogResult Show(UserLookAndFeel lookAndFeel, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(text, caption, buttons, icon);
        }

        public static DialogResult Show(UserLookAndFeel lookAndFeel, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            return MessageBox.Show(text, caption, buttons, icon, defaultButton);
        }
    }

    public class SimpleButton : Button
    {
        public SimpleButton()
        {
            TextImageRelation = TextImageRelation.ImageBeforeText;
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
    }

    public class LabelControl : Label
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public LabelAutoSizeMode AutoSizeMode { get; set; }
        public LineLocation LineLocation { get; set; }

        private bool m_lineVisible;
        public bool LineVisible
        {
            get { return m_lineVisible; }
            set { m_lineVisible = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (m_lineVisible && LineLocation == LineLocation.Bottom)
                e.Graphics.DrawLine(SystemPens.ControlDark, 0, Height - 1, Width, Height - 1);
        }
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        private BorderStyles m_borderStyle;

        public PanelControl()
        {
            base.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public new BorderStyles BorderStyle
        {
            get { return m_borderStyle; }
            set
            {
                m_borderStyle = value;
                base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
            }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class GroupControl : GroupBox, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>The Properties of a TextEdit or MemoEdit; ReadOnly is the box's own.</summary>
    public class TextEditProperties : ISupportInitialize
    {
        private readonly TextBoxBase m_owner;

        internal TextEditProperties(TextBoxBase owner)
        {
            m_owner = owner;
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public bool ReadOnly
        {
            get { return m_owner.ReadOnly; }
            set { m_owner.ReadOnly = value; }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class TextEdit : TextBox
    {
        public TextEdit()
        {
            Properties = new TextEditProperties(this);
        }

        public TextEditProperties Properties { get; }

        /// <summary>Raised whenever the text changes.</summary>
        public event EventHandler EditValueChanged;

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            EditValueChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    public class MemoEdit : TextEdit
    {
        public MemoEdit()
        {
            Multiline = true;
            AcceptsReturn = true;
            WordWrap = true;
            ScrollBars = ScrollBars.Vertical;
        }
    }

    public class CheckEditProperties : ISupportInitialize
    {
        private readonly CheckEdit m_owner;
        private CheckStyles m_checkStyle;

        internal CheckEditProperties(CheckEdit owner)
        {
            m_owner = owner;
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public bool AutoHeight { get; set; } = true;
        public bool AutoWidth { get; set; }

        public string Caption
        {
            get { return m_owner.Text; }
            set { m_owner.Text = value; }
        }

        /// <summary>Radio: the box is drawn as a radio button, a click only ever checks it, and
        /// checking it unchecks the boxes of the same RadioGroupIndex in the same parent.</summary>
        public CheckStyles CheckStyle
        {
            get { return m_checkStyle; }
            set
            {
                m_checkStyle = value;
                m_owner.AutoCheck = value != CheckStyles.Radio;
                m_owner.Invalidate();
            }
        }

        /// <summary>-1: the box belongs to no radio group.</summary>
        public int RadioGroupIndex { get; set; } = -1;

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class CheckEdit : CheckBox
    {
        public CheckEdit()
        {
            Properties = new CheckEditProperties(this);
        }

        public CheckEditProperties Properties { get; }

        /// <summary>The checked state as a bool.</summary>
        public object EditValue
        {
            get { return Checked; }
            set { Checked = value is bool && (bool)value; }
        }

        private bool IsRadio
        {
            get { return Properties.CheckStyle == CheckStyles.Radio; }
        }

        protected override void OnClick(EventArgs e)
        {
            if (IsRadio)
                Checked = true;
            base.OnClick(e);
        }

        protected override void OnCheckedChanged(EventArgs e)
        {
            if (IsRadio && Checked && Properties.RadioGroupIndex >= 0 && Parent != null)
            {
                foreach (Control sibling in Parent.Controls)
                {
                    CheckEdit other = sibling as CheckEdit;
                    if (other != null && other != this && other.IsRadio && other.Properties.RadioGroupIndex == Properties.RadioGroupIndex)
                        other.Checked = false;
                }
            }
            base.OnCheckedChanged(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (!IsRadio)
            {
                base.OnPaint(e);
                return;
            }
            Color back = BackColor.A == 255 || Parent == null ? BackColor : Parent.BackColor;
            e.Graphics.Clear(back);
            int glyph = 13;
            int top = (Height - glyph) / 2;
            ControlPaint.DrawRadioButton(e.Graphics, 0, top, glyph, glyph,
                (Checked ? ButtonState.Checked : ButtonState.Normal) | (Enabled ? ButtonState.Normal : ButtonState.Inactive));
            Rectangle textRect = new Rectangle(glyph + 3, 0, Width - glyph - 3, Height);
            TextRenderer.DrawText(e.Graphics, Text, Font, textRect, Enabled ? ForeColor : SystemColors.GrayText,
                TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
            if (Focused && ShowFocusCues)
                ControlPaint.DrawFocusRectangle(e.Graphics, textRect);
        }
    }

    public class RadioGroupProperties : ISupportInitialize
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public BorderStyles BorderStyle { get; set; }
        public RadioGroupItemCollection Items { get; } = new RadioGroupItemCollection();

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>A column of radio buttons, one to an item of Properties.Items, spread evenly
    /// over the height of the group.</summary>
    public class RadioGroup : Control
    {
        private readonly List<RadioButton> m_buttons = new List<RadioButton>();

        public RadioGroup()
        {
            Properties = new RadioGroupProperties();
            Properties.Items.Changed += new EventHandler(Items_Changed);
        }

        public RadioGroupProperties Properties { get; }

        /// <summary>The index of the checked item, -1 when none is.</summary>
        public int SelectedIndex
        {
            get { return m_buttons.FindIndex(b => b.Checked); }
            set
            {
                for (int i = 0; i < m_buttons.Count; i++)
                    m_buttons[i].Checked = i == value;
            }
        }

        private void Items_Changed(object sender, EventArgs e)
        {
            int selected = SelectedIndex;
            foreach (RadioButton button in m_buttons)
                button.Dispose();
            m_buttons.Clear();
            foreach (RadioGroupItem item in Properties.Items)
            {
                RadioButton button = new RadioButton();
                button.Text = item.Description;
                button.Tag = item;
                m_buttons.Add(button);
                Controls.Add(button);
            }
            // The group's own value starts empty, so the first item whose value is empty is
            // the one selected.
            if (selected < 0)
                selected = Properties.Items.IndexOf(FindItem(null));
            SelectedIndex = selected;
            PerformLayout();
        }

        private RadioGroupItem FindItem(object value)
        {
            foreach (RadioGroupItem item in Properties.Items)
                if (Equals(item.Value, value))
                    return item;
            return null;
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (m_buttons.Count == 0)
                return;
            int rowHeight = ClientSize.Height / m_buttons.Count;
            for (int i = 0; i < m_buttons.Count; i++)
                m_buttons[i].SetBounds(4, i * rowHeight, ClientSize.Width - 4, rowHeight);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            int selected = SelectedIndex;
            if (m_buttons.Count > 0)
                m_buttons[selected < 0 ? 0 : selected].Focus();
        }
    }

    public class ProgressBarProperties : ISupportInitialize
    {
        private readonly ProgressBar m_owner;

        internal ProgressBarProperties(ProgressBar owner)
        {
            m_owner = owner;
        }

        public int Minimum
        {
            get { return m_owner.Minimum; }
            set { m_owner.Minimum = value; }
        }

        public int Maximum
        {
            get { return m_owner.Maximum; }
            set { m_owner.Maximum = value; }
        }

        public Color StartColor { get; set; }
        public Color EndColor { get; set; }

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>A progress bar drawn by the control itself, so that Paint handlers can draw
    /// over it.</summary>
    public class ProgressBarControl : ProgressBar
    {
        public ProgressBarControl()
        {
            Properties = new ProgressBarProperties(this);
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
        }

        public ProgressBarProperties Properties { get; }

        /// <summary>The bar's value, kept within Minimum and Maximum.</summary>
        public int Position
        {
            get { return Value; }
            set
            {
                Value = Math.Max(Minimum, Math.Min(Maximum, value));
                Invalidate();
            }
        }

        public object EditValue
        {
            get { return Position; }
            set { Position = Convert.ToInt32(value); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle bounds = ClientRectangle;
            e.Graphics.FillRectangle(SystemBrushes.Window, bounds);
            int range = Maximum - Minimum;
            if (range > 0)
            {
                int width = (int)((long)(bounds.Width - 2) * (Value - Minimum) / range);
                e.Graphics.FillRectangle(SystemBrushes.Highlight, 1, 1, width, bounds.Height - 2);
            }
            ControlPaint.DrawBorder(e.Graphics, bounds, SystemColors.ControlDark, ButtonBorderStyle.Solid);
            base.OnPaint(e);
        }
    }
}
