/*
 * Win32 declarations used to hook and move message boxes. These are plain static extern signatures
 * with no wrapper logic, so callers pass raw handles and check the bool or IntPtr results
 * themselves.
 */
using System;
using System.Runtime.InteropServices;

namespace Comm.WinAPI
{
    /// <summary>
    /// Windows API 선언 (MsgBox의 메시지박스 훅에서 사용)
    /// </summary>
    public class winApi
    {
        /// <summary>
        /// Win32 values passed to GetWindowLong, SetWindowsHookEx, the hook's nCode and
        /// SetWindowPos. The SWP values are bit flags that are OR-ed together into uFlags.
        /// </summary>
        public const int GWL_HINSTANCE = -6;
        public const int WH_CBT = 5;
        public const int HCBT_ACTIVATE = 5;
        public const uint SWP_NOSIZE = 0x0001;
        public const uint SWP_NOZORDER = 0x0004;
        public const uint SWP_NOACTIVATE = 0x0010;

        /// <summary>
        /// Managed signature for a SetWindowsHookEx callback. The delegate must stay referenced for
        /// as long as the hook is installed, because native code keeps only a function pointer to
        /// it.
        /// </summary>
        public delegate IntPtr HOOKPROC(int nCode, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Sequential layout keeps the four ints in Win32 RECT order, so GetWindowRect can fill the
        /// struct through out.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;

            public RECT(int left, int top, int right, int bottom)
            {
                Left = left;
                Top = top;
                Right = right;
                Bottom = bottom;
            }
        }

        [DllImport("user32.dll")]
        public static extern IntPtr GetWindowLong(IntPtr hWnd, int nIndex);

        [DllImport("kernel32.dll")]
        public static extern IntPtr GetCurrentThreadId();

        [DllImport("user32.dll")]
        public static extern IntPtr SetWindowsHookEx(int idHook, HOOKPROC lpfn, IntPtr hMod, IntPtr dwThreadId);

        /// <summary>
        /// A hook procedure calls this to pass the event on to the next hook in the chain.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern IntPtr CallNextHookEx(IntPtr hhk, int nCode, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Each hook installed with SetWindowsHookEx has to be removed again with this call.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool UnhookWindowsHookEx(IntPtr hhk);

        [DllImport("user32.dll")]
        public static extern bool GetWindowRect(IntPtr hWnd, out RECT lpRect);

        [DllImport("user32.dll")]
        public static extern bool SetWindowPos(IntPtr hWnd, int hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);
    }
}
