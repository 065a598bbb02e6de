using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace TextEditor.Tests
{
    /// <summary>
    /// Drives Form1 as Program creates it: its controls are read by their field names, menu items
    /// and buttons are clicked with PerformClick.
    /// </summary>
    internal static class Ui
    {
        public static Form1 Start(params string[] args)
        {
            Form1 form = new Form1(args);
            form.Show();
            Application.DoEvents();
            return form;
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        public static void Click(Form1 form, string item)
        {
            Field<ToolStripItem>(form, item).PerformClick();
            Application.DoEvents();
        }

        public static bool Enabled(Form1 form, string item)
        {
            return Field<ToolStripItem>(form, item).Enabled;
        }

        /// <summary>
        /// Opens a menu's drop-down, which refreshes its items, and closes it again.
        /// </summary>
        public static void OpenMenu(Form1 form, string menu)
        {
            ToolStripMenuItem item = Field<ToolStripMenuItem>(form, menu);
            item.ShowDropDown();
            Application.DoEvents();
            item.HideDropDown();
        }

        /// <summary>
        /// Raises a protected On... event method of a control, as the control itself would.
        /// </summary>
        public static void Raise(object control, string method, EventArgs e)
        {
            control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e.GetType() }, null).Invoke(control, new object[] { e });
            Application.DoEvents();
        }

        public static TabControl Tabs(Form1 form)
        {
            return Field<TabControl>(form, "tabControl");
        }

        public static RichTextBoxPrintCtrl Editor(Form1 form)
        {
            return (RichTextBoxPrintCtrl)Tabs(form).SelectedTab.Controls[0];
        }

        public static string TempFile(string name, string content)
        {
            string dir = Path.Combine(Path.GetTempPath(), "TextEditorTests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string path = Path.Combine(dir, name);
            File.WriteAllText(path, content);
            return path;
        }
    }

    /// <summary>
    /// Answers each message box that opens while it lives with the given button, and keeps the
    /// texts of the boxes it answered. A file dialog is answered with the given file name text,
    /// any other dialog with its accept button, and a print preview is closed after
    /// PreviewMilliseconds.
    /// </summary>
    internal sealed class BoxAnswerer : IDisposable
    {
        private readonly Timer timer = new Timer();
        public readonly List<string> Texts = new List<string>();
        /// <summary>How long a print preview stays open, so that it paints, before it is closed.</summary>
        public int PreviewMilliseconds;
        private DateTime previewShown = DateTime.MaxValue;

        public BoxAnswerer(DialogResult answer, string fileName = null)
        {
            timer.Interval = 50;
            timer.Tick += delegate
            {
                foreach (Form box in Application.OpenForms)
                {
                    if (!box.Visible)
                    {
                        continue;
                    }
                    if (box.GetType().Name == "MessageBoxForm")
                    {
                        Texts.Add(Ui.Field<string>(box, "msgbox_text"));
                        box.DialogResult = answer;
                        return;
                    }
                    if (box is PrintPreviewDialog && previewShown == DateTime.MaxValue)
                    {
                        previewShown = DateTime.Now;
                    }
                    if (box is PrintPreviewDialog && DateTime.Now >= previewShown.AddMilliseconds(PreviewMilliseconds))
                    {
                        previewShown = DateTime.MaxValue;
                        box.Close();
                        return;
                    }
                    if (box.GetType().Name == "DialogForm" && fileName == null)
                    {
                        box.AcceptButton.PerformClick();
                        return;
                    }
                    if (box.GetType().Name == "DialogForm")
                    {
                        object dialog = box.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                        FieldInfo combo = typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.NonPublic | BindingFlags.Instance);
                        FieldInfo button = typeof(FileDialog).GetField("openSaveButton", BindingFlags.NonPublic | BindingFlags.Instance);
                        ((ComboBox)combo.GetValue(dialog)).Text = fileName;
                        ((Button)button.GetValue(dialog)).PerformClick();
                        return;
                    }
                }
            };
            timer.Start();
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }
}
