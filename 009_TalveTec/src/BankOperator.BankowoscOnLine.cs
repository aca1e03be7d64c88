/*
 * Sends a package of foreign transfers to an online banking interface and writes each bank reply
 * back into tbl_Pozycje. WyslijDaneWAL fills a DataSet for the package and reads account settings
 * from its rows. It then picks the banking object by account id and loops over the rows again,
 * building ForeignTransfer arguments for each row not yet sent and storing the returned reference
 * and verification ids. A row whose send throws is marked "-1" so a later run picks it up again,
 * and the reply of the last sent row decides the final message and return value. DaneSWIFT carries
 * bank data for one SWIFT code, and DaneUsera keeps the current user's details in static fields
 * shared by the whole process.
 */
using Janus.Windows.GridEX;
using LanteDex;
using LanteDex.DataStructures;
using Newtonsoft.Json;
using VelriTro;
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace TalveTec
{
  partial class BankOperator
  {

    internal partial class BankowoscOnLine
    {

      /// <summary>
      /// Sends every unsent row of package iIdPaczki over cnn and returns true only when no row
      /// threw and the last reply has no errors and an empty or "Wprowadzone" description. cnn must
      /// already be open, since the ExecuteNonQuery calls use it as given.
      /// </summary>
      public bool WyslijDaneWAL(
                                 ref SqlConnection cnn,
                                 int iSystemId,
                                 int iIdPaczki
      )
      {
        // Holds the most recent reply. It is replaced for each sent row, so the check after the
        // loop sees only the last sent row's reply, or this freshly created object when no row was
        // sent.
        LanteDex.DataStructures.GetPaymentStatusReportResponse Odpowiedz =
                new LanteDex.DataStructures.GetPaymentStatusReportResponse();

        // Set to false by any row whose send or update throws, and never set back to true.
        bool bCalosc = true;

        SqlDataAdapter ad = new SqlDataAdapter();
        // UstawZapytanieDa prepares the select command for the package. The connection is attached
        // only afterwards, so this order must stay.
        BankOperator.UstawZapytanieDa(ref ad, iIdPaczki);

        ad.SelectCommand.Connection = cnn;
        DataSet PozycjeKursSet = new DataSet();
        ad.Fill(PozycjeKursSet);

        string sAdres = "";
        string sNazwaPliku = "";
        string sHaslo = "";
        string sKontoFirma = "";
        string sIdInstytucji = "";
        string sIdPartnera = "";
        string sHasloPartnera = "";
        string sOddzial = "";


        // Each row overwrites these settings, so the values from the last row win. With no rows
        // they stay "", and Convert.ToInt32("") on the banking-object line throws a
        // FormatException.
        foreach (DataRow Prom in PozycjeKursSet.Tables[0].Rows)
        {
          sAdres = Convert.ToString(Prom["AdresSerweraOnline"]);
          sNazwaPliku = Convert.ToString(Prom["PlikKluczaOnline"]);
          sHaslo = Convert.ToString(Prom["HasloOnline"]);
          sKontoFirma = Convert.ToString(Prom["KontoFirma"]);
          // The stored password text is passed through KodowanieRSA.RSADecrypt before use; the
          // partner password below is handled the same way.
          sHaslo = KodowanieRSA.RSADecrypt(sHaslo);

          sIdInstytucji = Convert.ToString(Prom["IdInstytucjiFinansowej"]);
          sIdPartnera = Convert.ToString(Prom["IdPartnera"]);
          sHasloPartnera = Convert.ToString(Prom["HasloPartnera"]);
          sHasloPartnera = KodowanieRSA.RSADecrypt(sHasloPartnera);
          sOddzial = Convert.ToString(Prom["idKonta"]);


        }


        // The banking object is chosen by the idKonta value of the last row read above.
        LanteDex.CDCInterface objBankOnLine = WelvaNex.GetOnLineBankingObjectByIdKonta(Convert.ToInt32(sOddzial));

        try
        {
        }

        catch (Exception ex)
        {
          // The exception text is matched by substring, so more than one message can appear. The
          // method returns false after any of them.
          if (ex.ToString().Contains("No right to selected account"))
          {
            MessageBox.Show("Przelewy nie zostaną wysłane z powodu niepoprawnego numeru konta firmy.", "Wysyłanie nie powiodło się...", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
          }
          if (ex.ToString().Contains("połączony host nie odpowiedział"))
          {
            MessageBox.Show("Przelewy nie zostaną wysłane z powodu braku połączenia.", "Wysyłanie nie powiodło się...", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
          }
          if (ex.ToString().Contains("The remote name could not be resolved"))
          {
            MessageBox.Show("Przelewy nie zostaną wysłane z powodu braku połączenia.", "Wysyłanie nie powiodło się...", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
          }
          if (ex.ToString().Contains("User not authorized"))
          {
            MessageBox.Show("Nieprawidłowy użytkownik.", "Wysyłanie nie powiodło się...", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
          }

          return false;
        }

        // One command serves every update in the loop. Its parameters are cleared before each new
        // statement, because AddWithValue would otherwise add a second parameter with the same
        // name.
        SqlCommand cmdReferencja = new SqlCommand("", cnn);
        // The progress window is shown before the loop and closed only after it ends.
        frm_ProgressBar frm_PB = new frm_ProgressBar("Trwa przetwarzanie...");
        frm_PB.Show();
        frm_PB.Refresh();

        int iIndex = 0;


        foreach (DataRow Prom in PozycjeKursSet.Tables[0].Rows)
        {
          iIndex++;
          // The maximum is reset to the row count on every pass. The text reads "Przelew 3 z 10"
          // for the third of ten rows, and skipped rows are counted too.
          frm_PB.UstalMax(PozycjeKursSet.Tables[0].Rows.Count);
          frm_PB.UstawText1("Przelew " + iIndex.ToString() + " z " + PozycjeKursSet.Tables[0].Rows.Count.ToString());

          Random RandomInicjatorZlecenia = new Random();

          
          // The due date read below is moved up to the current time when Termin lies in the past,
          // so a row due yesterday goes out with DateTime.Now.
          log.Log("2", "", "", "WyslijDaneWAL", 26851);
          //Generowanie inicjatora zlecenia ID
          DateTime dtTermin = Convert.ToDateTime(Prom["Termin"]) < DateTime.Now ? DateTime.Now : Convert.ToDateTime(Prom["Termin"]);
          // Next(100000, 999999) excludes its upper bound, so the values run from 100000 to
          // 999998. These two initiator values go only into the log; ForeignTransfer gets fresh
          // draws instead.
          string InicjatorZlecenia = "Customer" + Convert.ToString(RandomInicjatorZlecenia.Next(100000, 999999));
          string InicjatorZleceniaID = Convert.ToString(RandomInicjatorZlecenia.Next(100000, 999999));
          string ZleceniodawcaNazwa = Convert.ToString(Prom["Firma1"]) + Convert.ToString(Prom["Firma2"]);
          // A DBNull in Firma3 is not a C# null, so the ?. operator still calls ToString and
          // yields "", and the first line ends with a space in every case.
          string[] ZleceniodawcaAdres = new string[2] { (Prom["Firma3"] ?.ToString()+ " "), Convert.ToString(Prom["Firma4"]) };
          // Trim removes any run of 'P' and 'L' characters at either end, not only a "PL" prefix,
          // and spaces go afterwards. "PL 61109010140000071219812874" becomes 26 digits and gets
          // "PL" put back; results of any other length are left unprefixed.
          string ZleceniodawcaRachunek = Convert.ToString(Prom["KontoFirma"])
                  .Trim("PL".ToCharArray()).Replace(" ", string.Empty);
          if (ZleceniodawcaRachunek.Length == 26)
            ZleceniodawcaRachunek="PL"+ZleceniodawcaRachunek;
          string ZleceniodawcaSWIFT = Convert.ToString(Prom["SWIFTFirma"]);
          // Characters 3 to 10 of the cleaned account number, for example "10901014" from
          // "61109010140000071219812874". A shorter number gives what is there.
          string ZleceniodawcaClearingID_2_8 = new string(Convert.ToString(Prom["KontoFirma"]).Replace(" ", string.Empty)
                  .Trim("PL".ToCharArray()).Skip(2).Take(8).ToArray());
          // When the xxx column reads "0", the row Id is wrapped in the literal on both sides;
          // otherwise this is "". The same value is appended to the title and used as EndToEndId
          // below.
          string dodinf = Prom["xxx"].ToString() == "0" ? Convert.ToString("xxx" + Prom["Id"] + "xxx") : "";
          // The comma is swapped for a dot and the value is read with the invariant culture,
          // whatever the current culture. Rounding to two places uses banker's rounding, so
          // 12.345 becomes 12.34.
          decimal Kwota = Decimal.Round(Convert.ToDecimal(Prom["Kwota"].ToString().Replace(",", "."), CultureInfo.InvariantCulture), 2);
          string Kontrahent_SWIFT_BIC = Convert.ToString(Prom["SWIFTKontrahent"]);
          string Kontrahent_ClearingID_2_8 = new string(Convert.ToString(Prom["KontoKontrahent"])
                  .Replace(" ", string.Empty)
                  .Trim("PL".ToCharArray())
                  .Skip(2).Take(8).ToArray());
          // Only Kontrahent2 is passed through ZamienNieDozwoloneSQLZnaki; Kontrahent1 is taken as
          // it is.
          string Nazwa_KH = Convert.ToString(Prom["Kontrahent1"]) + WelvaNex.ZamienNieDozwoloneSQLZnaki(Convert.ToString(Prom["Kontrahent2"]));
          string[] Adres_KH = new string[] { Convert.ToString(Prom["Kontrahent3"]) + " ", Convert.ToString(Prom["Kontrahent4"]) };
          // Unlike the sender account, the recipient account is trimmed before spaces are removed
          // and never gets "PL" put back.
          string Konto_KH = Convert.ToString(Prom["KontoKontrahent"])
                  .Trim("PL".ToCharArray())
                  .Replace(" ", string.Empty);
          // The four detail fields are joined with single spaces, the extra text is added without
          // a separator, and the result goes to MySubstring with start 0 and length 140.
          string Tytul = BankOperator.MySubstring(Convert.ToString(Prom["Szczegol1"]) + " " +
                                     Convert.ToString(Prom["Szczegol2"]) + " " +
                                     Convert.ToString(Prom["Szczegol3"]) + " " +
                                     Convert.ToString(Prom["Szczegol4"]) +
                                     dodinf, 0, 140);

          
          string EndToEndId = Prom["xxx"].ToString() == "0" ? Convert.ToString("xxx" + Prom["Id"] + "xxx") : "";

          log.Log("3", "", "", "WyslijDaneWAL", 26870);

          // True only when the value's text is exactly "True", which is what a true bool column
          // gives. DBNull or false gives false, and the flag is only logged.
          bool czysp = Prom["CzySP"]?.ToString()=="True" ? true : false;
          // An empty VAT is written back into the row as "0" before it is converted.
          if (String.IsNullOrEmpty(Prom["VAT"].ToString()))
            Prom["VAT"]="0";
          // The format has no required integer digit, so 0 prints as ".00" and 1234.5 as
          // "1234.50". The decimal separator follows the current culture.
          string VAT = Convert.ToDouble(Prom["VAT"]).ToString("##########.00");
          string Waluta = Convert.ToString(Prom["Waluta"]);
          // Keeps only digits and dots, so "PL 123-456-78-90" becomes "1234567890".
          string NIP = System.Text.RegularExpressions.Regex.Replace(Prom["NIP"]?.ToString(), "[^0-9.]", "");
          string NrFaktury = Prom["NrFaktury"]?.ToString();
          string KrajBanku_KH = Prom["KrajBankuKontrahent"]?.ToString();
          string Kraj_Firma = Prom["KrajBankuFirma"]?.ToString();
          string Bank_KH = Convert.ToString(Prom["BankKontrahent"]);
          // A one-element array: address 1 plus a space, followed directly by addresses 2 and 3
          // with no separator between them.
          string[] AdresBanku_KH = new string[] { Convert.ToString(Prom["AdresBanku1Kontrahent"]?.ToString() + " ") + Convert.ToString(Prom["AdresBanku2Kontrahent"]) + Convert.ToString(Prom["AdresBanku3Kontrahent"]) };
          LanteDex.DataStructures.ChargeBearerType1Code2 chargeBearerType1Code = objBankOnLine.ToString()== "MelvaLixSA.CDCMidevanSa"? ChargeBearerType1Code2.SHAR : ChargeBearerType1Code2.SHAR;
          // A missing country only raises a warning; the row is still built and sent.
          if (KrajBanku_KH == "")
            MessageBox.Show("Nie wypełniony kraj kontrahenta (należy wypełnić w menu Kartoteki -> Swift Definicje))");
          if (Kraj_Firma == "")
            MessageBox.Show("Nie wypełniony kraj Firmy (należy wypełnić w ustawieniach systemu bankowego)");
          // DBNull converts to "", so a row that never had a reference passes this filter. Any
          // other value, including the "1" stored after an accepted send, skips the row.
          if (((Convert.ToString(Prom["IdReferencjiOnline"]) == "0")
                        || (Convert.ToString(Prom["IdReferencjiOnline"]) == "-1")) ||
                        (Convert.ToString(Prom["IdReferencjiOnline"]) == ""))//wyslij tylko te ktore sie nie wysylaly - nie maja id lub byl z nimi problem przy wysylce (wartosc=-1)
          {

            // The two address arrays appear in this log as the array type name, not as their
            // contents.
            log.Log("Typ=" + LanteDex.DataStructures.PaymentMethod3Code.TRF +
                                                  "\nTermin=" + dtTermin +
                                                  "\ninicjatorZlecenia=" + InicjatorZlecenia +
                                                  "\ninicjatorZleceniaID=" + InicjatorZleceniaID +
                                                  "\nZleceniodawcaNazwa=" + ZleceniodawcaNazwa+
                                                  "\nKraj_Firma= "+ Kraj_Firma +
                                                  "\nZleceniodawcaAdres=" + ZleceniodawcaAdres+
                                                  "\nZleceniodawcaRachunek=" + ZleceniodawcaRachunek +
                                                  "\nSwiftFirma=" + ZleceniodawcaSWIFT +
                                                  "\nZleceniodawcaClearingID_2_8=" + ZleceniodawcaClearingID_2_8 +
                                                  "\ninf dodatkowa=   \nrefer=" + EndToEndId +
                                                  "\nkwota=" + Kwota +
                                                  "\nSwift_KH=" + Kontrahent_SWIFT_BIC +
                                                  "\nClearingID_KH_2_8=" + Kontrahent_ClearingID_2_8 +
                                                  "\nNazwa_KH=" + Nazwa_KH +
                                                  "\nKraj_KH_BANKU=" + KrajBanku_KH +
                                                  "\nAdres_KH=" + Adres_KH +
                                                  "\nKraj_KH=" + KrajBanku_KH +
                                                  "\nKonto_KH=" + Konto_KH +
                                                  "\nTytul=" + Tytul +
                                                  "\nsWaluta=" + sWaluta +
                                                  "\nCzySp=" + czysp + "\nVAT=" + VAT + "\nNIP=" + NIP+"\nNrFaktury="+NrFaktury, "", "", "WyslijDaneWAL", 26890);
            log.Log("3,5", "", "", "WyslijDaneWAL", 26916);
            log.Log(objBankOnLine?.ToString(), "", "", "WyslijDaneWAL", 26917);

            // Reset before each attempt, so when this row throws, the final check sees this empty
            // reply.
            Odpowiedz = new LanteDex.DataStructures.GetPaymentStatusReportResponse();
            try
            {
              log.Log(Prom["SWIFTKontrahent"] ?.ToString(), "", "", "WyslijDaneWAL", 26924);
              log.Log(Prom["SWIFTFirma"] ?.ToString(), "", "", "WyslijDaneWAL", 26925);
              // Both SWIFT lookups feed only the log lines below. The DataRow values are read with
              // a plain ToString, so DBNull gives "".
              DaneSWIFT infoKontrahenta =PobierzKrajePoSwift(Prom["SWIFTKontrahent"].ToString());
              DaneSWIFT infoFirmy = PobierzKrajePoSwift(Prom["SWIFTFirma"].ToString());
              log.Log(infoKontrahenta ?.KrajBanku, "", "", "WyslijDaneWAL", 26930);
              log.Log(infoFirmy?.KrajBanku, "", "", "WyslijDaneWAL", 26931);
              // Arguments are positional and must follow ForeignTransfer's parameter order.
              // KrajBanku_KH fills three country positions, and the contact name and mail values
              // are fixed literals.
              Odpowiedz = objBankOnLine.ForeignTransfer(
                          LanteDex.DataStructures.PaymentMethod3Code.TRF,
                          dtTermin,
                          "Customer " + Convert.ToString(RandomInicjatorZlecenia.Next(100000, 999999)),
                          Convert.ToString(RandomInicjatorZlecenia.Next(100000, 999999)),
                          ZleceniodawcaNazwa,
                          Kraj_Firma,
                          ZleceniodawcaAdres,
                          ZleceniodawcaRachunek,
                          ZleceniodawcaSWIFT,
                          "",//dostepne tylko przy przelewach ekspresowych
                          EndToEndId,
                          Kwota,
                          Nazwa_KH,
                          KrajBanku_KH,
                          Adres_KH,
                          KrajBanku_KH,
                          Konto_KH,
                          Tytul,
                          LanteDex.DataStructures.Priority2Code1.NORM,
                          chargeBearerType1Code,
                          Bank_KH,
                          KrajBanku_KH,
                          AdresBanku_KH, "SDVA",
                          Waluta, "Osoba do kontaktu", "Osoba@doKontaktu.pl", "Straight",
                          Kontrahent_SWIFT_BIC);

              // A missing reference gives "", and after stripping non-digits an empty string is
              // left. A transfer the bank accepted (no errors, and an empty or "Wprowadzone"
              // description, as in the package check below) is then stored as "1", so the send
              // filter above does not send it again on the next run.
              string dosia = Odpowiedz?.PrtryRef?.ToString()??"";
              log.Log("update tbl_Pozycje set IdReferencjiOnline", "", "", "WyslijDaneWAL", 26969);
              cmdReferencja.Parameters.Clear();
              cmdReferencja.CommandText = "update tbl_Pozycje set IdReferencjiOnline = @IdReferencji where Id = @Id";
              // Keeps only digits of the reference, so "REF-00123" is stored as "00123".
              string sReferencja = System.Text.RegularExpressions.Regex.Replace(dosia, "[^0-9]", "");
              // When the reference is empty and the reply has errors or another description, "" is
              // stored, which the send filter treats as not yet sent.
              if (sReferencja == "" && Odpowiedz?.BLEDY.Count == 0 && (string.IsNullOrEmpty(Odpowiedz.Description) || Odpowiedz.Description.Contains("Wprowadzone")))
                sReferencja = "1";
              cmdReferencja.Parameters.AddWithValue("@IdReferencji", sReferencja);
              cmdReferencja.Parameters.AddWithValue("@Id", Prom["Id"]);
              cmdReferencja.ExecuteNonQuery();
              log.Log("update tbl_Pozycje set IdWeryfikacjiPrzelewu ", "", "", "WyslijDaneWAL", 26972);
              cmdReferencja.Parameters.Clear();
              cmdReferencja.CommandText = "update tbl_Pozycje set IdWeryfikacjiPrzelewu = @IdWeryfikacji where Id = @Id";
              // OrgMessageId is stored as a string, or "" when the reply or the id is missing.
              cmdReferencja.Parameters.AddWithValue("@IdWeryfikacji", Odpowiedz?.OrgMessageId?.ToString() ?? "");
              cmdReferencja.Parameters.AddWithValue("@Id", Prom["Id"]);
              cmdReferencja.ExecuteNonQuery();


            }
            catch (Exception e)
            {
              // Any exception from the lookups, the send or the two updates lands here. The row is
              // marked "-1" so the filter sends it again on the next run, and the full exception
              // text is shown before the specific hints.
              log.Log("Bląd przy zapisie paczki" + e.Message, "", "", "WyslijDaneWAL", 26979);
              cmdReferencja.Parameters.Clear();
              cmdReferencja.CommandText = "update tbl_Pozycje set IdReferencjiOnline = '-1'" + " where Id = @Id";
              cmdReferencja.Parameters.AddWithValue("@Id", Prom["Id"]);
              cmdReferencja.ExecuteNonQuery();
              bCalosc = false;
              MessageBox.Show(e.ToString());
              if (e.ToString().Contains("swift firm"))
              {
                // The amount is recomputed the same way as Kwota. This message has no currency
                // suffix, while the messages below append " PLN".
                MessageBox.Show("Przelew: \nBeneficjent: " + Convert.ToString(Prom["Kontrahent1"])
                                                 + "\nKwota: " + Decimal.Round(Convert.ToDecimal(Prom["Kwota"].ToString().Replace(",", "."), CultureInfo.InvariantCulture), 2).ToString()
                                                 + "\nTermin: " + Convert.ToString(Prom["Termin"])
                                                 + "\nNie został wysłany z powodu niepoprawnego numeru SWIFT firmy.",
                                                 "Wysyłanie nie powiodło się...", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
              }
              if (e.ToString().Contains("swift kontrahenta"))
              {
                MessageBox.Show("Przelew: \nBeneficjent: " + Convert.ToString(Prom["Kontrahent1"])
                                                  + "\nKwota: " + Decimal.Round(Convert.ToDecimal(Prom["Kwota"].ToString().Replace(",", "."), CultureInfo.InvariantCulture), 2).ToString() + " PLN"
                                                  + "\nTermin: " + Convert.ToString(Prom["Termin"])
                                                  + "\nNie został wysłany z powodu niepoprawnego numeru SWIFT kontrahenta.",
                                                  "Wysyłanie nie powiodło się...", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
              }
              if (e.ToString().Contains("Rachunek kontrahenta"))
              {
                MessageBox.Show("Przelew: \nBeneficjent: " + Convert.ToString(Prom["Kontrahent1"])
                                                  + "\nKwota: " + Decimal.Round(Convert.ToDecimal(Prom["Kwota"].ToString().Replace(",", "."), CultureInfo.InvariantCulture), 2).ToString() + " PLN"
                                                  + "\nTermin: " + Convert.ToString(Prom["Termin"])
                                                  + "\nNie został wysłany z powodu niepoprawnego numer rachunku kontrahenta.",
                                                  "Wysyłanie nie powiodło się...", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
              }
              if (e.ToString().Contains("Kraj zleceniodawcy"))
              {
                MessageBox.Show("Przelew: \nBeneficjent: " + Convert.ToString(Prom["Kontrahent1"])
                                                  + "\nKwota: " + Decimal.Round(Convert.ToDecimal(Prom["Kwota"].ToString().Replace(",", "."), CultureInfo.InvariantCulture), 2).ToString() + " PLN"
                                                  + "\nTermin: " + Convert.ToString(Prom["Termin"])
                                                  + "\nNie został wysłany z powodu niepoprawnego kraju zleceniodawcy. Wybierz 'Swift definicje' z menu 'kartoteki' i uzupełnij kraj.",
                                                  "Wysyłanie nie powiodło się...", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
              }
              if (e.ToString().Contains("Kraj zamieszkania"))
              {
                MessageBox.Show("Przelew: \nBeneficjent: " + Convert.ToString(Prom["Kontrahent1"])
                                                  + "\nKwota: " + Decimal.Round(Convert.ToDecimal(Prom["Kwota"].ToString().Replace(",", "."), CultureInfo.InvariantCulture), 2).ToString() + " PLN"
                                                  + "\nTermin: " + Convert.ToString(Prom["Termin"])
                                                  + "\nNie został wysłany z powodu niepoprawnego kraju zamieszkania. Wybierz 'Swift definicje' z menu 'kartoteki' i uzupełnij kraj.",
                                                  "Wysyłanie nie powiodło się...", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
              }
              if (e.ToString().Contains("Kraj beneficjenta"))
              {
                MessageBox.Show("Przelew: \nBeneficjent: " + Convert.ToString(Prom["Kontrahent1"])
                                                  + "\nKwota: " + Decimal.Round(Convert.ToDecimal(Prom["Kwota"].ToString().Replace(",", "."), CultureInfo.InvariantCulture), 2).ToString() + " PLN"
                                                  + "\nTermin: " + Convert.ToString(Prom["Termin"])
                                                  + "\nNie został wysłany z powodu niepoprawnego kraju beneficjent. Wybierz 'Swift definicje' z menu 'kartoteki' i uzupełnij kraj.", "Wysyłanie nie powiodło się...",
                                                  MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
              }
            }
          }
        }


        // Runs after the whole loop, so the form stays open while messages from individual rows
        // are shown.
        frm_PB.Close();

        cmdReferencja.Dispose();
        cmdReferencja = null;
        PozycjeKursSet.Dispose();
        ad.Dispose();


        // Only the last Odpowiedz is checked, so reply errors on earlier rows that did not throw
        // do not change this outcome. The description rule matches the one that stores "1" as the
        // reference.
        if (bCalosc && Odpowiedz.BLEDY.Count == 0 && (string.IsNullOrEmpty(Odpowiedz.Description) ||
                    Odpowiedz.Description.Contains("Wprowadzone")))
        {
          MessageBox.Show("Paczka wysłana poprawnie", "Wysyłanie zakończone...", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);

        }
        else
        {
          MessageBox.Show("Paczka nie została wysłana, sprawdź poprawność danych i uprawnienia.", "Wysyłanie nie powiodło się...", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
          // Each error string from the last reply is shown in its own box.
          foreach (string item in Odpowiedz.BLEDY)
          {
            MessageBox.Show("Błąd: " + item);
          }
          bCalosc = false;
        }

        // A non-empty description is shown again after either outcome message.
        if (!string.IsNullOrEmpty(Odpowiedz?.Description))
        {
          MessageBox.Show(Odpowiedz?.Description);
        }


        return bCalosc;
      }



    }





    /// <summary>
    /// Each member's value is a numeric code page identifier, for example (int)E_Kodowanie.UTF8
    /// gives 65001.
    /// </summary>
    public enum E_Kodowanie : int
    {
      Windows1250 = 1250,
      CP852 = 852,
      Mazovia = 28592,
      UTF8 = 65001
    }


  }

  /// <summary>
  /// Bank details for one SWIFT code, as returned by PobierzKrajePoSwift. The constructor sets Id
  /// to 0 and every string to "", so reads give "" rather than null until a value is set.
  /// </summary>
  class DaneSWIFT
  {
    private int _id;
    private string _SWIFT;
    private string _NazwaBanku;
    private string _KrajBanku;
    private string _AdresBanku1;
    private string _AdresBanku2;
    private string _AdresBanku3;


    public DaneSWIFT()
    {
      _id = 0;
      _NazwaBanku = "";
      _KrajBanku = "";
      _NazwaBanku = "";
      _SWIFT = "";
      _AdresBanku1 = "";
      _AdresBanku2 = "";
      _AdresBanku3 = "";

    }

    public int Id
    {
      get { return _id; }
      set { _id = value; }
    }

    public string SWIFT
    {
      get { return _SWIFT; }
      set { _SWIFT = value; }
    }
    public string NazwaBanku
    {
      get { return _NazwaBanku; }
      set { _NazwaBanku = value; }
    }
    public string KrajBanku
    {
      get { return _KrajBanku; }
      set { _KrajBanku = value; }
    }
    public string AdresBanku1
    {
      get { return _AdresBanku1; }
      set { _AdresBanku1 = value; }
    }
    public string AdresBanku2
    {
      get { return _AdresBanku2; }
      set { _AdresBanku2 = value; }
    }
    public string AdresBanku3
    {
      get { return _AdresBanku3; }
      set { _AdresBanku3 = value; }
    }
  }

  /// <summary>
  /// Every member is static, so one set of user details exists per process and is shared by all
  /// code that reads it. An instance of the class holds no data of its own.
  /// </summary>
  public class DaneUsera
  {
    /// <summary>
    /// Until assigned, the string fields are null and the long fields are 0.
    /// </summary>
    private static long lId;
    private static string sNazwisko;
    private static string sImie;
    private static string sStanowisko;
    private static string sLogin;
    private static long lUprawnienia;
    private static string sTypyDokumentow;

    public static long Id
    {
      get { return lId; }
      set { lId = value; }
    }
    public static string Nazwisko
    {
      get { return sNazwisko; }
      set { sNazwisko = value; }
    }
    public static string Imie
    {
      get { return sImie; }
      set { sImie = value; }
    }
    public static string Stanowisko
    {
      get { return sStanowisko; }
      set { sStanowisko = value; }
    }
    public static string Login
    {
      get { return sLogin; }
      set { sLogin = value; }
    }
    public static string DostepneTypyDokumentow
    {
      get { return sTypyDokumentow; }
      set { sTypyDokumentow = value; }
    }

    public static long Uprawnienia
    {
      get { return lUprawnienia; }
      set { lUprawnienia = value; }
    }

  }
}
