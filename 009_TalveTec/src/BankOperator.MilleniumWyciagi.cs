/*
 * Imports a bank statement text file into SQL Server by parsing its tagged lines (:25:,
 * :28:/:28C:, :60:/:60F:, :61:, :86:, :62F:, :63:, :64:) in one pass. Statement-level values
 * (account, statement number, currency, date) are kept in locals and combined with each :61:
 * amount and its :86: detail text into one row of the session temp table #sm.
 * UstawParametryPozycji fills the shared insert command's parameters for every row. Afterwards the
 * rows go to sp_KONWERTUJ_POZYCJE_WYCIAGOW and #sm is dropped. Progress and errors reach the
 * caller through the passed delegate.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;

namespace TalveTec
{
  internal partial class BankOperator
  {
    internal partial class Millenium
    {
      /// <summary>
      /// Returns 2 without touching the database when sPlik does not exist, 1 after any exception,
      /// and 0 once the stored procedure and the drop of #sm succeed. Before returning 1 the
      /// message is sent to del with code 1. del is invoked by reflection with a string and an int,
      /// so its target must take exactly those two arguments. iStatus goes unchanged to the stored
      /// procedure and also selects the date mode. idSystemu picks the tbl_WybraneSystemy row and
      /// is stored in every row.
      /// </summary>
      public int PobierzDaneWyciagu(Delegate del, int iStatus, E_Kodowanie eKod, int idSystemu)
      {
        // sData becomes DataWyc on each row. It holds the opening date from :60:/:60F:. It takes a
        // :61: booking date before any :60 line or under StornoDate, and the :62F: closing date
        // after that line.
        string sData = "";
        // IloscPLN counts entries in PLN and IloscZL all other currencies. Both grow for every
        // entry reached, including those whose insert is skipped.
        int IloscPLN = 0;
        int IloscZL = 0;
        // ds is the number found between two "xxx" markers in the name text. It is written as
        // @IdPozycji and is 0 when missing or not an integer.
        int ds = 0;
        // While ZlSet is true the current entry is not inserted. :64: and an all-zero amount set
        // it, and every :61: clears it.
        bool ZlSet = false;
        // KontoSet is true while a parsed :61: has not been written yet. A :86: block clears it
        // because that block writes the row itself.
        bool KontoSet = false;
        // Holds the highest #sm id at the last :62F:, so each date update reaches only rows added
        // after it.
        int MaxId = 0;
        bool Enter = false;
        bool StornoDate = false;

        if (!FileOperator.CzySciezkaIstnieje(sPlik)) return 2;

        // One connection serves the whole import because #sm is a session temp table: it is
        // created, filled, read by the stored procedure and dropped on this connection.
        SqlConnection cnn = new SqlConnection(WelvaNex.CurrCnnStr);
        string sql = BankOperator.HashSMCreate();

        SqlCommand cmd = null;
        try
        {
          cnn.Open();
          // Only active mappings (akt = 1) are loaded. Each :86: block looks up KontoFirmy in
          // their OdpowiednikTekstowy column.
          SqlDataAdapter adp = new SqlDataAdapter("select * from tbl_MapowanieKont where akt = 1", cnn);
          DataSet ds1 = new DataSet();
          adp.Fill(ds1, "Konta");
          // sign(status & 32768) gives 1 when bit 32768 of the system's status is set, else 0.
          // Enter then joins :86: continuation lines with "<ENTER>". With no row for idSystemu,
          // ExecuteScalar returns null and s_id.ToString() throws, so the import ends through the
          // catch with 1.
          cmd = new SqlCommand("select sign(status & 32768) as Enter from tbl_WybraneSystemy where id = " + idSystemu.ToString(), cnn); // HB Premium !!!
          object s_id = cmd.ExecuteScalar();
          Enter = s_id.ToString() == "1";
          // Bit 262144 of iStatus turns on StornoDate. :62F: then no longer rewrites dates, and
          // each :61: puts its own booking date into sData.
          StornoDate = (iStatus & 262144) > 0;

          // The SQL from HashSMCreate runs before any insert, since every later statement targets
          // #sm. The 6000-second timeout covers all commands until it is changed before the stored
          // procedure.
          cmd.CommandText = sql;
          cmd.CommandTimeout = 6000;
          cmd.ExecuteNonQuery();

          TextReader sr = new StreamReader(sPlik, System.Text.Encoding.Default);
          string line = "";
          string sWaluta = "PLN";
          string KontoFirmy = "";
          string sDataOperacji = "";
          string s64B = "";
          string Kwota = "";
          string Nazwa = "";
          string NrKontr = "";
          string NrWyc = "";
          string Tytul = "";
          bool b60 = false;
          string Total = "";
          // Every line, the first included, is appended after a "\n", so the whole file sits in
          // one string that is split again below.
          while ((line = sr.ReadLine()) != null)
          {
            if (eKod == E_Kodowanie.CP852) line = BankOperator.conwertZ852(line);
            Total += "\n" + line;
          }
          if (Total.Length > 2) // pierwszy znak jest 1-SiG
          {
            Total = MySubstring(Total, 1); // kasuje pierwszy znak
            Total = Total.Replace("\u0001", "");
            Total = Total.Replace("\r", "");
          }
          string[] aFilePropTmp = Total.Split("\n".ToCharArray());
          // i is also advanced inside the :61: and :86: handlers to consume continuation lines.
          // Each handler steps i back by one before leaving, so this loop's i++ lands on the next
          // tag line.
          for (int i = 1; i < aFilePropTmp.Length; i++)
          {
            // Padding to at least five characters makes a blank line compare as spaces against
            // every tag and gives the 4- and 5-character prefix reads text to read.
            if (aFilePropTmp[i].Length < 5) aFilePropTmp[i] += "     ";
            if (MySubstring(aFilePropTmp[i], 0, 4) == ":25:") // Konto Firmy
            {
              // Example: ":25:/12345678" becomes "12345678". Without apostrophes, the value can
              // sit inside the quoted DataTable.Select filter used later.
              KontoFirmy = aFilePropTmp[i].Replace(":25:", "");
              KontoFirmy = KontoFirmy.Replace("/", "");
              KontoFirmy = KontoFirmy.Replace("'", "");
            }
            if (MySubstring(aFilePropTmp[i], 0, 4) == ":28:") // Numer wyciągu
            {
              // Example: ":28C:00012/001" splits into "00012" and "001", and trimming gives "12".
              // An all-zero number trims to "" and is written as "0". A ":28C:" line fails the
              // 4-character ":28:" test, so only one branch handles it.
              string[] aNrWyc = aFilePropTmp[i].Replace(":28:", "").Split("/".ToCharArray());
              NrWyc = aNrWyc[0].TrimStart("0".ToCharArray());
            }
            if (MySubstring(aFilePropTmp[i], 0, 5) == ":28C:") // Numer wyciągu
            {
              string[] aNrWyc = aFilePropTmp[i].Replace(":28C:", "").Split("/".ToCharArray());
              NrWyc = aNrWyc[0].TrimStart("0".ToCharArray());
            }
            if (MySubstring(aFilePropTmp[i], 0, 4) == ":63:") //  - nr pozycji
            {
              // s64B, everything after the tag, becomes @Dodatkowe. Markers ending in 63 inside a
              // :86: block overwrite it.
              s64B = MySubstring(aFilePropTmp[i], 4);
            }
            if (MySubstring(aFilePropTmp[i], 0, 4) == ":60:") // ... M 10611 22 PLN B ...
            {
              b60 = true;
              // The date is yymmdd at 5, turned into yyyy-mm-dd. The currency follows at 11.
              if (MySubstring(aFilePropTmp[i], 5, 3) != "201") // Saldo poczatkowe jest ujemne  :60:,00A111012PLNxxx
                sData = "20" + MySubstring(aFilePropTmp[i], 5, 2) + "-" + MySubstring(aFilePropTmp[i], 7, 2) + "-" + MySubstring(aFilePropTmp[i], 9, 2);
              else
                sData = "20" + MySubstring(aFilePropTmp[i], 5, 2) + "-" + MySubstring(aFilePropTmp[i], 7, 2) + "-" + MySubstring(aFilePropTmp[i], 9, 2);
              sWaluta = MySubstring(aFilePropTmp[i], 11, 3);
            }
            // ":60F:" needs its own test because its first four characters are ":60F", not ":60:".
            // Apostrophes are removed before every read here. Setting b60 stops later :61: lines
            // from replacing sData with their booking dates.
            if (MySubstring(aFilePropTmp[i], 0, 5) == ":60F:") // ... M 10611 22 PLN B ... ze stopki (AHK)
            {
              b60 = true;
              // IndexOf searches indexes 5 to 11 for '-'. In ":60F:C2015-11-24PLN" it finds '-' at
              // 10, so sData is the ready "2015-11-24" read from 6 and the currency is "PLN" read
              // from 16. In ":60F:C151124PLN" there is no '-', so digits at 6, 8 and 10 give
              // "2015-11-24" and the currency comes from 12. A line shorter than 12 characters
              // makes this IndexOf throw, ending the import through the catch.
              if (aFilePropTmp[i].Replace("'", "").IndexOf("-", 5, 7) > 0)
              {
                sData = MySubstring(aFilePropTmp[i].Replace("'", ""), 6, 10);
                sWaluta = MySubstring(aFilePropTmp[i].Replace("'", ""), 16, 3);
              }
              else
              {
                if (MySubstring(aFilePropTmp[i].Replace("'", ""), 6, 3) != "201") // Saldo poczatkowe jest ujemne  :60:,00A111012PLNxxx
                  sData = "20" + MySubstring(aFilePropTmp[i].Replace("'", ""), 6, 2) + "-" + MySubstring(aFilePropTmp[i].Replace("'", ""), 8, 2) + "-" + MySubstring(aFilePropTmp[i].Replace("'", ""), 10, 2);
                else
                  sData = "20" + MySubstring(aFilePropTmp[i].Replace("'", ""), 6, 2) + "-" + MySubstring(aFilePropTmp[i].Replace("'", ""), 8, 2) + "-" + MySubstring(aFilePropTmp[i].Replace("'", ""), 10, 2);
                sWaluta = MySubstring(aFilePropTmp[i].Replace("'", ""), 12, 3);
              }
            }
            // Read from 6: ":62F:C151130PLN" gives "2015-11-30". After the update, sData keeps
            // this closing date for rows written before the next :60 or :60F: line.
            if (MySubstring(aFilePropTmp[i], 0, 5) == ":62F:") // ... M 10611 22 PLN B ... ze stopki
            {
              if (MySubstring(aFilePropTmp[i], 6, 3) != "201") // Saldo końcowe jest ujemne  :62:,00A111012PLNxxx
                sData = "20" + MySubstring(aFilePropTmp[i], 6, 2) + "-" + MySubstring(aFilePropTmp[i], 8, 2) + "-" + MySubstring(aFilePropTmp[i], 10, 2);
              else
                sData = "20" + MySubstring(aFilePropTmp[i], 6, 2) + "-" + MySubstring(aFilePropTmp[i], 8, 2) + "-" + MySubstring(aFilePropTmp[i], 10, 2);
              if (!StornoDate)
              {
                // Skipped under StornoDate, so rows keep the booking dates they were written with.
                sql = "update #sm set DataWyc = @DataWyc where id > " + MaxId.ToString();
                cmd.CommandText = sql;
                cmd.Parameters.Clear();
                cmd.Parameters.AddWithValue("@DataWyc", sData);
                cmd.ExecuteNonQuery();
              }
              // MaxId is the highest id in #sm so far. The next :62F: updates only rows
              // with a higher id, so each statement's rows get that statement's closing date.
              cmd.CommandText = "select isnull(max(id), 0) from #sm";
              MaxId = Convert.ToInt32(cmd.ExecuteScalar());
            }
            // ZlSet stays true until the next :61: clears it. So an entry still pending at the end
            // of the file after a :64: is counted but not inserted.
            if (MySubstring(aFilePropTmp[i], 0, 4) == ":64:") // Sprawdza czy Waluatowa pozycja jest OK.
            {
              ZlSet = true;
            }

            // Runs once per consecutive :61: line. Each pass first writes the previous entry if no
            // :86: block wrote it. It then decodes this line's date, sign and amount into the
            // shared locals used by the next write.
            while (MySubstring(aFilePropTmp[i], 0, 4) == ":61:")
            {
              // Example: ":61:151124..." gives "2015-11-24" from the six digits at 4.
              if (MySubstring(aFilePropTmp[i], 4, 3) != "201") // Saldo początkowe jest ujemne  :60:,00A111012PLNxxx
                sDataOperacji = "20" + MySubstring(aFilePropTmp[i], 4, 2) + "-" + MySubstring(aFilePropTmp[i], 6, 2) + "-" + MySubstring(aFilePropTmp[i], 8, 2);
              else
                sDataOperacji = "20" + MySubstring(aFilePropTmp[i], 4, 2) + "-" + MySubstring(aFilePropTmp[i], 6, 2) + "-" + MySubstring(aFilePropTmp[i], 8, 2);
              if (StornoDate) sData = sDataOperacji;
              // KontoSet here means the previous :61: had no :86: block. It is written now with
              // Tytul empty, ds 0, and whatever Nazwa, NrKontr and s64B were left from earlier
              // lines.
              if (KontoSet)
              {
                sql = "set nocount on set dateformat ymd insert into #sm" +
                      " (IdSystemu, Kwota,Kontrahent,Szczegol,Waluta,KontoKontrahenta,IdPozycji,DataWyc,NrWyc,KontoFirmy,Dodatkowe)" +
                      " values (@IdSystemu,@Kwota,@Kontrahent,@Szczegol,@Waluta,@KontoKontrahenta,@IdPozycji,@DataWyc,@NrWyc,@KontoFirmy,@Dodatkowe)";
                cmd.CommandText = sql;
                UstawParametryPozycji(cmd, idSystemu, Kwota, BankOperator.MySubstring(Tytul, 0, 8000), BankOperator.MySubstring(Nazwa, 0, 8000),
                  sWaluta, NrKontr, ds, sData, (NrWyc == "" ? "0" : NrWyc), KontoFirmy, s64B);
                if (!ZlSet)
                {
                  if (Kwota != "") cmd.ExecuteNonQuery();
                }
                if (sWaluta == "PLN")
                  IloscPLN++;
                else
                  IloscZL++;
              }
              // Until a :60: or :60F: line has been seen, each :61: booking date becomes the
              // statement date. b60 is never reset, so after that line the opening date governs.
              if (!b60)
              {
                if (MySubstring(aFilePropTmp[i], 4, 3) != "201") // Saldo początkowe jest ujemne  :60:,00A111012PLNxxx
                  sData = "20" + MySubstring(aFilePropTmp[i], 4, 2) + "-" + MySubstring(aFilePropTmp[i], 6, 2) + "-" + MySubstring(aFilePropTmp[i], 8, 2);
                else
                  sData = "20" + MySubstring(aFilePropTmp[i], 4, 2) + "-" + MySubstring(aFilePropTmp[i], 6, 2) + "-" + MySubstring(aFilePropTmp[i], 8, 2);
              }
              // The code is read at 14, after the six-digit date at 4 and four more characters. An
              // "N" in the two-character code is replaced by its first character, so "DN" reads as
              // "DD". Example: in ":61:1511241124D1234,56NTRF", sKod is "D1", a debit.
              string sKod = MySubstring(aFilePropTmp[i], 14, 2).Replace("N", MySubstring(aFilePropTmp[i], 14, 1));
              Tytul = "";
              ds = 0;
              KontoSet = true;
              ZlSet = false;
              bool sSelected = false;
              string Sign = "";
              // The blocks below try the code layouts in turn. Sign "1" marks a debit, "0" a
              // credit and "B" a code not yet recognised. sSelected stops later blocks once one
              // layout matches.
              if (MySubstring(sKod, 0, 1) == "D") Sign = "1"; else Sign = "B";
              if (Sign != "B") // POLECENIE RTGS [B]
              {
                // With a second D the amount starts at 16, otherwise at 15. A length of comma
                // index minus 13 or 12 ends the read two characters after the comma. In
                // ":61:1511241124D1234,56NTRF" the comma is at 19, so 7 characters from 15 give
                // "1234,56". The letters R, P, F, Y, K and spaces are then removed.
                if (MySubstring(sKod, 1, 1) == "D")
                {
                  Kwota = MySubstring(aFilePropTmp[i], 16, aFilePropTmp[i].IndexOf(",", 16) - 13);
                  Kwota = Kwota.Replace("-", "");
                  Kwota = Kwota.Replace(".", "");
                }
                else
                {
                  Kwota = MySubstring(aFilePropTmp[i], 15, aFilePropTmp[i].IndexOf(",", 15) - 12);
                  Kwota = Kwota.Replace("R", "");
                  Kwota = Kwota.Replace("P", "");
                  Kwota = Kwota.Replace("F", "");
                  Kwota = Kwota.Replace("Y", "");
                  Kwota = Kwota.Replace("K", "");
                  Kwota = Kwota.Replace(" ", "");
                }
                sSelected = true;
              }
              if (!sSelected)
              {
                // Credits use the same two starting positions. From the 15-based read, only R, P,
                // F, D and spaces are removed.
                if (MySubstring(sKod, 0, 1) == "C") Sign = "0"; else Sign = "B";
                if (Sign != "B") // POLECENIE RTGS [B]
                {
                  if (MySubstring(sKod, 1, 1) == "C")
                  {
                    Kwota = MySubstring(aFilePropTmp[i], 16, aFilePropTmp[i].IndexOf(",", 16) - 13);
                    Kwota = Kwota.Replace(".", "");
                  }
                  else
                  {
                    Kwota = MySubstring(aFilePropTmp[i], 15, aFilePropTmp[i].IndexOf(",", 15) - 12);
                    Kwota = Kwota.Replace("R", "");
                    Kwota = Kwota.Replace("P", "");
                    Kwota = Kwota.Replace("F", "");
                    Kwota = Kwota.Replace("D", "");
                    Kwota = Kwota.Replace(" ", "");
                  }
                  sSelected = true;
                }
              }
              if (!sSelected)
              {
                // Reached when position 14 holds neither D nor C. An "N" there is replaced by the
                // character at 15, so "ND" becomes "DD" and the amount is read from 16.
                sKod = MySubstring(aFilePropTmp[i], 14, 2).Replace("N", MySubstring(aFilePropTmp[i], 15, 1));
                if (MySubstring(sKod, 0, 1) == "D") Sign = "1"; else Sign = "B";
                if (Sign != "B") // POLECENIE RTGS [B]
                {
                  if (MySubstring(sKod, 1, 1) == "D")
                    Kwota = MySubstring(aFilePropTmp[i], 16, aFilePropTmp[i].IndexOf(",", 16) - 13);
                  else
                  {
                    Kwota = MySubstring(aFilePropTmp[i], 15, aFilePropTmp[i].IndexOf(",", 15) - 12);
                    Kwota = Kwota.Replace("R", "");
                  }
                  sSelected = true;
                }
              }
              if (!sSelected)
              {
                // The same credit test, applied to the code rebuilt above.
                if (MySubstring(sKod, 0, 1) == "C") Sign = "0"; else Sign = "B";
                if (Sign != "B") // POLECENIE RTGS [B]
                {
                  if (MySubstring(sKod, 1, 1) == "C")
                    Kwota = MySubstring(aFilePropTmp[i], 16, aFilePropTmp[i].IndexOf(",", 16) - 13);
                  else
                  {
                    Kwota = MySubstring(aFilePropTmp[i], 15, aFilePropTmp[i].IndexOf(",", 15) - 12);
                    Kwota = Kwota.Replace("R", "");
                  }
                  sSelected = true;
                }
              }

              // Fallback for lines whose code starts at 10, used only when an N is among
              // characters 10 and 11. "CN" reads as "CC", and the amount then starts at 12.
              if (!sSelected)
              {
                Sign = "B";
                string sTmp = MySubstring(aFilePropTmp[i], 10, 2);
                if (sTmp.IndexOf("N") >= 0)
                {
                  // 61:151124C0,00N428NONREF
                  sKod = MySubstring(aFilePropTmp[i], 10, 2).Replace("N", MySubstring(aFilePropTmp[i], 10, 1));
                  if (MySubstring(sKod, 0, 1) == "D") Sign = "1";
                  if (MySubstring(sKod, 0, 1) == "C") Sign = "0";
                  if (Sign != "B")
                  {
                    Kwota = MySubstring(aFilePropTmp[i], 12, aFilePropTmp[i].IndexOf(",", 12) - 9);
                    sSelected = true;
                  }
                }
              }
              // Handles a single-letter code at 10. For ":61:151124C150,00NTRF" the comma is at
              // 14, so 14 - 8 = 6 characters from 11 give "150,00" with Sign "0". If the read is
              // empty, the text from 11 goes to KwotaDoZnaku instead.
              if (!sSelected)
              {
                Sign = "B";
                sKod = MySubstring(aFilePropTmp[i], 10, 1);
                if (MySubstring(sKod, 0, 1) == "D") Sign = "1";
                if (MySubstring(sKod, 0, 1) == "C") Sign = "0";
                if (Sign != "B")
                {
                  Kwota = MySubstring(aFilePropTmp[i], 11, aFilePropTmp[i].IndexOf(",", 12) - 8);
                  Kwota = Kwota.Replace("R", "");
                  if (Kwota == "")
                  {
                    Kwota = KwotaDoZnaku(MySubstring(aFilePropTmp[i], 11));
                  }
                  Kwota = Kwota.Replace(" ", "");
                  sSelected = true;
                }
              }
              // Last resort: the sign comes from the character at 15, "-" meaning debit and
              // anything else credit, so this block always selects. It also resets sData from the
              // line's own date, even after a :60 line.
              if (!sSelected)
              {
                Sign = "B";
                sKod = MySubstring(aFilePropTmp[i], 14, 2);
                if (MySubstring(sKod, 1, 1) == "-") Sign = "1"; else Sign = "0";
                if (MySubstring(aFilePropTmp[i], 4, 3) != "201") // Saldo początkowe jest ujemne  :60:,00A111012PLNxxx
                  sData = "20" + MySubstring(aFilePropTmp[i], 4, 2) + "-" + MySubstring(aFilePropTmp[i], 6, 2) + "-" + MySubstring(aFilePropTmp[i], 8, 2);
                else
                  sData = "20" + MySubstring(aFilePropTmp[i], 4, 2) + "-" + MySubstring(aFilePropTmp[i], 6, 2) + "-" + MySubstring(aFilePropTmp[i], 8, 2);
                if (Sign != "B") // POLECENIE RTGS [B]
                {
                  Kwota = MySubstring(aFilePropTmp[i], 16, aFilePropTmp[i].IndexOf(",", 12) - 13);
                  Kwota = Kwota.Replace(" ", "");
                  Kwota = Kwota.Replace(".", "");
                  sSelected = true;
                }
              }
              // A D or C left at the front of the amount overrides the sign chosen above and is
              // dropped.
              if (MySubstring(Kwota, 0, 1) == "D")
              {
                Kwota = MySubstring(Kwota, 1);
                Sign = "1";
              }
              if (MySubstring(Kwota, 0, 1) == "C")
              {
                Kwota = MySubstring(Kwota, 1);
                Sign = "0";
              }
              Kwota = KwotaDoZnaku(Kwota);
              if (Sign == "1") Kwota = "-" + Kwota;
              // After the debit minus is added, commas become dots and leading zeros are stripped,
              // so "0.50" becomes ".50". Only an unsigned amount made of nothing but zeros ends
              // empty. It is stored as "0" with ZlSet on, so that entry is counted but not
              // inserted.
              Kwota = Kwota.Replace(",", ".");
              Kwota = Kwota.TrimStart("0".ToCharArray());
              if (Kwota == "")
              {
                Kwota = "0";
                ZlSet = true;
              }

              // Skips this :61:'s continuation lines, which do not start with ':'. A following
              // :61: repeats this loop, and a :86: leaves it for the handler below on the same i.
              // Any other tag, or the end of the file, steps i back one so the outer i++ lands on
              // that tag.
              i++;
              while (i < aFilePropTmp.Length && MySubstring(aFilePropTmp[i], 0, 1) != ":") i++;
              if (i >= aFilePropTmp.Length || (MySubstring(aFilePropTmp[i], 0, 4) != ":61:" && MySubstring(aFilePropTmp[i], 0, 4) != ":86:")) { i--; break; }
            }
            // Gathers the detail text and extracts name, title, counterparty account and extras
            // from it. It then writes one row with the amount and dates left by the latest :61:.
            if (MySubstring(aFilePropTmp[i], 0, 4) == ":86:") // SZCZEGOLY
            {
              KontoSet = false;
              // A bare ":86:020" is blanked, so the detail text starts with its continuation lines
              // instead of "020".
              if (aFilePropTmp[i] == ":86:020") aFilePropTmp[i] = "xxxx";
              string sLiniaS = MySubstring(aFilePropTmp[i], 4);
              i++;
              // Continuation lines run until a line that starts with ':' once any ":86:" in it is
              // removed. With Enter set, each is joined after an "<ENTER>" marker; otherwise they
              // are joined directly.
              while (i < aFilePropTmp.Length && MySubstring(aFilePropTmp[i].Replace(":86:", ""), 0, 1) != ":")
              {
                aFilePropTmp[i] = aFilePropTmp[i].Replace(":86:", "");
                if (Enter)
                {
                  sLiniaS = sLiniaS + "<ENTER>" + aFilePropTmp[i];
                }
                else
                {
                  sLiniaS += aFilePropTmp[i];
                }
                i++;
              }
              // Quotes are removed, then the listed characters are replaced by Polish letters
              // before any marker search.
              sLiniaS = sLiniaS.Replace("'", "");
              sLiniaS = sLiniaS.Replace("\"", "");
              sLiniaS = sLiniaS.Replace("ŕ", "Ó");
              sLiniaS = sLiniaS.Replace("¡", "Ą");
              sLiniaS = sLiniaS.Replace("¤", "Ą");
              sLiniaS = sLiniaS.Replace("¦", "Ś");
              sLiniaS = sLiniaS.Replace("¨", "Ę");
              sLiniaS = sLiniaS.Replace("©", "ę");
              sLiniaS = sLiniaS.Replace("ť", "Ł");
              sLiniaS = sLiniaS.Replace("\u0088", "ł");
              sLiniaS = sLiniaS.Replace("\u0098", "ś");
              sLiniaS = sLiniaS.Replace("ă", "Ń");
              // i goes back to the last consumed line so the outer i++ reaches the next tag.
              i--;
              Nazwa = sLiniaS;
              Tytul = sLiniaS;
              // Text that splits into exactly 12 parts on '?' gives a first guess: part 11 as
              // Nazwa, parts 9 and 10 as Tytul, and the last 32 characters of part 8, spaces
              // removed, as NrKontr. A part 8 shorter than 32 leaves NrKontr as it was. The marker
              // searches below overwrite these whenever they match.
              string[] aTmp = sLiniaS.Split("?".ToCharArray());
              if (aTmp.Length == 12)
              {
                Nazwa = aTmp[11];
                Tytul = aTmp[9] + " " + aTmp[10];
                if (aTmp[8].Length >= 32)
                {
                  NrKontr = aTmp[8].Substring(aTmp[8].Length - 32).Replace(" ", "");
                }
              }

              // The Nazwa searches run in a fixed order and each match overwrites Nazwa, so the
              // last matching marker wins. Most tests use iPos > 0, so a marker at the very start
              // of the text is ignored; the ">20" test accepts position 0.
              int iPos = sLiniaS.ToUpper().IndexOf("TYT.:");
              if (iPos > 0)
              {
                int iPos2 = sLiniaS.ToUpper().IndexOf("TNR:");
                if (iPos2 > iPos)
                {
                  Nazwa = MySubstring(sLiniaS, iPos, iPos2 - iPos);
                }
                else
                {
                  Nazwa = MySubstring(sLiniaS, iPos);
                }
                Nazwa = Nazwa.Replace("TYT.:", "");
                Nazwa = Nazwa.Replace(";", "").Trim();
              }
              iPos = sLiniaS.ToUpper().IndexOf("/REMI/");
              if (iPos > 0)
              {
                int iPos2 = sLiniaS.ToUpper().IndexOf("//", iPos);
                if (iPos2 > iPos)
                {
                  Nazwa = MySubstring(sLiniaS, iPos, iPos2 - iPos);
                }
                else
                {
                  Nazwa = MySubstring(sLiniaS, iPos);
                }
                Nazwa = Nazwa.Replace("/REMI/", "");
                Nazwa = Nazwa.Replace("//", "").Trim();
              }
              iPos = sLiniaS.ToUpper().IndexOf("/PY/");
              if (iPos > 0)
              {
                int iPos2 = sLiniaS.ToUpper().IndexOf("/OB/", iPos);
                if (iPos2 > iPos)
                {
                  Nazwa = MySubstring(sLiniaS, iPos, iPos2 - iPos);
                }
                else
                {
                  Nazwa = MySubstring(sLiniaS, iPos);
                }
                Nazwa = Nazwa.Replace("/PY/", "");
                Nazwa = Nazwa.Replace("/OB/", "").Trim();
              }
              // Takes everything from TYTUŁEM.: on, keyword included.
              iPos = sLiniaS.ToUpper().IndexOf("TYTUŁEM.:");
              if (iPos > 0) Nazwa = MySubstring(sLiniaS, iPos);

              // Each "63" marker, with prefix ^, ~, ?, >, < or +, sets s64B to all text after it.
              // A family tested later overrides an earlier one.
              iPos = sLiniaS.ToUpper().IndexOf("^63");
              if (iPos > 0)
              {
                s64B = MySubstring(sLiniaS, iPos + 3);
              }
              // The name runs from after ^20 to ^32, or to the end without ^32. Sub-markers ^21 to
              // ^25 and leftover carets are then removed, so the name lines run together.
              iPos = sLiniaS.ToUpper().IndexOf("^20");
              if (iPos > 0)
              {
                int iPos2 = sLiniaS.ToUpper().IndexOf("^20");
                int iPos3 = sLiniaS.ToUpper().IndexOf("^32");
                if (iPos3 > iPos2)
                {
                  Nazwa = MySubstring(sLiniaS, iPos2 + 3, iPos3 - iPos2 - 3);
                }
                else
                {
                  Nazwa = MySubstring(sLiniaS, iPos2 + 3);
                }
                Nazwa = Nazwa.Replace("^20", "");
                Nazwa = Nazwa.Replace("^21", "");
                Nazwa = Nazwa.Replace("^22", "");
                Nazwa = Nazwa.Replace("^23", "");
                Nazwa = Nazwa.Replace("^24", "");
                Nazwa = Nazwa.Replace("^25", "");
                Nazwa = Nazwa.Replace("^", "");
              }
              iPos = sLiniaS.ToUpper().IndexOf("~63");
              if (iPos > 0)
              {
                s64B = MySubstring(sLiniaS, iPos + 3);
              }
              // The ~20 name ends at the first of ~28, ~29, ~30, ~31 or ~32 found, tried in that
              // order.
              iPos = sLiniaS.ToUpper().IndexOf("~20");
              if (iPos > 0)
              {
                int iPos2 = sLiniaS.ToUpper().IndexOf("~20");
                int iPos3 = sLiniaS.ToUpper().IndexOf("~28");
                if (iPos3 == -1) iPos3 = sLiniaS.ToUpper().IndexOf("~29");
                if (iPos3 == -1) iPos3 = sLiniaS.ToUpper().IndexOf("~30");
                if (iPos3 == -1) iPos3 = sLiniaS.ToUpper().IndexOf("~31");
                if (iPos3 == -1) iPos3 = sLiniaS.ToUpper().IndexOf("~32");
                if (iPos3 > iPos2)
                {
                  Nazwa = MySubstring(sLiniaS, iPos2 + 3, iPos3 - iPos2 - 3);
                }
                else
                {
                  Nazwa = MySubstring(sLiniaS, iPos2 + 3);
                }
                Nazwa = Nazwa.Replace("~20", "");
                Nazwa = Nazwa.Replace("~21", "");
                Nazwa = Nazwa.Replace("~22", "");
                Nazwa = Nazwa.Replace("~23", "");
                Nazwa = Nazwa.Replace("~24", "");
                Nazwa = Nazwa.Replace("~25", "");
                Nazwa = Nazwa.Replace("~", "");
              }
              iPos = sLiniaS.ToUpper().IndexOf("?63");
              if (iPos > 0)
              {
                s64B = MySubstring(sLiniaS, iPos + 3);
              }
              iPos = sLiniaS.ToUpper().IndexOf("?26");
              if (iPos > 0)
              {
                int iPos2 = sLiniaS.ToUpper().IndexOf("?26");
                int iPos3 = sLiniaS.ToUpper().IndexOf("?29");
                if (iPos3 > iPos2)
                {
                  Nazwa = MySubstring(sLiniaS, iPos2 + 3, iPos3 - iPos2 - 3);
                }
                else
                {
                  Nazwa = MySubstring(sLiniaS, iPos2 + 3);
                }
                Nazwa = Nazwa.Replace("?26", "");
                Nazwa = Nazwa.Replace("?27", "");
                Nazwa = Nazwa.Replace("?28", "");
                Nazwa = Nazwa.Replace("?29", "");
                Nazwa = Nazwa.Replace("?", "");
              }
              iPos = sLiniaS.ToUpper().IndexOf(">63");
              if (iPos > 0)
              {
                s64B = MySubstring(sLiniaS, iPos + 3);
              }
              // The >20 name ends at >30, or at >31 when >30 is missing or at position 0.
              iPos = sLiniaS.ToUpper().IndexOf(">20");
              if (iPos >= 0)
              {
                int iPos2 = sLiniaS.ToUpper().IndexOf(">20");
                int iPos3 = sLiniaS.ToUpper().IndexOf(">30");
                if (iPos3 < 1) iPos3 = sLiniaS.ToUpper().IndexOf(">31");
                if (iPos3 > iPos2)
                {
                  Nazwa = MySubstring(sLiniaS, iPos2 + 3, iPos3 - iPos2 - 3);
                }
                else
                {
                  Nazwa = MySubstring(sLiniaS, iPos2 + 3);
                }
                Nazwa = Nazwa.Replace(">20", "");
                Nazwa = Nazwa.Replace(">21", "");
                Nazwa = Nazwa.Replace(">22", "");
                Nazwa = Nazwa.Replace(">23", "");
                Nazwa = Nazwa.Replace(">24", "");
                Nazwa = Nazwa.Replace(">25", "");
                Nazwa = Nazwa.Replace(">", "");
              }
              iPos = sLiniaS.ToUpper().IndexOf("<63");
              if (iPos > 0)
              {
                s64B = MySubstring(sLiniaS, iPos + 3);
              }
              // Although <20 triggers this block, the name is read from after <22 up to <27, else
              // up to <30, else to the end.
              iPos = sLiniaS.ToUpper().IndexOf("<20");
              if (iPos > 0)
              {
                int iPos2 = sLiniaS.ToUpper().IndexOf("<22");
                int iPos3 = sLiniaS.ToUpper().IndexOf("<27");
                if (iPos3 > iPos2)
                {
                  Nazwa = MySubstring(sLiniaS, iPos2 + 3, iPos3 - iPos2 - 3);
                }
                else
                {
                  iPos3 = sLiniaS.ToUpper().IndexOf("<30");
                  if (iPos3 > iPos2)
                  {
                    Nazwa = MySubstring(sLiniaS, iPos2 + 3, iPos3 - iPos2 - 3);
                  }
                  else
                  {
                    Nazwa = MySubstring(sLiniaS, iPos2 + 3);
                  }
                }
                Nazwa = Nazwa.Replace("<20", "");
                Nazwa = Nazwa.Replace("<21", "");
                Nazwa = Nazwa.Replace("<22", "");
                Nazwa = Nazwa.Replace("<23", "");
                Nazwa = Nazwa.Replace("<24", "");
                Nazwa = Nazwa.Replace("<25", "");
                Nazwa = Nazwa.Replace("<26", "");
                Nazwa = Nazwa.Replace("<", "");
              }
              iPos = sLiniaS.ToUpper().IndexOf("+63");
              if (iPos > 0)
              {
                s64B = MySubstring(sLiniaS, iPos + 3);
              }
              iPos = sLiniaS.ToUpper().IndexOf("+20");
              if (iPos > 0)
              {
                int iPos2 = sLiniaS.ToUpper().IndexOf("+20");
                int iPos3 = sLiniaS.ToUpper().IndexOf("+30");
                if (iPos3 == -1) iPos3 = sLiniaS.ToUpper().IndexOf("+30");
                if (iPos3 > iPos2)
                {
                  Nazwa = MySubstring(sLiniaS, iPos2 + 3, iPos3 - iPos2 - 3);
                }
                else
                {
                  Nazwa = MySubstring(sLiniaS, iPos2 + 3);
                }
                Nazwa = Nazwa.Replace("+20", "");
                Nazwa = Nazwa.Replace("+21", "");
                Nazwa = Nazwa.Replace("+22", "");
                Nazwa = Nazwa.Replace("+23", "");
                Nazwa = Nazwa.Replace("+24", "");
                Nazwa = Nazwa.Replace("+25", "");
                Nazwa = Nazwa.Replace("+", "");
              }
              // Double spaces are collapsed in one pass, so a run of three or four spaces still
              // leaves two.
              Nazwa = Nazwa.Trim();
              Nazwa = Nazwa.Replace("  ", " ");

              // The Tytul searches also run in order, with later matches overwriting earlier ones.
              // OD: and DLA: read up to TYT.: or to the end.
              iPos = sLiniaS.ToUpper().IndexOf("OD:");
              if (iPos > 0)
              {
                int iPos2 = sLiniaS.ToUpper().IndexOf("TYT.:");
                if (iPos2 > iPos)
                {
                  Tytul = MySubstring(sLiniaS, iPos, iPos2 - iPos);
                }
                else
                {
                  Tytul = MySubstring(sLiniaS, iPos);
                }
                Tytul = Tytul.Replace("OD:", "");
                Tytul = Tytul.Replace(";", "").Trim();
              }
              iPos = sLiniaS.ToUpper().IndexOf("DLA:");
              if (iPos > 0)
              {
                int iPos2 = sLiniaS.ToUpper().IndexOf("TYT.:");
                if (iPos2 > iPos)
                {
                  Tytul = MySubstring(sLiniaS, iPos, iPos2 - iPos);
                }
                else
                {
                  Tytul = MySubstring(sLiniaS, iPos);
                }
                Tytul = Tytul.Replace("DLA:", "");
                Tytul = Tytul.Replace(";", "").Trim();
              }
              iPos = sLiniaS.ToUpper().IndexOf("/BENM/");
              if (iPos > -1)
              {
                int iPos2 = sLiniaS.ToUpper().IndexOf("//", iPos);
                if (iPos2 > iPos)
                {
                  Tytul = MySubstring(sLiniaS, iPos, iPos2 - iPos);
                }
                else
                {
                  Tytul = MySubstring(sLiniaS, iPos);
                }
                Tytul = Tytul.Replace("/BENM/", "");
                Tytul = Tytul.Replace("/", "").Trim();
              }
              iPos = sLiniaS.ToUpper().IndexOf("/OB/");
              if (iPos > -1)
              {
                int iPos2 = sLiniaS.ToUpper().IndexOf("/BO/", iPos);
                if (iPos2 > iPos)
                {
                  Tytul = MySubstring(sLiniaS, iPos, iPos2 - iPos);
                }
                else
                {
                  Tytul = MySubstring(sLiniaS, iPos);
                }
                Tytul = Tytul.Replace("/OB/", "");
                Tytul = Tytul.Replace("/OB1/", "");
                Tytul = Tytul.Replace("/OB2/", "");
                Tytul = Tytul.Replace("/OB3/", "");
                Tytul = Tytul.Replace("/OB4/", "");
                Tytul = Tytul.Replace("/BO/", "").Trim();
              }
              iPos = sLiniaS.ToUpper().IndexOf("NADAWCA");
              if (iPos > -1)
              {
                // Reading starts 38 characters after the keyword, so NADAWCA at 10 starts the read
                // at 48. Math.Min keeps the IndexOf start within the string, since a start past
                // its length would throw.
                iPos += 38; // w ciągu szzegółów
                int iPos2 = sLiniaS.ToUpper().IndexOf(" TRE", Math.Min(iPos, sLiniaS.Length));
                if (iPos2 > iPos)
                {
                  Tytul = MySubstring(sLiniaS, iPos, iPos2 - iPos);
                }
                else
                {
                  Tytul = MySubstring(sLiniaS, iPos);
                }
                Tytul = Tytul.Replace("Nadawca", "");
                Tytul = Tytul.Replace(" Tre", "").Trim();
              }
              iPos = sLiniaS.ToUpper().IndexOf("ADRESAT");
              if (iPos > -1)
              {
                iPos += 38; // w ciągu szzegółów
                int iPos2 = sLiniaS.ToUpper().IndexOf(" TRE", Math.Min(iPos, sLiniaS.Length));
                if (iPos2 > iPos)
                {
                  Tytul = MySubstring(sLiniaS, iPos, iPos2 - iPos);
                }
                else
                {
                  Tytul = MySubstring(sLiniaS, iPos);
                }
                Tytul = Tytul.Replace("Adresat", "");
                Tytul = Tytul.Replace(" Tre", "").Trim();
              }
              // The ^32 title runs to ^38 or to the end, with ^33 to ^36, ^62 and leftover carets
              // removed.
              iPos = sLiniaS.ToUpper().IndexOf("^32");
              if (iPos > 0)
              {
                Tytul = MySubstring(sLiniaS, iPos + 3); // w ciągu szzegółów
                iPos = Tytul.ToUpper().IndexOf("^38");
                if (iPos > -1)
                {
                  Tytul = Tytul.Substring(0, iPos);
                }
                Tytul = Tytul.Replace("^33", "");
                Tytul = Tytul.Replace("^34", "");
                Tytul = Tytul.Replace("^35", "");
                Tytul = Tytul.Replace("^36", "");
                Tytul = Tytul.Replace("^62", "");
                Tytul = Tytul.Replace("^", "");
              }
              // ~38 gives NrKontr up to ~60, else ~62, else ~63, else the end of the text.
              iPos = sLiniaS.ToUpper().IndexOf("~38");
              if (iPos > -1)
              {
                int iPos2 = sLiniaS.ToUpper().IndexOf("~60");
                if (iPos2 == -1) iPos2 = sLiniaS.ToUpper().IndexOf("~62");
                if (iPos2 == -1) iPos2 = sLiniaS.ToUpper().IndexOf("~63");
                if (iPos2 > iPos)
                {
                  NrKontr = MySubstring(sLiniaS, iPos + 3, iPos2 - iPos - 3);
                }
                else
                {
                  NrKontr = MySubstring(sLiniaS, iPos + 3);
                }
              }
              iPos = sLiniaS.ToUpper().IndexOf("~32");
              if (iPos > 0)
              {
                int iPos2 = sLiniaS.ToUpper().IndexOf("~32");
                int iPos3 = sLiniaS.ToUpper().IndexOf("~38");
                if (iPos3 == -1) iPos3 = sLiniaS.ToUpper().IndexOf("~37");
                if (iPos3 == -1) iPos3 = sLiniaS.ToUpper().IndexOf("~36");
                if (iPos3 == -1) iPos3 = sLiniaS.ToUpper().IndexOf("~35");
                if (iPos3 == -1) iPos3 = sLiniaS.ToUpper().IndexOf("~34");
                if (iPos3 > iPos2)
                {
                  Tytul = MySubstring(sLiniaS, iPos2 + 3, iPos3 - iPos2 - 3);
                }
                else
                {
                  Tytul = MySubstring(sLiniaS, iPos2 + 3);
                }
                Tytul = Tytul.Replace("~33", "");
                Tytul = Tytul.Replace("~34", "");
                Tytul = Tytul.Replace("~35", "");
                Tytul = Tytul.Replace("~36", "");
                Tytul = Tytul.Replace("~62", "");
                Tytul = Tytul.Replace("~", "");
              }
              // The ?32 title is cut at ?30, and the ?32 to ?34 markers and question marks are
              // removed.
              iPos = sLiniaS.ToUpper().IndexOf("?32");
              if (iPos > 0)
              {
                Tytul = MySubstring(sLiniaS, iPos + 3);
                Tytul = Tytul.Replace("?33", "");
                iPos = Tytul.ToUpper().IndexOf("?30");
                if (iPos > -1)
                {
                  Tytul = Tytul.Substring(0, iPos);
                }
                Tytul = Tytul.Replace("?32", "");
                Tytul = Tytul.Replace("?33", "");
                Tytul = Tytul.Replace("?34", "");
                Tytul = Tytul.Replace("?", "");
              }
              // The >32 title is cut at >34, and the text from >31 to >32 gives NrKontr. Without
              // >32, a >34 after position 0 gives the title from there to the end.
              iPos = sLiniaS.ToUpper().IndexOf(">32");
              if (iPos > 0)
              {
                Tytul = MySubstring(sLiniaS, iPos + 3);
                Tytul = Tytul.Replace(">33", "");
                iPos = Tytul.ToUpper().IndexOf(">34");
                if (iPos > -1)
                {
                  Tytul = Tytul.Substring(0, iPos);
                }
                Tytul = Tytul.Replace(">34", "");
                Tytul = Tytul.Replace(">35", "");
                Tytul = Tytul.Replace(">36", "");
                Tytul = Tytul.Replace(">62", "");
                Tytul = Tytul.Replace(">", "");

                iPos = sLiniaS.ToUpper().IndexOf(">31");
                if (iPos >= 0)
                {
                  int iPos2 = sLiniaS.ToUpper().IndexOf(">32");
                  if (iPos2 > iPos)
                  {
                    NrKontr = MySubstring(sLiniaS, iPos + 3, iPos2 - iPos - 3);
                  }
                  else
                  {
                    NrKontr = MySubstring(sLiniaS, iPos + 3);
                  }
                }
              }
              else
              {
                iPos = sLiniaS.ToUpper().IndexOf(">34");
                if (iPos > 0)
                {
                  Tytul = MySubstring(sLiniaS, iPos + 3);
                  Tytul = Tytul.Replace(">34", "");
                  Tytul = Tytul.Replace(">35", "");
                  Tytul = Tytul.Replace(">36", "");
                  Tytul = Tytul.Replace(">62", "");
                  Tytul = Tytul.Replace(">", "");
                }
              }
              // Example: "/INFO/123/" gives NrKontr "123", the text between /INFO/ and the next
              // slash.
              iPos = sLiniaS.ToUpper().IndexOf("/INFO/");
              if (iPos >= 0)
              {
                int iPos2 = sLiniaS.ToUpper().IndexOf("/", iPos + 6);
                if (iPos2 > iPos)
                {
                  NrKontr = MySubstring(sLiniaS, iPos + 6, iPos2 - iPos - 6);
                }
                else
                {
                  NrKontr = MySubstring(sLiniaS, iPos + 6);
                }
                NrKontr = NrKontr.Replace("/", "");

              }
              // ADRESAT or NABYWCA override NrKontr with 26 characters starting 8 after the
              // keyword, past its seven letters and one separator.
              iPos = sLiniaS.ToUpper().IndexOf("ADRESAT");
              if (iPos >= 0)
              {
                NrKontr = MySubstring(sLiniaS, iPos + 8, 26);
              }
              iPos = sLiniaS.ToUpper().IndexOf("NABYWCA");
              if (iPos >= 0)
              {
                NrKontr = MySubstring(sLiniaS, iPos + 8, 26);
              }
              iPos = sLiniaS.ToUpper().IndexOf("<32");
              if (iPos > 0)
              {
                Tytul = MySubstring(sLiniaS, iPos + 3);
                iPos = Tytul.ToUpper().IndexOf("<38");
                if (iPos > -1)
                {
                  Tytul = Tytul.Substring(0, iPos);
                }
                Tytul = Tytul.Replace("<33", "");
                Tytul = Tytul.Replace("<34", "");
                Tytul = Tytul.Replace("<35", "");
                Tytul = Tytul.Replace("<36", "");
                Tytul = Tytul.Replace("<62", "");
                Tytul = Tytul.Replace("<60", " ");
                Tytul = Tytul.Replace("<38", " ");
                // NrKontr is read after <61 with length 26 + iJin. When <63 is present, iJin makes
                // the length exactly the gap to <63: <61 at 40 and <63 at 72 give iJin 3 and
                // length 29, ending at 71. Without <63 the length is 26. Tytul is then cut one
                // character before <61.
                iPos = Tytul.IndexOf("<61");
                if (iPos > 0)
                {
                  int iJin = 0;
                  iJin = Tytul.IndexOf("<63");
                  if (iJin == -1)
                  {
                    iJin = 0;
                  }else
                  {
                    iJin = iJin - iPos - 29;
                  }
                  NrKontr = MySubstring(Tytul, iPos + 3, 26 + iJin);
                  Tytul = MySubstring(Tytul, 0, iPos - 1);
                }
                else
                {
                  // Without <61, Tytul is cut one character before <63. NrKontr then comes from
                  // <38 up to <60, else <63, else the end.
                  iPos = Tytul.IndexOf("<63");
                  if (iPos > 0)
                  {
                    Tytul = MySubstring(Tytul, 0, iPos - 1);
                  }
                  iPos = sLiniaS.ToUpper().IndexOf("<38");
                  if (iPos >= 0)
                  {
                    int iPos2 = sLiniaS.ToUpper().IndexOf("<60");
                    if (iPos2 == -1) iPos2 = sLiniaS.ToUpper().IndexOf("<63");
                    if (iPos2 > iPos)
                    {
                      NrKontr = MySubstring(sLiniaS, iPos + 3, iPos2 - iPos - 3);
                    }
                    else
                    {
                      NrKontr = MySubstring(sLiniaS, iPos + 3);
                    }
                  }
                }
                Tytul = Tytul.Replace("<", "");
              }
              // Searched in the whole detail text, so a <61 anywhere overrides NrKontr with the
              // same length rule as above.
              iPos = sLiniaS.IndexOf("<61");
              if (iPos > 0)
              {
                int iJin = 0;
                iJin = sLiniaS.IndexOf("<63");
                if (iJin == -1)
                {
                  iJin = 0;
                }
                else
                {
                  iJin = iJin - iPos - 29;
                }
                NrKontr = MySubstring(sLiniaS, iPos + 3, 26 + iJin);
              }
              // The +30 title is everything after the marker, with +31 to +34 and plus signs
              // removed.
              iPos = sLiniaS.ToUpper().IndexOf("+30");
              if (iPos == -1) iPos = sLiniaS.ToUpper().IndexOf("+30");
              if (iPos > 0)
              {
                Tytul = MySubstring(sLiniaS, iPos + 3);
                Tytul = Tytul.Replace("+31", "");
                Tytul = Tytul.Replace("+32", "");
                Tytul = Tytul.Replace("+33", "");
                Tytul = Tytul.Replace("+34", "");
                Tytul = Tytul.Replace("+", "");
              }
              Tytul = Tytul.Trim();
              Tytul = Tytul.Replace("  ", " ");
              // KontoFirmy becomes the Konto of the first active mapping whose OdpowiednikTekstowy
              // equals it. The replaced value stays until the next :25:, and later lookups search
              // with it.
              DataRow[] row = ds1.Tables["Konta"].Select("OdpowiednikTekstowy = '" + KontoFirmy + "'");
              if (row.Length != 0)
              {
                KontoFirmy = Convert.ToString(row[0]["Konto"]);
              }
              row = null;
              ds = 0;
              // Example: in Nazwa "ABC xxx12 3xxx" the first xxx is at 4, so iJin is 7 and the
              // next xxx is at 11. "12 3" loses its space, ds becomes 123 and Nazwa is cut to "ABC
              // ". With only one xxx, ds stays 0 but Nazwa is still cut; a non-numeric middle also
              // gives 0.
              if (Nazwa.ToLower().IndexOf("xxx") > 0)
              {
                int iJin = Nazwa.ToLower().IndexOf("xxx") + 3;
                int iStrof = Nazwa.ToLower().IndexOf("xxx", iJin);
                if (iStrof >= 0)
                {
                  string sKon_emp = MySubstring(Nazwa, iJin, iStrof - iJin);
                  try
                  {
                    ds = Convert.ToInt32(sKon_emp.Replace(" ", ""));
                  }
                  catch { ds = 0; }
                }
                Nazwa = MySubstring(Nazwa, 0, iJin - 3);
              }
              sql = "set nocount on set dateformat ymd insert into #sm" +
                    " (IdSystemu, Kwota,Kontrahent,Szczegol,Waluta,KontoKontrahenta,IdPozycji,DataWyc,NrWyc,KontoFirmy,Dodatkowe)" +
                    " values (@IdSystemu,@Kwota,@Kontrahent,@Szczegol,@Waluta,@KontoKontrahenta,@IdPozycji,@DataWyc,@NrWyc,@KontoFirmy,@Dodatkowe)";
              cmd.CommandText = sql;
              // Tytul fills @Kontrahent and Nazwa fills @Szczegol, each cut to at most 8000
              // characters. An empty statement number is stored as "0".
              UstawParametryPozycji(cmd, idSystemu, Kwota, BankOperator.MySubstring(Tytul, 0, 8000), BankOperator.MySubstring(Nazwa, 0, 8000),
                sWaluta, NrKontr, ds, sData, (NrWyc == "" ? "0" : NrWyc), KontoFirmy, s64B);
              // There is no insert when ZlSet is on or the amount is empty, but the entry is still
              // counted below.
              if (!ZlSet)
              {
                if (Kwota != "") cmd.ExecuteNonQuery();
              }
              if (sWaluta == "PLN")
                IloscPLN++;
              else
                IloscZL++;
            }
          }
          // Writes a last :61: that no :86: block followed, under the same rules as the write
          // inside the loop.
          if (KontoSet)
          {
            sql = "set nocount on set dateformat ymd insert into #sm" +
                  " (IdSystemu, Kwota,Kontrahent,Szczegol,Waluta,KontoKontrahenta,IdPozycji,DataWyc,NrWyc,KontoFirmy,Dodatkowe)" +
                  " values (@IdSystemu,@Kwota,@Kontrahent,@Szczegol,@Waluta,@KontoKontrahenta,@IdPozycji,@DataWyc,@NrWyc,@KontoFirmy,@Dodatkowe)";
            cmd.CommandText = sql;
            UstawParametryPozycji(cmd, idSystemu, Kwota, BankOperator.MySubstring(Tytul, 0, 8000), BankOperator.MySubstring(Nazwa, 0, 8000),
              sWaluta, NrKontr, ds, sData, (NrWyc == "" ? "0" : NrWyc), KontoFirmy, s64B);
            if (!ZlSet)
            {
              if (Kwota != "") cmd.ExecuteNonQuery();
            }
            if (sWaluta == "PLN")
              IloscPLN++;
            else
              IloscZL++;
          }

          // Both counts go to the delegate with code 2, PLN first. paraList is reused with only
          // the message changed.
          Object[] paraList = { "W pliku znaleziono " + IloscPLN.ToString() + " pozycji w PLN", 2 };
          del.Method.Invoke(del.Target, paraList);
          paraList[0] = "W pliku znaleziono " + IloscZL.ToString() + " pozycji w walucie";
          del.Method.Invoke(del.Target, paraList);

          // The user id and iStatus are concatenated into the call as integers. Parameters left
          // from the last insert are cleared, and _iCmd_TimeOut replaces the 6000-second timeout
          // for this call and the drop.
          sql = "exec sp_KONWERTUJ_POZYCJE_WYCIAGOW " + DaneUsera.Id.ToString() + "," + iStatus.ToString();
          cmd.Parameters.Clear();
          cmd.CommandText = sql;
          cmd.CommandTimeout = _iCmd_TimeOut;
          cmd.ExecuteNonQuery();
          sql = "drop table #sm";
          cmd.CommandText = sql;
          cmd.ExecuteNonQuery();

          sr.Close();
          adp.Dispose();
          ds1.Dispose();
        }
        catch (Exception ex)
        {
          // The exception message goes to the caller with code 1 before returning 1. finally still
          // disposes the command and closes the connection.
          Object[] paraList = { "Wystąpił błąd: " + ex.Message + " wczytywanie pliku zostało przerwane!", 1 };
          del.Method.Invoke(del.Target, paraList);
          return 1;
        }
        finally
        {

          if (cmd != null) cmd.Dispose();
          cnn.Close();
          cnn.Dispose();
        }
        return 0;
      }

      /// <summary>
      /// Clears the shared command's parameters, then adds all eleven under the names the insert
      /// text uses, so the two must stay in step. The statement text itself is set by the caller
      /// before each call.
      /// </summary>
      private static void UstawParametryPozycji(SqlCommand cmd, int idSystemu, string kwota, string kontrahent, string szczegol, string waluta,
        string kontoKontrahenta, int idPozycji, string dataWyc, string nrWyc, string kontoFirmy, string dodatkowe)
      {
        cmd.Parameters.Clear();
        cmd.Parameters.AddWithValue("@IdSystemu", idSystemu);
        cmd.Parameters.AddWithValue("@Kwota", kwota);
        cmd.Parameters.AddWithValue("@Kontrahent", kontrahent);
        cmd.Parameters.AddWithValue("@Szczegol", szczegol);
        cmd.Parameters.AddWithValue("@Waluta", waluta);
        cmd.Parameters.AddWithValue("@KontoKontrahenta", kontoKontrahenta);
        cmd.Parameters.AddWithValue("@IdPozycji", idPozycji);
        cmd.Parameters.AddWithValue("@DataWyc", dataWyc);
        cmd.Parameters.AddWithValue("@NrWyc", nrWyc);
        cmd.Parameters.AddWithValue("@KontoFirmy", kontoFirmy);
        cmd.Parameters.AddWithValue("@Dodatkowe", dodatkowe);
      }
    }
  }
}
