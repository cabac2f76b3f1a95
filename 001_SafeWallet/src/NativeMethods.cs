/*
 * Declares user32 imports and two constants so managed code can send or post window messages, find
 * a window by class or title, register a named message and bring a window to the front.
 */
using System;
using System.Windows.Forms;

namespace SafeWallet;

public sealed class CImportFunctions
{
	/// <summary>
	/// With SendMessage, wParam 0 stops a window from redrawing and a nonzero value lets it redraw
	/// again.
	/// </summary>
	public const uint WM_SETREDRAW = 0x0B;

	/// <summary>
	/// As the window handle of PostMessage, it sends the message to all top-level windows.
	/// </summary>
	public const int HWND_BROADCAST = 0xFFFF;

	[System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "SendMessage")]
	public static extern int SendMessage(int hWnd, uint msg, int wParam, int lParam);

	[System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "PostMessage")]
	public static extern int PostMessage(int hWnd, uint msg, int wParam, int lParam);

	/// <summary>
	/// Returns IntPtr.Zero when no window matches.
	/// </summary>
	[System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "FindWindow", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
	public static extern IntPtr FindWindow(string className, string windowName);

	/// <summary>
	/// Every caller that registers the same string gets the same id; 0 means failure.
	/// </summary>
	[System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "RegisterWindowMessage", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
	public static extern uint RegisterWindowMessage(string message);

	[System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "SetForegroundWindow", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
	public static extern bool SetForegroundWindow(IntPtr hWnd);
}
