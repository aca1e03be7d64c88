/*
 * Hosts an ordered list of WizardPageViewModel pages and drives navigation between them, with
 * CurrentPage as the state every command reads. Init links each page back to this host, numbers
 * the visible pages and moves to the first one. GoNext validates before GoToNextPage consults the
 * page's DoGoNext, and GoBack walks back to the previous visible page, unwinding auto-skipped
 * pages. IsClosing suppresses the close confirmation once the wizard ends itself, and decorator
 * updates go through DispatcherService because pages call them from background tasks.
 */
using DevExpress.Mvvm;
using DevExpress.Mvvm.POCO;
using Microsoft.Practices.Unity;
using Sage.PL.Common.Styles.Generic.Services;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;

namespace Sage.PL.Common.Styles.Generic.ViewModels
{
    public abstract class WizardViewModel
    {                
        protected IUnityContainer Container;




        public abstract string ProductName { get; }
        public abstract string ProductVersion { get; }

        /// <summary>
        /// Returns null here, so a subclass overrides it before pages use the loading decorator or
        /// background navigation, both of which dereference it.
        /// </summary>
        public virtual IDispatcherService DispatcherService { get { return null; } }
        protected ISageMessageBoxService SageMessageBoxService { get; private set; }

        public WizardViewModel(ISageMessageBoxService sageMessageBoxService)
        {
            SageMessageBoxService = sageMessageBoxService;
            IsLeftPanelVisible = true;
            IsHeaderVisible = true;
            ConfirmCloseText = Properties.Resources.Wizard_ConfirmClose;
        }

        public WizardViewModel(ISageMessageBoxService sageMessageBoxService, IUnityContainer container)
        {
            SageMessageBoxService = sageMessageBoxService;
            IsLeftPanelVisible = true;
            IsHeaderVisible = true;
            ConfirmCloseText = Properties.Resources.Wizard_ConfirmClose;
            Container = container;
        }

        /// <summary>
        /// Pages must be assigned before Init runs, with at least one page visible, since numbering
        /// and first-page selection enumerate it.
        /// </summary>
        protected virtual void Init()
        {
            foreach (var page in Pages)
            {
                page.wizardViewModel = this;
            }
            UpdatePagesIndex();


            if (!this.IsInDesignMode())
            {                
                // With CurrentPage still null, GoToNextPage selects the first visible page and
                // moves past it if it reports CanSkip.
                GoToNextPage();
            }
            else
            {                
                CurrentPage = VisiblePages.First();                      
                CurrentPage.IsCurrent = true;                
            }
        }

        public virtual WizardPageViewModel CurrentPage
        { get; set; }

        public virtual ObservableCollection<WizardPageViewModel> Pages
        { get; set; }

        protected IEnumerable<WizardPageViewModel> VisiblePages
        { get { return Pages.Where(el => el.IsVisible); } }



        public virtual bool IsLeftPanelVisible { get; set; }

        public virtual bool IsHeaderVisible { get; set; }

        public virtual bool? DialogResult
        { get; set; }

        public virtual string HeaderTitle
        { get; set; }

        public virtual string ConfirmCloseText
        { get; set; }

        public virtual string ValidationErrorsText
        {
            get
            {
                return Properties.Resources.Wizard_ValidationErrors;
            }
        }



        public virtual bool ShowWizardLoadingDecorator
        { get; set; }

        public virtual string WizardLoadingDecoratorMessage
        { get; set; }


        public virtual System.Action<bool> ForceShowErrors { get; set; }

        public virtual bool HasErrors { get; set; }

        public virtual string Title { get; set; }

        public bool IsClosing { get; set; }

        public bool CanGoBack()
        {
            if (this.IsInDesignMode()) return true;
            return CurrentPage.CanGoBack;
        }

        public bool CanGoNext()
        {
            if (this.IsInDesignMode()) return true;
            return CurrentPage.CanGoNext;
        }

        public void Cancel()
        {
            DialogResult = false;
        }

        public bool CanCancel()
        {
            return CurrentPage.CanCancel;
        }

        public void Closing(CancelEventArgs args)
        {
            // Closing before any page is current, or after IsClosing is set, proceeds without
            // asking.
            if (CurrentPage == null) return;

            if (IsClosing)
                return;

            var canClose = CurrentPage.CanClose;
            switch (canClose)
            {
                case true:
                    return;
                case false:
                    // DialogResult is reset to null together with cancelling, so a result set just
                    // before the close does not stick.
                    DialogResult = null;
                    args.Cancel = true;
                    return;
                case null:
                    // Yes is the default button, and only an explicit No keeps the wizard open.
                    if (SageMessageBoxService.ShowQuestion(ConfirmCloseText, MessageBoxResult.Yes) == MessageBoxResult.No)
                    {
                        DialogResult = null;
                        args.Cancel = true;
                        return;
                    }
                    break;
            }           
        }

        public void GoBack()
        {
            // When DoGoBack returns true, the step is vetoed and the page stays current and
            // unsaved.
            if (CurrentPage.DoGoBack())
                return;

            // save previous page
            CurrentPage.Save();
            CurrentPage.IsVisited = false;
            CurrentPage.IsCurrent = false;

            // find last visited page
            CurrentPage = Pages
                .Reverse()
                .SkipWhile(el => el != CurrentPage)
                .Skip(1)
                .First(p => p.IsVisible);

            HasErrors = false;

            // A page skipped on the way forward is unwound too, by recursing GoBack from it. The
            // exception is the page with DisplayIndex 1, where the walk stops.
            if (CurrentPage.Skipped)
            {
                CurrentPage.Skipped = false;
                if (CurrentPage.DisplayIndex != 1)
                    GoBack();
            }

            // current page
            CurrentPage.IsCurrent = true;
            CurrentPage.Initialize();
        }

        internal void HideValidationErrors()
        {
            if (ForceShowErrors != null)
                ForceShowErrors(false);
        }


        private void ValidateProperties()
        {
            CurrentPage.ValidateProperties();
        }

        public void GoNext()
        {
            // Page validation runs, errors are forced visible and all page properties are
            // re-raised before HasErrors is read.
            ValidateProperties();
            ForceShowErrors(true);
            CurrentPage.RaisePropertiesChanged();


            if (HasErrors)
            {
                SageMessageBoxService.ShowInformation(ValidationErrorsText);
                return;
            }

            GoToNextPage();
        }

        internal void GoToNextPage(bool afterNextClick = false)
        {
            if (CurrentPage != null)
            {
                // DoGoNext is bypassed for pages that skip themselves. It is also bypassed when
                // the call comes back from DoGoNext's background task, which has already run it.
                if (!CurrentPage.CanSkip && !afterNextClick)
                {
                    if (!CurrentPage.DoGoNext())
                        return;
                }

                CurrentPage.IsCurrent = false;
                CurrentPage.IsVisited = true;

                // A non-null NextDoClose ends the wizard with that value instead of moving on, and
                // the page stays marked visited but not current.
                if (CurrentPage.NextDoClose != null)
                {
                    // zakończ wizzard z rezultatem                    
                    IsClosing = true;
                    DialogResult = CurrentPage.NextDoClose;
                    return;
                }

                // This picks the next visible page after the current one in Pages order; First
                // throws if none follows.
                CurrentPage = Pages
                    .SkipWhile(el => el != CurrentPage)
                    .Skip(1)
                    .First(p => p.IsVisible);

            }
            else
            {
                CurrentPage = VisiblePages.First();
            }


            // Example: with A current, B able to skip and C next, B is marked Skipped, and the
            // recursive call marks it visited and lands on C. GoBack later unwinds through B.
            if (CurrentPage.CanSkip)
            {
                CurrentPage.Skipped = true;
                GoToNextPage(false);
                return;
            }


            // current page
            CurrentPage.IsCurrent = true;
            CurrentPage.Initialize();
            CurrentPage.Validate();
        }

        internal void ShowLoadingDecorator()
        {
            DispatcherService.BeginInvoke(() =>
            {
                ShowWizardLoadingDecorator = true;
            });
        }

        internal void UpdateLoadingDecorator(string msg)
        {
            DispatcherService.BeginInvoke(() =>
            {
                // Null or empty messages keep the text already shown.
                if (!string.IsNullOrEmpty(msg))
                    WizardLoadingDecoratorMessage = msg;
            });
        }

        internal void HideLoadingDecoratorHide()
        {
            DispatcherService.BeginInvoke(() =>
            {
                ShowWizardLoadingDecorator = false;
            });
        }

        internal void UpdateBackNextButtons()
        {
            //Workaround for broken update command on DecoratorButtonData :/
            this.RaiseCanExecuteChanged(el => el.GoBack());
            this.RaiseCanExecuteChanged(el => el.GoNext());
        }

        void UpdatePagesIndex()
        {
            // Every page, hidden ones included, is reset first, so flags from an earlier
            // visibility set do not survive. This also clears IsVisited on pages already passed.
            for (int i = 0; i < Pages.Count; i++) 
            {
                Pages[i].DisplayIndex = -1;
                Pages[i].IsLastVisiblePage = false;
                Pages[i].IsFirstVisiblePage = false;
                Pages[i].IsVisited = false;
            }

            var visiblePages = Pages.Where(el => el.IsVisible).ToList();
            for (int i = 0; i < visiblePages.Count; i++)
            {
                // Example: A visible, B hidden and C visible give A 1, B -1 and C 2, with A first
                // and C last.
                visiblePages[i].DisplayIndex = i + 1;
            }

            visiblePages.Last().IsLastVisiblePage = true;
            visiblePages.First().IsFirstVisiblePage = true;
        }

        internal void UpdatePagesVisibility(object data)
        {
            // The subclass decides visibility from data and calls ShowPage for each change.
            // Renumbering and a button refresh follow so the page flags and commands match.
            UpdatePagesVisibility(data, ShowPage);
            UpdatePagesIndex();
            UpdateBackNextButtons();
        }

        void ShowPage(System.Type type, bool show)
        {
            // Exactly one page must be assignable to the given type, otherwise Single throws, so a
            // base type shared by two pages fails.
            Pages.Single(el => type.IsAssignableFrom(el.GetType())).IsVisible = show;
        }

        protected virtual void UpdatePagesVisibility(object data, System.Action<System.Type, bool> show)
        {            
        }
    }
}
