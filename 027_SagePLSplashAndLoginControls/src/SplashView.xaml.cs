/*
 * WPF user control for the splash screen, bound to a SplashViewModel through its DataContext;
 * SplashManager shows it as a window. On load it reads the SplashAndLoginLine from the
 * "SplashAndLogin.Line" resource and raises PropertyChanged so bindings can react.
 */
namespace Sage.PL.SplashAndLogin.Controls
{
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;

    public partial class SplashView : UserControl, INotifyPropertyChanged
    {
        public SplashView()
            : this(null)
        {
        }

        public SplashView(SplashViewModel viewModel)
        {
            this.InitializeComponent();

            this.DataContext = viewModel;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public SplashAndLoginLine SplashAndLoginLine { get; private set; }

        private void SplashView_Loaded(object sender, RoutedEventArgs e)
        {
            var res = this.TryFindResource("SplashAndLogin.Line");

            // A missing resource leaves the property at its default, Undefined, with no
            // notification.
            if (res == null)
            {
                return;
            }

            this.SplashAndLoginLine = (SplashAndLoginLine)res;

            var h = this.PropertyChanged;
            if (h != null)
            {
                h(this, new PropertyChangedEventArgs("SplashAndLoginLine"));
            }
        }
    }
}
