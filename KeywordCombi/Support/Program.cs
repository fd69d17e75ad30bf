/*
 * Runs the main form only if this process gets a named mutex within one second, and otherwise
 * shows a table message. The mutex stays referenced until the form closes, so a second launch
 * fails its wait during that time.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using KeywordCombi;

namespace KeywordCombi.Support
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            string s_app = StringTable.GetString(2060);
            Mutex mutex = new Mutex(true, s_app);

            TimeSpan ts = new TimeSpan(0, 0, 1);
            if(mutex.WaitOne(ts))
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new Form1());
            }
            else
                MessageBox.Show(StringTable.GetString(2085));
            // Keeps mutex reachable until Application.Run returns, so it is not collected while
            // the form is open.
            GC.KeepAlive(mutex);
        }
    }
}
