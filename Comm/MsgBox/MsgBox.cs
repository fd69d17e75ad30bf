using Microsoft.Win32;
using System;
using System.Windows.Forms;

namespace Comm.MsgBox
{
    public class MsgBox
    {
        private IWin32Window window;
        private IntPtr m_Hook = IntPtr.Zero;                    //Windows 훅
        private static Comm.WinAPI.winApi.HOOKPROC m_HookProc;  //훅 프로시저 (훅이 걸린 동안 GC에서 보호)

        public MsgBox(IWin32Window window)
        {
            this.window = window;
        }

        /// <summary>
        ///  Displays a message box centred on the owner window.
        /// </summary>
        public static DialogResult Show(IWin32Window owner, string messageBoxText, string caption, MessageBoxButtons button, MessageBoxIcon icon)
        {
            MsgBox msgBox = new MsgBox(owner);
            return msgBox.Show(messageBoxText, caption, button, icon);
        }

        /// <summary>        
        /// Summary:
        ///     Displays a message box with specified text, caption, and style.
        ///
        /// Parameters:
        ///   text:
        ///     The text to display in the message box.
        ///
        ///   caption:
        ///     The text to display in the title bar of the message box.
        ///
        ///   buttons:
        ///     One of the System.Windows.Forms.MessageBoxButtons values that specifies which
        ///     buttons to display in the message box.
        ///
        ///   icon:
        ///     One of the System.Windows.Forms.MessageBoxIcon values that specifies which icon
        ///     to display in the message box.
        ///
        /// Returns:
        ///     One of the System.Windows.Forms.DialogResult values.
        /// </summary>
        public static DialogResult Show(IWin32Window owner, string messageBoxText, string caption, MessageBoxIcon icon)
        {
            MsgBox msgBox = new MsgBox(owner);
            MessageBoxButtons button = MessageBoxButtons.OK;
            return msgBox.Show(messageBoxText, caption, button, icon);
        }
            
        private DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            IntPtr hInstance = IntPtr.Zero;
            IntPtr threadId = IntPtr.Zero;

            //메시지박스를 띄워줄 Window의 인스턴스 핸들을 저장해둔다.
            hInstance = Comm.WinAPI.winApi.GetWindowLong(window.Handle, Comm.WinAPI.winApi.GWL_HINSTANCE);

            threadId = Comm.WinAPI.winApi.GetCurrentThreadId();

            //윈도우 훅킹에 메시지박스을 감지, 메시지박스을 열때 Window 중앙에 위치한다.
            m_Hook = Comm.WinAPI.winApi.SetWindowsHookEx(Comm.WinAPI.winApi.WH_CBT, m_HookProc = new Comm.WinAPI.winApi.HOOKPROC(MessageBoxHookProc), hInstance, threadId);

            //MessageBox창을 띄움
            return MessageBox.Show(window, text, caption, buttons, icon);
            
        }

        private IntPtr MessageBoxHookProc(int nCode, IntPtr wParam, IntPtr lParam)
        {
            //HCBT_ACTIVATE
            if (nCode == Comm.WinAPI.winApi.HCBT_ACTIVATE)
            {
                // 메시지박스창 크기 가져오기
                Comm.WinAPI.winApi.RECT parentRect = new Comm.WinAPI.winApi.RECT(0, 0, 0, 0);
                Comm.WinAPI.winApi.RECT childRect = new Comm.WinAPI.winApi.RECT(0, 0, 0, 0);

                //부모창 크기 가져옴
                Comm.WinAPI.winApi.GetWindowRect(window.Handle, out parentRect);
                
                //메세지창 크기 가져옴.
                Comm.WinAPI.winApi.GetWindowRect(wParam, out childRect);

                //메시지창의 Left, top좌표가 부모윈도우 크기의 정중앙에 위치하도록 계산
                int childWidth = childRect.Right - childRect.Left;
                int childHeight = childRect.Bottom - childRect.Top;
                int parentWidth = parentRect.Right - parentRect.Left;
                int parentHeight = parentRect.Bottom - parentRect.Top;
                int Left = parentRect.Left + (parentWidth / 2) - (childWidth / 2);
                int Top = parentRect.Top + (parentHeight / 2) - (childHeight / 2);


                Comm.WinAPI.winApi.SetWindowPos(wParam, 0, Left, Top, 0, 0, Comm.WinAPI.winApi.SWP_NOSIZE | Comm.WinAPI.winApi.SWP_NOZORDER | Comm.WinAPI.winApi.SWP_NOACTIVATE);

                IntPtr hookResult = Comm.WinAPI.winApi.CallNextHookEx(m_Hook, nCode, wParam, lParam);

                Comm.WinAPI.winApi.UnhookWindowsHookEx(m_Hook);
                m_Hook = IntPtr.Zero;

                return hookResult;

            }
            return Comm.WinAPI.winApi.CallNextHookEx(m_Hook, nCode, wParam, lParam);
            
        }

    }

}
