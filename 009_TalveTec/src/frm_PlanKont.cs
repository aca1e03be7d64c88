/*
 * Shows the chart of accounts for the current FK year as a tree in axMXPK and the selected
 * account's details in axMXDK, and lets a caller pick an account. The constructor reads its
 * parameter array, places the window from the INI file, formats both grids and loads the plan rows
 * sorted so each parent comes before its children, which lets the tree be built by nesting depth.
 * Moving in the tree writes the full account number to the status bar and fills the detail grid;
 * dictionary levels show as x until cmd_kartoteka opens a picker, whose chosen number is kept in a
 * hidden cell. cmd_Uzyj hands the first word of the status bar to the caller's delegate, and
 * digits typed into either grid are buffered and searched once FindTimer fires. The static
 * TypKonta and KontoToDane decode a hyphenated account number against the plan without needing a
 * form instance.
 */
using MXGRIDLib;
using System;
using System.Data;
using System.Drawing;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace TalveTec
{
    public partial class frm_PlanKont : Form
    {
        public delegate void FindDelegate(string sTextToFind, string sColumn);
        public delegate void ProgressDelegate(long max, long wartosc, bool visible);
        /// <summary>
        /// Matches WpiszSlownik; an instance is placed at index 2 of the parameter array given to
        /// each dictionary picker form opened by DrToKonto(DataRow).
        /// </summary>
        public delegate void SlownikDelegate(ref DataRow dr, String sRodzaj);

        /// <summary>
        /// Holds the single "PlanKont" table filled by ZaladujPlanKont; because it is the only
        /// table, OpiszKonto and cmd_kartoteka_Click reach it as Tables[0] and look rows up by id.
        /// </summary>
        private DataSet Ds = new DataSet();
        bool b_Uzyj = false;
        /// <summary>
        /// Caller's callback for the chosen account; when null, cmd_Uzyj is hidden and UstawUzyj
        /// does nothing. cmd_Uzyj_Click invokes it with one string argument, so its target method
        /// must take exactly one string.
        /// </summary>
        Delegate D_Uzyj = null;
        long lAktRecord = 0;
        /// <summary>
        /// Account to preselect. When not empty it also narrows the load query to synthetic
        /// accounts whose number starts with its first segment.
        /// </summary>
        string sDefKonto = "";
        string sInfo = "";
        int iSlownikTemp = 0;   // temp do przechowywania wskazania na slownik
        /// <summary>
        /// Digits and hyphens typed into either grid build up here until FindTimer_Tick searches
        /// for them and clears the buffer.
        /// </summary>
        string sFind = "";
        /// <summary>
        /// Expected parameters: [0] bool, [1] a value convertible to Int64, [2] the callback
        /// delegate or null, optional [3] info string, optional [4] default account. Fewer than
        /// three elements throws IndexOutOfRangeException. Przelacz must run before
        /// ZaladujPlanKont: the load calls UstawUzyj, which enables cmd_Uzyj that Przelacz has just
        /// disabled.
        /// </summary>
        public frm_PlanKont(object[] param)
        {
            InitializeComponent();
            // Registers this window under E_Okna.PlanKont; Dispose in the designer file removes
            // the same entry with UsunOkno.
            WelvaNex.ZapiszUchwytOkna(WelvaNex.E_Okna.PlanKont, this);
            b_Uzyj = (bool)param[0];
            lAktRecord = Convert.ToInt64(param[1]);
            D_Uzyj = (Delegate)param[2];
            if (param.Length > 3) sInfo = (string)param[3];
            if (param.Length > 4) sDefKonto = (string)param[4];

            Przelacz();
            ZaladujPlanKont();
        }


        /// <summary>
        /// Bit flags built from powers of two, so TypKonta adds them to form a combined result.
        /// Example: a balance-sheet settlement account with a contractor dictionary gives 2 + 16 +
        /// 32 = 50.
        /// </summary>
        public enum E_RodzajeKont
        {
            pozabilansowe = 1,
            bilansowe = 2,
            wynikowe = 4,
            zwykłe = 8,
            rozrachunkowe = 16,
            slownikKontrahenci = 32,
            slownikPracownicy = 64,
            slownikUrzedy = 128,
            slownikRachunki = 256,
            slownikFK = 512
        }

        #region funkcje publiczne
        /// <summary>
        /// Applies a new parameter array to a form that is already open. Index 4 is not read, so
        /// sDefKonto and the loaded tree stay as they were; only the callback, button state and
        /// window position are refreshed.
        /// </summary>
        public void Przelacz(object[] param)
        {
            b_Uzyj = (bool)param[0];
            lAktRecord = Convert.ToInt64(param[1]);
            D_Uzyj = (Delegate)param[2];
            if (param.Length > 3) sInfo = (string)param[3];
            Przelacz();
        }

        /// <summary>
        /// With no callback the use button is hidden; otherwise it starts disabled and only
        /// UstawUzyj turns it on, for a row that has no children.
        /// </summary>
        private void Przelacz()
        {

            if (D_Uzyj == null)
            {
                cmd_Uzyj.Visible = false;
            }
            else
            {
                cmd_Uzyj.Enabled = false;
            }


            // An empty INI value becomes "0", which fails the > 10 test below and centres the
            // form. A non-numeric value makes Convert.ToInt32 throw instead.
            string x = IniOperator.CzytajIni(WelvaNex.GlbalIni, "PozycjeOkien", "SlownikX");
            if (x == "") x = "0";
            string y = IniOperator.CzytajIni(WelvaNex.GlbalIni, "PozycjeOkien", "SlownikY");
            if (y == "") y = "0";
            Int32 X1 = Convert.ToInt32(x);
            Int32 Y1 = Convert.ToInt32(y);
            // Both coordinates must exceed 10 before the saved position is used. StartPosition is
            // Manual in the designer, so Left and Top set here take effect.
            if (X1 > 10 && Y1 > 10)
            {
                Left = X1;
                Top = Y1;
            }
            else StartPosition = FormStartPosition.CenterScreen;
        }

        /// <summary>
        /// Returns the sum of E_RodzajeKont flags for the deepest matching level of a hyphenated
        /// account, such as "201-3-15". Each level replaces the value from the level above, so only
        /// the last level that matched counts. Returns 0 when the synthetic account is missing from
        /// fk_plankont for WelvaNex.IndeksRokuFK.
        /// </summary>
        public static int TypKonta(string sKonto)
        {
            int iRetValue = 0;
            // Missing segments default to "0", which the level checks below treat as the end of
            // the account. The input may have at most six segments; a seventh would index past
            // this array before the try block starts.
            string[] sTablica = new string[6] { "0", "0", "0", "0", "0", "0" };
            string[] sPodzial = sKonto.Split(new string[] { "-" }, StringSplitOptions.None);
            for (int i = 0; i < sPodzial.Length; i++)
                sTablica[i] = sPodzial[i];

            var DS = new DataSet();
            var fda = new SqlDataAdapter("select * from fk_plankont where rokid = " + WelvaNex.IndeksRokuFK.ToString() + " and syntet = @syntet", WelvaNex.BazaFKCnnStr);
            // Only the synthetic part goes in as a parameter. The later segments are pasted
            // straight into DataTable.Select filters, so a non-numeric segment makes Select throw;
            // the catch then shows the message and the method returns the value reached so far.
            fda.SelectCommand.Parameters.AddWithValue("@syntet", sTablica[0]);
            try
            {
                if (DS.Tables["Konto"] != null)
                {
                    DS.Tables["Konto"].Rows.Clear();
                }
                fda.Fill(DS, "Konto");
                if (DS.Tables["Konto"].Rows.Count == 0)
                {
                    return 0;
                }

                // A row with typ1 = 0 has no analytic levels, so it is the synthetic account
                // itself and supplies the base type.
                var dataRow = DS.Tables["Konto"].Select("typ1 = 0");

                if (dataRow != null && dataRow.Length > 0) iRetValue = WyliczTypKonta(dataRow[0]);
                else return 0;

                if (sTablica[1] != "0" && sTablica[1] != "")
                {
                    // The first row that has a level 1 shows how that level is coded. typ1 = -1
                    // means numbered sub-accounts, matched by wart1 below. Any other non-zero typ1
                    // is a dictionary type code, and that row's wart1 is 0.
                    var dr = DS.Tables["Konto"].Select("typ1 <> 0");
                    if (dr != null && dr.Length > 0)
                    {
                        if (dr[0]["typ1"].ToString() == "-1")
                        {
                            var dr2 = DS.Tables["Konto"].Select("typ1 = -1 and wart1 = " + sTablica[1]);
                            if (dr2 != null && dr2.Length > 0)
                            {
                                iRetValue = WyliczTypKonta(dr2[0]);
                            }
                        }
                        else
                        {
                            iRetValue = WyliczTypKonta(dr[0]);
                            // For a dictionary level the row's own type is kept and the dictionary
                            // flag from TypSlownkFK is added, for example 18 + 32 = 50 for typ
                            // code "16".
                            iRetValue = iRetValue + TypSlownkFK(dr[0]["typ1"].ToString(), sTablica[1]);
                        }
                    }
                    else return iRetValue;
                }
                else return iRetValue;

                if (sTablica[2] != "0" && sTablica[2] != "")
                {
                    // First looks for level-2 rows under the numbered level-1 entry. If there are
                    // none, the fallback also accepts rows under a level-1 dictionary slot. In
                    // DataTable expressions AND binds tighter than OR, so in the fallback the typ2
                    // <> 0 test applies only to the dictionary-slot branch.
                    var dr = DS.Tables["Konto"].Select(" typ1 = -1 and wart1 = " + sTablica[1] + " and typ2 <> 0");
                    if (dr == null || dr.Length == 0)
                    {
                        dr = DS.Tables["Konto"].Select(" (typ1 = -1 and wart1 = " + sTablica[1] + ") or (typ1 > 0 and wart1 = 0 ) and typ2 <> 0");
                    }
                    if (dr != null && dr.Length > 0)
                    {
                        if (dr[0]["typ2"].ToString() == "-1")
                        {
                            // The parent's wart1 taken from the matched row keeps the level-2
                            // match inside the same level-1 branch. If nothing matches, the value
                            // from level 1 stays.
                            var dr2 = DS.Tables["Konto"].Select("typ2 = -1 and wart2 = " + sTablica[2] + " and wart1 = " + dr[0]["wart1"].ToString());
                            if (dr2 != null && dr2.Length > 0)
                            {
                                iRetValue = WyliczTypKonta(dr2[0]);
                            }
                        }
                        else
                        {
                            iRetValue = WyliczTypKonta(dr[0]);
                            iRetValue = iRetValue + TypSlownkFK(dr[0]["typ2"].ToString(), sTablica[2]);
                        }
                    }
                    else return iRetValue;
                }
                else return iRetValue;

                if (sTablica[3] != "0" && sTablica[3] != "")
                {
                    // Level 3 repeats the level-2 steps one column further on: typ2/wart2 locate
                    // the parent, and typ3/wart3 decide between a numbered and a dictionary level.
                    var dr = DS.Tables["Konto"].Select(" typ2 =-1 and wart2 = " + sTablica[2] + " and typ3 <> 0");
                    if (dr == null || dr.Length == 0)
                    {
                        dr = DS.Tables["Konto"].Select(" (typ2 =-1 and wart2 = " + sTablica[2] + ") or (typ2 > 0 and wart2 = 0 ) and typ3 <> 0");
                    }
                    if (dr != null && dr.Length > 0)
                    {
                        if (dr[0]["typ3"].ToString() == "-1")
                        {
                            var dr2 = DS.Tables["Konto"].Select("typ3 = -1 and wart3 = " + sTablica[3] + " and wart2 = " + dr[0]["wart2"].ToString());
                            if (dr2 != null && dr2.Length > 0)
                            {
                                iRetValue = WyliczTypKonta(dr2[0]);
                            }
                        }
                        else
                        {
                            iRetValue = WyliczTypKonta(dr[0]);
                            iRetValue = iRetValue + TypSlownkFK(dr[0]["typ3"].ToString(), sTablica[3]);
                        }
                    }
                    else return iRetValue;
                }
                else return iRetValue;

                if (sTablica[4] != "0" && sTablica[4] != "")
                {
                    // Level 4 follows the same pattern, using typ3/wart3 for the parent and
                    // typ4/wart4 for the level itself.
                    var dr = DS.Tables["Konto"].Select(" typ3 =-1 and wart3 = " + sTablica[3] + " and typ4 <> 0");
                    if (dr == null || dr.Length == 0)
                    {
                        dr = DS.Tables["Konto"].Select(" (typ3 =-1 and wart3 = " + sTablica[3] + ") or (typ3 > 0 and wart3 = 0 ) and typ4 <> 0");
                    }
                    if (dr != null && dr.Length > 0)
                    {
                        if (dr[0]["typ4"].ToString() == "-1")
                        {
                            var dr2 = DS.Tables["Konto"].Select("typ4 = -1 and wart4 = " + sTablica[4] + " and wart3 = " + dr[0]["wart3"].ToString());
                            if (dr2 != null && dr2.Length > 0)
                            {
                                iRetValue = WyliczTypKonta(dr2[0]);
                            }
                        }
                        else
                        {
                            iRetValue = WyliczTypKonta(dr[0]);
                            iRetValue = iRetValue + TypSlownkFK(dr[0]["typ4"].ToString(), sTablica[4]);
                        }
                    }
                    else return iRetValue;
                }
                else return iRetValue;

                if (sTablica[5] != "0" && sTablica[5] != "")
                {
                    // Level 5 is the last column the table has, so every path through this block
                    // returns.
                    var dr = DS.Tables["Konto"].Select(" typ4 =-1 and wart4 = " + sTablica[4] + " and typ5 <> 0");
                    if (dr == null || dr.Length == 0)
                    {
                        dr = DS.Tables["Konto"].Select(" (typ4 =-1 and wart4 = " + sTablica[4] + ") or (typ4 > 0 and wart4 = 0 ) and typ5 <> 0");
                    }
                    if (dr != null && dr.Length > 0)
                    {
                        if (dr[0]["typ5"].ToString() == "-1")
                        {
                            var dr2 = DS.Tables["Konto"].Select("typ5 = -1 and wart5 = " + sTablica[5] + " and wart4 = " + dr[0]["wart4"].ToString());
                            if (dr2 != null && dr2.Length > 0)
                            {
                                iRetValue = WyliczTypKonta(dr2[0]);
                            }
                        }
                        else
                        {
                            iRetValue = WyliczTypKonta(dr[0]);
                            iRetValue = iRetValue + TypSlownkFK(dr[0]["typ5"].ToString(), sTablica[5]);
                            return Convert.ToInt32(iRetValue);
                        }
                    }
                    else return Convert.ToInt32(iRetValue);
                }
                else return Convert.ToInt32(iRetValue);
            }
            catch (Exception ex)
            {
                // Any failure, such as an invalid filter or a database error, is shown to the
                // user, and the result gathered up to that point is returned after the finally
                // block.
                MessageBox.Show(ex.Message);
            }
            finally
            {
                fda.Dispose();
                DS.Dispose();
            }
            return Convert.ToInt32(iRetValue);
        }

        /// <summary>
        /// Maps the row's Typ and PodTyp to flags. Typ 0 gives 1 (pozabilansowe) and PodTyp is not
        /// read. Typ 1 or 2 gives 2 or 4, plus 8 for PodTyp 0 or 16 for PodTyp 1. Example: Typ 2,
        /// PodTyp 0 gives 4 + 8 = 12. Other values contribute nothing.
        /// </summary>
        private static int WyliczTypKonta(DataRow dataRow)
        {
            int iRetValue = 0;
            int iNumer = Convert.ToInt32(dataRow["Typ"]);
            if (iNumer == 0) iRetValue++;
            if (iNumer == 1) iRetValue = iRetValue + (int)E_RodzajeKont.bilansowe;
            if (iNumer == 2) iRetValue = iRetValue + (int)E_RodzajeKont.wynikowe;
            if (iNumer > 0)
            {
                iNumer = Convert.ToInt32(dataRow["PodTyp"]);
                if (iNumer == 0) iRetValue = iRetValue + (int)E_RodzajeKont.zwykłe;
                if (iNumer == 1) iRetValue = iRetValue + (int)E_RodzajeKont.rozrachunkowe;
            }
            return iRetValue;
        }

        /// <summary>
        /// Walks the account's levels the same way TypKonta does, but builds a readable
        /// description. Numbered levels become "segment (skrot)", and dictionary levels use
        /// SlownkFK, which gives "number ((kind)name)". Example: "201-3" with skrot values A and B
        /// gives "201 (A)-3 (B)". Returns "" when the synthetic account is not found.
        /// </summary>
        public static String KontoToDane(string sKonto)
        {
            String sRetValue = "";
            string[] sTablica = new string[6] { "0", "0", "0", "0", "0", "0" };
            string[] sPodzial = sKonto.Split(new string[] { "-" }, StringSplitOptions.None);
            for (int i = 0; i < sPodzial.Length; i++)
                sTablica[i] = sPodzial[i];

            var DS = new DataSet();
            var fda = new SqlDataAdapter("select * from fk_plankont where rokid = " + WelvaNex.IndeksRokuFK.ToString() + " and syntet = @syntet", WelvaNex.BazaFKCnnStr);
            fda.SelectCommand.Parameters.AddWithValue("@syntet", sTablica[0]);
            try
            {
                if (DS.Tables["Konto"] != null)
                {
                    DS.Tables["Konto"].Rows.Clear();
                }
                fda.Fill(DS, "Konto");
                if (DS.Tables["Konto"].Rows.Count == 0)
                {
                    return "";
                }

                var dataRow = DS.Tables["Konto"].Select("typ1 = 0");

                // The synthetic part is written from the Syntet column, not from the input text.
                if (dataRow != null && dataRow.Length > 0) sRetValue = dataRow[0]["Syntet"].ToString() + " (" + dataRow[0]["Skrot"].ToString() + ")";
                else return "";

                if (sTablica[1] != "0" && sTablica[1] != "")
                {
                    var dr = DS.Tables["Konto"].Select("typ1 <> 0");
                    if (dr != null && dr.Length > 0)
                    {
                        if (dr[0]["typ1"].ToString() == "-1")
                        {
                            var dr2 = DS.Tables["Konto"].Select("typ1 = -1 and wart1 = " + sTablica[1]);
                            if (dr2 != null && dr2.Length > 0)
                            {
                                sRetValue = sRetValue + "-" + sTablica[1] + " (" + dr2[0]["Skrot"].ToString() + ")";
                            }
                        }
                        else
                        {
                            // The "-" is added even when SlownkFK returns an empty string, so a
                            // failed dictionary lookup leaves a trailing hyphen.
                            sRetValue = sRetValue + "-" + SlownkFK(dr[0]["typ1"].ToString(), sTablica[1]);
                        }
                    }
                    else return sRetValue;
                }
                else return sRetValue;

                // Levels 2 to 5 repeat the parent-matching rules described in TypKonta; only the
                // appended text differs.
                if (sTablica[2] != "0" && sTablica[2] != "")
                {
                    var dr = DS.Tables["Konto"].Select(" typ1 = -1 and wart1 = " + sTablica[1] + " and typ2 <> 0");
                    if (dr == null || dr.Length == 0)
                    {
                        dr = DS.Tables["Konto"].Select(" (typ1 = -1 and wart1 = " + sTablica[1] + ") or (typ1 > 0 and wart1 = 0 ) and typ2 <> 0");
                    }
                    if (dr != null && dr.Length > 0)
                    {
                        if (dr[0]["typ2"].ToString() == "-1")
                        {
                            var dr2 = DS.Tables["Konto"].Select("typ2 = -1 and wart2 = " + sTablica[2] + " and wart1 = " + dr[0]["wart1"].ToString());
                            if (dr2 != null && dr2.Length > 0)
                            {
                                sRetValue = sRetValue + "-" + sTablica[2] + " (" + dr2[0]["Skrot"].ToString() + ")";
                            }
                        }
                        else
                        {
                            sRetValue = sRetValue + "-" + SlownkFK(dr[0]["typ2"].ToString(), sTablica[2]);
                        }
                    }
                    else return sRetValue;
                }
                else return sRetValue;

                if (sTablica[3] != "0" && sTablica[3] != "")
                {
                    var dr = DS.Tables["Konto"].Select(" typ2 =-1 and wart2 = " + sTablica[2] + " and typ3 <> 0");
                    if (dr == null || dr.Length == 0)
                    {
                        dr = DS.Tables["Konto"].Select(" (typ2 =-1 and wart2 = " + sTablica[2] + ") or (typ2 > 0 and wart2 = 0 ) and typ3 <> 0");
                    }
                    if (dr != null && dr.Length > 0)
                    {
                        if (dr[0]["typ3"].ToString() == "-1")
                        {
                            var dr2 = DS.Tables["Konto"].Select("typ3 = -1 and wart3 = " + sTablica[3] + " and wart2 = " + dr[0]["wart2"].ToString());
                            if (dr2 != null && dr2.Length > 0)
                            {
                                sRetValue = sRetValue + "-" + sTablica[3] + " (" + dr2[0]["Skrot"].ToString() + ")";
                            }
                        }
                        else
                        {
                            sRetValue = sRetValue + "-" + SlownkFK(dr[0]["typ3"].ToString(), sTablica[3]);
                        }
                    }
                    else return sRetValue;
                }
                else return sRetValue;

                if (sTablica[4] != "0" && sTablica[4] != "")
                {
                    var dr = DS.Tables["Konto"].Select(" typ3 =-1 and wart3 = " + sTablica[3] + " and typ4 <> 0");
                    if (dr == null || dr.Length == 0)
                    {
                        dr = DS.Tables["Konto"].Select(" (typ3 =-1 and wart3 = " + sTablica[3] + ") or (typ3 > 0 and wart3 = 0 ) and typ4 <> 0");
                    }
                    if (dr != null && dr.Length > 0)
                    {
                        if (dr[0]["typ4"].ToString() == "-1")
                        {
                            var dr2 = DS.Tables["Konto"].Select("typ4 = -1 and wart4 = " + sTablica[4] + " and wart3 = " + dr[0]["wart3"].ToString());
                            if (dr2 != null && dr2.Length > 0)
                            {
                                sRetValue = sRetValue + "-" + sTablica[4] + " (" + dr2[0]["Skrot"].ToString() + ")";
                            }
                        }
                        else
                        {
                            sRetValue = sRetValue + "-" + SlownkFK(dr[0]["typ4"].ToString(), sTablica[4]);
                        }
                    }
                    else return sRetValue;
                }
                else return sRetValue;

                if (sTablica[5] != "0" && sTablica[5] != "")
                {
                    var dr = DS.Tables["Konto"].Select(" typ4 =-1 and wart4 = " + sTablica[4] + " and typ5 <> 0");
                    if (dr == null || dr.Length == 0)
                    {
                        dr = DS.Tables["Konto"].Select(" (typ4 =-1 and wart4 = " + sTablica[4] + ") or (typ4 > 0 and wart4 = 0 ) and typ5 <> 0");
                    }
                    if (dr != null && dr.Length > 0)
                    {
                        if (dr[0]["typ5"].ToString() == "-1")
                        {
                            var dr2 = DS.Tables["Konto"].Select("typ5 = -1 and wart5 = " + sTablica[5] + " and wart4 = " + dr[0]["wart4"].ToString());
                            if (dr2 != null && dr2.Length > 0)
                                sRetValue = sRetValue + "-" + sTablica[5] + " (" + dr2[0]["Skrot"].ToString() + ")";
                        }
                        else
                        {
                            sRetValue = sRetValue + "-" + SlownkFK(dr[0]["typ5"].ToString(), sTablica[5]);
                            return sRetValue;
                        }
                    }
                    else return sRetValue;
                }
                else return sRetValue;
            }
            catch (Exception ex)
            {
                // Errors are shown in a message box and the partial description built so far is
                // returned.
                MessageBox.Show(ex.Message);
            }
            finally
            {
                fda.Dispose();
                DS.Dispose();
            }
            return sRetValue;
        }

        /// <summary>
        /// Chooses the E_RodzajeKont dictionary flag for a level's type code; sNumer is not read.
        /// Any exception is swallowed and the value already set (0 if the connection failed) is
        /// returned.
        /// </summary>
        private static int TypSlownkFK(string sTyp, string sNumer)
        {
            int iRetValue = 0;
            var sc = new SqlCommand("");
            var scn = new SqlConnection(WelvaNex.BazaFKCnnStr);
            try
            {
                scn.Open();
                sc.Connection = scn;
                sc.Parameters.AddWithValue("@typ", sTyp);

                object o;
                string sOpis = "";

                if (sTyp == "16")   //kontahent
                {
                    iRetValue = (int)E_RodzajeKont.slownikKontrahenci;
                }
                if (sTyp == "20")   //pracownik
                {
                    iRetValue = (int)E_RodzajeKont.slownikPracownicy;
                }
                if (sTyp == "1000004")   //urzad
                {
                    iRetValue = (int)E_RodzajeKont.slownikUrzedy;
                }
                if (sTyp == "1000003")  //rach bankowy
                {
                    iRetValue = (int)E_RodzajeKont.slownikRachunki;
                }
                // sOpis is still empty at this point, so the fk_kartoteki lookup runs for every
                // type code. A non-empty name replaces whatever flag the checks above chose with
                // slownikFK.
                if (sOpis == "")
                {
                    //slowniki indywidualne
                    sOpis = "if exists (select * from fk_kartoteki where id = @typ ) begin select nazwa from fk_kartoteki where id = @typ end else begin select '' as nazwa end ";
                    sc.CommandText = sOpis;
                    o = sc.ExecuteScalar();
                    if (o != null && o.ToString() != "")
                    {
                        iRetValue = (int)E_RodzajeKont.slownikFK;
                    }
                }
                scn.Close();
            }
            catch
            {
            }

            finally
            {
                scn.Dispose();
                sc.Dispose();
            }
            return iRetValue;
        }

        /// <summary>
        /// Looks up the display name of dictionary entry sNumer in the dictionary identified by
        /// sTyp and returns "sNumer ((kind)name)", for example "15 ((K)name)". Returns "" when the
        /// query yields no row or any exception occurs.
        /// </summary>
        private static string SlownkFK(string sTyp, string sNumer)
        {
            string sRetValue = "";
            var sc = new SqlCommand("");
            var scn = new SqlConnection(WelvaNex.BazaFKCnnStr);
            try
            {
                object o;
                string sRodzaj = "";
                scn.Open();
                sc.Connection = scn;
                sc.Parameters.AddWithValue("@typ", sTyp);
                sc.Parameters.AddWithValue("@numer", sNumer);

                string sOpis = "";

                // Each known type code selects a one-letter kind and a query against its own
                // table. Every query returns a single column that ExecuteScalar reads.
                if (sTyp == "16")   //kontahent
                {
                    sRodzaj = "K";
                    sOpis = "select skrot from (select pozycja as idkh, skrot from fk_kontrahenci union all select id as idkh ,nazwa as  skrot from fk_khjednokrotni) x where idkh = @numer";
                }
                if (sTyp == "20")   //pracownik
                {
                    sRodzaj = "P";
                    sOpis = "select skrot from (select pozycja as id, Imie1 + ' ' + Nazwisko as skrot from fk_pracownicy) q where id = @numer";
                }
                if (sTyp == "1000004")   //urzad
                {
                    sRodzaj = "U";
                    sOpis = "select nazwa as skrot from fk_urzad_sk where id = @numer";
                }
                if (sTyp == "1000003")  //rach bankowy
                {
                    sRodzaj = "R";
                    sOpis = "select symbol as skrot from fk_rachunkifirmy where id = @numer";
                }
                // For other type codes the dictionary's name from fk_kartoteki becomes the kind,
                // and the entry is read from fk_slownik by type and number. If no name is found,
                // sOpis holds the fk_kartoteki query, so the block below runs it a second time and
                // returns its empty name.
                if (sOpis == "")
                {
                    //slowniki indywidualne
                    sOpis = "if exists (select * from fk_kartoteki where id = @typ ) begin select nazwa from fk_kartoteki where id = @typ end else begin select '' as nazwa end ";

                    sc.CommandText = sOpis;
                    o = sc.ExecuteScalar();
                    if (o != null && o.ToString() != "")
                    {
                        sRodzaj = o.ToString();
                        sOpis = "select  nazwa from fk_slownik where typ = @typ and  numer = @numer";
                    }
                }


                if (sOpis != "")
                {

                    sc.CommandText = sOpis;
                    o = sc.ExecuteScalar();
                    if (o != null)
                    {
                        // A DBNull result passes the null test and prints as an empty name.
                        sRetValue = sNumer + " ((" + sRodzaj + ")" + o.ToString() + ")";
                    }

                }
                scn.Close();

            }
            catch
            {

            }
            finally
            {
                scn.Dispose();
                sc.Dispose();
            }
            return sRetValue;
        }

        #endregion

        #region funkcje prywatne
        /// <summary>
        /// Resets both grids. axMXPK gets a visible text column, a hidden id column (1) and a
        /// hidden text column (2) that keeps a dictionary number chosen through cmd_kartoteka.
        /// axMXDK gets a fixed set of 13 rows whose positions WpiszDaneKonta writes to by index.
        /// </summary>
        private void FormatowanieGridow()
        {
            // plan kont
            axMXPK.Columns(0).FieldType(FieldType.TextPlain, 200);
            axMXPK.Columns(0).Width = 400;

            axMXPK.Columns(1).FieldType(FieldType.NumericPlain, 4);
            axMXPK.Columns(1).Hidden = true;

            axMXPK.Columns(2).FieldType(FieldType.TextPlain, 10);
            axMXPK.Columns(2).Hidden = true;

            // Row count is cleared and RemoveAll is executed as well, so a repeated load starts
            // from an empty tree.
            axMXPK.RowCount = 0;

            axMXPK.Execute(MXGRIDLib.ExCommand.excmdSelRow, 1, 1);
            axMXPK.Execute(MXGRIDLib.ExCommand.excmdRemoveAll, 0, 0);

            // dane konta
            axMXDK.Template().SetFont(2, "Tahoma", 16, 1);   // czcionka i jej wysokość
            axMXDK.Template().SetFont(1, "Tahoma", 16, 0);   // czcionka i jej wysokość

            axMXDK.RowCount = 0;   // usuwa wszystkie wiersze

            axMXDK.Columns(0).FieldType(FieldType.TextPlain, 100);
            axMXDK.Columns(0).Width = -80;
            axMXDK.Columns(1).FieldType(FieldType.TextPlain, 200);
            axMXDK.Columns(1).Width = 350;

            axMXDK.Execute(MXGRIDLib.ExCommand.excmdSelRow, 1, 1);
            axMXDK.Execute(MXGRIDLib.ExCommand.excmdRemoveAll, 0, 0);

            // The rows below must keep this order: 0 heading, 1 Rodzaj, 2 Numer, 3 Skrót, 4 Nazwa,
            // 5 blank, 6 to 10 check boxes, 11 blank, 12 Typ. Inserting or removing a row moves
            // the targets used in WpiszDaneKonta.
            MXGRIDLib.Row RO;   // obiekt "wiersz"
            RO = axMXDK.InsertRow(axMXDK.RowCount);   // wstawia na końcu pusty wiersz
            RO.SetFont(2);
            RO.Cell(0).Cover = 1;
            RO.Cell(0).Alignment = MXGRIDLib.Alignment.algnLeft;   // wyrównanie do lewej
            RO.Cell(0).Value = "KONTO";   // przypisuje wartość komórce

            RO.Height = 24;

            RO = axMXDK.InsertRow(axMXDK.RowCount);   // wstawia na końcu pusty wiersz
            RO.Cell(0).Alignment = MXGRIDLib.Alignment.algnLeftBottomDefault;   // wyrównanie do lewej
            RO.Cell(1).Alignment = MXGRIDLib.Alignment.algnLeftBottomDefault;   // wyrównanie do lewej
            RO.Cell(0).SetFont(1);
            RO.Cell(0).Value = "Rodzaj:";
            RO.Cell(0).SetTextColor((uint)ColorTranslator.ToWin32(Color.Blue));
            RO.Cell(1).SetFont(2);
            RO.Cell(1).Value = "";
            RO.Height = 20;


            RO = axMXDK.InsertRow(axMXDK.RowCount);   // wstawia na końcu pusty wiersz
            RO.Cell(0).Alignment = MXGRIDLib.Alignment.algnLeftBottomDefault;   // wyrównanie do lewej
            RO.Cell(1).Alignment = MXGRIDLib.Alignment.algnLeftBottomDefault;   // wyrównanie do lewej
            RO.Cell(0).SetFont(1);
            RO.Cell(0).SetTextColor((uint)ColorTranslator.ToWin32(Color.Blue));
            RO.Cell(0).Value = "Numer:";
            RO.Cell(1).SetFont(1);
            RO.Cell(1).Value = "";
            RO.Height = 20;


            RO = axMXDK.InsertRow(axMXDK.RowCount);   // wstawia na końcu pusty wiersz
            RO.Cell(0).Alignment = MXGRIDLib.Alignment.algnLeftBottomDefault;   // wyrównanie do lewej
            RO.Cell(1).Alignment = MXGRIDLib.Alignment.algnLeftBottomDefault;   // wyrównanie do lewej
            RO.Cell(0).SetFont(1);
            RO.Cell(0).SetTextColor((uint)ColorTranslator.ToWin32(Color.Blue));
            RO.Cell(0).Value = "Skrót:";
            RO.Cell(1).SetFont(2);
            RO.Cell(1).Value = "";
            RO.Height = 20;


            RO = axMXDK.InsertRow(axMXDK.RowCount);   // wstawia na końcu pusty wiersz
            RO.Cell(0).Alignment = MXGRIDLib.Alignment.algnLeftBottomDefault;   // wyrównanie do lewej
            RO.Cell(1).Alignment = MXGRIDLib.Alignment.algnLeftBottomDefault;   // wyrównanie do lewej
            RO.Cell(0).SetFont(1);
            RO.Cell(0).SetTextColor((uint)ColorTranslator.ToWin32(Color.Blue));
            RO.Cell(0).Value = "Nazwa:";
            RO.Cell(1).SetFont(1);
            RO.Cell(1).Value = "";
            RO.Height = 20;


            // Row 5 is left empty as a spacer between the text rows and the check boxes.
            RO = axMXDK.InsertRow(axMXDK.RowCount);   // wstawia na końcu pusty wiersz

            // Row 6, filled from bit 4 of Flagi in WpiszDaneKonta.
            RO = axMXDK.InsertRow(axMXDK.RowCount);   // wstawia na końcu pusty wiersz
            RO.Cell(0).FieldType(FieldType.ChCheckBox, 1);
            RO.Cell(0).Alignment = MXGRIDLib.Alignment.algnCenter;   // wyrównanie
            RO.Cell(1).Alignment = MXGRIDLib.Alignment.algnLeftBottomDefault;   // wyrównanie do lewej
            RO.Cell(0).SetFont(1);
            RO.Cell(1).SetTextColor((uint)ColorTranslator.ToWin32(Color.Blue));
            RO.Cell(0).Value = 0;
            RO.Cell(1).SetFont(1);
            RO.Cell(1).Value = "wieloletnie";
            RO.Height = 20;

            // Row 7, filled from bit 2 of Flagi.
            RO = axMXDK.InsertRow(axMXDK.RowCount);   // wstawia na końcu pusty wiersz
            RO.Cell(0).FieldType(FieldType.ChCheckBox, 1);
            RO.Cell(0).Alignment = MXGRIDLib.Alignment.algnCenter;   // wyrównanie
            RO.Cell(1).Alignment = MXGRIDLib.Alignment.algnLeftBottomDefault;   // wyrównanie do lewej
            RO.Cell(0).SetFont(1);
            RO.Cell(1).SetTextColor((uint)ColorTranslator.ToWin32(Color.Blue));
            RO.Cell(0).Value = 0;
            RO.Cell(1).SetFont(1);
            RO.Cell(1).Value = "kontrola zerowego salda";
            RO.Height = 20;


            // Row 8, filled from bit 0x80 of Flagi.
            RO = axMXDK.InsertRow(axMXDK.RowCount);   // wstawia na końcu pusty wiersz
            RO.Cell(0).FieldType(FieldType.ChCheckBox, 1);
            RO.Cell(0).Alignment = MXGRIDLib.Alignment.algnCenter;   // wyrównanie
            RO.Cell(1).Alignment = MXGRIDLib.Alignment.algnLeftBottomDefault;   // wyrównanie do lewej
            RO.Cell(0).SetFont(1);
            RO.Cell(1).SetTextColor((uint)ColorTranslator.ToWin32(Color.Blue));
            RO.Cell(0).Value = 0;
            RO.Cell(1).SetFont(1);
            RO.Cell(1).Value = "walutowe";
            RO.Height = 20;


            // Row 9, filled from the KontrolaSaldaWB column.
            RO = axMXDK.InsertRow(axMXDK.RowCount);   // wstawia na końcu pusty wiersz
            RO.Cell(0).FieldType(FieldType.ChCheckBox, 1);
            RO.Cell(0).Alignment = MXGRIDLib.Alignment.algnCenter;   // wyrównanie
            RO.Cell(1).Alignment = MXGRIDLib.Alignment.algnLeftBottomDefault;   // wyrównanie do lewej
            RO.Cell(0).SetFont(1);
            RO.Cell(1).SetTextColor((uint)ColorTranslator.ToWin32(Color.Blue));
            RO.Cell(0).Value = 0;
            RO.Cell(1).SetFont(1);
            RO.Cell(1).Value = "uwzględnij w saldzie WB";
            RO.Height = 20;


            // Row 10, filled from the rvat column.
            RO = axMXDK.InsertRow(axMXDK.RowCount);   // wstawia na końcu pusty wiersz
            RO.Cell(0).FieldType(FieldType.ChCheckBox, 1);
            RO.Cell(0).Alignment = MXGRIDLib.Alignment.algnCenter;   // wyrównanie
            RO.Cell(1).Alignment = MXGRIDLib.Alignment.algnLeftBottomDefault;   // wyrównanie do lewej
            RO.Cell(0).SetFont(1);
            RO.Cell(1).SetTextColor((uint)ColorTranslator.ToWin32(Color.Blue));
            RO.Cell(0).Value = 0;
            RO.Cell(1).SetFont(1);
            RO.Cell(1).Value = "konto rozliczeń VAT";
            RO.Height = 20;


            // Row 11 is a second spacer before the Typ row at index 12.
            RO = axMXDK.InsertRow(axMXDK.RowCount);   // wstawia na końcu pusty wiersz

            RO = axMXDK.InsertRow(axMXDK.RowCount);   // wstawia na końcu pusty wiersz
            RO.Cell(0).Alignment = MXGRIDLib.Alignment.algnLeftBottomDefault;   // wyrównanie do lewej
            RO.Cell(1).Alignment = MXGRIDLib.Alignment.algnLeftBottomDefault;   // wyrównanie do lewej
            RO.Cell(0).SetFont(1);
            RO.Cell(0).SetTextColor((uint)ColorTranslator.ToWin32(Color.Blue));
            RO.Cell(0).Value = "Typ:";
            RO.Cell(1).SetFont(2);
            RO.Cell(1).Value = "";
            RO.Height = 20;

            axMXDK.Execute(MXGRIDLib.ExCommand.excmdColWidth, -1, 1);
            axMXDK.Execute(MXGRIDLib.ExCommand.excmdColWidth, -1, 0);
        }

        /// <summary>
        /// Loads the plan for the current year and builds the tree. Each row's depth comes from
        /// DrToKonto, and the row is attached under the last row seen one level higher. Any
        /// exception, including a child that arrives before its parent, is shown in a message box
        /// and leaves the tree partly built.
        /// </summary>
        private void ZaladujPlanKont()
        {

            try
            {
                FormatowanieGridow();
                Int32 iDefRow = -1;
                SqlDataAdapter fda = new SqlDataAdapter("", WelvaNex.BazaFKCnnStr);

                string sPrefix = "";
                // From integration version 770 on, the table is read with the FK. schema prefix.
                // The year index is appended to the table name.
                if (Integracja.ItgWersja >= 770) sPrefix = "FK.";

                if (sDefKonto != "")
                {
                    // Only the synthetic part of the default account filters the query; an empty
                    // first segment becomes "0".
                    string sKonto = sDefKonto.Split("-".ToCharArray())[0];
                    if (sKonto == "") sKonto = "0";
                    // Ordering by syntet and then by -abs(typN) descending puts a row with typN =
                    // 0 (the parent) before rows that have level N. Example: 201 (typ1 0 gives 0)
                    // comes before 201-1 (typ1 -1 gives -1). The tree loop below depends on this
                    // parent-first order.
                    fda.SelectCommand.CommandText = "select * from " + sPrefix + "fk_plankont" + WelvaNex.IndeksRokuFK.ToString() + " where convert(varchar(4),syntet) like @konto + '%' order by syntet, (abs(typ1)*(-1)) desc, wart1 asc, (abs(typ2)*(-1)) desc, wart2 asc, (abs(typ3)*(-1)) desc, wart3 asc, (abs(typ4)*(-1)) desc, wart4 asc, (abs(typ5)*(-1)) desc, wart5 asc ";
                    fda.SelectCommand.Parameters.AddWithValue("@konto", sKonto);
                }
                else
                    fda.SelectCommand.CommandText = "select * from " + sPrefix + "fk_plankont" + WelvaNex.IndeksRokuFK.ToString() + " order by syntet, (abs(typ1)*(-1)) desc, wart1 asc, (abs(typ2)*(-1)) desc, wart2 asc, (abs(typ3)*(-1)) desc, wart3 asc, (abs(typ4)*(-1)) desc, wart4 asc, (abs(typ5)*(-1)) desc, wart5 asc ";

                fda.Fill(Ds, "PlanKont");

                var Tab = Ds.Tables["PlanKont"].Select();

                // Holds the last row inserted at each depth 0 to 5. A row at depth n becomes a
                // child of RO[n-1]. Example: 201, 201-1, 201-1-2, 201-2 puts 201-2 back under 201
                // through RO[0].
                Row[] RO = new Row[6];   // obiekt "wiersz"

                for (int i = 0; i < Tab.Length; i++)
                {
                    int iCount = Convert.ToInt32(Tab[i]["id"]);
                    // Without the full description, DrToKonto returns only this row's last segment
                    // ("x" for a dictionary slot) and sets iCount to its depth, replacing the id
                    // stored just above.
                    string s = DrToKonto(Tab[i], ref iCount, false);

                    String sKontoTemp = "";
                    if (sDefKonto != "")
                    {
                        sKontoTemp = DrToKonto(Tab[i], ref iCount, true);
                        // Keeps the last row whose full number starts with sDefKonto or is
                        // contained in it. Example: with "201-1", the rows 201, 201-1 and 201-1-2
                        // all match and the deepest one wins because it comes last.
                        if (sKontoTemp.StartsWith(sDefKonto))
                        {
                            if (i > iDefRow) iDefRow = i;
                        }
                        if (sDefKonto.IndexOf(sKontoTemp) > -1)
                        {
                            if (i > iDefRow) iDefRow = i;
                        }
                    }

                    if (iCount == 0)
                        RO[iCount] = axMXPK.InsertRow(axMXPK.RowCount);
                    else
                        RO[iCount] = RO[iCount - 1].InsertChildRow(-1);
                    if (s == "x") axMXPK.Execute(MXGRIDLib.ExCommand.excmdChImage, RO[iCount].Index(), 36);
                    RO[iCount].locked = true;
                    RO[iCount].BackColor = (uint)ColorTranslator.ToWin32(Color.White);
                    RO[iCount].Cell(0).Value = s + "      " + Convert.ToString(Tab[i]["skrot"]);
                    RO[iCount].Cell(1).Value = Convert.ToInt32(Tab[i]["id"]);
                    RO[iCount].Cell(2).Value = "";
                    RO[iCount].UserData = s;     // numer pozycji albo 'x' dla pozycji słownikowej
                }

                // Everything starts collapsed; only the path to the default row is opened below.
                for (int i = 0; i < axMXPK.RowCount; i++)
                {
                    axMXPK.Rows(i).Expanded = MXGRIDLib.RowExpanded.rowCollapsed;
                }

                if (iDefRow > -1)
                {
                    // The DataTable index is used as the grid row index, which relies on the grid
                    // rows having been inserted in the same order as Tab.
                    Row RO1 = axMXPK.Rows(iDefRow);
                    RO1.Tagged = true;
                    while (RO1 != null)
                    {
                        RO1.Expanded = MXGRIDLib.RowExpanded.rowExpanded;
                        RO1 = RO1.GetParent();
                    }
                    axMXPK.CurRow = iDefRow;

                    UstawUzyj(iDefRow);
                }
                // The detail grid is made read-only and white after the tree is built, and this
                // also covers a load that has no default row.
                for (int i = 0; i < axMXDK.RowCount; i++)
                {
                    axMXDK.Rows(i).BackColor = (uint)ColorTranslator.ToWin32(Color.White);
                    axMXDK.Rows(i).locked = true;
                }


            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Saves the window position under the same INI keys that Przelacz reads, and publishes the
        /// form's current DialogResult in the shared ParametrArray.
        /// </summary>
        private void frm_PlanKont_Leave(object sender, EventArgs e)
        {
            IniOperator.PiszIni(WelvaNex.GlbalIni, "PozycjeOkien", "SlownikX", Location.X.ToString());
            IniOperator.PiszIni(WelvaNex.GlbalIni, "PozycjeOkien", "SlownikY", Location.Y.ToString());

            WelvaNex.ParametrArray = new object[] { DialogResult };
        }

        /// <summary>
        /// The shared ParametrArray gets DialogResult.OK while the form itself closes with Cancel,
        /// so code reading one or the other sees different results.
        /// </summary>
        private void cmd_Zamknij_Click(object sender, EventArgs e)
        {
            WelvaNex.ParametrArray = new object[] { DialogResult.OK };
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }

        private void axMXPK_OnChangePosition(object sender, AxMXGRIDLib._DMXGridEvents_OnChangePositionEvent e)
        {
            OpiszKonto(e.newRow);
        }

        /// <summary>
        /// e is a tree row index, and -1 (no row) is ignored. The account number is rebuilt with
        /// "x" for dictionary levels, then each x whose tree row holds a chosen number in hidden
        /// column 2 is replaced. Example: "201-x" with 15 stored gives "201-15    skrot" in the
        /// status bar.
        /// </summary>
        private void OpiszKonto(int e)
        {
            if (e > -1)
            {
                //Przywrócenie ewentualnie zmienionego zapisu koncowki konta
                Row RO2 = axMXPK.Rows(e);

                int IndexHigh = e;
                UstawUzyj(IndexHigh);
                UstawKartoteka(IndexHigh);
                Object o = RO2.Cell(1).Value;
                int i = Convert.ToInt32(o);

                // The hidden column 1 holds the plan id, so this finds exactly the row that
                // produced the tree node.
                var wiersze = Ds.Tables[0].Select("id=" + i.ToString());
                int iCount = 0;
                string s = DrToKonto(wiersze[0], ref iCount, true);
                string[] t = s.Split("-".ToCharArray());

                StatusBar1.Panels[0].Text = s + "    " + Convert.ToString(wiersze[0]["skrot"]);
                // A row's Indent equals its depth, so t[i2] is the segment that belongs to the
                // ancestor at depth i2. The walk climbs one parent per step to read that
                // ancestor's stored number.
                for (int i2 = RO2.Indent; i2 >= 0; i2--)
                {
                    if (RO2.Indent > i2) RO2 = RO2.GetParent();
                    if (t[i2] == "x")
                    {
                        if ((RO2.Cell(2).Value).ToString() != "")
                        {
                            t[i2] = (RO2.Cell(2).Value).ToString();
                        }
                    }
                }
                s = "";
                for (int i2 = 0; i2 < t.Length; i2++)
                {
                    s = s + "-" + t[i2];
                }

                // Removes the leading "-" added by the loop above. cmd_Uzyj_Click later reads the
                // account back as the text before the first space.
                s = s.Substring(1);
                StatusBar1.Panels[0].Text = s + "    " + Convert.ToString(wiersze[0]["skrot"]);

                WpiszDaneKonta(wiersze[0]);
            }
        }

        /// <summary>
        /// Enables cmd_Uzyj only when no tree row has the selected row as its parent, so only leaf
        /// accounts can be returned. Every row is checked on each call.
        /// </summary>
        private void UstawUzyj(int iNewRow)
        {
            //konta, które ma podkonta, nie można użyć

            if (D_Uzyj != null)
            {
                Row RO2 = axMXPK.Rows(iNewRow);

                Row RO1;
                bool Prawda = true;
                for (int i = 0; i < axMXPK.RowCount; i++)
                {
                    RO1 = axMXPK.Rows(i);
                    RO1 = RO1.GetParent();
                    if (RO1 != null)
                    {
                        if (RO2.Equals(RO1))
                        {
                            Prawda = false;
                        }
                    }
                }
                cmd_Uzyj.Enabled = Prawda;
            }
        }

        /// <summary>
        /// The "x" marker comes from the UserData set in ZaladujPlanKont, so the picker button
        /// appears only on dictionary levels.
        /// </summary>
        private void UstawKartoteka(int iNewRow)
        {
            //wlaczenie kartoteki jezeli wybrano wiersz konta słownikowego
            Row RO1 = axMXPK.Rows(iNewRow);
            cmd_kartoteka.Visible = ((RO1.UserData).ToString() == "x");
        }

        /// <summary>
        /// Fills the fixed rows made by FormatowanieGridow. The first DrToKonto call gives the full
        /// number and the depth, shown as a Roman numeral for analytic accounts. The second call
        /// reuses iIlePoziomow and returns only the last segment, which becomes the Numer row or an
        /// image for a dictionary slot.
        /// </summary>
        private void WpiszDaneKonta(DataRow dataRow)
        {
            Row RO;
            int iIlePoziomow = 0;
            string s = "";
            int iTyp = Convert.ToInt32(dataRow["Flagi"]);

            RO = axMXDK.Rows(0);
            RO.Cell(0).Value = "KONTO " + DrToKonto(dataRow, ref iIlePoziomow, true);
            if (iIlePoziomow == 1) s = "I";
            if (iIlePoziomow == 2) s = "II";
            if (iIlePoziomow == 3) s = "III";
            if (iIlePoziomow == 4) s = "IV";
            if (iIlePoziomow == 5) s = "V";
            RO = axMXDK.Rows(1);
            if (iIlePoziomow > 0)
                RO.Cell(1).Value = "ANALITYCZNE     " + s;
            else
                RO.Cell(1).Value = "SYNTETYCZNE ";
            RO = axMXDK.Rows(2);
            s = DrToKonto(dataRow, ref iIlePoziomow, false);
            if (s == "x")
            {
                RO.Cell(1).Bitmap = 36;
                RO.Cell(1).Value = "";
            }
            else
                RO.Cell(1).Value = s;
            RO = axMXDK.Rows(3);
            RO.Cell(1).Value = Convert.ToString(dataRow["skrot"]);
            RO = axMXDK.Rows(4);
            RO.Cell(1).Value = Convert.ToString(dataRow["Nazwa"]);
            RO = axMXDK.Rows(6);
            // Flagi is read as a bit field: 4 sets wieloletnie, 2 sets kontrola zerowego salda and
            // 0x80 sets walutowe.
            RO.Cell(0).Value = ((iTyp & 4) > 0 ? 1 : 0);
            RO = axMXDK.Rows(7);
            RO.Cell(0).Value = ((iTyp & 2) > 0 ? 1 : 0);
            RO = axMXDK.Rows(8);
            RO.Cell(0).Value = ((iTyp & 0x80) > 0 ? 1 : 0);
            RO = axMXDK.Rows(9);
            // These two columns go straight into the check boxes, so they must hold values
            // Convert.ToInt32 accepts, such as 0 or 1; a DBNull throws.
            RO.Cell(0).Value = Convert.ToInt32(dataRow["KontrolaSaldaWB"]);
            RO = axMXDK.Rows(10);
            RO.Cell(0).Value = Convert.ToInt32(dataRow["rvat"]);
            RO = axMXDK.Rows(12);
            // Same Typ and PodTyp rules as WyliczTypKonta, written as text.
            iTyp = Convert.ToInt32(dataRow["Typ"]);
            if (iTyp == 0) s = "pozabilansowe";
            if (iTyp == 1) s = "bilansowe";
            if (iTyp == 2) s = "wynikowe";
            if (iTyp > 0)
            {
                iTyp = Convert.ToInt32(dataRow["PodTyp"]);
                if (iTyp == 0) s = s + "      zwykłe";
                if (iTyp == 1) s = s + "      rozrachunkowe";

            }
            RO.Cell(1).Value = s;

        }

        /// <summary>
        /// Reads the dictionary letter stored for level iPoz (1 to 5) from column PoziomN of
        /// fk_PlanKont_Symbole for the given plan id. Returns "" when there is no row or the query
        /// fails.
        /// </summary>
        private string UstalTypSlownika(int IdPlanuKont, int iPoz)
        {
            String sPrefix = "";
            if (Integracja.ItgWersja >= 770) sPrefix = "FK.";

            string sSql = "select Poziom" + iPoz.ToString() + " from " + sPrefix + "fk_PlanKont_Symbole where PlanKontId = " + IdPlanuKont.ToString();
            var sqlCnn = new SqlConnection(WelvaNex.BazaFKCnnStr);
            var sqlCmd = new SqlCommand(sSql);
            String sOpis = "";
            try
            {
                sqlCnn.Open();
                sqlCmd.Connection = sqlCnn;
                object o = sqlCmd.ExecuteScalar();
                if (o != null) { sOpis = o.ToString(); }
            }
            catch
            { }
            finally
            {
                sqlCnn.Close();
                sqlCnn.Dispose();
                sqlCmd.Dispose();
            }
            return sOpis;
        }

        /// <summary>
        /// Builds the full account number and, when it contains a dictionary slot, opens the
        /// matching picker so the user can choose an entry. On OK every "x" is replaced by the
        /// chosen number; on cancel "" is returned. A letter "0" from UstalTypSlownika stops the
        /// scan at that level.
        /// </summary>
        private string DrToKonto(DataRow dataRow)
        {
            string wynik = "";
            string s;
            int i;
            int iTyp = 0;
            string sSlownik = "";

            wynik = Convert.ToString(dataRow["syntet"]);
            i = Convert.ToInt32(dataRow["typ1"]);
            int iIlePoziomow = 1;
            while ((i != 0) && (iIlePoziomow < 6))
            {
                s = Convert.ToString(dataRow["wart" + iIlePoziomow.ToString()]);
                if (s == "0")
                {
                    s = "x";
                    iTyp = i;
                    // sSlownik and iTyp keep only the last dictionary level found, and that level
                    // decides which picker opens.
                    string sTyp = UstalTypSlownika(Convert.ToInt32(dataRow["Id"]), iIlePoziomow);
                    sTyp = sTyp.Trim();
                    if (sTyp != "0")
                    {
                        sSlownik = sTyp;
                    }
                    else i = 0;
                }
                wynik = wynik + "-" + s;
                iIlePoziomow++;
                if (iIlePoziomow < 6) i = Convert.ToInt32(dataRow["typ" + iIlePoziomow.ToString()]);
            }

            if (sSlownik == "K")
            {
                // The picker receives WpiszSlownik as a callback. The id it stores in iSlownikTemp
                // is read after the dialog closes; if the dialog returns OK without calling it,
                // the previous value (initially 0) is used.
                SlownikDelegate d = new SlownikDelegate(WpiszSlownik);
                WelvaNex.ParametrArray = new object[5] { true, 0, d, "", true };
                frm_Kontrahenci frm = new frm_Kontrahenci(WelvaNex.ParametrArray);
                DialogResult dlg = frm.ShowDialog();
                WelvaNex.UsunOkno(WelvaNex.E_Okna.Kontrahenci);
                if (dlg == System.Windows.Forms.DialogResult.OK)
                {
                    // Replace changes every "x" in the string, so an account with more than one
                    // dictionary slot gets the same number in each.
                    wynik = wynik.Replace("x", iSlownikTemp.ToString());
                    return wynik;
                }
                else return "";

            }
            else if (sSlownik == "P")
            {
                SlownikDelegate d = new SlownikDelegate(WpiszSlownik);
                WelvaNex.ParametrArray = new object[5] { true, 0, d, "", true };
                frm_Pracownicy frm = new frm_Pracownicy(WelvaNex.ParametrArray);
                DialogResult dlg = frm.ShowDialog();
                WelvaNex.UsunOkno(WelvaNex.E_Okna.Pracownicy);
                if (dlg == System.Windows.Forms.DialogResult.OK)
                {
                    wynik = wynik.Replace("x", iSlownikTemp.ToString());
                    return wynik;
                }
                else return "";
            }
            else if (iTyp == 1000004 || sSlownik == "U")
            {
                SlownikDelegate d = new SlownikDelegate(WpiszSlownik);
                WelvaNex.ParametrArray = new object[5] { true, 0, d, "", true };
                frm_Urzedy frm = new frm_Urzedy(WelvaNex.ParametrArray);
                DialogResult dlg = frm.ShowDialog();
                WelvaNex.UsunOkno(WelvaNex.E_Okna.Urzedy);
                if (dlg == System.Windows.Forms.DialogResult.OK)
                {
                    wynik = wynik.Replace("x", iSlownikTemp.ToString());
                    return wynik;
                }
                else return "";
            }
            else if (iTyp == 1000003 || sSlownik == "R" || sSlownik == "B")
            {
                SlownikDelegate d = new SlownikDelegate(WpiszSlownik);
                WelvaNex.ParametrArray = new object[5] { true, 0, d, "Rachunki bankowe firmy...", true };
                frm_Rachunki frm = new frm_Rachunki(WelvaNex.ParametrArray);
                DialogResult dlg = frm.ShowDialog();
                if (dlg == System.Windows.Forms.DialogResult.OK)
                {
                    wynik = wynik.Replace("x", iSlownikTemp.ToString());
                    return wynik;
                }
                else return "";

            }
            else
            {
                //slowniki indywidualne


                String sPrefix = "";
                if (Integracja.ItgWersja >= 770) sPrefix = "FK.";

                // A user-defined dictionary is used when fk_kartoteki has a name for the level's
                // type code. The chosen entry's id is then turned into its numer through
                // fk_slownik before it replaces "x".
                s = "if exists (select * from " + sPrefix + "fk_kartoteki where id = " + iTyp.ToString() + " ) begin select nazwa from " + sPrefix + "fk_kartoteki where id = " + iTyp.ToString() + " end else begin select '' as nazwa end ";
                var scn = new SqlConnection(WelvaNex.BazaFKCnnStr);
                var sc = new SqlCommand(s);
                try
                {
                    scn.Open();
                    sc.Connection = scn;

                    object o = sc.ExecuteScalar();
                    if (o != null)
                    {
                        if (o.ToString() != "")
                        {
                            SlownikDelegate d = new SlownikDelegate(WpiszSlownik);
                            WelvaNex.ParametrArray = new object[5] { true, 0, d, o.ToString(), iTyp };
                            frm_Slowniki frm = new frm_Slowniki(WelvaNex.ParametrArray);
                            DialogResult dlg = frm.ShowDialog();
                            // Closing the user-dictionary picker without OK returns "", the same
                            // as in the other branches.
                            if (dlg != System.Windows.Forms.DialogResult.OK) return "";

                            s = "select  numer from " + sPrefix + "fk_slownik where id = " + iSlownikTemp.ToString();
                            sc.CommandText = s;
                            o = sc.ExecuteScalar();
                            if (o != null)
                            {
                                wynik = wynik.Replace("x", o.ToString());
                            }

                            return wynik;
                        }

                    }

                }
                catch
                {

                }
                finally
                {
                    scn.Close();
                    scn.Dispose();
                    sc.Dispose();
                }

            }
            // Reached when no picker matched, the lookup found no name, or an exception was
            // swallowed; the number is then returned with any "x" still in it.
            return wynik;
        }

        /// <summary>
        /// Walks typ1..typ5 until a level with typ 0, reading wartN and writing "x" for a value of
        /// 0. With bFullOpis the segments are joined after syntet; without it only the last one is
        /// kept. Example: syntet 201, typ1 -1/wart1 3, typ2 16/wart2 0, typ3 0 gives "201-3-x", or
        /// "x", with iCount 2.
        /// </summary>
        private string DrToKonto(DataRow dataRow, ref int iCount, bool bFullOpis)
        {
            string wynik = "";
            wynik = Convert.ToString(dataRow["syntet"]);
            string s;
            int i = Convert.ToInt32(dataRow["typ1"]);
            int iIlePoziomow = 1;
            while ((i != 0) && (iIlePoziomow < 6))
            {
                s = Convert.ToString(dataRow["wart" + iIlePoziomow.ToString()]);
                if (s == "0") s = "x";
                if (bFullOpis) wynik = wynik + "-" + s;
                else wynik = s;

                iIlePoziomow++;
                if (iIlePoziomow < 6) i = Convert.ToInt32(dataRow["typ" + iIlePoziomow.ToString()]);
            }
            // The synthetic row gives iCount 0, and the short form then returns syntet, because
            // wynik is never overwritten.
            iCount = iIlePoziomow - 1;
            return wynik;
        }



        /// <summary>
        /// Callback passed to the picker forms; it keeps only the picked row's Id and does not read
        /// sRodzaj. A row without a usable Id leaves the earlier value in place.
        /// </summary>
        public void WpiszSlownik(ref DataRow dr, string sRodzaj)
        {
            try
            {
                iSlownikTemp = Convert.ToInt32(dr["Id"]);
            }
            catch
            {
            }
        }

        private void cmd_Uzyj_Click(object sender, EventArgs e)
        {
            // The status bar holds "account    skrot", so the first space-separated word is the
            // account. Before any row is selected the text is empty and the click does nothing.
            string s = StatusBar1.Panels[0].Text.Split(" ".ToCharArray())[0];
            if (s != "")
            {
                object[] oo = new object[1] { s };
                // Invoked through reflection with one object array, so the delegate's method must
                // take a single string parameter.
                D_Uzyj.Method.Invoke(D_Uzyj.Target, oo);
                DialogResult = System.Windows.Forms.DialogResult.OK;
                WelvaNex.ParametrArray = new object[] { DialogResult.OK };
                Close();
            }
        }

        /// <summary>
        /// Opens the picker for the current row's dictionary level and stores the last segment of
        /// the returned number in hidden column 2. OpiszKonto then rebuilds the status bar with it.
        /// A cancelled picker returns "" and nothing is stored.
        /// </summary>
        private void cmd_kartoteka_Click(object sender, EventArgs e)
        {
            int iRow = axMXPK.CurRow;
            if (iRow < 0) return;
            Row RO = axMXPK.Rows(iRow);
            var o = RO.Cell(1).Value;
            int i = Convert.ToInt32(o);
            var wiersze = Ds.Tables[0].Select("id=" + i.ToString());

            string s = DrToKonto(wiersze[0]);
            if (s != "")
            {
                String[] t = s.Split("-".ToCharArray());
                s = t[t.Length - 1];
                RO.Cell(2).Value = s;
                OpiszKonto(RO.Index());
            }
        }

        /// <summary>
        /// FindTimer ticks every 1000 ms and is restarted on each accepted key, so a search runs
        /// one second after the last key press. The timer stops itself before searching.
        /// </summary>
        private void FindTimer_Tick(object sender, EventArgs e)
        {
            if (sFind != "")
            {
                FindTimer.Enabled = false;
                WyszukajKonto(sFind);
                sFind = "";
            }
        }

        /// <summary>
        /// Collapses runs of hyphens and trims one leading and one trailing hyphen. Example:
        /// "201--3-" becomes "201-3", while "-----" shrinks to "-" and then to "", which returns
        /// without searching. The match rule is the same as the default-row rule in
        /// ZaladujPlanKont: the last row that starts with the text or is contained in it.
        /// </summary>
        private void WyszukajKonto(string sfind)
        {
            if (sfind == "") return;
            sfind = sfind.Replace("----", "-");
            sfind = sfind.Replace("---", "-");
            sfind = sfind.Replace("--", "-");
            if (sfind == "") return;
            if (sfind.Substring(0, 1) == "-") sfind = sfind.Substring(1);
            if (sfind == "") return;
            if (sfind.Substring(sfind.Length - 1, 1) == "-") sfind = sfind.Substring(0, sfind.Length - 1);
            if (sfind == "") return;

            try
            {
                int iDefRow = -1;
                var Tab = Ds.Tables["PlanKont"].Select();

                for (int i = 0; i < Tab.Length; i++)
                {
                    int iCount = Convert.ToInt32(Tab[i]["id"]);
                    string sKontoTemp = DrToKonto(Tab[i], ref iCount, true);
                    if (sfind != "")
                    {
                        if (sKontoTemp.StartsWith(sfind))
                        {
                            if (i > iDefRow) iDefRow = i;
                        }
                        if (sfind.IndexOf(sKontoTemp) > -1)
                        {
                            if (i > iDefRow) iDefRow = i;
                        }
                    }
                }

                if (iDefRow > -1)
                {
                    Row RO1 = axMXPK.Rows(iDefRow);
                    RO1.Tagged = true;
                    while (RO1 != null)
                    {
                        RO1.Expanded = MXGRIDLib.RowExpanded.rowExpanded;
                        RO1 = RO1.GetParent();
                    }
                    // CurRow is first set five rows above the match, or to 0 near the top, and
                    // then to the match itself.
                    if (axMXPK.RowCount > 5 && iDefRow > 5) axMXPK.CurRow = iDefRow - 5;
                    else axMXPK.CurRow = 0;
                    axMXPK.CurRow = iDefRow;

                    // Errors during the search are swallowed and leave the tree as it was.
                    UstawUzyj(iDefRow);
                }
            }
            catch
            { }
        }

        private void axMXPK_KeyPressEvent(object sender, AxMXGRIDLib._DMXGridEvents_KeyPressEvent e)
        {
            // Accepts only ASCII digits 48 to 57, backspace (8) and hyphen (45). Every accepted
            // key, backspace included, is appended to sFind.
            if ((e.keyAscii < 48 || e.keyAscii > 57) && e.keyAscii != 8 && e.keyAscii != 45) return;
            Char c = Convert.ToChar(e.keyAscii);
            FindTimer.Enabled = true;
            FindTimer.Stop();
            FindTimer.Start();
            sFind += c.ToString();
        }

        /// <summary>
        /// Same buffering as the tree grid, so typing while the detail grid has focus also searches
        /// the tree.
        /// </summary>
        private void axMXDK_KeyPressEvent(object sender, AxMXGRIDLib._DMXGridEvents_KeyPressEvent e)
        {
            if ((e.keyAscii < 48 || e.keyAscii > 57) && e.keyAscii != 8 && e.keyAscii != 45) return;
            Char c = Convert.ToChar(e.keyAscii);
            FindTimer.Enabled = true;
            FindTimer.Stop();
            FindTimer.Start();
            sFind += c.ToString();
        }
        #endregion

        /// <summary>
        /// Returns true for any handle, IntPtr.Zero included.
        /// </summary>
        public static bool LockWindowUpdate(IntPtr hWndLock) { return true; } // user32 is Windows-only: nothing to lock under Mono
    }
}
