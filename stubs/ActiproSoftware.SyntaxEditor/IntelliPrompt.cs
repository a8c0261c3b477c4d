// Stand-in for the commercial Actipro SyntaxEditor control: the completion member list, shown as a ListBox inside the editor.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ActiproSoftware.SyntaxEditor
{
    public class IntelliPrompt
    {
        internal IntelliPrompt(SyntaxEditor editor)
        {
            MemberList = new IntelliPromptMemberList(editor);
        }

        public IntelliPromptMemberList MemberList { get; }
    }

    public class IntelliPromptMemberListItem
    {
        /// <summary>The stand-in shows no images, so <paramref name="imageIndex"/> is ignored (callers may pass -1).</summary>
        public IntelliPromptMemberListItem(string text, int imageIndex)
        {
            Text = text;
        }

        public string Text { get; }

        /// <summary>Text inserted when the item is accepted; Text is inserted when this is null.</summary>
        public string AutoCompletePreText { get; set; }
    }

    /// <summary>
    /// The completion list. Show() opens it below the caret. Up, Down, PageUp and PageDown move the selection;
    /// Enter, Tab or a double-click replace what was typed since Show() with the selected item's
    /// AutoCompletePreText (or Text) and raise IntelliPromptMemberListClosed with Cancel=false; Esc, a click in the
    /// text, leaving the editor, moving the caret before the list's start or typing a character that cannot be
    /// part of a name close it with Cancel=true.
    /// </summary>
    public class IntelliPromptMemberList
    {
        private const int cMaxVisibleItems = 10;

        private readonly SyntaxEditor _editor;
        private readonly List<IntelliPromptMemberListItem> _items = new List<IntelliPromptMemberListItem>();
        private readonly ListBox _listBox;
        private IntelliPromptMemberListItem _selectedItem;
        private int _startOffset;

        internal IntelliPromptMemberList(SyntaxEditor editor)
        {
            _editor = editor;
            _listBox = new ListBox();
            _listBox.Visible = false;
            _listBox.TabStop = false;
            _listBox.IntegralHeight = false;
            _listBox.SelectedIndexChanged += ListBox_SelectedIndexChanged;
            _listBox.DoubleClick += ListBox_DoubleClick;
            _listBox.MouseUp += ListBox_MouseUp;
            _listBox.KeyDown += ListBox_KeyDown;
        }

        internal ListBox ListBox
        {
            get { return _listBox; }
        }

        internal bool Visible
        {
            get { return _listBox.Visible; }
        }

        public int Count
        {
            get { return _items.Count; }
        }

        public IntelliPromptMemberListItem this[int index]
        {
            get { return _items[index]; }
        }

        public IntelliPromptMemberListItem SelectedItem
        {
            get { return _selectedItem; }
            set
            {
                _selectedItem = value;
                if (Visible)
                {
                    _listBox.SelectedIndex = _items.IndexOf(value);
                }
            }
        }

        public void Add(IntelliPromptMemberListItem item)
        {
            _items.Add(item);
        }

        /// <summary>Removes all items; an open list is hidden without raising the closed event.</summary>
        public void Clear()
        {
            _items.Clear();
            _selectedItem = null;
            _listBox.Visible = false;
            _listBox.Items.Clear();
        }

        /// <summary>Opens the list at the caret, with the selected item (or the first) highlighted. Does nothing when empty or read-only.</summary>
        public void Show()
        {
            if (_items.Count == 0 || _editor.Document.ReadOnly)
            {
                return;
            }

            _listBox.BeginUpdate();
            _listBox.Items.Clear();
            foreach (IntelliPromptMemberListItem item in _items)
            {
                _listBox.Items.Add(item.Text);
            }
            _listBox.EndUpdate();

            if (_selectedItem == null || !_items.Contains(_selectedItem))
            {
                _selectedItem = _items[0];
            }
            _listBox.SelectedIndex = _items.IndexOf(_selectedItem);
            _startOffset = _editor.CaretOffset;

            PlaceAtCaret();
            _listBox.Visible = true;
            _listBox.BringToFront();
            _editor.FocusText();
        }

        private void PlaceAtCaret()
        {
            int width = 220;
            foreach (IntelliPromptMemberListItem item in _items)
            {
                width = Math.Max(width, TextRenderer.MeasureText(item.Text ?? string.Empty, _listBox.Font).Width + 30);
            }
            int height = Math.Min(_items.Count, cMaxVisibleItems) * _listBox.ItemHeight + 6;
            Point caret = _editor.CaretLocation();
            Size area = _editor.ClientSize;
            int x = Math.Max(0, Math.Min(caret.X, area.Width - width));
            int y = caret.Y + _editor.Font.Height + 2;
            if (y + height > area.Height && caret.Y - height >= 0)
            {
                y = caret.Y - height;
            }
            _listBox.Bounds = new Rectangle(x, y, width, height);
        }

        /// <summary>Called by the editor's text box for each command key; true means the list used it.</summary>
        internal bool ProcessKey(Keys keyData)
        {
            if (!Visible)
            {
                return false;
            }
            switch (keyData)
            {
                case Keys.Up:
                    MoveSelection(-1);
                    return true;
                case Keys.Down:
                    MoveSelection(1);
                    return true;
                case Keys.PageUp:
                    MoveSelection(-cMaxVisibleItems);
                    return true;
                case Keys.PageDown:
                    MoveSelection(cMaxVisibleItems);
                    return true;
                case Keys.Enter:
                case Keys.Tab:
                    Accept();
                    return true;
                case Keys.Escape:
                    Close(true);
                    return true;
            }
            return false;
        }

        private void MoveSelection(int delta)
        {
            int index = Math.Max(0, Math.Min(_items.Count - 1, _listBox.SelectedIndex + delta));
            _listBox.SelectedIndex = index;
        }

        /// <summary>
        /// Called by the editor after the user changed the text: closes the list if the caret went before its start
        /// or a non-name character was typed, otherwise highlights the first item starting with what was typed.
        /// </summary>
        internal void OnUserTextChanged()
        {
            if (!Visible)
            {
                return;
            }
            int caret = _editor.CaretOffset;
            string text = _editor.Text;
            if (caret < _startOffset || caret > text.Length)
            {
                Close(true);
                return;
            }
            string typed = text.Substring(_startOffset, caret - _startOffset);
            foreach (char c in typed)
            {
                if (!char.IsLetterOrDigit(c) && c != '_' && c != '-' && c != '.' && c != ':')
                {
                    Close(true);
                    return;
                }
            }
            if (typed.Length == 0)
            {
                return;
            }
            foreach (IntelliPromptMemberListItem item in _items)
            {
                if (item.Text != null && item.Text.StartsWith(typed, StringComparison.OrdinalIgnoreCase))
                {
                    SelectedItem = item;
                    return;
                }
            }
        }

        /// <summary>Called by the editor when the caret may have moved without a text change.</summary>
        internal void OnCaretMoved()
        {
            if (Visible && _editor.CaretOffset < _startOffset)
            {
                Close(true);
            }
        }

        internal void Accept()
        {
            IntelliPromptMemberListItem item = _selectedItem;
            if (item == null)
            {
                Close(true);
                return;
            }
            _listBox.Visible = false;
            int caret = _editor.CaretOffset;
            int start = Math.Min(_startOffset, caret);
            _editor.Replace(start, caret - start, item.AutoCompletePreText ?? item.Text);
            _editor.FocusText();
            _editor.RaiseMemberListClosed(new CancelEventArgs(false));
        }

        internal void Close(bool cancel)
        {
            if (!Visible)
            {
                return;
            }
            _listBox.Visible = false;
            _editor.FocusText();
            _editor.RaiseMemberListClosed(new CancelEventArgs(cancel));
        }

        private void ListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            int index = _listBox.SelectedIndex;
            if (index >= 0 && index < _items.Count)
            {
                _selectedItem = _items[index];
            }
        }

        private void ListBox_DoubleClick(object sender, EventArgs e)
        {
            Accept();
        }

        private void ListBox_MouseUp(object sender, MouseEventArgs e)
        {
            // Keeps typing going to the text while the list stays open.
            _editor.FocusText();
        }

        private void ListBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                Accept();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Escape)
            {
                Close(true);
                e.Handled = true;
            }
        }
    }
}
