/*
 * Reads settlement entries for one transaction from an FK accounting system through late-bound COM
 * objects and appends them as rows to the "Rozliczenia" table of the caller's DataSet. An
 * integration object is created from the type GetIntegracjaType returns and opened with the FK
 * database, user and password held in WelvaNex. A settlement cursor is then created from a ProgID
 * chosen by the FKForte and Sage50c flags and opened against that integration object and the
 * transaction id. Rows are copied while the cursor's MoveFirst/MoveNext return 0, and errors are
 * shown in message boxes instead of reaching the caller.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Runtime.InteropServices;

namespace TalveTec
{
    public partial class Integracja
    {
        /// <summary>
        /// ds must already hold a "Rozliczenia" table with columns Id, IdT, Data, Strona, Kwota,
        /// Nrewid, Nrdokum and FK; iStrona selects which side's amounts are stored negated.
        /// </summary>
        public void ZaladujRozliczenia(ref DataSet ds, long IdT, Int32 iStrona)
        {
            Object oIntegracja = null;
            Object oRozliczenia = null;
            Type Sdo = null;
            Type TRoz = null;

            try
            {
                Int32 iReturn = 0;
                try
                {
                    Sdo = GetIntegracjaType();
                    if (Sdo == null)
                    {
                        // With no integration type there is nothing to open, so ds is left
                        // unchanged.
                        return;
                    }
                    Object[] Oargsint = { WelvaNex.BazaFK, WelvaNex.UserFK, WelvaNex.HasloFK };
                    oIntegracja = Activator.CreateInstance(Sdo);
                    try
                    {
                        // A failing COM call through InvokeMember surfaces as an exception whose
                        // InnerException carries the component's own message, which is why the
                        // catch prefers InnerException.
                        Sdo.InvokeMember("Open", System.Reflection.BindingFlags.InvokeMethod, null, oIntegracja, Oargsint);
                    }
                    catch (Exception ex)
                    {
                        if (ex.InnerException == null)
                        {
                            MessageBox.Show(ex.Message);
                        }
                        else
                        {
                            MessageBox.Show(ex.InnerException.Message);
                        }
                        // The integration object is released here because the method returns
                        // before reaching the release further down.
                        Marshal.ReleaseComObject(oIntegracja);
                        Sdo = null;
                        return;
                    }
                    Oargsint = null;
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Błąd dostępu do danych!", ex.Message);
                }

                iReturn = 0;
                try
                {
                    // isOpen is read as an Int32; only a positive value lets loading proceed, and
                    // a failed call leaves iReturn at 0, which skips loading.
                    iReturn = (Int32)Sdo.InvokeMember("isOpen", System.Reflection.BindingFlags.InvokeMethod, null, oIntegracja, null);
                }
                catch
                {
                    MessageBox.Show("Błąd otwarcia obiektu integracji!");
                }

                if (iReturn > 0)
                {
                    try
                    {
                        String[] parametry = new String[10];

                        // Both flags set selects the Sage 50c component, FKForte alone selects the
                        // Forte component, and otherwise the base MXDokFK component is used.
                        if (WelvaNex.FKForte)
                        {
                            if (WelvaNex.Sage50c)
                                TRoz = Type.GetTypeFromProgID("ITGSage50.Rozliczenia");
                            else
                                TRoz = Type.GetTypeFromProgID("MXDokFKForte.Rozliczenia");
                        }
                        else
                        {
                            TRoz = Type.GetTypeFromProgID("MXDokFK.Rozliczenia");
                        }

                        oRozliczenia = Activator.CreateInstance(TRoz);
                        // The cursor is opened against the already open integration session, with
                        // the transaction id narrowed to Int32.
                        Object[] argsTrRoz = { oIntegracja, (Int32)IdT };
                        TRoz.InvokeMember("Open", System.Reflection.BindingFlags.InvokeMethod, null, oRozliczenia, argsTrRoz);
                        // If creating or opening the cursor throws, iReturn keeps the positive
                        // isOpen result, so the loop below does not run.
                        iReturn = Convert.ToInt32(TRoz.InvokeMember("MoveFirst", System.Reflection.BindingFlags.InvokeMethod, null, oRozliczenia, null));
                    }
                    catch
                    {
                        MessageBox.Show("Błąd otwarcia obiektu integracji!!");
                    }

                    try
                    {
                        // The cursor returns 0 while it is positioned on a record; any other
                        // MoveFirst/MoveNext result ends the loop.
                        while (iReturn == 0)
                        {
                            DataRow Rnew = ds.Tables["Rozliczenia"].NewRow();
                            //Id of the rozliczenie entry
                            Rnew["Id"] = Convert.ToInt32(TRoz.InvokeMember("Value", System.Reflection.BindingFlags.GetProperty, null, oRozliczenia, new Object[] { "IdRozl" }));

                            //Id of the transakcja entry to which the rozliczenie belongs
                            Rnew["IdT"] = Convert.ToInt32(TRoz.InvokeMember("Value", System.Reflection.BindingFlags.GetProperty, null, oRozliczenia, new Object[] { "IdTrans" }));

                            Rnew["Data"] = Convert.ToDateTime(TRoz.InvokeMember("Value", System.Reflection.BindingFlags.GetProperty, null, oRozliczenia, new Object[] { "Data" }));
                            // Strona is stored as 0 for every row; the side is carried by the sign
                            // of Kwota instead.
                            Rnew["Strona"] = 0;
                            Object s = Convert.ToInt32(TRoz.InvokeMember("Value", System.Reflection.BindingFlags.GetProperty, null, oRozliczenia, new Object[] { "strona" }));
                            // The sides are compared as strings; with iStrona 1, an entry with
                            // strona 1 and KwotaWal 150.00 gives Kwota -150.00, while strona 2
                            // keeps 150.00.
                            if (s.ToString() == iStrona.ToString())
                                Rnew["Kwota"] = Convert.ToDecimal(TRoz.InvokeMember("Value", System.Reflection.BindingFlags.GetProperty, null, oRozliczenia, new Object[] { "KwotaWal" })) * -1;
                            else
                                Rnew["Kwota"] = Convert.ToDecimal(TRoz.InvokeMember("Value", System.Reflection.BindingFlags.GetProperty, null, oRozliczenia, new Object[] { "KwotaWal" }));
                            // The record number joins the short document code and number with one
                            // space, so "FV" and "12" give "FV 12".
                            Rnew["Nrewid"] = Convert.ToString(TRoz.InvokeMember("Value", System.Reflection.BindingFlags.GetProperty, null, oRozliczenia, new Object[] { "dokSkrot" })) + " " + Convert.ToString(TRoz.InvokeMember("Value", System.Reflection.BindingFlags.GetProperty, null, oRozliczenia, new Object[] { "dokNumer" }));
                            Rnew["Nrdokum"] = Convert.ToString(TRoz.InvokeMember("Value", System.Reflection.BindingFlags.GetProperty, null, oRozliczenia, new Object[] { "dokSymbol" }));
                            // Each row is tagged with the literal "FK".
                            Rnew["FK"] = "FK";
                            ds.Tables["Rozliczenia"].Rows.Add(Rnew);
                            iReturn = Convert.ToInt32(TRoz.InvokeMember("MoveNext", System.Reflection.BindingFlags.InvokeMethod, null, oRozliczenia, null));
                        }
                    }
                    catch
                    {
                        // An exception while copying stops the loop; rows already added stay in
                        // the table.
                        MessageBox.Show("4");
                    }

                    // Both COM objects are released only on the path where the session reported
                    // open.
                    Marshal.ReleaseComObject(oIntegracja);
                    Marshal.ReleaseComObject(oRozliczenia);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                oIntegracja = null;
                oRozliczenia = null;
                TRoz = null;
            }
        }
    }
}
