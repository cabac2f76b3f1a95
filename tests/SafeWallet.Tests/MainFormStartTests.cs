using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SafeWallet.Tests
{
    // The wallet program started as Program.Main starts it, with a wallet file on the command
    // line. The dialogs of a start are answered by a timer as a user answers them: the hints
    // window, the trial dialog (Continue Trial) and the wallet password.
    public class MainFormStartTests : IDisposable
    {
        private readonly string m_Folder = Path.Combine(Path.GetTempPath(), "MainFormStartTests" + Guid.NewGuid().ToString("N"));

        public MainFormStartTests()
        {
            Directory.CreateDirectory(m_Folder);
        }

        public void Dispose()
        {
            Directory.Delete(m_Folder, true);
        }

        private static void Click(Control parent, string name)
        {
            ((Button)parent.Controls.Find(name, true)[0]).PerformClick();
        }

        [Fact]
        public void WalletPassedOnTheCommandLineShowsInTheWalletsTree()
        {
            CDataManager dataManager = CDataManager.GetDataManager();
            string fileName = Path.Combine(m_Folder, "Travel.swlt");
            CWallet wallet = dataManager.AddWallet(fileName, 1, Guid.NewGuid(), CAppConvertor.EpochTimeToDateTime(int.MinValue), "secret1");
            wallet.Caption = "Travel";
            Assert.True(dataManager.SaveWalletToFile(wallet));
            dataManager.CloseWallet(ref wallet);

            MainForm form = new MainForm(fileName);
            TreeView tvWallets = (TreeView)form.Controls.Find("tvWallets", true)[0];
            Timer answer = new Timer { Interval = 50 };
            answer.Tick += delegate
            {
                foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList())
                {
                    if (dialog is FirstUseHintWindow || dialog is WalletLockMessage)
                        Click(dialog, "buttonOK");
                    else if (dialog is RegistrationForm)
                        Click(dialog, "buttonContinueTrial");
                    else if (dialog is OpenPasswordForm)
                    {
                        dialog.Controls.Find("textPassword", true)[0].Text = "secret1";
                        Click(dialog, "buttonOK");
                    }
                }
            };
            answer.Start();

            string shownWallet = null;
            form.Show();
            DateTime timeout = DateTime.Now.AddSeconds(30);
            while (shownWallet == null && DateTime.Now < timeout)
            {
                Application.DoEvents();
                if (tvWallets.Nodes.Count > 0)
                    shownWallet = tvWallets.Nodes[0].Text;
            }

            // Closing locks the program to the tray and closes the wallet, as by default.
            form.Close();
            answer.Stop();
            form.Dispose();

            Assert.Equal("Travel", shownWallet);
        }
    }
}
