// Stand-in for the commercial GoDiagram (Northwoods.Go) library: GoObject, the base of everything a GoView draws, and GoObjectEventArgs.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Northwoods.Go
{
    /// <summary>
    /// Something drawn in a <see cref="GoView"/>. Top-level objects live in a <see cref="GoDocument"/>;
    /// parts of a node (its label and background) have the node as <see cref="Parent"/>.
    /// Coordinates are document coordinates (pixels, origin at the top-left of the scrolled area).
    /// </summary>
    public class GoObject
    {
        private PointF _position;
        private object _userObject;
        private string _toolTipText;
        private bool _editable;
        internal GoDocument _document;

        /// <summary>The node this object is a part of, or null for a top-level object.</summary>
        public GoObject Parent { get; internal set; }

        /// <summary>The document that holds this object (or its top-level parent); null if none.</summary>
        public GoDocument Document
        {
            get { return Parent != null ? Parent.Document : _document; }
        }

        /// <summary>The top-left corner in document coordinates.</summary>
        public PointF Position
        {
            get { return _position; }
            set
            {
                if (_position == value) return;
                _position = value;
                InvalidateViews();
            }
        }

        /// <summary>The area the object occupies, in document coordinates.</summary>
        public virtual RectangleF Bounds
        {
            get { return new RectangleF(_position, SizeF.Empty); }
        }

        /// <summary>The object whose bounds the view outlines when this object is selected; null for no outline.</summary>
        public virtual GoObject SelectionObject
        {
            get { return this; }
        }

        /// <summary>Any application object this diagram object stands for.</summary>
        public virtual object UserObject
        {
            get { return _userObject; }
            set { _userObject = value; }
        }

        /// <summary>Text shown in a tooltip while the mouse rests on the object; null or empty for none.</summary>
        public string ToolTipText
        {
            get { return _toolTipText; }
            set { _toolTipText = value; }
        }

        /// <summary>Kept for callers; this stand-in has no in-place text editing.</summary>
        public bool Editable
        {
            get { return _editable; }
            set { _editable = value; }
        }

        /// <summary>Draws the object; <paramref name="g"/> is already in document coordinates.</summary>
        public virtual void Paint(Graphics g, GoView view)
        {
        }

        /// <summary>True if the document point <paramref name="p"/> is on the object.</summary>
        public virtual bool ContainsPoint(PointF p)
        {
            return Bounds.Contains(p);
        }

        /// <summary>Repaints every view showing the document that holds this object.</summary>
        public void InvalidateViews()
        {
            GoDocument document = Document;
            if (document != null) document.InvalidateViews();
        }

        internal void SetPositionSilently(PointF position)
        {
            _position = position;
        }
    }

    /// <summary>Data of the GoView object events: the object and the mouse button.</summary>
    public class GoObjectEventArgs : EventArgs
    {
        public GoObjectEventArgs(GoObject obj, MouseButtons buttons)
        {
            GoObject = obj;
            Buttons = buttons;
        }

        /// <summary>The top-level object under the mouse.</summary>
        public GoObject GoObject { get; private set; }
        public MouseButtons Buttons { get; private set; }
    }
}
