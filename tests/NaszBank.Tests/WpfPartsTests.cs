using System;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.IO;
using Sage.PL.Common.Styles.Generic.Commons;
using Sage.PL.Common.Styles.Generic.Validations;
using Sage.PL.Common.Styles.Generic.ViewModels;
using Sage.PL.SplashAndLogin.Controls;
using Xunit;

namespace NaszBank.Tests
{
    // 022 and 027: the classes that run without WPF (validation attributes, wizard and log-in view models).
    // The WPF windows, behaviours and the modules 023-026 only compile here.
    public class WpfPartsTests
    {
        static string NewDirectory()
        {
            string dir = Path.Combine(Path.GetTempPath(), "wpfparts-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        static ValidationResult Validate(ValidationAttribute attribute, object value)
        {
            return attribute.GetValidationResult(value, new ValidationContext(new object()) { MemberName = "Path" });
        }

        [Fact]
        public void DirectoryMustExists_FailsWithItsMessageForAMissingDirectory()
        {
            var attribute = new DirectoryMustExistsAttribute();
            string dir = NewDirectory();

            Assert.Equal(ValidationResult.Success, Validate(attribute, dir));
            Assert.Equal(attribute.NotExists, Validate(attribute, Path.Combine(dir, "brak")).ErrorMessage);
            Assert.False(string.IsNullOrEmpty(attribute.NotExists));
        }

        [Fact]
        public void DirectoryMustBeEmpty_FailsForAnyEntryAndGivesTheGeneralMessageForAMissingDirectory()
        {
            var attribute = new DirectoryMustBeEmptyAttribute();
            string dir = NewDirectory();

            Assert.Equal(ValidationResult.Success, Validate(attribute, dir));
            Directory.CreateDirectory(Path.Combine(dir, "sub"));
            Assert.Equal(attribute.NotEmpty, Validate(attribute, dir).ErrorMessage);

            string general = Validate(attribute, Path.Combine(dir, "brak")).ErrorMessage;
            Assert.False(string.IsNullOrEmpty(general));
            Assert.NotEqual(attribute.NotEmpty, general);
        }

        [Fact]
        public void DirectoryPathIsValid_AcceptsOnlyRootedPaths()
        {
            var attribute = new DirectoryPathIsValidAttribute();

            Assert.Equal(ValidationResult.Success, Validate(attribute, Path.GetTempPath()));
            Assert.Equal(attribute.InvalidPath, Validate(attribute, "katalog").ErrorMessage);
            Assert.Equal(attribute.InvalidPath, Validate(attribute, "  ").ErrorMessage);
        }

        class Settings
        {
            [ValidationByProperty]
            public string Path { get; set; }

            public string PathError { get; set; }
        }

        [Fact]
        public void ValidationByProperty_ReportsTheErrorPropertyUntilItIsCleared()
        {
            var settings = new Settings();
            var attribute = new ValidationByPropertyAttribute();
            var context = new ValidationContext(settings) { MemberName = "Path" };

            ValidationByPropertyAttribute.SetError(settings, s => s.Path, "zła ścieżka");
            Assert.Equal("zła ścieżka", attribute.GetValidationResult(settings.Path, context).ErrorMessage);

            ValidationByPropertyAttribute.ClearAllErrors(settings);
            Assert.Equal(ValidationResult.Success, attribute.GetValidationResult(settings.Path, context));
        }

        [Fact]
        public void ValidationExtensions_StopAtTheFirstFailureAndTurnExceptionsIntoResults()
        {
            var result = ValidationExtensions.OnlyFirstError(null, new ValidationContext(new object()),
                new RequiredAttribute() { ErrorMessage = "pierwszy" }, new RequiredAttribute() { ErrorMessage = "drugi" });
            Assert.Equal("pierwszy", result.ErrorMessage);

            var protectedResult = ValidationExtensions.ProtectCustomValidation(() => { throw new InvalidOperationException("x"); });
            Assert.NotEqual(ValidationResult.Success, protectedResult);
            Assert.Throws<ArgumentException>(() => "abc".GetPropertyInfo(s => s.ToString()));
        }

        class Page : WizardPageViewModel
        {
            readonly bool canSkip;

            public Page(bool canSkip = false, bool isVisible = true) : base(null, isVisible)
            {
                this.canSkip = canSkip;
            }

            public override string Title { get { return "strona"; } }

            public override bool CanSkip { get { return canSkip; } }

            public void Next()
            {
                GoToNextPage();
            }
        }

        // GoNext and Closing call the message-box service, whose signatures name WPF types that Mono lacks:
        // the pages move on through their own GoToNextPage, on a dispatcher that runs at once.
        class Wizard : WizardViewModel, DevExpress.Mvvm.IDispatcherService
        {
            public Wizard(params WizardPageViewModel[] pages) : base(null)
            {
                Pages = new ObservableCollection<WizardPageViewModel>(pages);
                Init();
            }

            public override string ProductName { get { return "produkt"; } }

            public override string ProductVersion { get { return "1.0"; } }

            public override DevExpress.Mvvm.IDispatcherService DispatcherService { get { return this; } }

            public void BeginInvoke(Action action)
            {
                action();
            }
        }

        [Fact]
        public void Wizard_SkipsSkippableAndHiddenPagesBothWaysAndClosesAfterTheLastVisiblePage()
        {
            Page skipped = new Page(canSkip: true), first = new Page(), hidden = new Page(isVisible: false), last = new Page();
            var wizard = new Wizard(skipped, first, hidden, last);

            Assert.Same(first, wizard.CurrentPage);
            Assert.True(skipped.Skipped);
            Assert.Equal(new[] { 1, 2, -1, 3 }, new[] { skipped.DisplayIndex, first.DisplayIndex, hidden.DisplayIndex, last.DisplayIndex });

            first.Next();
            Assert.Same(last, wizard.CurrentPage);
            Assert.True(first.IsVisited);

            wizard.GoBack();
            Assert.Same(first, wizard.CurrentPage);
            wizard.GoBack();
            Assert.Same(skipped, wizard.CurrentPage);
            Assert.False(skipped.Skipped);

            skipped.Next();
            first.Next();
            Assert.Null(wizard.DialogResult);
            last.Next();
            Assert.True(wizard.DialogResult);
            Assert.True(wizard.IsClosing);
        }

        [Fact]
        public void LogInViewModel_EnforcesItsRulesAndClosesOnlyWhenTheHandlerAccepts()
        {
            EventHandler<LogInEventArgs> ignore = (s, e) => { };
            var company = new LogInCompanyInfo();
            Assert.Throws<ArgumentException>(() => new LogInViewModel(" ", company, "jan", false, true, ignore));
            Assert.Throws<ArgumentException>(() => new LogInViewModel("FK", company, "jan", true, false, ignore));
            Assert.Same(company, new LogInViewModel("FK", new[] { company, new LogInCompanyInfo() }, null, "jan", false, false, ignore).Company);

            LogInEventArgs seen = null;
            bool accept = false;
            var vm = new LogInViewModel("FK", company, "jan", false, false, (s, e) => { seen = e; e.Result = accept; });
            vm.Password = "tajne";

            vm.LogIn();
            Assert.Null(vm.DialogResult);
            Assert.Equal("jan", seen.UserName);
            Assert.Equal("tajne", seen.Password);
            Assert.False(vm.UseWaitCursor);

            accept = true;
            vm.LogIn();
            Assert.True(vm.DialogResult);

            vm.UserName = " ";
            Assert.False(vm.CanLogIn());
        }
    }
}
