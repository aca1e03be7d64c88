/*
 * Holds the settings of one task as bindable properties: range filters for amounts, days past due,
 * interest and days since action, filters for accounts and markers, and on/off switches with
 * template names for the email, print, note, marker and reminder actions. Each public setter
 * stores the value in its backing field and then calls OnPropertyChanged with the property's name,
 * so a bound view can refresh. The constructor sets the text properties to empty strings and
 * StanRozrachunku to "Wszystkie". No handler can be attached yet at that point, so these
 * assignments raise no event.
 */
using System.ComponentModel;

namespace TalveTec
{
    public class Zadanie : INotifyPropertyChanged
    {
        private string nazwa;
        private string stanRozrachunku;
        private decimal kwotaOd;
        private decimal kwotaDo;
        private string konta;
        private int dniPoTerminieOd;
        private int dniPoTerminieDo;
        private decimal odsetkiOd;
        private decimal odsetkiDo;
        private int dniOdDzialaniaOd;
        private int dniOdDzialaniaDo;
        private string znacznik;
        private string notZnacznik;
        private bool _chkEmail;
        private bool _chkDruk;
        private bool _chkNota;
        private bool _chkNotaKsieguj;
        private bool _chkZnacznik;
        private bool _chkPrzypomnienie;
        private string emailSzablon;
        private string drukSzablon;
        private string notaSzablon;
        private int nowyZnacznik;
        private string trescPrzypomnienia;
        private int dniPrzypomnienia;

        /// <summary>
        /// ID is a plain auto property and raises no change notification, so a view bound to it
        /// will not refresh when it changes after binding.
        /// </summary>
        public int ID { get; set; }

        //właściowści wyświatlane
        public string Nazwa { get => nazwa; set { nazwa = value; OnPropertyChanged("Nazwa"); } }
        public string StanRozrachunku { get => stanRozrachunku; set { stanRozrachunku = value; OnPropertyChanged("StanRozrachunku"); } }
        public decimal KwotaOd { get => kwotaOd; set { kwotaOd = value; OnPropertyChanged("KwotaOd"); } }
        public decimal KwotaDo { get => kwotaDo; set { kwotaDo = value; OnPropertyChanged("KwotaDo"); } }
        public string Konta { get => konta; set { konta = value; OnPropertyChanged("Konta"); } }
        public int DniPoTerminieOd { get => dniPoTerminieOd; set { dniPoTerminieOd = value; OnPropertyChanged("DniPoTerminieOd"); } }
        public int DniPoTerminieDo { get => dniPoTerminieDo; set { dniPoTerminieDo = value; OnPropertyChanged("DniPoTerminieDo"); } }

        public decimal OdsetkiOd { get => odsetkiOd; set { odsetkiOd = value; OnPropertyChanged("OdsetkiOd"); } }
        public decimal OdsetkiDo { get => odsetkiDo; set { odsetkiDo = value; OnPropertyChanged("OdsetkiDo"); } }
        public int DniOdDzialaniaOd { get => dniOdDzialaniaOd; set { dniOdDzialaniaOd = value; OnPropertyChanged("DniOdDzialaniaOd"); } }
        public int DniOdDzialaniaDo { get => dniOdDzialaniaDo; set { dniOdDzialaniaDo = value; OnPropertyChanged("DniOdDzialaniaDo"); } }
        public string Znacznik { get => znacznik; set { znacznik = value; OnPropertyChanged("Znacznik"); } }
        public string NotZnacznik { get => notZnacznik; set { notZnacznik = value; OnPropertyChanged("NotZnacznik"); } }

        /// <summary>
        /// Here the property names and the names sent in the event are both lower-case, so binding
        /// paths must use this exact spelling.
        /// </summary>
        public bool chkEmail { get => _chkEmail; set { _chkEmail = value; OnPropertyChanged("chkEmail"); } }
        public bool chkDruk { get => _chkDruk; set { _chkDruk = value; OnPropertyChanged("chkDruk"); } }
        public bool chkNota { get => _chkNota; set { _chkNota = value; OnPropertyChanged("chkNota"); } }
        public bool chkNotaKsieguj { get => _chkNotaKsieguj; set { _chkNotaKsieguj = value; OnPropertyChanged("chkNotaKsieguj"); } }
        public bool chkZnacznik { get => _chkZnacznik; set { _chkZnacznik = value; OnPropertyChanged("chkZnacznik"); } }
        public bool chkPrzypomnienie { get => _chkPrzypomnienie; set { _chkPrzypomnienie = value; OnPropertyChanged("chkPrzypomnienie"); } }
        public string EmailSzablon { get => emailSzablon; set { emailSzablon = value; OnPropertyChanged("EmailSzablon"); } }
        public string DrukSzablon { get => drukSzablon; set { drukSzablon = value; OnPropertyChanged("DrukSzablon"); } }
        public string NotaSzablon { get => notaSzablon; set { notaSzablon = value; OnPropertyChanged("NotaSzablon"); } }
        public int NowyZnacznik { get => nowyZnacznik; set { nowyZnacznik = value; OnPropertyChanged("NowyZnacznik"); } }
        public string TrescPrzypomnienia { get => trescPrzypomnienia; set { trescPrzypomnienia = value; OnPropertyChanged("TrescPrzypomnienia"); } }
        public int DniPrzypomnienia { get => dniPrzypomnienia; set { dniPrzypomnienia = value; OnPropertyChanged("DniPrzypomnienia"); } }

        /// <summary>
        /// akt is set to true in every new instance and, like ID, sends no notification when it
        /// changes.
        /// </summary>
        public bool akt { get; set; }

        /// <summary>
        /// Konstruktor
        /// </summary>
        public Zadanie()
        {
            akt = true;

            Nazwa = "";
            // Fields not set in the constructor keep their defaults, so the numeric ranges and day
            // counts start at zero and every chk switch starts off.
            StanRozrachunku = "Wszystkie";
            Konta = "";
            Znacznik = "";
            NotZnacznik = "";
            EmailSzablon = "";
            DrukSzablon = "";
            NotaSzablon = "";
            // All text properties start as empty strings rather than null, so bound text fields
            // show blank values.
            TrescPrzypomnienia = "";

        }

        /// <summary>
        /// Zdarzenie wywoływane przy zmianie właściwości
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Wywołanie zdarzenia
        /// </summary>
        /// <param name="propertyName"></param>
        void OnPropertyChanged(string propertyName)
        {
            // The null check means no event is raised while nothing is subscribed, which is always
            // the case during construction.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

    }
}
