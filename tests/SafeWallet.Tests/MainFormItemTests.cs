using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars;
using Xunit;
using static SafeWallet.CPreFilterMessageMonitor.Win32Message;

namespace SafeWallet.Tests
{
    // The wallet program's item jobs (folders, cards, templates, clipboard, drag and drop,
    // favourites, search, password generator) started from its ribbon, menus, keys and views as
    // a user starts them, with the wallet file checked on disk afterwards.
    public class MainFormItemTests : IDisposable
    {
        // Settings and the custom templates go to the test's folder (the harness).
        private readonly CMainFormHarness m_Program = new CMainFormHarness();
        private string m_WalletFile;

        public MainFormItemTests()
        {
            // Cards show in the list.
            CSettings.Get.IncludeCardsDisplay = CExpandedView.eicdNoFoldersCards;
        }

        public void Dispose()
        {
            m_Program.Dispose();
        }

        // The wallet "Home" with the folders Business and Personal; Personal holds the card Mail.
        private void Start()
        {
            m_WalletFile = Path.Combine(m_Program.Folder, "Home.swlt");
            CWallet wallet = m_Program.DataManager.AddWallet(m_WalletFile, CDataManager.CURRENT_WALLET_FILE_VERSION, Guid.NewGuid(), CAppConvertor.EpochTimeToDateTime(int.MinValue), CMainFormHarness.PASSWORD);
            wallet.Caption = "Home";
            wallet.AddFolder("Business", (int)EObjectIconIndexes.oiiFOLDER_ICON_IDX, Guid.NewGuid());
            CCard card = new CCard(CWallet.EWalletType.wtNormal);
            card.Caption = "Mail";
            card.AddProperty("Web Address", "http://mail.example.com", CFileObject.EFileObjectType.botCpWebAddress);
            card.AddProperty("Password", "pw1234", CFileObject.EFileObjectType.botCpPassword);
            card.AddProperty("Note", "first\r\nsecond", CFileObject.EFileObjectType.botCpNote);
            wallet.AddFolder("Personal", (int)EObjectIconIndexes.oiiFOLDER_ICON_IDX, Guid.NewGuid()).Add(card);
            m_Program.DataManager.CloseWallet(ref wallet);
            m_Program.Start(m_WalletFile);

            // The program reads its fixed templates from its own folder; under the test host that
            // is the host's, so they are read from the test's output folder, where the build
            // copies them.
            CWallet fixedTemplates;
            Assert.Equal(EAppErrors.aeNoError, m_Program.DataManager.LoadWalletFromFile(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "0403020106050807090a0b0c0d0e0f10.english.tpt"), "SWTemplates", false, false, out fixedTemplates, CWallet.EWalletType.wtFixedTemplate, null));
            typeof(CTemplates).GetField("FixedTemplates", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(Field<CTemplates>("Templates"), fixedTemplates);
        }

        private T Field<T>(string name)
        {
            return (T)typeof(MainForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(m_Program.Form);
        }

        // Raises a control's event the way Windows Forms raises it for a click, key or drop.
        private static void Raise(object target, string onEvent, EventArgs e)
        {
            target.GetType().GetMethod(onEvent, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e.GetType() }, null).Invoke(target, new object[] { e });
        }

        // A double-click on a list's row, as the mouse's messages reach the list's item area
        // (0x203 is the double-click message).
        private static void DoubleClickItem(ListView list, ListViewItem item)
        {
            Control items = (Control)typeof(ListView).GetField("item_control", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(list);
            Point point = items.PointToClient(list.PointToScreen(new Point(item.Bounds.X + 4, item.Bounds.Y + item.Bounds.Height / 2)));
            SendMouseMessages(items, point, (int)WM_LBUTTONDOWN, (int)WM_LBUTTONUP, 0x203, (int)WM_LBUTTONUP);
        }

        // The left button's messages at a point of the control, the button held down in all but
        // the button-up ones.
        private static void SendMouseMessages(Control control, Point point, params int[] messages)
        {
            MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);
            foreach (int message in messages)
                wndProc.Invoke(control, new object[] { Message.Create(control.Handle, message, (IntPtr)(message == (int)WM_LBUTTONUP ? 0 : 1), (IntPtr)((point.Y << 16) | point.X)) });
        }

        // A click on a ribbon or application menu item, as its button raises it.
        private void ClickItem(string name)
        {
            typeof(BarItem).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Field<BarItem>(name), null);
        }

        private bool PressKey(Keys keys)
        {
            Message msg = Message.Create(m_Program.Form.Handle, (int)WM_KEYDOWN, (IntPtr)(int)(keys & Keys.KeyCode), IntPtr.Zero);
            return (bool)typeof(MainForm).GetMethod("ProcessCmdKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(m_Program.Form, new object[] { msg, keys });
        }

        // A click on a ribbon item's button, with the mouse messages that Windows Forms gets.
        private void ClickRibbonButton(string name)
        {
            BarItem item = Field<BarItem>(name);
            Control button = AllControls(Field<Control>("ribbonControl1")).Single(c => c.GetType().Name == "BarItemButton" && c.GetType().GetProperty("Item").GetValue(c) == item);
            SendMouseMessages(button, new Point(5, 5), (int)WM_LBUTTONDOWN, (int)WM_LBUTTONUP);
        }

        private static IEnumerable<Control> AllControls(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(AllControls(c)));
        }

        // A click on the Templates button of the outlook bar.
        private TreeView ShowTemplates()
        {
            Control outlookBar = CMainFormHarness.Find<Control>(m_Program.Form, "OutlookBar");
            int buttonHeight = (int)outlookBar.GetType().GetProperty("ButtonHeight").GetValue(outlookBar);
            Raise(outlookBar, "OnClick", new MouseEventArgs(MouseButtons.Left, 1, 5, buttonHeight + 3, 0));
            return CMainFormHarness.Find<TreeView>(m_Program.Form, "tvTemplates");
        }

        private CWallet ReadCustomTemplates()
        {
            CWallet custom;
            Assert.Equal(EAppErrors.aeNoError, m_Program.DataManager.LoadWalletFromFile(CTemplates.GetCustomTemplatesFilePath(), "SWTemplates", false, false, out custom, CWallet.EWalletType.wtCustomTemplate, null));
            return custom;
        }

        private TreeView Wallets { get { return CMainFormHarness.Find<TreeView>(m_Program.Form, "tvWallets"); } }

        private ListView List { get { return CMainFormHarness.Find<ListView>(m_Program.Form, "lvExpandView"); } }

        private TreeNode Node(TreeView tree, string caption)
        {
            return Flatten(tree.Nodes).First(n => n.Text == caption);
        }

        private static IEnumerable<TreeNode> Flatten(TreeNodeCollection nodes)
        {
            return nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(Flatten(n.Nodes)));
        }

        private void Select(TreeView tree, string caption)
        {
            tree.Focus();
            tree.SelectedNode = Node(tree, caption);
            Application.DoEvents();
        }

        // Selects the folder in the tree, then the card in the list.
        private void SelectCard(string folder, string card, TreeView tree = null)
        {
            Select(tree ?? Wallets, folder);
            List.Focus();
            List.Items.Cast<ListViewItem>().First(i => i.Text == card).Selected = true;
            Application.DoEvents();
        }

        // Answers the message box whose caption is given with the button, and records that it
        // was shown. An answer for every form comes first, so it also gives the lock message the
        // harness's answer.
        private List<string> AnswerMessageBox(string caption, string button)
        {
            List<string> shown = new List<string>();
            m_Program.Answer<Form>(f =>
            {
                if (f is WalletLockMessage)
                    CMainFormHarness.Click(f, "buttonOK");
                if (f.Text != caption)
                    return;
                shown.Add(f.Text);
                f.Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == button).PerformClick();
            });
            return shown;
        }

        private CWallet Reopen()
        {
            CWallet wallet;
            Assert.Equal(EAppErrors.aeNoError, m_Program.DataManager.LoadWalletFromFile(m_WalletFile, CMainFormHarness.PASSWORD, false, false, out wallet, CWallet.EWalletType.wtNormal, null));
            return wallet;
        }

        private static CFolder Folder(CFolder parent, string caption)
        {
            return (CFolder)parent.ChildObjects.Single(o => o.Caption == caption && o is CFolder);
        }

        private static string[] Captions(CFolder folder)
        {
            return folder.ChildObjects.Select(o => o.Caption).ToArray();
        }

        [Fact]
        public void SelectedCardShowsItsFieldsWithThePasswordMaskedAndItsNoteExpands()
        {
            Start();
            SelectCard("Personal", "Mail");
            Control card = CMainFormHarness.Find<Control>(m_Program.Form, "pnlCardContainer");
            string[] values = card.Controls.Find("lblPropValue", true).Select(l => l.Text).ToArray();
            Assert.Equal(new[] { "http://mail.example.com", "******", "first..." }, values);

            string note = null;
            m_Program.Answer<NotePreviewForm>(f => { note = f.NoteContent; CMainFormHarness.Click(f, "buttonClose"); });
            Control expand = card.Controls.Find("pbExpandNoteContent", true)[0];
            Raise(expand, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0));
            Assert.Equal("first\r\nsecond", note);
        }

        [Fact]
        public void NewFolderIsSavedToTheWalletFile()
        {
            Start();
            m_Program.Answer<EditCFolderForm>(f => { CMainFormHarness.Find<Control>(f, "textFolderCaption").Text = "Projects"; CMainFormHarness.Click(f, "buttonOK"); });
            Select(Wallets, "Business");
            ClickItem("barButtonNewFolder");
            Assert.Equal(new[] { "Projects" }, Captions(Folder(Reopen(), "Business")));
        }

        [Fact]
        public void NewCardFromAFixedTemplateIsSavedToTheWalletFile()
        {
            Start();
            m_Program.Answer<TemplateContainerForm>(f =>
            {
                TreeView templates = CMainFormHarness.Find<TreeView>(f, "tvTemplates");
                templates.SelectedNode = Node(templates, "Web Site");
                CMainFormHarness.Find<Control>(f, "textCardName").Text = "Shop";
                CMainFormHarness.Click(f, "buttonOK");
            });
            m_Program.Answer<CardEditForm>(f =>
            {
                CMainFormHarness.Find<Control>(f, "pnlProperty1").Controls["txtPropValue"].Text = "joe";
                CMainFormHarness.Click(f, "buttonSave");
            });
            Select(Wallets, "Business");
            ClickItem("barButtonNewCard");
            CCard card = (CCard)Folder(Reopen(), "Business").ChildObjects.Single();
            Assert.Equal("Shop", card.Caption);
            Assert.Equal(new[] { "Web Address", "Username", "Password", "Email", "Note" }, card.Properties.Select(p => p.Caption).ToArray());
            Assert.Equal("joe", card.Properties[1].Value);

            // With cards in the tree, the new card's node is selected and the card is active.
            ClickItem("barButtonItemIncludeCards");
            Select(Wallets, "Business");
            ClickItem("barButtonNewCard");
            Assert.Equal("Shop", Field<CActiveObject>("activeObject").GetSyncObject().Caption);
        }

        [Fact]
        public void F2AndTheRibbonEditTheSelectedCard()
        {
            Start();
            m_Program.Answer<CardEditForm>(f => { CMainFormHarness.Find<Control>(f, "textBoxCardTitle").Text = "Webmail"; CMainFormHarness.Click(f, "buttonSave"); });
            SelectCard("Personal", "Mail");
            Assert.True(PressKey(Keys.F2));
            Assert.Equal(new[] { "Webmail" }, Captions(Folder(Reopen(), "Personal")));

            m_Program.Answer<EditCFolderForm>(f => f.Close());
            m_Program.Answer<CardEditForm>(f => { CMainFormHarness.Find<Control>(f, "textBoxCardTitle").Text = "Inbox"; CMainFormHarness.Click(f, "buttonSave"); });
            SelectCard("Personal", "Webmail");
            ClickRibbonButton("barButtonEditSelected");
            Assert.Equal(new[] { "Inbox" }, Captions(Folder(Reopen(), "Personal")));
        }

        [Fact]
        public void DeletingAWalletDeletesItsFile()
        {
            Start();
            List<string> asked = AnswerMessageBox("Confirm Wallet Delete", "Yes");
            Select(Wallets, "Home");
            ClickItem("barButtonRemove");
            Assert.Single(asked);
            Assert.False(File.Exists(m_WalletFile));
            Assert.Empty(Wallets.Nodes);
        }

        [Fact]
        public void CopiedCardIsPastedIntoAnotherFolder()
        {
            Start();
            SelectCard("Personal", "Mail");
            ClickItem("barButtonCopy");
            Select(Wallets, "Business");
            ClickItem("barButtonPaste");
            CWallet wallet = Reopen();
            Assert.Equal(new[] { "Mail" }, Captions(Folder(wallet, "Business")));
            Assert.Equal(new[] { "Mail" }, Captions(Folder(wallet, "Personal")));
        }

        [Fact]
        public void FolderIsNotPastedIntoItself()
        {
            Start();
            List<string> refused = AnswerMessageBox("Paste Action Canceled", "OK");
            Select(Wallets, "Personal");
            ClickItem("barButtonCut");
            ClickItem("barButtonPaste");
            Assert.Single(refused);
            Assert.Equal(new[] { "Mail" }, Captions(Folder(Reopen(), "Personal")));
        }

        [Fact]
        public void CardDroppedOnAFolderMovesThere()
        {
            Start();
            SelectCard("Personal", "Mail");
            TreeNode business = Node(Wallets, "Business");
            Point drop = Wallets.PointToScreen(new Point(business.Bounds.X + 2, business.Bounds.Y + business.Bounds.Height / 2));
            Raise(Wallets, "OnDragDrop", new DragEventArgs(new DataObject(List.SelectedItems[0]), 0, drop.X, drop.Y, DragDropEffects.Move, DragDropEffects.Move));
            CWallet wallet = Reopen();
            Assert.Equal(new[] { "Mail" }, Captions(Folder(wallet, "Business")));
            Assert.Empty(Folder(wallet, "Personal").ChildObjects);
        }

        [Fact]
        public void MarkedFavouriteIsSavedAndShownInFavorites()
        {
            Start();
            SelectCard("Personal", "Mail");
            Field<ToolStripMenuItem>("cmiToggleFavorite").PerformClick();
            CWallet wallet = Reopen();
            Assert.True(((CCard)Folder(wallet, "Personal").ChildObjects[0]).FavoriteCard);
            Assert.Equal(new[] { "Mail" }, Captions(wallet.FolderFavorites));
        }

        [Fact]
        public void DeletedFavouriteLeavesFavoritesToo()
        {
            Start();
            AnswerMessageBox("Confirm Card Delete", "Yes");
            SelectCard("Personal", "Mail");
            Field<ToolStripMenuItem>("cmiToggleFavorite").PerformClick();
            SelectCard("Personal", "Mail");
            ClickItem("barButtonRemove");
            Assert.Empty(m_Program.Form.ActiveWallet.FolderFavorites.ChildObjects);
            CWallet wallet = Reopen();
            Assert.Empty(Folder(wallet, "Personal").ChildObjects);
            Assert.Empty(wallet.FolderFavorites.ChildObjects);
        }

        [Fact]
        public void FixedTemplateCopiedAndNewTemplateAreSavedAsCustomTemplates()
        {
            Start();
            TreeView templates = ShowTemplates();
            SelectCard("Fixed Templates", "Credit Card", templates);
            ClickItem("barButtonCopy");
            Select(templates, "Custom Templates");
            ClickItem("barButtonPaste");
            m_Program.Answer<EditCTemplateItem>(f => { CMainFormHarness.Find<Control>(f, "textBoxTemplateCaption").Text = "Club"; CMainFormHarness.Click(f, "buttonOK"); });
            ClickItem("barButtonNewTemplate");
            CWallet custom = ReadCustomTemplates();
            Assert.Equal(new[] { "Club", "Credit Card" }, Captions(custom));
            Assert.Equal(6, ((CCard)custom.ChildObjects[1]).Properties.Count);

            // A double-click on a field opens its editor once.
            int fieldEditors = 0;
            bool doubleClicked = false;
            m_Program.Answer<EditCTemplateFieldItem>(f => { fieldEditors++; CMainFormHarness.Click(f, "buttonCancel"); });
            m_Program.Answer<EditCTemplateItem>(f =>
            {
                if (doubleClicked)
                    return;
                doubleClicked = true;
                ListView fields = CMainFormHarness.Find<ListView>(f, "listViewFields");
                f.BeginInvoke(new Action(() => { DoubleClickItem(fields, fields.Items[0]); CMainFormHarness.Click(f, "buttonCancel"); }));
            });
            SelectCard("Custom Templates", "Credit Card", templates);
            ClickItem("barButtonEditSelected");
            Assert.Equal(1, fieldEditors);
        }

        // Removing the last template's node selects the fixed templates: the custom ones are saved.
        [Fact]
        public void DeletedLastCustomTemplateStaysDeleted()
        {
            CSettings.Get.IncludeCardsDisplay = CExpandedView.eicdNoCards;
            Start();
            TreeView templates = ShowTemplates();
            Select(templates, "Custom Templates");
            m_Program.Answer<EditCTemplateItem>(f => { CMainFormHarness.Find<Control>(f, "textBoxTemplateCaption").Text = "Club"; CMainFormHarness.Click(f, "buttonOK"); });
            ClickItem("barButtonNewTemplate");
            Assert.Equal(new[] { "Club" }, Captions(ReadCustomTemplates()));
            AnswerMessageBox("Confirm Card Delete", "Yes");
            Select(templates, "Custom Templates");
            Select(templates, "Club");
            ClickItem("barButtonRemove");
            Assert.Empty(ReadCustomTemplates().ChildObjects);
        }

        [Fact]
        public void QuickSearchEnterSelectsTheFoundCard()
        {
            Start();
            CSettings.Get.UseQuickSearchPanel = 1;
            Assert.True(PressKey(Keys.Control | Keys.F));
            Control box = CMainFormHarness.Find<Control>(m_Program.Form, "textQuickSearchBox");
            Assert.True(box.Visible);
            box.Text = "mail.example";
            Raise(box, "OnKeyDown", new KeyEventArgs(Keys.Return));
            Assert.Equal("Personal", Wallets.SelectedNode.Text);
            Assert.Equal("Mail", List.SelectedItems[0].Text);
        }

        [Fact]
        public void SearchDialogListsTheMatchingCards()
        {
            Start();
            CSettings.Get.UseQuickSearchPanel = 0;
            string[] found = null;
            m_Program.Answer<SearchForm>(f =>
            {
                CMainFormHarness.Find<Control>(f, "editSearchCriteria").Text = "pw12";
                CMainFormHarness.Click(f, "buttonSearch");
                found = CMainFormHarness.Find<ListView>(f, "listViewSearchResults").Items.Cast<ListViewItem>().Select(i => i.Text + " " + i.SubItems[1].Text).ToArray();
                f.Close();
            });
            ClickItem("barButtonSearch");
            Assert.True(CMainFormHarness.Pump(() => found != null));
            Assert.Equal(new[] { "Mail Home\\Personal" }, found);
        }

        // The search of the quick panel and the search dialog, over the open wallets: each card
        // holds "key" in another place, and each flag finds only its own card.
        [Theory]
        [InlineData(CSettings.SearchFlags.sfSearchCardTitles, "Key Ring")]
        [InlineData(CSettings.SearchFlags.sfSearchCardTitles | CSettings.SearchFlags.sfMatchCase, "")]
        [InlineData(CSettings.SearchFlags.sfSearchFieldNames, "Code")]
        [InlineData(CSettings.SearchFlags.sfSearchFieldValues, "Door")]
        [InlineData(CSettings.SearchFlags.sfSearchNoteContent, "Memo")]
        public void SearchMatchesOnlyWhatItsFlagsInclude(CSettings.SearchFlags flags, string found)
        {
            CWallet wallet = m_Program.DataManager.AddWallet(Path.Combine(m_Program.Folder, "Home.swlt"), CDataManager.CURRENT_WALLET_FILE_VERSION, Guid.NewGuid(), CAppConvertor.EpochTimeToDateTime(int.MinValue), CMainFormHarness.PASSWORD);
            wallet.Caption = "Home";
            foreach (string[] card in new[] { new[] { "Key Ring", "Number", "12" }, new[] { "Code", "Key", "12" }, new[] { "Door", "Lock", "key 12" }, new[] { "Memo", "Note", "key 12" } })
            {
                CCard added = new CCard(CWallet.EWalletType.wtNormal);
                added.Caption = card[0];
                added.AddProperty(card[1], card[2], card[0] == "Memo" ? CFileObject.EFileObjectType.botCpNote : CFileObject.EFileObjectType.botCpString);
                wallet.Add(added);
            }
            CSettings.Get.SearchState = (int)flags;
            CSearchInterface search = new CSearchInterface();
            Assert.True(search.Search("key", null));
            Assert.Equal(found, string.Join(",", search.m_SearchResults.Select(r => r.Card.Caption)));
        }

        [Fact]
        public void PasswordGeneratorFillsThePasswordField()
        {
            Start();
            string generated = null;
            m_Program.Answer<PasswordGeneratorForm>(f => { CMainFormHarness.Click(f, "btnOK"); generated = f.Result; });
            bool pressed = false;
            m_Program.Answer<CardEditForm>(f =>
            {
                if (!pressed)
                {
                    // Pressed once this answer has returned, so the generator that opens is
                    // answered in turn.
                    pressed = true;
                    f.BeginInvoke(new Action(() => Raise(f.Controls.Find("pbPasswordGenerator", true)[0], "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0))));
                }
                else if (generated != null)
                    CMainFormHarness.Click(f, "buttonSave");
            });
            SelectCard("Personal", "Mail");
            ClickItem("barButtonEditSelected");
            Assert.Equal(CSettings.Get.PGPswdLength, generated.Length);
            Assert.Equal(generated, ((CCard)Folder(Reopen(), "Personal").ChildObjects[0]).Properties[1].Value);
        }

        [Fact]
        public void CtrlGOpensThePasswordGenerator()
        {
            Start();
            string generated = null;
            m_Program.Answer<PasswordGeneratorForm>(f => { CMainFormHarness.Click(f, "btn_change_pswd"); generated = f.Result; f.Close(); });
            Assert.True(PressKey(Keys.Control | Keys.G));
            Assert.Equal(CSettings.Get.PGPswdLength, generated.Length);
        }

        [Fact]
        public void PrintedCardLandsInThePdfPrintersFile()
        {
            Start();
            // The PDF printer writes each job to the file that its device names.
            string pdf = Run("lpstat", "-v PDF").Split(new[] { ": " }, 2, StringSplitOptions.None)[1].Trim();
            File.Delete(pdf);
            m_Program.Answer<Form>(f =>
            {
                if (f is WalletLockMessage)
                    CMainFormHarness.Click(f, "buttonOK");
                else if (f.GetType().DeclaringType == typeof(CommonDialog))
                {
                    AllControls(f).OfType<ComboBox>().Single().SelectedItem = "PDF";
                    ((Button)f.AcceptButton).PerformClick();
                }
            });
            SelectCard("Personal", "Mail");
            // A note longer than a page goes on to the next page.
            CCard mail = (CCard)Field<CActiveObject>("activeObject").GetSyncObject();
            mail.Properties.First(p => p.Caption == "Note").Value = string.Join("\r\n", Enumerable.Range(1, 90).Select(i => "line " + i));
            Field<ToolStripMenuItem>("cmiPrintCard").PerformClick();
            Stopwatch wait = Stopwatch.StartNew();
            while (Run("lpstat", "-o PDF") != "" && wait.Elapsed.TotalSeconds < 60)
                System.Threading.Thread.Sleep(200);
            string text = Run("pdftotext", "\"" + pdf + "\" -");
            Assert.Contains("Home : Personal : Mail", text);
            Assert.Contains("pw1234", text);
            Assert.Contains("line 90", text);
        }

        private static string Run(string program, string arguments)
        {
            using (Process process = Process.Start(new ProcessStartInfo(program, arguments) { UseShellExecute = false, RedirectStandardOutput = true }))
            {
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return output;
            }
        }
    }
}
