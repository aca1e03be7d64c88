/*
 * Fetches licence data through a licence server connector and keeps the licensed modules and the
 * licence dates in static state for the rest of the program. PobierzDaneLicencji has to run first.
 * It clears the cache and builds a filter from the licence key, the normalised tax number, the
 * database name and the usage counts read from the module log. It can ask the server to update the
 * licence, then copies the recognised licence positions into Moduly under display names, sorted by
 * name. The claim checks go through the connector stored in oLic, while DajDateKoncaModulu and
 * SprawdzWaznoscModulu only scan the cached Moduly list, which UstawTestoweModuly can replace with
 * fixed entries.
 */
using LicenseServerConnector.Services;
using LicenseServerModels.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TalveTec
{
   public static class CrmLicencja
    {
        /// <summary>
        /// Connector assigned by PobierzDaneLicencji, with a new instance on every call; it stays
        /// null until then, so WartoscFunkcji, CzyModulDostepny and CzyProduktDostepny throw
        /// NullReferenceException if called earlier.
        /// </summary>
        public static LicenseConnectorService oLic;
      
        /// <summary>
        /// Shared module cache: filled by PobierzDaneLicencji, emptied by WyczyscLicencjaCRM and
        /// refilled by UstawTestoweModuly; the sort at the end of PobierzDaneLicencji assigns a new
        /// list, so a reference held from before that call no longer tracks this field.
        /// </summary>
        public static List<Modul> Moduly = new List<Modul>();
        /// <summary>
        /// Licence start and end dates copied from the licence data; WyczyscLicencjaCRM resets both
        /// to DateTime.MinValue.
        /// </summary>
        public static DateTime DataRozpoczecia;
        public static DateTime DataWygasniecia;


        /// <summary>
        /// Returns true when the licence data was read and cached. On any exception it stores the
        /// exception in Err and returns false, leaving Moduly empty or partly filled. The literal
        /// key "NULL" returns false with Err untouched. If sNIP is null or reading the usage counts
        /// fails, the exception comes before the cache is cleared, so the earlier data stays.
        /// </summary>
        public static bool PobierzDaneLicencji(string GuidLicencji, string sNIP, string sNIPDystrybutora, ref Exception Err, bool RUN_UpdateLicence)
        {
            string path = "";
            try
            {
                // Strips dashes and spaces, so "123-456 78 90" becomes "1234567890".
                sNIP = sNIP.Replace("-", "").Replace(" ", "");
                // Each count is the number of rows for that module in tbl_Moduly_Log;
                // Kadry_i_Place is not sent.
                string Windykacja = ModulyUzycie.OdczytajUzycieZBazy(ModulyUzycie.E_Moduly.Windykacja).ToString();
                string E_Przelewy = ModulyUzycie.OdczytajUzycieZBazy(ModulyUzycie.E_Moduly.E_Przelewy).ToString();
                string Faktoria = ModulyUzycie.OdczytajUzycieZBazy(ModulyUzycie.E_Moduly.Faktoria).ToString();

                // Enum names paired with counts, e.g. counts 3, 0 and 12 give
                // "Windykacja:3;E_Przelewy:0;Faktoria:12", with no trailing semicolon.
                string SpecialField = "";
                SpecialField += ModulyUzycie.E_Moduly.Windykacja.ToString() + ":" + Windykacja + ";";
                SpecialField += ModulyUzycie.E_Moduly.E_Przelewy.ToString() + ":" + E_Przelewy + ";";
                SpecialField += ModulyUzycie.E_Moduly.Faktoria.ToString() + ":" + Faktoria;


                // Runs before the "NULL" check, so that key leaves the cache and both dates reset.
                WyczyscLicencjaCRM();

                if (GuidLicencji == "NULL") return false;

                // An empty configured path falls back to the application's base directory;
                // Path.Combine with one argument returns it unchanged.
                path = WelvaNex.Licence_Path; ;
                if (path == "")
                    path = System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory);

                log.Log("POBIERANIE LICENCJI     " + path + "     " + sNIP);
                 // An invalid licence key makes the Guid constructor throw, which the outer catch
                 // turns into a false result.
                 oLic = new LicenseConnectorService(path, new LicenseFilterViewModel());
                oLic.SetLicenseFilter(new LicenseFilterViewModel()
                {
                    LicenseKey = new System.Guid(GuidLicencji),
                    NIP = sNIP,                                                     
                    DatabaseName = WelvaNex.BazaNB,
                    SpecialField = SpecialField
                });
                // A failed update is swallowed so the method still reads whatever licence data the
                // connector returns.
                try
                {
                    if (RUN_UpdateLicence)
                        oLic.UpdateLicense();
                }
                catch
                {
                }
                var license = oLic.GetLicenseData();

                var sprawd = oLic.CheckProductClaim("RalsaVo NASZ BANK", "2020");

                DataRozpoczecia = license.StartDateUtc;
                DataWygasniecia = license.EndDateUtc;

                // The demo flag is true only for this one fixed key and is cleared for every other
                // key.
                if (GuidLicencji == "989a70c3-5e64-4405-8f3e-2582c1f273bb")                                
                {
                    BazaDemo.CzyDEMO = true;
                }
                else
                {
                    BazaDemo.CzyDEMO = false;
                }
                // Only four position values are recognised; each is renamed to its display name
                // and cached, and any other value is dropped. Two of them set WelvaNex.WersjaForte
                // to true, and nothing here sets it back to false, so the flag keeps a true value
                // from an earlier call.
                foreach (var mod in license?.LicensePositions)
                {
                    // Copies the position's UTC start and end dates unchanged into the nullable
                    // DataOd and DataDo.
                    Modul m = new Modul();
                    m.sModul = mod.Value;
                    m.DataOd = mod.StartDateUtc;
                    m.DataDo = mod.EndDateUtc;
                  
                    if (m.sModul == "Nasz Bank Wielofirmowość")
                    {
                        m.sModul = "Wielofirmowość";
                        Moduly.Add(m);
                    }


                    if (m.sModul == "Nasz Bank 50c")
                    {

                        m.sModul = "Sage 50c";
                        Moduly.Add(m);
                        WelvaNex.WersjaForte = true;
                    }

                    if (m.sModul == "Nasz Bank ERP")
                    {

                        m.sModul = "Sage Symfonia ERP";
                        Moduly.Add(m);
                        WelvaNex.WersjaForte = true;
                    }

                    if (m.sModul == "Nasz Bank KIP")
                    {

                        m.sModul = "Sage Kadry i Płace";
                        Moduly.Add(m);
                    }
                }

                // Sorts by display name with the default string comparer and replaces the field
                // with the sorted copy.
                Moduly = Moduly.OrderBy(o => o.sModul).ToList();
            }
            catch (Exception er)
            {
                if (er.Message.Contains("Serwer licencji jest niedostępny"))
                {
                }

                // Hands the exception to the caller, including one thrown by the connector, the
                // Guid parse or the position loop.
                Err = er;
                return false;
            }
            return true;
        }

      /// <summary>
      /// Empties the module cache and sets both dates to DateTime.MinValue, which
      /// Convert.ToDateTime returns for null; oLic and the demo flag are left as they are.
      /// </summary>
      public static void  WyczyscLicencjaCRM()
        {
            Moduly.Clear();
            DataRozpoczecia = Convert.ToDateTime(null);
            DataWygasniecia = Convert.ToDateTime(null);
        }

      /// <summary>
      /// Returns the connector's numeric claim for the named function.
      /// </summary>
      public static long WartoscFunkcji(string Funkcja)
        {       
            return  oLic.CheckFunctionNumberClaim(Funkcja);            
        }
            
        /// <summary>
        /// Asks the connector whether the named module is licensed, independent of the cached
        /// Moduly list.
        /// </summary>
        public static bool CzyModulDostepny(string Modul)
        {
            return  oLic.CheckModuleClaim(Modul);                     
        }

        /// <summary>
        /// Checks a fixed product name combined with the given version.
        /// </summary>
        public static bool CzyProduktDostepny(string Wersja)
        {
            return oLic.CheckProductClaim("Nasz Bank",Wersja);
        }

        /// <summary>
        /// Keys for the cache lookups below; Windykacja and Wielofirmowosc take the implicit values
        /// 4 and 5.
        /// </summary>
        public enum eModuly
        {
            FK2_0 = 0,
            ERP = 1,
            Sage50C = 2,
            KIP = 3,
            Windykacja,
            Wielofirmowosc
          
        }

        /// <summary>
        /// Returns DataDo of the first cached entry whose name is paired with mod. Only FK2_0, ERP,
        /// Sage50C and KIP have a paired name here, so the other keys always fall through.
        /// </summary>
        public static DateTime? DajDateKoncaModulu(eModuly mod)
        {
            foreach (var m in Moduly)
            {
                if (eModuly.FK2_0 == mod)
                    if (m.sModul == "Sage Symfonia 2.0")
                    {
                        return m.DataDo;
                    }

                if (eModuly.ERP == mod)
                    if (m.sModul == "Sage Symfonia ERP")
                    {
                        return m.DataDo;
                    }
                if (eModuly.Sage50C == mod)
                    if (m.sModul == "Sage Symfonia 50cloud")
                    {
                        return m.DataDo;
                    }
                if (eModuly.KIP == mod)
                    if (m.sModul == "Sage Kadry i Płace")
                    {
                        return m.DataDo;
                    }
            }
            // Converted to DateTime?, so the caller gets DateTime.MinValue when nothing matches
            // and null only when a matched entry has no DataDo.
            return DateTime.MinValue;
        }

        /// <summary>
        /// True when any cached entry with the name paired with mod has DataOd &lt; now &lt;
        /// DataDo, both strict. For example, DataOd 2019-02-05 and DataDo 2019-09-01 give true at
        /// 2019-06-01 and false at exactly 2019-09-01 00:00. Windykacja has no branch, so it always
        /// returns false.
        /// </summary>
        public static bool SprawdzWaznoscModulu(eModuly mod)
        {
            foreach (var m in Moduly)
            {
                // Local time read again for each entry.
                DateTime now = DateTime.Now;
                DateTime? nullable;
                if (eModuly.FK2_0 == mod)
                {
                    if (m.sModul == "Sage Symfonia 2.0")
                    {
                        
                        nullable = m.DataDo;
                        DateTime dateTime = now;
                        bool flag;
                        // A null DataDo makes the condition false without comparing; the same
                        // applies to a null DataOd below.
                        if (nullable.HasValue ? nullable.GetValueOrDefault() > dateTime : false)
                        {
                            nullable = m.DataOd;
                            dateTime = now;
                            flag = nullable.HasValue ? nullable.GetValueOrDefault() < dateTime : false;

                        }
                        else
                            flag = false;
                        if (flag)
                            return true;
                    }
                }
                if (eModuly.ERP == mod)
                {
                    if (m.sModul == "Sage Symfonia ERP")
                    {
                        nullable = m.DataDo;
                        DateTime dateTime = now;
                        bool flag;
                        if (nullable.HasValue ? nullable.GetValueOrDefault() > dateTime : false)
                        {
                            nullable = m.DataOd;
                            dateTime = now;
                            flag = nullable.HasValue ? nullable.GetValueOrDefault() < dateTime : false;

                        }
                        else
                            flag = false;
                        if (flag)
                            return true;
                    }
                }
                      
                if (eModuly.Sage50C == mod)
                {
                    if (m.sModul == "Sage 50c")
                    {
                        nullable = m.DataDo;
                        DateTime dateTime = now;
                        bool flag;
                        if (nullable.HasValue ? nullable.GetValueOrDefault() > dateTime : false)
                        {
                            nullable = m.DataOd;
                            dateTime = now;
                            flag = nullable.HasValue ? nullable.GetValueOrDefault() < dateTime : false;

                        }
                        else
                            flag = false;
                        if (flag)
                            return true;
                    }
                }
                        
                if (eModuly.KIP == mod)
                {
                    if (m.sModul == "Sage Kadry i Płace")
                    {
                        nullable = m.DataDo;
                        DateTime dateTime = now;
                        bool flag;
                        if (nullable.HasValue ? nullable.GetValueOrDefault() > dateTime : false)
                        {
                            nullable = m.DataOd;
                            dateTime = now;
                            flag = nullable.HasValue ? nullable.GetValueOrDefault() < dateTime : false;

                        }
                        else
                            flag = false;
                        if (flag)
                            return true;
                    }
                }
                  
                // Wielofirmowosc is handled here but has no branch in DajDateKoncaModulu.
                if (eModuly.Wielofirmowosc == mod)
                {
                    if (m.sModul == "Wielofirmowość")
                    { 
                        
                        nullable = m.DataDo;
                        DateTime dateTime = now;

                        bool flag;
                        if (nullable.HasValue ? nullable.GetValueOrDefault() > dateTime : false)
                        {
                            nullable = m.DataOd;
                            dateTime = now;
                            flag = nullable.HasValue ? nullable.GetValueOrDefault() < dateTime : false;

                        }
                        else
                            flag = false;
                        if (flag)
                            return true;
                    }
                }
            }
            return false;           
        }

        /// <summary>
        /// Replaces the cache with five fixed entries parsed from ISO date strings; the last
        /// entry's DataOd is later than its DataDo, so SprawdzWaznoscModulu(Wielofirmowosc) is
        /// false for it at any time.
        /// </summary>
        public static void UstawTestoweModuly()
        {
            Moduly.Clear();

            var mod = new Modul();
            mod.sModul = "Sage Symfonia 2.0";
            mod.DataOd = Convert.ToDateTime("2019-01-01");
            mod.DataDo = Convert.ToDateTime("2019-05-01");
            Moduly.Add(mod);
            mod = new Modul();
            mod.sModul = "Sage Symfonia ERP";
            mod.DataOd = Convert.ToDateTime("2019-02-05");
            mod.DataDo = Convert.ToDateTime("2019-09-01");
            Moduly.Add(mod);
            mod = new Modul();
            mod.sModul = "Sage Symfonia 50cloud";
            mod.DataOd = Convert.ToDateTime("2019-03-01");
            mod.DataDo = Convert.ToDateTime("2019-09-01");
            Moduly.Add(mod);
            mod = new Modul();
            mod.sModul = "Sage Kadry i Płace";
            mod.DataOd = Convert.ToDateTime("2019-04-01");
            mod.DataDo = Convert.ToDateTime("2019-09-01");
            Moduly.Add(mod);
            mod = new Modul();
            mod.sModul = "Wielofirmowość";
            mod.DataOd = Convert.ToDateTime("2019-04-01");
            mod.DataDo = Convert.ToDateTime("2019-03-01");
            Moduly.Add(mod);
        }


    }

    /// <summary>
    /// One cached licence position: a display name plus optional start and end dates, where a null
    /// date fails the validity check.
    /// </summary>
    public class Modul
    {
        public string sModul;
        public DateTime? DataOd;
        public DateTime? DataDo;
    }

}
