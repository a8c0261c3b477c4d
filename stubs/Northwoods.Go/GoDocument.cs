// Stand-in for the commercial GoDiagram (Northwoods.Go) library: GoDocument (the objects a view shows) and GoSelection.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace Northwoods.Go
{
    /// <summary>
    /// The top-level objects shown by one or more <see cref="GoView"/>s, painted in the order they were added
    /// (later ones on top). Any change to an object in it repaints those views.
    /// </summary>
    public class GoDocument : IEnumerable<GoObject>
    {
        private readonly List<GoObject> _objects = new List<GoObject>();
        private readonly List<GoView> _views = new List<GoView>();

        public int Count
        {
            get { return _objects.Count; }
        }

        /// <summary>Adds a top-level object (moving it from another document if needed).</summary>
        public void Add(GoObject obj)
        {
            if (obj == null) throw new ArgumentNullException("obj");
            if (obj.Parent != null) throw new InvalidOperationException("The object is part of another object.");
            if (obj._document == this) return;
            if (obj._document != null) obj._document.Remove(obj);
            _objects.Add(obj);
            obj._document = this;
            InvalidateViews();
        }

        public bool Remove(GoObject obj)
        {
            if (obj == null || !_objects.Remove(obj)) return false;
            obj._document = null;
            foreach (GoView view in _views) view.OnObjectRemoved(obj);
            InvalidateViews();
            return true;
        }

        public void Clear()
        {
            foreach (GoObject obj in _objects) obj._document = null;
            _objects.Clear();
            foreach (GoView view in _views) view.OnObjectRemoved(null);
            InvalidateViews();
        }

        public bool Contains(GoObject obj)
        {
            return obj != null && obj._document == this;
        }

        /// <summary>The union of all objects' bounds; empty when there are none.</summary>
        public RectangleF ComputeBounds()
        {
            RectangleF result = RectangleF.Empty;
            bool first = true;
            foreach (GoObject obj in _objects)
            {
                RectangleF r = obj.Bounds;
                result = first ? r : RectangleF.Union(result, r);
                first = false;
            }
            return result;
        }

        public IEnumerator<GoObject> GetEnumerator()
        {
            return _objects.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        internal GoObject this[int index]
        {
            get { return _objects[index]; }
        }

        internal GoView FirstView
        {
            get { return _views.Count > 0 ? _views[0] : null; }
        }

        internal void AddView(GoView view)
        {
            if (!_views.Contains(view)) _views.Add(view);
        }

        internal void RemoveView(GoView view)
        {
            _views.Remove(view);
        }

        internal void InvalidateViews()
        {
            foreach (GoView view in _views) view.OnDocumentChanged();
        }
    }

    /// <summary>A view's selection: at most one top-level object, the <see cref="Primary"/>.</summary>
    public class GoSelection
    {
        private readonly GoView _view;
        private GoObject _primary;

        internal GoSelection(GoView view)
        {
            _view = view;
        }

        /// <summary>The selected object, or null.</summary>
        public GoObject Primary
        {
            get { return _primary; }
        }

        /// <summary>Makes <paramref name="obj"/> (an object of the view's document, or null) the selection.</summary>
        public void Select(GoObject obj)
        {
            if (obj != null && !_view.Document.Contains(obj))
                throw new ArgumentException("The object is not in the view's document.", "obj");
            if (obj == _primary) return;
            _primary = obj;
            _view.OnSelectionChanged();
        }

        public void Clear()
        {
            Select(null);
        }
    }
}
