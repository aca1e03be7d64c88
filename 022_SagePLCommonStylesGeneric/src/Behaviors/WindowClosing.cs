/*
 * Lets a view bind a command that runs when its hosting window starts to close. On attach it finds
 * the enclosing Window and subscribes to Closing; each close attempt passes the CancelEventArgs to
 * the command, which can set Cancel to keep the window open.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using DevExpress.Mvvm.UI.Interactivity;
using Sage.PL.Common.Styles.Generic.Commons;

namespace Sage.PL.Common.Styles.Generic.Behaviors
{
    [TargetType(typeof(DependencyObject))]
    public class WindowClosing : Behavior<DependencyObject>
    {
        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.Register("Command", typeof(ICommand), typeof(WindowClosing));

        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        protected override void OnAttached()
        {
            base.OnAttached();

            // The window search waits until the dispatcher reaches context-idle priority; if no
            // window is found then, nothing is subscribed.
            Dispatcher.BeginInvoke(new Action(delegate
            {
                var parentWindow = AssociatedObject.WalkUp<Window>(true);

                if (parentWindow != null)
                {
                    parentWindow.Closing += WindowClosing_Closing;
                }
            }), DispatcherPriority.ContextIdle);
        }       

        private void WindowClosing_Closing(object sender, CancelEventArgs e)
        {
            if (Command != null && Command.CanExecute(null))
            {
                Command.Execute(e);
            }
        }
    }
}
