namespace TalveTec {
    using System;
    
    
    /// <summary>
    ///   Klasa zasobów wymagająca określania typów, itp.
    /// </summary>
    // Ta klasa została wygenerowana automatycznie za pomocą narzędzia StronglyTypedResourceBuilder
    // klasa za pomocą narzędzia takiego jak ResGen lub Visual Studio.
    // Aby dodać lub usunąć członka, edytuj plik ResX, a następnie ponownie uruchom skrypt ResGen
    // z opcją /str lub ponownie utwórz projekt programu VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ProceduryTworzace {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ProceduryTworzace() {
        }
        
        /// <summary>
        ///   Zwraca buforowane wystąpienie ResourceManager użyte przez tę klasę.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("TalveTec.ProceduryTworzace", typeof(ProceduryTworzace).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Nadpisuje bieżącą właściwość CurrentUICulture bieżącego wątku dla wszystkich
        ///   przypadków przeszukiwania zasobu za pomocą tej klasy zasobu z wyszukiwaniem silnych typów.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Wyszukuje lokalizowany zasób typu System.Byte[].
        /// </summary>
        internal static byte[] CreateProc {
            get {
                object obj = ResourceManager.GetObject("CreateProc", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static string Pozycje_DataSetSchema {
            get {
                return ResourceManager.GetString("Pozycje.DataSetSchema", resourceCulture);
            }
        }
        
        internal static string Transakcje_DataSetSchema {
            get {
                return ResourceManager.GetString("Transakcje.DataSetSchema", resourceCulture);
            }
        }
        
        internal static string WindykacjaPremium_DaneDokumentu {
            get {
                return ResourceManager.GetString("WindykacjaPremium.DaneDokumentu", resourceCulture);
            }
        }
        
        internal static string WindykacjaPremium_KontrahenciTransakcji {
            get {
                return ResourceManager.GetString("WindykacjaPremium.KontrahenciTransakcji", resourceCulture);
            }
        }
        
        internal static string WindykacjaPremium_Lista {
            get {
                return ResourceManager.GetString("WindykacjaPremium.Lista", resourceCulture);
            }
        }
        
        internal static string WindykacjaPremium_PozycjeTransakcji {
            get {
                return ResourceManager.GetString("WindykacjaPremium.PozycjeTransakcji", resourceCulture);
            }
        }
        
        internal static string WindykacjaPremium_Rozliczenia {
            get {
                return ResourceManager.GetString("WindykacjaPremium.Rozliczenia", resourceCulture);
            }
        }
        
        internal static string WindykacjaPremium_TranakcjeGenerowaniePrzypomnien {
            get {
                return ResourceManager.GetString("WindykacjaPremium.TranakcjeGenerowaniePrzypomnien", resourceCulture);
            }
        }
    }
}
