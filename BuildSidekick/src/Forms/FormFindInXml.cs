using System;
using System.Drawing;
using System.Windows.Forms;
using ActiproSoftware.SyntaxEditor;

namespace BuildSidekick.Forms
{
    /// <summary>
    /// Modeless find box over a raw XML editor. Find Next searches the editor's text from the caret
    /// (so after a selected match, from its end), wraps to the start once, and raises
    /// <see cref="MatchFound"/> with the offsets of the match; the owner selects it. When nothing
    /// matches, the box says so in its own status line (no message box).
    /// </summary>
    public class FormFindInXml : BaseDialog
    {
        private readonly SyntaxEditor _editor;
        private readonly TextBox textBoxFind;
        private readonly CheckBox checkBoxMatchCase;
        private readonly Button buttonFindNext;
        private readonly Button buttonClose;
        private readonly Label labelStatus;

        public event EventHandler<FindEventArgs> MatchFound;

        public FormFindInXml(SyntaxEditor editor)
        {
            if (editor == null)
            {
                throw new ArgumentNullException("editor");
            }
            _editor = editor;

            Label labelFind = new Label { Text = "Find what:", AutoSize = true, Location = new Point(9, 15) };
            textBoxFind = new TextBox { Location = new Point(80, 12), Size = new Size(220, 20), TabIndex = 0 };
            checkBoxMatchCase = new CheckBox { Text = "Match case", AutoSize = true, Location = new Point(80, 40), TabIndex = 1 };
            labelStatus = new Label { AutoSize = false, Location = new Point(9, 66), Size = new Size(291, 18) };
            buttonFindNext = new Button { Text = "Find Next", Location = new Point(312, 10), Size = new Size(80, 24), TabIndex = 2 };
            buttonClose = new Button { Text = "Close", Location = new Point(312, 40), Size = new Size(80, 24), TabIndex = 3 };

            buttonFindNext.Click += new EventHandler(ButtonFindNext_Click);
            buttonClose.Click += new EventHandler(ButtonClose_Click);
            textBoxFind.TextChanged += new EventHandler(TextBoxFind_TextChanged);

            SuspendLayout();
            Text = "Find";
            ClientSize = new Size(404, 90);
            Controls.AddRange(new Control[] { labelFind, textBoxFind, checkBoxMatchCase, labelStatus, buttonFindNext, buttonClose });
            AcceptButton = buttonFindNext;
            CancelButton = buttonClose;
            ResumeLayout(false);
            PerformLayout();

            buttonFindNext.Enabled = false;
        }

        /// <summary>Centres the box on its owner: Show(owner) does not apply CenterParent to a modeless form.</summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (Owner != null)
            {
                Rectangle owner = Owner.Bounds;
                Location = new Point(owner.Left + (owner.Width - Width) / 2, owner.Top + (owner.Height - Height) / 2);
            }
        }

        /// <summary>The text searched for.</summary>
        public string FindText
        {
            get { return textBoxFind.Text; }
            set { textBoxFind.Text = value; }
        }

        public bool MatchCase
        {
            get { return checkBoxMatchCase.Checked; }
            set { checkBoxMatchCase.Checked = value; }
        }

        /// <summary>Searches from the caret, wrapping once; raises MatchFound and returns true on a match.</summary>
        public bool FindNext()
        {
            string what = textBoxFind.Text;
            string text = _editor.Text ?? string.Empty;
            if (what.Length == 0)
            {
                return false;
            }

            StringComparison comparison = checkBoxMatchCase.Checked ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            int start = Math.Max(0, Math.Min(_editor.Caret.Offset, text.Length));
            int index = text.IndexOf(what, start, comparison);
            bool wrapped = false;
            if (index < 0 && start > 0)
            {
                index = text.IndexOf(what, 0, comparison);
                wrapped = index >= 0;
            }

            if (index < 0)
            {
                labelStatus.Text = string.Format("\"{0}\" was not found.", what);
                return false;
            }

            labelStatus.Text = wrapped ? "Passed the end; searched from the start." : string.Empty;
            OnMatchFound(new FindEventArgs(index, index + what.Length));
            return true;
        }

        private void OnMatchFound(FindEventArgs e)
        {
            if (MatchFound != null)
            {
                MatchFound(this, e);
            }
        }

        private void ButtonFindNext_Click(object sender, EventArgs e)
        {
            FindNext();
        }

        private void ButtonClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void TextBoxFind_TextChanged(object sender, EventArgs e)
        {
            buttonFindNext.Enabled = textBoxFind.Text.Length > 0;
            labelStatus.Text = string.Empty;
        }
    }
}
