/*
 * Sends one package of domestic PLN transfers through an online-banking object and records the
 * bank's answers in tbl_Pozycje. A query fills a DataSet with the package's items, and the account
 * settings are taken from those rows. Each item whose stored reference marks it as unsent is
 * turned into the parameter list of DomesticTransfer. Its returned reference and message ID are
 * then written back by item Id. A failed item is marked "-1" and explained in message boxes chosen
 * by the exception text. An item that was already sent stops the loop and offers to resend the
 * whole package. The final summary is judged from the last response only.
 */
using LanteDex;
using LanteDex.DataStructures;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace TalveTec
{
	internal partial class BankOperator
	{
		internal partial class BankowoscOnLine
		{

			/// <summary>
			/// Returns true only when no item threw and the last bank response carries no errors. A
			/// declined resend prompt returns false straight away. Items sent earlier in the same
			/// run keep the references already written for them.
			/// </summary>
			public bool WyslijDanePLN(ref SqlConnection cnn, int iIdSystemu, int IdPaczki)
			{
				// The wait cursor stays on for the whole run. The catch block resets it before
				// showing its dialogs and sets it again afterwards.
				Kursorek2 kursorek = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);
				bool wyslano = true;
				SqlDataAdapter sqlDataAdapter = new SqlDataAdapter();
				BankOperator.UstawZapytanieDa(ref sqlDataAdapter, lIdPaczki);
				sqlDataAdapter.SelectCommand.Connection = cnn;
				DataSet dataSet = new DataSet();
				sqlDataAdapter.Fill(dataSet);
				string adresSerwera = "";
				string plikKlucza = "";
				string haslo = "";
				string firma = "";
				string idInstytucjiFinansowej = "";
				string idPartnera = "";
				string hasloPartnera = "";
				string idKonta = "";
				GetPaymentStatusReportResponse getPaymentStatusReportResponse = new GetPaymentStatusReportResponse();
				// Every row overwrites these settings, so the values from the last row are the
				// ones used. The loop relies on all items in the package sharing one source
				// account.
				foreach (DataRow dataRow in dataSet.Tables[0].Rows)
				{
					adresSerwera = Convert.ToString(dataRow["AdresSerweraOnline"]);
					plikKlucza = Convert.ToString(dataRow["PlikKluczaOnline"]);
					haslo = Convert.ToString(dataRow["HasloOnline"]);
					firma = Convert.ToString(dataRow["KontoFirma"]);
					haslo = KodowanieRSA.RSADecrypt(haslo);
					idInstytucjiFinansowej = Convert.ToString(dataRow["IdInstytucjiFinansowej"]);
					idPartnera = Convert.ToString(dataRow["IdPartnera"]);
					hasloPartnera = Convert.ToString(dataRow["HasloPartnera"]);
					hasloPartnera = KodowanieRSA.RSADecrypt(hasloPartnera);
					idKonta = Convert.ToString(dataRow["idKonta"]);
				}
				log.Log("1");
				SqlCommand sqlCommand = new SqlCommand("", cnn);
				frm_ProgressBar frm_ProgressBar = new frm_ProgressBar("Trwa przetwarzanie...");
				frm_ProgressBar.Show();
				frm_ProgressBar.Refresh();
				int nrPrzelewu = 0;
				log.Log("Ilość przelewów:" + dataSet.Tables[0].Rows.Count);
				// The same rows are walked a second time, now one transfer per row. The progress
				// bar shows the item number against the row count.
				foreach (DataRow dataRow2 in dataSet.Tables[0].Rows)
				{
					nrPrzelewu++;
					frm_ProgressBar.UstalMax(dataSet.Tables[0].Rows.Count);
					frm_ProgressBar.UstawPostep(nrPrzelewu);
					frm_ProgressBar.UstawText1("Przelew " + nrPrzelewu + " z " + dataSet.Tables[0].Rows.Count);
					// The item is sent only when its stored reference is "0", "-1" or empty. "-1"
					// is what the catch block writes, so items that failed before are retried. Any
					// other value counts as already sent and goes to the resend prompt.
					if ((Convert.ToString(dataRow2["IdReferencjiOnline"]) == "0" || Convert.ToString(dataRow2["IdReferencjiOnline"]) == "-1" || Convert.ToString(dataRow2["IdReferencjiOnline"]) == "") && !(Convert.ToString(dataRow2["IdReferencjiOnline"]) == null))
					{
						try
						{
							// The banking object is looked up again for each item, always from the
							// account Id read from the last row.
							CDCInterface bank = WelvaNex.GetOnLineBankingObjectByIdKonta(Convert.ToInt32(idKonta));
							Random random = new Random();
							log.Log("2");
							// A due date in the past is replaced by the current time. For example,
							// yesterday's Termin becomes now, and tomorrow's Termin is kept.
							DateTime dateTime = ((!(Convert.ToDateTime(dataRow2["Termin"]) < DateTime.Now)) ? Convert.ToDateTime(dataRow2["Termin"]) : DateTime.Now);
							// Both IDs are random six-digit numbers from 100000 to 999998, since
							// Random.Next excludes its upper bound, giving an order ID such as
							// "Customer" plus six digits.
							string idZlecenia = "Customer" + Convert.ToString(random.Next(100000, 999999));
							string inicjatorId = Convert.ToString(random.Next(100000, 999999));
							string firmaNazwa = Convert.ToString(dataRow2["Firma1"]) + Convert.ToString(dataRow2["Firma2"]);
							string[] creditorAddress = new string[2]
							{
								dataRow2["Firma3"] + " ",
								Convert.ToString(dataRow2["Firma4"])
							};
							// Trim('P','L') removes P and L characters from both ends, so a
							// leading "PL" country prefix goes. The spaces are removed after that.
							string creditorAccountNo = Convert.ToString(dataRow2["KontoFirma"]).Trim('P', 'L').Replace(" ", string.Empty);
							string swift = Convert.ToString(dataRow2["SWIFTFirma"]);
							// Characters 2 to 9 of the bare account number are taken. For "PL61
							// 1090 1014 0000 0712 1981 2874" the bare number is
							// "61109010140000071219812874", which gives "10901014". A number
							// shorter than ten characters makes Substring throw, and the catch
							// block then marks the item "-1".
							string creditorClearingIdFrom2To8 = Convert.ToString(dataRow2["KontoFirma"]).Replace(" ", string.Empty).Trim('P', 'L')
								.Substring(2, 8);
							// The marker is used only when column xxx holds "0". It is built
							// around the item Id, and in every other case it is empty.
							string referencja = ((!(dataRow2["xxx"].ToString() == "0")) ? "" : "xxx" + dataRow2["Id"] + "xxx");
							// The comma is replaced with a dot and the value is read with the
							// invariant culture, whatever the current culture. Example: "1234,5"
							// becomes "1234.5", which parses to 1234.50 after rounding to 2 places.
							decimal sum = Math.Round(Convert.ToDecimal(dataRow2["Kwota"].ToString().Replace(",", "."), CultureInfo.InvariantCulture), 2);
							string beneficiaryBankSwiftCode = Convert.ToString(dataRow2["SWIFTKontrahent"]);
							// Built the same way as the sender's value on the previous lines, but
							// from the counterparty's account. The same ten-character minimum
							// applies.
							string beneficiaryClientIdFrom2To8 = Convert.ToString(dataRow2["KontoKontrahent"]).Replace(" ", string.Empty).Trim('P', 'L')
								.Substring(2, 8);
							// Only the second name part goes through ZamienNieDozwoloneSQLZnaki;
							// the first part is used as read.
							string debtorName = Convert.ToString(dataRow2["Kontrahent1"]) + WelvaNex.ZamienNieDozwoloneSQLZnaki(Convert.ToString(dataRow2["Kontrahent2"]));
							string[] debtorAddress = new string[2]
							{
								Convert.ToString(dataRow2["Kontrahent3"]) + " ",
								Convert.ToString(dataRow2["Kontrahent4"])
							};
							string accountNoDebitor = Convert.ToString(dataRow2["KontoKontrahent"]).Trim('P', 'L').Replace(" ", string.Empty);
							// The description is cut to 140 characters. The reference marker is
							// appended last, so with long details it is the first thing to be cut
							// off.
							string desc = MySubstring(Convert.ToString(dataRow2["Szczegol1"]) + " " + Convert.ToString(dataRow2["Szczegol2"]) + " " + Convert.ToString(dataRow2["Szczegol3"]) + " " + Convert.ToString(dataRow2["Szczegol4"]) + referencja, 0, 140);
							log.Log("3");
							// Only the text "True" counts as true. A null value or any other value
							// gives false.
							bool czySP = dataRow2["CzySP"]?.ToString() == "True";
							if (string.IsNullOrEmpty(dataRow2["VAT"].ToString()))
                            {
								dataRow2["VAT"] = "0";
                            }
							// With this format, leading zeros are suppressed and two decimals are
							// forced. So 23.5 becomes "23.50", and 0 becomes ".00".
							string akt = Convert.ToDouble(dataRow2["VAT"]).ToString("##########.00");
							// Only digits and dots are kept. For example, "PL 123-456-32-18"
							// becomes "1234563218".
							string nip = Regex.Replace(dataRow2["NIP"]?.ToString(), "[^0-9.]", "");
							string nrFaktury = dataRow2["NrFaktury"]?.ToString();
							string krajBankuKontrahent = dataRow2["KrajBankuKontrahent"]?.ToString();
							string krajBankuFirma = dataRow2["KrajBankuFirma"]?.ToString();
							beneficiaryBankSwiftCode = "";
							log.Log("Typ=" + PaymentMethod3Code.TRF + "\nTermin=" + dateTime + "\ninicjatorZlecenia=" + idZlecenia + "\ninicjatorZleceniaID=" + inicjatorId + "\nZleceniodawcaNazwa=" + firmaNazwa + "\nKraj_Firma= " + krajBankuFirma + "\nZleceniodawcaAdres=" + ((creditorAddress == null) ? null : creditorAddress.ToString()) + "\nZleceniodawcaRachunek=" + creditorAccountNo + "\nSwiftFirma=" + swift + "\nZleceniodawcaClearingID_2_8=" + creditorClearingIdFrom2To8 + "\ninf dodatkowa=   notprovided\nrefer=" + referencja + "\nkwota=" + sum + "\nSwift_KH=" + beneficiaryBankSwiftCode + "\nClearingID_KH_2_8=" + beneficiaryClientIdFrom2To8 + "\nNazwa_KH=" + debtorName + "\nKraj_KH_BANKU=" + krajBankuKontrahent + "\nAdres_KH=" + ((debtorAddress == null) ? null : debtorAddress.ToString()) + "\nKraj_KH=" + krajBankuKontrahent + "\nKonto_KH=" + accountNoDebitor + "\nTytul=" + desc + "\nsWaluta=" + sWaluta + "\nCzySp=" + czySP + "\nVAT=" + akt + "\nNIP=" + nip + "\nNrFaktury=" + nrFaktury);

							log.Log("3,5");
							log.Log(bank?.ToString());

							// Both country codes are always passed as "PL", and the additional
							// information is always "notprovided". The response is kept outside
							// the loop, so after the loop it holds the answer to the last transfer
							// that returned.
							getPaymentStatusReportResponse = bank.DomesticTransfer(PaymentMethod3Code.TRF, dateTime, idZlecenia, inicjatorId, firmaNazwa, "PL", creditorAddress, creditorAccountNo, swift, creditorClearingIdFrom2To8, "notprovided", referencja, sum, beneficiaryBankSwiftCode, beneficiaryClientIdFrom2To8, debtorName, "PL", debtorAddress, "PL", accountNoDebitor, desc, sWaluta, czySP, akt, nip, nrFaktury, false);
							log.Log("4");
							String referencjaBanku = getPaymentStatusReportResponse?.PrtryRef?.ToString() ?? "";
							log.Log("update tbl_Pozycje set IdReferencjiOnline");
							sqlCommand.Parameters.Clear();
							sqlCommand.CommandText = "update tbl_Pozycje set IdReferencjiOnline = @IdReferencji where Id = @Id";
							// Only the digits of the bank's reference are stored. When the bank
							// accepted the transfer (no errors, as in the package check below) but
							// the reference has no digits, "1" is stored, so the next run does not
							// take the item as unsent.
							string idReferencji = Regex.Replace(referencjaBanku, "[^0-9]", "");
							// A null response makes the comparison false, so "1" is then not
							// stored.
							if (idReferencji == "" && getPaymentStatusReportResponse?.BLEDY.Count == 0)
								idReferencji = "1";
							sqlCommand.Parameters.AddWithValue("@IdReferencji", idReferencji);
							sqlCommand.Parameters.AddWithValue("@Id", Convert.ToString(dataRow2["Id"]));
							sqlCommand.ExecuteNonQuery();
							log.Log("update tbl_Pozycje set IdWeryfikacjiPrzelewu ");
							sqlCommand.Parameters.Clear();
							// The second update stores the response's original message ID. An
							// empty string is stored when there is none.
							sqlCommand.CommandText = "update tbl_Pozycje set IdWeryfikacjiPrzelewu = @IdWeryfikacji where Id = @Id";
							sqlCommand.Parameters.AddWithValue("@IdWeryfikacji", getPaymentStatusReportResponse?.OrgMessageId?.ToString() ?? "");
							sqlCommand.Parameters.AddWithValue("@Id", Convert.ToString(dataRow2["Id"]));
							sqlCommand.ExecuteNonQuery();
						}
						catch (Exception ex)
						{
							// Any exception thrown while building, sending or saving the item
							// marks the whole run as failed. The loop still goes on to the next
							// item.
							wyslano = false;
							// The line number comes from the first stack frame of the exception,
							// which is 0 when file information is not available.
							log.Log("Bląd przy zapisie paczki" + ex.Message + "\n W linii" + new System.Diagnostics.StackTrace(ex, fNeedFileInfo: true).GetFrame(0).GetFileLineNumber());
							MessageBox.Show(ex.ToString());
							sqlCommand.Parameters.Clear();
							// "-1" puts the item back among the sendable ones for the next run.
							sqlCommand.CommandText = "update tbl_Pozycje set IdReferencjiOnline = '-1' where Id = " + Convert.ToString(dataRow2["Id"]);
							sqlCommand.ExecuteNonQuery();
							kursorek.ZerujKursor(this);
							// Each check is a case-sensitive substring match on the full exception
							// text. Several checks can match one exception, and each match shows
							// its own box after the generic one above.
							if (ex.ToString().Contains("swift firm"))
							{
								DialogResult dialogResult = MessageBox.Show("Przelew: \nBeneficjent: " + Convert.ToString(dataRow2["Kontrahent1"]) + "\nKwota: " + Math.Round(Convert.ToDecimal(dataRow2["Kwota"].ToString().Replace(",", "."), CultureInfo.InvariantCulture), 2) + "\nTermin: " + Convert.ToString(dataRow2["Termin"]) + "\nNie został wysłany z powodu niepoprawnego numeru SWIFT firmy.", "Wysyłanie nie powiodło się...", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
							}
							if (ex.ToString().Contains("swift kontrahenta"))
							{
								DialogResult dialogResult = MessageBox.Show("Przelew: \nBeneficjent: " + Convert.ToString(dataRow2["Kontrahent1"]) + "\nKwota: " + Math.Round(Convert.ToDecimal(dataRow2["Kwota"].ToString().Replace(",", "."), CultureInfo.InvariantCulture), 2) + " PLN\nTermin: " + Convert.ToString(dataRow2["Termin"]) + "\nNie został wysłany z powodu niepoprawnego numeru SWIFT kontrahenta.", "Wysyłanie nie powiodło się...", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
							}
							if (ex.ToString().Contains("Rachunek kontrahenta"))
							{
								DialogResult dialogResult = MessageBox.Show("Przelew: \n\tBeneficjent: " + Convert.ToString(dataRow2["Kontrahent1"]) + "\n\tKwota: " + Math.Round(Convert.ToDecimal(dataRow2["Kwota"].ToString().Replace(",", "."), CultureInfo.InvariantCulture), 2) + " PLN\n\tTermin: " + Convert.ToString(dataRow2["Termin"]) + "\nNie został wysłany z powodu niepoprawnego numer rachunku kontrahenta.", "Wysyłanie nie powiodło się...", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
							}
							if (ex.ToString().Contains("Kraj zleceniodawcy"))
							{
								DialogResult dialogResult = MessageBox.Show("Przelew: \nBeneficjent: " + Convert.ToString(dataRow2["Kontrahent1"]) + "\nKwota: " + Math.Round(Convert.ToDecimal(dataRow2["Kwota"].ToString().Replace(",", "."), CultureInfo.InvariantCulture), 2) + " PLN\nTermin: " + Convert.ToString(dataRow2["Termin"]) + "\nNie został wysłany z powodu niepoprawnego kraju zleceniodawcy. Wybierz 'Swift definicje' z menu 'kartoteki' i uzupełnij kraj.", "Wysyłanie nie powiodło się...", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
							}
							if (ex.ToString().Contains("Kraj zamieszkania"))
							{
								DialogResult dialogResult = MessageBox.Show("Przelew: \nBeneficjent: " + Convert.ToString(dataRow2["Kontrahent1"]) + "\nKwota: " + Math.Round(Convert.ToDecimal(dataRow2["Kwota"].ToString().Replace(",", "."), CultureInfo.InvariantCulture), 2) + " PLN\nTermin: " + Convert.ToString(dataRow2["Termin"]) + "\nNie został wysłany z powodu niepoprawnego kraju zamieszkania. Wybierz 'Swift definicje' z menu 'kartoteki' i uzupełnij kraj.", "Wysyłanie nie powiodło się...", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
							}
							if (ex.ToString().Contains("Kraj beneficjenta"))
							{
								DialogResult dialogResult = MessageBox.Show("Przelew: \nBeneficjent: " + Convert.ToString(dataRow2["Kontrahent1"]) + "\nKwota: " + Math.Round(Convert.ToDecimal(dataRow2["Kwota"].ToString().Replace(",", "."), CultureInfo.InvariantCulture), 2) + " PLN\nTermin: " + Convert.ToString(dataRow2["Termin"]) + "\nNie został wysłany z powodu niepoprawnego kraju beneficjent. Wybierz 'Swift definicje' z menu 'kartoteki' i uzupełnij kraj.", "Wysyłanie nie powiodło się...", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
							}
							if (ex.ToString().Contains("Identyfikator banku kontrahenta"))
							{
								DialogResult dialogResult = MessageBox.Show("Przelew: \nBeneficjent: " + Convert.ToString(dataRow2["Kontrahent1"]) + "\nKwota: " + Math.Round(Convert.ToDecimal(dataRow2["Kwota"].ToString().Replace(",", "."), CultureInfo.InvariantCulture), 2) + " PLN\nTermin: " + Convert.ToString(dataRow2["Termin"]) + "\nNie został wysłany z powodu niepoprawnego identyfikatora banku kontrahenta", "Wysyłanie nie powiodło się...", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
							}
							if (ex.ToString().Contains("Rachunek beneficjenta"))
							{
								DialogResult dialogResult = MessageBox.Show("Przelew: \nBeneficjent: " + Convert.ToString(dataRow2["Kontrahent1"]) + "\nKwota: " + Math.Round(Convert.ToDecimal(dataRow2["Kwota"].ToString().Replace(",", "."), CultureInfo.InvariantCulture), 2) + " PLN\nTermin: " + Convert.ToString(dataRow2["Termin"]) + "\nNie został wysłany z powodu niepoprawnego numeru rachunku beneficjenta", "Wysyłanie nie powiodło się...", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
							}
							kursorek.UstawKursor(Kursorek2.E_Kursorki.IDC_WAIT, this);
						}
					}
					else
					{
						// A single already-referenced item sends control here. After a "Yes",
						// every reference in the package is cleared and the whole method runs
						// again recursively. The outer call then stops and returns the result
						// of the recursive run.
						DialogResult dialogResult = MessageBox.Show("Uwaga, paczka była już wcześniej wysłana. Czy chcesz wysłać ponownie?", "Wysyłanie", MessageBoxButtons.YesNo);
						// Yes clears the references of every item linked to this package in
						// tbl_PaczkiPozycje, then runs the send again from a fresh query.
						if (DialogResult.Yes == dialogResult)
						{
							WelvaNex.DajWartosc("Update tbl_pozycje set IdReferencjiOnline = '' where id in (select idPozycji from tbl_PaczkiPozycje where IdPaczki= '" + IdPaczki + "')");
							frm_ProgressBar.Close();
							return WyslijDanePLN(ref cnn, iIdSystemu, IdPaczki);
						}
						else
						{
							frm_ProgressBar.Close();
							return false;
						}
					}
				}
				// This cleanup and the summary below run only when the loop finishes. The two
				// early returns in the resend branch skip them.
				frm_ProgressBar.Close();
				sqlCommand.Dispose();
				sqlCommand = null;
				dataSet.Dispose();
				sqlDataAdapter.Dispose();
				kursorek.ZerujKursor(this);
				kursorek = null;
				// Only the errors of the last response are checked. Errors returned for earlier
				// items do not change the outcome unless they came with an exception.
				if (wyslano && getPaymentStatusReportResponse.BLEDY.Count == 0)
				{
					MessageBox.Show("Paczka wysłana poprawnie", "Wysyłanie zakończone...", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
				}
				else
				{
					MessageBox.Show("Paczka nie została wysłana, sprawdź poprawność danych i uprawnienia.", "Wysyłanie nie powiodło się...", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
					// The error list shown here is the one from the last response, one box per
					// entry.
					foreach (string str in getPaymentStatusReportResponse.BLEDY)
					{
						MessageBox.Show("Błąd: " + str);
					}
					wyslano = false;
				}
				// The bank's status description is shown whether the package succeeded or failed,
				// as long as it is not empty.
				if (!string.IsNullOrEmpty(getPaymentStatusReportResponse?.Description))
				{
					MessageBox.Show("Status:" + getPaymentStatusReportResponse?.Description);
				}
				return wyslano;
			}
		}
	}
}
