// Stand-in for the commercial Actipro SyntaxEditor control: the document (read-only flag, offsets, undo, outlining).
using System;
using System.Collections.Generic;
using System.IO;

namespace ActiproSoftware.SyntaxEditor
{
    /// <summary>
    /// The document shown by a <see cref="SyntaxEditor"/>. The text itself lives in the editor's text box,
    /// so editing members act only once the document is attached to an editor.
    /// </summary>
    public class Document
    {
        private bool _readOnly;

        public Document()
        {
            UndoRedo = new DocumentUndoRedo(this);
            Outlining = new DocumentOutlining();
        }

        internal SyntaxEditor Editor { get; set; }

        /// <summary>Blocks typing and every edit made through the editor's members; setting Text from code still works.</summary>
        public bool ReadOnly
        {
            get { return _readOnly; }
            set
            {
                _readOnly = value;
                if (Editor != null)
                {
                    Editor.ApplyReadOnly();
                }
            }
        }

        public DocumentUndoRedo UndoRedo { get; }

        public DocumentOutlining Outlining { get; }

        /// <summary>No syntax colouring in the stand-in: the definition is not read.</summary>
        public void LoadLanguageFromXml(Stream stream, int options)
        {
        }

        /// <summary>Turns a 0-based line and character into a 0-based document offset. Lines end at '\n'.</summary>
        public int PositionToOffset(DocumentPosition position)
        {
            string text = Editor != null ? Editor.Text : string.Empty;
            int offset = 0;
            for (int line = 0; line < position.Line; line++)
            {
                int newLine = text.IndexOf('\n', offset);
                if (newLine < 0)
                {
                    return text.Length;
                }
                offset = newLine + 1;
            }
            return Math.Min(offset + Math.Max(0, position.Character), text.Length);
        }
    }

    /// <summary>Undo history: one step per change, each holding what was removed and inserted at an offset.</summary>
    public class DocumentUndoRedo
    {
        private readonly Document _document;
        private readonly Stack<UndoStep> _steps = new Stack<UndoStep>();

        internal DocumentUndoRedo(Document document)
        {
            _document = document;
        }

        public bool CanUndo
        {
            get { return _steps.Count > 0; }
        }

        /// <summary>
        /// Reverts the last change, raises DocumentTextChanged, then DocumentUndoRedoStateChanged with
        /// LostExternalChanges if nothing is left to undo (Undo otherwise).
        /// </summary>
        public void Undo()
        {
            SyntaxEditor editor = _document.Editor;
            if (editor == null || _document.ReadOnly || _steps.Count == 0)
            {
                return;
            }
            editor.Revert(_steps.Pop());
            editor.RaiseUndoRedoStateChanged(CanUndo ? UndoRedoStateChangeType.Undo : UndoRedoStateChangeType.LostExternalChanges);
        }

        internal void Push(UndoStep step)
        {
            _steps.Push(step);
        }

        internal void Clear()
        {
            _steps.Clear();
        }
    }

    /// <summary>One change: at Offset, Removed was replaced by Inserted.</summary>
    internal class UndoStep
    {
        public UndoStep(int offset, string removed, string inserted)
        {
            Offset = offset;
            Removed = removed;
            Inserted = inserted;
        }

        public int Offset { get; }

        public string Removed { get; }

        public string Inserted { get; }
    }

    /// <summary>Folding regions. The stand-in shows no folding: nodes are handed out and forgotten.</summary>
    public class DocumentOutlining
    {
        internal DocumentOutlining()
        {
        }

        public OutliningMode Mode { get; set; }

        public OutliningNode Add(OutliningNodeParseData parseData, int startOffset)
        {
            return new OutliningNode();
        }

        public void Close(OutliningNode node, int endOffset)
        {
        }
    }
}
