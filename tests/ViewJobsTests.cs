/*
 * Checks the View menu of Form1: zoom steps and their limits, full screen and its restore, and
 * showing or hiding the status, tool and format bars. The zoom test opens the View drop-down
 * before each click and before each Enabled read. Opening it refreshes its items, so the state
 * that is read reflects the current zoom.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace TextEditor.Tests
{
    /// <summary>
    /// Zoom, full screen and the bars of the View menu.
    /// </summary>
    public class ViewJobsTests
    {
        [Fact]
        public void ZoomDoublesAndHalvesWithinItsBounds()
        {
            using (Form1 form = Ui.Start())
            {
                RichTextBoxPrintCtrl rtb = Ui.Editor(form);
                // Six doublings from 1 give 32, the upper bound. At 32, Zoom In is disabled and
                // Zoom Out stays enabled.
                for (int i = 0; i < 6; i++)
                {
                    Ui.OpenMenu(form, "menuView");
                    Ui.Click(form, "menuZoomPlus");
                }
                Assert.Equal(32f, rtb.ZoomFactor);
                Ui.OpenMenu(form, "menuView");
                Assert.False(Ui.Enabled(form, "menuZoomPlus"));
                Assert.True(Ui.Enabled(form, "menuZoomMinus"));

                // No Zoom resets the factor to 1, so the halving starts there. Six halvings give
                // 1/32, the lower bound, which disables Zoom Out.
                Ui.Click(form, "menuNoZoom");
                Assert.Equal(1f, rtb.ZoomFactor);
                for (int i = 0; i < 6; i++)
                {
                    Ui.OpenMenu(form, "menuView");
                    Ui.Click(form, "menuZoomMinus");
                }
                Assert.Equal(1f / 32, rtb.ZoomFactor);
                Ui.OpenMenu(form, "menuView");
                Assert.False(Ui.Enabled(form, "menuZoomMinus"));
                Assert.True(Ui.Enabled(form, "menuZoomPlus"));
            }
        }

        [Fact]
        public void FullScreenCoversThePrimaryScreenAndRestoresTheOldBounds()
        {
            using (Form1 form = Ui.Start())
            {
                // The bounds are set to a known rectangle first, so the restore can be checked
                // against exact values.
                form.Bounds = new Rectangle(30, 40, 500, 400);
                Rectangle old = form.Bounds;
                Ui.Click(form, "menuFullScreen");
                Assert.Equal(FormBorderStyle.None, form.FormBorderStyle);
                // Full screen removes the border and takes the bounds of the screen that holds the
                // point 0,0. It also shows the tool bar button that leaves full screen.
                Assert.Equal(Screen.GetBounds(new Point(0, 0)), form.Bounds);
                Assert.True(Ui.Field<ToolStripItem>(form, "butCloseFullScreen").Visible);

                Ui.Click(form, "butCloseFullScreen");
                Assert.Equal(FormBorderStyle.Sizable, form.FormBorderStyle);
                Assert.Equal(old, form.Bounds);
                Assert.False(Ui.Field<ToolStripItem>(form, "butCloseFullScreen").Visible);
            }
        }

        [Theory]
        [InlineData("menuStatusBar", "statusStrip")]
        [InlineData("menuToolBar", "toolStrip")]
        [InlineData("menuFormatBar", "formatStrip")]
        public void EachBarIsShownOrHiddenWithItsCheckImage(string item, string bar)
        {
            using (Form1 form = Ui.Start())
            {
                ToolStripItem menu = Ui.Field<ToolStripItem>(form, item);
                ToolStrip strip = Ui.Field<ToolStrip>(form, bar);
                // The first click hides the bar and sets the item's image to null. The second
                // shows the bar and sets an image again.
                Ui.Click(form, item);
                Assert.False(strip.Visible);
                Assert.Null(menu.Image);
                Ui.Click(form, item);
                Assert.True(strip.Visible);
                Assert.NotNull(menu.Image);
            }
        }
    }
}
