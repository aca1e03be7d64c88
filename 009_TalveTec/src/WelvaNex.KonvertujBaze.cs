using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace TalveTec
{
    public partial class WelvaNex
    {
        /// <summary>
        /// Bits of tbl_Pozycje.Status, as the SQL masks use them (see DajStatusyPozycji).
        /// </summary>
        public enum E_FlagiStatusu : int
        {
            Zmodyfikowany = 1,
            Usuniety = 2,
            Spakowany = 4,
            Wyslany = 8,
            ZaksiegowanyWyciag = 16,
            Bledy = 32,
            Zgrupowany = 64,
            Ukryty = 128,
            Zatwierdzony = 256,
            GrupowyMPP = 512,
            TylkoVAT = 1024,
            OznaczonoDoUsuniecia = 2048
        }

        /// <summary>
        /// Where a transfer came from (tbl_Pozycje.Pochodzenie): settlements read from FK, the
        /// two import file kinds, typed in by hand (the column default) and LORLARIA notes.
        /// </summary>
        public enum E_Pochodzenie : int
        {
            FK = 0,
            KIP = 1,
            Inne = 2,
            NB = 3,
            LORLARIA = 4
        }

        /// <summary>
        /// Brings the database from WersjaBazy up to AktualnaWersjaBazy, one step at a time through
        /// Konwersja. Step n is the script Konwersja\n.sql beside the program. Returns 0 when the
        /// database is at the program's version afterwards, and -1 (after a message) when it is
        /// newer than the program, a step is missing or a step failed; login stops then.
        /// </summary>
        public static int KonvertujBaze()
        {
            returnCode = 0;
            BledyKonwersji.Clear();

            if (iWersjaBazy > i_WersjaBazy)
            {
                MessageBox.Show("Baza danych jest w wersji " + iWersjaBazy + ", nowszej niż wersja programu (" + i_WersjaBazy + ").\nZaktualizuj program.", "Konwersja bazy...", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return -1;
            }

            string katalog = Path.Combine(Application.StartupPath, "Konwersja");
            for (int wersja = iWersjaBazy + 1; wersja <= i_WersjaBazy && returnCode == 0; wersja++)
            {
                string plik = Path.Combine(katalog, wersja + ".sql");
                if (!File.Exists(plik))
                {
                    BledyKonwersji.Add("Brak skryptu konwersji do wersji " + wersja + " (" + plik + ").");
                    returnCode = -2;
                    break;
                }
                Konwersja(wersja, File.ReadAllText(plik));
            }

            if (returnCode != 0 || iWersjaBazy != i_WersjaBazy)
            {
                MessageBox.Show("Konwersja bazy danych do wersji " + i_WersjaBazy + " nie powiodła się:\n\n" + string.Join("\n", BledyKonwersji), "Konwersja bazy...", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return -1;
            }
            return 0;
        }
    }
}
