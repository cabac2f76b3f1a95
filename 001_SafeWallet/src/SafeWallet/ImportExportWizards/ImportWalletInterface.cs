/*
 * Abstract base for the import wizards. Each subclass names the source application, supplies the
 * instruction texts and the file dialog filter and extension the wizard shows, and implements
 * ImportWallet to build a wallet from the exported file. Two protected helpers let subclasses find
 * a top-level folder by caption and map a property type name to its card property type.
 */
using System;
using DevExpress.XtraEditors;

namespace SafeWallet.ImportExportWizards
{
    abstract class ImportWalletInterface
    {
        protected XtraForm parentForm;

        public ImportWalletInterface(XtraForm lParentForm)
        {
            parentForm = lParentForm;
        }
        /// <summary>
        /// The form is kept only if it is an XtraForm; any other Form leaves parentForm null.
        /// </summary>
        public ImportWalletInterface(System.Windows.Forms.Form lParentForm)
        {
            parentForm = lParentForm as XtraForm;
        }
        /// <summary>
        /// Returns false unless a subclass overrides it.
        /// </summary>
        public virtual bool IsImportPage() { return false; }
        public abstract string WalletAppName();
        public abstract string ExportInstructionsTitle();
        public abstract string ExportInstructionsLable();
        public abstract string ExportedFileFormatFilter();
        public abstract string ExportedFileDefaultExt();
        public abstract CWallet ImportWallet(string srcFileName, string outFileName, string Password, string WalletName);

        /// <summary>
        /// Searches only the wallet's direct children and returns the first folder whose caption
        /// matches exactly, case included. Returns null when none matches, and folders nested
        /// deeper are not searched.
        /// </summary>
        protected CFolder GetWalletFolderByName(CWallet Wallet, string FolderName)
        {
            foreach (CSyncObject syncObj in Wallet.ChildObjects)
            {
                if ((syncObj is CFolder) && (syncObj.Caption.Equals(FolderName)))
                {
                    return (CFolder)syncObj;
                }
            }
            return null;
        }

        /// <summary>
        /// Names must match exactly, case included. For example, "Web Address" gives
        /// botCpWebAddress, while "web address" falls through to the string type.
        /// </summary>
        protected CFileObject.EFileObjectType GetCardPropertyByString(string propName)
        {
            if (String.Compare(propName, "String") == 0)
            {
                return CFileObject.EFileObjectType.botCpString;
            }
            else if (String.Compare(propName, "Numeric") == 0)
            {
                return CFileObject.EFileObjectType.botCpNumeric;
            }
            else if (String.Compare(propName, "Date") == 0)
            {
                return CFileObject.EFileObjectType.botCpDate;
            }
            else if (String.Compare(propName, "Time") == 0)
            {
                return CFileObject.EFileObjectType.botCpTime;
            }
            else if (String.Compare(propName, "Date and Time") == 0)
            {
                return CFileObject.EFileObjectType.botCpDateTime;
            }
            else if (String.Compare(propName, "UPPER CASE") == 0)
            {
                return CFileObject.EFileObjectType.botCpUpperCaseString;
            }
            else if (String.Compare(propName, "Password") == 0)
            {
                return CFileObject.EFileObjectType.botCpPassword;
            }
            else if (String.Compare(propName, "Web Address") == 0)
            {
                return CFileObject.EFileObjectType.botCpWebAddress;
            }
            else if (String.Compare(propName, "Email") == 0)
            {
                return CFileObject.EFileObjectType.botCpEmail;
            }
            else if (String.Compare(propName, "Phone Number") == 0)
            {
                return CFileObject.EFileObjectType.botCpPhoneNumber;
            }
            else if (String.Compare(propName, "Note") == 0)
            {
                return CFileObject.EFileObjectType.botCpNote;
            }
            else
            {
                // An unknown name falls back to a plain string property, so the method always
                // returns a type.
                return CFileObject.EFileObjectType.botCpString;
            }
        }
    }
}
