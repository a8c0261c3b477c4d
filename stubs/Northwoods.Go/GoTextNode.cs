// Stand-in for the commercial GoDiagram (Northwoods.Go) library: GoTextNode, a node showing a text label on a background shape.
using System.Drawing;

namespace Northwoods.Go
{
    /// <summary>
    /// A node made of a <see cref="Label"/> and an optional <see cref="Background"/>. Its <see cref="Bounds"/> start at
    /// <see cref="GoObject.Position"/> and are the label's measured size plus <see cref="TopLeftMargin"/> and a
    /// bottom-right margin of 4, 2; the label sits inside the margins and the background fills the bounds.
    /// </summary>
    public class GoTextNode : GoObject
    {
        private readonly GoText _label;
        private GoObject _background;
        private SizeF _topLeftMargin = new SizeF(4, 2);
        private readonly SizeF _bottomRightMargin = new SizeF(4, 2);

        public GoTextNode()
        {
            _label = new GoText { Parent = this };
        }

        /// <summary>The label; its font and style set the node's size.</summary>
        public GoText Label
        {
            get { LayoutChildren(); return _label; }
        }

        /// <summary>The label's text.</summary>
        public string Text
        {
            get { return _label.Text; }
            set { _label.Text = value; }
        }

        /// <summary>The shape drawn behind the label (null for none, the default); a GoShape is sized to the node.</summary>
        public GoObject Background
        {
            get { LayoutChildren(); return _background; }
            set
            {
                if (_background != null) _background.Parent = null;
                _background = value;
                if (value != null)
                {
                    if (value.Document != null) value.Document.Remove(value);
                    value.Parent = this;
                }
                InvalidateViews();
            }
        }

        /// <summary>Space between the node's top-left corner and the label. Default 4, 2.</summary>
        public SizeF TopLeftMargin
        {
            get { return _topLeftMargin; }
            set { _topLeftMargin = value; InvalidateViews(); }
        }

        public override RectangleF Bounds
        {
            get
            {
                SizeF label = _label.MeasureSize();
                return new RectangleF(Position, new SizeF(
                    label.Width + _topLeftMargin.Width + _bottomRightMargin.Width,
                    label.Height + _topLeftMargin.Height + _bottomRightMargin.Height));
            }
        }

        /// <summary>Draws the background, then the label.</summary>
        public override void Paint(Graphics g, GoView view)
        {
            LayoutChildren();
            if (_background != null) _background.Paint(g, view);
            _label.Paint(g, view);
        }

        private void LayoutChildren()
        {
            RectangleF bounds = Bounds;
            _label.SetPositionSilently(new PointF(bounds.X + _topLeftMargin.Width, bounds.Y + _topLeftMargin.Height));
            var shape = _background as GoShape;
            if (shape != null) shape.SetBoundsSilently(bounds);
            else if (_background != null) _background.SetPositionSilently(bounds.Location);
        }
    }
}
