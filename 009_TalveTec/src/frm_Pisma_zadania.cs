/*
 * Builds collection letters from an HTML template and processes them in one batch. The constructor
 * loads the distinct counterparties for a comma-separated list of settlement ids into DS table
 * "Kontrahenci". For the first counterparty it loads that counterparty's rows into table
 * "Transakcje" and renders the template with macros filled in. When the form is first shown,
 * Wykonaj steps through every counterparty by index ktory. For each one it reloads the data and
 * HTML, then runs the checked actions (print, email, flag change) and records an action with the
 * letter uploaded. The flag columns in "Kontrahenci" remember which steps have already been done
 * for each row.
 */
using System.Data.SqlClient;
using System.IO;
using System.Reflection;
using System.Text;

namespace TalveTec
{
    public partial class frm_Pisma_zadania : System.Windows.Forms.Form
    {
        /// <summary>
        /// Comma-separated settlement ids from param[0]; every query passes them through ListaId
        /// before putting them into SQL text.
        /// </summary>
        private string sparam = "";
        /// <summary>
        /// Action type code: "U" and "M" load transactions by SQL, "N" takes them from
        /// Odsetki.Wylicz_liste, and "M" also shows and fills the email controls.
        /// </summary>
        private string TypDzialania = "";
        /// <summary>
        /// Holds "Kontrahenci" (one row per counterparty with dzialanie, nota and email flags, 0 at
        /// load and set to 1 after each step) and "Transakcje" (rows for the counterparty at index
        /// ktory only).
        /// </summary>
        private System.Data.DataSet DS = new System.Data.DataSet();
        System.Windows.Forms.FolderBrowserDialog FolderBrowserDialog;
        private Janus.Windows.EditControls.UIButton btnPrint;
        /// <summary>
        /// When non-null, invoked by reflection with no arguments after ZapiszDzialanie has
        /// uploaded the letter.
        /// </summary>
        private object Del = null;
        /// <summary>
        /// When non-null, invoked with sparam and the selected flag value after ZmienZnacznik has
        /// run its update.
        /// </summary>
        private object Del1 = null;
        /// <summary>
        /// Template file name without extension; used as email subject, action topic and temporary
        /// file name.
        /// </summary>
        private string sFile = "Upomnienie";
        private string sFileFull = "";
        /// <summary>
        /// Working copy of the document text while PodmienTresc runs its macro replacements.
        /// </summary>
        private string trescHTML = "";
        /// <summary>
        /// Filled by Pisma.PodmienMakra through ref; ZapiszPlik uses it in the archive file name.
        /// </summary>
        private string kontrahent = "";
        private string PlikSzablonu = "";
        /// <summary>
        /// Zero-based index into "Kontrahenci" of the counterparty currently loaded; Move_prev and
        /// Move_next keep it within 0..Count-1.
        /// </summary>
        private int ktory = 0;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.WebBrowser HTML;
        private Janus.Windows.EditControls.UIButton cmd_mail;
        private Janus.Windows.GridEX.EditControls.EditBox txt_adres;
        private System.Windows.Forms.CheckBox chk_send;
        private System.Windows.Forms.CheckBox chk_Print;
        private Janus.Windows.EditControls.UIComboBox cmb_ZnChange;
        private System.Windows.Forms.CheckBox chk_znacznik;
        private System.Windows.Forms.Label lbl_adresy;
        private System.Windows.Forms.GroupBox groupBox1;
        private Janus.Windows.EditControls.UIButton cmd_znacznik;
        private System.Windows.Forms.ImageList Obrazki;
        private System.Windows.Forms.Label lbl_Ile;
        /// <summary>
        /// The literal "null" when no reminder is requested; TerminWartosc turns that into a
        /// database NULL.
        /// </summary>
        private string Termin = "";
        private bool CzyPrzypomnienie = false;

        /// <summary>
        /// Expects param as: 0 ids string, 1 action type, 2 template path, 3–5 print/send/flag
        /// checkbox states, 6 flag value (int), 7 reminder bool, and 8 the deadline string, which
        /// is read only when 7 is true. A value of another type makes the cast throw.
        /// </summary>
        public frm_Pisma_zadania(object[] param)
        {
            InitializeComponent();

            // Must follow InitializeComponent, because it renames the combo items created there.
            NazwijZnaczniki();

            sparam = (string)param[0];
            TypDzialania = (string)param[1];
            PlikSzablonu = (string)param[2];

            chk_Print.Checked = (bool)param[3];
            chk_send.Checked = (bool)param[4];
            chk_znacznik.Checked = (bool)param[5];
            cmb_ZnChange.SelectedValue = (int)param[6];

            CzyPrzypomnienie = (bool)param[7];
            if (CzyPrzypomnienie) Termin = (string)param[8]; else Termin = "null";
            // Strips the extension from the file name: for "Upomnienie.html", Name has 15
            // characters and Extension ".html" has 5, so Substring(0, 10) gives "Upomnienie".
            sFile = new FileInfo(PlikSzablonu).Name.Substring(0, new FileInfo(PlikSzablonu).Name.Length - new FileInfo(PlikSzablonu).Extension.Length);

            // GetLista has to fill "Kontrahenci" before row 0 is read here; if no open settlement
            // matches, Rows[0] throws and the form is not created.
            GetLista();
            PobierzDane(sparam, System.Convert.ToInt32(DS.Tables["Kontrahenci"].Rows[0]["idkh"]));
            // Runs after PobierzDane because the macro replacement reads the freshly loaded
            // "Transakcje" table.
            LoadHTML();

            // Empties the temporary folder next to the executable. Directory.GetFiles throws if
            // the folder does not exist. Failures on single files (for example, locked ones) are
            // ignored, so those files remain.
            string[] dirs = Directory.GetFiles(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + "\\Windykacja_tmp\\", "*.*");
            foreach (string dir in dirs)
            {
                try
                {
                    File.Delete(dir);
                }
                catch { }
            }

        }

        /// <summary>
        /// Replaces each combo item's caption with the kod read from amxtfk for super = 200 and
        /// subtyp equal to the item's value, one query per item on a single open connection.
        /// </summary>
        private void NazwijZnaczniki()
        {
            SqlConnection cnn = new SqlConnection(WelvaNex.BazaFKCnnStr);
            cnn.Open();
            SqlCommand cmd = null;
            string _FK = "";
            // The "FK." schema prefix applies from integration version 770 upward; every query in
            // this form repeats this choice.
            if (Integracja.ItgWersja >= 770) _FK = "FK.";

            foreach (Janus.Windows.EditControls.UIComboBoxItem item in cmb_ZnChange.Items)
            {
                string sql = "select kod from " + _FK + "amxtfk where super = 200 and subtyp = " + item.Value.ToString();
                cmd = new SqlCommand(sql, cnn);
                object x = cmd.ExecuteScalar();
                // ExecuteScalar gives null when no row matches, so such items keep their designer
                // letter; a NULL kod (DBNull) becomes an empty caption.
                if (x != null) item.Text = x.ToString();
            }

            cnn.Close();
            cnn.Dispose();
            cmd.Dispose();
        }

        /// <summary>
        /// Normalises a comma-separated id list. Blank parts are skipped, each other part is parsed
        /// as a long with invariant culture, and the values are rejoined with ", ". For example,
        /// "12, 7,,30" becomes "12, 7, 30". A non-numeric part throws FormatException, so only
        /// parsed numbers reach the SQL text. An empty input returns an empty string.
        /// </summary>
        private static string ListaId(string ids)
        {
            StringBuilder sb = new StringBuilder();
            foreach (string s in ids.Split(','))
            {
                if (s.Trim().Length == 0) continue;
                if (sb.Length > 0) sb.Append(", ");
                sb.Append(long.Parse(s.Trim(), System.Globalization.CultureInfo.InvariantCulture));
            }
            return sb.ToString();
        }

        private object TerminWartosc()
        {
            string t = (Termin ?? "").Trim();
            if (t.Length == 0 || string.Equals(t, "null", System.StringComparison.OrdinalIgnoreCase)) return System.DBNull.Value;
            return t.Trim('\'');
        }

        /// <summary>
        /// Fills "Kontrahenci" with the distinct kontrahentid of open settlements (czyRozliczenie =
        /// 0) among the ids. It adds zeroed dzialanie, nota and email columns that later steps set
        /// to 1. The inner join to dokumenty drops settlements without a document; the two outer
        /// joins do not filter rows.
        /// </summary>
        private void GetLista()
        {
            int ile = 1;
            string _FK = "";
            if (Integracja.ItgWersja >= 770) _FK = "FK.";

            string sql = "set nocount on \n set dateformat ymd \n  \n select distinct r.kontrahentid idkh, 0 dzialanie, 0 nota, 0 email \n" +
                        "from  \n" +
                        "\t" + _FK + "dokumenty d  \n" +
                        "\t\tinner join " + _FK + "rozrachunki r on r.dokId = d.id and r.dokRok = d.rokId  \n" +
                        "\t\t\tleft outer join " + _FK + "kursy w on isnull(d.tabela, -1) = w.id \n" +
                        "    \t\t\tleft outer join " + _FK + "fk_kontrahenci kr on r.kontrahentid = kr.pozycja \n" +
                        "where  \n" +
                        "\tr.czyRozliczenie = 0 and r.id in (" + ListaId(sparam) + ") \n " +
                        "";


            SqlDataAdapter dAdapt = new SqlDataAdapter(sql, WelvaNex.BazaFKCnnStr);
            // The first Fill creates the table named "Kontrahenci" in DS; later code looks it up
            // by that name.
            dAdapt.Fill(DS, "Kontrahenci");
            ile = DS.Tables["Kontrahenci"].Rows.Count;
            // Starts the position label at "1 z N", where N is the number of counterparties
            // loaded.
            lbl_Ile.Text = "1 z " + ile.ToString();
        }

        /// <summary>
        /// Reloads "Transakcje" for one counterparty and shows or hides the email controls
        /// depending on the action type.
        /// </summary>
        private void PobierzDane(string ids, int idkh)
        {
            // Fill appends to an existing table, so the rows of the previous counterparty are
            // cleared first to avoid mixing them into the letter.
            if (DS.Tables["Transakcje"] != null)
            {
                DS.Tables["Transakcje"].Rows.Clear();
            }

            if (TypDzialania == "U" || TypDzialania == "M")
            {
                string _FK = "";
                if (Integracja.ItgWersja >= 770) _FK = "FK.";
                // KwotaDoRozl is 0 for rows marked rozliczona. Otherwise it is -1 times the
                // side-adjusted remainder, using the currency amount when Waluta is set. For
                // example, strona 0 with 100 remaining gives -1 × (100 × -1) = 100, and strona 1
                // gives -100. KwotaTr uses kwota_w unless it equals 0.0 and is negated for strona
                // 1. dni counts days from the due date to today, positive when overdue.
                string sql = "set nocount on \n set dateformat ymd \n  \n select \n" +
                            "\td.nazwa as Faktura, \n" +
                            "DATEDIFF(day, r.Termin,getdate() ) as dni, \n" +
                            "\td.skrot + ' ' + CAST(numer as varchar(10)) as NumerEwid, \n" +
                            "\td.kwota as KwotaDok, \n" +
                            "\td.wkwota as KwotaDokW, \n" +
                            "\tCONVERT(varchar(10), d.DataDok,121) as DataDok,  \n" +
                            "\tCONVERT(varchar(10), d.DataWpr,121) as DataWpr,  \n" +
                            "\tCONVERT(varchar(10), d.DataOper,121) as DataOper,  \n" +
                            "\td.tresc as opis, \n" +

                            "\td.rokId  as IdRok, \n" +
                            "\td.id as IdDok, \n" +
                            "\tr.IdDlaRozliczen, \n" +

                            "kr.pozycja as pozycjaKH, \n" +
                            "\t\t(case when r.rozliczona = 1 then 0 else -1.0 end) \n" +
                            "\t\t* case r.strona \n" +
                            "\t\t\twhen 0 then (case when r.Waluta is null then r.DoRozlzl else r.DoRozlWal end)*(-1) \n" +
                            "\t\t\twhen 1 then (case when r.Waluta is null then r.DoRozlZl else r.DoRozlWal end) \n" +
                            "\t\tend as KwotaDoRozl, \n" +
                            "\t\tcase when r.strona = 1 then (case r.kwota_w when 0.0 then r.kwota else r.kwota_w end) *(-1) else (case r.kwota_w when 0.0 then r.kwota else r.kwota_w end) end as KwotaTr, \n" +
                            "\tISNULL(r.Waluta, 'PLN') as Waluta, \n " +
                            "\tISNULL(w.waluta, 'PLN') as WalutaR,  \n" +

                            "\tisnull(kr.skrot,'') as Kod, \n" +
                            "\tisnull(kr.nazwa,'') as Nazwa, \n" +
                            "\tisnull(kr.kod,'') + ' ' + isnull(kr.Miejscowosc,'') as Miasto, \n" +
                            "\tisnull(kr.ulica,'') + ' ' + isnull(kr.numerDomu,'') + ' ' + case isnull(kr.NumerMieszk,'') when '' then '' else ' m. ' + isnull(kr.numerMieszk,'') end as Ulica, \n" +
                            "\tisnull(kr.telefon1,'') as Telefon1,  \n" +
                            "\tisnull(kr.telefon2,'') as Telefon2, \n" +
                            "\tisnull(kr.email,'') as Email, \n" +
                            "\tisnull(kr.www,'') as Email2, \n" +
                            "\tisnull(kr.NIP,'') as NIP, \n" +

                            "\tr.id as IdTr, \n" +

                            "\tISNULL(r.Waluta, 'PLN') as Waluta, \n" +
                            "\tr.DoRozlWal, \n" +
                            "\tr.DoRozlZl, \n" +
                            "\tCONVERT(varchar(10), r.termin,121) as TerminTr, \n" +
                            "\tCONVERT(varchar(10),r.dataods,121) as DataOdsTr, \n" +
                            "\tKr.pozycja as Kid \n" +
                            "from  \n" +
                            "\t" + _FK + "dokumenty d  \n" +
                            "\t\tinner join " + _FK + "rozrachunki r on r.dokId = d.id and r.dokRok = d.rokId  \n" +
                            "\t\t\tleft outer join " + _FK + "kursy w on isnull(d.tabela, -1) = w.id \n" +
                            "    \t\t\tleft outer join " + _FK + "fk_kontrahenci kr on r.kontrahentid = kr.pozycja \n" +
                            "where  \n" +
                            "\tr.czyRozliczenie = 0 and r.id in (" + ListaId(ids) + ") \n " +
                            "";

                // Narrows the rows to the counterparty currently being processed.
                sql += " and r.kontrahentid = " + idkh.ToString();

                log.Log("Windykacja " + sql);

                SqlDataAdapter dAdapt = new SqlDataAdapter(sql, WelvaNex.BazaFKCnnStr);
                dAdapt.Fill(DS, "Transakcje");
                log.Log("Windykacja sql:" + sql);
                // Hands this DataSet to Odsetki through dsTransakcje.
                Odsetki.dsTransakcje = DS;
            }

            // For "N" the table comes from Odsetki.Wylicz_liste. The Count > 1 test treats
            // "Transakcje" as the second table: on the first call only "Kontrahenci" exists and
            // nothing is removed.
            if (TypDzialania == "N")
            {
                if(DS.Tables.Count>1)
                    DS.Tables.Remove("Transakcje");
                // Copy() is needed because a DataTable belonging to one DataSet cannot be added to
                // another. The rename on index 1 relies on "Kontrahenci" being at index 0.
                DS.Tables.Add(Odsetki.Wylicz_liste(sparam, idkh).Tables[0].Copy());
                DS.Tables[1].TableName = "Transakcje";
            }

            if (TypDzialania == "M")
            {
                cmd_mail.Visible = true;
                txt_adres.Visible = true;
                chk_send.Visible = true;
                lbl_adresy.Visible = true;

                // Reads the address from the first transaction row, since all rows share the
                // counterparty; an empty table makes Rows[0] throw.
                System.Data.DataRow dr = DS.Tables["Transakcje"].Rows[0];
                log.Log("Windykacja email: " + dr["email"].ToString());
                txt_adres.Text = dr["email"].ToString();
                // email2 (filled from kr.www) is appended only if it contains "@" after its first
                // character.
                if (dr["email2"].ToString().IndexOf("@") > 0) txt_adres.Text = txt_adres.Text + "; " + dr["email2"].ToString();
                // Each Replace pass halves runs of semicolons, e.g. ";;;;" → ";;" → ";", so the
                // repeated passes collapse long runs to a single separator.
                txt_adres.Text = txt_adres.Text.Replace(";;", ";").Replace(";;", ";").Replace(";;", ";").Replace(";;", ";").Replace(";;", ";")
                                               .Replace(";;", ";").Replace(";;", ";").Replace(";;", ";").Replace(";;", ";").Replace(";;", ";").Replace(";;", ";");
            }
            else
            {
                cmd_mail.Visible = false;
                txt_adres.Visible = false;
                chk_send.Visible = false;
                lbl_adresy.Visible = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. It also fills cmb_ZnChange with a blank item (value 0) and letter items
        /// valued 65–89 with icons 14–38 from Obrazki; there is no V item, so W takes 86. It wires
        /// Shown to frm_Pisma_zadania_Shown, which starts the batch.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_Pisma_zadania));
            Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem1 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem2 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem3 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem4 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem5 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem6 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem7 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem8 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem9 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem10 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem11 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem12 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem13 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem14 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem15 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem16 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem17 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem18 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem19 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem20 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem21 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem22 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem23 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem24 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem25 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem26 = new Janus.Windows.EditControls.UIComboBoxItem();
            this.FolderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.btnPrint = new Janus.Windows.EditControls.UIButton();
            this.HTML = new System.Windows.Forms.WebBrowser();
            this.cmd_mail = new Janus.Windows.EditControls.UIButton();
            this.txt_adres = new Janus.Windows.GridEX.EditControls.EditBox();
            this.chk_send = new System.Windows.Forms.CheckBox();
            this.chk_Print = new System.Windows.Forms.CheckBox();
            this.cmb_ZnChange = new Janus.Windows.EditControls.UIComboBox();
            this.Obrazki = new System.Windows.Forms.ImageList(this.components);
            this.chk_znacznik = new System.Windows.Forms.CheckBox();
            this.lbl_adresy = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cmd_znacznik = new Janus.Windows.EditControls.UIButton();
            this.lbl_Ile = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnPrint
            // 
            this.btnPrint.Image = ((System.Drawing.Image)(resources.GetObject("btnPrint.Image")));
            this.btnPrint.Location = new System.Drawing.Point(6, 16);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(83, 24);
            this.btnPrint.TabIndex = 76;
            this.btnPrint.Text = "Drukuj";
            this.btnPrint.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            // 
            // HTML
            // 
            this.HTML.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.HTML.Location = new System.Drawing.Point(13, 93);
            this.HTML.MinimumSize = new System.Drawing.Size(20, 20);
            this.HTML.Name = "HTML";
            this.HTML.Size = new System.Drawing.Size(983, 357);
            this.HTML.TabIndex = 78;
            // 
            // cmd_mail
            // 
            this.cmd_mail.Image = ((System.Drawing.Image)(resources.GetObject("cmd_mail.Image")));
            this.cmd_mail.Location = new System.Drawing.Point(116, 15);
            this.cmd_mail.Name = "cmd_mail";
            this.cmd_mail.Size = new System.Drawing.Size(88, 24);
            this.cmd_mail.TabIndex = 79;
            this.cmd_mail.Text = "Wyślij";
            this.cmd_mail.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            // 
            // txt_adres
            // 
            this.txt_adres.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txt_adres.Location = new System.Drawing.Point(72, 12);
            this.txt_adres.Name = "txt_adres";
            this.txt_adres.Size = new System.Drawing.Size(831, 20);
            this.txt_adres.TabIndex = 80;
            this.txt_adres.TextAlignment = Janus.Windows.GridEX.TextAlignment.Far;
            this.txt_adres.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            // 
            // chk_send
            // 
            this.chk_send.AutoSize = true;
            this.chk_send.Location = new System.Drawing.Point(210, 21);
            this.chk_send.Name = "chk_send";
            this.chk_send.Size = new System.Drawing.Size(15, 14);
            this.chk_send.TabIndex = 81;
            this.chk_send.UseVisualStyleBackColor = true;
            // 
            // chk_Print
            // 
            this.chk_Print.AutoSize = true;
            this.chk_Print.Location = new System.Drawing.Point(95, 22);
            this.chk_Print.Name = "chk_Print";
            this.chk_Print.Size = new System.Drawing.Size(15, 14);
            this.chk_Print.TabIndex = 82;
            this.chk_Print.UseVisualStyleBackColor = true;
            // 
            // cmb_ZnChange
            // 
            this.cmb_ZnChange.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
            this.cmb_ZnChange.ImageList = this.Obrazki;
            uiComboBoxItem1.FormatStyle.Alpha = 0;
            uiComboBoxItem1.IsSeparator = false;
            uiComboBoxItem1.Text = ".Pusty";
            uiComboBoxItem1.Value = ((short)(0));
            uiComboBoxItem2.FormatStyle.Alpha = 0;
            uiComboBoxItem2.ImageIndex = 14;
            uiComboBoxItem2.IsSeparator = false;
            uiComboBoxItem2.Text = "A";
            uiComboBoxItem2.Value = ((short)(65));
            uiComboBoxItem3.FormatStyle.Alpha = 0;
            uiComboBoxItem3.ImageIndex = 15;
            uiComboBoxItem3.IsSeparator = false;
            uiComboBoxItem3.Text = "B";
            uiComboBoxItem3.Value = ((short)(66));
            uiComboBoxItem4.FormatStyle.Alpha = 0;
            uiComboBoxItem4.ImageIndex = 16;
            uiComboBoxItem4.IsSeparator = false;
            uiComboBoxItem4.Text = "C";
            uiComboBoxItem4.Value = ((short)(67));
            uiComboBoxItem5.FormatStyle.Alpha = 0;
            uiComboBoxItem5.ImageIndex = 17;
            uiComboBoxItem5.IsSeparator = false;
            uiComboBoxItem5.Text = "D";
            uiComboBoxItem5.Value = ((short)(68));
            uiComboBoxItem6.FormatStyle.Alpha = 0;
            uiComboBoxItem6.ImageIndex = 18;
            uiComboBoxItem6.IsSeparator = false;
            uiComboBoxItem6.Text = "E";
            uiComboBoxItem6.Value = ((short)(69));
            uiComboBoxItem7.FormatStyle.Alpha = 0;
            uiComboBoxItem7.ImageIndex = 19;
            uiComboBoxItem7.IsSeparator = false;
            uiComboBoxItem7.Text = "F";
            uiComboBoxItem7.Value = ((short)(70));
            uiComboBoxItem8.FormatStyle.Alpha = 0;
            uiComboBoxItem8.ImageIndex = 20;
            uiComboBoxItem8.IsSeparator = false;
            uiComboBoxItem8.Text = "G";
            uiComboBoxItem8.Value = ((short)(71));
            uiComboBoxItem9.FormatStyle.Alpha = 0;
            uiComboBoxItem9.ImageIndex = 21;
            uiComboBoxItem9.IsSeparator = false;
            uiComboBoxItem9.Text = "H";
            uiComboBoxItem9.Value = ((short)(72));
            uiComboBoxItem10.FormatStyle.Alpha = 0;
            uiComboBoxItem10.ImageIndex = 22;
            uiComboBoxItem10.IsSeparator = false;
            uiComboBoxItem10.Text = "I";
            uiComboBoxItem10.Value = ((short)(73));
            uiComboBoxItem11.FormatStyle.Alpha = 0;
            uiComboBoxItem11.ImageIndex = 23;
            uiComboBoxItem11.IsSeparator = false;
            uiComboBoxItem11.Text = "J";
            uiComboBoxItem11.Value = ((short)(74));
            uiComboBoxItem12.FormatStyle.Alpha = 0;
            uiComboBoxItem12.ImageIndex = 24;
            uiComboBoxItem12.IsSeparator = false;
            uiComboBoxItem12.Text = "K";
            uiComboBoxItem12.Value = ((short)(75));
            uiComboBoxItem13.FormatStyle.Alpha = 0;
            uiComboBoxItem13.ImageIndex = 25;
            uiComboBoxItem13.IsSeparator = false;
            uiComboBoxItem13.Text = "L";
            uiComboBoxItem13.Value = ((short)(76));
            uiComboBoxItem14.FormatStyle.Alpha = 0;
            uiComboBoxItem14.ImageIndex = 26;
            uiComboBoxItem14.IsSeparator = false;
            uiComboBoxItem14.Text = "M";
            uiComboBoxItem14.Value = ((short)(77));
            uiComboBoxItem15.FormatStyle.Alpha = 0;
            uiComboBoxItem15.ImageIndex = 27;
            uiComboBoxItem15.IsSeparator = false;
            uiComboBoxItem15.Text = "N";
            uiComboBoxItem15.Value = ((short)(78));
            uiComboBoxItem16.FormatStyle.Alpha = 0;
            uiComboBoxItem16.ImageIndex = 28;
            uiComboBoxItem16.IsSeparator = false;
            uiComboBoxItem16.Text = "O";
            uiComboBoxItem16.Value = ((short)(79));
            uiComboBoxItem17.FormatStyle.Alpha = 0;
            uiComboBoxItem17.ImageIndex = 29;
            uiComboBoxItem17.IsSeparator = false;
            uiComboBoxItem17.Text = "P";
            uiComboBoxItem17.Value = ((short)(80));
            uiComboBoxItem18.FormatStyle.Alpha = 0;
            uiComboBoxItem18.ImageIndex = 30;
            uiComboBoxItem18.IsSeparator = false;
            uiComboBoxItem18.Text = "Q";
            uiComboBoxItem18.Value = ((short)(81));
            uiComboBoxItem19.FormatStyle.Alpha = 0;
            uiComboBoxItem19.ImageIndex = 31;
            uiComboBoxItem19.IsSeparator = false;
            uiComboBoxItem19.Text = "R";
            uiComboBoxItem19.Value = ((short)(82));
            uiComboBoxItem20.FormatStyle.Alpha = 0;
            uiComboBoxItem20.ImageIndex = 32;
            uiComboBoxItem20.IsSeparator = false;
            uiComboBoxItem20.Text = "S";
            uiComboBoxItem20.Value = ((short)(83));
            uiComboBoxItem21.FormatStyle.Alpha = 0;
            uiComboBoxItem21.ImageIndex = 33;
            uiComboBoxItem21.IsSeparator = false;
            uiComboBoxItem21.Text = "T";
            uiComboBoxItem21.Value = ((short)(84));
            uiComboBoxItem22.FormatStyle.Alpha = 0;
            uiComboBoxItem22.ImageIndex = 34;
            uiComboBoxItem22.IsSeparator = false;
            uiComboBoxItem22.Text = "U";
            uiComboBoxItem22.Value = ((short)(85));
            uiComboBoxItem23.FormatStyle.Alpha = 0;
            uiComboBoxItem23.ImageIndex = 35;
            uiComboBoxItem23.IsSeparator = false;
            uiComboBoxItem23.Text = "W";
            uiComboBoxItem23.Value = ((short)(86));
            uiComboBoxItem24.FormatStyle.Alpha = 0;
            uiComboBoxItem24.ImageIndex = 36;
            uiComboBoxItem24.IsSeparator = false;
            uiComboBoxItem24.Text = "X";
            uiComboBoxItem24.Value = ((short)(87));
            uiComboBoxItem25.FormatStyle.Alpha = 0;
            uiComboBoxItem25.ImageIndex = 37;
            uiComboBoxItem25.IsSeparator = false;
            uiComboBoxItem25.Text = "Y";
            uiComboBoxItem25.Value = ((short)(88));
            uiComboBoxItem26.FormatStyle.Alpha = 0;
            uiComboBoxItem26.ImageIndex = 38;
            uiComboBoxItem26.IsSeparator = false;
            uiComboBoxItem26.Text = "Z";
            uiComboBoxItem26.Value = ((short)(89));
            this.cmb_ZnChange.Items.AddRange(new Janus.Windows.EditControls.UIComboBoxItem[] {
            uiComboBoxItem1,
            uiComboBoxItem2,
            uiComboBoxItem3,
            uiComboBoxItem4,
            uiComboBoxItem5,
            uiComboBoxItem6,
            uiComboBoxItem7,
            uiComboBoxItem8,
            uiComboBoxItem9,
            uiComboBoxItem10,
            uiComboBoxItem11,
            uiComboBoxItem12,
            uiComboBoxItem13,
            uiComboBoxItem14,
            uiComboBoxItem15,
            uiComboBoxItem16,
            uiComboBoxItem17,
            uiComboBoxItem18,
            uiComboBoxItem19,
            uiComboBoxItem20,
            uiComboBoxItem21,
            uiComboBoxItem22,
            uiComboBoxItem23,
            uiComboBoxItem24,
            uiComboBoxItem25,
            uiComboBoxItem26});
            this.cmb_ZnChange.Location = new System.Drawing.Point(325, 19);
            this.cmb_ZnChange.Name = "cmb_ZnChange";
            this.cmb_ZnChange.SelectedIndex = 0;
            this.cmb_ZnChange.Size = new System.Drawing.Size(94, 22);
            this.cmb_ZnChange.TabIndex = 1014;
            this.cmb_ZnChange.Text = ".Pusty";
            this.cmb_ZnChange.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            // 
            // Obrazki
            // 
            this.Obrazki.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("Obrazki.ImageStream")));
            this.Obrazki.TransparentColor = System.Drawing.Color.Transparent;
            this.Obrazki.Images.SetKeyName(0, "");
            this.Obrazki.Images.SetKeyName(1, "");
            this.Obrazki.Images.SetKeyName(2, "");
            this.Obrazki.Images.SetKeyName(3, "");
            this.Obrazki.Images.SetKeyName(4, "");
            this.Obrazki.Images.SetKeyName(5, "123.ico");
            this.Obrazki.Images.SetKeyName(6, "123p.ico");
            this.Obrazki.Images.SetKeyName(7, "BOOK01A.ICO");
            this.Obrazki.Images.SetKeyName(8, "BOOK04.ICO");
            this.Obrazki.Images.SetKeyName(9, "ARW02DN.ICO");
            this.Obrazki.Images.SetKeyName(10, "ARW02UP.ICO");
            this.Obrazki.Images.SetKeyName(11, "znacznik_maly.ico");
            this.Obrazki.Images.SetKeyName(12, "zgrupowany.ico");
            this.Obrazki.Images.SetKeyName(13, "zgrupowany1.ico");
            this.Obrazki.Images.SetKeyName(14, "A.ICO");
            this.Obrazki.Images.SetKeyName(15, "B.ICO");
            this.Obrazki.Images.SetKeyName(16, "C.ICO");
            this.Obrazki.Images.SetKeyName(17, "D.ICO");
            this.Obrazki.Images.SetKeyName(18, "E.ICO");
            this.Obrazki.Images.SetKeyName(19, "F.ICO");
            this.Obrazki.Images.SetKeyName(20, "G.ICO");
            this.Obrazki.Images.SetKeyName(21, "H.ICO");
            this.Obrazki.Images.SetKeyName(22, "I.ICO");
            this.Obrazki.Images.SetKeyName(23, "J.ICO");
            this.Obrazki.Images.SetKeyName(24, "K.ICO");
            this.Obrazki.Images.SetKeyName(25, "L.ICO");
            this.Obrazki.Images.SetKeyName(26, "M.ICO");
            this.Obrazki.Images.SetKeyName(27, "N.ICO");
            this.Obrazki.Images.SetKeyName(28, "O.ICO");
            this.Obrazki.Images.SetKeyName(29, "P.ICO");
            this.Obrazki.Images.SetKeyName(30, "Q.ICO");
            this.Obrazki.Images.SetKeyName(31, "R.ICO");
            this.Obrazki.Images.SetKeyName(32, "S.ICO");
            this.Obrazki.Images.SetKeyName(33, "T.ICO");
            this.Obrazki.Images.SetKeyName(34, "U.ICO");
            this.Obrazki.Images.SetKeyName(35, "W.ICO");
            this.Obrazki.Images.SetKeyName(36, "X.ICO");
            this.Obrazki.Images.SetKeyName(37, "Y.ICO");
            this.Obrazki.Images.SetKeyName(38, "Z.ICO");
            // 
            // chk_znacznik
            // 
            this.chk_znacznik.AutoSize = true;
            this.chk_znacznik.Location = new System.Drawing.Point(425, 23);
            this.chk_znacznik.Name = "chk_znacznik";
            this.chk_znacznik.Size = new System.Drawing.Size(15, 14);
            this.chk_znacznik.TabIndex = 1016;
            this.chk_znacznik.UseVisualStyleBackColor = true;
            // 
            // lbl_adresy
            // 
            this.lbl_adresy.Location = new System.Drawing.Point(11, 14);
            this.lbl_adresy.Name = "lbl_adresy";
            this.lbl_adresy.Size = new System.Drawing.Size(55, 17);
            this.lbl_adresy.TabIndex = 1017;
            this.lbl_adresy.Text = "Adresy";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.cmd_znacznik);
            this.groupBox1.Controls.Add(this.chk_znacznik);
            this.groupBox1.Controls.Add(this.cmd_mail);
            this.groupBox1.Controls.Add(this.chk_Print);
            this.groupBox1.Controls.Add(this.cmb_ZnChange);
            this.groupBox1.Controls.Add(this.chk_send);
            this.groupBox1.Controls.Add(this.btnPrint);
            this.groupBox1.Location = new System.Drawing.Point(12, 41);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(989, 47);
            this.groupBox1.TabIndex = 1018;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Akcje";
            // 
            // cmd_znacznik
            // 
            this.cmd_znacznik.Image = ((System.Drawing.Image)(resources.GetObject("cmd_znacznik.Image")));
            this.cmd_znacznik.Location = new System.Drawing.Point(231, 17);
            this.cmd_znacznik.Name = "cmd_znacznik";
            this.cmd_znacznik.Size = new System.Drawing.Size(88, 24);
            this.cmd_znacznik.TabIndex = 1017;
            this.cmd_znacznik.Text = "Zmień zn.";
            this.cmd_znacznik.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            // 
            // lbl_Ile
            // 
            this.lbl_Ile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_Ile.Enabled = false;
            this.lbl_Ile.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbl_Ile.Location = new System.Drawing.Point(909, 12);
            this.lbl_Ile.Name = "lbl_Ile";
            this.lbl_Ile.Size = new System.Drawing.Size(87, 23);
            this.lbl_Ile.TabIndex = 1019;
            this.lbl_Ile.Text = "1 z ...";
            this.lbl_Ile.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // frm_Pisma_zadania
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(1008, 462);
            this.Controls.Add(this.lbl_Ile);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.lbl_adresy);
            this.Controls.Add(this.txt_adres);
            this.Controls.Add(this.HTML);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(1024, 500);
            this.Name = "frm_Pisma_zadania";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Automatyczne generowanie zdarzeń";
            this.Shown += new System.EventHandler(this.frm_Pisma_zadania_Shown);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Loads the template, then replaces its macros. Setting DocumentText in PodmienTresc
        /// starts a second navigation, so the second wait is needed before the document can be
        /// printed, mailed or saved. DoEvents lets other UI messages run while waiting.
        /// </summary>
        private void LoadHTML()
        {
            HTML.Navigate(this.PlikSzablonu);
            while (HTML.ReadyState != System.Windows.Forms.WebBrowserReadyState.Complete) System.Windows.Forms.Application.DoEvents();
            PodmienTresc();
            while (HTML.ReadyState != System.Windows.Forms.WebBrowserReadyState.Complete) System.Windows.Forms.Application.DoEvents();
        }

        /// <summary>
        /// Issues interest notes for the current counterparty's settlements among sparam, asking
        /// first if the nota flag already shows one. The currency passed is taken from the last row
        /// read.
        /// </summary>
        private void WystawNote()
        {
            if (DS.Tables["Kontrahenci"].Rows[ktory]["nota"].ToString() == "1")
                if (System.Windows.Forms.MessageBox.Show("Dla tego działania wystawiono juz notę, czy wystawić ją ponownie?", "Wystawianie noty", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.No) return;

            string ids = "";

            Kursorek2 oKursor = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);

            try
            {
                string wal = "PLN";

                using (SqlConnection cnn = new SqlConnection(WelvaNex.BazaFKCnnStr))
                {
                    string _FK = "";
                    if (Integracja.ItgWersja >= 770) _FK = "FK.";
                    string sql1 = "select id, waluta from " + _FK + "rozrachunki where id in (" + ListaId(sparam) + ") and kontrahentid = " + DS.Tables["Kontrahenci"].Rows[ktory]["idkh"].ToString();

                    cnn.Open();
                    SqlCommand cmd = new SqlCommand(sql1, cnn);
                    SqlDataReader dr = cmd.ExecuteReader();
                    while (dr.Read())
                    {
                        ids += dr["id"].ToString() + ", ";
                        wal = dr["waluta"].ToString();
                    }
                    // Drops the trailing ", ". With no matching rows, ids is empty and Substring
                    // throws; the catch below then reports the failure.
                    ids = ids.Substring(0, ids.Length - 2);
                }

                NotaOdsetkowa.WystawNotyDlaTransakcji(ids, wal);
                DS.Tables["Kontrahenci"].Rows[ktory]["nota"] = 1;
            }
            catch
            {
                System.Windows.Forms.MessageBox.Show("Nie udało się wystawic dokumentu.");
            }
            finally
            {
                // Restores the cursor whether or not issuing succeeded.
                oKursor.ZerujKursor(this);
                oKursor = null;
            }
        }

        /// <summary>
        /// Records one collection action in a single SQL batch. The batch finds the action type id,
        /// inserts the action, captures its identity and adds one link row per settlement. The
        /// rendered letter is then saved as MHT and uploaded against that id. Returns the new id,
        /// or 0 when the user declines to save again.
        /// </summary>
        private int ZapiszDzialanie()
        {
            if (DS.Tables["Kontrahenci"].Rows[ktory]["dzialanie"].ToString() == "1")
                if (System.Windows.Forms.MessageBox.Show("To działanie jest już zapisane w bazie, czy zapisać je jako kolejne działanie?", "Zapis działania", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.No) return 0;


            int j = 0;
            // The local copy has the same value as the field and is used for the topic and the
            // file names below.
            string sFile = this.sFile;
            string _FK = "";
            int IDD = 0;

            using (SqlConnection cnn = new SqlConnection(WelvaNex.CurrCnnStr))
            {
                string sql;

                sql = "Set Nocount on \n";
                sql += "declare @id int \n";
                sql += "declare @idd int \n";
                // If no row has this RodzajDzialania, @idd stays NULL and is inserted as such.
                sql += "select @idd = id from tbl_WindykacjaDostepneDzialania where RodzajDzialania=@TypDzialania \n";
                sql += "Insert into tbl_WindykacjaDzialania(IdTypuDzialania, Datadzialania, IdOsoby, OpisOperacji,OsobaKontaktowa, Temat, CzyPrzypomnienia, Termin) values(@idd, getdate(), @user,'Automatyczne wygenerowanie pisma.',@osoba,@temat,@Przypomnienie,@Termin) \n";
                sql += "set @id = SCOPE_IDENTITY() \n";

                // For "U" and "M" the link rows come from the already loaded "Transakcje" table.
                // For other types, document ids are read from the FK database for the current
                // counterparty.
                if (TypDzialania == "U" || TypDzialania == "M")
                {
                    while (j < DS.Tables["Transakcje"].Rows.Count)
                    {
                        System.Data.DataRow dr = DS.Tables["Transakcje"].Rows[j];
                        {
                            j++;
                            // Apostrophes are removed from the name so that it cannot end the
                            // quoted SQL literal early.
                            sql += "Insert into tbl_WindykacjaDzialaniaLacznik(iddok, idrok,iddlarozliczen,iddzialania,akt,KONTRAHENT) values(" + dr["iddok"].ToString() + "," + dr["idrok"].ToString() + "," + dr["iddlarozliczen"].ToString() + ",@id,1,'" + dr["nazwa"].ToString().Replace("'", "") + "') \n";
                        }
                    }
                }
                else
                {
                    if (Integracja.ItgWersja >= 770) _FK = "FK.";
                    // The document ids come from the FK database, while the action and link rows
                    // go to the database of CurrCnnStr.
                    using (SqlConnection cnnn = new SqlConnection(WelvaNex.BazaFKCnnStr))
                    {
                        string sql1;
                        sql1 = string.Empty;
                        sql1 = "set nocount on \n" +
                        "set dateformat ymd \n" +
                        " \n" +
                        "select \n" +
                        "\td.rokId  as IdRok, \n" +
                        "\td.id as IdDok, \n" +
                        "\tr.IdDlaRozliczen, \n" +
                        "\treplace(isnull(k.nazwa,''),'''','') kontrahent \n" +
                        "from  \n" +
                        "\t" + _FK + "dokumenty d  \n" +
                        "\t\tinner join " + _FK + "rozrachunki r on r.dokId = d.id and r.dokRok = d.rokId  \n" +
                        "\t\tleft join " + _FK + "fk_kontrahenci k on k.pozycja = r.KontrahentId  \n" +
                        "where  \n" +
                        "\tr.czyRozliczenie = 0 and r.id in (" + ListaId(sparam) + ") and r.kontrahentid = " + DS.Tables["Kontrahenci"].Rows[ktory]["idkh"].ToString() + "\n " +
                        "";

                        cnnn.Open();
                        SqlCommand cmd = new SqlCommand(sql1, cnnn);
                        SqlDataReader dr = cmd.ExecuteReader();
                        while (dr.Read())
                        {
                            sql += "Insert into tbl_WindykacjaDzialaniaLacznik(iddok, idrok,iddlarozliczen,iddzialania,akt, kontrahent) values(" + dr["iddok"].ToString() + "," + dr["idrok"].ToString() + "," + dr["iddlarozliczen"].ToString() + ",@id,1,'" + dr["kontrahent"].ToString().Replace("'", "") + "') \n";
                        }
                    }
                }

                // Returns the new action id as the batch's scalar result.
                sql += "select @id \n";

                cnn.Open();
                SqlCommand cmdd = new SqlCommand(sql, cnn);
                cmdd.Parameters.Add("@TypDzialania", System.Data.SqlDbType.VarChar).Value = TypDzialania.ToString();
                cmdd.Parameters.Add("@user", System.Data.SqlDbType.Int).Value = DaneUsera.Id;
                // The contact person field holds the email addresses only for action type "M".
                cmdd.Parameters.Add("@osoba", System.Data.SqlDbType.VarChar).Value = (TypDzialania == "M" ? txt_adres.Text : "");
                cmdd.Parameters.Add("@temat", System.Data.SqlDbType.VarChar).Value = sFile;
                cmdd.Parameters.AddWithValue("@Przypomnienie", CzyPrzypomnienie);
                cmdd.Parameters.Add("@Termin", System.Data.SqlDbType.VarChar).Value = TerminWartosc();

                IDD = int.Parse(cmdd.ExecuteScalar().ToString());

                sFileFull = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location) + "\\Windykacja_tmp\\" + sFile + ".html";

                string sFileFullMht = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location) + "\\Windykacja_tmp\\" + sFile + ".mht";

                // Body.Parent is the html element, so the whole current document is written using
                // the encoding the browser reports for it.
                System.IO.File.WriteAllText(this.sFileFull, this.HTML.Document.Body.Parent.OuterHtml, Encoding.GetEncoding(this.HTML.Document.Encoding));

                // The HTML file stays in Windykacja_tmp until the next form instance empties that
                // folder; the MHT is deleted right after upload.
                Pisma.SaveMht(this.sFileFull, sFileFullMht);

                SQL4Files oSQL4Files = new SQL4Files();
                long _ID = oSQL4Files.UploadFile(sFileFullMht, sFile, (int)DaneUsera.Id, IDD);
                oSQL4Files = null;

                System.IO.File.Delete(sFileFullMht);

                if (Del != null)
                {
                    System.Delegate oDelegat = (System.Delegate)Del;
                    System.Object[] paramsp = { };
                    oDelegat.Method.Invoke(oDelegat.Target, paramsp);
                }
            }

            // Set only after the upload finishes; an exception earlier leaves the flag at 0, so
            // the next save will not ask about a repeat.
            DS.Tables["Kontrahenci"].Rows[ktory]["dzialanie"] = 1;

            return IDD;
        }

        /// <summary>
        /// Writes an archive copy to Windykacja_pisma, named from the cleaned counterparty name,
        /// the template name and a timestamp to the second.
        /// </summary>
        private void ZapiszPlik()
        {
            sFileFull = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location) + "\\Windykacja_tmp\\" + sFile + ".html";

            string eFile = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location) + "\\Windykacja_pisma\\" + WelvaNex.ZamienNiemieckieINieDozwoloneZnaki(this.kontrahent) + " - " + sFile + " - " + System.DateTime.Now.ToString("yyyy-MM-dd HHmmss") + ".mht";

            System.IO.File.WriteAllText(this.sFileFull, this.HTML.Document.Body.Parent.OuterHtml, Encoding.GetEncoding(this.HTML.Document.Encoding));

            Pisma.SaveMht(this.sFileFull, eFile);
        }

        /// <summary>
        /// Sends the rendered letter to txt_adres using the SMTP settings in the first row of
        /// Tbl_FirmaKonfig. Nothing is sent, and no message is shown, when that table is empty or
        /// smtp is blank.
        /// </summary>
        private void SendMail(bool komunikat)
        {
            if (txt_adres.Text == "")
            {
                System.Windows.Forms.MessageBox.Show("Brak adresu email.");
            }
            else
            {
                // Asks before resending when this counterparty's email flag is already set.
                if (DS.Tables["Kontrahenci"].Rows[ktory]["email"].ToString() == "1")
                    if (System.Windows.Forms.MessageBox.Show("Do tego działania wysłano już email, czy wysłać ponownie?", "Wysyłanie maila", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.No) return;

                using (SqlConnection cnn = new SqlConnection(WelvaNex.CurrCnnStr))
                {
                    string sql = string.Empty;

                    sql += " select * from Tbl_FirmaKonfig";

                    cnn.Open();
                    SqlCommand cmd = new SqlCommand(sql, cnn);
                    SqlDataReader Rdr = cmd.ExecuteReader();
                    if (Rdr.Read())
                    {
                        if (Rdr["smtp"].ToString() != "")
                        {
                            cEmail oEmail = new cEmail();

                            oEmail.SMTP = Rdr["smtp"].ToString();
                            oEmail.Login = Rdr["login"].ToString();
                            oEmail.Haslo = Rdr["haslo"].ToString();
                            oEmail.NadawcaEmail = Rdr["nadawcaEmail"].ToString();

                            oEmail.Adresat = txt_adres.Text;
                            oEmail.DoWiadomosci = "";

                            oEmail.Temat = sFile;
                            // The body is the document text after macro replacement, not the
                            // original template.
                            oEmail.Tresc = HTML.DocumentText;

                            oEmail.NadawcaNazwa = Rdr["nadawcaNazwa"].ToString();

                            try
                            {
                                int Result = oEmail.Wyslij();
                                // The flag is set whenever Wyslij returns. The confirmation is
                                // shown only when messages are enabled and Result is 0; an
                                // exception leaves the flag unchanged.
                                DS.Tables["Kontrahenci"].Rows[ktory]["email"] = 1;
                                if (komunikat && Result == 0) System.Windows.Forms.MessageBox.Show("Wysłano email.");
                            }
                            catch
                            {
                                if (komunikat) System.Windows.Forms.MessageBox.Show("Nie udało się wysłać maila.");
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Applies the Pisma macro passes to the document text in a fixed order: table preparation,
        /// general macros (which also fill kontrahent), table macros, then totals. Each pass edits
        /// trescHTML through ref, so later passes see earlier changes.
        /// </summary>
        private void PodmienTresc()
        {
            trescHTML = HTML.DocumentText;
            Pisma.PrzygotujTabelke(this.DS, ref this.trescHTML, this.TypDzialania);
            Pisma.PodmienMakra(this.DS, ref this.trescHTML, this.TypDzialania, ref this.kontrahent);
            Pisma.PodmienMakraTabelka(this.DS, ref this.trescHTML, this.TypDzialania);
            Pisma.PodmienMakraTotal(this.DS, ref this.trescHTML, this.TypDzialania);
            // Assigning DocumentText reloads the browser; LoadHTML waits for that to complete.
            HTML.DocumentText = trescHTML;
        }

        /// <summary>
        /// Temporarily blanks the IE page-setup header and footer under HKCU so that they do not
        /// appear on the printout, then prints or previews and writes the saved values back.
        /// </summary>
        private void PrintHTML(bool dialog)
        {
            bool processor = true;
            string key_setup = @"Software\Microsoft\Internet Explorer\PageSetup";
            string footer_store = "";
            string header_store = "";

            try
            {
                footer_store = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(key_setup).GetValue("footer").ToString();
                header_store = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(key_setup).GetValue("header").ToString();
                Microsoft.Win32.Registry.CurrentUser.OpenSubKey(key_setup, true).SetValue("footer", "");
                Microsoft.Win32.Registry.CurrentUser.OpenSubKey(key_setup, true).SetValue("header", "");
            }
            catch
            {
                // Any failure while reading or clearing the values leaves processor false, so the
                // restore step below is skipped.
                processor = false;
            }

            if (dialog)
            {
                HTML.ShowPrintPreviewDialog();
            }
            else
            {
                // Print() sends the document to the printer without a dialog.
                HTML.Print();
            }

            if (processor == true)
            {
                Microsoft.Win32.Registry.CurrentUser.OpenSubKey(key_setup, true).SetValue("footer", footer_store);
                Microsoft.Win32.Registry.CurrentUser.OpenSubKey(key_setup, true).SetValue("header", header_store);
            }
        }

        /// <summary>
        /// Runs the checked steps for the current counterparty. Saving comes last, so the stored
        /// letter is the same document that was printed or mailed.
        /// </summary>
        private void WykonajDzialania()
        {
            if (chk_Print.Checked)
            {
                PrintHTML(false);
            }

            if (chk_send.Checked)
            {
                // Runs without messages so the batch is not interrupted; counterparties without an
                // address are skipped.
                if (txt_adres.Text != "") SendMail(false);
            }

            if (chk_znacznik.Checked)
            {
                ZmienZnacznik();
            }

            ZapiszDzialanie();
        }

        /// <summary>
        /// Sets znacznik to the selected combo value on every settlement in sparam, not only on
        /// those of the current counterparty. Update errors are swallowed; the connection is closed
        /// in finally.
        /// </summary>
        private void ZmienZnacznik()
        {
            string _FK = "";
            if (Integracja.ItgWersja >= 770) _FK = "FK.";
            SqlConnection cnn = new SqlConnection(WelvaNex.BazaFKCnnStr);
            cnn.Open();
            SqlCommand cmd = new SqlCommand("Update " + _FK + "rozrachunki set znacznik = " + cmb_ZnChange.SelectedItem.Value.ToString() + " where id in (" + ListaId(sparam) + ")", cnn);
            try
            {
                cmd.ExecuteNonQuery();
            }
            catch { }
            finally
            {
                cnn.Close();
                cnn.Dispose();
                cmd.Dispose();
            }

            if (Del1 != null)
            {
                System.Delegate oDelegat = (System.Delegate)Del1;
                System.Object[] paramsp = { sparam, cmb_ZnChange.SelectedItem.Value };
                oDelegat.Method.Invoke(oDelegat.Target, paramsp);
            }
        }

        /// <summary>
        /// Setting ktory to 1 and moving back loads index 0 even when there is only one
        /// counterparty. The loop then advances until the last index. For 3 rows it processes
        /// indexes 0, 1 and 2, and stops when 2 + 1 &lt; 3 fails. The form closes itself
        /// afterwards.
        /// </summary>
        private void Wykonaj()
        {
            ktory = 1;
            this.Move_prev(false);
            this.WykonajDzialania();

            while (ktory + 1 < DS.Tables["Kontrahenci"].Rows.Count)
            {
                this.Move_next(false);
                WykonajDzialania();
            }
            this.Close();
        }

        /// <summary>
        /// Moves one counterparty back, reloading its data and HTML and updating "k z N". At index
        /// 0 it returns false, with a message only if asked.
        /// </summary>
        private bool Move_prev(bool komunikat)
        {

            if (ktory > 0)
            {
                ktory--;
                PobierzDane(sparam, System.Convert.ToInt32(DS.Tables["Kontrahenci"].Rows[ktory]["idkh"]));
                LoadHTML();
                lbl_Ile.Text = (ktory + 1).ToString() + " z " + DS.Tables["Kontrahenci"].Rows.Count.ToString();
                return true;
            }
            else
            {
                if (komunikat) System.Windows.Forms.MessageBox.Show("To pierwszy kontrahent.");
                return false;
            }
        }
        /// <summary>
        /// Moves one counterparty forward in the same way; it returns false at the last index.
        /// </summary>
        private bool Move_next(bool komunikat)
        {
            if (ktory + 1 < DS.Tables["Kontrahenci"].Rows.Count)
            {
                ktory++;
                PobierzDane(sparam, System.Convert.ToInt32(DS.Tables["Kontrahenci"].Rows[ktory]["idkh"]));
                LoadHTML();
                lbl_Ile.Text = (ktory + 1).ToString() + " z " + DS.Tables["Kontrahenci"].Rows.Count.ToString();
                return true;
            }
            else
            {
                if (komunikat) System.Windows.Forms.MessageBox.Show("To ostani kontrahent.");
                return false;
            }
        }

        /// <summary>
        /// Starts the whole batch once the form has first been displayed.
        /// </summary>
        private void frm_Pisma_zadania_Shown(object sender, System.EventArgs e)
        {
            Wykonaj();
        }
    }
}
