/*
 * WPF user control for the login dialog that takes a LogInViewModel as its DataContext. Once
 * loaded, it exposes the SplashAndLoginLine value stored under the "SplashAndLogin.Line" resource
 * key and announces it through PropertyChanged, so bindings can follow.
 */
namespace Sage.PL.SplashAndLogin.Controls
{
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for LogInView.xaml
    /// </summary>
    public partial class LogInView : UserControl, INotifyPropertyChanged
    {
        public LogInView()
            : this(null)
        {
        }

        public LogInView(LogInViewModel viewModel)
        {
            this.InitializeComponent();

            this.DataContext = viewModel;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public SplashAndLoginLine SplashAndLoginLine { get; private set; }

        private void LogInView_Loaded(object sender, RoutedEventArgs e)
        {
            // A missing resource leaves the property at its default, Undefined, without raising
            // PropertyChanged.
            var res = this.TryFindResource("SplashAndLogin.Line");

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
