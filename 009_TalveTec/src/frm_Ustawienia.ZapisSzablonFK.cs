using Janus.Windows.GridEX;
using System;
using System.Data;
using System.Windows.Forms;

namespace TalveTec
{
    public partial class frm_Ustawienia : System.Windows.Forms.Form
    {
        private bool ZapisSzablonFK(string s_IdSzablonFK)
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            try
            {
                if (s_IdSzablonFK == "")
                {
                    System.Data.DataRow dr;
                    dr = Ds.Tables["SzablonyFK"].NewRow();
                    dr["Nazwa"] = txt_NazwaSzablonFK.Text;
                    dr["Minus"] = (chk_SzKNaMinus.Checked) ? 1 : 0;
                    dr["WplKontoWn"] = cmb_WplWnSzablonFK.Text + "?" + Convert.ToInt32(chk_PWnTr.Checked).ToString() + "?"
                       + Convert.ToInt32((txt_PWnTr.Text == "") ? "0" : txt_PWnTr.Text).ToString();
                    dr["WplKontoMa"] = cmb_WplMaSzablonFK.Text + "?" + Convert.ToInt32(chk_PMaTr.Checked).ToString() + "?"
                       + Convert.ToInt32((txt_PMaTr.Text == "") ? "0" : txt_PMaTr.Text).ToString();
                    dr["WyplKontoWn"] = cmb_ZaplWnSzablonFK.Text + "?" + Convert.ToInt32(chk_RWnTr.Checked).ToString() + "?"
                       + Convert.ToInt32((txt_RWnTr.Text == "") ? "0" : txt_RWnTr.Text).ToString();
                    dr["WyplKontoMa"] = cmb_ZaplMaSzablonFK.Text + "?" + Convert.ToInt32(chk_RMaTr.Checked).ToString() + "?"
                       + Convert.ToInt32((txt_RMaTr.Text == "") ? "0" : txt_RMaTr.Text).ToString();
                    dr["FragmentKontaRegula"] = txt_FragmentKontaRegulaSzablonFK.Text;
                    dr["FragmentKontaOd"] = (txt_FragmentKontaOdSzablonFK.Text == "") ? "0" : txt_FragmentKontaOdSzablonFK.Text;
                    dr["FragmentKontaDo"] = (txt_FragmentKontaDoSzablonFK.Text == "") ? "0" : txt_FragmentKontaDoSzablonFK.Text;
                    dr["KsiegowanieRegula"] = Convert.ToInt32(chk_RegulaSzablonFK.Checked);

                    dr["WplKontoWnNowaTr"] = Convert.ToInt32(chk_PWnTr.Checked);
                    dr["WplKontoMaNowaTr"] = Convert.ToInt32(chk_PMaTr.Checked);
                    dr["WyplKontoWnNowaTr"] = Convert.ToInt32(chk_RWnTr.Checked);
                    dr["WyplKontoMaNowaTr"] = Convert.ToInt32(chk_RMaTr.Checked);
                    dr["KsiegowanieRownolegleWn"] = cmb_WnSzablonFK.Text + "?" + Convert.ToInt32(chk_WnTrR.Checked).ToString() + "?"
                        + Convert.ToInt32((txt_WnTrR.Text == "") ? "0" : txt_WnTrR.Text).ToString();
                    dr["KsiegowanieRownolegleMa"] = cmb_MaSzablonFK.Text + "?" + Convert.ToInt32(chk_MaTrR.Checked).ToString() + "?"
                        + Convert.ToInt32((txt_MaTrR.Text == "") ? "0" : txt_MaTrR.Text).ToString();
                    dr["KsiegowanieRownolegle"] = Convert.ToInt32(chk_RownolegleSzablonFK.Checked);
                    dr["KsiegowanieRownolegleWnNowaTr"] = Convert.ToInt32(chk_WnTrR.Checked);
                    dr["KsiegowanieRownolegleMaNowaTr"] = Convert.ToInt32(chk_MaTrR.Checked);
                    dr["KsiegowanieRownolegleWnDni"] = Convert.ToInt32((txt_WnTrR.Text == "") ? "0" : txt_WnTrR.Text);
                    dr["KsiegowanieRownolegleMaDni"] = Convert.ToInt32((txt_MaTrR.Text == "") ? "0" : txt_MaTrR.Text);
                    dr["KsiegowanieRownolegleWn2"] = cmb_Wn2SzablonFK.Text + "?" + Convert.ToInt32(chk_Wn2TrR.Checked).ToString() + "?"
                        + Convert.ToInt32((txt_Wn2TrR.Text == "") ? "0" : txt_Wn2TrR.Text).ToString();
                    dr["KsiegowanieRownolegleMa2"] = cmb_Ma2SzablonFK.Text + "?" + Convert.ToInt32(chk_Ma2TrR.Checked).ToString() + "?"
                        + Convert.ToInt32((txt_Ma2TrR.Text == "") ? "0" : txt_Ma2TrR.Text).ToString();
                    dr["KsiegowanieRownolegle2"] = Convert.ToInt32(chk_Rownolegle2SzablonFK.Checked);
                    dr["KsiegowanieRownolegleWn2NowaTr"] = Convert.ToInt32(chk_Wn2TrR.Checked);
                    dr["KsiegowanieRownolegleMa2NowaTr"] = Convert.ToInt32(chk_Ma2TrR.Checked);
                    dr["KsiegowanieRownolegleWn2Dni"] = Convert.ToInt32((txt_Wn2TrR.Text == "") ? "0" : txt_Wn2TrR.Text);
                    dr["KsiegowanieRownolegleMa2Dni"] = Convert.ToInt32((txt_Ma2TrR.Text == "") ? "0" : txt_Ma2TrR.Text);

                    dr["WplKontoWnDni"] = Convert.ToInt32((txt_PWnTr.Text == "") ? "0" : txt_PWnTr.Text);
                    dr["WplKontoMaDni"] = Convert.ToInt32((txt_PMaTr.Text == "") ? "0" : txt_PMaTr.Text);
                    dr["WyplKontoWnDni"] = Convert.ToInt32((txt_RWnTr.Text == "") ? "0" : txt_RWnTr.Text);
                    dr["WyplKontoMaDni"] = Convert.ToInt32((txt_RMaTr.Text == "") ? "0" : txt_RMaTr.Text);

                    dr["znacznik"] = Convert.ToInt16(cmb_znacznik.SelectedValue);
                    Ds.Tables["SzablonyFK"].Rows.Add(dr); dr = null;
                    int i_Id = 0;
                    if (ZapisSzablonFK(ref i_Id))
                    {
                        Lab_IdSzablonFK.Text = i_Id.ToString();
                        ZaznaczSzablonFK(i_Id);
                    }
                    else { System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default; return false; }
                }
                else
                {
                    System.Data.DataRow[] drs = Ds.Tables["SzablonyFK"].Select("Id = " + s_IdSzablonFK);
                    if (drs.Length > 0)
                    {
                        System.Data.DataRow dr = drs[0];
                        dr["Nazwa"] = txt_NazwaSzablonFK.Text;
                        dr["Minus"] = (chk_SzKNaMinus.Checked) ? 1 : 0;
                        dr["WplKontoWn"] = cmb_WplWnSzablonFK.Text + "?" + Convert.ToInt32(chk_PWnTr.Checked).ToString() + "?"
                            + Convert.ToInt32((txt_PWnTr.Text == "") ? "0" : txt_PWnTr.Text).ToString();
                        dr["WplKontoMa"] = cmb_WplMaSzablonFK.Text + "?" + Convert.ToInt32(chk_PMaTr.Checked).ToString() + "?"
                            + Convert.ToInt32((txt_PMaTr.Text == "") ? "0" : txt_PMaTr.Text).ToString();
                        dr["WyplKontoWn"] = cmb_ZaplWnSzablonFK.Text + "?" + Convert.ToInt32(chk_RWnTr.Checked).ToString() + "?"
                            + Convert.ToInt32((txt_RWnTr.Text == "") ? "0" : txt_RWnTr.Text).ToString();
                        dr["WyplKontoMa"] = cmb_ZaplMaSzablonFK.Text + "?" + Convert.ToInt32(chk_RMaTr.Checked).ToString() + "?"
                            + Convert.ToInt32((txt_RMaTr.Text == "") ? "0" : txt_RMaTr.Text).ToString();
                        dr["FragmentKontaRegula"] = txt_FragmentKontaRegulaSzablonFK.Text;
                        dr["FragmentKontaOd"] = (txt_FragmentKontaOdSzablonFK.Text == "") ? "0" : txt_FragmentKontaOdSzablonFK.Text;
                        dr["FragmentKontaDo"] = (txt_FragmentKontaDoSzablonFK.Text == "") ? "0" : txt_FragmentKontaDoSzablonFK.Text;
                        dr["KsiegowanieRegula"] = Convert.ToInt32(chk_RegulaSzablonFK.Checked);

                        dr["KsiegowanieRownolegleWn"] = cmb_WnSzablonFK.Text + "?" + Convert.ToInt32(chk_WnTrR.Checked).ToString() + "?"
                            + Convert.ToInt32((txt_WnTrR.Text == "") ? "0" : txt_WnTrR.Text).ToString();
                        dr["KsiegowanieRownolegleMa"] = cmb_MaSzablonFK.Text + "?" + Convert.ToInt32(chk_MaTrR.Checked).ToString() + "?"
                            + Convert.ToInt32((txt_MaTrR.Text == "") ? "0" : txt_MaTrR.Text).ToString();
                        dr["KsiegowanieRownolegle"] = Convert.ToInt32(chk_RownolegleSzablonFK.Checked);
                        dr["KsiegowanieRownolegleWnNowaTr"] = Convert.ToInt32(chk_WnTrR.Checked);
                        dr["KsiegowanieRownolegleMaNowaTr"] = Convert.ToInt32(chk_MaTrR.Checked);
                        dr["KsiegowanieRownolegleWnDni"] = Convert.ToInt32((txt_WnTrR.Text == "") ? "0" : txt_WnTrR.Text);
                        dr["KsiegowanieRownolegleMaDni"] = Convert.ToInt32((txt_MaTrR.Text == "") ? "0" : txt_MaTrR.Text);
                        dr["KsiegowanieRownolegleWn2"] = cmb_Wn2SzablonFK.Text + "?" + Convert.ToInt32(chk_Wn2TrR.Checked).ToString() + "?"
                            + Convert.ToInt32((txt_Wn2TrR.Text == "") ? "0" : txt_Wn2TrR.Text).ToString();
                        dr["KsiegowanieRownolegleMa2"] = cmb_Ma2SzablonFK.Text + "?" + Convert.ToInt32(chk_Ma2TrR.Checked).ToString() + "?"
                            + Convert.ToInt32((txt_Ma2TrR.Text == "") ? "0" : txt_Ma2TrR.Text).ToString();
                        dr["KsiegowanieRownolegle2"] = Convert.ToInt32(chk_Rownolegle2SzablonFK.Checked);
                        dr["KsiegowanieRownolegleWn2NowaTr"] = Convert.ToInt32(chk_Wn2TrR.Checked);
                        dr["KsiegowanieRownolegleMa2NowaTr"] = Convert.ToInt32(chk_Ma2TrR.Checked);
                        dr["KsiegowanieRownolegleWn2Dni"] = Convert.ToInt32((txt_Wn2TrR.Text == "") ? "0" : txt_Wn2TrR.Text);
                        dr["KsiegowanieRownolegleMa2Dni"] = Convert.ToInt32((txt_Ma2TrR.Text == "") ? "0" : txt_Ma2TrR.Text);

                        dr["WplKontoWnNowaTr"] = Convert.ToInt32(chk_PWnTr.Checked);
                        dr["WplKontoMaNowaTr"] = Convert.ToInt32(chk_PMaTr.Checked);
                        dr["WyplKontoWnNowaTr"] = Convert.ToInt32(chk_RWnTr.Checked);
                        dr["WyplKontoMaNowaTr"] = Convert.ToInt32(chk_RMaTr.Checked);

                        dr["WplKontoWnDni"] = Convert.ToInt32((txt_PWnTr.Text == "") ? "0" : txt_PWnTr.Text);
                        dr["WplKontoMaDni"] = Convert.ToInt32((txt_PMaTr.Text == "") ? "0" : txt_PMaTr.Text);
                        dr["WyplKontoWnDni"] = Convert.ToInt32((txt_RWnTr.Text == "") ? "0" : txt_RWnTr.Text);
                        dr["WyplKontoMaDni"] = Convert.ToInt32((txt_RMaTr.Text == "") ? "0" : txt_RMaTr.Text);

                        dr["znacznik"] = Convert.ToInt16(cmb_znacznik.SelectedValue);
                        dr = null;
                    }
                    drs = null;
                    int i_Idi = 0;
                    if (!ZapisSzablonFK(ref i_Idi)) { System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default; return false; }
                }
                EnableSzablonyFK(false);
                ListaSzablonyFKBarEx();
            }
            catch (Exception Blad)
            {
                MessageBox.Show(Blad.Message);
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
            return true;
        }

        private void ZaznaczSzablonFK(int i_ID)
        {
            Janus.Windows.GridEX.GridEXColumn Kol = gridEX4.RootTable.Columns["Id"];
            gridEX4.Find(Kol, Janus.Windows.GridEX.ConditionOperator.Equal, i_ID, -1, 1);
        }
    }
}
