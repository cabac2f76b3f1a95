using System;
using System.Threading;
using System.Windows.Forms;
using SafeWallet;
using ZentaRix;

namespace SyncManager
{
    static class Program
    {
        /// <summary>
        /// Runs the Sync Manager window. A second start tells the running one to come to the front
        /// and quits.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            bool bNewInstance;
            Mutex singleInstanceMutex = new Mutex(true, "newSWSyncCenterInstance", out bNewInstance);
            if (!bNewInstance)
            {
                uint wm_msgNewSWSyncCenterInstanceInitiated = CImportFunctions.RegisterWindowMessage("msgNewSWSyncCenterInstanceInitiated");
                CImportFunctions.PostMessage(CImportFunctions.HWND_BROADCAST, wm_msgNewSWSyncCenterInstanceInitiated, 0, 0);
                return;
            }

            Application.Run(new FormSyncManager());

            singleInstanceMutex.ReleaseMutex();
        }
    }
}
