using System;

namespace BuildSidekick.Forms
{
    /// <summary>
    /// A match found by <see cref="FormFindInXml"/>: 0-based document offsets of the editor's text,
    /// <see cref="From"/> at the first character and <see cref="To"/> just after the last.
    /// </summary>
    public class FindEventArgs : EventArgs
    {
        public FindEventArgs(int from, int to)
        {
            From = from;
            To = to;
        }

        public int From { get; private set; }

        public int To { get; private set; }
    }
}
