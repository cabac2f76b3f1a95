using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace SafeWallet.Tests
{
    // The wallet program as Program.Main starts it, with a wallet file on the command line.
    // Dialogs are answered by a timer as a user answers them: the hints window, the lock
    // message, the trial dialog (Continue Trial) and the wallet password; a test adds its own
    // answers with Answer<T>. The settings are those of a first run, with their file and the
    // wallets library in the test's folder; the earlier ones are put back at the end.
    public class CMainFormHarness : IDisposable
    {
        public const string PASSWORD = "secret1";
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "SafeWalletTests" + Guid.NewGuid().ToString("N"));
        public readonly CDataManager DataManager = CDataManager.GetDataManager();
        public MainForm Form;
        private readonly List<KeyValuePair<Type, Action<Form>>> m_Answers = new List<KeyValuePair<Type, Action<Form>>>();
        private readonly Timer m_Timer = new Timer { Interval = 50 };
        // CSettings reads its file once, at first use, and keeps what it read.
        private static readonly FieldInfo m_SettingsStore = typeof(CSettings).GetField("m_SettingsStore", BindingFlags.NonPublic | BindingFlags.Static);
        private readonly object m_OldSettings = m_SettingsStore.GetValue(null);
        private readonly string m_OldConfigHome = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");

        public CMainFormHarness()
        {
            Directory.CreateDirectory(Folder);
            // Mono puts the application data folder, where the settings file is, in XDG_CONFIG_HOME.
            // Read afresh from there, the settings put the wallets library in it too.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Folder);
            ReadSettingsFile();
            Assert.StartsWith(Folder, CSettings.Get.LocalWalletsLibraryPath);
            Answer<FirstUseHintWindow>(f => Click(f, "buttonOK"));
            Answer<WalletLockMessage>(f => Click(f, "buttonOK"));
            Answer<RegistrationForm>(f => Click(f, "buttonContinueTrial"));
            Answer<OpenPasswordForm>(f => { Find<Control>(f, "textPassword").Text = PASSWORD; Click(f, "buttonOK"); });
            m_Timer.Tick += delegate
            {
                foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f != Form).ToList())
                {
                    KeyValuePair<Type, Action<Form>> answer = m_Answers.LastOrDefault(a => a.Key.IsInstanceOfType(dialog));
                    if (answer.Value != null)
                        answer.Value(dialog);
                }
            };
            m_Timer.Start();
        }

        // A new wallet file under the test's folder, saved and closed.
        public string MakeWallet(string caption)
        {
            string fileName = Path.Combine(Folder, caption + ".swlt");
            CWallet wallet = DataManager.AddWallet(fileName, CDataManager.CURRENT_WALLET_FILE_VERSION, Guid.NewGuid(), CAppConvertor.EpochTimeToDateTime(int.MinValue), PASSWORD);
            wallet.Caption = caption;
            DataManager.SaveWalletToFile(wallet);
            DataManager.CloseWallet(ref wallet);
            return fileName;
        }

        // Starts the program with the wallet file and waits until the wallet shows in its tree.
        public MainForm Start(string walletFile)
        {
            Form = new MainForm(walletFile);
            Form.Show();
            TreeView tvWallets = Find<TreeView>(Form, "tvWallets");
            Assert.True(Pump(() => tvWallets.Nodes.Count > 0));
            return Form;
        }

        // The settings as the program reads them from their file when it starts.
        public static void ReadSettingsFile()
        {
            m_SettingsStore.SetValue(null, null);
        }

        // The answer that a later call gives for a dialog of type T wins over the default ones.
        public void Answer<T>(Action<T> answer) where T : Form
        {
            m_Answers.Add(new KeyValuePair<Type, Action<Form>>(typeof(T), f => answer((T)f)));
        }

        // The answer for the boxes of MessageBox.Show (and of XtraMessageBox, which shows one):
        // it gets the box's caption and gives the button that is pressed.
        public void AnswerMessageBox(Func<string, DialogResult> answer)
        {
            Type messageBox = typeof(MessageBox).GetNestedType("MessageBoxForm", System.Reflection.BindingFlags.NonPublic);
            m_Answers.Add(new KeyValuePair<Type, Action<Form>>(messageBox, f => f.DialogResult = answer(f.Text)));
        }

        // The answer for the file dialogs of OpenFileDialog and SaveFileDialog: the file name
        // that it gives is typed in, then Open or Save.
        public void AnswerFileDialog(Func<string> fileName)
        {
            Type dialog = typeof(CommonDialog).GetNestedType("DialogForm", BindingFlags.NonPublic);
            m_Answers.Add(new KeyValuePair<Type, Action<Form>>(dialog, f =>
            {
                f.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown && c.GetType() == typeof(ComboBox)).Text = fileName();
                f.Controls.OfType<Button>().First(b => b.Text == "Open" || b.Text == "Save").PerformClick();
            }));
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        public static void Click(Control parent, string name)
        {
            ((Button)parent.Controls.Find(name, true)[0]).PerformClick();
        }

        // Runs the message loop until the condition holds (or 30 seconds have passed).
        public static bool Pump(Func<bool> condition)
        {
            DateTime timeout = DateTime.Now.AddSeconds(30);
            while (!condition() && DateTime.Now < timeout)
                Application.DoEvents();
            return condition();
        }

        public void Dispose()
        {
            if (Form != null)
            {
                Form.Close();
                Form.Dispose();
            }
            m_Timer.Dispose();
            foreach (CWallet wallet in DataManager.m_wallets.Keys.ToList())
            {
                CWallet w = wallet;
                DataManager.CloseWallet(ref w);
            }
            Directory.Delete(Folder, true);
            // The earlier settings object holds the earlier wallets library path too.
            m_SettingsStore.SetValue(null, m_OldSettings);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", m_OldConfigHome);
        }
    }
}
