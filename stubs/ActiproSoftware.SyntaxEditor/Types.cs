// Stand-in for the commercial Actipro SyntaxEditor control: its small value types, event arguments, delegates and enums.
using System;

namespace ActiproSoftware.SyntaxEditor
{
    /// <summary>A line and character pair. Whether it counts from 0 or 1 depends on where it comes from.</summary>
    public class DocumentPosition
    {
        public DocumentPosition(int line, int character)
        {
            Line = line;
            Character = character;
        }

        public int Line { get; }

        public int Character { get; }
    }

    /// <summary>Data for a folding region; the stand-in does not fold.</summary>
    public class OutliningNodeParseData
    {
        public OutliningNodeParseData(string key, bool collapsed)
        {
        }
    }

    /// <summary>A folding region; the stand-in does not fold, so this only holds its caption.</summary>
    public class OutliningNode
    {
        internal OutliningNode()
        {
        }

        public string CollapsedText { get; set; }
    }

    public class DocumentModificationEventArgs : EventArgs
    {
        internal DocumentModificationEventArgs()
        {
        }
    }

    public class UndoRedoStateChangedEventArgs : EventArgs
    {
        internal UndoRedoStateChangedEventArgs(UndoRedoStateChangeType changeType)
        {
            ChangeType = changeType;
        }

        public UndoRedoStateChangeType ChangeType { get; }
    }

    public delegate void DocumentModificationEventHandler(object sender, DocumentModificationEventArgs e);

    public delegate void UndoRedoStateChangedEventHandler(object sender, UndoRedoStateChangedEventArgs e);

    public enum DocumentModificationType
    {
        Insert,
        Undo
    }

    /// <summary>Raised after an undo: Undo while steps remain, LostExternalChanges once nothing is left to undo.</summary>
    public enum UndoRedoStateChangeType
    {
        Undo,
        LostExternalChanges
    }

    public enum OutliningMode
    {
        None,
        Automatic
    }

    public enum WordWrapType
    {
        None,
        Word
    }
}
