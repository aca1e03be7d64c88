/*
 * Base class for one wizard page hosted by WizardViewModel, whose Init sets the wizardViewModel
 * back-reference that most page helpers use. Virtual properties tell the host whether the page may
 * go back, go forward, be skipped, be cancelled or close the dialog. DoGoNext saves the page and
 * can hand a function to a background task shown under the host's loading decorator. When that
 * function returns true, the task re-enters the host's navigation. While the page is current, a
 * one-second timer lets subclasses poll and refreshes the host's Back and Next buttons.
 */
using DevExpress.Mvvm;
using DevExpress.Mvvm.POCO;
using Sage.PL.Common.Styles.Generic.Services;
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows.Threading;

namespace Sage.PL.Common.Styles.Generic.ViewModels
{
    public abstract class WizardPageViewModel
    {
        DispatcherTimer timer;

        protected ISageMessageBoxService SageMessageBoxService { get; private set; }

        public abstract string Title { get; }

        internal WizardViewModel wizardViewModel;

        /// <summary>
        /// A page passed false stays out of the numbering and navigation until the host's
        /// visibility update shows it.
        /// </summary>
        public WizardPageViewModel(ISageMessageBoxService sageMessageBoxService, bool isVisible = true)                 
        {            
            NextButtonText = Properties.Resources.Wizard_BottomButton_Next;
            BackButtonText = Properties.Resources.Wizard_BottomButton_Back;
            CancelButtonText = Properties.Resources.Wizard_BottomButton_Cancel;
            CancelButtonVisibility = true;
            BackButtonVisibility = true;
            SageMessageBoxService = sageMessageBoxService;
            IsVisible = isVisible;            
        }

        /// <summary>
        /// Null makes the host ask the user to confirm closing, true lets the window close
        /// silently, and false blocks the close.
        /// </summary>
        public virtual bool? CanClose 
        {
            get { return null; }
        }

        public virtual bool CanCancel
        {
            get { return !IsLastVisiblePage; }            
        }

        public virtual bool? NextDoClose
        {
            // A non-null value ends the wizard on Next with that value as DialogResult. By default
            // only the last visible page does so, returning true.
            get { return IsLastVisiblePage ? true : (bool?) null; }
        }

        public virtual bool CanGoBack
        {
            get { return true; }
        }

        public virtual bool CanGoNext
        {
            get { return true; }
        }

        public virtual bool IsCurrent 
        {
            get; set; 
        }

        /// <summary>
        /// Its name follows the DevExpress POCO On&lt;Property&gt;Changed convention for IsCurrent,
        /// so a generated page calls it after IsCurrent changes.
        /// </summary>
        protected void OnIsCurrentChanged()
        {
            if (timer == null)
            {
                timer = new DispatcherTimer();
                timer.Interval = TimeSpan.FromSeconds(1);
                timer.Tick += (s, e) => 
                {
                    if (IsCurrent)
                    {
                        TimerTick();
                        wizardViewModel.UpdateBackNextButtons();
                    }
                };
            }
            timer.IsEnabled = IsCurrent;
        }

        public virtual bool IsVisible
        { get; set; }

        protected virtual void TimerTick()
        {            
        }

        public virtual int DisplayIndex { get; set; }

        public virtual bool IsLastVisiblePage { get; set; }

        public virtual bool IsFirstVisiblePage { get; set; }

        public virtual bool IsVisited { get; set; }

        public virtual bool CanSkip
        {
            get { return false; }
        }

        public virtual bool Skipped { get; set; }

        protected internal virtual void Save()
        {
        }

        /// <summary>
        /// A page overrides at most one of these two overloads: DoGoNext throws
        /// InvalidOperationException when both hand back a function. Leaving func null keeps Next
        /// synchronous.
        /// </summary>
        protected virtual void NextBackgroundOperation(ref Func<bool> func, ref string msg)
        {            
        }


        protected virtual void NextBackgroundOperation(ref Func<bool> func, Action<string> setProgress)
        {            
        }


        protected void HideValidationErrors()
        {
            wizardViewModel.HideValidationErrors();            
        }

        /// <summary>
        /// True - przerwanie wykonywania akcji Wstecz,
        /// False - kontynuacja powrotu do poprzedniego ekranu
        /// </summary>
        public virtual bool DoGoBack()
        {
            return false;
        }

        /// <summary>
        /// True - kontynuacja wykonywania akcji Dalej,
        /// False - przerwanie wykonywania akcji Dalej
        /// </summary>    
        public virtual bool DoGoNext()
        {
            // The page is saved here and, when background work succeeds, again in GoToNextPage, so
            // Save can run twice on one Next.
            Save();

            var groundFunc1 = default(Func<bool>);
            var msg1 = default(string);

            NextBackgroundOperation(ref groundFunc1, ref msg1);
            // The progress overload is asked only when the message overload supplied nothing. Its
            // callback forwards each progress text to the host's loading decorator.
            if (groundFunc1 == null)
            {
                NextBackgroundOperation(ref groundFunc1, setProgress: (str) =>
                {
                    wizardViewModel.UpdateLoadingDecorator(str);
                });
            }
            else
            {
                var groundFunc2 = default(Func<bool>);
                NextBackgroundOperation(ref groundFunc2, setProgress: (str) => { });
                if (groundFunc2 != null) 
                    throw new InvalidOperationException();
            }

            if (groundFunc1 == null)
                return true;

            wizardViewModel.UpdateLoadingDecorator(msg1);

            // If the function returns true, GoToNextPage(true) is posted to the dispatcher and the
            // host advances without calling DoGoNext again. If it returns false, the page stays
            // current and the decorator is hidden.
            StartLongOperation(() =>
            {
                if (groundFunc1())
                    GoToNextPage(true);
            });

            // False tells the host's GoToNextPage to stop here, and navigation resumes from the
            // background task.
            return false;
        }

        /// <summary>
        /// The action runs on a thread-pool task, and the continuation runs whether it finishes or
        /// throws, so the decorator is hidden either way.
        /// </summary>
        protected void StartLongOperation(Action action)
        {
            wizardViewModel.ShowLoadingDecorator();
            System.Threading.Tasks.Task.Factory
                    .StartNew(() =>
                    {
                        action();
                    })
                    .ContinueWith(t =>
                    {
                        wizardViewModel.HideLoadingDecoratorHide();                        
                    });
        }

        protected void StartLongOperation(string msg, Action action)
        {
            wizardViewModel.UpdateLoadingDecorator(msg);
            wizardViewModel.ShowLoadingDecorator();
            System.Threading.Tasks.Task.Factory
                    .StartNew(() =>
                    {
                        action();
                    })
                    .ContinueWith(t =>
                    {
                        wizardViewModel.HideLoadingDecoratorHide();                        
                    });
        }

        protected internal virtual void Initialize()
        {
        }

        public virtual bool CancelButtonVisibility { get; set; }

        public virtual bool BackButtonVisibility { get; set; }

        public virtual string NextButtonText { get; set; }

        public virtual string BackButtonText { get; set; }

        public virtual string CancelButtonText { get; set; }

        protected internal void Validate()
        {
            this.RaisePropertiesChanged();
        }

        protected void GoToNextPage()
        {
            GoToNextPage(false);
        }

        void GoToNextPage(bool afterNextClick)
        {
            // Posted to the dispatcher because DoGoNext calls it from a background task. CanGoNext
            // is rechecked when it runs.
            wizardViewModel.DispatcherService.BeginInvoke(() =>
                {
                    if (CanGoNext)
                    {
                        Save();
                        wizardViewModel.GoToNextPage(afterNextClick);
                    }
                });            
        }

        protected void UpdatePagesVisibility(object obj)
        {            
            wizardViewModel.UpdatePagesVisibility(obj);
        }

        protected void SetHeaderTitle(string title)
        {
            wizardViewModel.HeaderTitle = title;
        }

        protected void SetConfirmCloseText(string closeText)
        {
            wizardViewModel.ConfirmCloseText = closeText;
        }

        protected void SetDialogResult(bool? resutl)
        {
            // IsClosing is set first so the host's Closing handler skips its confirmation prompt
            // for this result.
            wizardViewModel.IsClosing = true;
            wizardViewModel.DialogResult = resutl;
        }

        public override string ToString()
        {
            // Prints the base type rather than the runtime type, followed by the index, for
            // example ", Index: 2" for the second visible page.
            return $"{GetType().BaseType}, Index: {DisplayIndex}";
        }

        public virtual void ValidateProperties()
        {
        }
    }
}
