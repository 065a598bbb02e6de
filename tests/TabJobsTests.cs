/*
 * Checks tab handling through Form1's private menu items and tool bar buttons: adding and closing
 * tabs, the save prompt for tabs with unsaved text, and the tab context menu. RightClick raises
 * the tab control's protected mouse-down handler with the right button. Inside gives the centre of
 * a tab's header, so the context items act on the tab that the handler recorded. BoxAnswerer
 * answers each message box opened during a click and keeps its text, which lets a test count the
 * prompts.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace TextEditor.Tests
{
    /// <summary>
    /// The Tabs menu, the tool bar's tab buttons and the tab context menu.
    /// </summary>
    public class TabJobsTests
    {
        /// <summary>
        /// Only mouse-down is raised. The test then clicks the context menu items itself.
        /// </summary>
        private static void RightClick(TabControl tabs, Point point)
        {
            Ui.Raise(tabs, "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, point.X, point.Y, 0));
        }

        private static Point Inside(TabControl tabs, int index)
        {
            Rectangle rect = tabs.GetTabRect(index);
            // This is the centre of the header rectangle. For a header at X 2 with width 60, X is
            // 2 + 30 = 32.
            return new Point(rect.X + rect.Width / 2, rect.Y + rect.Height / 2);
        }

        [Fact]
        public void NewTabCloseTabAndCloseAllAskForUnsavedTabs()
        {
            using (Form1 form = Ui.Start())
            {
                TabControl tabs = Ui.Tabs(form);
                // The form starts with one tab. menuNewTab and butAddTab each add one, giving 3
                // tabs with the last one selected.
                Ui.Click(form, "menuNewTab");
                Ui.Click(form, "butAddTab");
                Assert.Equal(3, tabs.TabCount);
                Assert.Equal(2, tabs.SelectedIndex);

                Ui.Editor(form).AppendText("unsaved");
                // Answering Cancel to the single prompt for the unsaved tab leaves all three tabs
                // open.
                using (BoxAnswerer boxes = new BoxAnswerer(DialogResult.Cancel))
                {
                    Ui.Click(form, "menuCloseTab");
                    Assert.Single(boxes.Texts);
                }
                Assert.Equal(3, tabs.TabCount);
                // Answering No closes the unsaved tab without saving it.
                using (new BoxAnswerer(DialogResult.No))
                {
                    Ui.Click(form, "butRemoveTab");
                }
                Assert.Equal(2, tabs.TabCount);

                Ui.Editor(form).AppendText("unsaved");
                // Close All prompts once, only for the tab with unsaved text. Answering No then
                // closes every tab, leaving none.
                using (BoxAnswerer boxes = new BoxAnswerer(DialogResult.No))
                {
                    Ui.Click(form, "menuCloseAllTab");
                    Assert.Single(boxes.Texts);
                }
                Assert.Equal(0, tabs.TabCount);
            }
        }

        [Fact]
        public void TabContextMenuActsOnTheTabUnderThePointer()
        {
            // The form is started with a file, so tab 0 holds it and Save writes back to that
            // path.
            string path = Ui.TempFile("hot.txt", "hot");
            using (Form1 form = Ui.Start(path))
            {
                TabControl tabs = Ui.Tabs(form);
                Ui.Click(form, "menuNewTab");
                Ui.Click(form, "menuNewTab");
                Assert.Equal(2, tabs.SelectedIndex);

                tabs.SelectedIndex = 0;
                Ui.Editor(form).AppendText(" saved");
                // Tab 2 is selected before the right click on tab 0, so Save must act on the tab
                // under the pointer and not the selected one. The file then reads "hot saved" and
                // the title loses its trailing asterisk.
                tabs.SelectedIndex = 2;
                RightClick(tabs, Inside(tabs, 0));
                Assert.Same(Ui.Field<ContextMenuStrip>(form, "contextMenuTabs"), tabs.ContextMenuStrip);
                Ui.Click(form, "ContextSave");
                Assert.Equal("hot saved", File.ReadAllText(path));
                Assert.False(tabs.TabPages[0].Text.EndsWith("*"));

                // The page is kept so the test can show that Close removed that exact page.
                TabPage second = tabs.TabPages[1];
                RightClick(tabs, Inside(tabs, 1));
                Ui.Click(form, "contextClose");
                Assert.Equal(2, tabs.TabCount);
                Assert.False(tabs.TabPages.Contains(second));

                // A click beside the tabs hits none, and the last tab hit stays the one acted on.
                Rectangle last = tabs.GetTabRect(tabs.TabCount - 1);
                RightClick(tabs, new Point(last.Right + 50, last.Y + last.Height / 2));
                Ui.Click(form, "contextNewTab");
                Assert.Equal(3, tabs.TabCount);
                TabPage kept = tabs.TabPages[0];
                // Close All But keeps only the right-clicked tab 0, and it must be the same page
                // object as before.
                RightClick(tabs, Inside(tabs, 0));
                Ui.Click(form, "contextCloseAllBut");
                Assert.Equal(1, tabs.TabCount);
                Assert.Same(kept, tabs.TabPages[0]);
            }
        }
    }
}
