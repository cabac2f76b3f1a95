/*
 * Loads two template wallets lazily, on the first access to either folder property. Fixed
 * templates come from the folder U3Interface gives for CommonApplicationData, and custom templates
 * from its ApplicationData folder. The data manager opens both files with one shared password.
 * When a file is missing or will not load, an empty wallet with a fixed GUID, a caption and the
 * same path is built in memory instead, so a later save still writes to the expected file.
 * SaveCustomTemplates writes the custom set back.
 */
using System;
using System.IO;

namespace SafeWallet
{
    public class CTemplates
    {
        private bool Initialized = false;
        private CWallet CustomTemplates, SafeWalletTemplates;
        
        private string strCustomTemplates = "Custom Templates";
        private string strSafeWalletTemplates = "Fixed Templates";
        
        private string STR_TEMPLATES_PSWD = "SWTemplates";
        
        /// <summary>
        /// The two GUIDs differ only in their last byte; they become the root GUIDs of the fallback
        /// wallets.
        /// </summary>
        private Guid GuidSafeWalletTemplates = new Guid(0x04030201, 0x0605, 0x0807, 9, 10, 11, 12, 13, 14, 15, 16);
        private Guid GuidCustomTemplates = new Guid(0x04030201, 0x0605, 0x0807, 9, 10, 11, 12, 13, 14, 15, 17);

        private string SAFEWALLET_TEMPLATES_FILE_NAME = "apptmplt.tpt";
        private static string CUSTOM_TEMPLATES_FILE_NAME = "cstmtmplt.tpt";

        public static string GetCustomTemplatesFilePath()
        {
            // Builds the same path that VerifyInit uses for the custom file, so callers can find
            // it without loading anything.
            return U3Interface.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\" + CUSTOM_TEMPLATES_FILE_NAME;
        }

        public CFolder CustomTemplatesFolder
        {
            get
            {
                VerifyInit();
                return CustomTemplates;
            }
        }

        public CFolder SafeWalletTemplatesFolder
        {
            get
            {
                VerifyInit();
                return SafeWalletTemplates;
            }
        }

        /// <summary>
        /// Both folders load together in one pass. The flag is set only after both calls return, so
        /// an exception leaves it false and the next access tries again.
        /// </summary>
        private void VerifyInit()
        {
            if (!Initialized)
            {
                LoadCTemplatesFolderFromFile(SAFEWALLET_TEMPLATES_FILE_NAME, out SafeWalletTemplates,
                    GuidSafeWalletTemplates, strSafeWalletTemplates, CWallet.EWalletType.wtFixedTemplate, EObjectIconIndexes.oiiTEMPLATES_ICON_IDX,
                    Environment.SpecialFolder.CommonApplicationData);
                LoadCTemplatesFolderFromFile(CUSTOM_TEMPLATES_FILE_NAME, out CustomTemplates,
                    GuidCustomTemplates, strCustomTemplates, CWallet.EWalletType.wtCustomTemplate, EObjectIconIndexes.oiiTEMPLATES_ICON_IDX,
                    Environment.SpecialFolder.ApplicationData);

                Initialized = true;
            }
        }

        private void LoadCTemplatesFolderFromFile(string fileName, out CWallet walletTemplates, Guid defaultGuid, string defaultCaption,
                    CWallet.EWalletType walletType, EObjectIconIndexes IconIndex, Environment.SpecialFolder BasePathSpecialFolder)
        {
            walletTemplates = null;

            string BasePath = U3Interface.GetFolderPath(BasePathSpecialFolder);
            // Creates the base folder up front so a fallback wallet can later be saved into it.
            if (!Directory.Exists(BasePath))
            {
                Directory.CreateDirectory(BasePath);
            }

            string sampleTemplatesWalletPath = BasePath + "\\" + fileName;
            EAppErrors loadResult = CDataManager.GetDataManager().LoadWalletFromFile(sampleTemplatesWalletPath, STR_TEMPLATES_PSWD, false, false, out walletTemplates, walletType, null);

            if ((loadResult != EAppErrors.aeNoErrorDefault) || (walletTemplates == null))
            {
                walletTemplates = new CWallet(sampleTemplatesWalletPath, 1, defaultGuid, CAppConvertor.EpochTimeToDateTime(Int32.MinValue), false, null, STR_TEMPLATES_PSWD, Guid.Empty, walletType, null);
                walletTemplates.Caption = defaultCaption;
            }
            // Runs after either branch, so loaded and fallback wallets get the same icon.
            walletTemplates.IconIndex = (int)IconIndex;
        }

        public void SaveCustomTemplates()
        {
            // Goes through the property, so calling this before any other access loads both files
            // first.
            CDataManager.GetDataManager().SaveWalletToFile((CWallet)CustomTemplatesFolder);
        }
    }
}
