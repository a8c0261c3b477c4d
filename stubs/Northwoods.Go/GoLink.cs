// Stand-in for the commercial GoDiagram (Northwoods.Go) library: GoLink, an arrow from one node to another.
using System;
using System.Drawing;

namespace Northwoods.Go
{
    /// <summary>
    /// A straight line with an arrow head, from the edge of <see cref="FromNode"/>'s bounds to the edge of
    /// <see cref="ToNode"/>'s bounds, along the line between their centres. It follows the nodes when they move,
    /// and is drawn only while both nodes are in the link's document.
    /// </summary>
    public class GoLink : GoObject
    {
        private const float cArrowLength = 8;
        private const float cArrowHalfWidth = 4;
        private readonly GoObject _from;
        private readonly GoObject _to;
        private readonly Pen _pen;

        /// <summary>A link drawn with <paramref name="pen"/>; the arrow head is filled in its colour.</summary>
        public GoLink(GoObject fromNode, GoObject toNode, Pen pen)
        {
            _from = fromNode;
            _to = toNode;
            _pen = pen;
        }

        public GoObject FromNode
        {
            get { return _from; }
        }

        public GoObject ToNode
        {
            get { return _to; }
        }

        public override RectangleF Bounds
        {
            get
            {
                PointF a, b;
                if (!TryGetEnds(out a, out b)) return RectangleF.Empty;
                var r = RectangleF.FromLTRB(Math.Min(a.X, b.X), Math.Min(a.Y, b.Y), Math.Max(a.X, b.X), Math.Max(a.Y, b.Y));
                float grow = cArrowHalfWidth + PenWidth;
                r.Inflate(grow, grow);
                return r;
            }
        }

        public override void Paint(Graphics g, GoView view)
        {
            PointF a, b;
            if (_pen == null || !TryGetEnds(out a, out b)) return;
            float dx = b.X - a.X, dy = b.Y - a.Y;
            float length = (float)Math.Sqrt(dx * dx + dy * dy);
            float ux = dx / length, uy = dy / length;
            float head = Math.Min(cArrowLength + PenWidth, length);
            var baseOfHead = new PointF(b.X - ux * head, b.Y - uy * head);
            g.DrawLine(_pen, a, baseOfHead);
            float half = cArrowHalfWidth + PenWidth / 2;
            var arrow = new[]
            {
                b,
                new PointF(baseOfHead.X - uy * half, baseOfHead.Y + ux * half),
                new PointF(baseOfHead.X + uy * half, baseOfHead.Y - ux * half),
            };
            using (var brush = new SolidBrush(_pen.Color)) g.FillPolygon(brush, arrow);
        }

        /// <summary>True within a few pixels of the line.</summary>
        public override bool ContainsPoint(PointF p)
        {
            PointF a, b;
            if (!TryGetEnds(out a, out b)) return false;
            float dx = b.X - a.X, dy = b.Y - a.Y;
            float t = ((p.X - a.X) * dx + (p.Y - a.Y) * dy) / (dx * dx + dy * dy);
            t = Math.Max(0, Math.Min(1, t));
            float ex = a.X + t * dx - p.X, ey = a.Y + t * dy - p.Y;
            float tolerance = Math.Max(3, PenWidth / 2 + 2);
            return ex * ex + ey * ey <= tolerance * tolerance;
        }

        private float PenWidth
        {
            get { return _pen != null ? _pen.Width : 1; }
        }

        private bool TryGetEnds(out PointF a, out PointF b)
        {
            a = b = PointF.Empty;
            GoDocument document = Document;
            if (_from == null || _to == null || document == null) return false;
            if (_from.Document != document || _to.Document != document) return false;
            RectangleF fromBounds = _from.Bounds, toBounds = _to.Bounds;
            var fromCentre = new PointF(fromBounds.X + fromBounds.Width / 2, fromBounds.Y + fromBounds.Height / 2);
            var toCentre = new PointF(toBounds.X + toBounds.Width / 2, toBounds.Y + toBounds.Height / 2);
            a = EdgePoint(fromBounds, fromCentre, toCentre);
            b = EdgePoint(toBounds, toCentre, fromCentre);
            return a != b;
        }

        /// <summary>Where the segment from the centre of <paramref name="r"/> towards <paramref name="target"/> leaves r.</summary>
        private static PointF EdgePoint(RectangleF r, PointF centre, PointF target)
        {
            float dx = target.X - centre.X, dy = target.Y - centre.Y;
            float t = 1;
            if (dx != 0) t = Math.Min(t, (r.Width / 2) / Math.Abs(dx));
            if (dy != 0) t = Math.Min(t, (r.Height / 2) / Math.Abs(dy));
            return new PointF(centre.X + dx * t, centre.Y + dy * t);
        }
    }
}
