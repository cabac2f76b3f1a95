// Stand-in for the DevExpress WinForms controls, with the members the program uses: the tab
// control and tab pages of DevExpress.XtraTab, over the Windows Forms TabControl and TabPage.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;

namespace DevExpress.XtraTab
{
    public class XtraTabControl : TabControl, System.ComponentModel.ISupportInitialize
    {
        private readonly ImageList m_images = new ImageList();
        private XtraTabPage m_pendingPage;

        public XtraTabControl()
        {
            m_images.ColorDepth = ColorDepth.Depth32Bit;
            ImageList = m_images;
        }

        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>The space around the pages (the TabControl's own Padding is the tab
        /// captions' padding, a Point).</summary>
        public new Padding Padding
        {
            get { return ((Control)this).Padding; }
            set { ((Control)this).Padding = value; }
        }

        /// <summary>A page chosen before it is added becomes the selected one when it is added.</summary>
        public XtraTabPage SelectedTabPage
        {
            get { return SelectedTab as XtraTabPage; }
            set
            {
                if (value != null && !TabPages.Contains(value))
                    m_pendingPage = value;
                else
                    SelectedTab = value;
            }
        }

        public int SelectedTabPageIndex
        {
            get { return SelectedIndex; }
            set { SelectedIndex = value; }
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            XtraTabPage page = e.Control as XtraTabPage;
            if (page == null)
                return;
            page.ShowImage();
            if (page == m_pendingPage)
            {
                m_pendingPage = null;
                SelectedTab = page;
            }
        }

        internal string AddImage(Image image)
        {
            string key = "image" + m_images.Images.Count;
            m_images.Images.Add(key, image);
            return key;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                m_images.Dispose();
            base.Dispose(disposing);
        }
    }

    public class XtraTabPage : TabPage
    {
        private Image m_image;

        /// <summary>The image shown on the page's tab.</summary>
        public Image Image
        {
            get { return m_image; }
            set
            {
                m_image = value;
                ShowImage();
            }
        }

        internal void ShowImage()
        {
            XtraTabControl tabControl = Parent as XtraTabControl;
            if (m_image != null && tabControl != null)
                ImageKey = tabControl.AddImage(m_image);
        }
    }
}
