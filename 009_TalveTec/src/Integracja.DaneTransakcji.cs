/*
 * Finds a transaction by its id in an accounting document, which is opened through a COM
 * integration object, and returns the transaction's interest settings through ref parameters. The
 * method gets the integration type and dispatch object and checks that the object is open. It then
 * works out the year from the document date and reuses or opens a PDokument cached in DispatchDok.
 * The document-level transaction is checked first, and the document's entries are walked only when
 * the document has no transaction of its own. Errors are shown as message boxes.
 */
using System;
using System.Windows.Forms;
using Microsoft.CSharp.RuntimeBinder;
using System.Net.Http;
using System.Runtime;
using Interop.MXDokFK;

namespace TalveTec
{
    public partial class Integracja
    {
        /// <summary>
        /// idDlaRozliczen, stopa and ustawowe are written only when a transaction whose idBase
        /// equals IdT is found, so otherwise the caller's values stay as passed. czyBufor equal to
        /// 1 selects the buffer, and any other value selects the books.
        /// </summary>
        public void PobierzDaneTransakcji(ref int idDlaRozliczen, ref double stopa, ref string ustawowe, int IdT, int idDok, string dataDok, int pozycja, int czyBufor)
        {
            object objInteg = null;

            int idDokumentuNaSzablonie = 0;
            Type tInteg = null;

            try
            {
                tInteg = GetIntegracjaType();
                if (tInteg == null)
                {
                    return;
                }
                objInteg = CreateDisp();

                if (objInteg == null) return;

                int licznik = 0;
                try
                {
                    // isOpen is called by late binding. If the call throws, a message is shown and
                    // licznik stays 0, so the lookup is skipped without further errors.
                    licznik = (int)tInteg.InvokeMember("isOpen", System.Reflection.BindingFlags.InvokeMethod, null, objInteg, null);
                }
                catch
                {
                    MessageBox.Show("Błąd otwarcia obiektu integracji!");
                }
                if (licznik > 0)
                {
                    try
                    {
                        dynamic partia;
                        dynamic dok;
                        BtDatabase btInteg = (BtDatabase)objInteg;
                        // Convert.ToDateTime throws on a dataDok it cannot parse, and the inner
                        // catch reports that exception.
                        int rok = btInteg.FirmaInfo.GetRokByDate(Convert.ToDateTime(dataDok));

                        // Buffer documents are cached at index rok and book documents at rok + 50.
                        // For rok 3, that means slot 3 and slot 53, so both kinds for one year can
                        // stay open together.
                        if (czyBufor == 1)
                        {
                            if (DispatchDok[rok] == null)
                            {
                                dok = Activator.CreateInstance(Type.GetTypeFromProgID("MXDokFK.PDokument"));
                                dok.Open(rok + ";" + "bufor", ((BtDatabase)objInteg));
                                DispatchDok[rok] = dok;
                            }
                            else
                            {
                                dok = DispatchDok[rok];
                            }
                        }
                        else
                        {
                            if (DispatchDok[rok + 50] == null)
                            {
                                dok = Activator.CreateInstance(Type.GetTypeFromProgID("MXDokFK.PDokument"));
                                dok.Open(rok + ";" + "ksiegi", ((BtDatabase)objInteg));
                                DispatchDok[rok + 50] = dok;
                            }
                            else
                            {
                                dok = DispatchDok[rok + 50];
                            }
                        }

                        // The cached object is reused across calls, so it is cleared before
                        // another document is loaded into it.
                        dok.Clear();

                        // The sign of idDok is dropped, so -15 and 15 load the same document. A
                        // negative result means the document was not found.
                        idDokumentuNaSzablonie = dok.GetByID(Math.Abs(idDok));

                        if (idDokumentuNaSzablonie < 0)
                        {
                            MessageBox.Show("Nie znaleziono dokumentu");
                            return;
                        }

                        // A positive MoveFirst means the document carries its own transaction, and
                        // in that case the entries are not searched at all.
                        if (dok.Transakcja.MoveFirst() > 0)
                        {

                            partia = dok.Transakcja;

                            if ((int)partia["idBase"] == IdT)
                            {
                                ustawowe = "Ustawowe";
                                // Code "0" maps to Brak and "2" maps to Dzienne. Any other value
                                // keeps Ustawowe.
                                if (partia["ustawowe"].ToString() == "0") ustawowe = "Brak";
                                else if (partia["ustawowe"].ToString() == "2") ustawowe = "Dzienne";

                                stopa = (double)partia["stopa"];
                                idDlaRozliczen = Convert.ToInt32(partia["iddlarozliczen"]);
                            }
                        }
                        else
                        {
                            idDokumentuNaSzablonie = dok.Zapis.MoveFirst();

                            // The loop stops once MoveNext returns 0 or less. When several entries
                            // match IdT, each match overwrites the ref values, so the last one
                            // wins.
                            while (idDokumentuNaSzablonie > 0)
                            {
                                if (dok.Zapis.Transakcja.MoveFirst() > 0)
                                {
                                    partia = dok.Zapis.Transakcja;

                                    if ((int)partia["idBase"] == IdT)
                                    {
                                        ustawowe = "Ustawowe";
                                        if (partia["ustawowe"].ToString() == "0") ustawowe = "Brak";
                                        else if (partia["ustawowe"].ToString() == "2") ustawowe = "Dzienne";

                                        stopa = (double)partia["stopa"];
                                        idDlaRozliczen = Convert.ToInt32(partia["iddlarozliczen"]);
                                    }
                                }

                                idDokumentuNaSzablonie = dok.Zapis.MoveNext();
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Błąd podczas pobierania informacji o transakcji\n" + ex.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Błąd podczas pobierania informacji o transakcji\n" + ex.Message);
            }
            finally
            {
            }
        }
    }
}
