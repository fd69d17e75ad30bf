/* Stand-in for the Windows calls that Comm.WinAPI.winApi imports from user32.dll and kernel32.dll.
 * There are no Windows hooks under Mono: the hook is accepted and never called, so MsgBox's box
 * opens where the toolkit puts it. Comm.dll.config maps winApi's imports to this library. */
#define _GNU_SOURCE
#include <unistd.h>
#include <sys/syscall.h>
#include <stdint.h>

static int hooks;

intptr_t GetWindowLong(void *hWnd, int nIndex) { return 0; }
intptr_t GetCurrentThreadId(void) { return (intptr_t)syscall(SYS_gettid); }
void *SetWindowsHookEx(int idHook, void *lpfn, void *hMod, intptr_t dwThreadId) { return &hooks; }
intptr_t CallNextHookEx(void *hhk, int nCode, intptr_t wParam, intptr_t lParam) { return 0; }
int UnhookWindowsHookEx(void *hhk) { return hhk == &hooks; }
int GetWindowRect(void *hWnd, int *lpRect) { return 0; }
int SetWindowPos(void *hWnd, int after, int x, int y, int cx, int cy, unsigned flags) { return 0; }
