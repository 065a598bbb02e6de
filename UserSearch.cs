using System;
using System.Windows.Forms;

namespace TextEditor
{
    /// <summary>
    /// The search bar shown under a tab's editor by Edit > Find.
    /// </summary>
    public class UserSearch : UserControl
    {
        private RichTextBoxPrintCtrl rtb;
        /// <summary>
        /// Index where the next search starts: just after the last match found, or 0.
        /// </summary>
        private int nextStart = 0;

        private Label labelFind;
        private TextBox textFind;
        private Button butFindNext;
        private Label labelStatus;
        private Button butClose;

        public UserSearch()
        {
            InitializeComponent();
        }

        public UserSearch(RichTextBoxPrintCtrl rtb) : this()
        {
            this.rtb = rtb;
            // The match stays highlighted while the caret is in the search field.
            rtb.HideSelection = false;
        }

        /// <summary>
        /// Forgets the last match, so the next search starts from the top.
        /// </summary>
        public void Reset()
        {
            nextStart = 0;
        }

        public void FieldFocus()
        {
            textFind.Focus();
        }

        private void InitializeComponent()
        {
            this.labelFind = new System.Windows.Forms.Label();
            this.textFind = new System.Windows.Forms.TextBox();
            this.butFindNext = new System.Windows.Forms.Button();
            this.labelStatus = new System.Windows.Forms.Label();
            this.butClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelFind
            // 
            this.labelFind.AutoSize = true;
            this.labelFind.Location = new System.Drawing.Point(3, 8);
            this.labelFind.Name = "labelFind";
            this.labelFind.Text = "Find:";
            // 
            // textFind
            // 
            this.textFind.Location = new System.Drawing.Point(40, 5);
            this.textFind.Name = "textFind";
            this.textFind.Size = new System.Drawing.Size(180, 20);
            this.textFind.TabIndex = 0;
            this.textFind.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textFind_KeyDown);
            // 
            // butFindNext
            // 
            this.butFindNext.Location = new System.Drawing.Point(226, 3);
            this.butFindNext.Name = "butFindNext";
            this.butFindNext.Size = new System.Drawing.Size(75, 23);
            this.butFindNext.TabIndex = 1;
            this.butFindNext.Text = "Find next";
            this.butFindNext.Click += new System.EventHandler(this.butFindNext_Click);
            // 
            // labelStatus
            // 
            this.labelStatus.AutoSize = true;
            this.labelStatus.Location = new System.Drawing.Point(307, 8);
            this.labelStatus.Name = "labelStatus";
            // 
            // butClose
            // 
            this.butClose.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.butClose.Location = new System.Drawing.Point(574, 3);
            this.butClose.Name = "butClose";
            this.butClose.Size = new System.Drawing.Size(23, 23);
            this.butClose.TabIndex = 2;
            this.butClose.Text = "X";
            this.butClose.Click += new System.EventHandler(this.butClose_Click);
            // 
            // UserSearch
            // 
            this.Controls.Add(this.labelFind);
            this.Controls.Add(this.textFind);
            this.Controls.Add(this.butFindNext);
            this.Controls.Add(this.labelStatus);
            this.Controls.Add(this.butClose);
            this.Name = "UserSearch";
            this.Size = new System.Drawing.Size(600, 30);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Selects the first match of text from start on through the editor's own Find, or from
        /// the top when there is none after start. Returns its index, or -1 when there is none at
        /// all. The replace bar searches the same way.
        /// </summary>
        internal static int FindFrom(RichTextBoxPrintCtrl rtb, string text, int start)
        {
            int found = rtb.Find(text, start, RichTextBoxFinds.None);
            if (found < 0 && start > 0)
            {
                found = rtb.Find(text, 0, RichTextBoxFinds.None);
            }
            if (found >= 0)
            {
                // Find selects the match on Windows but not under Mono, so it is selected here.
                rtb.Select(found, text.Length);
                rtb.ScrollToCaret();
            }
            return found;
        }

        private void FindNext()
        {
            string text = textFind.Text;
            if (text == "")
            {
                return;
            }
            int found = FindFrom(rtb, text, nextStart);
            if (found < 0)
            {
                labelStatus.Text = "No match found";
                return;
            }
            labelStatus.Text = "";
            nextStart = found + text.Length;
        }

        private void butFindNext_Click(object sender, EventArgs e)
        {
            FindNext();
        }

        private void textFind_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.SuppressKeyPress = true;
                FindNext();
            }
        }

        private void butClose_Click(object sender, EventArgs e)
        {
            this.Visible = false;
        }
    }
}
