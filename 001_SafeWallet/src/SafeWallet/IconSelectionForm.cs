/*
 * Shows a modal picker in which the user chooses one icon from a fixed, numbered set. The same
 * icons appear on three tabs: small icons, large icons, and a details table with caption and
 * category. The constructor hands the caller's two image lists to the list views and then fills
 * all three lists in one loop, so a given row position holds the same icon in every list. One
 * shared handler mirrors a selection in any list into the other two and enables OK only while a
 * row is selected. After the dialog closes with OK, the caller reads SelectedIconIndex, which
 * turns the selected row of the visible tab back into that icon's image-list index.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SafeWallet
{
    /// <summary>
    /// Dialog built on a DevExpress XtraForm. Its OK and Cancel buttons carry DialogResult values,
    /// so clicking either one ends a ShowDialog call with that result.
    /// </summary>
    public class IconSelectionForm : DevExpress.XtraEditors.XtraForm
    {
        #region Data members

        /// <summary>
        /// Designer component container, released in Dispose. InitializeComponent here never
        /// assigns it, so it stays null and the null check in Dispose skips it.
        /// </summary>
        private IContainer components = null;
        private System.Windows.Forms.Panel panelBottomButtonsContainer;
        /// <summary>
        /// Set up in InitializeComponent with the text Cancel and DialogResult.Cancel, so a click
        /// closes the dialog without a choice.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton button1;
        /// <summary>
        /// Starts disabled in InitializeComponent and is switched only by
        /// lvIcons_SelectedIndexChanged, so OK can close the dialog only while a row is selected.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton btnSelect;
        private System.Windows.Forms.Panel panelIconTabsContainer;
        /// <summary>
        /// Pages are added in the order small, large, details, giving page indexes 0, 1 and 2,
        /// which GetTabListView maps back to list views.
        /// </summary>
        private DevExpress.XtraTab.XtraTabControl xtraTabControl;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageSmallIcons;
        private System.Windows.Forms.ListView lvIconsSmall;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageLargeIcons;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageDetails;
        private System.Windows.Forms.ListView lvIconsLarge;
        private System.Windows.Forms.ListView lvIconsDetails;

        #endregion

        #region Properties

        /// <summary>
        /// The icon number chosen by the user. It is read from whichever list view sits on the
        /// active tab, and LoadImages gives every item its loop counter as image index. Selecting
        /// the row for counter 36 on any tab therefore yields 36, the index of that picture in both
        /// image lists.
        /// </summary>
        public int SelectedIconIndex
        {
            // SelectedItems[0] throws ArgumentOutOfRangeException when nothing is selected, so
            // read this only after the dialog returns OK, which is enabled only with a selection.
            get { return GetTabListView(xtraTabControl.SelectedTabPageIndex).SelectedItems[0].ImageIndex; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns the list view control for the specified tab
        /// </summary>
        /// <returns>ListView control</returns>
        private ListView GetTabListView(int iTab)
        {
            // The case numbers follow the TabPages.AddRange order in InitializeComponent;
            // reordering the tabs there means changing these cases to match.
            switch (iTab)
            {
                case 0:
                    return lvIconsSmall;
                case 1:
                    return lvIconsLarge;
                case 2:
                    return lvIconsDetails;
                // Any index outside 0 to 2 gives null; the only caller here passes the tab
                // control's selected page index.
                default:
                    return null;
            }
        }

        #endregion

        #region Event handling

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="imageListSmall">Small icons image list</param>
        /// <param name="imageListLarge">Large icons image list</param>
        public IconSelectionForm(ImageList imageListSmall, ImageList imageListLarge)
        {
            //Form initialisation
            InitializeComponent();

            //Small icon listview
            lvIconsSmall.SmallImageList = imageListSmall;
            // The small list takes its pictures from SmallImageList because it uses SmallIcon
            // view. Column headers are drawn only in Details view, so this column is not visible
            // on that tab.
            ColumnHeader hdrSmIcons = new ColumnHeader();
            hdrSmIcons.Text = "Icon";
            hdrSmIcons.Width = 185;
            lvIconsSmall.Columns.Add(hdrSmIcons);

            //Large icon listview
            lvIconsLarge.LargeImageList = imageListLarge;
            // The large list sets no View in InitializeComponent and so stays in the default
            // LargeIcon view, which reads pictures from LargeImageList.
            ColumnHeader hdrLgIcons = new ColumnHeader();
            hdrLgIcons.Text = "Icon";
            hdrLgIcons.Width = 180;
            lvIconsLarge.Columns.Add(hdrLgIcons);

            //Details listview
            this.lvIconsDetails.SmallImageList = imageListSmall;      
            // Details rows draw their pictures from the small image list. The first column shows
            // the item text, which is the caption, and the second shows the first subitem, which
            // LoadImages fills with the category.
            ColumnHeader hdrDetailsIcons = new ColumnHeader();
            hdrDetailsIcons.Text = "Icon";
            hdrDetailsIcons.Width = 180;
            lvIconsDetails.Columns.Add(hdrDetailsIcons);
            // This second column is what makes the category subitem visible; without it the
            // subitem would be stored but not shown.
            ColumnHeader hdrDetailsCategory = new ColumnHeader();
            hdrDetailsCategory.Text = "Category";
            hdrDetailsCategory.Width = 180;
            lvIconsDetails.Columns.Add(hdrDetailsCategory);

            //Load images into listviews
            LoadImages();
        }

        /// <summary>
        /// Loads all images into all listviews.
        /// </summary>
        private void LoadImages()
        {
            // The list of images that refer to a specific category
            //      Finance Icons: 1 - 35
            //      Medical Icons: 36 - 64
            //      Network Icons: 65 - 130
            //      Personal Icons: 131 - 154
            //      Software Icons: 155 - 207
            //      Transportation Icons: 208 - 262

            for (int imgCounter = (int)EObjectIconIndexes.oiiSTORE_START_INDEX; imgCounter <= (int)EObjectIconIndexes.oiiSTORE_END_INDEX; imgCounter++)
            {
                // Each pass adds exactly one item to each list, with the counter as image index,
                // so row positions line up across all three lists. The selection handler relies on
                // that shared position to mirror a choice.
                lvIconsSmall.Items.Add(GetIconCaption(imgCounter), imgCounter);
                // Large icons get empty text, so that tab shows pictures alone.
                lvIconsLarge.Items.Add("", imgCounter);
                // The details row gets the same caption as the small icon row; the category is
                // attached to it on the next line.
                lvIconsDetails.Items.Add(GetIconCaption(imgCounter), imgCounter);
                // Items[imgCounter - 1] is the row added in this pass only when the loop starts at
                // 1, since row positions begin at 0. For example, with a start of 1, counter 36
                // writes to row 35, and GetIconCategory(36) fails the test against 35 and passes
                // the one against 64, giving Medical Icons.
                lvIconsDetails.Items[imgCounter - 1].SubItems.Add(GetIconCategory(imgCounter));
            }
        }

        /// <summary>
        /// Returns the name of the icon category
        /// </summary>
        /// <param name="imgCounter">number of image</param>
        /// <returns>Icon category name</returns>
        private string GetIconCategory(int imgCounter)
        {
            // The list of images that refer to a specific category
            //      Finance Icons: 1 - 35
            //      Medical Icons: 36 - 64
            //      Network Icons: 65 - 130
            //      Personal Icons: 131 - 154
            //      Software Icons: 155 - 207
            //      Transportation Icons: 208 - 262

            if (imgCounter <= 35)
                return "Finance Icons";
            else if (imgCounter <= 64)
                return "Medical Icons";
            else if (imgCounter <= 130)
                return "Network Icons";
            else if (imgCounter <= 154)
                return "Personal Icons";
            else if (imgCounter <= 207)
                return "Software Icons";
            else if (imgCounter <= 262)
                return "Transportation Icons";

            // Reached only for counters above 262. Counters of 35 or below, including zero and
            // negatives, take the first branch and are labelled as finance. As a trace, 155 fails
            // the tests against 35, 64, 130 and 154 and matches at 207, giving Software Icons.
            return "";
        }

        /// <summary>
        /// Returns the name of the icon
        /// </summary>
        /// <param name="imgCounter">number of image</param>
        /// <returns>Icon caption</returns>
        private string GetIconCaption(int imgCounter)
        {
            // Captions are keyed by the same counter that serves as image index, and they are not
            // unique: 69 and 159 both read Blackberry, and 183 and 235 both read Home. Code must
            // therefore identify an icon by its index, never by its caption.
            switch (imgCounter)
            {
                // The cases run in the same blocks as the category ranges in GetIconCategory.
                // Adding an icon needs a case here, a range there, and a picture at that index in
                // both image lists passed to the constructor.
                case 1:
                    return "Accountant";
                case 2:
                    return "Accounting Records";
                case 3:
                    return "Accounts";
                case 4:
                    return "ATM";
                case 5:
                    return "Bank Branch";
                case 6:
                    return "Bank Vault";
                case 7:
                    return "Categories";
                case 8:
                    return "Checkbook";
                case 9:
                    return "Credit Card Amex";
                case 10:
                    return "Credit Card Black";
                case 11:
                    return "Credit Card Discover";
                case 12:
                    return "Credit Card Gold";
                case 13:
                    return "Credit Card Master Card";
                case 14:
                    return "Credit Card PayPal";
                case 15:
                    return "Credit Card Silver";
                case 16:
                    return "Credit Card Visa";
                case 17:
                    return "Fraud";
                case 18:
                    return "Gift";
                case 19:
                    return "Home Loan";
                case 20:
                    return "Money Drawer";
                case 21:
                    return "Money Pound Stack";
                case 22:
                    return "Money USD Stack";
                case 23:
                    return "Personal Finances";
                case 24:
                    return "Portfolio";
                case 25:
                    return "Purse";
                case 26:
                    return "Receipt";
                case 27:
                    return "Safe";
                case 28:
                    return "Savings";
                case 29:
                    return "Sign Cent - Green";
                case 30:
                    return "Sign Dollar - Green";
                case 31:
                    return "Sign Euro - Green";
                case 32:
                    return "Sign Pound - Green";
                case 33:
                    return "Sign Yen - Green";
                case 34:
                    return "Stock Market";
                case 35:
                    return "Treasure Chest";
                case 36:
                    return "Allergy Vials";
                case 37:
                    return "Ambulance";
                case 38:
                    return "Baby Bottle";
                case 39:
                    return "Baby Carriage";
                case 40:
                    return "Band Aid";
                case 41:
                    return "Chemicals";
                case 42:
                    return "Dental Chair";
                case 43:
                    return "Dentistry";
                case 44:
                    return "Ear";
                case 45:
                    return "Eye Ball";
                case 46:
                    return "First Aid";
                case 47:
                    return "Group Children";
                case 48:
                    return "Human Anatomy";
                case 49:
                    return "Injury";
                case 50:
                    return "Medical Knowledge Base";
                case 51:
                    return "Medical Symbol";
                case 52:
                    return "Pill";
                case 53:
                    return "Pills Strip";
                case 54:
                    return "Prescription";
                case 55:
                    return "Skull";
                case 56:
                    return "Stethoscope";
                case 57:
                    return "Symbol Female";
                case 58:
                    return "Symbol Male";
                case 59:
                    return "Syringe and Vial";
                case 60:
                    return "User Baby Boy";
                case 61:
                    return "User Baby Girl";
                case 62:
                    return "User Doctor Female";
                case 63:
                    return "User Doctor Male";
                case 64:
                    return "User Surgeon Male";
                case 65:
                    return "Alarm Keypad";
                case 66:
                    return "Antenna";
                case 67:
                    return "Backup";
                case 68:
                    return "Battery";
                case 69:
                    return "Blackberry";
                case 70:
                    return "Bomb";
                case 71:
                    return "Cable Modem";
                case 72:
                    return "Certificate Ribbon";
                case 73:
                    return "Computer Hardware";
                case 74:
                    return "Contraband";
                case 75:
                    return "Cookies";
                case 76:
                    return "Data Server";
                case 77:
                    return "Data Sheet";
                case 78:
                    return "Data SQL";
                case 79:
                    return "Data XML";
                case 80:
                    return "Deployment";
                case 81:
                    return "Document Black List";
                case 82:
                    return "Email";
                case 83:
                    return "Email Closed All";
                case 84:
                    return "Email Contacts";
                case 85:
                    return "Email Inbox";
                case 86:
                    return "Email Open";
                case 87:
                    return "External Harddrive";
                case 88:
                    return "Firearm";
                case 89:
                    return "Firewall Internet";
                case 90:
                    return "Folder Distribution";
                case 91:
                    return "Folder Web";
                case 92:
                    return "Fortress";
                case 93:
                    return "Group Cops";
                case 94:
                    return "ID Card";
                case 95:
                    return "IP Address";
                case 96:
                    return "Key Hole";
                case 97:
                    return "License Key";
                case 98:
                    return "Location";
                case 99:
                    return "Mailbox";
                case 100:
                    return "Network";
                case 101:
                    return "Node";
                case 102:
                    return "Password Generator";
                case 103:
                    return "Performance";
                case 104:
                    return "Ping";
                case 105:
                    return "Port 2";
                case 106:
                    return "Radar";
                case 107:
                    return "Region";
                case 108:
                    return "Retina Scan";
                case 109:
                    return "Roles";
                case 110:
                    return "Satellite Dish";
                case 111:
                    return "Security Camera";
                case 112:
                    return "Security Tape";
                case 113:
                    return "Shield Blue";
                case 114:
                    return "Signal";
                case 115:
                    return "Skimming";
                case 116:
                    return "Super Computer";
                case 117:
                    return "System Alarm";
                case 118:
                    return "Table";
                case 119:
                    return "Tablet PC";
                case 120:
                    return "Telecommuter";
                case 121:
                    return "User Agent Male";
                case 122:
                    return "User Army Male";
                case 123:
                    return "User Cop Female";
                case 124:
                    return "User Guard";
                case 125:
                    return "User Ninja";
                case 126:
                    return "User Spy";
                case 127:
                    return "Virus";
                case 128:
                    return "Web Address";
                case 129:
                    return "Web Server 2";
                case 130:
                    return "Window Password";
                case 131:
                    return "Advertising";
                case 132:
                    return "Announcements";
                case 133:
                    return "Boxing";
                case 134:
                    return "CD Yellow";
                case 135:
                    return "Entertainment Mask";
                case 136:
                    return "Fashion Green";
                case 137:
                    return "Movies";
                case 138:
                    return "Music";
                case 139:
                    return "Office Buliding";
                case 140:
                    return "Personals";
                case 141:
                    return "Pets";
                case 142:
                    return "Religion";
                case 143:
                    return "Reviews";
                case 144:
                    return "Software Downloads Blue";
                case 145:
                    return "SOS";
                case 146:
                    return "Sports Baseball";
                case 147:
                    return "Sports Basketball";
                case 148:
                    return "Sports Football";
                case 149:
                    return "Sports Golf";
                case 150:
                    return "Sports Hockey";
                case 151:
                    return "Sports Soccer";
                case 152:
                    return "Symbol RSS";
                case 153:
                    return "Technology";
                case 154:
                    return "Tools";
                case 155:
                    return "ActiveSync";
                case 156:
                    return "Administration";
                case 157:
                    return "Alerts";
                case 158:
                    return "Atom";
                case 159:
                    return "Blackberry";
                case 160:
                    return "Blogger";
                case 161:
                    return "Brush";
                case 162:
                    return "Calendar (1 Day)";
                case 163:
                    return "Calendar (31 Day)";
                case 164:
                    return "Card Holder";
                case 165:
                    return "CD Burn";
                case 166:
                    return "CD";
                case 167:
                    return "Chart Pie";
                case 168:
                    return "Chrome";
                case 169:
                    return "Clock Digital";
                case 170:
                    return "Computer Speaker Red";
                case 171:
                    return "Configuration Tools";
                case 172:
                    return "Connected";
                case 173:
                    return "Display 2";
                case 174:
                    return "External Harddisk";
                case 175:
                    return "Facebook";
                case 176:
                    return "Favorites";
                case 177:
                    return "Find";
                case 178:
                    return "Firefox";
                case 179:
                    return "Folder Secure";
                case 180:
                    return "Folder";
                case 181:
                    return "Foot Steps";
                case 182:
                    return "Games";
                case 183:
                    return "Home";
                case 184:
                    return "iPod";
                case 185:
                    return "iTunes";
                case 186:
                    return "Laptop";
                case 187:
                    return "Linkedin";
                case 188:
                    return "MSN";
                case 189:
                    return "Network Folder";
                case 190:
                    return "Notepad";
                case 191:
                    return "PC Desktop";
                case 192:
                    return "PDA";
                case 193:
                    return "Photograph";
                case 194:
                    return "Recycle Bin";
                case 195:
                    return "Scanner";
                case 196:
                    return "Settings";
                case 197:
                    return "Skype";
                case 198:
                    return "Stop";
                case 199:
                    return "Thumbs Up";
                case 200:
                    return "USB Drive";
                case 201:
                    return "User Business Female";
                case 202:
                    return "User Business Male";
                case 203:
                    return "User Home Boy";
                case 204:
                    return "User Home Girl";
                case 205:
                    return "Web Cam";
                case 206:
                    return "Window Online";
                case 207:
                    return "Window View Small Icons";
                case 208:
                    return "Accomodation";
                case 209:
                    return "Agreement";
                case 210:
                    return "Airplane";
                case 211:
                    return "Approval Stamp";
                case 212:
                    return "Assembly";
                case 213:
                    return "Bicycle";
                case 214:
                    return "Blueprints";
                case 215:
                    return "Calendar";
                case 216:
                    return "Car Rental";
                case 217:
                    return "Car";
                case 218:
                    return "Cargo Ship";
                case 219:
                    return "Chef";
                case 220:
                    return "Compass";
                case 221:
                    return "Delivery Man";
                case 222:
                    return "Delivery Points";
                case 223:
                    return "Delivery Truck General";
                case 224:
                    return "Delivery Truck Mail";
                case 225:
                    return "Drivers License";
                case 226:
                    return "Dryer";
                case 227:
                    return "Factory";
                case 228:
                    return "First Class - Blue";
                case 229:
                    return "Flight Attendant";
                case 230:
                    return "Flight Team";
                case 231:
                    return "GPS";
                case 232:
                    return "Hazard";
                case 233:
                    return "Heart";
                case 234:
                    return "Helicopter";
                case 235:
                    return "Home";
                case 236:
                    return "Hotel Phone";
                case 237:
                    return "Hotel";
                case 238:
                    return "Insurance";
                case 239:
                    return "Landscaping";
                case 240:
                    return "Management";
                case 241:
                    return "Passport";
                case 242:
                    return "Pilot";
                case 243:
                    return "Reservations";
                case 244:
                    return "Room";
                case 245:
                    return "Services";
                case 246:
                    return "Shipping Crate";
                case 247:
                    return "Shipping Envelope";
                case 248:
                    return "Shipping Routes";
                case 249:
                    return "Snacks";
                case 250:
                    return "Speedometer";
                case 251:
                    return "Stopwatch";
                case 252:
                    return "Symbol Accomodation";
                case 253:
                    return "Symbol Bar";
                case 254:
                    return "Taxi Cab";
                case 255:
                    return "Tour Bus";
                case 256:
                    return "Tourists Male";
                case 257:
                    return "Towels";
                case 258:
                    return "Travel Suitcase";
                case 259:
                    return "Umbrella";
                case 260:
                    return "Weather Partially Cloudy";
                case 261:
                    return "Weather Rainy";
                case 262:
                    return "Weather Sunny";
                // Counters outside 1 to 262 get an empty caption, so such a row would show no text
                // in the small icon and details views.
                default:
                    return "";
            }
        }

        /// <summary>
        /// Selected index on listview has changed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lvIcons_SelectedIndexChanged(object sender, EventArgs e)
        {
            // All three lists share this handler, and setting Selected in MarkListViewSelectedItem
            // raises SelectedIndexChanged on each list it touches. Detaching the handler first
            // keeps those mirrored changes from re-entering this method.
            lvIconsSmall.SelectedIndexChanged -= new EventHandler(lvIcons_SelectedIndexChanged);
            lvIconsLarge.SelectedIndexChanged -= new EventHandler(lvIcons_SelectedIndexChanged);
            lvIconsDetails.SelectedIndexChanged -= new EventHandler(lvIcons_SelectedIndexChanged);

            // The sender is the list the user changed. The cast holds because only the three list
            // views subscribe to this handler in InitializeComponent.
            ListView currentListView = (ListView)sender;
            // A ListView can raise this event while no item is selected, such as between clearing
            // the old item and selecting the new one. OK is then disabled until an event arrives
            // with a selection.
            btnSelect.Enabled = currentListView.SelectedItems.Count > 0;

            if (btnSelect.Enabled)
            {
                // Row positions match across the lists, so the sender's index picks the same icon
                // in each one. The sender is marked as well, which keeps its row selected and
                // scrolls it into view.
                MarkListViewSelectedItem(lvIconsSmall, currentListView.SelectedItems[0].Index);
                MarkListViewSelectedItem(lvIconsLarge, currentListView.SelectedItems[0].Index);
                MarkListViewSelectedItem(lvIconsDetails, currentListView.SelectedItems[0].Index);
            }

            // Reattaches one subscription per list, restoring the single one InitializeComponent
            // added. These lines must come after every Mark call so that none of those calls
            // re-enters the handler.
            lvIconsSmall.SelectedIndexChanged += new EventHandler(lvIcons_SelectedIndexChanged);
            lvIconsLarge.SelectedIndexChanged += new EventHandler(lvIcons_SelectedIndexChanged);
            lvIconsDetails.SelectedIndexChanged += new EventHandler(lvIcons_SelectedIndexChanged);
        }

        /// <summary>
        /// Marks the specified item in the specified ListView as selected.
        /// </summary>
        /// <param name="lView">ListView containing item to mark</param>
        /// <param name="iSelectedItem">item index in this ListView</param>
        private void MarkListViewSelectedItem(ListView lView, int iSelectedItem)
        {
            // With MultiSelect off, selecting this item clears any earlier selection in the same
            // list.
            lView.Items[iSelectedItem].Selected = true;
            // Focus moves with the selection, so keyboard navigation continues from this row when
            // the user switches to this list's tab.
            lView.Items[iSelectedItem].Focused = true;
            // Each list keeps its own scroll position, so this brings the mirrored row into view.
            // HideSelection is off, so the highlight stays visible while the list lacks focus.
            lView.EnsureVisible(iSelectedItem);
        }

        /// <summary>
        /// Repaint bottom button panel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void panelBottomButtonsContainer_Paint(object sender, PaintEventArgs e)
        {
            // The colour is a light blue close to the panel's own background colour set in
            // InitializeComponent.
            Pen border = new Pen(Color.FromArgb(160, 196, 235), 1);
            // Draws a 1-pixel line along the panel's top edge, from x = 0 to the panel's width at
            // y = 0, separating the buttons from the tabs above.
            e.Graphics.DrawLine(border, 0, 0, panelBottomButtonsContainer.Width, 0);
        }

        /// <summary>
        /// Key press event happened.  
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void IconSelectionForm_KeyDown(object sender, KeyEventArgs e)
        {
            //Cancel form
            if (e.KeyCode == Keys.Escape)
            {
                // The Escape handler is attached to the form, both buttons, the tab control and
                // each list view, so it fires whichever control has focus. Setting DialogResult
                // before Close makes ShowDialog return Cancel.
                DialogResult = DialogResult.Cancel;
                Close();
            }
        }

        #endregion Event handling

        #region Clean-up

        /// <summary>
        /// Releases the component container and then lets the base form dispose itself and its
        /// child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The container is released only on an explicit Dispose call, where disposing is true,
            // and only when it was created.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // Always runs, whatever the container state, so the form's own resources are released.
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer layout: builds the controls, shows the Large Icons tab first, and subscribes
        /// every list to the shared selection and Escape handlers. The button panel is added to
        /// Controls after the tab panel, so docking lays it out at the bottom first and the tab
        /// panel fills what remains. Each list gets a group, but ShowGroups is false, so items
        /// appear ungrouped.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IconSelectionForm));
            System.Windows.Forms.ListViewGroup listViewGroup10 = new System.Windows.Forms.ListViewGroup("SafeWallet card icons", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup listViewGroup11 = new System.Windows.Forms.ListViewGroup("SafeWallet card icons", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup listViewGroup12 = new System.Windows.Forms.ListViewGroup("SafeWallet card icons", System.Windows.Forms.HorizontalAlignment.Left);
            this.panelBottomButtonsContainer = new System.Windows.Forms.Panel();
            this.button1 = new DevExpress.XtraEditors.SimpleButton();
            this.btnSelect = new DevExpress.XtraEditors.SimpleButton();
            this.panelIconTabsContainer = new System.Windows.Forms.Panel();
            this.xtraTabControl = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPageLargeIcons = new DevExpress.XtraTab.XtraTabPage();
            this.lvIconsLarge = new System.Windows.Forms.ListView();
            this.xtraTabPageSmallIcons = new DevExpress.XtraTab.XtraTabPage();
            this.lvIconsSmall = new System.Windows.Forms.ListView();
            this.xtraTabPageDetails = new DevExpress.XtraTab.XtraTabPage();
            this.lvIconsDetails = new System.Windows.Forms.ListView();
            this.panelBottomButtonsContainer.SuspendLayout();
            this.panelIconTabsContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl)).BeginInit();
            this.xtraTabControl.SuspendLayout();
            this.xtraTabPageLargeIcons.SuspendLayout();
            this.xtraTabPageSmallIcons.SuspendLayout();
            this.xtraTabPageDetails.SuspendLayout();
            this.SuspendLayout();
            //
            // panelBottomButtonsContainer
            //
            this.panelBottomButtonsContainer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.panelBottomButtonsContainer.Controls.Add(this.button1);
            this.panelBottomButtonsContainer.Controls.Add(this.btnSelect);
            this.panelBottomButtonsContainer.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottomButtonsContainer.Location = new System.Drawing.Point(0, 385);
            this.panelBottomButtonsContainer.Name = "panelBottomButtonsContainer";
            this.panelBottomButtonsContainer.Size = new System.Drawing.Size(422, 42);
            this.panelBottomButtonsContainer.TabIndex = 6;
            this.panelBottomButtonsContainer.Paint += new System.Windows.Forms.PaintEventHandler(this.panelBottomButtonsContainer_Paint);
            //
            // button1
            //
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button1.Location = new System.Drawing.Point(340, 10);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 4;
            this.button1.Text = "Cancel";
            this.button1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.IconSelectionForm_KeyDown);
            //
            // btnSelect
            //
            this.btnSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSelect.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSelect.Enabled = false;
            this.btnSelect.Location = new System.Drawing.Point(259, 10);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(75, 23);
            this.btnSelect.TabIndex = 2;
            this.btnSelect.Text = "OK";
            this.btnSelect.KeyDown += new System.Windows.Forms.KeyEventHandler(this.IconSelectionForm_KeyDown);
            //
            // panelIconTabsContainer
            //
            this.panelIconTabsContainer.Controls.Add(this.xtraTabControl);
            this.panelIconTabsContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelIconTabsContainer.Location = new System.Drawing.Point(0, 0);
            this.panelIconTabsContainer.Name = "panelIconTabsContainer";
            this.panelIconTabsContainer.Padding = new System.Windows.Forms.Padding(4);
            this.panelIconTabsContainer.Size = new System.Drawing.Size(422, 385);
            this.panelIconTabsContainer.TabIndex = 7;
            //
            // xtraTabControl
            //
            this.xtraTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl.Location = new System.Drawing.Point(4, 4);
            this.xtraTabControl.LookAndFeel.SkinName = "Blue";
            this.xtraTabControl.Margin = new System.Windows.Forms.Padding(4);
            this.xtraTabControl.Name = "xtraTabControl";
            this.xtraTabControl.Padding = new System.Windows.Forms.Padding(2);
            this.xtraTabControl.SelectedTabPage = this.xtraTabPageLargeIcons;
            this.xtraTabControl.Size = new System.Drawing.Size(414, 377);
            this.xtraTabControl.TabIndex = 8;
            this.xtraTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
                                                                                            this.xtraTabPageSmallIcons,
                                                                                            this.xtraTabPageLargeIcons,
                                                                                            this.xtraTabPageDetails});
            this.xtraTabControl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.IconSelectionForm_KeyDown);
            //
            // xtraTabPageLargeIcons
            //
            this.xtraTabPageLargeIcons.Controls.Add(this.lvIconsLarge);
            this.xtraTabPageLargeIcons.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.xtraTabPageLargeIcons.Image = ((System.Drawing.Image)(resources.GetObject("xtraTabPageLargeIcons.Image")));
            this.xtraTabPageLargeIcons.Name = "xtraTabPageLargeIcons";
            this.xtraTabPageLargeIcons.Size = new System.Drawing.Size(405, 345);
            this.xtraTabPageLargeIcons.Text = "  Large Icons";
            //
            // lvIconsLarge
            //
            this.lvIconsLarge.Alignment = System.Windows.Forms.ListViewAlignment.SnapToGrid;
            this.lvIconsLarge.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvIconsLarge.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvIconsLarge.FullRowSelect = true;
            listViewGroup10.Header = "SafeWallet card icons";
            listViewGroup10.Name = "lvgIcons";
            this.lvIconsLarge.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
                                                                                            listViewGroup10});
            this.lvIconsLarge.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvIconsLarge.HideSelection = false;
            this.lvIconsLarge.LabelWrap = false;
            this.lvIconsLarge.Location = new System.Drawing.Point(0, 0);
            this.lvIconsLarge.MultiSelect = false;
            this.lvIconsLarge.Name = "lvIconsLarge";
            this.lvIconsLarge.ShowGroups = false;
            this.lvIconsLarge.Size = new System.Drawing.Size(405, 345);
            this.lvIconsLarge.TabIndex = 5;
            this.lvIconsLarge.UseCompatibleStateImageBehavior = false;
            this.lvIconsLarge.SelectedIndexChanged += new System.EventHandler(this.lvIcons_SelectedIndexChanged);
            this.lvIconsLarge.KeyDown += new System.Windows.Forms.KeyEventHandler(this.IconSelectionForm_KeyDown);
            //
            // xtraTabPageSmallIcons
            //
            this.xtraTabPageSmallIcons.Controls.Add(this.lvIconsSmall);
            this.xtraTabPageSmallIcons.Image = ((System.Drawing.Image)(resources.GetObject("xtraTabPageSmallIcons.Image")));
            this.xtraTabPageSmallIcons.Name = "xtraTabPageSmallIcons";
            this.xtraTabPageSmallIcons.Size = new System.Drawing.Size(405, 345);
            this.xtraTabPageSmallIcons.Text = " Small Icons";
            //
            // lvIconsSmall
            //
            this.lvIconsSmall.Alignment = System.Windows.Forms.ListViewAlignment.SnapToGrid;
            this.lvIconsSmall.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvIconsSmall.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvIconsSmall.FullRowSelect = true;
            listViewGroup11.Header = "SafeWallet card icons";
            listViewGroup11.Name = "lvgIcons";
            this.lvIconsSmall.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
                                                                                            listViewGroup11});
            this.lvIconsSmall.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvIconsSmall.HideSelection = false;
            this.lvIconsSmall.LabelWrap = false;
            this.lvIconsSmall.Location = new System.Drawing.Point(0, 0);
            this.lvIconsSmall.MultiSelect = false;
            this.lvIconsSmall.Name = "lvIconsSmall";
            this.lvIconsSmall.ShowGroups = false;
            this.lvIconsSmall.Size = new System.Drawing.Size(405, 345);
            this.lvIconsSmall.TabIndex = 4;
            this.lvIconsSmall.UseCompatibleStateImageBehavior = false;
            this.lvIconsSmall.View = System.Windows.Forms.View.SmallIcon;
            this.lvIconsSmall.SelectedIndexChanged += new System.EventHandler(this.lvIcons_SelectedIndexChanged);
            this.lvIconsSmall.KeyDown += new System.Windows.Forms.KeyEventHandler(this.IconSelectionForm_KeyDown);
            //
            // xtraTabPageDetails
            //
            this.xtraTabPageDetails.Controls.Add(this.lvIconsDetails);
            this.xtraTabPageDetails.Image = ((System.Drawing.Image)(resources.GetObject("xtraTabPageDetails.Image")));
            this.xtraTabPageDetails.Name = "xtraTabPageDetails";
            this.xtraTabPageDetails.Size = new System.Drawing.Size(405, 345);
            this.xtraTabPageDetails.Text = " Details";
            //
            // lvIconsDetails
            //
            this.lvIconsDetails.Alignment = System.Windows.Forms.ListViewAlignment.SnapToGrid;
            this.lvIconsDetails.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvIconsDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvIconsDetails.FullRowSelect = true;
            listViewGroup12.Header = "SafeWallet card icons";
            listViewGroup12.Name = "lvgIcons";
            this.lvIconsDetails.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
                                                                                             listViewGroup12});
            this.lvIconsDetails.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvIconsDetails.HideSelection = false;
            this.lvIconsDetails.LabelWrap = false;
            this.lvIconsDetails.Location = new System.Drawing.Point(0, 0);
            this.lvIconsDetails.MultiSelect = false;
            this.lvIconsDetails.Name = "lvIconsDetails";
            this.lvIconsDetails.ShowGroups = false;
            this.lvIconsDetails.Size = new System.Drawing.Size(405, 345);
            this.lvIconsDetails.TabIndex = 6;
            this.lvIconsDetails.UseCompatibleStateImageBehavior = false;
            this.lvIconsDetails.View = System.Windows.Forms.View.Details;
            this.lvIconsDetails.SelectedIndexChanged += new System.EventHandler(this.lvIcons_SelectedIndexChanged);
            this.lvIconsDetails.KeyDown += new System.Windows.Forms.KeyEventHandler(this.IconSelectionForm_KeyDown);
            //
            // Form
            //
            this.Appearance.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.Appearance.Options.UseFont = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(422, 427);
            this.Controls.Add(this.panelIconTabsContainer);
            this.Controls.Add(this.panelBottomButtonsContainer);
            this.LookAndFeel.SkinName = "Blue";
            this.LookAndFeel.UseDefaultLookAndFeel = false;
            this.Name = "IconSelectionForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Icon Selector";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.IconSelectionForm_KeyDown);
            this.panelBottomButtonsContainer.ResumeLayout(false);
            this.panelIconTabsContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl)).EndInit();
            this.xtraTabControl.ResumeLayout(false);
            this.xtraTabPageLargeIcons.ResumeLayout(false);
            this.xtraTabPageSmallIcons.ResumeLayout(false);
            this.xtraTabPageDetails.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
