/*
 * Shows and hides a single splash window, tracked in one static field whose non-null value is what
 * IsVisible reports. The SplashView overload is for plain WPF hosts. The parameters overload is
 * for MFC or WinForms hosts and builds the view model itself. Calling the wrong overload, or
 * showing while a splash is up, throws. With autoHide, the window is closed once the host first
 * goes idle, through the WPF dispatcher or the WinForms Idle event.
 */
namespace Sage.PL.SplashAndLogin.Controls
{
    using DevExpress.Mvvm.POCO;
    using Sage.PL.Common.Styles.Generic.Commons;
    using System;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Threading;

    public static class SplashManager
    {
        /// <summary>
        /// Null means no splash is shown; Hide resets it so a later Show can succeed.
        /// </summary>
        private static Window splashWindow;

        private static TraceSource TraceSource = new TraceSource("Sage.PL.SplashAndLogin.Controls.SplashManager");

        public static void Show(SplashView splashView, bool autoHide)
        {
            #region splashView

            if (splashView == null)
            {
                throw new ArgumentException("splashView");
            }

            #endregion

            if (WpfInterop.Mfc || WpfInterop.WinForms)
            {
                throw new InvalidOperationException("Use other overloaded Show() for Mfc or WinForms");
            }

            if (IsVisible)
            {
                throw new InvalidOperationException("Splash is visible");
            }

            splashWindow = DialogProvider.Show(splashView, false);

            if (autoHide)
            {
                // ContextIdle priority runs the hide after pending higher-priority dispatcher work
                // such as layout and rendering. The IsVisible check avoids the throw from Hide if
                // the splash was already closed.
                Application.Current.Dispatcher.BeginInvoke(() => { if (IsVisible) { Hide(); } }, DispatcherPriority.ContextIdle);
            }

            TraceSource.TraceEvent(TraceEventType.Verbose, 0, "SplashScreen has been show.");
        }

        public static void Show(ISplashViewModelParameters splashViewModelParameters, bool autoHide = true)
        {
            #region splashViewModelParameters

            if (splashViewModelParameters == null)
            {
                throw new ArgumentException("splashViewModelParameters");
            }

            #endregion

            if (!WpfInterop.Mfc && !WpfInterop.WinForms)
            {
                throw new InvalidOperationException("Use other overloaded Show() for Wpf");
            }

            // Under WinForms without MFC, autoHide false is rejected, so only MFC hosts may keep
            // the splash until Hide is called.
            if (!WpfInterop.Mfc && !autoHide)
            {
                throw new InvalidOperationException("Mfc always hide splash in onidle.");
            }

            if (IsVisible)
            {
                throw new InvalidOperationException("Splash is visible");
            }

            splashWindow = DialogProvider.Show(new SplashView(ViewModelSource.Create(() => new SplashViewModel(splashViewModelParameters))), false);

            if (autoHide)
            {
                System.Windows.Forms.Application.Idle += Application_Idle;
            }

            TraceSource.TraceEvent(TraceEventType.Verbose, 0, "SplashScreen has been show.");
        }

        private static void Application_Idle(object sender, EventArgs e)
        {
            // Unsubscribes first so the handler runs once per Show.
            System.Windows.Forms.Application.Idle -= Application_Idle;

            if (IsVisible)
            {
                Hide();
            }
        }

        public static void Hide()
        {
            if (!IsVisible)
            {
                throw new InvalidOperationException("Splash is hidden");
            }

            splashWindow.Close();
            splashWindow = null;

            TraceSource.TraceEvent(TraceEventType.Verbose, 0, "SplashScreen has been hidden.");
        }

        /// <summary>Is SplashScreen visible?</summary>
        public static bool IsVisible
        {
            get { return splashWindow != null; }
        }
    }
}
