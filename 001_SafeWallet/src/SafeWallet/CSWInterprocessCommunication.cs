/*
 * Passes a wallet file name from one process to another through a small file in the
 * application-data folder. The writing constructor creates the folder if needed and overwrites the
 * file with the name. The reading constructor returns the file's first line, or an empty string if
 * reading throws, and then deletes the file, so each written name is read once.
 */
using System;
using System.IO;

namespace SafeWallet
{
    class CSWInterprocessCommunication
    {
        private string IntercommunicationFilePath
        {
            get
            {
                return SettingsFileFolder + @"\SafeWalletIntercommunication.dat";
            }
        }

        private string SettingsFileFolder
        {
            get
            {
                return U3Interface.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            }
        }

        public CSWInterprocessCommunication(string walletFileName)
        {
            Directory.CreateDirectory(SettingsFileFolder);
            System.IO.StreamWriter writer = new StreamWriter(IntercommunicationFilePath, false);
            writer.WriteLine(walletFileName);
            writer.Close();
        }

        public CSWInterprocessCommunication(out string walletFileName)
        {
            walletFileName = string.Empty;
            try
            {

                System.IO.StreamReader reader = new StreamReader(IntercommunicationFilePath);
                walletFileName = reader.ReadLine();
                reader.Close();
            }
            catch
            {
            }

            // Runs after the read attempt whether it succeeded or not.
            System.IO.File.Delete(IntercommunicationFilePath);
        }
    }
}
