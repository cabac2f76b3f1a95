/*
 * Lists the import interface choices as an enum whose members take default values zero through
 * eight.
 */
using System.Windows.Forms;

namespace SafeWallet.ImportExportWizards
{
    public enum EWalletImportInterface
    {
        ewiiDataVault,
        ewiiEWallet,
        ewiiFlexWallet,
        ewiiHandySafe,
        ewiiHandySafePro,
        ewiiMiniSafe,
        ewiiSafeWallet,
        ewiiEvriVik,
        /// <summary>
        /// Inserting a member above this one shifts the numeric values of all later members.
        /// </summary>
        ewiiCustomCSV
    }
}
