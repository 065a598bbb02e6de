using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace TextEditor
{
    /// <summary>
    /// The editor of each tab: a RichTextBox that can also lay its text out on printed pages.
    /// </summary>
    public class RichTextBoxPrintCtrl : RichTextBox
    {
        /// <summary>
        /// Draws the characters from charFrom up to charTo inside the page's margins, in the
        /// editor's font, and returns the index of the first character that did not fit (charTo
        /// when all of them fit). The printing code starts the next page at that index.
        /// </summary>
        public int Print(int charFrom, int charTo, PrintPageEventArgs e)
        {
            string text = Text.Substring(charFrom, charTo - charFrom);
            RectangleF bounds = e.MarginBounds;
            // LineLimit keeps a line that is only partly inside the bounds for the next page.
            StringFormat format = new StringFormat(StringFormatFlags.LineLimit);
            int charsFitted, linesFilled;
            e.Graphics.MeasureString(text, Font, bounds.Size, format, out charsFitted, out linesFilled);
            e.Graphics.DrawString(text.Substring(0, charsFitted), Font, Brushes.Black, bounds, format);
            return charFrom + charsFitted;
        }
    }
}
