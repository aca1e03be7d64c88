/*
 * Shows the read-only parameters of a bank statement import and lets the user pick an active
 * accounting template and whether to match contractors. The constructor fills the template list
 * from the database and restores the checkbox from the INI file, and the Load handler then
 * restores the saved template by name, so the list must be filled first. Each of the three buttons
 * hands the selected template Id, the checkbox state and an action code (1 load, -1 skip, 2 abort)
 * to the delegate passed in, clears it and closes the form. Only the load button writes the
 * choices back to the INI file.
 */
#region Using Directives

using System;

using System.Data;
using System.Data.SqlClient;

using System.IO;

using System.Windows.Forms;
using Microsoft.Win32;
using System.ComponentModel;

using Janus.Windows.GridEX;
using Janus.Windows.GridEX.Export;


#endregion
namespace TalveTec
{
    partial class frm_Wczytaj_Wyciagi_Parametry : System.Windows.Forms.Form
    {
        #region Delegaty
        /// <summary>
        /// Callback given to the constructor and called by reflection with three arguments. Each
        /// button handler sets it to null after calling it, so it runs at most once per form.
        /// </summary>
        private Delegate Del = null;
        #endregion
        /// <summary>
        /// Prefix for the INI keys "_UzgadnianieFK" and "_Szablon" in section "Wyciagi", so the
        /// settings are stored separately for each FK document abbreviation.
        /// </summary>
        private string sSkrotFK = "";

        public frm_Wczytaj_Wyciagi_Parametry(Delegate del,
                                        string SystemBankowy,string NrWyciagu,string SkrotFK,string DataWyciagu)
        {
            // Required for Windows Form Designer support
            InitializeComponent();
            Del = del;
            this.Text = "Import wyciągu do FK - ustaw parametry...";
            this.labelSystemBankowy.Text = SystemBankowy;
            this.labelNrWyciagu.Text = NrWyciagu;
            this.labelSeriaDokumentuFK.Text = SkrotFK;
            this.sSkrotFK = SkrotFK;
            this.labelDataWyciagu.Text = DataWyciagu;
            // Fills the template list before Load runs, because Load selects the saved template by
            // searching this list.
            ZaladujListe();
            string s = IniOperator.CzytajIni(WelvaNex.GlbalIni, "Wyciagi",
                                                this.sSkrotFK + "_UzgadnianieFK");
            // Only the exact stored value "1" ticks the box; any other value leaves the designer
            // default, which is unticked.
            if (s == "1") this.chk_uzgadniajKH.Checked = true;
        }

        #region AssemblyInfo

        /// <summary>
        /// For example, a CodeBase ending in App.exe with no title attribute gives "App".
        /// </summary>
        public string AssemblyTitle
        {
            get
            {
                // Get all Title attributes on this assembly
                object[] attributes = System.Reflection.Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(System.Reflection.AssemblyTitleAttribute), false);
                // If there is at least one Title attribute
                if (attributes.Length > 0)
                {
                    // Select the first one
                    System.Reflection.AssemblyTitleAttribute titleAttribute = (System.Reflection.AssemblyTitleAttribute)attributes[0];
                    // If it is not an empty string, return it
                    if (titleAttribute.Title != "")
                        return titleAttribute.Title;
                }
                // If there was no Title attribute, or if the Title attribute was the empty string, return the .exe name
                return System.IO.Path.GetFileNameWithoutExtension(System.Reflection.Assembly.GetExecutingAssembly().CodeBase);
            }
        }

        public string AssemblyVersion
        {
            get
            {
                return System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            }
        }

        public string AssemblyDescription
        {
            get
            {
                // Get all Description attributes on this assembly
                object[] attributes = System.Reflection.Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(System.Reflection.AssemblyDescriptionAttribute), false);
                // If there aren't any Description attributes, return an empty string
                if (attributes.Length == 0)
                    return "";
                // If there is a Description attribute, return its value
                return ((System.Reflection.AssemblyDescriptionAttribute)attributes[0]).Description;
            }
        }

        public string AssemblyProduct
        {
            get
            {
                // Get all Product attributes on this assembly
                object[] attributes = System.Reflection.Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(System.Reflection.AssemblyProductAttribute), false);
                // If there aren't any Product attributes, return an empty string
                if (attributes.Length == 0)
                    return "";
                // If there is a Product attribute, return its value
                return ((System.Reflection.AssemblyProductAttribute)attributes[0]).Product;
            }
        }

        public string AssemblyCopyright
        {
            get
            {
                // Get all Copyright attributes on this assembly
                object[] attributes = System.Reflection.Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(System.Reflection.AssemblyCopyrightAttribute), false);
                // If there aren't any Copyright attributes, return an empty string
                if (attributes.Length == 0)
                    return "";
                // If there is a Copyright attribute, return its value
                return ((System.Reflection.AssemblyCopyrightAttribute)attributes[0]).Copyright;
            }
        }

        public string AssemblyCompany
        {
            get
            {
                // Get all Company attributes on this assembly
                object[] attributes = System.Reflection.Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(System.Reflection.AssemblyCompanyAttribute), false);
                // If there aren't any Company attributes, return an empty string
                if (attributes.Length == 0)
                    return "";
                // If there is a Company attribute, return its value
                return ((System.Reflection.AssemblyCompanyAttribute)attributes[0]).Company;
            }
        }
        #endregion
        /// <summary>
        /// Loads only templates with akt = 1, sorted by name, shows Nazwa and uses Id as the value.
        /// Domyslny is always 0 here. Any error is swallowed, which leaves the list empty, and the
        /// finally block always restores the cursor.
        /// </summary>
        private void ZaladujListe()
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                DataSet dsSQL = new DataSet();
                dsSQL.Clear();
                SqlDataAdapter SqlSel = new SqlDataAdapter("select Id,Nazwa, 0 as Domyslny from tbl_SzablonyKontFK where akt = 1 order by Nazwa", WelvaNex.CurrCnnStr);
                SqlSel.Fill(dsSQL, "Szablony");
                cmb_Szablon.DataSource = dsSQL;
                cmb_Szablon.DataMember = "Szablony";
                int il_wierszy = dsSQL.Tables["Szablony"].Rows.Count;
                cmb_Szablon.DisplayMember = "Nazwa";
                cmb_Szablon.ValueMember = "Id";
                cmb_Szablon.Select();
                // Preselects the first template when the query returned rows; with no rows nothing
                // is selected and the load button refuses to continue.
                if (cmb_Szablon.Items.Count > 0) cmb_Szablon.SelectedIndex = 0;
            }
            catch
            {
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        /// <summary>
        /// Validates that a template is chosen, saves the settings and hands the choice to the
        /// callback with action code 1.
        /// </summary>
        private void cmd_Wczytaj_Click(object sender, EventArgs e)
        {
            
            if (cmb_Szablon.Text == "")
            {
                MessageBox.Show("Proszę wybrać domyślny szablon księgowania!", "Uwaga...",
                                System.Windows.Forms.MessageBoxButtons.OK,
                                System.Windows.Forms.MessageBoxIcon.Stop);
            }
            else
            {
                // Set to Cancel before the callback runs, so if the invoked method throws, the
                // exception leaves the handler with the result still Cancel rather than OK.
                DialogResult = DialogResult.Cancel;
                if (this.Del != null)
                {
                    // Stored as "1" or "0" so the constructor's check for "1" restores the same
                    // state next time.
                    if (chk_uzgadniajKH.Checked) IniOperator.PiszIni(WelvaNex.GlbalIni,
                                                    "Wyciagi", this.sSkrotFK + "_UzgadnianieFK", "1");
                    else IniOperator.PiszIni(WelvaNex.GlbalIni,
                                                    "Wyciagi", this.sSkrotFK + "_UzgadnianieFK", "0");
                    // The template is saved by its display name, not its Id, so Load can restore
                    // it only while a template with exactly that name is still active.
                    IniOperator.PiszIni(WelvaNex.GlbalIni,
                                                   "Wyciagi", this.sSkrotFK + "_Szablon", this.cmb_Szablon.Text);

                    // The order must match the callback's parameters: the template Id from
                    // SelectedValue, the checkbox as bool, and the int action code.
                    Object[] objParam = new Object[3] {
                        this.cmb_Szablon.SelectedValue,
                        this.chk_uzgadniajKH.Checked,
                        1
                   
                                              };
                    // Invokes the delegate's method through reflection on its target object; an
                    // exception from that method is wrapped by reflection and leaves this handler.
                    this.Del.Method.Invoke(Del.Target, objParam);
                    Del = null;
                    DialogResult = DialogResult.OK;
                    Close();
                }
            }

        }

        /// <summary>
        /// Skip path: calls the callback with action code -1 and writes nothing to the INI file.
        /// SelectedValue is null when the list is empty.
        /// </summary>
        private void cmb_Pomin_Click(object sender, EventArgs e)
        {

            if (this.Del != null)
            {
                Object[] objParam = new Object[3] {
                    cmb_Szablon.SelectedValue,
                    chk_uzgadniajKH.Checked,
                    -1
               
                                              };
                Del.Method.Invoke(Del.Target, objParam);
                Del = null;
                DialogResult = DialogResult.Cancel;
                Close();
            }

        }

        /// <summary>
        /// Abort path: action code 2, and the form result No keeps it distinct from the Cancel used
        /// by skip.
        /// </summary>
        private void cmd_Przerwij(object sender, EventArgs e)
        {

            if (this.Del != null)
            {
                Object[] objParam = new Object[3] {
                    cmb_Szablon.SelectedValue,
                    chk_uzgadniajKH.Checked,
                    2
               
                                              };
                Del.Method.Invoke(Del.Target, objParam);
                Del = null;
                DialogResult = System.Windows.Forms.DialogResult.No;
                Close();
            }

        }

        /// <summary>
        /// Restores the template saved for this abbreviation.
        /// </summary>
        private void frm_Wczytaj_Wyciagi_Parametry_Load(object sender, EventArgs e)
        {
            string s = IniOperator.CzytajIni(WelvaNex.GlbalIni, "Wyciagi",
                                         this.sSkrotFK + "_Szablon");
            // FindStringExact returns -1 when no item has exactly that name, so the first item
            // chosen by ZaladujListe stays selected.
            if (s != "")
                if (this.cmb_Szablon.FindStringExact(s) >= 0)
                    this.cmb_Szablon.SelectedIndex = this.cmb_Szablon.FindStringExact(s);

        }
    }
}
