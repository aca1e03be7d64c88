/*
 * Carries window settings for a SageDialog and applies them once SetupWindow hands it the dialog.
 * Until then, the property callbacks for icon, wait cursor and dialog result find no dialog and do
 * nothing, and SetupWindow applies the icon and wait cursor itself. SetupWindow also hooks Closing
 * and left-button-down, ties six window properties to this behavior's properties two-way, and
 * copies the startup location once. After that, a non-null DialogResult closes the dialog, and
 * ClosingCommand receives the closing event args.
 */
namespace Sage.PL.Common.Styles.Generic.Behaviors
{
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Data;
    using System.Windows.Input;
    using System.Windows.Interop;
    using System.Windows.Media;

    using DevExpress.Mvvm.UI.Interactivity;

    using Sage.PL.Common.Styles.Generic.Commons;
    using Sage.PL.Common.Styles.Generic.Controls;

    [TargetType(typeof(FrameworkElement))]
    public class DialogBehavior : Behavior<FrameworkElement>
    {
        #region Dependency properties

        public static readonly DependencyProperty ClosingCommandProperty = 
            DependencyProperty.Register("ClosingCommand", typeof(ICommand), typeof(DialogBehavior));

        /// <summary>
        /// Changing this to true or false closes the dialog. Setting the value it already holds
        /// raises no callback and does nothing.
        /// </summary>
        public static readonly DependencyProperty DialogResultProperty = 
            DependencyProperty.Register("DialogResult", typeof(bool?), typeof(DialogBehavior), 
                new PropertyMetadata(OnDialogResultChanged));

        public static readonly DependencyProperty UseWaitCursorProperty =
            DependencyProperty.Register("UseWaitCursor", typeof(bool), typeof(DialogBehavior),
                new PropertyMetadata(OnUseWaitCursorChanged));

        /// <summary>
        /// Coerced so that a null title is stored as an empty string.
        /// </summary>
        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register("Title", typeof(string), typeof(DialogBehavior),
                new PropertyMetadata(string.Empty, null, OnTitleCoerce));

        public static readonly DependencyProperty ShowInTaskbarProperty =
            DependencyProperty.Register("ShowInTaskbar", typeof(bool), typeof(DialogBehavior), 
                new PropertyMetadata(true));

        /// <summary>
        /// Defaults to WidthAndHeight, so the dialog sizes to its content unless this is set
        /// otherwise.
        /// </summary>
        public static readonly DependencyProperty SizeToContentProperty = 
            DependencyProperty.Register("SizeToContent", typeof(SizeToContent), typeof(DialogBehavior), 
                new PropertyMetadata(SizeToContent.WidthAndHeight));

        /// <summary>
        /// Not bound like the other window settings. SetupWindow copies it once, so later changes
        /// do not reach the dialog.
        /// </summary>
        public static readonly DependencyProperty WindowStartupLocationProperty =
            DependencyProperty.Register("WindowStartupLocation", typeof(WindowStartupLocation), typeof(DialogBehavior),
                new PropertyMetadata(WindowStartupLocation.CenterOwner));

        public static readonly DependencyProperty WindowStyleProperty =
            DependencyProperty.Register("WindowStyle", typeof(WindowStyle), typeof(DialogBehavior),
                new PropertyMetadata(WindowStyle.SingleBorderWindow));

        public static readonly DependencyProperty ResizeModeProperty =
            DependencyProperty.Register("ResizeMode", typeof(ResizeMode), typeof(DialogBehavior),
                new PropertyMetadata(ResizeMode.CanResize));

        public static readonly DependencyProperty TopmostProperty =
            DependencyProperty.Register("Topmost", typeof(bool), typeof(DialogBehavior),
                new PropertyMetadata(false));

        /// <summary>
        /// Off by default. When on, pressing the left button on the dialog drags it.
        /// </summary>
        public static readonly DependencyProperty AllowDragProperty =
            DependencyProperty.Register("AllowDrag", typeof(bool), typeof(DialogBehavior),
                new PropertyMetadata(false));

        public static readonly DependencyProperty IconProperty =
            DependencyProperty.Register("Icon", typeof(ImageSource), typeof(DialogBehavior), 
                new PropertyMetadata(null, OnIconChanged));

        /// <summary>
        /// In SetIcon, ShowIcon takes precedence over Icon. Both properties' callbacks rerun
        /// SetIcon.
        /// </summary>
        public static readonly DependencyProperty ShowIconProperty =
            DependencyProperty.Register("ShowIcon", typeof(bool), typeof(DialogBehavior), 
                new PropertyMetadata(true, OnShowIconChanged));

        #endregion

        /// <summary>
        /// Null until SetupWindow runs. OnDetaching dereferences it, so detaching expects
        /// SetupWindow to have been called.
        /// </summary>
        private SageDialog sageDialog;

        #region Properties
        public ICommand ClosingCommand
        {
            get { return (ICommand)GetValue(ClosingCommandProperty); }
            set { SetValue(ClosingCommandProperty, value); }
        }

        public bool? DialogResult
        {
            get { return (bool?)GetValue(DialogResultProperty); }
            set { SetValue(DialogResultProperty, value); }
        }

        public bool UseWaitCursor
        {
            get { return (bool)GetValue(UseWaitCursorProperty); }
            set { SetValue(UseWaitCursorProperty, value); }
        }

        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        public bool ShowInTaskbar
        {
            get { return (bool)GetValue(ShowInTaskbarProperty); }
            set { SetValue(ShowInTaskbarProperty, value); }
        }

        public SizeToContent SizeToContent
        {
            get { return (SizeToContent)GetValue(SizeToContentProperty); }
            set { SetValue(SizeToContentProperty, value); }
        }

        public WindowStartupLocation WindowStartupLocation
        {
            get { return (WindowStartupLocation)GetValue(WindowStartupLocationProperty); }
            set { SetValue(WindowStartupLocationProperty, value); }
        }

        public WindowStyle WindowStyle
        {
            get { return (WindowStyle)GetValue(WindowStyleProperty); }
            set { SetValue(WindowStyleProperty, value); }
        }

        public ResizeMode ResizeMode
        {
            get { return (ResizeMode)GetValue(ResizeModeProperty); }
            set { SetValue(ResizeModeProperty, value); }
        }

        public bool Topmost
        {
            get { return (bool)GetValue(TopmostProperty); }
            set { SetValue(TopmostProperty, value); }
        }

        public bool AllowDrag
        {
            get { return (bool)GetValue(AllowDragProperty); }
            set { SetValue(AllowDragProperty, value); }
        }

        public ImageSource Icon
        {
            get { return (ImageSource)GetValue(IconProperty); }
            set { SetValue(IconProperty, value); }
        }

        public bool ShowIcon
        {
            get { return (bool)GetValue(ShowIconProperty); }
            set { SetValue(ShowIconProperty, value); }
        }
        #endregion

        /// <summary>
        /// Nothing is hooked here. All wiring to the dialog happens in SetupWindow.
        /// </summary>
        protected override void OnAttached()
        {
            base.OnAttached();
        }

        protected override void OnDetaching()
        {
            sageDialog.Closing -= this.WindowClosing_Closing;
            sageDialog.MouseLeftButtonDown -= Window_MouseLeftButtonDown;
            base.OnDetaching();
        }

        private void WindowClosing_Closing(object sender, CancelEventArgs e)
        {
            // CanExecute is queried with null, but Execute receives the CancelEventArgs, so the
            // command can set Cancel to keep the dialog open.
            if (ClosingCommand != null && ClosingCommand.CanExecute(null))
            {
                ClosingCommand.Execute(e);
            }
        }

        #region Dependency properties callbacks
        private static void OnDialogResultChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var dialogResult = e.NewValue as bool?;
            // A null result is ignored, so resetting DialogResult to null never closes the dialog.
            if (dialogResult == null)
            {
                return;
            }

            // If the dialog is not yet set up, the value is dropped, because SetupWindow does not
            // replay it.
            var objectWindow = (d as DialogBehavior).sageDialog;
            if (objectWindow == null)
            {
                return;
            }

            // During a modal loop, as in ShowDialog, assigning Window.DialogResult closes the
            // window and makes ShowDialog return that value. WPF throws if DialogResult is set on
            // a window not shown as a dialog, so otherwise the window is just closed and the value
            // is not passed on.
            if (ComponentDispatcher.IsThreadModal)
            {
                objectWindow.DialogResult = dialogResult;
            }
            else
            {
                objectWindow.Close();
            }
        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Only single clicks start a drag, so a double click on the dialog does not call
            // DragMove. DragMove is valid here because the left button is down.
            if (AllowDrag && e.ClickCount == 1)
            {
                sageDialog.DragMove();
            }
        }

        private static void OnIconChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as DialogBehavior).SetIcon();
        }

        private static void OnShowIconChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as DialogBehavior).SetIcon();
        }

        /// <summary>
        /// Like the icon callbacks, this writes to the dialog directly; before SetupWindow has run,
        /// the value is applied there instead.
        /// </summary>
        private static void OnUseWaitCursorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var value = (bool)e.NewValue;
            if ((d as DialogBehavior).sageDialog == null)
            {
                return;
            }

            // When the wait cursor is turned off, the cursor is set explicitly to Arrow rather
            // than cleared.
            if (value)
            {
                (d as DialogBehavior).sageDialog.Cursor = Cursors.Wait;
            }
            else
            {
                (d as DialogBehavior).sageDialog.Cursor = Cursors.Arrow;
            }
        }

        private static object OnTitleCoerce(DependencyObject d, object baseValue)
        {
            var title = (string)baseValue;
            if (title == null)
            {
                return string.Empty;
            }

            return title;
        }
        #endregion
        /// <summary>
        /// Picks the dialog icon in this order: nothing before SetupWindow, no icon when ShowIcon
        /// is false, the Icon property when set, otherwise the application main window's icon.
        /// </summary>
        private void SetIcon()
        {
            if (sageDialog == null)
            {
                return;
            }

            if (!ShowIcon)
            {
                sageDialog.Icon = null;
                return;
            }

            if (Icon != null)
            {
                sageDialog.Icon = Icon;
                return;
            }

            sageDialog.Icon = Application.Current.MainWindow.Icon;
        }

        /// <summary>
        /// The dialog is stored first because SetIcon and the later callbacks read the field.
        /// </summary>
        internal void SetupWindow(SageDialog sageDialog)
        {
            this.sageDialog = sageDialog;
            SetIcon();
            if (UseWaitCursor)
            {
                sageDialog.Cursor = Cursors.Wait;
            }

            // Both handlers are removed in OnDetaching.
            sageDialog.Closing += this.WindowClosing_Closing;
            sageDialog.MouseLeftButtonDown += Window_MouseLeftButtonDown;

            // Each call passes this behavior with a property name and the dialog with the matching
            // Window property, in TwoWay mode with PropertyChanged updates, so a change on either
            // side reaches the other.
            BindingHelpers.SetBinding(this, TitleProperty.Name, sageDialog, Window.TitleProperty, BindingMode.TwoWay, UpdateSourceTrigger.PropertyChanged);
            BindingHelpers.SetBinding(this, ShowInTaskbarProperty.Name, sageDialog, Window.ShowInTaskbarProperty, BindingMode.TwoWay, UpdateSourceTrigger.PropertyChanged);
            BindingHelpers.SetBinding(this, WindowStyleProperty.Name, sageDialog, Window.WindowStyleProperty, BindingMode.TwoWay, UpdateSourceTrigger.PropertyChanged);
            BindingHelpers.SetBinding(this, ResizeModeProperty.Name, sageDialog, Window.ResizeModeProperty, BindingMode.TwoWay, UpdateSourceTrigger.PropertyChanged);
            BindingHelpers.SetBinding(this, TopmostProperty.Name, sageDialog, Window.TopmostProperty, BindingMode.TwoWay, UpdateSourceTrigger.PropertyChanged);
            BindingHelpers.SetBinding(this, SizeToContentProperty.Name, sageDialog, Window.SizeToContentProperty, BindingMode.TwoWay, UpdateSourceTrigger.PropertyChanged);
            sageDialog.WindowStartupLocation = WindowStartupLocation;
        }
    }
}
