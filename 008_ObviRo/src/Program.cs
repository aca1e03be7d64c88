/*
 * Runs the application as a tray icon with no main form. Main reads an optional first argument,
 * then runs a custom ApplicationContext that holds the tray icon and one frm_Updater window.
 * Left-clicking the icon, or choosing its first menu entry, closes and disposes the current window
 * and shows a fresh one modally. The second entry hides the icon and exits. When started with the
 * "Otworz" argument, the constructor shows the window at once.
 */
using ObviRo.Properties;
using System;
using System.Windows.Forms;

namespace ObviRo
{
    static class Program
    {
        public static bool OtworzOkno;

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            try
            {
                // With no arguments, args[0] throws IndexOutOfRangeException, which the empty
                // catch swallows, leaving OtworzOkno false.
                if (args[0] == "Otworz") OtworzOkno = true;
             }
            catch
            {
            }
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MyCustomApplicationContext(OtworzOkno));
        }
    }
    public class MyCustomApplicationContext : ApplicationContext
    {
        private NotifyIcon trayIcon;
        frm_Updater frm = new frm_Updater();
        public MyCustomApplicationContext(bool OtworzOkno)
        {
            trayIcon = new NotifyIcon()
            {
                Icon = Resources.logomap,
                ContextMenu = new ContextMenu(new MenuItem[] {
                         new MenuItem("Otworz", Open),
                         new MenuItem("Zamknij", Exit)
                     }),
                Visible = true
            };

            trayIcon.Click += new EventHandler(NotifyIconInteracted);
            trayIcon.BalloonTipIcon = ToolTipIcon.Info;
            trayIcon.BalloonTipText = "test";
            if (OtworzOkno)
            {
                try
                {
                    frm.Close();
                    frm.Dispose();
                }
                catch
                {
                }

                frm = new frm_Updater();
                // ShowDialog blocks until the window closes, so Application.Run in Main only
                // starts after that window is dismissed.
                frm.ShowDialog();
            }

        }
        void NotifyIconInteracted(object sender, EventArgs e)
        {
            var mouseArgs = (MouseEventArgs)e;
            if (mouseArgs.Button == MouseButtons.Left)
            {
                Open(sender, e);
            }
        }
        void Open(object sender, EventArgs e)
        {
            try
            {
                frm.Close();
                frm.Dispose();
            }
            catch
            {
            }

            frm = new frm_Updater();
            frm.ShowDialog();

        }

        void Exit(object sender, EventArgs e)
        {
            // Hide tray icon, otherwise it will remain shown until user mouses over it
            trayIcon.Visible = false;

            Application.Exit();
        }
    }

}
