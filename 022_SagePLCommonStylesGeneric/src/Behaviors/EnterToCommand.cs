/*
 * Turns an Enter key press inside the associated element into a call to Command. It listens on
 * PreviewKeyDown, which tunnels, so the check runs before the focused control handles the key.
 */
namespace Sage.PL.Common.Styles.Generic.Behaviors
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Input;

    using DevExpress.Mvvm.UI.Interactivity;
    using DevExpress.Xpf.Editors;

    using Sage.PL.Common.Styles.Generic.AttachedProperties;

    [TargetType(typeof(UIElement))]
    public class EnterToCommand : Behavior<UIElement>
    {
        #region Dependency Properties

        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.Register("Command", typeof(ICommand), typeof(EnterToCommand));

        #endregion

        #region Properties

        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }
        #endregion

        protected override void OnAttached()
        {
            base.OnAttached();

            AssociatedObject.PreviewKeyDown += AssociatedObject_PreviewKeyDown;
        }

        protected override void OnDetaching()
        {
            AssociatedObject.PreviewKeyDown -= AssociatedObject_PreviewKeyDown;

            base.OnDetaching();
        }

        private void AssociatedObject_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // EXCEPTIONS!!!
            if (e.Key != Key.Return)
            {
                return;
            }

            // Enter is left alone when it comes from a button, from a TextBoxBase or TextEdit that
            // accepts returns, or from an element with BlockEnterKeyToNextPage set. Those controls
            // keep their own Enter handling.
            if (e.OriginalSource is Button)
            {
                return;
            }

            var tb = e.OriginalSource as TextBoxBase;
            if (tb != null)
            {
                if (tb.AcceptsReturn)
                {
                    return;
                }
            }

            var te = e.OriginalSource as TextEdit;
            if (te != null)
            {
                if (te.AcceptsReturn)
                {
                    return;
                }
            }

            var blockEnter = WizardAttachedProperties.GetBlockEnterKeyToNextPage(e.OriginalSource as UIElement);
            if (blockEnter)
            {
                return;
            }

            // Handled is set only when the command runs. When Command is null or cannot execute,
            // the key still reaches the focused control.
            if (Command != null && Command.CanExecute(null))
            {
                e.Handled = true;
                Command.Execute(null);
            }
        }
    }
}
