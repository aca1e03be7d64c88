/*
 * Collects the settings for issuing a note and hands them off. On construction the form fills the
 * interest account from the newest KontaSpec row with typ=4, loads document short codes from
 * def_dok into the combo, and defaults the payment term to 14 days. Clicking Wystaw copies the
 * control values into a ParametryNotyOdsetkowej object, passes it to
 * NotaOdsetkowa.WystawNoteOdsetkowa and then closes; Anuluj only closes. The form registers itself
 * in the WelvaNex window table when built and removes that entry on dispose.
 */
using System;
using System.Data.SqlClient;

namespace TalveTec
{
    public partial class frm_WystawianieNotyOdsetkowej : System.Windows.Forms.Form
    {
        public frm_WystawianieNotyOdsetkowej()
        {
            InitializeComponent();
            // rejestracja formy w globalnej tablicy okien (używana głównie do ustawiania uprawnień, ze starej wersji WelvaNex)
            WelvaNex.ZapiszUchwytOkna(WelvaNex.E_Okna.NotaOdsetkowa, this);
            txt_KontoOdsetek.Text = GetKontoOds();
            var skroty = new System.Collections.ArrayList();
            string fk = "";
            // From ItgWersja 770 up, names go through the FK. schema; below that they stay
            // unqualified here, while GetKontoOds uses dbo. instead.
            if (Integracja.ItgWersja >= 770)
                fk = "FK.";

            using (var sqlConnOds = new System.Data.SqlClient.SqlConnection(WelvaNex.BazaFKCnnStr))
            {
                string IloscDok = string.Empty;
                // Lists only template types (dwzor=1) of the highest rokid, sorted by code; each
                // ListaCombo gets the same dskrot twice, so its shown text and value match.
                IloscDok += " select dskrot from " + fk + "def_dok where dwzor=1 and rokid = (select max(rokid) from " + fk + "def_dok) order by dskrot";

                sqlConnOds.Open();
                var cmdOds = new System.Data.SqlClient.SqlCommand(IloscDok, sqlConnOds);
                SqlDataReader myReader = cmdOds.ExecuteReader();
                while (myReader.Read())
                {
                    skroty.Add(new ListaCombo(System.Convert.ToString(myReader["dskrot"]), (string)myReader["dskrot"]));

                }
                cmb_Dok.DataSource = skroty;
                cmb_Dok.DisplayMember = "Lista2";
                cmb_Dok.ValueMember = "Lista1";
                cmb_Dok.Text = "DP";
            }
            txt_TerminLiczbaDni.Text = "14";
        }
        private string GetKontoOds()
        {
            var FK = "dbo.";
            string retkonto = "";
            object Konto = null;

            if (Integracja.ItgWersja >= 770)
                FK = "FK.";
            using (var CnnKonto = new SqlConnection(WelvaNex.BazaFKCnnStr))
            {
                using (var cmdKontoOds = new SqlCommand())
                {
                    CnnKonto.Open();
                    cmdKontoOds.Connection = CnnKonto;
                    // TOP 1 with rokid descending picks the typ=4 account with the highest rokid;
                    // fn_Kontotostr builds its text from synt and the five poz parts.
                    cmdKontoOds.CommandText = "SELECT TOP 1 " + FK + "fn_Kontotostr(synt,poz1, poz2, poz3, poz4, poz5) FROM " + FK + "KontaSpec where typ=4 order by rokid desc";
                    Konto = cmdKontoOds.ExecuteScalar();
                    // With no matching row ExecuteScalar returns null, and the account box is left
                    // empty.
                    if (Konto != null)
                        retkonto = Konto.ToString();
                    CnnKonto.Close();
                }
            }
            return retkonto;
        }

        private void cmd_Uzyj_Click(object sender, EventArgs e)
        {
            var ParSpec = new ParametryNotyOdsetkowej();
            ParSpec.NazwaBanku = txt_Bank.Text;
            ParSpec.NumerRachunku = txt_NumerRachunku.Text;
            ParSpec.KontoOdsetek = txt_KontoOdsetek.Text;
            ParSpec.NaDzien = txt_NaDzien.Value;
            // An empty box becomes 0 days; non-numeric text or a value outside Int16 makes
            // Convert.ToInt16 throw before any note is issued.
            ParSpec.TerminLiczbaDni = Convert.ToInt16(txt_TerminLiczbaDni.Text == "" ? "0" : txt_TerminLiczbaDni.Text);
            ParSpec.TypDK = cmb_Dok.Text;
            // A comma is turned into a dot and the text is read with the invariant culture, so
            // both "1,00" and "1.00" read as one whatever the machine's culture.
            ParSpec.Kurs = float.Parse(txt_kurs.Text == "" ? "0" : txt_kurs.Text.Replace(",", "."), System.Globalization.CultureInfo.InvariantCulture);
            ParSpec.CzyWaluta = chkWaluta.Checked;
            // The note is issued before Close, so the dialog stays open until this call returns.
            NotaOdsetkowa.WystawNoteOdsetkowa(ParSpec);
            Close();
        }

        private void cmd_Anuluj_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
            WelvaNex.UsunOkno(WelvaNex.E_Okna.NotaOdsetkowa);
            base.Dispose(disposing);
        }

        private void label6_Click(object sender, EventArgs e)
        {

        }
    }

}
