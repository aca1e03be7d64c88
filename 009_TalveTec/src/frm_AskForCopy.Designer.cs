namespace TalveTec {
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
    internal class frm_AskForCopy {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal frm_AskForCopy() {
        }
        
        /// <summary>
        ///   Zwraca buforowane wystąpienie ResourceManager użyte przez tę klasę.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("TalveTec.frm_AskForCopy", typeof(frm_AskForCopy).Assembly);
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
        ///   Wyszukuje lokalizowany zasób typu System.Drawing.Icon podobny do (Kolekcja).
        /// </summary>
        internal static System.Drawing.Icon _24 {
            get {
                object obj = ResourceManager.GetObject("_24", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        /// <summary>
        ///   Wyszukuje lokalizowany zasób typu System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap BAG_DOL1 {
            get {
                object obj = ResourceManager.GetObject("BAG_DOL1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.CodeDom.MemberAttributes cmb_listaKopii_DefaultModifiers {
            get {
                object obj = ResourceManager.GetObject("cmb_listaKopii.DefaultModifiers", resourceCulture);
                return ((System.CodeDom.MemberAttributes)(obj));
            }
        }
        
        internal static bool cmb_listaKopii_Locked {
            get {
                object obj = ResourceManager.GetObject("cmb_listaKopii.Locked", resourceCulture);
                return ((bool)(obj));
            }
        }
        
        internal static System.CodeDom.MemberAttributes cmb_listaKopii_Modifiers {
            get {
                object obj = ResourceManager.GetObject("cmb_listaKopii.Modifiers", resourceCulture);
                return ((System.CodeDom.MemberAttributes)(obj));
            }
        }
        
        internal static System.CodeDom.MemberAttributes cmd_Anuluj_DefaultModifiers {
            get {
                object obj = ResourceManager.GetObject("cmd_Anuluj.DefaultModifiers", resourceCulture);
                return ((System.CodeDom.MemberAttributes)(obj));
            }
        }
        
        internal static bool cmd_Anuluj_Locked {
            get {
                object obj = ResourceManager.GetObject("cmd_Anuluj.Locked", resourceCulture);
                return ((bool)(obj));
            }
        }
        
        internal static System.CodeDom.MemberAttributes cmd_Anuluj_Modifiers {
            get {
                object obj = ResourceManager.GetObject("cmd_Anuluj.Modifiers", resourceCulture);
                return ((System.CodeDom.MemberAttributes)(obj));
            }
        }
        
        internal static System.CodeDom.MemberAttributes cmd_OK_DefaultModifiers {
            get {
                object obj = ResourceManager.GetObject("cmd_OK.DefaultModifiers", resourceCulture);
                return ((System.CodeDom.MemberAttributes)(obj));
            }
        }
        
        internal static bool cmd_OK_Locked {
            get {
                object obj = ResourceManager.GetObject("cmd_OK.Locked", resourceCulture);
                return ((bool)(obj));
            }
        }
        
        internal static System.CodeDom.MemberAttributes cmd_OK_Modifiers {
            get {
                object obj = ResourceManager.GetObject("cmd_OK.Modifiers", resourceCulture);
                return ((System.CodeDom.MemberAttributes)(obj));
            }
        }
        
        internal static System.CodeDom.MemberAttributes label1_DefaultModifiers {
            get {
                object obj = ResourceManager.GetObject("label1.DefaultModifiers", resourceCulture);
                return ((System.CodeDom.MemberAttributes)(obj));
            }
        }
        
        internal static bool label1_Locked {
            get {
                object obj = ResourceManager.GetObject("label1.Locked", resourceCulture);
                return ((bool)(obj));
            }
        }
        
        internal static System.CodeDom.MemberAttributes label1_Modifiers {
            get {
                object obj = ResourceManager.GetObject("label1.Modifiers", resourceCulture);
                return ((System.CodeDom.MemberAttributes)(obj));
            }
        }
        
        internal static System.CodeDom.MemberAttributes pictureBox1_DefaultModifiers {
            get {
                object obj = ResourceManager.GetObject("pictureBox1.DefaultModifiers", resourceCulture);
                return ((System.CodeDom.MemberAttributes)(obj));
            }
        }
        
        internal static bool pictureBox1_Locked {
            get {
                object obj = ResourceManager.GetObject("pictureBox1.Locked", resourceCulture);
                return ((bool)(obj));
            }
        }
        
        internal static System.CodeDom.MemberAttributes pictureBox1_Modifiers {
            get {
                object obj = ResourceManager.GetObject("pictureBox1.Modifiers", resourceCulture);
                return ((System.CodeDom.MemberAttributes)(obj));
            }
        }
        
        internal static System.CodeDom.MemberAttributes txt_baza_DefaultModifiers {
            get {
                object obj = ResourceManager.GetObject("txt_baza.DefaultModifiers", resourceCulture);
                return ((System.CodeDom.MemberAttributes)(obj));
            }
        }
        
        internal static bool txt_baza_Locked {
            get {
                object obj = ResourceManager.GetObject("txt_baza.Locked", resourceCulture);
                return ((bool)(obj));
            }
        }
        
        internal static System.CodeDom.MemberAttributes txt_baza_Modifiers {
            get {
                object obj = ResourceManager.GetObject("txt_baza.Modifiers", resourceCulture);
                return ((System.CodeDom.MemberAttributes)(obj));
            }
        }
    }
}
