/*
 * Bindings that report data errors and raise validation error events. They push every change to
 * the source as the property changes, not on lost focus.
 */
using DevExpress.Xpf.Grid;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;

namespace Sage.PL.Common.Styles.Generic.MarkupExtensions
{
    public class BindingWithValidationExtension : Binding
    {
        public BindingWithValidationExtension()
        {
            NotifyOnValidationError = true;
            ValidatesOnDataErrors = true;
            UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
        }

        public BindingWithValidationExtension(string path) : base(path)
        {
            NotifyOnValidationError = true;
            ValidatesOnDataErrors = true;
            UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
        }
    }


}
