/*
 * Provides a replace bar tied to one editor. On each Replace click, it first checks whether the
 * editor's selection is still exactly the match it last found, and if so swaps in the replacement
 * text. It then searches onward with UserSearch.FindFrom, which selects the next match and wraps
 * to the top. lastFound and nextStart carry the position from one click to the next, and Reset
 * clears both.
 */
using System;
using System.Windows.Forms;

namespace TextEditor
{
    /// <summary>
    /// The replace bar shown under a tab's editor by Edit > Replace.
    /// </summary>
    public class UserReplace : UserControl
    {
        /// <summary>
        /// The editor this bar searches and edits, stored only by the constructor that takes it.
        /// </summary>
        private RichTextBoxPrintCtrl rtb;
        /// <summary>
        /// Index of the match last found and selected, or -1. Only that selection is replaced.
        /// </summary>
        private int lastFound = -1;
        /// <summary>
        /// Index where the next search starts: just after the last match or replacement, or 0.
        /// </summary>
        private int nextStart = 0;

        private Label labelFind;
        private TextBox textFind;
        private Label labelReplace;
        private TextBox textReplace;
        private Button butReplace;
        private Label labelStatus;
        private Button butClose;

        public UserReplace()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chains to the parameterless constructor, so the child controls exist before the editor
        /// is stored.
        /// </summary>
        public UserReplace(RichTextBoxPrintCtrl rtb) : this()
        {
            this.rtb = rtb;
        }

        /// <summary>
        /// Forgets the last match, so the next search starts from the top.
        /// </summary>
        public void Reset()
        {
            lastFound = -1;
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
            this.labelReplace = new System.Windows.Forms.Label();
            this.textReplace = new System.Windows.Forms.TextBox();
            this.butReplace = new System.Windows.Forms.Button();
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
            this.textFind.Size = new System.Drawing.Size(140, 20);
            this.textFind.TabIndex = 0;
            // 
            // labelReplace
            // 
            this.labelReplace.AutoSize = true;
            this.labelReplace.Location = new System.Drawing.Point(186, 8);
            this.labelReplace.Name = "labelReplace";
            this.labelReplace.Text = "Replace with:";
            // 
            // textReplace
            // 
            this.textReplace.Location = new System.Drawing.Point(262, 5);
            this.textReplace.Name = "textReplace";
            this.textReplace.Size = new System.Drawing.Size(140, 20);
            this.textReplace.TabIndex = 1;
            // 
            // butReplace
            // 
            this.butReplace.Location = new System.Drawing.Point(408, 3);
            this.butReplace.Name = "butReplace";
            this.butReplace.Size = new System.Drawing.Size(75, 23);
            this.butReplace.TabIndex = 2;
            this.butReplace.Text = "Replace";
            this.butReplace.Click += new System.EventHandler(this.butReplace_Click);
            // 
            // labelStatus
            // 
            this.labelStatus.AutoSize = true;
            this.labelStatus.Location = new System.Drawing.Point(489, 8);
            this.labelStatus.Name = "labelStatus";
            // 
            // butClose
            // 
            this.butClose.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.butClose.Location = new System.Drawing.Point(574, 3);
            this.butClose.Name = "butClose";
            this.butClose.Size = new System.Drawing.Size(23, 23);
            this.butClose.TabIndex = 3;
            this.butClose.Text = "X";
            this.butClose.Click += new System.EventHandler(this.butClose_Click);
            // 
            // UserReplace
            // 
            this.Controls.Add(this.labelFind);
            this.Controls.Add(this.textFind);
            this.Controls.Add(this.labelReplace);
            this.Controls.Add(this.textReplace);
            this.Controls.Add(this.butReplace);
            this.Controls.Add(this.labelStatus);
            this.Controls.Add(this.butClose);
            this.Name = "UserReplace";
            this.Size = new System.Drawing.Size(600, 30);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Replaces the selection when it is the match last found, then finds and selects the
        /// next match.
        /// </summary>
        private void butReplace_Click(object sender, EventArgs e)
        {
            string text = textFind.Text;
            // An empty Find field does nothing and leaves lastFound and nextStart as they were.
            if (text == "")
            {
                return;
            }
            // The selection is replaced only while it starts at lastFound and spans the find text;
            // if the user moved or changed the selection, the click only searches. For example,
            // with "cat" found at 4, a selection of 4..7 is replaced.
            if (lastFound >= 0 && rtb.SelectionStart == lastFound && rtb.SelectionLength == text.Length)
            {
                // lastFound is copied first, because the Reset triggered by the edit sets it to
                // -1.
                int at = lastFound;
                // The edit makes Form1 call Reset, so the next start is set after it.
                rtb.SelectedText = textReplace.Text;
                // The search resumes after the inserted text, so it cannot match inside it:
                // replacing "a" with "aa" at 4 resumes at 6.
                nextStart = at + textReplace.Text.Length;
            }
            lastFound = UserSearch.FindFrom(rtb, text, nextStart);
            if (lastFound < 0)
            {
                labelStatus.Text = "No match found";
                return;
            }
            labelStatus.Text = "";
            // A match of "cat" at 10 makes the next search start at 13.
            nextStart = lastFound + text.Length;
        }

        private void butClose_Click(object sender, EventArgs e)
        {
            // Only hides the bar; the last match is kept until Reset.
            this.Visible = false;
        }
    }
}
