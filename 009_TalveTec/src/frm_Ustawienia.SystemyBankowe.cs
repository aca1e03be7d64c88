using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using Janus.Windows.ExplorerBar;

namespace TalveTec
{
    public partial class frm_Ustawienia
    {
        /// <summary>
        /// Shows the panel of the chosen section and hides the other sections' panels.
        /// </summary>
        private void UstawWidocznyPanel(E_Panel panel)
        {
            Panel[] panele = { P_Uzytkownicy, P_UzytkownicySzczegol, P_UzytkownicyUprawnienia, P_Integracja, P_IntegracjaPliki,
                P_SystemyBankowe, P_SystemyBankowe_Szczegol, P_KontaBankowe, P_KontaBankoweSzczegol, P_IntegracjaKP, P_Firma,
                P_SzablonyKontFK, P_SzablonyKontFKSzczegol, P_Operacje, P_OperacjeSzczegol, P_TrybProgramu, P_Czysty,
                P_LORLARIA, P_UstawieniaAplikacji };
            Panel widoczny;
            switch (panel)
            {
                case E_Panel.Uzytkownicy: widoczny = P_Uzytkownicy; break;
                case E_Panel.UzytkownicySzczegol: widoczny = P_UzytkownicySzczegol; break;
                case E_Panel.UzytkownicyUprawnienia: widoczny = P_UzytkownicyUprawnienia; break;
                case E_Panel.Integracja: widoczny = P_Integracja; break;
                case E_Panel.IntegracjaPliki: widoczny = P_IntegracjaPliki; break;
                case E_Panel.SystemyBankowe: widoczny = P_SystemyBankowe; break;
                case E_Panel.SystemyBankoweSzczegol: widoczny = P_SystemyBankowe_Szczegol; break;
                case E_Panel.KontaBankowe: widoczny = P_KontaBankowe; break;
                case E_Panel.KontaBankoweSzczegol: widoczny = P_KontaBankoweSzczegol; break;
                case E_Panel.IntegracjaKadry: widoczny = P_IntegracjaKP; break;
                case E_Panel.PFirma: widoczny = P_Firma; break;
                case E_Panel.SzablonyFK: widoczny = P_SzablonyKontFK; break;
                case E_Panel.SzablonyFKSzczegol: widoczny = P_SzablonyKontFKSzczegol; break;
                case E_Panel.Operacje: widoczny = P_Operacje; break;
                case E_Panel.OperacjeSzczegol: widoczny = P_OperacjeSzczegol; break;
                case E_Panel.MAP: widoczny = P_TrybProgramu; break;
                case E_Panel.LORLARIA: widoczny = P_LORLARIA; break;
                case E_Panel.UstawieniaAplikacji: widoczny = P_UstawieniaAplikacji; break;
                default: widoczny = P_Czysty; break;
            }
            foreach (Panel p in panele)
                if (p != null && p != widoczny) p.Visible = false;
            if (widoczny != null)
            {
                widoczny.Visible = true;
                widoczny.BringToFront();
            }
        }

        /// <summary>
        /// Reads the active bank systems (tbl_WybraneSystemy) into the "SystemyBankowe" table, its
        /// explorer-bar list and grid.
        /// </summary>
        private void ZaladujListeSystemowBankowych(bool b_SelCurrent)
        {
            SqlDataAdapter da = new SqlDataAdapter("Select * from tbl_WybraneSystemy where akt = 1 order by Nazwa", WelvaNex.CurrCnnStr);
            try
            {
                if (Ds.Tables["SystemyBankowe"] != null)
                {
                    Ds.Tables["SystemyBankowe"].Rows.Clear();
                }
                da.Fill(Ds, "SystemyBankowe");
                ListaSystemowBankowychBarEx();
                gridEX2.DataSource = Ds.Tables["SystemyBankowe"].DefaultView;
                gridEX2.Refresh();
            }
            catch
            {
                MessageBox.Show("Podczas pobierania listy systemów bankowych wystąpiły błędy!",
                                "Uwaga...", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            finally
            {
                da.Dispose();
            }
        }

        private void ListaSystemowBankowychBarEx()
        {
            try
            {
                ExBar.Groups["SystemyBankowe"].Items.Clear();
                foreach (DataRow dr in Ds.Tables["SystemyBankowe"].Select())
                {
                    ExplorerBarItem item = new ExplorerBarItem(Convert.ToString(dr["Nazwa"]), 18);
                    item.Key = "SystemyBankowe";
                    item.Tag = Convert.ToString(dr["Id"]);
                    ExBar.Groups["SystemyBankowe"].Items.Add(item);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// The bank systems the program supports (tbl_SloSystemy) for the system combo: name shown,
        /// short name (Skrot) as the value.
        /// </summary>
        private void ZaladujDostepneSystemyBankowe()
        {
            SqlDataAdapter da = new SqlDataAdapter("Select nazwa, skrot from tbl_SloSystemy order by nazwa", WelvaNex.CurrCnnStr);
            try
            {
                if (Ds.Tables["SloSystemy"] != null)
                {
                    Ds.Tables["SloSystemy"].Rows.Clear();
                }
                da.Fill(Ds, "SloSystemy");
                cmb_SystemyBankoweSB.DataSource = Ds.Tables["SloSystemy"].DefaultView;
                cmb_SystemyBankoweSB.DisplayMember = "nazwa";
                cmb_SystemyBankoweSB.ValueMember = "skrot";
            }
            catch
            {
                MessageBox.Show("Podczas pobierania listy dostępnych systemów bankowych wystąpiły błędy!");
            }
            finally
            {
                da.Dispose();
            }
        }

        /// <summary>
        /// Where a statement's date comes from, as the statement readers take it from the
        /// system's Status: the statement header, or each item's own :61: line (bit 262144).
        /// </summary>
        private void ZaladujDatyWyciagow()
        {
            DataTable daty = new DataTable("DatyWyciagow");
            daty.Columns.Add("Nazwa", typeof(string));
            daty.Columns.Add("Bit", typeof(int));
            daty.Rows.Add("Data z nagłówka wyciągu", 0);
            daty.Rows.Add("Data operacji (pole :61:)", 262144);
            cmb_DataWyciagu.DataSource = daty.DefaultView;
            cmb_DataWyciagu.DisplayMember = "Nazwa";
            cmb_DataWyciagu.ValueMember = "Bit";
        }

        /// <summary>
        /// The name must be non-empty and unique among active systems other than the one being
        /// edited, and a system must be chosen.
        /// </summary>
        private bool ValidacjaSB(string s_IdSB)
        {
            if (txt_NazwaSB.Text == "")
            {
                MessageBox.Show("Nie wypełnione pole Nazwa!", "Zapis systemu bankowego...", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                txt_NazwaSB.Select();
                return false;
            }
            if (cmb_SystemyBankoweSB.Text == "")
            {
                MessageBox.Show("Nie wybrano systemu bankowego!", "Zapis systemu bankowego...", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                cmb_SystemyBankoweSB.Select();
                return false;
            }
            if (s_IdSB == "") s_IdSB = "0";
            DataRow[] r = Ds.Tables["SystemyBankowe"].Select("Akt = 1 and Id <> " + Convert.ToInt32(s_IdSB) + " and Nazwa = '" + txt_NazwaSB.Text.Replace("'", "''") + "'");
            if (r.Length != 0)
            {
                MessageBox.Show("Istnieje już system bankowy o nazwie " + txt_NazwaSB.Text + "!\nProszę wprowadzić inną!", "Zapis systemu bankowego...", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                txt_NazwaSB.Select();
                return false;
            }
            return true;
        }

        /// <summary>
        /// An empty or 0 Id adds a new system, otherwise the system's row is changed in memory;
        /// the fields of the details panel are copied into it and the table is saved through
        /// ZapisSB(ref). Returns false when the save fails.
        /// </summary>
        private bool ZapisSB(string s_IdSB)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                DataRow dr;
                bool nowy = s_IdSB == "" || s_IdSB == "0";
                if (nowy)
                {
                    dr = Ds.Tables["SystemyBankowe"].NewRow();
                    dr["Status"] = 0;
                }
                else
                {
                    DataRow[] d = Ds.Tables["SystemyBankowe"].Select("Id = " + Convert.ToInt32(s_IdSB));
                    if (d.Length == 0) return false;
                    dr = d[0];
                }
                dr["Nazwa"] = txt_NazwaSB.Text;
                dr["SystemBankowy"] = cmb_SystemyBankoweSB.Text;
                dr["Skrot"] = Convert.ToString(cmb_SystemyBankoweSB.SelectedValue);
                dr["KatalogZap"] = txt_KatalogZapisuSB.Text;
                dr["SciezkaPodstawowaWyciagow"] = txt_KatalogWyciagowSB.Text;
                dr["PredefiniowanyPlikWyciagow"] = Op_ZdefiniowanyPlikSB.Checked ? txt_PlikWyciagowSB.Text : "";
                dr["KodowaniePrzelewow"] = cmb_Kodowanie.Text;
                dr["KonstrukcjaNumeru"] = txt_TrescFK.Text;
                dr["KonstrukcjaNumeru_Nr_Dokumentu"] = txt_NrDokumentuFK.Text;
                dr["BankOnLine"] = cmb_BankOnLine.Text;
                dr["KosztPrzelewu"] = cmb_kosztyPrzelewu.Text;
                // The user-format dialog leaves the transfer and statement formats in the Tags
                // (PrzepiszSB).
                if (cmb_SystemyBankoweSB.Tag != null) dr["FPrzelewy"] = cmb_SystemyBankoweSB.Tag.ToString();
                if (txt_KatalogWyciagowSB.Tag != null) dr["FWyciagi"] = txt_KatalogWyciagowSB.Tag.ToString();
                if (nowy) Ds.Tables["SystemyBankowe"].Rows.Add(dr);

                int i_Id = 0;
                if (!ZapisSB(ref i_Id)) return false;
                if (nowy) Lab_IdSB.Text = i_Id.ToString();
                Lab_InfoSB.Text = txt_NazwaSB.Text;
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
    }
}
