using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace TextEditor.Tests
{
    /// <summary>
    /// The text is laid out page by page and sent to the printer (the CUPS-PDF stand-in).
    /// </summary>
    public class PrintJobTests
    {
        /// <summary>
        /// Prints Form1's document into a preview and returns where each page ended.
        /// </summary>
        private static List<int> PageEnds(Form1 form)
        {
            PrintDocument document = Ui.Field<PrintDocument>(form, "printDocument");
            List<int> ends = new List<int>();
            PrintPageEventHandler record = delegate { ends.Add(Ui.Field<int>(form, "nextPageStart")); };
            PreviewPrintController preview = new PreviewPrintController();
            document.PrintController = preview;
            document.PrintPage += record;
            document.Print();
            document.PrintPage -= record;
            Assert.Equal(ends.Count, preview.GetPreviewPageInfo().Length);
            return ends;
        }

        [Fact]
        public void PagesFollowEachOtherToTheEndOfTheText()
        {
            using (Form1 form = Ui.Start())
            {
                Assert.Equal(new List<int> { 0 }, PageEnds(form));

                RichTextBoxPrintCtrl rtb = Ui.Editor(form);
                for (int i = 0; i < 300; i++)
                {
                    rtb.AppendText("line " + i + " of a text longer than one page\n");
                }
                List<int> ends = PageEnds(form);
                Assert.True(ends.Count > 1);
                for (int i = 1; i < ends.Count; i++)
                {
                    Assert.True(ends[i] > ends[i - 1]);
                }
                Assert.Equal(rtb.TextLength, ends[ends.Count - 1]);
            }
        }

        /// <summary>
        /// Waits up to the given seconds for the number of printed PDFs to differ from count, and
        /// returns that number.
        /// </summary>
        private static int PdfCount(string pdfs, int count, int seconds)
        {
            DateTime until = DateTime.Now.AddSeconds(seconds);
            while ((!Directory.Exists(pdfs) || Directory.GetFiles(pdfs).Length == count) && DateTime.Now < until)
            {
                Thread.Sleep(200);
            }
            return Directory.Exists(pdfs) ? Directory.GetFiles(pdfs).Length : 0;
        }

        [Fact]
        public void PrintSendsThePagesToThePrinterAndPreviewNever()
        {
            string pdfs = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
            int before = PdfCount(pdfs, -1, 0);
            using (Form1 form = Ui.Start())
            using (BoxAnswerer boxes = new BoxAnswerer(DialogResult.OK) { PreviewMilliseconds = 1500 })
            {
                Ui.Editor(form).AppendText("printed text");
                Ui.Click(form, "menuPrintPreview");
                Ui.Click(form, "butPrint");
                Assert.Equal(before + 1, PdfCount(pdfs, before, 30));

                // A preview after Print paints the pages and sends none of them to the printer.
                Ui.Click(form, "menuPageSetup");
                Ui.Click(form, "menuPrintPreview");
                Assert.Equal(before + 1, PdfCount(pdfs, before + 1, 5));
                Assert.Empty(boxes.Texts);
            }
        }
    }
}
