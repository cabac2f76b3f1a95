using System;
using System.IO;
using Xunit;

namespace SafeWallet.Tests
{
    public class WalletFileTests : IDisposable
    {
        private readonly string m_Folder = Path.Combine(Path.GetTempPath(), "SafeWalletTests" + Guid.NewGuid().ToString("N"));
        private readonly CDataManager m_DataManager = CDataManager.GetDataManager();
        private readonly string m_Date = Convert.ToString(new DateTime(2010, 5, 17));

        public WalletFileTests()
        {
            Directory.CreateDirectory(m_Folder);
        }

        public void Dispose()
        {
            Directory.Delete(m_Folder, true);
        }

        // A wallet made and saved as the program makes a new wallet: a folder holding one card.
        private void MakeWalletFile(string caption, out string fileName)
        {
            fileName = Path.Combine(m_Folder, caption + ".swlt");
            CWallet wallet = m_DataManager.AddWallet(fileName, CDataManager.CURRENT_WALLET_FILE_VERSION, Guid.NewGuid(), CAppConvertor.EpochTimeToDateTime(int.MinValue), "secret1");
            wallet.Caption = caption;
            CFolder folder = wallet.AddFolder("Bank", (int)EObjectIconIndexes.oiiFOLDER_ICON_IDX, Guid.NewGuid());
            CCard card = new CCard(CWallet.EWalletType.wtNormal);
            card.Caption = "Visa";
            card.AddProperty("Number", "4111", CFileObject.EFileObjectType.botCpString);
            card.AddProperty("PIN", "9876", CFileObject.EFileObjectType.botCpPassword);
            card.AddProperty("Expires", m_Date, CFileObject.EFileObjectType.botCpDate);
            card.AddProperty("Note", "line1\nline2", CFileObject.EFileObjectType.botCpNote);
            folder.Add(card);
            Assert.True(m_DataManager.SaveWalletToFile(wallet));
            m_DataManager.CloseWallet(ref wallet);
        }

        private EAppErrors Load(string fileName, string password, out CWallet wallet)
        {
            return m_DataManager.LoadWalletFromFile(fileName, password, false, false, out wallet, CWallet.EWalletType.wtNormal, null);
        }

        private void AssertCard(CWallet wallet)
        {
            CFolder folder = (CFolder)wallet.ChildObjects.Find(o => o.Caption == "Bank");
            CCard card = (CCard)folder.ChildObjects[0];
            Assert.Equal("Visa", card.Caption);
            Assert.Equal(new[] { "Number=4111", "PIN=9876", "Expires=" + m_Date, "Note=line1\nline2" },
                card.Properties.ConvertAll(p => p.Caption + "=" + p.Value));
        }

        [Fact]
        public void SavedWalletLoadsBackWithItsPassword()
        {
            string fileName;
            MakeWalletFile("Home", out fileName);

            CWallet wallet;
            Assert.Equal(EAppErrors.aeNoError, Load(fileName, "secret1", out wallet));
            Assert.Equal("Home", wallet.Caption);
            Assert.Equal(fileName, wallet.RootFileName);
            AssertCard(wallet);
        }

        [Fact]
        public void WrongPasswordIsRefusedButHeadersRead()
        {
            string fileName;
            MakeWalletFile("Office", out fileName);

            CWallet wallet;
            Assert.Equal(EAppErrors.aeLOAD_WALLET_INVALID_PASSWORD, Load(fileName, "secret2", out wallet));
            Assert.Null(wallet);

            string walletName, walletGuid;
            Assert.True(m_DataManager.GetWalletHeaders(fileName, out walletName, out walletGuid));
            Assert.Equal("Office", walletName);
            CWallet opened;
            Load(fileName, "secret1", out opened);
            Assert.Equal(opened.RootGUID.ToString("N"), walletGuid);
        }

        [Fact]
        public void WalletResavedWithoutPasswordStillOpens()
        {
            string fileName;
            MakeWalletFile("Phone", out fileName);

            CWallet synced;
            Assert.Equal(EAppErrors.aeNoError, m_DataManager.LoadWalletStructureFromMemory(new MemoryStream(File.ReadAllBytes(fileName)), out synced, CWallet.EWalletType.wtSyncedWallet));
            MemoryStream saved = new MemoryStream();
            int length;
            Assert.True(m_DataManager.SaveWalletToMemory(synced, ref saved, out length));
            File.WriteAllBytes(fileName, saved.ToArray());

            CWallet wallet;
            Assert.Equal(EAppErrors.aeNoError, Load(fileName, "secret1", out wallet));
            AssertCard(wallet);
        }
    }
}
