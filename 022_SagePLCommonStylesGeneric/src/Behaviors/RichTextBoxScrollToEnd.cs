/*
 * Keeps a RichTextBox showing its newest content. After every text change it moves the caret to
 * the end of the document and scrolls there.
 */
using DevExpress.Mvvm.UI.Interactivity;
using System;
using System.Windows.Controls;

namespace Sage.PL.Common.Styles.Generic.Behaviors
{
    [TargetType(typeof(RichTextBox))]
    public class RichTextBoxScrollToEnd : Behavior<RichTextBox>
    {
        #region OVERRIDES

        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.TextChanged += AssociatedObject_TextChanged;
        }

        protected override void OnDetaching()
        {
            AssociatedObject.TextChanged -= AssociatedObject_TextChanged;
            base.OnDetaching();
        }

        #endregion OVERRIDES

        private void AssociatedObject_TextChanged(object sender, EventArgs e)
        {
            // Moving the caret as well as scrolling means further input continues at the end, not
            // at the caret's previous place.
            AssociatedObject.CaretPosition = AssociatedObject.Document.ContentEnd;
            AssociatedObject.ScrollToEnd();
        }
    }
}
