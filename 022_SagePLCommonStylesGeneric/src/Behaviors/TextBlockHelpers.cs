/*
 * Fills a TextBlock's inlines from a string that may contain XAML inline markup, set through the
 * FormattedText attached property. The change callback parses the new string and replaces all
 * existing inlines with the result. Parse serializes a TextBlock whose single run holds a
 * placeholder, substitutes the text for the placeholder, and reads the XAML back, so markup in the
 * text becomes real inline elements.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Markup;

namespace Sage.PL.Common.Styles.Generic.Behaviors
{
    public static class TextBlockHelpers
    {
        public static readonly DependencyProperty FormattedTextProperty = DependencyProperty.RegisterAttached("FormattedText",
            typeof(string),
            typeof(TextBlockHelpers),
            new PropertyMetadata("", FormattedTextChanged));

        public static string GetFormattedText(DependencyObject obj)
        {
            return (string)obj.GetValue(FormattedTextProperty);
        }


        public static void SetFormattedText(DependencyObject obj, string value)
        {
            obj.SetValue(FormattedTextProperty, value);
        }

        private static void FormattedTextChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            string newValue = e.NewValue as string;
            TextBlock textBlock = sender as TextBlock;

            // Setting the property on anything other than a TextBlock is silently ignored.
            if (textBlock == null) return;

            var inlines = Parse(newValue);

            textBlock.Inlines.Clear();
            textBlock.Inlines.AddRange(inlines);
        }

        private static IEnumerable<Inline> Parse(string text)
        {
            TextBlock TextBlock = new TextBlock();


            if (!String.IsNullOrEmpty(text))
            {
                // The placeholder marks where the text belongs inside the XAML produced by
                // XamlWriter. Replace swaps every occurrence of it for the raw text.
                TextBlock.Inlines.Add(new Run("xxx43534634"));
                try
                {
                    TextBlock = XamlReader.Parse(XamlWriter.Save(TextBlock).Replace("xxx43534634", text)) as TextBlock;
                }
                catch (XamlParseException)
                {
                    // If the substituted XAML does not parse, for example because of an unmatched
                    // angle bracket, the whole text is shown as one plain run.
                    return new List<Inline> { new Run(text) };
                }
            }

            // Null or empty text returns the empty inline list of a fresh TextBlock, which clears
            // the target.
            return TextBlock.Inlines.ToList();
        }
    }

}
