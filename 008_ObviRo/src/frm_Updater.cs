/*
 * Windows Forms updater window that closes the running target program, works out its install
 * folder, and keeps an "Instalator" staging subfolder beneath it. It compares the installed
 * executable's file version with the version published on the update server. The install button
 * downloads NB.zip asynchronously, and the completion handler extracts it into the staging folder
 * and starts setup.exe from there. A separate button downloads only the executable and copies it
 * over the installed one. The timer runs the version check, and both downloads share Completed,
 * the install button's enabled state and the progress bar.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Threading;
using System.Windows.Forms;

namespace ObviRo
{
    public partial class frm_Updater : Form
    {
        DirectoryInfo d;
        private DataTable dt = new DataTable("dt");
        /// <summary>
        /// Set to false when a download starts and to true only by the NB.zip completion handler;
        /// the executable-only download never sets it back.
        /// </summary>
        public bool Completed = false;
        public frm_Updater()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The registry value is used as is. The fallback is the x86 Program Files folder plus
        /// "NaszBank", or the startup folder if that path is empty, always with a trailing
        /// separator.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            ZamknijNaszBank();
            WelvaNex.PathOld = WelvaNex.DajWartoscZrejestru("SOFTWARE\\WOW6432Node\\Nasz Bank");
            if (WelvaNex.PathOld == "")
            {
                string programFiles = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86);
                WelvaNex.PathOld = (programFiles == "" ? Application.StartupPath : Path.Combine(programFiles, "NaszBank")) + Path.DirectorySeparatorChar;
                WelvaNex.UtworzKatalog(WelvaNex.PathOld);
            }

            // Plain concatenation, so "Instalator" is a subfolder only when PathOld ends with a
            // separator. For example, "C:\Apps\X\" gives "C:\Apps\X\Instalator".
            WelvaNex.PathNew = WelvaNex.PathOld + "Instalator";
            lbl_NB_Path.Text = WelvaNex.PathOld;

            // Clears leftovers of an earlier run: the staging folder's files, then the "core"
            // subfolder's files and the folder itself, then recreates the staging folder if it is
            // missing.
            WelvaNex.UsunWszystkozKatalogu(WelvaNex.PathNew);
            WelvaNex.UsunWszystkozKatalogu(Path.Combine(WelvaNex.PathNew, "core"));
            WelvaNex.UsunKatalog(Path.Combine(WelvaNex.PathNew, "core"));
            WelvaNex.UtworzKatalog(WelvaNex.PathNew);

            // Each tick of the timer runs the version check again; a tick's exceptions are
            // swallowed in its handler.
            timer_sprawdzWersje.Start();

            Text = "ObviRo - " + Application.ProductVersion;
        }


        private void cmd_Instaluj_Click(object sender, EventArgs e)
        {
            ZamknijNaszBank();
            var kursorek = new Kursorek(Kursorek.E_Kursorki.IDC_WAIT, this);
            lbl_Status.Text = "Trwa instalacja...";
            this.Refresh();
            kursorek.UstawKursor(Kursorek.E_Kursorki.IDC_WAIT, this);
            // The download runs asynchronously, so the cursor is reset here while the file may
            // still be downloading.
            PobierzPlikiZFTP();
            kursorek.ZerujKursor(this);
        }

        /// <summary>
        /// Starts the NB.zip download and returns at once; the remaining steps happen in
        /// Wc_DownloadFileCompleted. The status text is cleared right after the start, before any
        /// result arrives. The install button stays disabled until the completion handler runs.
        /// </summary>
        public void PobierzPlikiZFTP()
        {
            lbl_Status.Text = "Pobieranie najnowszych plików z FTP...";
            try
            {
                Completed = false;
                cmd_Instaluj.Enabled = false;
                string plikZip = Path.Combine(WelvaNex.PathNew, "NB.zip");
                using (WebClient wc = new WebClient())
                {
                    wc.Headers.Add("Accept: text/html, application/xhtml+xml, */*");
                    wc.Headers.Add("User-Agent: Mozilla/5.0 (compatible; MSIE 9.0; Windows NT 6.1; WOW64; Trident/5.0)");
                    while (wc.IsBusy) Thread.Sleep(1000);

                    wc.DownloadProgressChanged += new DownloadProgressChangedEventHandler(Wc_DownloadProgressChanged);
                    wc.DownloadFileCompleted += new System.ComponentModel.AsyncCompletedEventHandler(Wc_DownloadFileCompleted);
                    // Only failures raised while starting the download reach the WebException
                    // catch; network errors arrive later in the completion handler's e.Error.
                    wc.DownloadFileAsync(new Uri(WelvaNex.AdresAktualizacji + "NB.zip"), plikZip);

                    progressBar1.Visible = true;


                }
            }
            catch (WebException wEx)
            {
                lbl_Status.Text = "Błąd w metodzie: PobierzPlikiZFTP() " + wEx.Message;
            }

            GC.Collect();

            lbl_Status.Text = "";
        }

        /// <summary>
        /// Downloads only the executable into the staging folder. On success the lambda overwrites
        /// the installed copy; on failure or cancel it only sets the status text, and the install
        /// button stays disabled.
        /// </summary>
        public void PobierzEXE_Z_FTP()
        {
            lbl_Status.Text = "Pobieranie exe...";
            try
            {
                Completed = false;
                cmd_Instaluj.Enabled = false;
                string plikExe = Path.Combine(WelvaNex.PathNew, "NaszBank.exe");
                
                using (WebClient wc = new WebClient())
                {
                    wc.Headers.Add("Accept: text/html, application/xhtml+xml, */*");
                    wc.Headers.Add("User-Agent: Mozilla/5.0 (compatible; MSIE 9.0; Windows NT 6.1; WOW64; Trident/5.0)");
                    while (wc.IsBusy) Thread.Sleep(1000);

                    wc.DownloadFileCompleted += (s, e) =>
                    {
                        if (e.Error != null || e.Cancelled)
                            lbl_Status.Text = "Błąd w metodzie: PobierzEXE_Z_FTP() " + (e.Error?.Message ?? "pobieranie anulowane");
                        else
                            File.Copy(plikExe, Path.Combine(WelvaNex.PathOld, "NaszBank.exe"), true);
                    };
                    wc.DownloadFileAsync(new Uri(WelvaNex.AdresAktualizacji + "NaszBank.exe"), plikExe);

                    progressBar1.Visible = true;


                }
            }
            catch (WebException wEx)
            {
                lbl_Status.Text = "Błąd w metodzie: PobierzEXE_Z_FTP() " + wEx.Message;
            }

            GC.Collect();

            lbl_Status.Text = "";
        }


        /// <summary>
        /// On success the order matters: extraction must finish before setup.exe, which comes from
        /// the archive, can be started. The bar is hidden in either case.
        /// </summary>
        private void Wc_DownloadFileCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            cmd_Instaluj.Enabled = true;
            Completed = true;
            if (e.Error != null || e.Cancelled)
                lbl_Status.Text = "Błąd w metodzie: PobierzPlikiZFTP() " + (e.Error?.Message ?? "pobieranie anulowane");
            else
            {
                WypakujZipa();
                this.Refresh();
                Instaluj();
            }
            progressBar1.Value = 0;
            progressBar1.Visible = false;
        }

        private void Wc_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            // Values of 96 and up are not shown, so the bar stops at the last lower value until
            // the completion handler resets it to 0.
            if (e.ProgressPercentage < 96) progressBar1.Value = e.ProgressPercentage;
        }

        public void SprawdzAktulanosc_exe()
        {
            var kursorek = new Kursorek(Kursorek.E_Kursorki.IDC_WAIT, this);
            kursorek.UstawKursor(Kursorek.E_Kursorki.IDC_WAIT, this);
            lbl_Status.Text = "Sprawdzanie dostępności nowej wersji";
            this.Refresh();
            bool dzialanieZakonczone = false;
            string blad = null;
            try
            {
                try
                {
                    WebClient wc2 = new WebClient();
                    AutoResetEvent completed = new AutoResetEvent(false);

                    wc2.Headers.Add("Accept: text/html, application/xhtml+xml, */*");
                    wc2.Headers.Add("User-Agent: Mozilla/5.0 (compatible; MSIE 9.0; Windows NT 6.1; WOW64; Trident/5.0)");
                    while (wc2.IsBusy) Thread.Sleep(1000);

                    lbl_Status.Text = "Pobieranie pliku z MAP_file_version";
                    this.Refresh();
                    wc2.DownloadFile(new Uri(WelvaNex.AdresAktualizacji + "MAP_file_version.txt"), Path.Combine(WelvaNex.PathNew, "MAP_file_version.txt"));
                    lbl_Status.Text = "Pobrano plik MAP_file_version";
                    this.Refresh();

                    wc2.DownloadProgressChanged += (s, e) =>
                    {
                        if (e.ProgressPercentage < 96) progressBar1.Value = e.ProgressPercentage;
                    };
                    wc2.DownloadFileCompleted += (s, e) =>
                    {
                        completed.Set();
                    };


                    try
                    {
                        FileVersionInfo AppNB = FileVersionInfo.GetVersionInfo(Path.Combine(WelvaNex.PathOld, "NaszBank.exe"));
                        lbl_ver_zainstalowana.Text = AppNB.FileVersion;

                        string text = File.ReadAllText(Path.Combine(WelvaNex.PathNew, "MAP_file_version.txt"));
                        string[] lines = text.Split('\n');

                        string[] words = lines[1].Split('\t');

                        lbl_ver_aktualna.Text = words[3];

                    }
                    catch (Exception ex)
                    {
                        blad = ex.Message;
                    }



                }



                catch (Exception ex)
                {
                    blad = ex.Message;
                }

            }
            finally
            {
                lbl_Status.Text = "";
                kursorek.ZerujKursor(this);
            }
            if (blad != null)
            {
                lbl_Status.Text = "Nie udało się sprawdzić wersji: " + blad;
                return;
            }
            if (lbl_ver_zainstalowana.Text == lbl_ver_aktualna.Text)
            {
                lbl_ver_zainstalowana.BackColor = System.Drawing.Color.Green;
                lbl_Status.Text = "Zainstalowana wersja jest aktualna.";
            }
            if (lbl_ver_zainstalowana.Text != lbl_ver_aktualna.Text)
            {
                lbl_ver_zainstalowana.BackColor = System.Drawing.Color.Red;
                lbl_Status.Text = "Zainstalowana wersja jest nieaktualna!";
                notifyIcon1.Icon = SystemIcons.Application;
                notifyIcon1.BalloonTipTitle = "Nasz Bank wymaga aktualizacji";
                notifyIcon1.BalloonTipText = "Aktualna wersja: " + lbl_ver_aktualna.Text;
                notifyIcon1.BalloonTipIcon = ToolTipIcon.Error;
                notifyIcon1.Visible = true;
                notifyIcon1.ShowBalloonTip(30000);
                Click += frm_Updater_Click;
            }

        }




        public void Instaluj()
        {
            lbl_Status.Text = "Instalacja programu...";
            string sExe = Path.Combine(WelvaNex.PathNew, "setup.exe");
            Process.Start(sExe);
        }

        /// <summary>
        /// ZipFile.ExtractToDirectory throws when a target file already exists, so the old "core"
        /// folder, executable and setup.exe are removed from the staging folder first.
        /// </summary>
        public void WypakujZipa()
        {
            WelvaNex.UsunWszystkozKatalogu(Path.Combine(WelvaNex.PathNew, "core"));
            WelvaNex.UsunKatalog(Path.Combine(WelvaNex.PathNew, "core"));
            File.Delete(Path.Combine(WelvaNex.PathNew, "NaszBank.exe"));
            File.Delete(Path.Combine(WelvaNex.PathNew, "setup.exe"));
            lbl_Status.Text = "Wypakowywanie ZIP...";
            ZipFile.ExtractToDirectory(Path.Combine(WelvaNex.PathNew, "NB.zip"), WelvaNex.PathNew);
        }

        private void lbl_NB_Path_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start("explorer.exe", lbl_NB_Path.Text);
        }

        private void timer_sprawdzWersje_Tick(object sender, EventArgs e)
        {
            try
            {
                SprawdzAktulanosc_exe();
            }
            catch
            {

            }
        }

        private void cmd_SprawdzDostepnosc_Click(object sender, EventArgs e)
        {
            SprawdzAktulanosc_exe();
        }


        /// <summary>
        /// Does nothing when no process named "NaszBank" runs. Otherwise it asks the user: Yes
        /// kills every such process, No kills every process named "ObviRo" instead of continuing.
        /// </summary>
        public void ZamknijNaszBank()
        {
            bool zamknij = false;
            foreach (Process proc in Process.GetProcessesByName("NaszBank"))
            {
                zamknij = true;
            }
            if (zamknij)
            {
                DialogResult r = MessageBox.Show("Program Nasz Bank zostanie zamknięty w celu aktualizacji, kontynuować?",
               "Aktualizacja - Nasz Bank", MessageBoxButtons.YesNo);
                if (DialogResult.Yes == r)
                {
                    foreach (Process proc in Process.GetProcessesByName("NaszBank"))
                    {
                        proc.Kill();
                    }
                }
                else
                {
                    foreach (Process proc in Process.GetProcessesByName("ObviRo"))
                    {
                        proc.Kill();
                    }
                }

            }
        }

        private void lbl_NB_Path_LinkClicked_1(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start("explorer.exe", lbl_NB_Path.Text);
        }

        private void cmd_PobierzExe_Click(object sender, EventArgs e)
        {
            PobierzEXE_Z_FTP();
        }

        private void frm_Updater_Click(object sender, EventArgs e)
        {

        }
    }
}
