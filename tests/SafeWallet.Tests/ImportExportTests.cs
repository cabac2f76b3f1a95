using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using SafeWallet.ImportExportWizards;
using Xunit;

namespace SafeWallet.Tests
{
    // The import and export wizards driven as a user drives them: the source or the format is
    // chosen, the files are picked in the file dialogs, the new wallet gets a name and a password,
    // then Finish. The harness's timer answers the file dialogs and notes and closes every
    // message box; the harness keeps the settings in the test's folder.
    public class ImportExportTests : IDisposable
    {
        private const string PASSWORD = "Wallet#2024";
        private readonly CMainFormHarness m_Program = new CMainFormHarness();
        private readonly string m_Folder;
        private readonly Queue<string> m_FileAnswers = new Queue<string>();
        private readonly List<string> m_Messages = new List<string>();
        private Form m_Wizard;
        // Mono's file dialog notes each chosen file in this list of the user's; it is put back.
        private readonly string m_RecentlyUsed = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), ".recently-used");
        private readonly byte[] m_RecentlyUsedBefore;

        public ImportExportTests()
        {
            m_Folder = m_Program.Folder;
            m_RecentlyUsedBefore = File.Exists(m_RecentlyUsed) ? File.ReadAllBytes(m_RecentlyUsed) : null;
            m_Program.Answer<Form>(dialog =>
            {
                if (dialog == m_Wizard)
                    return;
                m_Messages.Add(dialog.Text);
                dialog.Close();
            });
            m_Program.AnswerFileDialog(() => m_FileAnswers.Dequeue());
        }

        public void Dispose()
        {
            m_Program.Dispose();
            if (m_RecentlyUsedBefore == null)
                File.Delete(m_RecentlyUsed);
            else
                File.WriteAllBytes(m_RecentlyUsed, m_RecentlyUsedBefore);
        }

        private static void Next(Form wizard, int times = 1)
        {
            for (int i = 0; i < times; i++)
                CMainFormHarness.Click(wizard, "btnNextFinish");
        }

        // Runs the import wizard on a copy of a file of ImportData; returns the new wallet as its
        // saved file opens, or null when the wizard ends without one.
        private CWallet Import(EWalletImportInterface source, string sourceFile)
        {
            string walletFile = Path.Combine(m_Folder, "Imported.swlt");
            if (!Path.IsPathRooted(sourceFile))
            {
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ImportData", sourceFile), Path.Combine(m_Folder, sourceFile));
                sourceFile = Path.Combine(m_Folder, sourceFile);
            }
            using (WalletImportWizard wizard = new WalletImportWizard())
            {
                m_Wizard = wizard;
                wizard.Show();
                CMainFormHarness.Find<RadioGroup>(wizard, "radioGroupWalletApp").SelectedIndex = (int)source;
                Next(wizard, 2);
                m_FileAnswers.Enqueue(sourceFile);
                CMainFormHarness.Click(wizard, "buttonBrowseFlexWalletFile");
                Next(wizard);
                CMainFormHarness.Find<TextBox>(wizard, "textEditWalletName").Text = "Imported";
                Next(wizard);
                CMainFormHarness.Find<TextBox>(wizard, "textPassword").Text = PASSWORD;
                CMainFormHarness.Find<TextBox>(wizard, "textPasswordConfirm").Text = PASSWORD;
                Next(wizard);
                m_FileAnswers.Enqueue(walletFile);
                CMainFormHarness.Click(wizard, "simpleButtonFileBrowse");
                Next(wizard, 2);
                if (wizard.DialogResult != DialogResult.OK)
                    return null;
                Assert.Equal("Imported", wizard.newWallet.Caption);
            }
            // The unencrypted source file is deleted once the wallet was made.
            Assert.False(File.Exists(sourceFile));
            CWallet wallet;
            Assert.Equal(EAppErrors.aeNoError, CDataManager.GetDataManager().LoadWalletFromFile(walletFile, PASSWORD, false, false, out wallet, CWallet.EWalletType.wtNormal, null));
            Assert.Equal("Imported", wallet.Caption);
            return wallet;
        }

        // Runs the export wizard with the format's check box and the file chosen with Browse.
        private void Export(CWallet wallet, string formatCheck, string fileName)
        {
            using (WalletExportWizard wizard = new WalletExportWizard(wallet))
            {
                m_Wizard = wizard;
                wizard.Show();
                CMainFormHarness.Find<CheckBox>(wizard, formatCheck).Checked = true;
                Next(wizard);
                m_FileAnswers.Enqueue(fileName);
                CMainFormHarness.Click(wizard, "buttonBrowse");
                Next(wizard);
            }
            Assert.Equal(new[] { "Wallet Exported Euccessfully" }, m_Messages);
        }

        // The wallet's tree as text: a folder as Caption#Icon[children], a card as Caption#Icon{fields}
        // (#Icon when asked for), a field as Caption=Value with its type unless it is a plain string.
        private static string Tree(CFolder folder, bool icons = false)
        {
            return string.Join(" ", folder.ChildObjects.Where(o => !(o is CFolder) || ((CFolder)o).FolderType == CFolder.EFolderType.ftNormal).Select(o =>
                o.Caption + (icons ? "#" + o.IconIndex : "") + (o is CFolder ? "[" + Tree((CFolder)o, icons) + "]"
                    : "{" + string.Join(",", ((CCard)o).Properties.Select(p => p.Caption + "=" + p.Value
                        + (p.ObjectType == CFileObject.EFileObjectType.botCpString ? "" : "/" + CCardProperty.GetCardPropertyTypeCaption(p.ObjectType)))) + "}")));
        }

        [Theory]
        [InlineData(EWalletImportInterface.ewiiDataVault, "DataVault.csv", "Business#180[] DataVault Content#180[My Bank#81{Account=12345,PIN=9876,Note=Branch note/Note}] Personal#180[]")]
        [InlineData(EWalletImportInterface.ewiiDataVault, "DataVaultNoteOnTwoLines.csv", "Business#180[] DataVault Content#180[My Bank#81{Account=12345,PIN=9876,Note=Branch note\r\nsecond line/Note}] Personal#180[]")]
        [InlineData(EWalletImportInterface.ewiiEWallet, "eWallet.txt", "Banking#180[My Bank#4{Bank Name=First Bank,Telephone 1=555-0100/Phone Number,Name on Card=Joe Bloggs,Plan Sponsor=Acme,PIN=1234/Password,Note=Call on Monday\r\nand Tuesday/Note}] Web#180[Mail#81{URL=http://mail.example/Web Address}]")]
        [InlineData(EWalletImportInterface.ewiiEWallet, "eWalletNoteOnLastCard.txt", "Web#180[Mail#81{URL=http://mail.example/Web Address,Note=Spam folder/Note}]")]
        [InlineData(EWalletImportInterface.ewiiFlexWallet, "FlexWallet.xml", "Finance#180[Old#180[] Visa#9{Number=4111,PIN=1234/Password,Note=Gold card/Note}]")]
        [InlineData(EWalletImportInterface.ewiiFlexWallet, "FlexWalletEmptyElements.xml", "Finance#180[Amex#9{Note=Green/Note} Blank#9{} Visa#9{Number=,PIN=1234/Password,Note=/Note}]")]
        [InlineData(EWalletImportInterface.ewiiHandySafe, "HandySafe.txt", "Bank#180[Savings#81{Name=Savings,Password=pw1/Password,Note=Joint/Note}]")]
        [InlineData(EWalletImportInterface.ewiiHandySafe, "HandySafeCardsWithoutBlankLine.txt", "Bank#180[Savings#81{Name=Savings}] Shop#180[Loan#81{Name=Loan,Password=pw2/Password}]")]
        [InlineData(EWalletImportInterface.ewiiHandySafePro, "HandySafePro.xml", "Bank#180[Savings#5{Account=12345/Numeric,PIN=1234/Password,Note=Joint/Note}]")]
        [InlineData(EWalletImportInterface.ewiiMiniSafe, "MiniSafe.txt", "Internet#180[Mail#91{Username=joe,Password=pw1/Password,URL=http://mail.example/Web Address,Note=Spam folder/Note}]")]
        [InlineData(EWalletImportInterface.ewiiEvriVik, "EvriVik.csv", "Home, misc#180[Gym#81{Field 1=1234,Field 2=abc,Category=Sport,Note=Locker note/Note}]")]
        [InlineData(EWalletImportInterface.ewiiCustomCSV, "CustomCSV.csv", "Banking#5[Visa#9{Number=4111,PIN=1234/Password}] Notes#81{Text=hello, world/Note}")]
        public void ImportsTheFoldersCardsAndFieldsOfTheFile(EWalletImportInterface source, string file, string tree)
        {
            Assert.Equal(tree, Tree(Import(source, file), true));
            Assert.Empty(m_Messages);
        }

        [Fact]
        public void FileNotInTheFormatIsRefused()
        {
            Assert.Null(Import(EWalletImportInterface.ewiiCustomCSV, "DataVault.csv"));
            Assert.Equal(new[] { "File Format Error" }, m_Messages);
        }

        // A wallet with folders and cards of several kinds, each list in the order the importer
        // sorts it.
        private CWallet MakeWallet()
        {
            CWallet wallet = new CWallet(Path.Combine(m_Folder, "Home.swlt"), CDataManager.CURRENT_WALLET_FILE_VERSION, Guid.NewGuid(), DateTime.MinValue, false, null, PASSWORD, Guid.Empty, CWallet.EWalletType.wtNormal, null);
            wallet.Caption = "Home";
            CFolder bank = wallet.AddFolder("Bank", 5, Guid.NewGuid());
            bank.AddFolder("Old", (int)EObjectIconIndexes.oiiFOLDER_ICON_IDX, Guid.NewGuid());
            AddCard(bank, "Café", 81);
            AddCard(bank, "Visa", 9, "Number", "4111", CFileObject.EFileObjectType.botCpString, "PIN", "1234", CFileObject.EFileObjectType.botCpPassword);
            AddCard(wallet, "Ideas", 190, "Note", "a < b & c\r\nline 2", CFileObject.EFileObjectType.botCpNote);
            AddCard(wallet, "Mail", 91, "Site", "http://mail.example", CFileObject.EFileObjectType.botCpWebAddress, "Email", "joe@mail.example", CFileObject.EFileObjectType.botCpEmail,
                "Phone", "555 1234", CFileObject.EFileObjectType.botCpPhoneNumber, "Count", "42", CFileObject.EFileObjectType.botCpNumeric);
            return wallet;
        }

        private static void AddCard(CFolder folder, string caption, int icon, params object[] fields)
        {
            CCard card = new CCard(CWallet.EWalletType.wtNormal);
            card.Caption = caption;
            card.IconIndex = icon;
            for (int i = 0; i < fields.Length; i += 3)
                card.AddProperty((string)fields[i], (string)fields[i + 1], (CFileObject.EFileObjectType)fields[i + 2]);
            folder.Add(card);
        }

        [Fact]
        public void ExportsToXmlThatImportsBackIntoAnEqualTree()
        {
            CWallet wallet = MakeWallet();
            string xmlFile = Path.Combine(m_Folder, "Home.xml");
            Export(wallet, "checkFileFormatXML", xmlFile);
            m_Messages.Clear();
            Assert.Equal(Tree(wallet, true), Tree(Import(EWalletImportInterface.ewiiSafeWallet, xmlFile), true));
        }

        [Fact]
        public void ExportsToText()
        {
            string txtFile = Path.Combine(m_Folder, "Home.txt");
            Export(MakeWallet(), "checkFileFormatTXT", txtFile);
            string line = "----------------------------------------";
            Assert.Equal(string.Join(Environment.NewLine, "Folder: Home", line, "Folder: Home > Favorites", line, "Folder: Home > Bank", line,
                "Folder: Home > Bank > Old", line, "  Café", line, "  Visa", "    Number: 4111", "    PIN: 1234", line, "  Ideas", "    Note: a < b & c\r\nline 2", line,
                "  Mail", "    Site: http://mail.example", "    Email: joe@mail.example", "    Phone: 555 1234", "    Count: 42", line, ""), File.ReadAllText(txtFile));
        }
    }
}
