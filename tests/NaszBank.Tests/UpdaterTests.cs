using System;
using System.ComponentModel;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using ObviRo;
using Xunit;

namespace NaszBank.Tests
{
    // 008's updater window: the version check against a version file, and the unpacking of the installer.
    public class UpdaterTests
    {
        static string NowyKatalog()
        {
            string dir = Path.Combine(Path.GetTempPath(), "obviro-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "Instalator"));
            WelvaNex.PathOld = dir + Path.DirectorySeparatorChar;
            WelvaNex.PathNew = Path.Combine(dir, "Instalator");
            return dir;
        }

        [Fact]
        public void VersionCheck_ComparesInstalledExeWithTheServersVersionFile()
        {
            string dir = NowyKatalog();
            string serwer = Path.Combine(dir, "serwer");
            Directory.CreateDirectory(serwer);
            File.Copy(typeof(frm_Updater).Assembly.Location, Path.Combine(dir, "NaszBank.exe"));
            WelvaNex.AdresAktualizacji = new Uri(serwer + Path.DirectorySeparatorChar).AbsoluteUri;

            using (var frm = new frm_Updater())
            {
                var status = frm.Controls.Find("lbl_Status", true)[0];
                string zainstalowana = System.Diagnostics.FileVersionInfo.GetVersionInfo(typeof(frm_Updater).Assembly.Location).FileVersion;

                frm.SprawdzAktulanosc_exe();
                Assert.StartsWith("Nie udało się sprawdzić wersji", status.Text);

                File.WriteAllText(Path.Combine(serwer, "MAP_file_version.txt"), "Nasz Bank\nNB\ta\tb\t" + zainstalowana + "\n");
                frm.SprawdzAktulanosc_exe();
                Assert.Equal("Zainstalowana wersja jest aktualna.", status.Text);

                File.WriteAllText(Path.Combine(serwer, "MAP_file_version.txt"), "Nasz Bank\nNB\ta\tb\t99.0.0.0\n");
                frm.SprawdzAktulanosc_exe();
                Assert.Equal("Zainstalowana wersja jest nieaktualna!", status.Text);
            }
        }

        [Fact]
        public void Download_Failed_ShowsTheErrorAndKeepsTheInstalledExe()
        {
            string dir = NowyKatalog();
            File.WriteAllText(Path.Combine(dir, "NaszBank.exe"), "stary");
            WelvaNex.AdresAktualizacji = new Uri(Path.Combine(dir, "brak") + Path.DirectorySeparatorChar).AbsoluteUri;

            using (var frm = new frm_Updater())
            {
                frm.PobierzEXE_Z_FTP();
                Assert.Equal("stary", File.ReadAllText(Path.Combine(dir, "NaszBank.exe")));

                // Mono posts WebClient's completion to the first UI thread of the process, so the test raises it itself.
                typeof(frm_Updater).GetMethod("Wc_DownloadFileCompleted", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(frm, new object[] { null, new AsyncCompletedEventArgs(new WebException("brak połączenia"), false, null) });
                Assert.Equal("Błąd w metodzie: PobierzPlikiZFTP() brak połączenia", frm.Controls.Find("lbl_Status", true)[0].Text);
            }
        }

        [Fact]
        public void Unpack_ReplacesTheOldInstallerWithTheZipsContents()
        {
            NowyKatalog();
            Directory.CreateDirectory(Path.Combine(WelvaNex.PathNew, "core"));
            File.WriteAllText(Path.Combine(WelvaNex.PathNew, "core", "stary.txt"), "stary");
            File.WriteAllText(Path.Combine(WelvaNex.PathNew, "setup.exe"), "stary");
            using (var zip = ZipFile.Open(Path.Combine(WelvaNex.PathNew, "NB.zip"), ZipArchiveMode.Create))
            {
                using (var w = new StreamWriter(zip.CreateEntry("setup.exe").Open())) w.Write("nowy");
                using (var w = new StreamWriter(zip.CreateEntry("core/a.txt").Open())) w.Write("a");
            }

            using (var frm = new frm_Updater())
                frm.WypakujZipa();

            Assert.Equal("nowy", File.ReadAllText(Path.Combine(WelvaNex.PathNew, "setup.exe")));
            Assert.True(File.Exists(Path.Combine(WelvaNex.PathNew, "core", "a.txt")));
            Assert.False(File.Exists(Path.Combine(WelvaNex.PathNew, "core", "stary.txt")));
        }

        [Fact]
        public void Unpack_RemovesAnOldInstallerCoreWithSubfolders()
        {
            NowyKatalog();
            Directory.CreateDirectory(Path.Combine(WelvaNex.PathNew, "core", "pl"));
            File.WriteAllText(Path.Combine(WelvaNex.PathNew, "core", "pl", "stary.txt"), "stary");
            using (var zip = ZipFile.Open(Path.Combine(WelvaNex.PathNew, "NB.zip"), ZipArchiveMode.Create))
                using (var w = new StreamWriter(zip.CreateEntry("core/pl/a.txt").Open())) w.Write("a");

            using (var frm = new frm_Updater())
                frm.WypakujZipa();

            Assert.True(File.Exists(Path.Combine(WelvaNex.PathNew, "core", "pl", "a.txt")));
            Assert.False(File.Exists(Path.Combine(WelvaNex.PathNew, "core", "pl", "stary.txt")));
        }
    }
}
