/*
 * Tests the Format menu and bar on Form1's editor: paragraph alignment and its indicators, the
 * four font styles applied per character or to the caret font, and the font box. The font box must
 * list the installed families and apply the chosen one to a selection, to mixed styles and across
 * an empty line. It is driven by raising its protected events through Ui.Raise: a click on the
 * hosted ComboBox, a new SelectedItem, then OnDropDownClosed.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace TextEditor.Tests
{
    /// <summary>
    /// Alignment, font style and font family from the Format menu and bar.
    /// </summary>
    public class FormatJobsTests
    {
        /// <summary>
        /// Shorthand for reading a toolbar button field of the form.
        /// </summary>
        private static ToolStripButton Button(Form1 form, string name)
        {
            return Ui.Field<ToolStripButton>(form, name);
        }

        [Fact]
        public void AlignmentSetsTheParagraphAndExactlyOneIndicator()
        {
            using (Form1 form = Ui.Start())
            {
                RichTextBoxPrintCtrl rtb = Ui.Editor(form);
                // Index 2 lies in the "first" paragraph, and the last index lies in "second".
                rtb.AppendText("first\nsecond");
                rtb.Select(2, 0);
                // Centering touches only the caret's paragraph; the button is checked and the menu
                // item shows an image as its mark.
                Ui.Click(form, "menuCenterAlign");
                Assert.Equal(HorizontalAlignment.Center, rtb.SelectionAlignment);
                Assert.True(Button(form, "butCentered").Checked);
                Assert.NotNull(Ui.Field<ToolStripItem>(form, "menuCenterAlign").Image);
                // Right alignment takes over, so Center loses both its check and its image.
                Ui.Click(form, "butRightAlign");
                Assert.Equal(HorizontalAlignment.Right, rtb.SelectionAlignment);
                Assert.True(Button(form, "butRightAlign").Checked);
                Assert.False(Button(form, "butCentered").Checked);
                Assert.Null(Ui.Field<ToolStripItem>(form, "menuCenterAlign").Image);

                // Moving the caret into the other paragraph updates the indicators without any
                // click: "second" is still left-aligned.
                rtb.Select(rtb.TextLength - 1, 0);
                Assert.True(Button(form, "butLeftAlign").Checked);
                Assert.False(Button(form, "butRightAlign").Checked);
                Assert.NotNull(Ui.Field<ToolStripItem>(form, "menuLeftAlign").Image);
                rtb.Select(1, 0);
                Assert.True(Button(form, "butRightAlign").Checked);
                Assert.False(Button(form, "butLeftAlign").Checked);
            }
        }

        [Fact]
        public void FontStyleTogglesEachSelectedCharacterOrTheCaretFont()
        {
            // Opened from a file, so the tab starts without "*".
            using (Form1 form = Ui.Start(Ui.TempFile("style.txt", "ab\ncd")))
            {
                RichTextBoxPrintCtrl rtb = Ui.Editor(form);
                rtb.Select(0, 1);
                Ui.Click(form, "menuBold");
                Assert.EndsWith("*", Ui.Tabs(form).SelectedTab.Text);
                // Selects "ab\nc", where only "a" is bold. Bold toggles each character on its own,
                // so "a" loses bold while "b" and "c" gain it, as checked at indices 0, 1 and 3.
                rtb.Select(0, 4);
                Ui.Click(form, "butBold");
                Assert.Equal("ab\nc", rtb.SelectedText);
                Assert.Equal("ab\ncd", rtb.Text);
                rtb.Select(0, 1);
                Assert.False(rtb.SelectionFont.Bold);
                rtb.Select(1, 1);
                Assert.True(rtb.SelectionFont.Bold);
                rtb.Select(3, 1);
                Assert.True(rtb.SelectionFont.Bold);

                // With an empty selection, the three styles combine in the caret font and show on
                // their buttons.
                rtb.Select(0, 0);
                Ui.Click(form, "butItalic");
                Ui.Click(form, "menuUnderline");
                Ui.Click(form, "menuStrike");
                FontStyle caret = FontStyle.Italic | FontStyle.Underline | FontStyle.Strikeout;
                Assert.Equal(caret, rtb.SelectionFont.Style);
                Assert.True(Button(form, "butItalic").Checked);
                Assert.True(Button(form, "butStrike").Checked);
                // Typed text takes the caret font, so "x" carries all three styles.
                rtb.SelectedText = "x";
                rtb.Select(0, 1);
                Assert.Equal("x", rtb.SelectedText);
                Assert.Equal(caret, rtb.SelectionFont.Style);
            }
        }

        [Fact]
        public void FontBoxListsTheFamiliesAndAppliesTheChosenOne()
        {
            using (Form1 form = Ui.Start(Ui.TempFile("font.txt", "ab\ncde")))
            {
                RichTextBoxPrintCtrl rtb = Ui.Editor(form);
                ToolStripComboBox fonts = Ui.Field<ToolStripComboBox>(form, "comboFonts");
                // The box must list the installed families in the same order.
                string[] installed = new InstalledFontCollection().Families.Select(f => f.Name).ToArray();
                Assert.Equal(installed, fonts.Items.Cast<string>().ToArray());
                // The box shows the family at the caret.
                Assert.Equal(rtb.SelectionFont.FontFamily.Name, fonts.SelectedItem);

                string other = installed.First(name => name != rtb.SelectionFont.FontFamily.Name);
                rtb.Select(0, 4);
                // Under Mono a click on the font box reaches the ComboBox that it hosts.
                Ui.Raise(fonts.ComboBox, "OnClick", EventArgs.Empty);
                fonts.SelectedItem = other;
                Ui.Raise(fonts, "OnDropDownClosed", EventArgs.Empty);
                // Changing the family leaves the text unchanged but marks the tab unsaved.
                Assert.Equal("ab\ncde", rtb.Text);
                Assert.EndsWith("*", Ui.Tabs(form).SelectedTab.Text);
                rtb.Select(0, 4);
                Assert.Equal(other, rtb.SelectionFont.FontFamily.Name);
                Assert.Equal(other, fonts.SelectedItem);
                // Index 4, the "d", lies outside the selection and keeps its family.
                rtb.Select(4, 1);
                string before = rtb.SelectionFont.FontFamily.Name;
                Assert.NotEqual(other, before);

                rtb.Select(0, 0);
                // At an empty selection, the chosen family goes to the caret font.
                fonts.SelectedItem = before == installed[0] ? installed[1] : installed[0];
                Ui.Raise(fonts, "OnDropDownClosed", EventArgs.Empty);
                Assert.Equal(fonts.SelectedItem, rtb.SelectionFont.FontFamily.Name);
            }
        }

        [Fact]
        public void FontBoxAppliesTheFamilyToASelectionOfMixedStyles()
        {
            // In "abcdef", only "cd" is bold.
            string rtf = @"{\rtf1\ansi{\fonttbl{\f0 DejaVu Sans;}}\f0 ab{\b cd}ef\par}";
            using (Form1 form = Ui.Start(Ui.TempFile("mixed.rtf", rtf)))
            {
                RichTextBoxPrintCtrl rtb = Ui.Editor(form);
                ToolStripComboBox fonts = Ui.Field<ToolStripComboBox>(form, "comboFonts");
                string other = fonts.Items.Cast<string>().First(name => name != "DejaVu Sans");
                string text = rtb.Text;
                rtb.Select(0, 4);
                // Selecting "abcd" spans regular and bold characters, so SelectionFont is null;
                // the family must still reach each character.
                Assert.Null(rtb.SelectionFont);
                Ui.Raise(fonts.ComboBox, "OnClick", EventArgs.Empty);
                fonts.SelectedItem = other;
                Ui.Raise(fonts, "OnDropDownClosed", EventArgs.Empty);
                Assert.Equal(text, rtb.Text);
                // Each character is checked alone, because the whole range has no single font.
                for (int i = 0; i < 4; i++)
                {
                    rtb.Select(i, 1);
                    Assert.Equal(other, rtb.SelectionFont.FontFamily.Name);
                }
            }
        }

        [Fact]
        public void StyleAndFontBoxFormatEveryLetterOfASelectionHoldingAnEmptyLine()
        {
            // In "one\n\ntwo\n", indices 0 to 2 hold "one", 3 and 4 are line breaks, and 5 to 7
            // hold "two".
            using (Form1 form = Ui.Start(Ui.TempFile("gap.txt", "one\n\ntwo\n")))
            {
                RichTextBoxPrintCtrl rtb = Ui.Editor(form);
                ToolStripComboBox fonts = Ui.Field<ToolStripComboBox>(form, "comboFonts");
                string other = fonts.Items.Cast<string>().First(name => name != rtb.SelectionFont.FontFamily.Name);
                Ui.Click(form, "menuSelectAll");
                Ui.Click(form, "menuBold");
                Ui.Raise(fonts.ComboBox, "OnClick", EventArgs.Empty);
                fonts.SelectedItem = other;
                Ui.Raise(fonts, "OnDropDownClosed", EventArgs.Empty);
                Assert.Equal("one\n\ntwo\n", rtb.Text);
                // The letters on both sides of the empty line must all get bold and the new
                // family.
                foreach (int i in new[] { 0, 1, 2, 5, 6, 7 })
                {
                    rtb.Select(i, 1);
                    Assert.True(rtb.SelectionFont.Bold);
                    Assert.Equal(other, rtb.SelectionFont.FontFamily.Name);
                }
            }
        }
    }
}
