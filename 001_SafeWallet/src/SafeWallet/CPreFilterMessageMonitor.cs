/*
 * Turns two cross-process window messages into events and raises an idle event after a stretch
 * with no keyboard or mouse input. The constructor registers both message ids and adds itself as
 * an application message filter. PreFilterMessage fires the matching handlers for those messages
 * and consumes them; for input messages it resets the idle count. A ten-second timer counts ticks
 * up to the configured limit, then stops and fires the idle event, and idelInit restarts or stops
 * that cycle from settings.
 */
using System;
using System.Windows.Forms;
using System.Runtime.CompilerServices;


namespace SafeWallet
{
	internal class CPreFilterMessageMonitor : IMessageFilter
	{
		internal enum Win32Message : int
		{
			WM_KEYDOWN		= 0x0100,
			WM_KEYUP		= 0x0101,
			WM_MOUSEMOVE 	= 0x0200,
			WM_LBUTTONDOWN 	= 0x0201,
			WM_LBUTTONUP 	= 0x0202,
			WM_MBUTTONDOWN 	= 0x0207,
			WM_MBUTTONUP 	= 0x0208,
			WM_RBUTTONDOWN 	= 0x0204,
			WM_RBUTTONUP 	= 0x0205,
			WM_MOUSEWHEEL	= 0x020A
		}

		private EventHandler idleFiredHandlers;
		public event EventHandler event_IdelFired
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { idleFiredHandlers += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { idleFiredHandlers -= value; }
		}

		private EventHandler instanceInitiatedHandlers;
		public event EventHandler event_InstanceInitiatedFired
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { instanceInitiatedHandlers += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { instanceInitiatedHandlers -= value; }
		}

		private EventHandler walletSyncFinishedHandlers;
		public event EventHandler event_WalletSyncFinished
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { walletSyncFinishedHandlers += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { walletSyncFinishedHandlers -= value; }
		}
		
		/// <summary>
		/// Number of ten-second ticks since the last input; input resets it only while the timer is
		/// running.
		/// </summary>
		private int idelCounter;
		private System.Windows.Forms.Timer idelTimer;

		private uint wm_msgNewSafeWalletInstanceInitiated;
		private uint wm_msgWalletSyncCompleted;

		public bool idelTrackingEnabled
		{
			get { return idelTimer.Enabled; }
			set { idelTimer.Enabled = value; }
		}

		public CPreFilterMessageMonitor()
		{
			idleFiredHandlers = null;
			instanceInitiatedHandlers = null;
			walletSyncFinishedHandlers = null;

			idelCounter = 0;
			idelTimer = new System.Windows.Forms.Timer();
			idelTimer.Enabled = false;
			// At 10000 ms a tick, the limit of AutoCloseInterval*6 ticks is that many minutes;
			// with 5 the event fires on the 31st tick, about 310 seconds.
			idelTimer.Interval = 10000;
			idelTimer.Tick += new EventHandler(idelTimer_Tick);

			// The names must match the strings Program.Main registers so both processes get the
			// same message id.
			wm_msgNewSafeWalletInstanceInitiated = CImportFunctions.RegisterWindowMessage("msgNewSafeWalletInstanceInitiated");
			wm_msgWalletSyncCompleted =  CImportFunctions.RegisterWindowMessage("msgSafeWalletSyncOperationCompleted");

			System.Windows.Forms.Application.AddMessageFilter(this);
		}

		public bool PreFilterMessage(ref Message m)
		{
			if(wm_msgNewSafeWalletInstanceInitiated==m.Msg)
			{
				if(this.instanceInitiatedHandlers!=null)
				{
					// A WParam of 1 means the sending instance stored a file path to read back
					// here; 0 means none.
					int walletFilePassed = (int) m.WParam;
					
					if(walletFilePassed > 0)
					{
						//create temp interprocess communication instance and 
						//retrieve the wallet name
						string sPassedWalletFile;
						new CSWInterprocessCommunication(out sPassedWalletFile);

						//add the wallet to last opened wallets list
						CDataManager.GetDataManager().AddWalletToLastOpenedWallets(sPassedWalletFile);
					}

					// The int is passed as sender, boxed, so handlers must unbox it rather than
					// expect the monitor.
					this.instanceInitiatedHandlers(walletFilePassed,null);
				}
				return true;
			}
			else if(wm_msgWalletSyncCompleted==m.Msg)
			{
				if(this.walletSyncFinishedHandlers!=null)
				{
					this.walletSyncFinishedHandlers(this, null);
				}
				return true;
			}
			else
			{
				switch(m.Msg)
				{
					case (int)Win32Message.WM_KEYDOWN:
					case (int)Win32Message.WM_KEYUP:
					case (int)Win32Message.WM_MOUSEMOVE:
					case (int)Win32Message.WM_LBUTTONDOWN:
					case (int)Win32Message.WM_LBUTTONUP:
					case (int)Win32Message.WM_MBUTTONDOWN:
					case (int)Win32Message.WM_MBUTTONUP:
					case (int)Win32Message.WM_RBUTTONDOWN:
					case (int)Win32Message.WM_RBUTTONUP:
					case (int)Win32Message.WM_MOUSEWHEEL:
						// Input messages still return false, so they reach the controls as usual.
						if(idelTimer.Enabled)
						{
							this.idelCounter=0;
						}
						break;
				}
			}
			return false;
		}

		private void idelTimer_Tick(object sender, EventArgs e) 
		{
			if(idelCounter < (CSettings.Get.AutoCloseInterval * 6))
			{
				idelCounter++;
				return;
			}

			// With no idle handler the timer keeps running and this check repeats on every tick.
			if(idleFiredHandlers != null)
			{
				idelTimer.Enabled = false;
				idelCounter = 0;

				idleFiredHandlers(this,e);
			}
		}

		public void idelInit()
		{
			if(CSettings.Get.UseAutoClose!=0)
			{
				idelCounter = 0;
				idelTimer.Enabled = true;
			}
			else
			{
				idelTimer.Enabled = false;
			}
		}
	}
}
