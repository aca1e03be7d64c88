/*
 * Applies the DevExpress theme named THEME_NAME to a control while it is shown in a designer,
 * driven by the SageDesignTime attached property. The change callback checks that the target is a
 * Control and passes the new value to ApplyTheme, which returns at once outside design mode.
 * SetApplicationSageTheme registers the theme if it is missing and makes it the application-wide
 * theme. It is public and does no design-mode check of its own.
 */
using DevExpress.Mvvm.POCO;
using DevExpress.Xpf.Core;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Sage.PL.Common.Styles.Generic.Behaviors
{
    public static class Styles
    {
        public static readonly DependencyProperty SageDesignTimeProperty = DependencyProperty.RegisterAttached("SageDesignTime", typeof(bool), typeof(Styles), new PropertyMetadata(OnSagePropertyChanged));
        private const String THEME_NAME = "Sage";

        public static Boolean GetSageDesignTime(DependencyObject obj)
        {
            return (Boolean)obj.GetValue(SageDesignTimeProperty);
        }

        public static void SetSageDesignTime(DependencyObject obj, Boolean value)
        {
            obj.SetValue(SageDesignTimeProperty, value);
        }

        private static void OnSagePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            Control c = d as Control;

            // Setting the property on anything that is not a Control throws, even outside design
            // mode, because the check comes before ApplyTheme.
            if (!(d is Control))
                throw new InvalidOperationException("Styles.SageDesignTime works only with Control and it derivatives");

            ApplyTheme(c, (Boolean)e.NewValue);
        }

        private static void ApplyTheme(Control c, Boolean useSageTheme)
        {
            // At run time the property has no effect.
            if (!c.IsInDesignMode()) return;

            if (!useSageTheme)
            {
                // Turning the flag off clears both the control's own theme and the application
                // theme name.
                ThemeManager.SetTheme(c, null);
                ThemeManager.ApplicationThemeName = null;
                return;
            }

            // Registration has to come first so that the FindTheme lookup on the next line finds
            // the theme.
            SetApplicationSageTheme();
            ThemeManager.SetTheme(c, Theme.FindTheme(THEME_NAME));
        }

        public static void SetApplicationSageTheme()
        {
            String sageThemeDesignerConfigurationDllName = "DevExpress.Xpf.Themes.Sage.v15.2";
            String sageThemeDesignerConfigurationAssemblyName = "DevExpress.Xpf.Themes.Sage.v15.2";

            // rejestracja uruchamiana oczywiście jednokrotnie 
            if (Theme.FindTheme(THEME_NAME) == null)
            {
                // Built only when FindTheme returns null, so repeated calls register the theme at
                // most once and afterwards only reset the application theme name.
                var sageTheme = new Theme(THEME_NAME, sageThemeDesignerConfigurationDllName, "Standard Themes", null, null)
                {
                    AssemblyName = sageThemeDesignerConfigurationAssemblyName
                };
                Theme.RegisterTheme(sageTheme);
            }

            // Personalizacja używana w całej aplikacji 
            ThemeManager.ApplicationThemeName = THEME_NAME;
        }
    }
}
