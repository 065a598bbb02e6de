/*
 * Tests startup and the File commands by starting Form1 with file arguments. BoxAnswerer answers
 * message boxes and file dialogs and records each message text. The tests check the tab count and
 * the tab titles, which gain "*" while unsaved. They also check the tooltip holding the path, the
 * editor text and what was written to disk.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace TextEditor.Tests
{
    /// <summary>
    /// Start, New, Open, Save and Exit.
    /// </summary>
    public class FileJobsTests
    {
        /// <summary>
        /// A one-font RTF whose text reads "Heavy plain", with "Heavy" bold, so a test can tell
        /// whether rich formatting survived loading.
        /// </summary>
        private const string BoldRtf = @"{\rtf1\ansi{\fonttbl{\f0 Arial;}}\f0{\b Heavy} plain\par}";

        /// <summary>
        /// Keeps the text after the last backslash: "C:\tmp\a.rtf" gives "a.rtf". With no
        /// backslash, -1 + 1 = 0 and the whole path comes back.
        /// </summary>
        private static string TitleOf(string path)
        {
            return path.Substring(path.LastIndexOf("\\") + 1);
        }

        [Fact]
        public void StartOpensEachArgumentInItsOwnTab()
        {
            string rtf = Ui.TempFile("a.rtf", BoldRtf);
            string second = Ui.TempFile("b.rtf", BoldRtf);
            // A .txt file holding RTF-like text, to show that it is loaded as plain text with its
            // braces kept.
            string txt = Ui.TempFile("c.txt", @"{\b not rtf}");
            using (Form1 form = Ui.Start(rtf, second, txt))
            {
                TabControl tabs = Ui.Tabs(form);
                // One tab per argument; the last file opened is the selected tab, so Editor(form)
                // reads c.txt.
                Assert.Equal(3, tabs.TabCount);
                Assert.Equal(TitleOf(rtf), tabs.TabPages[0].Text);
                Assert.Equal(TitleOf(txt), tabs.TabPages[2].Text);
                Assert.Equal(@"{\b not rtf}", Ui.Editor(form).Text);
                // Each .rtf keeps its bold once its tab is shown, as the user sees it.
                for (int i = 0; i < 2; i++)
                {
                    tabs.SelectedIndex = i;
                    Application.DoEvents();
                    // The trailing newline left by the RTF paragraph mark is trimmed before
                    // comparing.
                    Assert.Equal("Heavy plain", Ui.Editor(form).Text.TrimEnd('\n'));
                    Ui.Editor(form).Select(0, 5);
                    Assert.True(Ui.Editor(form).SelectionFont.Bold);
                }
            }
        }

        [Fact]
        public void StartWithoutArgumentsOrWithUnreadableFile()
        {
            using (Form1 form = Ui.Start())
            {
                Assert.Equal(1, Ui.Tabs(form).TabCount);
                Assert.Equal("New Document", Ui.Tabs(form).SelectedTab.Text);
            }
            using (BoxAnswerer boxes = new BoxAnswerer(DialogResult.OK))
            using (Form1 form = Ui.Start(Path.Combine(Path.GetTempPath(), "no-such-dir", "x.txt")))
            {
                // Exactly one error box is shown for the unreadable argument.
                Assert.Single(boxes.Texts);
                Assert.StartsWith("An error has occured : ", boxes.Texts[0]);
                // After the failure, only the default empty "New Document" tab remains.
                Assert.Equal(1, Ui.Tabs(form).TabCount);
                Assert.Equal("New Document", Ui.Tabs(form).SelectedTab.Text);
                Assert.Equal("", Ui.Editor(form).Text);
            }
        }

        [Fact]
        public void NewClearsTheTabAfterAskingAndOpensOneWhenNoneIsOpen()
        {
            using (Form1 form = Ui.Start())
            {
                Ui.Editor(form).AppendText("draft");
                Assert.Equal("New Document*", Ui.Tabs(form).SelectedTab.Text);
                // Cancel on the save prompt must leave the draft untouched, after exactly one
                // question.
                using (BoxAnswerer boxes = new BoxAnswerer(DialogResult.Cancel))
                {
                    Ui.Click(form, "menuNew");
                    Assert.Single(boxes.Texts);
                }
                Assert.Equal("draft", Ui.Editor(form).Text);
                // No discards the draft, clearing both the text and the "*" mark.
                using (BoxAnswerer boxes = new BoxAnswerer(DialogResult.No))
                {
                    Ui.Click(form, "butNew");
                }
                Assert.Equal("", Ui.Editor(form).Text);
                Assert.Equal("New Document", Ui.Tabs(form).SelectedTab.Text);

                // Closing the only tab leaves none, and New then opens a fresh tab instead of
                // clearing one.
                Ui.Click(form, "menuCloseTab");
                Assert.Equal(0, Ui.Tabs(form).TabCount);
                Ui.Click(form, "menuNew");
                Assert.Equal(1, Ui.Tabs(form).TabCount);
            }
        }

        [Fact]
        public void OpenReadsEachChosenFileInItsOwnTab()
        {
            string rtf = Ui.TempFile("g.rtf", BoldRtf);
            string txt = Path.Combine(Path.GetDirectoryName(rtf), "h.txt");
            File.WriteAllText(txt, "text");
            using (Form1 form = Ui.Start())
            using (new BoxAnswerer(DialogResult.OK, "\"" + rtf + "\" \"" + txt + "\""))
            {
                Ui.Click(form, "menuOpen");
                TabControl tabs = Ui.Tabs(form);
                // The start tab plus the two opened files makes three; the .txt, opened last, is
                // selected.
                Assert.Equal(3, tabs.TabCount);
                Assert.Equal("Heavy plain", ((RichTextBoxPrintCtrl)tabs.TabPages[1].Controls[0]).Text.TrimEnd('\n'));
                // A tab's tooltip holds the full path of its file.
                Assert.Equal(rtf, tabs.TabPages[1].ToolTipText);
                Assert.Equal("text", Ui.Editor(form).Text);
                Assert.Equal(TitleOf(txt), tabs.SelectedTab.Text);
            }
        }

        [Fact]
        public void SaveWithoutPathAsksWithSaveAs()
        {
            // TempFile is used only to find the temporary directory; new.rtf does not exist yet.
            string path = Path.Combine(Path.GetDirectoryName(Ui.TempFile("x", "")), "new.rtf");
            using (Form1 form = Ui.Start())
            {
                Ui.Editor(form).AppendText("fresh");
                using (new BoxAnswerer(DialogResult.OK, path))
                {
                    // A tab with no path is saved through the save dialog, answered with path.
                    Ui.Click(form, "menuSave");
                }
                // The file is written as RTF, and the tab takes its path and file name.
                Assert.StartsWith(@"{\rtf", File.ReadAllText(path));
                Assert.Equal(path, Ui.Tabs(form).SelectedTab.ToolTipText);
                Assert.Equal(TitleOf(path), Ui.Tabs(form).SelectedTab.Text);
            }
        }

        [Fact]
        public void SaveWritesStraightToTheTabsPath()
        {
            string rtf = Ui.TempFile("c.rtf", BoldRtf);
            string txt = Ui.TempFile("d.txt", "one");
            using (Form1 form = Ui.Start(rtf, txt))
            {
                Ui.Editor(form).AppendText(" two");
                Assert.EndsWith("*", Ui.Tabs(form).SelectedTab.Text);
                Ui.Click(form, "menuSave");
                // The .txt tab is written back as plain text, and its "*" is cleared.
                Assert.Equal("one two", File.ReadAllText(txt));
                Assert.Equal(TitleOf(txt), Ui.Tabs(form).SelectedTab.Text);

                // The .rtf tab is saved as RTF that holds the appended text.
                Ui.Tabs(form).SelectedIndex = 0;
                Ui.Editor(form).AppendText("more");
                Ui.Click(form, "butSave");
                string saved = File.ReadAllText(rtf);
                Assert.StartsWith(@"{\rtf", saved);
                Assert.Contains("more", saved);
                Assert.Equal(TitleOf(rtf), Ui.Tabs(form).SelectedTab.Text);
            }
        }

        [Fact]
        public void ExitAsksToSaveEachUnsavedTab()
        {
            string first = Ui.TempFile("e.txt", "first");
            string second = Ui.TempFile("f.txt", "second");
            // Not in a using block, because Exit disposes the form itself.
            Form1 form = Ui.Start(first, second);
            foreach (TabPage tab in Ui.Tabs(form).TabPages)
            {
                Ui.Tabs(form).SelectedTab = tab;
                Ui.Editor(form).AppendText("!");
            }
            // Yes saves each tab in turn; two unsaved tabs give two questions.
            using (BoxAnswerer boxes = new BoxAnswerer(DialogResult.Yes))
            {
                Ui.Click(form, "menuExit");
                Assert.Equal(2, boxes.Texts.Count);
            }
            Assert.True(form.IsDisposed);
            Assert.Equal("first!", File.ReadAllText(first));
            Assert.Equal("second!", File.ReadAllText(second));
        }
    }
}
