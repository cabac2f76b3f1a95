using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using DorviFen;
using SafeWallet.SyncManager;
using Xunit;
using ZentaRix;

namespace SafeWallet.Tests
{
    // The Sync Manager's jobs, run from its window as a user runs them. Its dialogs are answered
    // by the harness's timer, which also keeps the settings in the test's folder; the phone is
    // the phone app stand-in on 127.0.0.1 or the S60 stand-in's folder.
    public class SyncManagerTests : IDisposable
    {
        private const string PASSWORD = CMainFormHarness.PASSWORD;
        private readonly CMainFormHarness m_Program = new CMainFormHarness();
        private readonly string m_Folder;
        private readonly string m_PhoneFolder;
        private FormSyncManager m_Form;

        public SyncManagerTests()
        {
            m_Folder = m_Program.Folder;
            m_PhoneFolder = Path.Combine(m_Folder, "phone");
            Directory.CreateDirectory(m_PhoneFolder);
            CSCSettings.Get.DisplaySuccessfulSyncMsg = 0;
            SyncedWalletsList.Clear();
            UnSyncedWalletsList.Clear();
            StartSyncManager();
        }

        private void StartSyncManager()
        {
            m_Form = new FormSyncManager();
            m_Form.Show();
        }

        public void Dispose()
        {
            m_Form.Dispose();
            m_Program.Dispose();
            SyncedWalletsList.Clear();
            UnSyncedWalletsList.Clear();
            Environment.SetEnvironmentVariable("SAFEWALLET_S60_FOLDER", null);
        }

        // A wallet as a sync leaves it: every item unmodified.
        private string MakeWallet(string fileName, string caption, params string[] cards)
        {
            CWallet wallet = new CWallet(fileName, CDataManager.CURRENT_WALLET_FILE_VERSION, Guid.NewGuid(), DateTime.UtcNow, false, null, PASSWORD, Guid.Empty, CWallet.EWalletType.wtNormal, null);
            wallet.Caption = caption;
            wallet.ModifiedSinceLastSync = false;
            foreach (string cardCaption in cards)
            {
                CCard card = new CCard(CWallet.EWalletType.wtNormal);
                card.Caption = cardCaption;
                card.ModifiedSinceLastSync = false;
                wallet.Add(card);
            }
            Assert.True(m_Program.DataManager.SaveWalletToFile(wallet));
            return fileName;
        }

        private CWallet Load(string fileName, string password = PASSWORD)
        {
            CWallet wallet;
            Assert.Equal(EAppErrors.aeNoError, m_Program.DataManager.LoadWalletFromFile(fileName, password, false, false, out wallet, CWallet.EWalletType.wtNormal, null));
            return wallet;
        }

        private void Edit(string fileName, Action<CWallet> change)
        {
            CWallet wallet = Load(fileName);
            change(wallet);
            Assert.True(m_Program.DataManager.SaveWalletToFile(wallet));
        }

        private static void ChangeCard(CWallet wallet, string caption, string newCaption)
        {
            CSyncObject card = wallet.ChildObjects.Find(o => o.Caption == caption);
            card.Caption = newCaption;
            card.ModifiedSinceLastSync = true;
        }

        private static void AddCard(CWallet wallet, string caption)
        {
            CCard card = new CCard(CWallet.EWalletType.wtNormal);
            card.Caption = caption;
            wallet.Add(card);
        }

        private string[] Cards(string fileName)
        {
            return Load(fileName).ChildObjects.OfType<CCard>().Select(c => c.Caption).OrderBy(c => c).ToArray();
        }

        private void ClickTile(EListItems tile)
        {
            LargeListItem item = m_Form.Controls.OfType<LargeListItem>().First(i => i.GetItemId() == (int)tile);
            typeof(Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(item, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });
        }

        // The phone app stand-in, listening at a free port on 127.0.0.1 with the wallets of m_PhoneFolder.
        private Process StartPhoneApp(out int port)
        {
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            ProcessStartInfo start = new ProcessStartInfo("mono", "PhoneAppStandIn.exe " + port + " \"" + m_PhoneFolder + "\"")
            {
                WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory,
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            Process phone = Process.Start(start);
            Assert.StartsWith("Listening", phone.StandardOutput.ReadLine());
            return phone;
        }

        // iPhone tile, Synchronize, the address and port typed in.
        private void SyncWithPhoneApp(int port)
        {
            ClickTile(EListItems.eli_SYNC_IPHONE);
            m_Program.Answer<SWSyncKeyForm>(keyForm =>
            {
                CMainFormHarness.Find<TextBox>(keyForm, "textIPAddress").Text = "127.0.0.1";
                CMainFormHarness.Find<TextBox>(keyForm, "textPort").Text = port.ToString();
                CMainFormHarness.Click(keyForm, "buttonOK");
            });
            CMainFormHarness.Click(m_Form, "cButtonSync");
        }

        // S60 tile with the phone stand-in's folder, Synchronize.
        private void SyncWithS60()
        {
            Environment.SetEnvironmentVariable("SAFEWALLET_S60_FOLDER", m_PhoneFolder);
            ClickTile(EListItems.eli_SYNC_S60);
            CMainFormHarness.Click(m_Form, "cButtonSync");
        }

        private string S60WalletFolder()
        {
            string folder = Path.Combine(m_PhoneFolder, "c", "Data", "Others", "SafeWallet");
            Directory.CreateDirectory(folder);
            return folder;
        }

        [Fact]
        public void TilesOpenTheirPagesAndBackReturnsToTheTiles()
        {
            Environment.SetEnvironmentVariable("SAFEWALLET_S60_FOLDER", m_PhoneFolder);
            Assert.Equal(5, m_Form.Controls.OfType<LargeListItem>().Count());
            var pages = new Dictionary<EListItems, Type>
            {
                { EListItems.eli_SYNC_IPHONE, typeof(platformIPhoneSyncPage) },
                { EListItems.eli_SYNC_S60, typeof(platformS60SyncPage) },
                { EListItems.eli_SYNC_WEBOS, typeof(platformWebOSSyncPage) },
                { EListItems.eli_SYNC_BLACKBERRY, typeof(platformBlackBerrySyncPage) },
                { EListItems.eli_CONFIGURE_WALLETS, typeof(walletsConfigurationPage) }
            };
            foreach (var page in pages)
            {
                ClickTile(page.Key);
                Assert.IsType(page.Value, Assert.Single(m_Form.Controls.Cast<Control>()));
                CMainFormHarness.Click(m_Form, "cButtonBack");
                Assert.Equal(5, m_Form.Controls.OfType<LargeListItem>().Count());
            }

            ClickTile(EListItems.eli_SYNC_BLACKBERRY);
            CMainFormHarness.Click(m_Form, "cButtonCancel");
            Assert.False(m_Form.Visible);
        }

        [Fact]
        public void ConfigurationPageAddsListsAndRemovesWallets()
        {
            string fileName = MakeWallet(Path.Combine(m_Folder, "Home.swlt"), "Home");
            UnSyncedWalletsList.AddWallet("Phone Wallet", "0123456789abcdef0123456789abcdef");
            ClickTile(EListItems.eli_CONFIGURE_WALLETS);

            // Add Wallet... and the file typed into the file dialog.
            m_Program.AnswerFileDialog(() => fileName);
            CMainFormHarness.Click(m_Form, "buttonAddWallet");
            CMainFormHarness.Click(m_Form, "cButtonBack");
            ClickTile(EListItems.eli_CONFIGURE_WALLETS);
            ListView synced = CMainFormHarness.Find<ListView>(m_Form, "listViewSyncedWallets");
            ListView unsynced = CMainFormHarness.Find<ListView>(m_Form, "listViewUnsynchronizedWallets");
            Assert.Equal("Phone Wallet", unsynced.Items[0].Text);
            Assert.Equal(new[] { "Home", fileName }, new[] { synced.Items[0].Text, synced.Items[0].SubItems[1].Text });

            synced.Items[0].Selected = true;
            CMainFormHarness.Click(m_Form, "buttonRemoveWallet");
            CMainFormHarness.Find<TabControl>(m_Form, "xtraTabControl1").SelectedIndex = 1;
            unsynced.Items[0].Selected = true;
            CMainFormHarness.Click(m_Form, "bttonRemoveUnsyncedWallet");

            Dictionary<string, string> list = new Dictionary<string, string>();
            SyncedWalletsList.GetList(ref list, false);
            Assert.Empty(list);
            UnSyncedWalletsList.GetList(ref list);
            Assert.Empty(list);
        }

        // The BlackBerry add-in's call at a sync, as stubs/BlackBerryDesktop makes it.
        [Fact]
        public void FirstTimeMessageOpensTheBlackBerryWalletsForm()
        {
            string fileName = MakeWallet(Path.Combine(m_Folder, "Home.swlt"), "Home");
            m_Program.Answer<SWSyncMsg_FirstTimeSyncConfiguration>(message =>
            {
                CMainFormHarness.Find<CheckBox>(message, "checkDontDisplayMsgAnymore").Checked = true;
                CMainFormHarness.Click(message, "buttonConfigure");
            });
            m_Program.AnswerFileDialog(() => fileName);
            bool answered = false;
            m_Program.Answer<SWBBSyncManagerForm>(form =>
            {
                // Clicked from the form's own message loop, so that the harness's timer answers
                // the file dialog; the form stays open until then.
                if (answered)
                    return;
                answered = true;
                form.BeginInvoke(new MethodInvoker(() =>
                {
                    CMainFormHarness.Click(form, "buttonAddWallet");
                    CMainFormHarness.Click(form, "buttonClose");
                }));
            });

            Assert.False(CSyncManagerHelperFunctions.DisplayFirstTimeSyncConfigurationIfNeeded("http://tutorial.example", "BlackBerry"));
            Dictionary<string, string> list = new Dictionary<string, string>();
            SyncedWalletsList.GetList(ref list, false);
            Assert.Equal(new[] { fileName }, list.Keys);
        }

        [Fact]
        public void PhoneAppSyncMergesBothWays()
        {
            string pcFile = MakeWallet(Path.Combine(m_Folder, "Home.swlt"), "Home", "Bank", "Mail");
            string phoneFile = Path.Combine(m_PhoneFolder, "home.swlt");
            File.Copy(pcFile, phoneFile);
            SyncedWalletsList.AddWallet(pcFile);
            Edit(pcFile, w => ChangeCard(w, "Bank", "Bank PC"));
            Edit(phoneFile, w => AddCard(w, "Shop"));
            CSCSettings.Get.DisplaySuccessfulSyncMsg = 1;
            m_Program.Answer<ZentaRix.SWSyncMsg_SuccessfulSync>(message =>
            {
                CMainFormHarness.Find<CheckBox>(message, "checkDontDisplayMsgAnymore").Checked = true;
                CMainFormHarness.Click(message, "buttonClose");
            });

            int port;
            using (Process phone = StartPhoneApp(out port))
            {
                SyncWithPhoneApp(port);
                phone.Kill();
            }

            Assert.Equal(new[] { "Bank PC", "Mail", "Shop" }, Cards(pcFile));
            Assert.Equal(new[] { "Bank PC", "Mail", "Shop" }, Cards(phoneFile));
            Assert.Equal(0, CSCSettings.Get.DisplaySuccessfulSyncMsg);
            Assert.False(m_Form.Visible);
        }

        [Fact]
        public void PhoneAppThatDoesNotAnswerShowsTheConnectionError()
        {
            string caption = null;
            m_Program.Answer<LORRETRAMessageBoxDefine>(message =>
            {
                caption = message.Caption;
                CMainFormHarness.Click(message, "cButtonOK");
            });

            int port;
            using (Process phone = StartPhoneApp(out port))
                phone.Kill();
            SyncWithPhoneApp(port);

            Assert.Equal("Syncing Error 10004", caption);
        }

        [Fact]
        public void S60SyncMergesWithThePhoneFolder()
        {
            string pcFile = MakeWallet(Path.Combine(m_Folder, "Home.swlt"), "Home", "Bank", "Mail");
            string phoneFile = Path.Combine(S60WalletFolder(), Load(pcFile).RootGUID.ToString("N") + ".SWL");
            File.Copy(pcFile, phoneFile);
            SyncedWalletsList.AddWallet(pcFile);
            Edit(pcFile, w => AddCard(w, "Car"));
            Edit(phoneFile, w => ChangeCard(w, "Mail", "Mail Phone"));

            SyncWithS60();

            Assert.Equal(new[] { "Bank", "Car", "Mail Phone" }, Cards(pcFile));
            Assert.Equal(new[] { "Bank", "Car", "Mail Phone" }, Cards(phoneFile));
        }

        [Fact]
        public void MergeKeepsTheChangedPcCardAndDropsUnchangedOneSideCards()
        {
            string pcFile = MakeWallet(Path.Combine(m_Folder, "Home.swlt"), "Home", "Bank", "Mail", "Old PC", "Old Phone");
            string phoneFile = Path.Combine(S60WalletFolder(), Load(pcFile).RootGUID.ToString("N") + ".SWL");
            File.Copy(pcFile, phoneFile);
            SyncedWalletsList.AddWallet(pcFile);
            Edit(pcFile, w => { ChangeCard(w, "Bank", "Bank PC"); w.ChildObjects.RemoveAll(o => o.Caption == "Old Phone"); });
            Edit(phoneFile, w => { ChangeCard(w, "Bank", "Bank Phone"); w.ChildObjects.RemoveAll(o => o.Caption == "Old PC"); });

            SyncWithS60();

            Assert.Equal(new[] { "Bank PC", "Mail" }, Cards(pcFile));
        }

        [Fact]
        public void WalletOnlyOnThePhoneIsSyncedToTheChosenFile()
        {
            string phoneFile = MakeWallet(Path.Combine(S60WalletFolder(), "phone.SWL"), "Travel", "Hotel");
            string pcFile = Path.Combine(m_Folder, "Travel copy.swlt");
            m_Program.Answer<SWBBSyncMsg_SyncNewBBWallet>(message =>
            {
                CMainFormHarness.Find<TextBox>(message, "textWalletFileName").Text = pcFile;
                CMainFormHarness.Click(message, "buttonSync");
            });

            SyncWithS60();

            Assert.Equal(new[] { "Hotel" }, Cards(pcFile));
            Dictionary<string, string> list = new Dictionary<string, string>();
            SyncedWalletsList.GetList(ref list, false);
            Assert.Equal(new[] { pcFile }, list.Keys);
        }

        [Fact]
        public void WalletNeverToSyncIsListedAndNotAskedAgain()
        {
            MakeWallet(Path.Combine(S60WalletFolder(), "phone.SWL"), "Travel", "Hotel");
            int asked = 0;
            m_Program.Answer<SWBBSyncMsg_SyncNewBBWallet>(message => { asked++; CMainFormHarness.Click(message, "buttonNeverSync"); });
            SyncWithS60();
            StartSyncManager();
            m_Program.Answer<SWBBSyncMsg_SyncNewBBWallet>(message => { asked++; message.Close(); });
            SyncWithS60();

            Assert.Equal(1, asked);
            Dictionary<string, string> list = new Dictionary<string, string>();
            UnSyncedWalletsList.GetList(ref list);
            Assert.Equal(new[] { "Travel" }, list.Values);
        }

        [Fact]
        public void PasswordChangedOnBothSidesTakesTheChosenOne()
        {
            string pcFile = MakeWallet(Path.Combine(m_Folder, "Home.swlt"), "Home", "Bank");
            string phoneFile = Path.Combine(S60WalletFolder(), Load(pcFile).RootGUID.ToString("N") + ".SWL");
            File.Copy(pcFile, phoneFile);
            SyncedWalletsList.AddWallet(pcFile);
            Edit(pcFile, w => { w.SetPswdSalt("pc password"); w.PswdModifiedSinceLastSync = true; });
            Edit(phoneFile, w => { w.SetPswdSalt("phone password"); w.PswdModifiedSinceLastSync = true; });
            m_Program.Answer<PswdModificationSelectionForm>(form => CMainFormHarness.Click(form, "buttonMobile"));

            SyncWithS60();

            Assert.Equal(new[] { "Bank" }, Load(pcFile, "phone password").ChildObjects.OfType<CCard>().Select(c => c.Caption));
        }
    }
}
