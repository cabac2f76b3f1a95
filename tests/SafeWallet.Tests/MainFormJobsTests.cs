using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DorviFen;
using Xunit;

namespace SafeWallet.Tests
{
    // The wallet program's own jobs (start, trial and registration, new, open and close wallet,
    // wallet password and details, settings, view, auto-lock, lock to the tray, exit, Sync
    // Manager, About and Support) started from its ribbon, menus and tray as a user starts them.
    // Each test starts from the settings of a first run, kept in the test's folder (the harness).
    public class MainFormJobsTests : IDisposable
    {
        private const string STRONG_PASSWORD = "Tr4vel#Wallet9x";
        private readonly CMainFormHarness m_Program = new CMainFormHarness();
        private string m_PasswordRefusal;

        public MainFormJobsTests()
        {
            // A box that a test does not expect is closed, so that the test fails instead of
            // waiting.
            m_Program.AnswerMessageBox(caption => DialogResult.Cancel);
            m_Program.Answer<LORRETRAMessageBoxDefine>(f => f.Close());
        }

        public void Dispose()
        {
            m_Program.Dispose();
        }

        private T Field<T>(string name)
        {
            return (T)typeof(MainForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(m_Program.Form);
        }

        // A click on a ribbon or application menu item, as its button raises it.
        private void ClickItem(string name)
        {
            typeof(BarItem).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Field<BarItem>(name), null);
        }

        // A click on a control that has no button's PerformClick.
        private static void ClickControl(Control control)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
        }

        // The password dialog gets a wrong password; the caption of the box that refuses it is kept.
        private void AnswerWrongPassword()
        {
            m_Program.Answer<OpenPasswordForm>(f =>
            {
                CMainFormHarness.Find<Control>(f, "textPassword").Text = "wrong1";
                CMainFormHarness.Click(f, "buttonOK");
            });
            m_Program.AnswerMessageBox(caption =>
            {
                m_PasswordRefusal = caption;
                return DialogResult.OK;
            });
        }

        private TreeView Wallets { get { return CMainFormHarness.Find<TreeView>(m_Program.Form, "tvWallets"); } }

        private string[] WalletsShown { get { return Wallets.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray(); } }

        private void Select(TreeNode node)
        {
            Wallets.Focus();
            Wallets.SelectedNode = node;
            Application.DoEvents();
        }

        // A wallet file with these folders.
        private string MakeWallet(string caption, params string[] folders)
        {
            string fileName = m_Program.MakeWallet(caption);
            CWallet wallet = Load(fileName);
            foreach (string folder in folders)
                wallet.AddFolder(folder, (int)EObjectIconIndexes.oiiFOLDER_ICON_IDX, Guid.NewGuid());
            Assert.True(m_Program.DataManager.SaveWalletToFile(wallet));
            return fileName;
        }

        private CWallet Load(string fileName, string password = CMainFormHarness.PASSWORD)
        {
            CWallet wallet;
            Assert.Equal(EAppErrors.aeNoError, m_Program.DataManager.LoadWalletFromFile(fileName, password, false, false, out wallet, CWallet.EWalletType.wtNormal, null));
            return wallet;
        }

        // A registered window message as another process's broadcast brings it.
        private void HandMessage(string name, int wParam)
        {
            Message message = Message.Create(IntPtr.Zero, (int)CImportFunctions.RegisterWindowMessage(name), (IntPtr)wParam, IntPtr.Zero);
            Assert.True(Field<CPreFilterMessageMonitor>("PreFilterMessageMonitor").PreFilterMessage(ref message));
        }

        // The passing of idle time: one tick of the monitor's 10-second timer.
        private static void IdleTick(CPreFilterMessageMonitor monitor)
        {
            Timer idle = (Timer)typeof(CPreFilterMessageMonitor).GetField("idelTimer", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(monitor);
            typeof(Timer).GetMethod("OnTick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(idle, new object[] { EventArgs.Empty });
        }

        private AppMenuFileLabel RecentLabel(string fileName)
        {
            return Field<Control>("pcAppMenuWalletLabels").Controls.OfType<AppMenuFileLabel>().Single(l => (string)l.Tag == fileName);
        }

        // Starts with Home open and Travel among the recent wallets of an earlier run.
        private string StartWithRecent(out string travel)
        {
            travel = MakeWallet("Travel");
            m_Program.DataManager.AddWalletToLastOpenedWallets(travel);
            string home = MakeWallet("Home", "Bank");
            m_Program.Start(home);
            return home;
        }

        [Fact]
        public void SecondStartHandsItsWalletFileToTheFirst()
        {
            string travel = MakeWallet("Travel");
            m_Program.Start(MakeWallet("Home"));
            Assert.Equal(new[] { "Home" }, WalletsShown);
            // What Program.Main does in the second copy before it posts the message.
            new CSWInterprocessCommunication(travel);
            HandMessage("msgNewSafeWalletInstanceInitiated", 1);
            Assert.Equal(new[] { "Home", "Travel" }, WalletsShown.OrderBy(s => s));
            string walletFileName;
            new CSWInterprocessCommunication(out walletFileName);
            Assert.True(string.IsNullOrEmpty(walletFileName));
        }

        // The trial dialog as it opens this many days after the first run. The first run's date
        // is put back before anything is checked, so that a failing test leaves no expired trial.
        private static RegistrationForm TrialDialog(int days)
        {
            int firstRun = U3Interface.InitialInstallationDate;
            try
            {
                U3Interface.InitialInstallationDate = CAppConvertor.DateTimeToEpochTime(DateTime.Today.AddDays(-days));
                return new RegistrationForm(RegistrationForm.RegistrationFormPages.rfpTrial);
            }
            finally
            {
                U3Interface.InitialInstallationDate = firstRun;
            }
        }

        [Fact]
        public void TrialDialogAtStartCountsTheDaysLeft()
        {
            int firstRun = U3Interface.InitialInstallationDate;
            string daysLeft = null;
            m_Program.Answer<RegistrationForm>(f =>
            {
                daysLeft = CMainFormHarness.Find<Label>(f, "labelDaysLeft").Text;
                CMainFormHarness.Click(f, "buttonContinueTrial");
            });
            try
            {
                U3Interface.InitialInstallationDate = CAppConvertor.DateTimeToEpochTime(DateTime.Today.AddDays(-3));
                m_Program.Start(MakeWallet("Home"));
            }
            finally
            {
                U3Interface.InitialInstallationDate = firstRun;
            }
            Assert.Equal("Trial version expire in 9 days", daysLeft);
            Assert.Equal(new[] { "Home" }, WalletsShown);
        }

        [Fact]
        public void TrialEndsTwelveDaysAfterTheFirstRun()
        {
            using (RegistrationForm lastDay = TrialDialog(11))
            {
                Assert.Equal("Trial version expire tomorrow", CMainFormHarness.Find<Label>(lastDay, "labelDaysLeft").Text);
                Assert.False(lastDay.resultTrialExpired);
            }
            using (RegistrationForm expired = TrialDialog(12))
            {
                Assert.True(expired.resultTrialExpired);
                Assert.Equal("Exit", CMainFormHarness.Find<Button>(expired, "buttonContinueTrial").Text);
            }
        }

        [Fact]
        public void RegisterRefusesAWrongKey()
        {
            m_Program.Start(MakeWallet("Home"));
            RegistrationForm register = null;
            string refusal = null;
            m_Program.Answer<LORRETRAMessageBoxDefine>(f =>
            {
                refusal = f.Caption;
                CMainFormHarness.Click(f, "cButtonOK");
            });
            m_Program.Answer<RegistrationForm>(f =>
            {
                if (register == null)
                {
                    register = f;
                    CMainFormHarness.Find<TextBox>(f, "editUsername").Text = "Bob";
                    CMainFormHarness.Find<TextBox>(f, "editKey").Text = "123-ABCDEFGH-900";
                    // Clicked after this answer returns, so the timer answers the box it opens.
                    f.BeginInvoke(new MethodInvoker(() => CMainFormHarness.Click(f, "buttonRegister")));
                }
                else if (refusal != null)
                    f.Close();
            });
            ClickItem("barButtonApplicationRegister");
            Assert.Equal("SafeWallet Registration Incorrect", refusal);
            Assert.False(register.resultVersionRegistered);
            Assert.True(string.IsNullOrEmpty(CSettings.Get.RegKey));
        }

        [Fact]
        public void NewWalletFromTheRibbonIsSavedToItsFile()
        {
            m_Program.Start(MakeWallet("Home"));
            string fileName = Path.Combine(m_Program.Folder, "Travel.swlt");
            m_Program.Answer<NewWalletWizardForm>(f =>
            {
                CMainFormHarness.Find<Control>(f, "textWalletName").Text = "Travel";
                CMainFormHarness.Find<Control>(f, "textPassword").Text = STRONG_PASSWORD;
                CMainFormHarness.Find<Control>(f, "textPasswordConfirm").Text = STRONG_PASSWORD;
                // What the file dialog of the "..." button puts there.
                CMainFormHarness.Find<Control>(f, "textFileName").Text = fileName;
                CMainFormHarness.Click(f, "buttonOK");
            });
            ClickItem("barButtonNewWallet");
            CWallet wallet = Load(fileName, STRONG_PASSWORD);
            Assert.Equal("Travel", wallet.Caption);
            Assert.Equal(new[] { "Business", "Personal" }, wallet.ChildObjects.Where(o => o != wallet.FolderFavorites).Select(o => o.Caption));
            Assert.Equal(new[] { "Home", "Travel" }, WalletsShown.OrderBy(s => s));
        }

        [Fact]
        public void WalletFromTheRecentListOpensWithItsPassword()
        {
            string travel;
            StartWithRecent(out travel);
            ClickControl(RecentLabel(travel));
            Assert.Equal(new[] { "Home", "Travel" }, WalletsShown.OrderBy(s => s));
        }

        [Fact]
        public void WrongPasswordIsRefusedOnOpen()
        {
            string travel;
            StartWithRecent(out travel);
            AnswerWrongPassword();
            ClickControl(RecentLabel(travel));
            Assert.Equal("Invalid Password", m_PasswordRefusal);
            Assert.Equal(new[] { "Home" }, WalletsShown);
            Assert.Single(m_Program.DataManager.m_wallets);
        }

        [Fact]
        public void CloseAllSavesAndClosesEveryWallet()
        {
            string travel;
            string home = StartWithRecent(out travel);
            ClickControl(RecentLabel(travel));
            Select(Wallets.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "Bank"));
            Guid bank = ((CFolder)Wallets.SelectedNode.Tag).ItemGuid;
            ClickItem("barButtonCloseAll");
            Assert.Empty(WalletsShown);
            Assert.Empty(m_Program.DataManager.m_wallets);
            // Only closing writes the last selected item.
            Assert.Equal(bank, Load(home).LastActiveItemGUID);
            Assert.NotEqual(Guid.Empty, Load(travel).LastActiveItemGUID);
        }

        [Fact]
        public void ChangedWalletPasswordOpensTheWalletFile()
        {
            string home = MakeWallet("Home");
            m_Program.Start(home);
            m_Program.Answer<FormModifyWalletPassword>(f =>
            {
                CMainFormHarness.Find<Control>(f, "textPassword").Text = STRONG_PASSWORD;
                CMainFormHarness.Find<Control>(f, "textPasswordConfirm").Text = STRONG_PASSWORD;
                CMainFormHarness.Click(f, "buttonOK");
            });
            Select(Wallets.Nodes[0]);
            Field<ToolStripMenuItem>("cmiChangeWalletPassword").PerformClick();
            CWallet wallet;
            Assert.Equal(EAppErrors.aeLOAD_WALLET_INVALID_PASSWORD, m_Program.DataManager.LoadWalletFromFile(home, CMainFormHarness.PASSWORD, false, false, out wallet, CWallet.EWalletType.wtNormal, null));
            Assert.Equal("Home", Load(home, STRONG_PASSWORD).Caption);
        }

        [Fact]
        public void WalletDetailsCountTheWalletsFoldersAndCards()
        {
            string home = MakeWallet("Home", "Bank", "Shops");
            m_Program.Start(home);
            string folders = null, cards = null, path = null;
            m_Program.Answer<WalletDetailsForm>(f =>
            {
                folders = CMainFormHarness.Find<Label>(f, "labelFoldersCount").Text;
                cards = CMainFormHarness.Find<Label>(f, "labelCardsCount").Text;
                path = CMainFormHarness.Find<Control>(f, "editFilePath").Text;
                CMainFormHarness.Click(f, "btnClose");
            });
            Select(Wallets.Nodes[0]);
            Field<ToolStripMenuItem>("cmiWalletDetails").PerformClick();
            Assert.Equal("2", folders);
            Assert.Equal("0", cards);
            Assert.Equal(home, path);
        }

        [Fact]
        public void SettingsAreSavedAndReadBack()
        {
            m_Program.Start(MakeWallet("Home"));
            m_Program.Answer<SettingsForm>(f =>
            {
                CMainFormHarness.Find<NumericUpDown>(f, "numericAutoLockInterval").Value = 7;
                CMainFormHarness.Find<RadioButton>(f, "radioLockOnMinimize").Checked = true;
                CMainFormHarness.Click(f, "buttonOK");
            });
            ClickItem("barButtonApplicationSettings");
            CMainFormHarness.ReadSettingsFile();
            Assert.Equal(7, CSettings.Get.AutoCloseInterval);
            Assert.Equal(1, CSettings.Get.LockWalletAction);
        }

        [Fact]
        public void ViewChosenFromTheRibbonIsKeptForTheNextRun()
        {
            string home = MakeWallet("Home", "Bank");
            m_Program.Start(home);
            ClickItem("barButtonItemViewDetails");
            ClickItem("barButtonItemIncludeCards");
            Assert.Equal(View.Details, Field<ListView>("lvExpandView").View);
            ClickControl(Field<Control>("buttonExitSafeWallet"));
            CMainFormHarness.ReadSettingsFile();
            m_Program.Start(home);
            Assert.Equal(View.Details, Field<ListView>("lvExpandView").View);
            Assert.False(Field<BarCheckItem>("barButtonItemIncludeCards").Checked);
            Assert.Equal((int)CExpandedView.eicdNoCards, CSettings.Get.IncludeCardsDisplay);
        }

        // One minute is six ticks; a key in between starts the idle time again.
        [Fact]
        public void IdleProgramLocksAfterTheCountdownAndInputStartsTheIdleTimeAgain()
        {
            CSettings.Get.AutoCloseInterval = 1;
            string home = MakeWallet("Home");
            m_Program.Start(home);
            m_Program.Answer<AutoLockNotification>(f =>
            {
                if (CMainFormHarness.Find<Button>(f, "buttonCloseNow").Visible)
                    CMainFormHarness.Click(f, "buttonCloseNow");
            });
            CPreFilterMessageMonitor monitor = Field<CPreFilterMessageMonitor>("PreFilterMessageMonitor");
            for (int tick = 0; tick < 6; tick++)
                IdleTick(monitor);
            Message key = Message.Create(IntPtr.Zero, (int)CPreFilterMessageMonitor.Win32Message.WM_KEYDOWN, IntPtr.Zero, IntPtr.Zero);
            Assert.False(monitor.PreFilterMessage(ref key));
            for (int tick = 0; tick < 6; tick++)
                IdleTick(monitor);
            Assert.True(m_Program.Form.Visible);
            IdleTick(monitor);
            Assert.False(m_Program.Form.Visible);
            Assert.True(Field<NotifyIcon>("SWNotifyIcon").Visible);
            Assert.Empty(m_Program.DataManager.m_wallets);
            Assert.False(monitor.idelTrackingEnabled);
        }

        [Fact]
        public void CancelledLockNoticeComesAgainAfterTheInterval()
        {
            CSettings.Get.AutoCloseInterval = 1;
            m_Program.Start(MakeWallet("Home"));
            HashSet<Form> shown = new HashSet<Form>();
            m_Program.Answer<AutoLockNotification>(f => { shown.Add(f); CMainFormHarness.Click(f, "buttonCancel"); });
            CPreFilterMessageMonitor monitor = Field<CPreFilterMessageMonitor>("PreFilterMessageMonitor");
            // A stopped timer does not tick.
            for (int tick = 0; tick < 14; tick++)
                if (monitor.idelTrackingEnabled)
                    IdleTick(monitor);
            Assert.Equal(2, shown.Count);
            Assert.True(m_Program.Form.Visible);
        }

        [Fact]
        public void AutoLockTurnedOffInTheSettingsStopsAndTurnedOnStarts()
        {
            m_Program.Start(MakeWallet("Home"));
            CPreFilterMessageMonitor monitor = Field<CPreFilterMessageMonitor>("PreFilterMessageMonitor");
            Assert.True(monitor.idelTrackingEnabled);
            m_Program.Answer<SettingsForm>(f =>
            {
                CheckBox autoLock = CMainFormHarness.Find<CheckBox>(f, "checkAutoLock");
                autoLock.Checked = !autoLock.Checked;
                CMainFormHarness.Click(f, "buttonOK");
            });
            ClickItem("barButtonApplicationSettings");
            Assert.False(monitor.idelTrackingEnabled);
            ClickItem("barButtonApplicationSettings");
            Assert.True(monitor.idelTrackingEnabled);
        }

        [Fact]
        public void ClosingLocksToTheTrayAndTheTrayUnlocks()
        {
            string home = MakeWallet("Home");
            m_Program.Start(home);
            m_Program.Form.Close();
            Assert.False(m_Program.Form.IsDisposed);
            Assert.False(m_Program.Form.Visible);
            Assert.True(Field<NotifyIcon>("SWNotifyIcon").Visible);
            Assert.Empty(m_Program.DataManager.m_wallets);
            Field<ToolStripMenuItem>("unlockWalletToolStripMenuItem").PerformClick();
            Assert.True(CMainFormHarness.Pump(() => Wallets.Nodes.Count > 0));
            Assert.True(m_Program.Form.Visible);
            Assert.Equal(new[] { "Home" }, WalletsShown);
        }

        [Fact]
        public void WrongPasswordIsRefusedOnUnlock()
        {
            m_Program.Start(MakeWallet("Home"));
            m_Program.Form.Close();
            AnswerWrongPassword();
            Field<ToolStripMenuItem>("unlockWalletToolStripMenuItem").PerformClick();
            Assert.True(CMainFormHarness.Pump(() => m_PasswordRefusal != null));
            Application.DoEvents();
            Assert.Equal("Invalid Password", m_PasswordRefusal);
            Assert.Empty(WalletsShown);
        }

        [Fact]
        public void ExitSavesTheWalletsAndTheSettings()
        {
            string home = MakeWallet("Home", "Bank");
            m_Program.Start(home);
            Select(Wallets.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "Bank"));
            Guid bank = ((CFolder)Wallets.SelectedNode.Tag).ItemGuid;
            ClickControl(Field<Control>("buttonExitSafeWallet"));
            Assert.True(m_Program.Form.IsDisposed);
            Assert.Equal(bank, Load(home).LastActiveItemGUID);
            CMainFormHarness.ReadSettingsFile();
            Assert.Equal(home, CSettings.Get.RecentWallet1);
        }

        [Fact]
        public void SyncManagerMissingFromTheProgramsFolderIsReported()
        {
            // The program looks beside the running executable. Under the test run that is the
            // test host (testhost.net48.exe in the dotnet SDK's folder), not this output folder,
            // where the build copies SyncManager.exe; the check below makes that explicit.
            Assert.False(File.Exists(Path.Combine(Application.StartupPath, "SyncManager.exe")), Application.StartupPath);
            m_Program.Start(MakeWallet("Home"));
            string missing = null;
            m_Program.Answer<LORRETRAMessageBoxDefine>(f =>
            {
                missing = f.Caption;
                CMainFormHarness.Click(f, "cButtonOK");
            });
            ClickItem("barButtonSyncManager");
            Assert.Equal("Sync Manager Missing", missing);
        }

        [Fact]
        public void MessageTooLongForTheNormalBoxGetsTheLargerBox()
        {
            string text = string.Join(" ", Enumerable.Repeat("The exported wallet file could not be deleted.", 20));
            using (LORRETRAMessageBoxDefine normal = new LORRETRAMessageBoxDefine("Title", "Caption", "Done.", MessageBoxButtons.OK, MessageBoxDefaultButton.Button1))
            using (LORRETRAMessageBoxDefine large = new LORRETRAMessageBoxDefine("Title", "Caption", text, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1))
            {
                Assert.True(large.Width > normal.Width, normal.Width + " " + large.Width);
            }
        }

        [Fact]
        public void FinishedSyncReloadsTheWalletsFromTheirFiles()
        {
            string home = MakeWallet("Home");
            m_Program.Start(home);
            Select(Wallets.Nodes[0]);
            // The Sync Manager writes the synced wallet to its file.
            CWallet synced = Load(home);
            synced.AddFolder("Synced", (int)EObjectIconIndexes.oiiFOLDER_ICON_IDX, Guid.NewGuid());
            Assert.True(m_Program.DataManager.SaveWalletToFile(synced));
            HandMessage("msgSafeWalletSyncOperationCompleted", 0);
            Assert.Contains("Synced", Wallets.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
        }

        [Fact]
        public void AboutShowsTheTrialVersionAndSupportOpensTheSupportPage()
        {
            m_Program.Start(MakeWallet("Home"));
            string license = null;
            m_Program.Answer<AboutBoxForm>(f =>
            {
                license = CMainFormHarness.Find<Label>(f, "labelLicense").Text;
                CMainFormHarness.Click(f, "buttonOK");
            });
            ClickItem("barButtonApplicationAbout");
            Assert.Equal("Trial version", license);

            // Mono opens help pages with the viewer that MONO_HELP_VIEWER names; this one notes
            // the page it is given.
            string viewer = Path.Combine(m_Program.Folder, "viewer");
            File.WriteAllText(viewer, "#!/bin/sh\necho \"$1\" > \"$0.page\"\n");
            System.Diagnostics.Process.Start("chmod", "+x " + viewer).WaitForExit();
            string oldViewer = Environment.GetEnvironmentVariable("MONO_HELP_VIEWER");
            Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", viewer);
            try
            {
                ClickItem("barButtonApplicationSupport");
            }
            finally
            {
                Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", oldViewer);
            }
            Assert.True(CMainFormHarness.Pump(() => File.Exists(viewer + ".page") && new FileInfo(viewer + ".page").Length > 0));
            Assert.Equal("http://www.vendor.example/products/" + CompilationInfo.CompilationInfo.SUPPORT_URL + "/support", File.ReadAllText(viewer + ".page").Trim());
        }
    }
}
