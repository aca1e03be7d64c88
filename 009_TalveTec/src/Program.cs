using System;
using System.Windows.Forms;

namespace TalveTec
{
    static class Program
    {
        /// <summary>
        /// Start of NaszBank: the command line is kept in WelvaNex, the settings file is
        /// <COMPUTERNAME>.ini beside the program, and the main frame opens the log-in window.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            WelvaNex.aParametryCMD = args;
            WelvaNex.UstalGlobalIni();
            Application.Run(new frm_MainWindow());
        }
    }
}
