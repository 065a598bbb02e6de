/*
 * Checks the find and replace bars of Form1 through its private fields. Each test starts a form
 * with Ui.Start, puts text into the selected tab's editor, opens a bar from the menu, then fills
 * the bar's boxes and clicks its buttons. Bar reads each bar as a child of the selected tab by
 * index: the editor is at 0, as Ui.Editor reads it, the find bar at 1 and the replace bar at 2.
 * Each assert reads the editor's selection, so every step depends on the selection the step before
 * it left.
 */
using System.Windows.Forms;
using Xunit;

namespace TextEditor.Tests
{
    /// <summary>
    /// The search and replace bars under the editor, and the rules of their search.
    /// </summary>
    public class SearchJobsTests
    {
        /// <summary>
        /// The bar is read from the tab that is selected now, so a bar belonging to another tab is
        /// never returned.
        /// </summary>
        private static Control Bar(Form1 form, int child)
        {
            return Ui.Tabs(form).SelectedTab.Controls[child];
        }

        /// <summary>
        /// Writes the text into the find bar's box and clicks Find Next. The text is set again on
        /// each call, even when it has not changed.
        /// </summary>
        private static void FindNext(Form1 form, string text)
        {
            Ui.Field<TextBox>(Bar(form, 1), "textFind").Text = text;
            Ui.Field<Button>(Bar(form, 1), "butFindNext").PerformClick();
        }

        [Fact]
        public void FindOpensTheSearchBarAndFindsEachNextMatch()
        {
            using (Form1 form = Ui.Start())
            {
                RichTextBoxPrintCtrl rtb = Ui.Editor(form);
                rtb.AppendText("one two one two");
                // Replace is opened first, so the check below shows that Find hides the replace
                // bar and does not just leave it unopened.
                Ui.Click(form, "menuReplace");
                Ui.Click(form, "menuFind");
                Assert.True(Bar(form, 1).Visible);
                Assert.False(Bar(form, 2).Visible);
                Assert.True(Ui.Field<TextBox>(Bar(form, 1), "textFind").Focused);

                // In "one two one two" the first "two" starts at 4 with length 3, and the next
                // call goes on to the match at 12.
                FindNext(form, "two");
                Assert.Equal(4, rtb.SelectionStart);
                Assert.Equal(3, rtb.SelectionLength);
                FindNext(form, "two");
                Assert.Equal(12, rtb.SelectionStart);
            }
        }

        [Fact]
        public void ClickingTheEmptyLastLineAfterAMatchMovesTheCaretThere()
        {
            using (Form1 form = Ui.Start())
            {
                RichTextBoxPrintCtrl rtb = Ui.Editor(form);
                // An empty line lies between "one" and "two", and the text ends in a newline, so
                // "two" is at 5 and the last line is empty.
                rtb.AppendText("one\n\ntwo\n");
                Ui.Click(form, "menuFind");
                FindNext(form, "two");
                Assert.Equal(5, rtb.SelectionStart);

                // A left click 5 pixels above the editor's bottom edge lands below the text. After
                // the down and up events, the caret must sit at the end of the text with nothing
                // selected, and the match must no longer be selected.
                MouseEventArgs below = new MouseEventArgs(MouseButtons.Left, 1, 5, rtb.Height - 5, 0);
                Ui.Raise(rtb, "OnMouseDown", below);
                Ui.Raise(rtb, "OnMouseUp", below);
                Assert.Equal(rtb.TextLength, rtb.SelectionStart);
                Assert.Equal(0, rtb.SelectionLength);
            }
        }

        [Fact]
        public void SearchWrapsRestartsAfterAnEditAndLeavesTheTextAlone()
        {
            using (Form1 form = Ui.Start())
            {
                RichTextBoxPrintCtrl rtb = Ui.Editor(form);
                rtb.AppendText("ab ab ab");
                Ui.Click(form, "menuFind");
                // Matches of "ab" are at 0, 3 and 6, so the fourth search wraps from 6 back to 0.
                FindNext(form, "ab");
                FindNext(form, "ab");
                FindNext(form, "ab");
                Assert.Equal(6, rtb.SelectionStart);
                FindNext(form, "ab");
                Assert.Equal(0, rtb.SelectionStart);

                FindNext(form, "ab");
                Assert.Equal(3, rtb.SelectionStart);
                // Typing "!" at the end edits the text after the match at 3. The next search then
                // starts over at 0 instead of going on to 6.
                rtb.Select(rtb.TextLength, 0);
                rtb.SelectedText = "!";
                FindNext(form, "ab");
                Assert.Equal(0, rtb.SelectionStart);

                // The caret is put at 1 first. The failed search for "zz" only sets the status
                // label, and the empty search then leaves the caret at 1 with no selection and the
                // text unchanged.
                rtb.Select(1, 0);
                FindNext(form, "zz");
                Assert.Equal("No match found", Ui.Field<Label>(Bar(form, 1), "labelStatus").Text);
                FindNext(form, "");
                Assert.Equal(1, rtb.SelectionStart);
                Assert.Equal(0, rtb.SelectionLength);
                Assert.Equal("ab ab ab!", rtb.Text);
            }
        }

        [Fact]
        public void ReplaceOpensTheReplaceBarAndReplacesEachMatch()
        {
            using (Form1 form = Ui.Start())
            {
                RichTextBoxPrintCtrl rtb = Ui.Editor(form);
                rtb.AppendText("cat and cat");
                Ui.Click(form, "menuFind");
                // Find is opened first, so the check below shows that Replace hides the find bar.
                Ui.Click(form, "menuReplace");
                Control bar = Bar(form, 2);
                Assert.True(bar.Visible);
                Assert.False(Bar(form, 1).Visible);
                Assert.True(Ui.Field<TextBox>(bar, "textFind").Focused);

                Ui.Field<TextBox>(bar, "textFind").Text = "cat";
                Ui.Field<TextBox>(bar, "textReplace").Text = "cats";
                Button replace = Ui.Field<Button>(bar, "butReplace");
                // The first click only selects the "cat" at 0 and leaves the text as it is. The
                // second click replaces it with "cats" and selects the next "cat", now at 9
                // because the text grew by one. The third replaces that one and wraps, selecting
                // the "cat" at 0 inside "cats" with length 3.
                replace.PerformClick();
                Assert.Equal("cat and cat", rtb.Text);
                Assert.Equal(0, rtb.SelectionStart);
                replace.PerformClick();
                Assert.Equal("cats and cat", rtb.Text);
                Assert.Equal(9, rtb.SelectionStart);
                replace.PerformClick();
                Assert.Equal("cats and cats", rtb.Text);
                Assert.Equal(0, rtb.SelectionStart);
                Assert.Equal(3, rtb.SelectionLength);
            }
        }
    }
}
