// Stand-in for the commercial Actipro SyntaxEditor control: a plain multiline TextBox with the editor members BuildSidekick calls.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ActiproSoftware.SyntaxEditor
{
    /// <summary>
    /// A text editor control. Offsets are 0-based indexes into Text. Every change of the text raises
    /// DocumentTextChanged; user edits and edits made through the members are recorded for undo, while setting
    /// Text from code clears the undo history. No colouring, folding or line numbers.
    /// </summary>
    public class SyntaxEditor : Control
    {
        private readonly EditorTextBox _textBox;
        private Document _document;
        private WordWrapType _wordWrap;
        // The text as of the last change seen; user edits are recorded as the difference to it.
        private string _lastText = string.Empty;
        // Set while the stand-in itself changes the text box, so its TextChanged is not taken for typing.
        private bool _changingText;

        public SyntaxEditor()
        {
            _textBox = new EditorTextBox(this);
            _textBox.Multiline = true;
            _textBox.AcceptsReturn = true;
            _textBox.AcceptsTab = true;
            _textBox.HideSelection = false;
            _textBox.MaxLength = int.MaxValue;
            _textBox.Dock = DockStyle.Fill;
            _textBox.TextChanged += TextBox_TextChanged;
            _textBox.MouseDown += TextBox_MouseDown;
            _textBox.KeyUp += TextBox_KeyUp;

            Caret = new Caret(this);
            SelectedView = new EditorView(this);
            IntelliPrompt = new IntelliPrompt(this);

            Controls.Add(_textBox);
            Controls.Add(IntelliPrompt.MemberList.ListBox);
            Font = new Font(FontFamily.GenericMonospace, 9.75f);
            WordWrap = WordWrapType.None;
            Document = new Document();
        }

        public event UndoRedoStateChangedEventHandler DocumentUndoRedoStateChanged;

        public event DocumentModificationEventHandler DocumentTextChanged;

        public event CancelEventHandler IntelliPromptMemberListClosed;

        public Document Document
        {
            get { return _document; }
            set
            {
                if (_document != null)
                {
                    _document.Editor = null;
                }
                _document = value ?? new Document();
                _document.Editor = this;
                _document.UndoRedo.Clear();
                ApplyReadOnly();
            }
        }

        /// <summary>The whole text. Setting it raises DocumentTextChanged (when it differs) and clears the undo history.</summary>
        public override string Text
        {
            get { return _textBox == null ? base.Text : _textBox.Text; }
            set
            {
                if (_textBox == null)
                {
                    base.Text = value;
                    return;
                }
                IntelliPrompt.MemberList.Close(true);
                string before = _textBox.Text;
                _changingText = true;
                try
                {
                    _textBox.Text = value ?? string.Empty;
                    _textBox.Select(0, 0);
                }
                finally
                {
                    _changingText = false;
                }
                _lastText = _textBox.Text;
                _document.UndoRedo.Clear();
                if (_lastText != before)
                {
                    RaiseDocumentTextChanged();
                }
            }
        }

        public Caret Caret { get; }

        public EditorView SelectedView { get; }

        public IntelliPrompt IntelliPrompt { get; }

        /// <summary>None: long lines scroll sideways; Word: they wrap.</summary>
        public WordWrapType WordWrap
        {
            get { return _wordWrap; }
            set
            {
                _wordWrap = value;
                _textBox.WordWrap = value != WordWrapType.None;
                _textBox.ScrollBars = value == WordWrapType.None ? ScrollBars.Both : ScrollBars.Vertical;
            }
        }

        /// <summary>Kept for the callers; a read-only document is shown the way the text box shows read-only text.</summary>
        public bool UseDisabledRenderingForReadOnlyMode
        {
            set { }
        }

        /// <summary>Kept for the callers; the stand-in has no line-number margin.</summary>
        public bool LineNumberMarginVisible
        {
            set { }
        }

        /// <summary>No folding in the stand-in.</summary>
        public void RefreshOutlining()
        {
        }

        #region internals used by Document, Caret, EditorView and the member list

        internal TextBox TextBox
        {
            get { return _textBox; }
        }

        internal int CaretOffset
        {
            get { return _textBox.SelectionStart + _textBox.SelectionLength; }
            set { _textBox.Select(Clamp(value, 0, _textBox.TextLength), 0); }
        }

        internal void ApplyReadOnly()
        {
            _textBox.ReadOnly = _document.ReadOnly;
            if (_document.ReadOnly)
            {
                IntelliPrompt.MemberList.Close(true);
            }
        }

        internal void FocusText()
        {
            if (_textBox.CanFocus)
            {
                _textBox.Focus();
            }
        }

        /// <summary>Where the caret is drawn, in this control's coordinates.</summary>
        internal Point CaretLocation()
        {
            try
            {
                int caret = CaretOffset;
                string text = _textBox.Text;
                if (caret >= text.Length && caret > 0 && text[caret - 1] != '\n')
                {
                    // Past the last character the text box gives no position: measure from the one before.
                    Point last = _textBox.GetPositionFromCharIndex(caret - 1);
                    int width = TextRenderer.MeasureText(text.Substring(caret - 1, 1), Font, Size.Empty, TextFormatFlags.NoPadding).Width;
                    return new Point(last.X + width + _textBox.Left, last.Y + _textBox.Top);
                }
                Point point = _textBox.GetPositionFromCharIndex(caret);
                return new Point(point.X + _textBox.Left, point.Y + _textBox.Top);
            }
            catch (Exception)
            {
                return Point.Empty;
            }
        }

        /// <summary>Replaces <paramref name="length"/> characters at <paramref name="start"/>, records it for undo and raises DocumentTextChanged. The caret ends after the new text. False when read-only.</summary>
        internal bool Replace(int start, int length, string text)
        {
            if (_document.ReadOnly)
            {
                return false;
            }
            start = Clamp(start, 0, _textBox.TextLength);
            length = Clamp(length, 0, _textBox.TextLength - start);
            _changingText = true;
            try
            {
                _textBox.Select(start, length);
                _textBox.SelectedText = text ?? string.Empty;
            }
            finally
            {
                _changingText = false;
            }
            if (RecordChange())
            {
                RaiseDocumentTextChanged();
            }
            return true;
        }

        /// <summary>Undoes one step (no new step is recorded) and raises DocumentTextChanged.</summary>
        internal void Revert(UndoStep step)
        {
            IntelliPrompt.MemberList.Close(true);
            _changingText = true;
            try
            {
                _textBox.Select(step.Offset, step.Inserted.Length);
                _textBox.SelectedText = step.Removed;
                _lastText = _textBox.Text;
                CaretOffset = step.Offset + step.Removed.Length;
                _textBox.ScrollToCaret();
            }
            finally
            {
                _changingText = false;
            }
            RaiseDocumentTextChanged();
        }

        internal void RaiseUndoRedoStateChanged(UndoRedoStateChangeType changeType)
        {
            DocumentUndoRedoStateChanged?.Invoke(this, new UndoRedoStateChangedEventArgs(changeType));
        }

        internal void RaiseMemberListClosed(CancelEventArgs e)
        {
            IntelliPromptMemberListClosed?.Invoke(this, e);
        }

        #endregion

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            FocusText();
        }

        protected override void OnLeave(EventArgs e)
        {
            IntelliPrompt.MemberList.Close(true);
            base.OnLeave(e);
        }

        private void RaiseDocumentTextChanged()
        {
            DocumentTextChanged?.Invoke(this, new DocumentModificationEventArgs());
        }

        /// <summary>Pushes the difference between the last seen text and the current one as an undo step; false if nothing changed.</summary>
        private bool RecordChange()
        {
            string before = _lastText;
            string after = _textBox.Text;
            if (before == after)
            {
                return false;
            }
            int shorter = Math.Min(before.Length, after.Length);
            int prefix = 0;
            while (prefix < shorter && before[prefix] == after[prefix])
            {
                prefix++;
            }
            int suffix = 0;
            while (suffix < shorter - prefix && before[before.Length - 1 - suffix] == after[after.Length - 1 - suffix])
            {
                suffix++;
            }
            _document.UndoRedo.Push(new UndoStep(
                prefix,
                before.Substring(prefix, before.Length - prefix - suffix),
                after.Substring(prefix, after.Length - prefix - suffix)));
            _lastText = after;
            return true;
        }

        private void TextBox_TextChanged(object sender, EventArgs e)
        {
            if (_changingText)
            {
                return;
            }
            // Typed by the user.
            if (RecordChange())
            {
                IntelliPrompt.MemberList.OnUserTextChanged();
                RaiseDocumentTextChanged();
            }
        }

        private void TextBox_MouseDown(object sender, MouseEventArgs e)
        {
            IntelliPrompt.MemberList.Close(true);
        }

        private void TextBox_KeyUp(object sender, KeyEventArgs e)
        {
            IntelliPrompt.MemberList.OnCaretMoved();
        }

        private static int Clamp(int value, int min, int max)
        {
            return Math.Max(min, Math.Min(max, value));
        }

        /// <summary>The text box; while the member list is open it gives the list its keys first.</summary>
        private sealed class EditorTextBox : TextBox
        {
            private readonly SyntaxEditor _owner;

            public EditorTextBox(SyntaxEditor owner)
            {
                _owner = owner;
            }

            protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
            {
                if (_owner.IntelliPrompt.MemberList.ProcessKey(keyData))
                {
                    return true;
                }
                // Everything else goes up the parent chain as usual (the form's ProcessCmdKey sees Ctrl+Space).
                return base.ProcessCmdKey(ref msg, keyData);
            }
        }
    }

    /// <summary>The insertion point.</summary>
    public class Caret
    {
        private readonly SyntaxEditor _editor;

        internal Caret(SyntaxEditor editor)
        {
            _editor = editor;
        }

        /// <summary>0-based document offset.</summary>
        public int Offset
        {
            get { return _editor.CaretOffset; }
            set { _editor.CaretOffset = value; }
        }

        /// <summary>1-based line and character of the caret; lines end at '\n'.</summary>
        public DocumentPosition DisplayDocumentPosition
        {
            get
            {
                string text = _editor.Text;
                int offset = Math.Min(Offset, text.Length);
                int line = 0;
                int lineStart = 0;
                for (int i = 0; i < offset; i++)
                {
                    if (text[i] == '\n')
                    {
                        line++;
                        lineStart = i + 1;
                    }
                }
                return new DocumentPosition(line + 1, offset - lineStart + 1);
            }
        }
    }

    /// <summary>The editor's view: selection and editing at the caret.</summary>
    public class EditorView
    {
        private readonly SyntaxEditor _editor;

        internal EditorView(SyntaxEditor editor)
        {
            _editor = editor;
            Selection = new Selection(editor);
        }

        public Selection Selection { get; }

        /// <summary>Deletes the selection, or else the character before the caret.</summary>
        public void Backspace()
        {
            TextBox textBox = _editor.TextBox;
            if (textBox.SelectionLength > 0)
            {
                _editor.Replace(textBox.SelectionStart, textBox.SelectionLength, string.Empty);
            }
            else if (textBox.SelectionStart > 0)
            {
                _editor.Replace(textBox.SelectionStart - 1, 1, string.Empty);
            }
        }

        /// <summary>Replaces the selection (or inserts at the caret); the caret ends after the new text.</summary>
        public void ReplaceSelectedText(DocumentModificationType type, string text)
        {
            TextBox textBox = _editor.TextBox;
            _editor.Replace(textBox.SelectionStart, textBox.SelectionLength, text);
        }

        public void ScrollToCaret()
        {
            _editor.TextBox.ScrollToCaret();
        }
    }

    /// <summary>The selected range. Set StartOffset first, then EndOffset.</summary>
    public class Selection
    {
        private readonly SyntaxEditor _editor;

        internal Selection(SyntaxEditor editor)
        {
            _editor = editor;
        }

        /// <summary>Setting it empties the selection and puts the caret there.</summary>
        public int StartOffset
        {
            set { _editor.CaretOffset = value; }
        }

        /// <summary>Setting it selects from the current start to this offset, and scrolls it into view.</summary>
        public int EndOffset
        {
            set
            {
                TextBox textBox = _editor.TextBox;
                int start = textBox.SelectionStart;
                int end = Math.Max(0, Math.Min(textBox.TextLength, value));
                textBox.Select(Math.Min(start, end), Math.Abs(end - start));
                textBox.ScrollToCaret();
            }
        }
    }
}
