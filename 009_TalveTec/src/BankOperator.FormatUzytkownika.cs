/*
 * Builds the text of a payment export file from two reads on one adapter. The first read gets the
 * payment rows that BankOperator.UstawZapytanieDa selects for lIdPaczki. The second gets the
 * layout rows of tbl_FormatPrzelewu for one idSystemu, in lp order. For every payment the methods
 * walk the layout in that order and append each named field followed by the separator, so the
 * layout decides both which columns appear and where. The first layout row alone supplies the
 * separator and the Naglowek bits. DajDanePlikuPLN and DajDanePlikuWAL share this flow but differ
 * in how they handle dates, amounts, line breaks and trailing separators.
 */
#region Usings

using System;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using NaszBankConnectors;

#endregion

namespace TalveTec
{
    internal partial class BankOperator
    {
        internal partial class FormatUzytkownika
        {
            /// <summary>
            /// Builds the text of the domestic transfer file. Payments are read into
            /// zbior.Tables[0] and the layout into the "Format" table. The method may then write a
            /// header line, and after that it writes one line per payment with that line's trailing
            /// separator trimmed. cnn is only attached to the adapter and is never reassigned,
            /// although it is passed by ref. With no payment rows the result is the header alone,
            /// or an empty string when no header is written.
            /// </summary>
            public string[] DajDanePlikuPLN(ref SqlConnection cnn, int idSystemu)
            {
                // sPlik gathers the whole file text through repeated concatenation. It starts
                // empty, and the bFirst test further down relies on it still being empty when no
                // header was written.
                var sPlik = "";
                // sKolumna is the CRLF line break. It is used between lines and also as the value
                // written for an Enter field or an Enter separator.
                var sKolumna = "\r\n";
                var sSeparator = "";
                // The three flags start false and are overwritten from the first layout row before
                // any output is produced.
                var bNaglowekKonto = false;
                var bNaglowekNazwa = false;
                var bKwotaMnoznik = false;
                // One adapter runs both queries in turn. Its SelectCommand is reused, and its text
                // is replaced between the two fills.
                var adapter = new SqlDataAdapter();
                // UstawZapytanieDa prepares adapter.SelectCommand for lIdPaczki. The next line
                // relies on SelectCommand existing after this call, because it sets the connection
                // on that command.
                BankOperator.UstawZapytanieDa(ref adapter, lIdPaczki);
                // Fill opens cnn itself if cnn is closed, then closes it again afterwards. An
                // already open connection is left open.
                adapter.SelectCommand.Connection = cnn;
                var zbior = new DataSet();
                // This first Fill is given no table name, so it loads the payment rows into the
                // DataSet's first table. The payment loop later reads that table as
                // zbior.Tables[0].
                adapter.Fill(zbior);
                // The command text is replaced only after the payments are loaded. If this line
                // ran before the first Fill, the layout would be loaded in place of the payments.
                // idSystemu is an int, so it is inserted as a plain number, and order by lp fixes
                // the column order of every output line.
                adapter.SelectCommand.CommandText = @"select * from tbl_FormatPrzelewu where idSystemu = " +
                                                    idSystemu.ToString() + @" order by lp";
                // The layout goes into its own table named "Format", so it stays apart from the
                // payment rows in Tables[0].
                adapter.Fill(zbior, @"Format");
                // Select() with no filter returns every layout row as an array in table order,
                // which is lp order. If idSystemu has no layout rows, the array is empty and
                // dataRows[0] on the next line throws IndexOutOfRangeException.
                var dataRows = zbior.Tables[@"Format"].Select();
                // Three stored words are decoded: the text \t - tab becomes a tab character, Enter
                // becomes CRLF and Pusty becomes one space. Any other value, such as a semicolon,
                // is used exactly as stored. Only the first layout row's Separator is read, so a
                // separator set on any other row has no effect.
                sSeparator = dataRows[0][@"Separator"].ToString().Replace("\\t - tab", "\t")
                    .Replace("Enter", sKolumna).Replace("Pusty", " ");
                // Naglowek is a bit set that is read once from the first row. Bit 1 adds a header
                // line of field names. Bit 2 passes text fields through WelvaNex.WstawWCudzyslowy.
                // Bit 4 writes the amount multiplied by 100. For example, 5 gives a header line
                // and a multiplied amount, with no quoting; 6 gives quoting and a multiplied
                // amount, with no header line.
                bNaglowekKonto = (Convert.ToInt16(dataRows[0][@"Naglowek"]) & 1) == 1;
                // Naglowek is converted once for each flag. A DBNull in that column makes
                // Convert.ToInt16 throw InvalidCastException before any text is built.
                bNaglowekNazwa = (Convert.ToInt16(dataRows[0][@"Naglowek"]) & 2) == 2;
                // bKwotaMnoznik changes only the Kwota field; every other field ignores it.
                bKwotaMnoznik = (Convert.ToInt16(dataRows[0][@"Naglowek"]) & 4) == 4;
                if (sPlik != @"")
                    sPlik += sKolumna;
                // The loop is entered when bit 1 or bit 2 is set, but only bit 1 writes names. So
                // a Naglowek of 2 visits every layout row and adds nothing. The names are written
                // in lp order, which keeps each header name above its data column.
                if (bNaglowekKonto || bNaglowekNazwa)
                    foreach (var dataRow in dataRows)
                    {
                        // Each header entry is the field name followed by the separator. The last
                        // entry keeps its separator, because the trailing-separator trim runs only
                        // on payment lines.
                        if (bNaglowekKonto)
                        {
                            if (dataRow[@"NazwaPola"].ToString() == @"Konto kontrahenta")
                            {
                                sPlik += @"Konto kontrahenta" + sSeparator;
                            }

                            // Contains lets a date field carry its format in the name, as in
                            // Termin (yyyyMMdd), while the header still shows only Termin.
                            if (dataRow[@"NazwaPola"].ToString().Contains(@"Termin"))
                            {
                                sPlik += @"Termin" + sSeparator;
                            }

                            // The header shows the word Kwota whether or not bit 4 multiplies the
                            // amounts below it.
                            if (dataRow[@"NazwaPola"].ToString() == @"Kwota")
                            {
                                sPlik += @"Kwota" + sSeparator;
                            }

                            if (dataRow[@"NazwaPola"].ToString() == @"Konto Firmy")
                            {
                                sPlik += @"Konto Firmy" + sSeparator;
                            }

                            // The Firma headers carry the plain layout name. Any conversion
                            // through conwert26 applies only to the data values, not to the
                            // header.
                            if (dataRow[@"NazwaPola"].ToString() == @"Firma1")
                            {
                                sPlik += @"Firma1" + sSeparator;
                            }

                            if (dataRow[@"NazwaPola"].ToString() == @"Firma2")
                            {
                                sPlik += @"Firma2" + sSeparator;
                            }

                            if (dataRow[@"NazwaPola"].ToString() == @"Firma3")
                            {
                                sPlik += @"Firma3" + sSeparator;
                            }

                            if (dataRow[@"NazwaPola"].ToString() == @"Firma4")
                            {
                                sPlik += @"Firma4" + sSeparator;
                            }

                            if (dataRow[@"NazwaPola"].ToString() == @"Kontrahent1")
                            {
                                sPlik += @"Kontrahent1" + sSeparator;
                            }

                            if (dataRow[@"NazwaPola"].ToString() == @"Kontrahent2")
                            {
                                sPlik += @"Kontrahent2" + sSeparator;
                            }

                            if (dataRow[@"NazwaPola"].ToString() == @"Kontrahent3")
                            {
                                sPlik += @"Kontrahent3" + sSeparator;
                            }

                            if (dataRow[@"NazwaPola"].ToString() == @"Kontrahent4")
                            {
                                sPlik += @"Kontrahent4" + sSeparator;
                            }

                            // Header names are never quoted, even when bit 2 quotes the data
                            // values beneath them.
                            if (dataRow[@"NazwaPola"].ToString() == @"Kraj")
                            {
                                sPlik += @"Kraj" + sSeparator;
                            }

                            if (dataRow[@"NazwaPola"].ToString() == @"Szczegol1")
                            {
                                sPlik += @"Szczegol1" + sSeparator;
                            }

                            if (dataRow[@"NazwaPola"].ToString() == @"Szczegol2")
                            {
                                sPlik += @"Szczegol2" + sSeparator;
                            }

                            if (dataRow[@"NazwaPola"].ToString() == @"Szczegol3")
                            {
                                sPlik += @"Szczegol3" + sSeparator;
                            }

                            if (dataRow[@"NazwaPola"].ToString() == @"Szczegol4")
                            {
                                sPlik += @"Szczegol4" + sSeparator;
                            }

                            if (dataRow[@"NazwaPola"].ToString() == @"Waluta")
                            {
                                sPlik += @"Waluta" + sSeparator;
                            }

                            if (dataRow[@"NazwaPola"].ToString() == @"BankFirma")
                            {
                                sPlik += @"BankFirma" + sSeparator;
                            }

                            // Both KosztPrzelewu and WartoscStala are headed by the layout keyword
                            // itself, not by the constant that their data columns print.
                            if (dataRow[@"NazwaPola"].ToString() == @"KosztPrzelewu")
                            {
                                sPlik += @"KosztPrzelewu" + sSeparator;
                            }

                            if (dataRow[@"NazwaPola"].ToString() == @"WartoscStala")
                            {
                                sPlik += @"WartoscStala" + sSeparator;
                            }

                            // A Puste column gets the word Puste in the header, while its data
                            // cells hold a single space.
                            if (dataRow[@"NazwaPola"].ToString() == @"Puste")
                            {
                                sPlik += @"Puste" + sSeparator;
                            }

                            // An Enter field puts a line break into the header, followed by the
                            // separator. A layout with Enter rows therefore produces a header that
                            // spans several lines, matching the way the data lines break.
                            if (dataRow[@"NazwaPola"].ToString() == @"Enter")
                            {
                                sPlik += sKolumna + sSeparator;
                            }

                            // The ten PrivateUserField names are written exactly as stored. Only
                            // this domestic export recognises them; DajDanePlikuWAL does not.
                            if (dataRow[@"NazwaPola"].ToString() == @"PrivateUserField_1")
                            {
                                sPlik += @"PrivateUserField_1" + sSeparator;
                            }

                            if (dataRow[@"NazwaPola"].ToString() == @"PrivateUserField_2")
                            {
                                sPlik += @"PrivateUserField_2" + sSeparator;
                            }

                            if (dataRow[@"NazwaPola"].ToString() == @"PrivateUserField_3")
                            {
                                sPlik += @"PrivateUserField_3" + sSeparator;
                            }

                            if (dataRow[@"NazwaPola"].ToString() == @"PrivateUserField_4")
                            {
                                sPlik += @"PrivateUserField_4" + sSeparator;
                            }

                            if (dataRow[@"NazwaPola"].ToString() == @"PrivateUserField_5")
                            {
                                sPlik += @"PrivateUserField_5" + sSeparator;
                            }

                            if (dataRow[@"NazwaPola"].ToString() == @"PrivateUserField_6")
                            {
                                sPlik += @"PrivateUserField_6" + sSeparator;
                            }

                            if (dataRow[@"NazwaPola"].ToString() == @"PrivateUserField_7")
                            {
                                sPlik += @"PrivateUserField_7" + sSeparator;
                            }

                            if (dataRow[@"NazwaPola"].ToString() == @"PrivateUserField_8")
                            {
                                sPlik += @"PrivateUserField_8" + sSeparator;
                            }

                            if (dataRow[@"NazwaPola"].ToString() == @"PrivateUserField_9")
                            {
                                sPlik += @"PrivateUserField_9" + sSeparator;
                            }

                            if (dataRow[@"NazwaPola"].ToString() == @"PrivateUserField_10")
                            {
                                sPlik += @"PrivateUserField_10" + sSeparator;
                            }
                        }
                    }
                // A CRLF separates data lines, and it goes before every payment except the first
                // when no header line precedes it.
                // bFirst is cleared inside the field loop, so it only changes once at least one
                // format row has been visited.
                var bFirst = sPlik == @"";

                // Each row of the first table is one payment and becomes one output line, or more
                // than one if the layout contains Enter fields. Every column named below, such as
                // KontoKontrahent or KontoFirma, must exist in that table, otherwise the DataRow
                // indexer throws ArgumentException.
                foreach (DataRow kwotation in zbior.Tables[0].Rows)
                {
                    // After a header line, sPlik is not empty, so bFirst starts false and a CRLF
                    // also separates the header from the first payment.
                    if (!bFirst)
                        sPlik += sKolumna;
                    // For the separator ";" (quote, semicolon, quote) the line gets an opening
                    // quote here. With the separators between fields, every value then sits inside
                    // quotes, and the trim after the field loop leaves behind the matching closing
                    // quote.
                    if (sSeparator == @""";""")
                        sPlik += @"""";

                    // Fields are written in lp order. A layout name that matches none of the
                    // checks below writes nothing for that row, not even a separator.
                    foreach (var dataRow in dataRows)
                    {
                        if (dataRow[@"NazwaPola"].ToString() == @"Konto kontrahenta")
                        {
                            // Spaces are removed from the account number, so 12 3456 7890 is
                            // written as 1234567890. Convert.ToString turns a DBNull value into an
                            // empty string, which leaves an empty column.
                            sPlik += Convert.ToString(kwotation[@"KontoKontrahent"]).Replace(" ", "") + sSeparator;
                        }

                        // Because the test uses Contains, both the plain name Termin and every
                        // Termin (...) variant take this branch and read the same Termin column.
                        if (dataRow[@"NazwaPola"].ToString().Contains(@"Termin"))
                        {
                            try
                            {
                                DateTime dt;
                                // TryParse reads the stored text using the current culture. If it
                                // fails, b is false and dt stays at DateTime.MinValue.
                                var b = DateTime.TryParse(kwotation[@"Termin"].ToString(), out dt);
                                // A date field is named "Termin" followed by a bracketed format.
                                // The format is taken from character 8 up to, but not including,
                                // the final character. For example, "Termin (dd.MM.yyyy)" yields
                                // "dd.MM.yyyy". A name too short to hold a bracket, such as plain
                                // "Termin", gives an empty format. A backslash in the format
                                // becomes the quoted literal '\\', so it is printed as a backslash
                                // rather than read as an escape.
                                var s = dataRow[@"NazwaPola"].ToString().Length <= 8 ? @"" : dataRow[@"NazwaPola"].ToString().Substring(8,
                                    dataRow[@"NazwaPola"].ToString().Length - 9).Replace("\\", "'\\\\'");

                                // The fixed format yyyy-MM-dd is used when the name gives no
                                // format or when the value did not parse. An unparsable value is
                                // therefore written as 0001-01-01 rather than left empty.
                                if (s == @"" || !b)
                                {
                                    sPlik += dt.ToString(@"yyyy-MM-dd") + sSeparator;
                                }
                                else
                                {
                                    // InvariantCulture keeps month names and separators
                                    // independent of the machine's settings. A format string that
                                    // .NET rejects throws FormatException, which the catch below
                                    // handles.
                                    sPlik += dt.ToString(s, CultureInfo.InvariantCulture) + sSeparator;
                                }
                            }
                            catch
                            {
                                // A format the date cannot be written with leaves the column
                                // empty, so the fields after it keep their places.
                                sPlik += sSeparator;
                                // The message box is shown from inside the payment loop. A bad
                                // format therefore raises it once for every payment, and each one
                                // must be closed before the export carries on.
                                System.Windows.Forms.MessageBox.Show(
                                    "Ustaw poprawny format daty w ustawieniach formatu użytkownika.");
                            }
                        }

                        // The amount always comes from the payment's Kwota column, in every mode.
                        if (dataRow[@"NazwaPola"].ToString() == @"Kwota")
                        {
                            if (bKwotaMnoznik)
                            {
                                // Bit 4 writes the amount rounded to whole hundredths, so 12.34
                                // becomes 1234, with no decimal separator on any machine.
                                sPlik += Math.Round(Convert.ToDouble(kwotation[@"Kwota"]) * 100).ToString().Replace(",", ".") +
                                         sSeparator;
                            }
                            else
                            {
                                // Without bit 4 the amount keeps the text the current culture
                                // gives it, with a comma turned into a dot. So 12,34 produced
                                // under a Polish culture is written as 12.34.
                                sPlik += kwotation[@"Kwota"].ToString().Replace(",", ".") + sSeparator;
                            }
                        }

                        if (dataRow[@"NazwaPola"].ToString() == @"Konto Firmy")
                        {
                            // Konto Firmy reads the KontoFirma column and removes spaces the same
                            // way as the counterparty account.
                            sPlik += Convert.ToString(kwotation[@"KontoFirma"]).Replace(" ", "") + sSeparator;
                        }

                        // Firma fields go through conwert26 before they are quoted. Bit 2 decides
                        // whether the result is also passed through WelvaNex.WstawWCudzyslowy.
                        if (dataRow[@"NazwaPola"].ToString() == @"Firma1")
                        {
                            if (bNaglowekNazwa)
                            {
                                sPlik +=
                                    WelvaNex.WstawWCudzyslowy(
                                        conwert26(Convert.ToString(kwotation[@"Firma1"]))) + sSeparator;
                            }
                            else
                            {
                                // Without bit 2 the converted Firma1 text is written unquoted.
                                // Convert.ToString has already turned a DBNull value into an empty
                                // string before conwert26 is called.
                                sPlik += conwert26(Convert.ToString(kwotation[@"Firma1"])) + sSeparator;
                            }
                        }

                        if (dataRow[@"NazwaPola"].ToString() == @"Firma2")
                        {
                            // Firma2 to Firma4 repeat the Firma1 handling, each reading the
                            // payment column of the same name.
                            if (bNaglowekNazwa)
                            {
                                sPlik +=
                                    WelvaNex.WstawWCudzyslowy(
                                        conwert26(Convert.ToString(kwotation[@"Firma2"]))) + sSeparator;
                            }
                            else
                            {
                                sPlik += conwert26(Convert.ToString(kwotation[@"Firma2"])) + sSeparator;
                            }
                        }

                        if (dataRow[@"NazwaPola"].ToString() == @"Firma3")
                        {
                            if (bNaglowekNazwa)
                            {
                                sPlik +=
                                    WelvaNex.WstawWCudzyslowy(
                                        conwert26(Convert.ToString(kwotation[@"Firma3"]))) + sSeparator;
                            }
                            else
                            {
                                sPlik += conwert26(Convert.ToString(kwotation[@"Firma3"])) + sSeparator;
                            }
                        }

                        if (dataRow[@"NazwaPola"].ToString() == @"Firma4")
                        {
                            if (bNaglowekNazwa)
                            {
                                sPlik +=
                                    WelvaNex.WstawWCudzyslowy(
                                        conwert26(Convert.ToString(kwotation[@"Firma4"]))) + sSeparator;
                            }
                            else
                            {
                                sPlik += conwert26(Convert.ToString(kwotation[@"Firma4"])) + sSeparator;
                            }
                        }

                        // Unlike the Firma fields, Kontrahent1 to Kontrahent4 skip conwert26. Only
                        // the optional quoting from bit 2 applies to them.
                        if (dataRow[@"NazwaPola"].ToString() == @"Kontrahent1")
                        {
                            if (bNaglowekNazwa)
                            {
                                sPlik += WelvaNex.WstawWCudzyslowy(kwotation[@"Kontrahent1"].ToString()) + sSeparator;
                            }
                            else
                            {
                                sPlik += kwotation[@"Kontrahent1"].ToString() + sSeparator;
                            }
                        }

                        // Each Kontrahent field reads the payment column of the same name. A
                        // DBNull value prints as an empty string through ToString.
                        if (dataRow[@"NazwaPola"].ToString() == @"Kontrahent2")
                        {
                            if (bNaglowekNazwa)
                            {
                                sPlik += WelvaNex.WstawWCudzyslowy(kwotation[@"Kontrahent2"].ToString()) + sSeparator;
                            }
                            else
                            {
                                sPlik += kwotation[@"Kontrahent2"].ToString() + sSeparator;
                            }
                        }

                        if (dataRow[@"NazwaPola"].ToString() == @"Kontrahent3")
                        {
                            if (bNaglowekNazwa)
                            {
                                sPlik += WelvaNex.WstawWCudzyslowy(kwotation[@"Kontrahent3"].ToString()) + sSeparator;
                            }
                            else
                            {
                                sPlik += kwotation[@"Kontrahent3"].ToString() + sSeparator;
                            }
                        }

                        if (dataRow[@"NazwaPola"].ToString() == @"Kontrahent4")
                        {
                            if (bNaglowekNazwa)
                            {
                                sPlik += WelvaNex.WstawWCudzyslowy(kwotation[@"Kontrahent4"].ToString()) + sSeparator;
                            }
                            else
                            {
                                sPlik += kwotation[@"Kontrahent4"].ToString() + sSeparator;
                            }
                        }

                        // Kraj, the Szczegol fields, Waluta and BankFirma all follow one pattern:
                        // the payment column of the same name is written, quoted when bit 2 is
                        // set.
                        if (dataRow[@"NazwaPola"].ToString() == @"Kraj")
                        {
                            if (bNaglowekNazwa)
                            {
                                sPlik += WelvaNex.WstawWCudzyslowy(kwotation[@"Kraj"].ToString()) + sSeparator;
                            }
                            else
                            {
                                sPlik += kwotation[@"Kraj"].ToString() + sSeparator;
                            }
                        }

                        // Szczegol1 to Szczegol4 are written exactly as stored. No length limit or
                        // character conversion is applied here.
                        if (dataRow[@"NazwaPola"].ToString() == @"Szczegol1")
                        {
                            if (bNaglowekNazwa)
                            {
                                sPlik += WelvaNex.WstawWCudzyslowy(kwotation[@"Szczegol1"].ToString()) + sSeparator;
                            }
                            else
                            {
                                sPlik += kwotation[@"Szczegol1"].ToString() + sSeparator;
                            }
                        }

                        if (dataRow[@"NazwaPola"].ToString() == @"Szczegol2")
                        {
                            if (bNaglowekNazwa)
                            {
                                sPlik += WelvaNex.WstawWCudzyslowy(kwotation[@"Szczegol2"].ToString()) + sSeparator;
                            }
                            else
                            {
                                sPlik += kwotation[@"Szczegol2"].ToString() + sSeparator;
                            }
                        }

                        if (dataRow[@"NazwaPola"].ToString() == @"Szczegol3")
                        {
                            if (bNaglowekNazwa)
                            {
                                sPlik += WelvaNex.WstawWCudzyslowy(kwotation[@"Szczegol3"].ToString()) + sSeparator;
                            }
                            else
                            {
                                sPlik += kwotation[@"Szczegol3"].ToString() + sSeparator;
                            }
                        }

                        if (dataRow[@"NazwaPola"].ToString() == @"Szczegol4")
                        {
                            if (bNaglowekNazwa)
                            {
                                sPlik += WelvaNex.WstawWCudzyslowy(kwotation[@"Szczegol4"].ToString()) + sSeparator;
                            }
                            else
                            {
                                sPlik += kwotation[@"Szczegol4"].ToString() + sSeparator;
                            }
                        }

                        // Waluta is written from each payment row, so a single file can carry
                        // different currency codes on different lines.
                        if (dataRow[@"NazwaPola"].ToString() == @"Waluta")
                        {
                            if (bNaglowekNazwa)
                            {
                                sPlik += WelvaNex.WstawWCudzyslowy(kwotation[@"Waluta"].ToString()) + sSeparator;
                            }
                            else
                            {
                                sPlik += kwotation[@"Waluta"].ToString() + sSeparator;
                            }
                        }

                        if (dataRow[@"NazwaPola"].ToString() == @"BankFirma")
                        {
                            if (bNaglowekNazwa)
                            {
                                sPlik += WelvaNex.WstawWCudzyslowy(kwotation[@"BankFirma"].ToString()) + sSeparator;
                            }
                            else
                            {
                                sPlik += kwotation[@"BankFirma"].ToString() + sSeparator;
                            }
                        }

                        if (dataRow[@"NazwaPola"].ToString() == @"KosztPrzelewu")
                        {
                            if (bNaglowekNazwa)
                            {
                                // KosztPrzelewu does not read the payment at all. It writes the
                                // layout row's own WartoscStala column, so every payment line
                                // carries the same value in this column.
                                sPlik += WelvaNex.WstawWCudzyslowy(dataRow[@"WartoscStala"].ToString()) + sSeparator;
                            }
                            else
                            {
                                sPlik += dataRow[@"WartoscStala"].ToString() + sSeparator;
                            }
                        }

                        // WartoscStala writes the same layout-row constant as KosztPrzelewu. The
                        // two differ only in the name they give the header.
                        if (dataRow[@"NazwaPola"].ToString() == @"WartoscStala")
                        {
                            if (bNaglowekNazwa)
                            {
                                sPlik += WelvaNex.WstawWCudzyslowy(dataRow[@"WartoscStala"].ToString()) + sSeparator;
                            }
                            else
                            {
                                sPlik += dataRow[@"WartoscStala"].ToString() + sSeparator;
                            }
                        }

                        // Puste fills its column with one space, and bit 2 quotes even that space.
                        if (dataRow[@"NazwaPola"].ToString() == @"Puste")
                        {
                            if (bNaglowekNazwa)
                            {
                                sPlik += WelvaNex.WstawWCudzyslowy(" ") + sSeparator;
                            }
                            else
                            {
                                sPlik += " " + sSeparator;
                            }
                        }

                        if (dataRow[@"NazwaPola"].ToString() == @"Enter")
                        {
                            if (bNaglowekNazwa)
                            {
                                // An Enter field breaks the payment across lines. With bit 2 set,
                                // the CRLF itself goes through WelvaNex.WstawWCudzyslowy before
                                // the separator is added.
                                sPlik += WelvaNex.WstawWCudzyslowy(sKolumna) + sSeparator;
                            }
                            else
                            {
                                sPlik += sKolumna + sSeparator;
                            }
                        }

                        // PrivateUserField_1 to PrivateUserField_10 map to payment columns of the
                        // same names. All ten columns must exist in the payment table whenever the
                        // layout names them.
                        if (dataRow[@"NazwaPola"].ToString() == @"PrivateUserField_1")
                        {
                            if (bNaglowekNazwa)
                            {
                                sPlik += WelvaNex.WstawWCudzyslowy(kwotation["PrivateUserField_1"].ToString()) +
                                         sSeparator;
                            }
                            else
                            {
                                sPlik += kwotation["PrivateUserField_1"].ToString() + sSeparator;
                            }
                        }

                        if (dataRow[@"NazwaPola"].ToString() == @"PrivateUserField_2")
                        {
                            if (bNaglowekNazwa)
                            {
                                sPlik += WelvaNex.WstawWCudzyslowy(kwotation["PrivateUserField_2"].ToString()) +
                                         sSeparator;
                            }
                            else
                            {
                                sPlik += kwotation["PrivateUserField_2"].ToString() + sSeparator;
                            }
                        }

                        if (dataRow[@"NazwaPola"].ToString() == @"PrivateUserField_3")
                        {
                            if (bNaglowekNazwa)
                            {
                                sPlik += WelvaNex.WstawWCudzyslowy(kwotation["PrivateUserField_3"].ToString()) +
                                         sSeparator;
                            }
                            else
                            {
                                sPlik += kwotation["PrivateUserField_3"].ToString() + sSeparator;
                            }
                        }

                        if (dataRow[@"NazwaPola"].ToString() == @"PrivateUserField_4")
                        {
                            if (bNaglowekNazwa)
                            {
                                sPlik += WelvaNex.WstawWCudzyslowy(kwotation["PrivateUserField_4"].ToString()) +
                                         sSeparator;
                            }
                            else
                            {
                                sPlik += kwotation["PrivateUserField_4"].ToString() + sSeparator;
                            }
                        }

                        if (dataRow[@"NazwaPola"].ToString() == @"PrivateUserField_5")
                        {
                            if (bNaglowekNazwa)
                            {
                                sPlik += WelvaNex.WstawWCudzyslowy(kwotation["PrivateUserField_5"].ToString()) +
                                         sSeparator;
                            }
                            else
                            {
                                sPlik += kwotation["PrivateUserField_5"].ToString() + sSeparator;
                            }
                        }

                        if (dataRow[@"NazwaPola"].ToString() == @"PrivateUserField_6")
                        {
                            if (bNaglowekNazwa)
                            {
                                sPlik += WelvaNex.WstawWCudzyslowy(kwotation["PrivateUserField_6"].ToString()) +
                                         sSeparator;
                            }
                            else
                            {
                                sPlik += kwotation["PrivateUserField_6"].ToString() + sSeparator;
                            }
                        }

                        if (dataRow[@"NazwaPola"].ToString() == @"PrivateUserField_7")
                        {
                            if (bNaglowekNazwa)
                            {
                                sPlik += WelvaNex.WstawWCudzyslowy(kwotation["PrivateUserField_7"].ToString()) +
                                         sSeparator;
                            }
                            else
                            {
                                sPlik += kwotation["PrivateUserField_7"].ToString() + sSeparator;
                            }
                        }

                        if (dataRow[@"NazwaPola"].ToString() == @"PrivateUserField_8")
                        {
                            if (bNaglowekNazwa)
                            {
                                sPlik += WelvaNex.WstawWCudzyslowy(kwotation["PrivateUserField_8"].ToString()) +
                                         sSeparator;
                            }
                            else
                            {
                                sPlik += kwotation["PrivateUserField_8"].ToString() + sSeparator;
                            }
                        }

                        if (dataRow[@"NazwaPola"].ToString() == @"PrivateUserField_9")
                        {
                            if (bNaglowekNazwa)
                            {
                                sPlik += WelvaNex.WstawWCudzyslowy(kwotation["PrivateUserField_9"].ToString()) +
                                         sSeparator;
                            }
                            else
                            {
                                sPlik += kwotation["PrivateUserField_9"].ToString() + sSeparator;
                            }
                        }

                        // PrivateUserField_10 is matched with an exact comparison, so it never
                        // also triggers the PrivateUserField_1 branch.
                        if (dataRow[@"NazwaPola"].ToString() == @"PrivateUserField_10")
                        {
                            if (bNaglowekNazwa)
                            {
                                sPlik += WelvaNex.WstawWCudzyslowy(kwotation["PrivateUserField_10"].ToString()) +
                                         sSeparator;
                            }
                            else
                            {
                                sPlik += kwotation["PrivateUserField_10"].ToString() + sSeparator;
                            }
                        }

                        bFirst = false;
                    }

                    // The trim removes the last separator written on the line. For ";" it removes
                    // only the first two characters, which leaves the final quote as the closing
                    // quote. For example, fields a and b give "a";"b";" and then "a";"b". An empty
                    // separator removes nothing.
                    if (sSeparator != @""";""")
                        sPlik = sPlik.Remove(sPlik.Length - sSeparator.Length, sSeparator.Length);
                    else
                        sPlik = sPlik.Remove(sPlik.Length - sSeparator.Length, sSeparator.Length - 1);
                }

                // The DataSet and the adapter are released only after both loops have finished
                // reading the tables. cnn is never closed or disposed by this method's own code.
                zbior.Dispose();
                adapter.Dispose();
                // The whole file goes back as a single string inside a one-element array, not as
                // one entry per line.
                return new[] {sPlik};
            }

            /// <summary>
            ///     Zlecenie w walucie
            /// </summary>
            public string[] DajDanePlikuWAL(ref SqlConnection cnn, int idSystemu)
            {
                // Builds the currency transfer text from the same two queries, flags and header
                // names as DajDanePlikuPLN. Several things differ from the domestic export here.
                // Every payment line starts with CRLF, its trailing separator is kept, and the ";"
                // opening quote is never added. Dates and amounts are written without normalising,
                // and the PrivateUserField names are not recognised.
                var sPlik = "";
                var sKolumna = "\r\n";
                var sSeparator = "";
                var bNaglowekKonto = false;
                var bNaglowekNazwa = false;
                var bKwotaMnoznik = false;
                // The adapter is prepared and filled in the same order as the domestic method:
                // payments first into zbior.Tables[0], then the layout into "Format".
                var adapter = new SqlDataAdapter();
                BankOperator.UstawZapytanieDa(ref adapter, lIdPaczki);
                adapter.SelectCommand.Connection = cnn;
                var zbior = new DataSet();
                adapter.Fill(zbior);
                // idSystemu selects the layout set, so the currency export can use a different
                // column list than the domestic one.
                adapter.SelectCommand.CommandText = @"select * from tbl_FormatPrzelewu where idSystemu = " +
                                                    idSystemu.ToString() + @" order by lp";
                adapter.Fill(zbior, @"Format");
                var dataRows = zbior.Tables[@"Format"].Select();
                sSeparator = dataRows[0][@"Separator"].ToString().Replace("\\t - tab", "\t")
                    .Replace("Enter", sKolumna).Replace("Pusty", " ");
                // The Naglowek bits mean the same here as in the domestic export and are read from
                // the first layout row only.
                bNaglowekKonto = (Convert.ToInt16(dataRows[0][@"Naglowek"]) & 1) == 1;
                bNaglowekNazwa = (Convert.ToInt16(dataRows[0][@"Naglowek"]) & 2) == 2;
                bKwotaMnoznik = (Convert.ToInt16(dataRows[0][@"Naglowek"]) & 4) == 4;
                if (sPlik != @"")
                    sPlik += sKolumna;
                // As in the domestic export, a header is written only when bit 1 is set. A layout
                // that names PrivateUserField columns gets neither header entries nor data values
                // for them.
                if (bNaglowekKonto || bNaglowekNazwa)
                    foreach (var dataRow in dataRows)
                    {
                        if (bNaglowekKonto)
                        {
                            if (dataRow[@"NazwaPola"].ToString() == @"Konto kontrahenta")
                            {
                                sPlik += @"Konto kontrahenta" + sSeparator;
                            }

                            // The header shows only Termin for a date field, whatever text follows
                            // that word in the layout name.
                            if (dataRow[@"NazwaPola"].ToString().Contains(@"Termin"))
                            {
                                sPlik += @"Termin" + sSeparator;
                            }

                            if (dataRow[@"NazwaPola"].ToString() == @"Kwota")
                            {
                                sPlik += @"Kwota" + sSeparator;
                            }

                            if (dataRow[@"NazwaPola"].ToString() == @"Konto Firmy")
                            {
                                sPlik += @"Konto Firmy" + sSeparator;
                            }

                            if (dataRow[@"NazwaPola"].ToString() == @"Firma1")
                            {
                                sPlik += @"Firma1" + sSeparator;
                            }

                            if (dataRow[@"NazwaPola"].ToString() == @"Firma2")
                            {
                                sPlik += @"Firma2" + sSeparator;
                            }

                            if (dataRow[@"NazwaPola"].ToString() == @"Firma3")
                            {
                                sPlik += @"Firma3" + sSeparator;
                            }

                            if (dataRow[@"NazwaPola"].ToString() == @"Firma4")
                            {
                                sPlik += @"Firma4" + sSeparator;
                            }

                            if (dataRow[@"NazwaPola"].ToString() == @"Kontrahent1")
                            {
                                sPlik += @"Kontrahent1" + sSeparator;
                            }

                            if (dataRow[@"NazwaPola"].ToString() == @"Kontrahent2")
                            {
                                sPlik += @"Kontrahent2" + sSeparator;
                            }

                            if (dataRow[@"NazwaPola"].ToString() == @"Kontrahent3")
                            {
                                sPlik += @"Kontrahent3" + sSeparator;
                            }

                            if (dataRow[@"NazwaPola"].ToString() == @"Kontrahent4")
                            {
                                sPlik += @"Kontrahent4" + sSeparator;
                            }

                            if (dataRow[@"NazwaPola"].ToString() == @"Kraj")
                            {
                                sPlik += @"Kraj" + sSeparator;
                            }

                            if (dataRow[@"NazwaPola"].ToString() == @"Szczegol1")
                            {
                                sPlik += @"Szczegol1" + sSeparator;
                            }

                            if (dataRow[@"NazwaPola"].ToString() == @"Szczegol2")
                            {
                                sPlik += @"Szczegol2" + sSeparator;
                            }

                            if (dataRow[@"NazwaPola"].ToString() == @"Szczegol3")
                            {
                                sPlik += @"Szczegol3" + sSeparator;
                            }

                            if (dataRow[@"NazwaPola"].ToString() == @"Szczegol4")
                            {
                                sPlik += @"Szczegol4" + sSeparator;
                            }

                            // Waluta gets its own header name, even though the data values can
                            // differ from line to line.
                            if (dataRow[@"NazwaPola"].ToString() == @"Waluta")
                            {
                                sPlik += @"Waluta" + sSeparator;
                            }

                            if (dataRow[@"NazwaPola"].ToString() == @"BankFirma")
                            {
                                sPlik += @"BankFirma" + sSeparator;
                            }

                            // The KosztPrzelewu and WartoscStala headers name the keyword; the
                            // matching data cells print the layout constant.
                            if (dataRow[@"NazwaPola"].ToString() == @"KosztPrzelewu")
                            {
                                sPlik += @"KosztPrzelewu" + sSeparator;
                            }

                            if (dataRow[@"NazwaPola"].ToString() == @"WartoscStala")
                            {
                                sPlik += @"WartoscStala" + sSeparator;
                            }

                            if (dataRow[@"NazwaPola"].ToString() == @"Puste")
                            {
                                sPlik += @"Puste" + sSeparator;
                            }

                            // Enter inserts a line break followed by the separator, as in the
                            // domestic header.
                            if (dataRow[@"NazwaPola"].ToString() == @"Enter")
                            {
                                sPlik += sKolumna + sSeparator;
                            }
                        }
                    }

                foreach (DataRow kwotation in zbior.Tables[0].Rows)
                {
                    // There is no bFirst test here: CRLF is written before every payment. Without
                    // a header the text therefore begins with a line break, and with a header the
                    // first payment starts on the line after it.
                    sPlik += sKolumna;
                    // No trim follows this loop, so each payment line ends with the separator.
                    // With the separator ";", nothing adds the opening quote before the first
                    // value or the closing quote after the last.
                    foreach (var dataRow in dataRows)
                    {
                        if (dataRow[@"NazwaPola"].ToString() == @"Konto kontrahenta")
                        {
                            // Spaces are removed from the counterparty account, so 12 3456 is
                            // written as 123456.
                            sPlik += Convert.ToString(kwotation[@"KontoKontrahent"]).Replace(" ", "") + sSeparator;
                        }

                        // Any field whose name contains "Termin" is filled here, and the value is
                        // written using the current culture's default date text. A bracketed
                        // format in the name is not applied.
                        if (dataRow[@"NazwaPola"].ToString().Contains(@"Termin"))
                        {
                            // The Termin value is written with ToString, so a stored date comes
                            // out in the current culture's default date and time text, time
                            // included.
                            sPlik += kwotation[@"Termin"].ToString() + sSeparator;
                        }

                        if (dataRow[@"NazwaPola"].ToString() == @"Kwota")
                        {
                            if (bKwotaMnoznik)
                            {
                                // The amount is multiplied by 100 and rounded to whole
                                // hundredths as in the domestic export, so no decimal separator
                                // of the current culture is printed.
                                sPlik += Math.Round(Convert.ToDouble(kwotation[@"Kwota"]) * 100).ToString() +
                                         sSeparator;
                            }
                            else
                            {
                                // Without bit 4 there is no comma-to-dot replacement, so the
                                // amount uses the current culture's decimal separator. The value
                                // 12.34 appears as 12,34 under a Polish culture.
                                sPlik += kwotation[@"Kwota"].ToString() +
                                         sSeparator;
                            }
                        }

                        if (dataRow[@"NazwaPola"].ToString() == @"Konto Firmy")
                        {
                            // Konto Firmy reads KontoFirma and removes spaces, as in the domestic
                            // export.
                            sPlik += Convert.ToString(kwotation[@"KontoFirma"]).Replace(" ", "") + sSeparator;
                        }

                        // Firma fields go through conwert26 and, with bit 2 set, also through
                        // WelvaNex.WstawWCudzyslowy, exactly as in DajDanePlikuPLN.
                        if (dataRow[@"NazwaPola"].ToString() == @"Firma1")
                        {
                            if (bNaglowekNazwa)
                            {
                                sPlik +=
                                    WelvaNex.WstawWCudzyslowy(
                                        conwert26(Convert.ToString(kwotation[@"Firma1"]))) + sSeparator;
                            }
                            else
                            {
                                sPlik += conwert26(Convert.ToString(kwotation[@"Firma1"])) + sSeparator;
                            }
                        }

                        if (dataRow[@"NazwaPola"].ToString() == @"Firma2")
                        {
                            if (bNaglowekNazwa)
                            {
                                sPlik +=
                                    WelvaNex.WstawWCudzyslowy(
                                        conwert26(Convert.ToString(kwotation[@"Firma2"]))) + sSeparator;
                            }
                            else
                            {
                                sPlik += conwert26(Convert.ToString(kwotation[@"Firma2"])) + sSeparator;
                            }
                        }

                        if (dataRow[@"NazwaPola"].ToString() == @"Firma3")
                        {
                            if (bNaglowekNazwa)
                            {
                                sPlik +=
                                    WelvaNex.WstawWCudzyslowy(
                                        conwert26(Convert.ToString(kwotation[@"Firma3"]))) + sSeparator;
                            }
                            else
                            {
                                sPlik += conwert26(Convert.ToString(kwotation[@"Firma3"])) + sSeparator;
                            }
                        }

                        if (dataRow[@"NazwaPola"].ToString() == @"Firma4")
                        {
                            if (bNaglowekNazwa)
                            {
                                sPlik +=
                                    WelvaNex.WstawWCudzyslowy(
                                        conwert26(Convert.ToString(kwotation[@"Firma4"]))) + sSeparator;
                            }
                            else
                            {
                                sPlik += conwert26(Convert.ToString(kwotation[@"Firma4"])) + sSeparator;
                            }
                        }

                        // Kontrahent fields skip conwert26 here as well, and only the optional
                        // quoting applies.
                        if (dataRow[@"NazwaPola"].ToString() == @"Kontrahent1")
                        {
                            if (bNaglowekNazwa)
                            {
                                sPlik += WelvaNex.WstawWCudzyslowy(kwotation[@"Kontrahent1"].ToString()) + sSeparator;
                            }
                            else
                            {
                                sPlik += kwotation[@"Kontrahent1"].ToString() + sSeparator;
                            }
                        }

                        if (dataRow[@"NazwaPola"].ToString() == @"Kontrahent2")
                        {
                            if (bNaglowekNazwa)
                            {
                                sPlik += WelvaNex.WstawWCudzyslowy(kwotation[@"Kontrahent2"].ToString()) + sSeparator;
                            }
                            else
                            {
                                sPlik += kwotation[@"Kontrahent2"].ToString() + sSeparator;
                            }
                        }

                        if (dataRow[@"NazwaPola"].ToString() == @"Kontrahent3")
                        {
                            if (bNaglowekNazwa)
                            {
                                sPlik += WelvaNex.WstawWCudzyslowy(kwotation[@"Kontrahent3"].ToString()) + sSeparator;
                            }
                            else
                            {
                                sPlik += kwotation[@"Kontrahent3"].ToString() + sSeparator;
                            }
                        }

                        if (dataRow[@"NazwaPola"].ToString() == @"Kontrahent4")
                        {
                            if (bNaglowekNazwa)
                            {
                                sPlik += WelvaNex.WstawWCudzyslowy(kwotation[@"Kontrahent4"].ToString()) + sSeparator;
                            }
                            else
                            {
                                sPlik += kwotation[@"Kontrahent4"].ToString() + sSeparator;
                            }
                        }

                        if (dataRow[@"NazwaPola"].ToString() == @"Kraj")
                        {
                            if (bNaglowekNazwa)
                            {
                                sPlik += WelvaNex.WstawWCudzyslowy(kwotation[@"Kraj"].ToString()) + sSeparator;
                            }
                            else
                            {
                                sPlik += kwotation[@"Kraj"].ToString() + sSeparator;
                            }
                        }

                        // The Szczegol fields are copied from the payment row, quoted when bit 2
                        // is set.
                        if (dataRow[@"NazwaPola"].ToString() == @"Szczegol1")
                        {
                            if (bNaglowekNazwa)
                            {
                                sPlik += WelvaNex.WstawWCudzyslowy(kwotation[@"Szczegol1"].ToString()) + sSeparator;
                            }
                            else
                            {
                                sPlik += kwotation[@"Szczegol1"].ToString() + sSeparator;
                            }
                        }

                        if (dataRow[@"NazwaPola"].ToString() == @"Szczegol2")
                        {
                            if (bNaglowekNazwa)
                            {
                                sPlik += WelvaNex.WstawWCudzyslowy(kwotation[@"Szczegol2"].ToString()) + sSeparator;
                            }
                            else
                            {
                                sPlik += kwotation[@"Szczegol2"].ToString() + sSeparator;
                            }
                        }

                        if (dataRow[@"NazwaPola"].ToString() == @"Szczegol3")
                        {
                            if (bNaglowekNazwa)
                            {
                                sPlik += WelvaNex.WstawWCudzyslowy(kwotation[@"Szczegol3"].ToString()) + sSeparator;
                            }
                            else
                            {
                                sPlik += kwotation[@"Szczegol3"].ToString() + sSeparator;
                            }
                        }

                        if (dataRow[@"NazwaPola"].ToString() == @"Szczegol4")
                        {
                            if (bNaglowekNazwa)
                            {
                                sPlik += WelvaNex.WstawWCudzyslowy(kwotation[@"Szczegol4"].ToString()) + sSeparator;
                            }
                            else
                            {
                                sPlik += kwotation[@"Szczegol4"].ToString() + sSeparator;
                            }
                        }

                        // Waluta is read from each payment row rather than from the layout.
                        if (dataRow[@"NazwaPola"].ToString() == @"Waluta")
                        {
                            if (bNaglowekNazwa)
                            {
                                sPlik += WelvaNex.WstawWCudzyslowy(kwotation[@"Waluta"].ToString()) + sSeparator;
                            }
                            else
                            {
                                sPlik += kwotation[@"Waluta"].ToString() + sSeparator;
                            }
                        }

                        if (dataRow[@"NazwaPola"].ToString() == @"BankFirma")
                        {
                            if (bNaglowekNazwa)
                            {
                                sPlik += WelvaNex.WstawWCudzyslowy(kwotation[@"BankFirma"].ToString()) + sSeparator;
                            }
                            else
                            {
                                sPlik += kwotation[@"BankFirma"].ToString() + sSeparator;
                            }
                        }

                        if (dataRow[@"NazwaPola"].ToString() == @"KosztPrzelewu")
                        {
                            if (bNaglowekNazwa)
                            {
                                // KosztPrzelewu writes the layout row's WartoscStala constant, so
                                // every payment line carries the same value.
                                sPlik += WelvaNex.WstawWCudzyslowy(dataRow[@"WartoscStala"].ToString()) + sSeparator;
                            }
                            else
                            {
                                sPlik += dataRow[@"WartoscStala"].ToString() + sSeparator;
                            }
                        }

                        // WartoscStala prints the same layout constant; only the header name
                        // differs from KosztPrzelewu.
                        if (dataRow[@"NazwaPola"].ToString() == @"WartoscStala")
                        {
                            if (bNaglowekNazwa)
                            {
                                sPlik += WelvaNex.WstawWCudzyslowy(dataRow[@"WartoscStala"].ToString()) + sSeparator;
                            }
                            else
                            {
                                sPlik += dataRow[@"WartoscStala"].ToString() + sSeparator;
                            }
                        }

                        // Puste writes a single space, quoted when bit 2 is set.
                        if (dataRow[@"NazwaPola"].ToString() == @"Puste")
                        {
                            if (bNaglowekNazwa)
                            {
                                sPlik += WelvaNex.WstawWCudzyslowy(" ") + sSeparator;
                            }
                            else
                            {
                                sPlik += " " + sSeparator;
                            }
                        }

                        if (dataRow[@"NazwaPola"].ToString() == @"Enter")
                        {
                            if (bNaglowekNazwa)
                            {
                                // With bit 2 set the inserted CRLF is quoted, as in the domestic
                                // export.
                                sPlik += WelvaNex.WstawWCudzyslowy(sKolumna) + sSeparator;
                            }
                            else
                            {
                                sPlik += sKolumna + sSeparator;
                            }
                        }
                    }
                }

                // The tables are released only after the loops have finished, and cnn is left to
                // the caller.
                zbior.Dispose();
                adapter.Dispose();
                // As in the domestic method, the text is returned as a single string in a
                // one-element array.
                return new[] {sPlik};
            }
        }

        internal partial class CityDirect
        {
            /// <summary>
            /// The file name prefix and the two extensions are compile-time constants, and PLN and
            /// currency files share the txt extension.
            /// </summary>
            private const string sFileName = @"CD";
            private const string sFileExtPLN = @"txt";
            private const string sFileExtWAL = @"txt";
            /// <summary>
            /// sKatalog and sWaluta start as empty strings and lIdPaczki as 0. The constructor
            /// changes none of them.
            /// </summary>
            private string sKatalog = @"";
            private string sWaluta = @"";
            private long lIdPaczki = 0;
            private string sPlik = @"";

            /// <summary>
            /// The constructor stores splik in sPlik exactly as given. It does no check, so a null
            /// value is stored as null.
            /// </summary>
            public CityDirect(string splik)
            {
                this.sPlik = splik;
            }
        }
    }
}
