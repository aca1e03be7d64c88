/*
 * Reads the settlement entries of one accounting document from a COM-based accounting database and
 * appends those that belong to a given settlement id as rows of the "Lista" table in the caller's
 * DataSet. The method opens the database, loads the document from either the ledger or the buffer
 * of a year, and looks up the document's counterparty by position. It then checks the document's
 * own transaction and the first transaction of each of its entries. Errors only produce a message
 * box.
 */
using System;
using System.ServiceModel;
using System.Xml.Serialization;
using System.Xml.Schema;
using DocumentRepositoryConnectors;
using System.Net.Http;
using System.Windows.Forms;
using System.Data;
using System.Runtime.InteropServices;
using SageProxy;
using Newtonsoft.Json;
using NaszBankConnectorBPH;
using NaszBankConnectorING;
using MelvaLix;
using NaszBankConnectorTORTEBEX;
using NaszBankConnectorBGZ_BNPP;
using NaszBankConnectorMILL;
using MelvaLixBP;
using NaszBankConnectorALIOR;
using NaszBankConnectorCITI;
namespace TalveTec
{
    public partial class Integracja
    {
        /// <summary>
        /// The sign of idDok selects the source: a negative id is read from the buffer and a
        /// positive one from the ledger. Rows are only added to Ds.Tables["Lista"], so the caller
        /// must supply that table with all the column names used here.
        /// </summary>
        public void PobierzRozrachunkiDokumentu(int idDlaRozl, int idRok, int idDok, DataSet Ds)
        {
            try
            {
                // Late-bound COM objects are created by ProgID, so every member call below is
                // resolved at run time, and a missing member surfaces as an exception in the catch
                // block.
                dynamic bazaFK = Activator.CreateInstance(Type.GetTypeFromProgID("MXDokFK.BtDatabase"));
                bazaFK.Open(WelvaNex.BazaFK, WelvaNex.UserFK, WelvaNex.HasloFK);

                // If the database does not report itself open, the method returns without adding
                // rows or showing any message.
                if ((int) bazaFK.isOpen() > 0)
                {
                
                dynamic fkdok = Activator.CreateInstance(Type.GetTypeFromProgID("MXDokFK.PDokument"));
                Interop.MXDokFK.SyncroSubject syncroSubject = (Interop.MXDokFK.SyncroSubject)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("3F708036-DC7D-4B37-A4C8-7270644020F7")));
                syncroSubject.Open(bazaFK, 2);
                string account = "ksiegi";
                // For example, idRok 5 and idDok -42 give the account string "5;bufor" and
                // document id 42. The row "id" column then stores the positive 42.
                if (idDok < 0)
                {
                    account = "bufor";
                    idDok = idDok * (-1);
                }

                account = idRok + ";" + account;
                fkdok.Open(account, bazaFK);
                fkdok.Clear();

                // A failed lookup only shows a message. Execution continues, and the reads that
                // follow may throw and be reported by the catch block.
                if ((int)fkdok.GetByID(idDok) != 1)
                {
                    MessageBox.Show("Nie znaleziono dokumentu");
                }

                // The counterparty is found by the document's "pozycja" value, and its "skrot"
                // fills Kontrahent for every row this call adds.
                syncroSubject.GetRecByPoz(Convert.ToInt32(fkdok["pozycja"]));
                string x = syncroSubject["skrot"].ToString();

                dynamic transakcja;
                DataRow row;

                // Only the first transaction of the document itself is examined. There is no
                // MoveNext loop here, unlike the entry loop below.
                if (fkdok.Transakcja.MoveFirst() > 0)
                {
                    transakcja = fkdok.Transakcja;
                    // A transaction is taken only when its settlement id equals idDlaRozl.
                    // Non-matching transactions are skipped silently.
                    if ((int)(transakcja["idDlaRozliczen"]) == idDlaRozl)
                    {
                        row = Ds.Tables["Lista"].NewRow();
                        row["id"] = idDok;
                        row["idt"] = transakcja["idBase"];
                        row["termin"] = ((DateTime) transakcja["termin"]).ToShortDateString();

                        // A zero "kwota" falls back to "kwota_w", so a row never shows zero when
                        // the other amount is set.
                        if (Convert.ToDecimal(transakcja["kwota"]) != 0) row["Kwota"] = transakcja["kwota"];
                        else row["Kwota"] = transakcja["kwota_w"];

                        row["Waluta"] = transakcja["waluta"];
                        // An empty currency is stored as "PLN".
                        if (row["Waluta"].ToString() == "") row["Waluta"] = "PLN";
                        row["Kontrahent"] = x;
                        row["NrEwid"] = Convert.ToString(fkdok["skrot"]) + " " + Convert.ToString(fkdok["numer"]);
                        row["NrDokum"] = Convert.ToString(fkdok["nazwa"]);
                        row["DataDok"] = ((DateTime) fkdok["datadok"]).ToShortDateString();
                        // The account number is "synt" followed by each position that is not "0",
                        // joined with "-". For example, synt 201, poz1 3, poz2 0, poz3 7, poz4 0
                        // and poz5 0 give "201-3-7". A zero in the middle is dropped without a
                        // placeholder.
                        row["NrKonta"] = transakcja["synt"].ToString() +
                                         (transakcja["poz1"].ToString() == "0"
                                             ? ""
                                             : "-" + transakcja["poz1"].ToString()) +
                                         (transakcja["poz2"].ToString() == "0"
                                             ? ""
                                             : "-" + transakcja["poz2"].ToString()) +
                                         (transakcja["poz3"].ToString() == "0"
                                             ? ""
                                             : "-" + transakcja["poz3"].ToString()) +
                                         (transakcja["poz4"].ToString() == "0"
                                             ? ""
                                             : "-" + transakcja["poz4"].ToString()) +
                                         (transakcja["poz5"].ToString() == "0"
                                             ? ""
                                             : "-" + transakcja["poz5"].ToString());

                        Ds.Tables["Lista"].Rows.Add(row);
                    }
                }

                // MoveFirst and MoveNext return a value above zero while a current entry exists,
                // which drives the loop below.
                int zapis = fkdok.Zapis.MoveFirst();
                while (zapis > 0)
                {
                    transakcja = fkdok.Zapis.Transakcja;

                    // For each entry only its first transaction is compared against idDlaRozl.
                    if (transakcja.MoveFirst() > 0)
                    {
                        if ((int)(transakcja["idDlaRozliczen"]) == idDlaRozl)
                        {
                            row = Ds.Tables["Lista"].NewRow();
                            row["id"] = idDok;
                            row["idt"] = transakcja["idBase"];
                            row["termin"] = ((DateTime) transakcja["termin"]).ToShortDateString();

                            if (Convert.ToDecimal(transakcja["kwota"]) != 0) row["Kwota"] = transakcja["kwota"];
                            else row["Kwota"] = transakcja["kwota_w"];

                            row["Waluta"] = transakcja["waluta"];
                            if (row["Waluta"].ToString() == "") row["Waluta"] = "PLN";
                            row["Kontrahent"] = x;
                            row["NrEwid"] = Convert.ToString(fkdok["skrot"]) + " " + Convert.ToString(fkdok["numer"]);
                            row["NrDokum"] = Convert.ToString(fkdok["nazwa"]);
                            row["DataDok"] = ((DateTime) fkdok["datadok"]).ToShortDateString();
                            row["NrKonta"] = Convert.ToString(transakcja["synt"]) +
                                             (Convert.ToString(transakcja["poz1"]) == "0"
                                                 ? ""
                                                 : "-" + Convert.ToString(transakcja["poz1"])) +
                                             (Convert.ToString(transakcja["poz2"]) == "0"
                                                 ? ""
                                                 : "-" + Convert.ToString(transakcja["poz2"])) +
                                             (Convert.ToString(transakcja["poz3"]) == "0"
                                                 ? ""
                                                 : "-" + Convert.ToString(transakcja["poz3"])) +
                                             (Convert.ToString(transakcja["poz4"]) == "0"
                                                 ? ""
                                                 : "-" + Convert.ToString(transakcja["poz4"])) +
                                             (Convert.ToString(transakcja["poz5"]) == "0"
                                                 ? ""
                                                 : "-" + Convert.ToString(transakcja["poz5"]));

                            Ds.Tables["Lista"].Rows.Add(row);
                        }
                    }

                    // The loop advances on every entry, matched or not, so it ends when the cursor
                    // reports no further entry.
                    zapis = fkdok.Zapis.MoveNext();
                }
                
                }
                }
                catch (Exception ex)
            {
                // Every failure in the method, including COM errors and invalid casts of "termin"
                // or "datadok", ends here. Rows added before the failure stay in the table.
                MessageBox.Show("Wystąpił błąd podczas pobierania transakcji dokumentu\n" + ex.Message);
            }
        }
    }
}
