/*
 * Routes the Help command from any FrameworkElement to the nearest HelpTopic value found up the
 * element tree. The static constructor registers the attached property and one class-wide command
 * binding, and it reads the online help base address from the application settings. ShowHelpTopic
 * then opens either an online page built from the static module fields or the local Helpfile,
 * depending on OnlineHelp. Those fields must be set before help is invoked.
 */
using System;
using System.Configuration;
using System.Windows;
using System.Windows.Forms;
using Sage.PL.Common.Styles.Generic.Commons;
using System.Windows.Input;

namespace Sage.PL.Common.Styles.Generic.Behaviors
{
    public static class HelpProvider
    {
        /// <summary>
        /// TopicId navigation makes Help.ShowHelp treat the topic string as a topic identifier.
        /// </summary>
        private static HelpNavigator navigator = HelpNavigator.TopicId;
        public static string Helpfile;
        public static bool OnlineHelp = false;
        public static string ProductLine;
        public static string ModuleCode;
        public static string ModuleVersion;
        public static string HelpUrl;

        public static readonly DependencyProperty HelpTopicProperty;

        static HelpProvider()
        {
            HelpTopicProperty = DependencyProperty.RegisterAttached("HelpTopic", typeof(string), typeof(HelpProvider));

            // register for this event once, to handle all help events
            CommandManager.RegisterClassCommandBinding(typeof(FrameworkElement), new CommandBinding(ApplicationCommands.Help,
                delegate (object s1, ExecutedRoutedEventArgs e1) { ShowHelpTopic(GetHelpTopic(s1 as FrameworkElement)); },
                delegate (object s2, CanExecuteRoutedEventArgs e2) { if (GetHelpTopic(s2 as FrameworkElement) != null) e2.CanExecute = true; }));

            // A missing or empty HelpURL setting falls back to a built-in default base address.
            HelpUrl = ConfigurationManager.AppSettings.Get("HelpURL");
            if (String.IsNullOrEmpty(HelpUrl))
                HelpUrl = @"http://help.vendor.example/Help";
        }

        // gets the help topic that was previously set using SetHelpTopic
        /// <summary>
        ///  Searches for the closest available parent WithHelpTopic of d 
        /// </summary>
        public static string GetHelpTopic(DependencyObject obj)
        {
            // Looks upward from obj, so an element without its own topic uses an ancestor's. The
            // command's CanExecute becomes true only when this lookup is non-null.
            return obj.FindAttachedPropertyValueUp<string>(HelpTopicProperty);
        }
        public static void SetHelpTopic(DependencyObject obj, string value)
        {
            obj.SetValue(HelpTopicProperty, value);
        }


        public static void ShowHelpTopic(string helpTopic)
        {
            string url;
            if (OnlineHelp)
            {
                // Example: base "B", ModuleCode "M", ProductLine "P", ModuleVersion "1" and topic
                // "t" give "B/M/P/1/t". String.Join treats a null field as empty, leaving an empty
                // segment between two slashes.
                url = String.Join("/", HelpUrl, ModuleCode, ProductLine, ModuleVersion, helpTopic);
            }
            else
            {
                url = Helpfile;
            }

            // When neither a URL nor a help file is available, nothing is shown and no error is
            // raised.
            if (!String.IsNullOrEmpty(url))
                System.Windows.Forms.Help.ShowHelp(null, url, navigator, helpTopic);
        }
    }
}
