using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace SafeWallet
{
	static class Program
	{
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main(string[] Args)
		{
			//enable Windows XP Themes
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
            
			//check if there was some file passed through the command line
			string sPassedWalletFile = string.Empty;
			
			if(Args.Length > 0)
			{
				if(!string.IsNullOrEmpty(Args[0]))
				{
					// A missing file is dropped and the app starts with no wallet.
					if(System.IO.File.Exists(Args[0]))
					{
						sPassedWalletFile = Args[0];
					}
				}
			}


			bool bNewInstance;
			
			Mutex singleInstanceMutex = new Mutex(true,"newSafeWalletInstance",out bNewInstance);
			if(!bNewInstance)
			{
				if(!string.IsNullOrEmpty(sPassedWalletFile))
				{
					// Hand over the file before posting, because the first copy reads it while
					// handling the message.
					new CSWInterprocessCommunication(sPassedWalletFile);
				}

				uint wm_msgNewSafeWalletInstanceInitiated = CImportFunctions.RegisterWindowMessage("msgNewSafeWalletInstanceInitiated");
				// HWND_BROADCAST posts to all top-level windows. WParam 1 marks that a file was
				// passed.
				CImportFunctions.PostMessage(
					CImportFunctions.HWND_BROADCAST,
					wm_msgNewSafeWalletInstanceInitiated,
					(string.IsNullOrEmpty(sPassedWalletFile) ? 0 : 1),
					0);

				return;
			}


			Application.Run(new MainForm(sPassedWalletFile));

			singleInstanceMutex.ReleaseMutex();
		}
	}
}
