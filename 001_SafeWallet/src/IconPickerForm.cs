using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public sealed class IconPickerForm : BaseForm2
{
	private IContainer components = null;
	private Button btnCancel;
	private Button btnOk;
	private Button btnList;
	private Button btnIcons;
	private Button btnDetails;
	private ListView lvwImages;

	/// <summary>
	/// Back colour of whichever view button matches the current view; the other two view buttons
	/// get highlightColor, so exactly one of them is marked at a time.
	/// </summary>
	private Color selectedColor = Color.FromArgb(202, 230, 246);
	private Color highlightColor = Color.White;
	private Color borderColor = Color.FromArgb(127, 157, 185);

	/// <summary>
	/// The two image lists are shared with the caller and indexed by image number, so the image
	/// number a user picks is also the index into both lists.
	/// </summary>
	public IconPickerForm(ImageList smallImageList, ImageList largeImageList)
	{
		InitializeComponent();

		// The image lists are attached before any item is added, so every item's image index
		// resolves against them as soon as it is created.
		lvwImages.SmallImageList = smallImageList;
		lvwImages.LargeImageList = largeImageList;

		// Add column headers
		ColumnHeader columnHeader1 = new ColumnHeader();
		// The two columns are shown only in Details view. Their widths of 185 + 180 = 365 pixels
		// fit inside the 523-pixel-wide list.
		columnHeader1.Text = StringResources.DecodeString(1878243126);
		columnHeader1.Width = 185;
		lvwImages.Columns.Add(columnHeader1);

		ColumnHeader columnHeader2 = new ColumnHeader();
		columnHeader2.Text = StringResources.DecodeString(1878258127);
		columnHeader2.Width = 180;
		lvwImages.Columns.Add(columnHeader2);

		// Starts in large-icon view with the Icons button marked. This overrides the SmallIcon
		// view set in InitializeComponent. The handler ignores both of its arguments, so passing
		// nulls is allowed.
		btnIcons_Click(null, null);

		// Runs once, on an empty list. PopulateImageList reaches items by position, so running it
		// again would add subitems to the wrong items.
		PopulateImageList();
	}

	/// <summary>
	/// Only valid while an item is selected; with no selection, SelectedItems[0] throws. OK is
	/// enabled only while there is a selection, and MultiSelect is off, so [0] is the single chosen
	/// item.
	/// </summary>
	public int SelectedImageIndex()
	{
		return lvwImages.SelectedItems[0].ImageIndex;
	}

	/// <summary>
	/// Adds one row per image number, with the image's name and the name of its collection as a
	/// subitem.
	/// </summary>
	private void PopulateImageList()
	{
		// Numbering starts at 1, so image index 0 is never offered for selection.
		for (int iImage = (int)SafeWallet.EObjectIconIndexes.oiiSTORE_START_INDEX; iImage <= (int)SafeWallet.EObjectIconIndexes.oiiSTORE_END_INDEX; ++iImage)
		{
			lvwImages.Items.Add(StringForImage(iImage), iImage);
			// Items are numbered from 0 and images from 1, so image n is item n - 1. For example,
			// image 1 is item 0 and image 35 is item 34.
			lvwImages.Items[iImage - 1].SubItems.Add(ImageBook(iImage));
		}
	}

	/// <summary>
	/// Maps an image number to its collection label by range: 1-35, 36-64, 65-130, 131-154, 155-207
	/// and 208-262. Each range has to keep matching the order of the images in the image lists.
	/// </summary>
	private string ImageBook(int iImage)
	{
		if (iImage <= 35)
			return StringResources.DecodeString(1878260445);
		else if (iImage <= 64)
			return StringResources.DecodeString(1878260417);
		else if (iImage <= 130)
			return StringResources.DecodeString(1878260469);
		else if (iImage <= 154)
			return StringResources.DecodeString(1878260377);
		else if (iImage <= 207)
			return StringResources.DecodeString(1878260364);
		else if (iImage <= 262)
			return StringResources.DecodeString(1878260403);

		// Numbers outside 1-262, including 0 and negatives, belong to no collection and get an
		// empty label.
		return string.Empty;
	}

	/// <summary>
	/// One label per image number. The case numbers are the same image indexes used in the image
	/// lists, so inserting an image means renumbering every case after it.
	/// </summary>
	private string StringForImage(int iImage)
	{
		switch (iImage)
		{
			case 1: return StringResources.DecodeString(1878260316);
			case 2: return StringResources.DecodeString(1878260303);
			case 3: return StringResources.DecodeString(1878260342);
			case 4: return StringResources.DecodeString(1878260327);
			case 5: return StringResources.DecodeString(1878260241);
			case 6: return StringResources.DecodeString(1878260227);
			case 7: return StringResources.DecodeString(1878260274);
			case 8: return StringResources.DecodeString(1878260261);
			case 9: return StringResources.DecodeString(1878260181);
			case 10: return StringResources.DecodeString(1878260218);
			case 11: return StringResources.DecodeString(1878260194);
			case 12: return StringResources.DecodeString(1878260111);
			case 13: return StringResources.DecodeString(1878260148);
			case 14: return StringResources.DecodeString(1878260050);
			case 15: return StringResources.DecodeString(1878260093);
			case 16: return StringResources.DecodeString(1878260068);
			case 17: return StringResources.DecodeString(1878259981);
			case 18: return StringResources.DecodeString(1878260025);
			case 19: return StringResources.DecodeString(1878260018);
			case 20: return StringResources.DecodeString(1878260002);
			case 21: return StringResources.DecodeString(1878259927);
			case 22: return StringResources.DecodeString(1878259967);
			case 23: return StringResources.DecodeString(1878259941);
			case 24: return StringResources.DecodeString(1878259853);
			case 25: return StringResources.DecodeString(1878259901);
			case 26: return StringResources.DecodeString(1878259881);
			case 27: return StringResources.DecodeString(1878259879);
			case 28: return StringResources.DecodeString(1878259792);
			case 29: return StringResources.DecodeString(1878259790);
			case 30: return StringResources.DecodeString(1878259830);
			case 31: return StringResources.DecodeString(1878259728);
			case 32: return StringResources.DecodeString(1878259768);
			case 33: return StringResources.DecodeString(1878259747);
			case 34: return StringResources.DecodeString(1878132680);
			case 35: return StringResources.DecodeString(1878132733);
			case 36: return StringResources.DecodeString(1878132704);
			case 37: return StringResources.DecodeString(1878132628);
			case 38: return StringResources.DecodeString(1878132612);
			case 39: return StringResources.DecodeString(1878132662);
			case 40: return StringResources.DecodeString(1878132570);
			case 41: return StringResources.DecodeString(1878132555);
			case 42: return StringResources.DecodeString(1878132603);
			case 43: return StringResources.DecodeString(1878132588);
			case 44: return StringResources.DecodeString(1878132508);
			case 45: return StringResources.DecodeString(1878132502);
			case 46: return StringResources.DecodeString(1878132487);
			case 47: return StringResources.DecodeString(1878132535);
			case 48: return StringResources.DecodeString(1878132442);
			case 49: return StringResources.DecodeString(1878132430);
			case 50: return StringResources.DecodeString(1878132477);
			case 51: return StringResources.DecodeString(1878132376);
			case 52: return StringResources.DecodeString(1878132367);
			case 53: return StringResources.DecodeString(1878132408);
			case 54: return StringResources.DecodeString(1878132394);
			case 55: return StringResources.DecodeString(1878132319);
			case 56: return StringResources.DecodeString(1878132299);
			case 57: return StringResources.DecodeString(1878132349);
			case 58: return StringResources.DecodeString(1878132321);
			case 59: return StringResources.DecodeString(1878132243);
			case 60: return StringResources.DecodeString(1878132280);
			case 61: return StringResources.DecodeString(1878132268);
			case 62: return StringResources.DecodeString(1878132179);
			case 63: return StringResources.DecodeString(1878132218);
			case 64: return StringResources.DecodeString(1878132195);
			case 65: return StringResources.DecodeString(1878132107);
			case 66: return StringResources.DecodeString(1878132156);
			case 67: return StringResources.DecodeString(1878132138);
			case 68: return StringResources.DecodeString(1878132057);
			case 69: return StringResources.DecodeString(1878132055);
			case 70: return StringResources.DecodeString(1878132038);
			case 71: return StringResources.DecodeString(1878132083);
			case 72: return StringResources.DecodeString(1878132069);
			case 73: return StringResources.DecodeString(1878131980);
			case 74: return StringResources.DecodeString(1878132020);
			case 75: return StringResources.DecodeString(1878132007);
			case 76: return StringResources.DecodeString(1878131925);
			case 77: return StringResources.DecodeString(1878131911);
			case 78: return StringResources.DecodeString(1878131958);
			case 79: return StringResources.DecodeString(1878131943);
			case 80: return StringResources.DecodeString(1878131860);
			case 81: return StringResources.DecodeString(1878131847);
			case 82: return StringResources.DecodeString(1878199033);
			case 83: return StringResources.DecodeString(1878131873);
			case 84: return StringResources.DecodeString(1878131798);
			case 85: return StringResources.DecodeString(1878131837);
			case 86: return StringResources.DecodeString(1878131823);
			case 87: return StringResources.DecodeString(1878131742);
			case 88: return StringResources.DecodeString(1878131769);
			case 89: return StringResources.DecodeString(1878131767);
			case 90: return StringResources.DecodeString(1878131679);
			case 91: return StringResources.DecodeString(1878131705);
			case 92: return StringResources.DecodeString(1878131688);
			case 93: return StringResources.DecodeString(1878131609);
			case 94: return StringResources.DecodeString(1878131592);
			case 95: return StringResources.DecodeString(1878131590);
			case 96: return StringResources.DecodeString(1878131625);
			case 97: return StringResources.DecodeString(1878131622);
			case 98: return StringResources.DecodeString(1878131528);
			case 99: return StringResources.DecodeString(1878131577);
			case 100: return StringResources.DecodeString(1878131575);
			case 101: return StringResources.DecodeString(1878131557);
			case 102: return StringResources.DecodeString(1878212417);
			case 103: return StringResources.DecodeString(1878131486);
			case 104: return StringResources.DecodeString(1878131456);
			case 105: return StringResources.DecodeString(1878131517);
			case 106: return StringResources.DecodeString(1878131496);
			case 107: return StringResources.DecodeString(1878131492);
			case 108: return StringResources.DecodeString(1878131411);
			case 109: return StringResources.DecodeString(1878131397);
			case 110: return StringResources.DecodeString(1878131441);
			case 111: return StringResources.DecodeString(1878131428);
			case 112: return StringResources.DecodeString(1878131338);
			case 113: return StringResources.DecodeString(1878131390);
			case 114: return StringResources.DecodeString(1878131360);
			case 115: return StringResources.DecodeString(1878131295);
			case 116: return StringResources.DecodeString(1878131276);
			case 117: return StringResources.DecodeString(1878131315);
			case 118: return StringResources.DecodeString(1878131300);
			case 119: return StringResources.DecodeString(1878131216);
			case 120: return StringResources.DecodeString(1878131200);
			case 121: return StringResources.DecodeString(1878131253);
			case 122: return StringResources.DecodeString(1878131163);
			case 123: return StringResources.DecodeString(1878131150);
			case 124: return StringResources.DecodeString(1878131188);
			case 125: return StringResources.DecodeString(1878131175);
			case 126: return StringResources.DecodeString(1878131094);
			case 127: return StringResources.DecodeString(1878131079);
			case 128: return StringResources.DecodeString(1878198999);
			case 129: return StringResources.DecodeString(1878131123);
			case 130: return StringResources.DecodeString(1878131108);
			case 131: return StringResources.DecodeString(1878131018);
			case 132: return StringResources.DecodeString(1878131068);
			case 133: return StringResources.DecodeString(1878131040);
			case 134: return StringResources.DecodeString(1878130975);
			case 135: return StringResources.DecodeString(1878130959);
			case 136: return StringResources.DecodeString(1878130998);
			case 137: return StringResources.DecodeString(1878130906);
			case 138: return StringResources.DecodeString(1878130889);
			case 139: return StringResources.DecodeString(1878130885);
			case 140: return StringResources.DecodeString(1878130923);
			case 141: return StringResources.DecodeString(1878130843);
			case 142: return StringResources.DecodeString(1878130836);
			case 143: return StringResources.DecodeString(1878130821);
			case 144: return StringResources.DecodeString(1878130867);
			case 145: return StringResources.DecodeString(1878130769);
			case 146: return StringResources.DecodeString(1878130763);
			case 147: return StringResources.DecodeString(1878130801);
			case 148: return StringResources.DecodeString(1878130713);
			case 149: return StringResources.DecodeString(1878130703);
			case 150: return StringResources.DecodeString(1878130737);
			case 151: return StringResources.DecodeString(1878130725);
			case 152: return StringResources.DecodeString(1878134729);
			case 153: return StringResources.DecodeString(1878134776);
			case 154: return StringResources.DecodeString(1878134763);
			case 155: return StringResources.DecodeString(1878134759);
			case 156: return StringResources.DecodeString(1878134678);
			case 157: return StringResources.DecodeString(1878134717);
			case 158: return StringResources.DecodeString(1878134696);
			case 159: return StringResources.DecodeString(1878132055);
			case 160: return StringResources.DecodeString(1878134693);
			case 161: return StringResources.DecodeString(1878134611);
			case 162: return StringResources.DecodeString(1878134607);
			case 163: return StringResources.DecodeString(1878134644);
			case 164: return StringResources.DecodeString(1878134556);
			case 165: return StringResources.DecodeString(1878134542);
			case 166: return StringResources.DecodeString(1878134588);
			case 167: return StringResources.DecodeString(1878134583);
			case 168: return StringResources.DecodeString(1878134567);
			case 169: return StringResources.DecodeString(1878134482);
			case 170: return StringResources.DecodeString(1878134470);
			case 171: return StringResources.DecodeString(1878134499);
			case 172: return StringResources.DecodeString(1878134413);
			case 173: return StringResources.DecodeString(1878134461);
			case 174: return StringResources.DecodeString(1878134445);
			case 175: return StringResources.DecodeString(1878134357);
			case 176: return StringResources.DecodeString(1878134338);
			case 177: return StringResources.DecodeString(1878134386);
			case 178: return StringResources.DecodeString(1878134383);
			case 179: return StringResources.DecodeString(1878134301);
			case 180: return StringResources.DecodeString(1878198391);
			case 181: return StringResources.DecodeString(1878134273);
			case 182: return StringResources.DecodeString(1878134320);
			case 183: return StringResources.DecodeString(1878134316);
			case 184: return StringResources.DecodeString(1878134233);
			case 185: return StringResources.DecodeString(1878134226);
			case 186: return StringResources.DecodeString(1878134209);
			case 187: return StringResources.DecodeString(1878134268);
			case 188: return StringResources.DecodeString(1878134253);
			case 189: return StringResources.DecodeString(1878134247);
			case 190: return StringResources.DecodeString(1878134154);
			case 191: return StringResources.DecodeString(1878134200);
			case 192: return StringResources.DecodeString(1878134187);
			case 193: return StringResources.DecodeString(1878134181);
			case 194: return StringResources.DecodeString(1878134100);
			case 195: return StringResources.DecodeString(1878134086);
			case 196: return StringResources.DecodeString(1878134132);
			case 197: return StringResources.DecodeString(1878134117);
			case 198: return StringResources.DecodeString(1878134033);
			case 199: return StringResources.DecodeString(1878134026);
			case 200: return StringResources.DecodeString(1878134074);
			case 201: return StringResources.DecodeString(1878134058);
			case 202: return StringResources.DecodeString(1878133975);
			case 203: return StringResources.DecodeString(1878134014);
			case 204: return StringResources.DecodeString(1878133986);
			case 205: return StringResources.DecodeString(1878133897);
			case 206: return StringResources.DecodeString(1878133895);
			case 207: return StringResources.DecodeString(1878133931);
			case 208: return StringResources.DecodeString(1878133833);
			case 209: return StringResources.DecodeString(1878133882);
			case 210: return StringResources.DecodeString(1878133866);
			case 211: return StringResources.DecodeString(1878133787);
			case 212: return StringResources.DecodeString(1878133774);
			case 213: return StringResources.DecodeString(1878133823);
			case 214: return StringResources.DecodeString(1878133805);
			case 215: return StringResources.DecodeString(1878133724);
			case 216: return StringResources.DecodeString(1878133709);
			case 217: return StringResources.DecodeString(1878133756);
			case 218: return StringResources.DecodeString(1878133750);
			case 219: return StringResources.DecodeString(1878133657);
			case 220: return StringResources.DecodeString(1878133650);
			case 221: return StringResources.DecodeString(1878133632);
			case 222: return StringResources.DecodeString(1878133685);
			case 223: return StringResources.DecodeString(1878133595);
			case 224: return StringResources.DecodeString(1878133574);
			case 225: return StringResources.DecodeString(1878133600);
			case 226: return StringResources.DecodeString(1878133526);
			case 227: return StringResources.DecodeString(1878133506);
			case 228: return StringResources.DecodeString(1878133552);
			case 229: return StringResources.DecodeString(1878133467);
			case 230: return StringResources.DecodeString(1878133440);
			case 231: return StringResources.DecodeString(1878133490);
			case 232: return StringResources.DecodeString(1878133484);
			case 233: return StringResources.DecodeString(1878133403);
			case 234: return StringResources.DecodeString(1878133399);
			case 235: return StringResources.DecodeString(1878134316);
			case 236: return StringResources.DecodeString(1878133382);
			case 237: return StringResources.DecodeString(1878133416);
			case 238: return StringResources.DecodeString(1878133412);
			case 239: return StringResources.DecodeString(1878133332);
			case 240: return StringResources.DecodeString(1878133318);
			case 241: return StringResources.DecodeString(1878133353);
			case 242: return StringResources.DecodeString(1878133350);
			case 243: return StringResources.DecodeString(1878133266);
			case 244: return StringResources.DecodeString(1878133255);
			case 245: return StringResources.DecodeString(1878133296);
			case 246: return StringResources.DecodeString(1878133281);
			case 247: return StringResources.DecodeString(1878133204);
			case 248: return StringResources.DecodeString(1878133244);
			case 249: return StringResources.DecodeString(1878133218);
			case 250: return StringResources.DecodeString(1878133137);
			case 251: return StringResources.DecodeString(1878133123);
			case 252: return StringResources.DecodeString(1878133171);
			case 253: return StringResources.DecodeString(1878133085);
			case 254: return StringResources.DecodeString(1878133068);
			case 255: return StringResources.DecodeString(1878133117);
			case 256: return StringResources.DecodeString(1878133098);
			case 257: return StringResources.DecodeString(1878133022);
			case 258: return StringResources.DecodeString(1878133005);
			case 259: return StringResources.DecodeString(1878133043);
			case 260: return StringResources.DecodeString(1878133024);
			case 261: return StringResources.DecodeString(1878132929);
			case 262: return StringResources.DecodeString(1878132981);
			// Any number outside 1-262 gets an empty label and no error.
			default: return string.Empty;
		}
	}

	void lvwImages_SelectedIndexChanged(object sender, EventArgs e)
	{
		// This handler keeps SelectedImageIndex's precondition for the OK path, because OK cannot
		// be pressed without a selection.
		btnOk.Enabled = (lvwImages.SelectedItems.Count > 0);
	}

	/// <summary>
	/// This handler is hooked to every button, to the list and to the form. The form's own KeyDown
	/// fires only when the form itself has focus, so Escape has to be caught on each control.
	/// </summary>
	private void IconPickerForm_KeyDown(object sender, KeyEventArgs e)
	{
		if (e.KeyCode == Keys.Escape)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}
	}

	/// <summary>
	/// The list has BorderStyle.None, so the form paints its one-pixel frame here.
	/// </summary>
	private void IconPickerForm_Paint(object sender, PaintEventArgs e)
	{
		Pen borderPen = new Pen(borderColor, 1);
		// DrawRectangle covers width + 1 pixels, so x = Left - 1 with width Width + 1 ends at Left
		// + Width. The frame therefore sits exactly one pixel outside the list on every side.
		Rectangle borderRect = new Rectangle(lvwImages.Left - 1, lvwImages.Top - 1, lvwImages.Width + 1, lvwImages.Height + 1);
		e.Graphics.DrawRectangle(borderPen, borderRect);
	}

	/// <summary>
	/// List view uses View.SmallIcon rather than View.List; only the button colours tell the views
	/// apart.
	/// </summary>
	private void btnList_Click(object sender, EventArgs e)
	{
		btnList.BackColor = selectedColor;
		btnIcons.BackColor = highlightColor;
		btnDetails.BackColor = highlightColor;

		lvwImages.View = View.SmallIcon;
	}

	private void btnIcons_Click(object sender, EventArgs e)
	{
		btnList.BackColor = highlightColor;
		btnIcons.BackColor = selectedColor;
		btnDetails.BackColor = highlightColor;

		lvwImages.View = View.LargeIcon;
	}
	private void btnDetails_Click(object sender, EventArgs e)
	{
		btnList.BackColor = highlightColor;
		btnIcons.BackColor = highlightColor;
		btnDetails.BackColor = selectedColor;

		lvwImages.View = View.Details;
	}

	/// <summary>
	/// Closes with OK even though the OK button is bypassed. Callers still rely on a selected item
	/// when they read SelectedImageIndex.
	/// </summary>
	private void lvwImages_DoubleClick(object sender, EventArgs e)
	{
		DialogResult = DialogResult.OK;
		Close();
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
	/// Layout for the dialog. The list's group is defined but ShowGroups is false, so it has no
	/// effect. OK starts disabled until an item is selected.
	/// </summary>
	private void InitializeComponent()
	{
		ListViewGroup listViewGroup1 = new ListViewGroup("Images by Collection", HorizontalAlignment.Left);
		this.btnCancel = new System.Windows.Forms.Button();
		this.btnOk = new System.Windows.Forms.Button();
		this.btnDetails = new System.Windows.Forms.Button();
		this.btnIcons = new System.Windows.Forms.Button();
		this.btnList = new System.Windows.Forms.Button();
		this.lvwImages = new System.Windows.Forms.ListView();
		this.SuspendLayout();
		// 
		// btnCancel
		// 
		this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		this.btnCancel.BackColor = System.Drawing.Color.Transparent;
		this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.btnCancel.Location = new System.Drawing.Point(433, 456);
		this.btnCancel.Name = "btnCancel";
		this.btnCancel.Size = new System.Drawing.Size(105, 25);
		this.btnCancel.TabIndex = 13;
		this.btnCancel.Text = "Cancel";
		this.btnCancel.UseVisualStyleBackColor = false;
		this.btnCancel.KeyDown += new System.Windows.Forms.KeyEventHandler(this.IconPickerForm_KeyDown);
		// 
		// btnOk
		// 
		this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		this.btnOk.BackColor = System.Drawing.Color.Transparent;
		this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
		this.btnOk.Enabled = false;
		this.btnOk.Location = new System.Drawing.Point(322, 456);
		this.btnOk.Name = "btnOk";
		this.btnOk.Size = new System.Drawing.Size(105, 25);
		this.btnOk.TabIndex = 12;
		this.btnOk.Text = "OK";
		this.btnOk.UseVisualStyleBackColor = false;
		this.btnOk.KeyDown += new System.Windows.Forms.KeyEventHandler(this.IconPickerForm_KeyDown);
		// 
		// btnDetails
		// 
		this.btnDetails.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
		this.btnDetails.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		this.btnDetails.Image = ImageResources2.Image074();
		this.btnDetails.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
		this.btnDetails.Location = new System.Drawing.Point(160, 58);
		this.btnDetails.Name = "btnDetails";
		this.btnDetails.Size = new System.Drawing.Size(70, 25);
		this.btnDetails.TabIndex = 16;
		this.btnDetails.Text = "Details";
		this.btnDetails.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
		this.btnDetails.UseVisualStyleBackColor = true;
		this.btnDetails.Click += new System.EventHandler(this.btnDetails_Click);
		this.btnDetails.KeyDown += new System.Windows.Forms.KeyEventHandler(this.IconPickerForm_KeyDown);
		// 
		// btnIcons
		// 
		this.btnIcons.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
		this.btnIcons.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		this.btnIcons.Image = ImageResources2.Image075();
		this.btnIcons.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
		this.btnIcons.Location = new Point(87, 58);
		this.btnIcons.Margin = new Padding(0);
		this.btnIcons.Name = "btnIcons";
		this.btnIcons.Size = new System.Drawing.Size(70, 25);
		this.btnIcons.TabIndex = 15;
		this.btnIcons.Text = "Icons";
		this.btnIcons.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
		this.btnIcons.UseVisualStyleBackColor = true;
		this.btnIcons.Click += new System.EventHandler(this.btnIcons_Click);
		this.btnIcons.KeyDown += new System.Windows.Forms.KeyEventHandler(this.IconPickerForm_KeyDown);
		// 
		// btnList
		// 
		this.btnList.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
		this.btnList.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		this.btnList.Image = ImageResources2.Image076();
		this.btnList.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
		this.btnList.Location = new System.Drawing.Point(14, 58);
		this.btnList.Name = "btnList";
		this.btnList.Size = new System.Drawing.Size(70, 25);
		this.btnList.TabIndex = 14;
		this.btnList.Text = "List";
		this.btnList.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
		this.btnList.UseVisualStyleBackColor = true;
		this.btnList.Click += new System.EventHandler(this.btnList_Click);
		this.btnList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.IconPickerForm_KeyDown);
		// 
		// lvwImages
		// 
		this.lvwImages.Alignment = System.Windows.Forms.ListViewAlignment.SnapToGrid;
		this.lvwImages.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
		this.lvwImages.BorderStyle = System.Windows.Forms.BorderStyle.None;
		this.lvwImages.FullRowSelect = true;
		listViewGroup1.Header = "Images by Collection";
		listViewGroup1.Name = "Images As Group";
		this.lvwImages.Groups.AddRange(new ListViewGroup[] {
            listViewGroup1});
		this.lvwImages.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
		this.lvwImages.HideSelection = false;
		this.lvwImages.LabelWrap = false;
		this.lvwImages.Location = new System.Drawing.Point(15, 97);
		this.lvwImages.Margin = new System.Windows.Forms.Padding(0);
		this.lvwImages.MultiSelect = false;
		this.lvwImages.Name = "lvwImages";
		this.lvwImages.ShowGroups = false;
		this.lvwImages.Size = new System.Drawing.Size(523, 339);
		this.lvwImages.TabIndex = 17;
		this.lvwImages.UseCompatibleStateImageBehavior = false;
		this.lvwImages.View = System.Windows.Forms.View.SmallIcon;
		this.lvwImages.SelectedIndexChanged += new System.EventHandler(this.lvwImages_SelectedIndexChanged);
		this.lvwImages.DoubleClick += new System.EventHandler(this.lvwImages_DoubleClick);
		this.lvwImages.KeyDown += new System.Windows.Forms.KeyEventHandler(this.IconPickerForm_KeyDown);
		// 
		// IconPickerForm
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
		this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
		this.Caption = "Images";
		this.ClientSize = new System.Drawing.Size(550, 491);
		this.Controls.Add(this.lvwImages);
		this.Controls.Add(this.btnDetails);
		this.Controls.Add(this.btnIcons);
		this.Controls.Add(this.btnList);
		this.Controls.Add(this.btnCancel);
		this.Controls.Add(this.btnOk);
		this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
		this.Name = "SelectImageForm";
		this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		this.Text = "Images";
		this.Paint += new System.Windows.Forms.PaintEventHandler(this.IconPickerForm_Paint);
		this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.IconPickerForm_KeyDown);
		this.ResumeLayout(false);

	}
}
