// Stand-in for RichTextBoxPrintCtrl, an outside RichTextBox that prints its own text page by page
// (through the Windows rich-edit EM_FORMATRANGE message, which isn't here). This one prints the
// plain text in the control's font, as much as fits inside the page margins.
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

public class RichTextBoxPrintCtrl : RichTextBox
{
    /// <summary>
    /// Prints the characters from charFrom up to charTo on the page of e and returns the index of
    /// the first character that did not fit (charTo when all did).
    /// </summary>
    public int Print(int charFrom, int charTo, PrintPageEventArgs e)
    {
        charTo = Math.Min(charTo, TextLength);
        if (charFrom >= charTo) return charTo;
        string tekst = Text.Substring(charFrom, charTo - charFrom);
        RectangleF strona = e.MarginBounds;
        using (StringFormat format = new StringFormat(StringFormatFlags.LineLimit))
        {
            int znaki, linie;
            e.Graphics.MeasureString(tekst, Font, strona.Size, format, out znaki, out linie);
            if (znaki == 0) znaki = 1;
            e.Graphics.DrawString(tekst.Substring(0, znaki), Font, Brushes.Black, strona, format);
            return charFrom + znaki;
        }
    }
}
