// Stand-in for the outside shell application's own types that the modules 023-026 name: its navigator, application
// state, exception handler, module container and registration helper (App.*, Common.*, and their Sage.PL.* forms
// that 025 uses). The shell hands the interfaces in; only the members the modules call are declared here.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Unity;

namespace App.Interfaces
{
    using App.Interfaces.Enums;

    /// <summary>Opens views and dialogs in the shell and binds commands to its main window.</summary>
    public interface IShellNavigator
    {
        void RegisterCommand(RoutedCommand command, ExecutedRoutedEventHandler executed, CanExecuteRoutedEventHandler canExecute);

        bool? ShowDialog(UserControl view, string title, WindowLayoutType layoutType);

        /// <summary>Shows the view made by createView; newView is true when it is shown for the first time.</summary>
        void ShowView(Func<UserControl> createView, bool newView, string title);
    }

    /// <summary>Window settings a control asks the shell for.</summary>
    public class ControlParams
    {
        public Size DesiredSize { get; set; }

        public string Title { get; set; }
    }
}

namespace App.Interfaces.Enums
{
    public enum WindowLayoutType
    {
        Card,
        FixedToContent
    }
}

namespace Common.Interfaces
{
    /// <summary>The shell's list of loaded modules.</summary>
    public interface IModulesContainer
    {
        void Register(IModule module);
    }

    public interface IDeinitializableModule
    {
        void Deinitialize();
    }

    public interface IPostInitializableModule
    {
        void PostInitialize();
    }

    public interface IConnectionStringProvider
    {
    }
}

namespace Common.Application
{
    public static class CommonRegistration
    {
        /// <summary>Registers TFrom as TTo in the container; a null lifetime manager gives a new TTo on each Resolve.</summary>
        public static IUnityContainer RegisterTypeWithOurPolicy<TFrom, TTo>(this IUnityContainer container, LifetimeManager lifetimeManager = null)
        {
            return container.RegisterType<TFrom, TTo>(lifetimeManager);
        }
    }
}

namespace Common.SQL.DAL
{
    public class ConnectionStringProvider
    {
    }
}

namespace Sage.PL.App.Interfaces
{
    public interface IShellNavigator
    {
        void RegisterCommand(RoutedCommand command, ExecutedRoutedEventHandler executed, CanExecuteRoutedEventHandler canExecute);
    }

    /// <summary>Names of the application states.</summary>
    public static class AppStates
    {
        public const string UserLoggedOn = "UserLoggedOn";

        public const string UserLoggedOff = "UserLoggedOff";
    }

    /// <summary>Holds the application state; AppStateChanged follows every change.</summary>
    public interface IAppStateManager
    {
        string AppState { get; set; }

        event EventHandler AppStateChanged;
    }

    public interface IExceptionHandler
    {
        void HandleException(Exception exception, string caption, object sender, bool rethrow);
    }
}

namespace Sage.PL.Common.Interfaces
{
    public interface IModulesContainer
    {
        void Register(IModule module);
    }

    public interface IDeinitializableModule
    {
        void Deinitialize();
    }

    public interface IPostInitializableModule
    {
        void PostInitialize();
    }
}

namespace Sage.PL.Common.Application
{
    public static class CommonRegistration
    {
        /// <summary>Registers TFrom as TTo in the container; a null lifetime manager gives a new TTo on each Resolve.</summary>
        public static IUnityContainer RegisterTypeWithOurPolicy<TFrom, TTo>(this IUnityContainer container, LifetimeManager lifetimeManager = null)
        {
            return container.RegisterType<TFrom, TTo>(lifetimeManager);
        }
    }
}

namespace Sage.PL.Common.Wpf
{
    using Sage.PL.App.Interfaces;

    public static class VisibilityExtensions
    {
        /// <summary>Shows the element while isVisible returns true, asking again at every change of the application state.</summary>
        public static void SetupVisibilityBinding(this UIElement element, Func<bool> isVisible, IAppStateManager appStateManager)
        {
            Action update = () => element.Visibility = isVisible() ? Visibility.Visible : Visibility.Collapsed;
            appStateManager.AppStateChanged += (s, e) => update();
            update();
        }
    }
}
