/*
 * Connects views to their hosts through attached properties: a view type tag, a title, and
 * host-supplied delegates for changing the title, closing the view and activating it. Setting
 * Title looks up the tree for the nearest TitleChangeAction and calls it with the new text,
 * falling back to the Title of the enclosing Window. CloseView and ActivateView also look upward
 * for the nearest CloseAction or ActivateViewAction and call it, doing nothing if none is found. A
 * host therefore sets the delegates on an ancestor, and elements inside the view trigger them.
 */
using Sage.PL.Common.Styles.Generic.Commons;
using System;
using System.Windows;

namespace Sage.PL.Common.Styles.Generic.Behaviors
{
    public static class ViewHelper
    {
        /// <summary>
        /// Defaults to null and has no change callback, so it is only stored for other code to
        /// read.
        /// </summary>
        public static DependencyProperty ViewTypeProperty = DependencyProperty.RegisterAttached("ViewType", typeof(string),
            typeof(ViewHelper), new FrameworkPropertyMetadata(null));

        // Using a DependencyProperty as the backing store for Title.  This enables animation, styling, binding, etc...
        public static DependencyProperty TitleProperty = DependencyProperty.RegisterAttached("Title", typeof(string),
            typeof(ViewHelper), new FrameworkPropertyMetadata("", new PropertyChangedCallback(TitlePropertyChange)));

        /// <summary>
        /// Runs on every Title change. Because the default is the empty string, assigning the same
        /// text again, or empty text to a fresh element, does not trigger it.
        /// </summary>
        private static void TitlePropertyChange(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            String value = e.NewValue as string;

            // The nearest action found upward wins over the Window fallback, so a host can take
            // over titles for all views beneath it.
            Action<String> titleChangeAction = d.FindAttachedPropertyValueUp<Action<String>>(TitleChangeActionProperty);

            if (titleChangeAction != null)
            {
                titleChangeAction(value);
                return;
            }

            // With no action and no enclosing Window, the title stays on the element and nothing
            // else is updated.
            Window window = d.WalkUp<Window>(true);

            if (window == null) return;
            window.Title = value;
        }

        /// <summary>
        /// Defaults to null and has no change callback. It is read only when a Title changes, so
        /// setting it later does not replay earlier titles.
        /// </summary>
        public static DependencyProperty TitleChangeActionProperty = DependencyProperty.RegisterAttached("TitleChangeAction", typeof(Action<String>),
            typeof(ViewHelper), new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Read by CloseView through the upward lookup, so the nearest ancestor that sets it
        /// decides what closing means.
        /// </summary>
        public static DependencyProperty CloseActionProperty =
        DependencyProperty.RegisterAttached("CloseAction", typeof(Action),
            typeof(ViewHelper), new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Read by ActivateView through the same upward lookup as CloseAction.
        /// </summary>
        public static DependencyProperty ActivateViewActionProperty =
        DependencyProperty.RegisterAttached("ActivateViewAction", typeof(Action),
            typeof(ViewHelper), new FrameworkPropertyMetadata(null));

        public static String GetViewType(DependencyObject d)
        {
            return (String)d.GetValue(ViewTypeProperty);
        }

        public static void SetViewType(DependencyObject d, String value)
        {
            d.SetValue(ViewTypeProperty, value);
        }

        public static String GetTitle(DependencyObject d)
        {
            return (String)d.GetValue(TitleProperty);
        }

        public static void SetTitle(DependencyObject d, String value)
        {
            d.SetValue(TitleProperty, value);
        }

        public static Action<String> GetTitleChangeAction(DependencyObject d)
        {
            return (Action<String>)d.GetValue(TitleChangeActionProperty);
        }

        public static void SetTitleChangeAction(DependencyObject d, Action<String> value)
        {
            d.SetValue(TitleChangeActionProperty, value);
        }

        public static Action GetCloseAction(DependencyObject d)
        {
            return (Action)d.GetValue(CloseActionProperty);
        }

        public static void SetCloseAction(DependencyObject d, Action value)
        {
            d.SetValue(CloseActionProperty, value);
        }

        /// <summary>
        /// d can be any element inside the view, because the search for the action starts at d and
        /// moves upward.
        /// </summary>
        public static void CloseView(DependencyObject d)
        {
            Action closeAction = d.FindAttachedPropertyValueUp<Action>(CloseActionProperty);
            if (closeAction != null) closeAction();
        }

        public static Action GetActivateViewAction(DependencyObject d)
        {
            return (Action)d.GetValue(ActivateViewActionProperty);
        }

        public static void SetActivateViewAction(DependencyObject d, Action value)
        {
            d.SetValue(ActivateViewActionProperty, value);
        }

        /// <summary>
        /// With no ActivateViewAction on d or its ancestors, the call does nothing.
        /// </summary>
        public static void ActivateView(DependencyObject d)
        {
            Action activateAction = d.FindAttachedPropertyValueUp<Action>(ActivateViewActionProperty);
            if (activateAction != null) activateAction();
        }
    }
}
