/*
 * Drives Form1 through the Ui helpers to test editing. The first test walks the Edit commands over
 * an editor selection: their enabled state, Delete, the undo and redo labels, and copy, cut and
 * paste through the system clipboard. The second test calls the form's non-public WndProc by
 * reflection with clipboard messages and checks the Paste button and the stored next viewer.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace TextEditor.Tests
{
    /// <summary>
    /// The Edit commands and the Paste state that follows the clipboard.
    /// </summary>
    public class EditJobsTests
    {
        [Fact]
        public void EditCommandsActOnTheSelectionAndAreEnabledOnlyWhenTheyCan()
        {
            using (Form1 form = Ui.Start())
            {
                RichTextBoxPrintCtrl rtb = Ui.Editor(form);
                rtb.AppendText("hello world");
                // The Edit menu is opened before each check of its items, so their state is read
                // as a user opening the menu would see it.
                Ui.OpenMenu(form, "menuEdit");
                // AppendText leaves an empty selection at the end, so Cut, Copy and Delete are
                // off; Select All stays on because there is text.
                Assert.False(Ui.Enabled(form, "menuCut"));
                Assert.False(Ui.Enabled(form, "menuCopy"));
                Assert.False(Ui.Enabled(form, "menuDelete"));
                Assert.True(Ui.Enabled(form, "menuSelectAll"));

                // Selects "world", so Delete leaves "hello ".
                rtb.Select(6, 5);
                Ui.OpenMenu(form, "menuEdit");
                Assert.True(Ui.Enabled(form, "menuCut"));
                // The context menu's Copy follows the same selection as the main menu.
                Assert.True(Ui.Enabled(form, "contextCopy"));
                Ui.Click(form, "menuDelete");
                Assert.Equal("hello ", rtb.Text);
                Ui.OpenMenu(form, "menuEdit");
                Assert.True(Ui.Enabled(form, "menuUndo"));
                Assert.False(Ui.Enabled(form, "menuRedo"));
                // The Undo label carries the editor's UndoActionName in parentheses.
                Assert.Equal("Undo (" + rtb.UndoActionName + ")", Ui.Field<ToolStripItem>(form, "menuUndo").Text);
                Ui.Click(form, "butUndo");
                Assert.Equal("hello world", rtb.Text);
                Ui.OpenMenu(form, "menuEdit");
                Assert.Equal("Redo (" + rtb.RedoActionName + ")", Ui.Field<ToolStripItem>(form, "menuRedo").Text);
                Ui.Click(form, "menuRedo");
                Assert.Equal("hello ", rtb.Text);

                Ui.Click(form, "menuSelectAll");
                Assert.Equal("hello ", rtb.SelectedText);
                Ui.Click(form, "contextCopy");
                Assert.Equal("hello ", Clipboard.GetText());
                // Cutting the first five characters of "hello " leaves " " and puts "hello" on the
                // clipboard.
                rtb.Select(0, 5);
                Ui.Click(form, "butCut");
                Assert.Equal(" ", rtb.Text);
                Assert.Equal("hello", Clipboard.GetText());
                rtb.Select(0, 0);
                Ui.Click(form, "butPaste");
                // Pasting at index 0 puts "hello" back in front of the remaining space.
                Assert.StartsWith("hello", rtb.Text);
                rtb.AppendText("\n");
                // The caret is moved to the end with nothing selected, so Select All must cover
                // the whole text, including the new line break.
                rtb.Select(rtb.TextLength, 0);
                Ui.Click(form, "contextSelectAll");
                Assert.Equal(rtb.Text, rtb.SelectedText);
            }
        }

        [Fact]
        public void PasteButtonFollowsTheClipboard()
        {
            using (Form1 form = Ui.Start())
            {
                // WndProc is protected, so it is reached with the NonPublic and Instance binding
                // flags.
                MethodInfo wndProc = typeof(Form1).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);
                ToolStripItem butPaste = Ui.Field<ToolStripItem>(form, "butPaste");
                Clipboard.SetText("text");
                // Paste is turned off first, so only the message handling can turn it back on.
                butPaste.Enabled = false;
                wndProc.Invoke(form, new object[] { Message.Create(form.Handle, 0x0308, IntPtr.Zero, IntPtr.Zero) });
                Assert.True(butPaste.Enabled);

                // A viewer that leaves the chain and is the next one is replaced by the one after it.
                IntPtr after = new IntPtr(42);
                wndProc.Invoke(form, new object[] { Message.Create(form.Handle, 0x030D, IntPtr.Zero, after) });
                Assert.Equal(after, Ui.Field<IntPtr>(form, "nextClipboardViewer"));
            }
        }
    }
}
