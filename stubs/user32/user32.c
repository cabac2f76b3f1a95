/*
 * Stands in for the Windows user32.dll window-message calls that SafeWallet and the Sync Manager
 * make (CImportFunctions, the message boxes' MessageBeep) on a system without user32, such as
 * Mono on Linux. Built as libuser32.so beside the programs: Mono finds it there for
 * DllImport("user32.dll").
 * There are no other windows to reach: posting and sending do nothing and report success.
 * RegisterWindowMessage gives the same id for the same name in every process.
 */
#include <stdint.h>

int SendMessage(int hWnd, unsigned int msg, int wParam, int lParam)
{
	return 0;
}

int PostMessage(int hWnd, unsigned int msg, int wParam, int lParam)
{
	return 1;
}

/* Registered messages lie in 0xC000..0xFFFF; the id is a hash (FNV-1a) of the name. */
unsigned int RegisterWindowMessage(const char *message)
{
	uint32_t hash = 2166136261u;
	for (; message && *message; message++)
		hash = (hash ^ (unsigned char)*message) * 16777619u;
	return 0xC000u + hash % 0x4000u;
}

int SetForegroundWindow(void *hWnd)
{
	return 1;
}

int MessageBeep(unsigned int type)
{
	return 1;
}
