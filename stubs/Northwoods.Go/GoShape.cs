// Stand-in for the commercial GoDiagram (Northwoods.Go) library: GoShape and GoRoundedRectangle.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Northwoods.Go
{
    /// <summary>A figure filled with <see cref="Brush"/> and outlined with <see cref="Pen"/>.</summary>
    public abstract class GoShape : GoObject
    {
        /// <summary>How far the shadow is offset to the right and down, in pixels.</summary>
        internal const float cShadowOffset = 4;
        private static readonly Brush s_shadowBrush = new SolidBrush(Color.FromArgb(90, Color.Black));

        private Pen _pen = Pens.Black;
        private Brush _brush;
        private bool _shadowed;
        private SizeF _size;

        /// <summary>The outline; null draws none. Default black, one pixel.</summary>
        public Pen Pen
        {
            get { return _pen; }
            set { _pen = value; InvalidateViews(); }
        }

        /// <summary>The fill; null leaves the inside transparent (the default).</summary>
        public Brush Brush
        {
            get { return _brush; }
            set { _brush = value; InvalidateViews(); }
        }

        /// <summary>Whether a translucent shadow is drawn below and right of the shape.</summary>
        public bool Shadowed
        {
            get { return _shadowed; }
            set { _shadowed = value; InvalidateViews(); }
        }

        public override RectangleF Bounds
        {
            get { return new RectangleF(Position, _size); }
        }

        public override void Paint(Graphics g, GoView view)
        {
            RectangleF r = Bounds;
            if (r.Width <= 0 || r.Height <= 0) return;
            if (_shadowed)
            {
                RectangleF shadow = r;
                shadow.Offset(cShadowOffset, cShadowOffset);
                using (GraphicsPath path = CreatePath(shadow)) g.FillPath(s_shadowBrush, path);
            }
            using (GraphicsPath path = CreatePath(r))
            {
                if (_brush != null) g.FillPath(_brush, path);
                if (_pen != null) g.DrawPath(_pen, path);
            }
        }

        /// <summary>The outline of the shape filling <paramref name="r"/>.</summary>
        protected abstract GraphicsPath CreatePath(RectangleF r);

        internal void SetBoundsSilently(RectangleF r)
        {
            SetPositionSilently(r.Location);
            _size = r.Size;
        }
    }

    /// <summary>A rectangle with rounded corners.</summary>
    public class GoRoundedRectangle : GoShape
    {
        /// <summary>The horizontal and vertical radius of the corners (clamped to half the size).</summary>
        private readonly SizeF _corner = new SizeF(6, 6);

        protected override GraphicsPath CreatePath(RectangleF r)
        {
            var path = new GraphicsPath();
            float rx = Math.Min(_corner.Width, r.Width / 2);
            float ry = Math.Min(_corner.Height, r.Height / 2);
            if (rx <= 0 || ry <= 0)
            {
                path.AddRectangle(r);
                return path;
            }
            float dx = rx * 2, dy = ry * 2;
            path.AddArc(r.X, r.Y, dx, dy, 180, 90);
            path.AddArc(r.Right - dx, r.Y, dx, dy, 270, 90);
            path.AddArc(r.Right - dx, r.Bottom - dy, dx, dy, 0, 90);
            path.AddArc(r.X, r.Bottom - dy, dx, dy, 90, 90);
            path.CloseFigure();
            return path;
        }
    }
}
