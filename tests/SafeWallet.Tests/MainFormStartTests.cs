using System.Windows.Forms;
using Xunit;

namespace SafeWallet.Tests
{
    // The wallet program started as Program.Main starts it, with a wallet file on the command line.
    public class MainFormStartTests
    {
        [Fact]
        public void WalletPassedOnTheCommandLineShowsInTheWalletsTree()
        {
            using (CMainFormHarness program = new CMainFormHarness())
            {
                program.Start(program.MakeWallet("Travel"));
                TreeView tvWallets = CMainFormHarness.Find<TreeView>(program.Form, "tvWallets");
                Assert.Equal("Travel", tvWallets.Nodes[0].Text);
            }
        }
    }
}
