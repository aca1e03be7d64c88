/*
 * Shows DevExpress message boxes for questions, warnings, errors and information. All public
 * methods go through Show, which picks a caption from the icon and sets the owner window. It
 * requires the caller to be on the application's dispatcher thread when an application exists.
 */
using DevExpress.Mvvm.UI;
using DevExpress.Xpf.Core;
using System;
using System.Windows;
using System.Threading;

namespace Sage.PL.Common.Styles.Generic.Services
{
    public class SageMessageBoxServiceBase : ServiceBase, ISageMessageBoxService
    {
        #region Protected methods

        /// <summary>
        /// Error, Information and Warning share their underlying values with Hand, Asterisk and
        /// Exclamation, so they get the same captions. Any other icon, including None, throws.
        /// </summary>
        protected virtual string GetCaption(MessageBoxImage image)
        {
            switch (image)
            {
                case MessageBoxImage.Hand: return "Błąd";
                case MessageBoxImage.Asterisk: return "Informacja";
                case MessageBoxImage.Exclamation: return "Ostrzeżenie";
                case MessageBoxImage.Question: return "Pytanie";
                default: throw new NotImplementedException();
            }
        }

        #endregion

        #region ISageMessageBoxService Members

        /// <summary>
        /// Offers Yes and No with a question icon; the default button is Yes unless specified.
        /// </summary>
        public MessageBoxResult ShowQuestion(string messageBoxText, MessageBoxResult defaultResult = MessageBoxResult.Yes)
        {
            return Show(messageBoxText, MessageBoxButton.YesNo, MessageBoxImage.Question, defaultResult);
        }

        public MessageBoxResult ShowQuestion(MessageBoxResult defaultResult, string messageBoxText, params object[] args)
        {
            // The text always goes through String.Format, so literal braces must be doubled and
            // placeholders need matching args.
            messageBoxText = String.Format(messageBoxText, args);
            return Show(messageBoxText, MessageBoxButton.YesNo, MessageBoxImage.Question, defaultResult);
        }

        public MessageBoxResult ShowQuestionWarning(string messageBoxText, MessageBoxResult defaultResult = MessageBoxResult.Yes)
        {
            return Show(messageBoxText, MessageBoxButton.YesNo, MessageBoxImage.Warning, defaultResult);
        }

        public MessageBoxResult ShowQuestionWarning(MessageBoxResult defaultResult, string messageBoxText, params object[] args)
        {
            messageBoxText = String.Format(messageBoxText, args);
            return Show(messageBoxText, MessageBoxButton.YesNo, MessageBoxImage.Warning, defaultResult);
        }

        /// <summary>
        /// Only the exception's Message is shown, with an OK button and the error icon.
        /// </summary>
        public MessageBoxResult ShowException(Exception ex)
        {
            return Show(ex.Message, MessageBoxButton.OK, MessageBoxImage.Error, MessageBoxResult.None);
        }

        public MessageBoxResult ShowError(string messageBoxText, params object[] args)
        {
            messageBoxText = String.Format(messageBoxText, args);
            return Show(messageBoxText, MessageBoxButton.OK, MessageBoxImage.Error, MessageBoxResult.None);
        }

        public MessageBoxResult ShowInformation(string messageBoxText, params object[] args)
        {
            messageBoxText = String.Format(messageBoxText, args);
            return Show(messageBoxText, MessageBoxButton.OK, MessageBoxImage.Information, MessageBoxResult.None);
        }

        public MessageBoxResult ShowWarning(string messageBoxText, params object[] args)
        {
            messageBoxText = String.Format(messageBoxText, args);
            return Show(messageBoxText, MessageBoxButton.OK, MessageBoxImage.Warning, MessageBoxResult.None);
        }

        #endregion

        #region Protected Methods

        protected virtual MessageBoxResult Show(string messageBoxText, MessageBoxButton button, MessageBoxImage icon, MessageBoxResult defaultResult = MessageBoxResult.None)
        {
            // Without a WPF Application, for example when hosted elsewhere, the box is shown with
            // no owner.
            if (Application.Current == null)
            {
                return DXMessageBox.Show(messageBoxText, GetCaption(icon), button, icon, defaultResult);
            }

            // The box is only shown from the dispatcher thread. It is owned by MainWindow when one
            // exists, so it stays in front of that window.
            if (Application.Current.Dispatcher.Thread.ManagedThreadId == Thread.CurrentThread.ManagedThreadId)
            {
                if (Application.Current.MainWindow != null)
                {
                    return DXMessageBox.Show(Application.Current.MainWindow, messageBoxText, GetCaption(icon), button, icon, defaultResult);
                }
                else
                {
                    return DXMessageBox.Show(messageBoxText, GetCaption(icon), button, icon, defaultResult);
                }
            }
            else
            {
                // Calls from other threads fail immediately. Callers must marshal to the
                // dispatcher first.
                throw new InvalidOperationException("Try to invoke first. Watch out for deadlocks.");
            }
        }

        #endregion
    }
}
