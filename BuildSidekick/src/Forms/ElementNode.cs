/*
 * Draws a project element as a graph node. Assigning UserObject gives the node its text, its
 * tooltip and a fresh rounded background, and subclasses supply the fill brush, border pen, type
 * icon and whether a condition marker applies. Paint draws either a red breakpoint dot or the
 * condition image in the top-left slot, then the element type image to its right. SetCurrent and
 * DebugStatus restyle that background, so they only have a visible effect once UserObject has
 * created it. A breakpoint change on the element triggers a repaint.
 */
using System;
using Northwoods.Go;
using System.Drawing;
using System.Windows.Forms;
using System.Windows;
using System.Drawing.Imaging;
using BuildSidekick.ProjectDOM;
using BuildSidekick.Core.Properties;

namespace BuildSidekick.Forms
{
    public abstract class ElementNode : GoTextNode
    {
        #region Constants
        /// <summary>
        /// Line format for "label: value" tooltip entries; subclasses use it in CreateToolTipText,
        /// e.g. "Condition: x\n".
        /// </summary>
        protected const string cCommonParameterFormat = "{0}: {1}\n";
        /// <summary>
        /// Border width in pixels for the current element; cNarrowPenWidth is used otherwise.
        /// </summary>
        private const int cWidePenWidth = 4;
        private const int cNarrowPenWidth = 1;
        #endregion

        #region Private Data Members
        /// <summary>
        /// True if this is the current element (being executed).
        /// </summary>
        bool _current;
        ElementNode _parentTarget;
        /// <summary>
        /// When false, Paint ignores the element's Breakpoint flag and always draws the condition
        /// image.
        /// </summary>
        bool _showBreakpoint;
        /// <summary>
        /// Keeps the last status even when there is no rounded background to recolour.
        /// </summary>
        private DebugStatusT _debugStatus;
        #endregion

        #region Public Properties
        public override GoObject SelectionObject
        {
            get { return null; }
        }

        /// <summary>
        /// Defaults used when a subclass does not override them: no condition marker, no type
        /// image, white fill, black border.
        /// </summary>
        protected virtual bool Conditioned
        {
            get { return false; }
        }

        protected virtual Image ElementTypeImage
        {
            get { return null; }
        }

        protected virtual Brush ElementBrush
        {
            get { return Brushes.White; }
        }

        protected virtual Pen ElementPen
        {
            get { return Pens.Black; }
        }

        public ElementNode ParentTarget
        {
            get { return _parentTarget; }
            set { _parentTarget = value; }
        }

        public DebugStatusT DebugStatus
        {
            get
            {
                return _debugStatus;
            }
            set
            {
                SetDebugStatus(value);
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Set whether this element represents the "current" element,
        /// which is drawn with a thicker border.
        /// </summary>
        /// <param name="current">Whether this element represents the "current" element.</param>
        public virtual void SetCurrent(bool current)
        {
            _current = current;
            GoRoundedRectangle roundedRectangle = Background as GoRoundedRectangle;
            if (roundedRectangle == null) return;
            // Current gets a 4-pixel black border. Otherwise the border is 1 pixel in the
            // subclass's ElementPen colour, so a red-bordered target returns to red. The flag is
            // stored before the background check, so it is kept even when nothing is restyled.
            roundedRectangle.Pen = current ?
                new Pen(Color.Black, cWidePenWidth) :
                new Pen(ElementPen.Color, cNarrowPenWidth);
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Unknown restores the subclass's normal fill, Executed paints light green and Skipped
        /// yellow. Values outside these three leave the fill as it was.
        /// </summary>
        private void SetDebugStatus(DebugStatusT value)
        {
            _debugStatus = value;
            GoRoundedRectangle roundedRectangle = Background as GoRoundedRectangle;
            if (roundedRectangle == null) return;
            switch (value)
            {
                case DebugStatusT.Unknown:
                    roundedRectangle.Brush = ElementBrush;
                    break;
                case DebugStatusT.Executed:
                    roundedRectangle.Brush = Brushes.LightGreen;
                    break;
                case DebugStatusT.Skipped:
                    roundedRectangle.Brush = Brushes.Yellow;
                    break;
            }
        }
        #endregion

        #region Constructors
        public ElementNode(bool showBreakpoint)
        {
            _showBreakpoint = showBreakpoint;
            Editable = false;
            // Reserves twice the condition image's width on the left, so the label text starts
            // after the icon slots that Paint draws there.
            TopLeftMargin = new SizeF(Resources.Condition.Width * 2, 0);
        }
        #endregion

        #region Overriden Methods
        /// <summary>
        /// Paints the entire tree node, which must be visible according to the
        /// node's position and size and the view's scroll position and size.
        /// </summary>
        /// <remarks>
        /// <para>
        /// Draws the condition image or the breakpoint marker, followed by the element type image.
        /// </para>
        /// </remarks>
        public override void Paint(Graphics g, GoView view)
        {
            base.Paint(g, view);
            // Without an element there is no breakpoint, condition or type to show, so only the
            // base drawing is done.
            if (UserObject == null) return;

            // The blank image is used when there is no condition, so the slot keeps the same width
            // and the type image does not shift.
            Image conditionImage = Conditioned ? Resources.Condition : Resources.Blank;
            Rectangle r = new Rectangle((int)Bounds.X, (int)Bounds.Y, conditionImage.Width, conditionImage.Height);
            ImageAttributes attr = new ImageAttributes();
            // Magenta pixels in the condition image are drawn transparent.
            attr.SetColorKey(Color.Magenta, Color.Magenta);

            // A breakpoint is shown only when this node was created with showBreakpoint and the
            // element implements IDebugable.
            bool breakpoint = false;
            if (_showBreakpoint == true)
            {
                var debugable = UserObject as IDebugable;
                if (debugable != null)
                {
                    breakpoint = debugable.Breakpoint;
                }
            }
            if (breakpoint)
            {
                // The dot is inset from the image slot. For example, a 16×16 slot gives a 12×12
                // ellipse at (X+2, Y+3).
                g.FillEllipse(Brushes.Red, r.X + 2, r.Y + 3, r.Width - 4, r.Height - 4);
            }
            else
            {
                g.DrawImage(conditionImage, r, 0, 0, conditionImage.Width, conditionImage.Height, GraphicsUnit.Pixel, attr);
            }
            // The type image is drawn at its natural size, immediately right of the condition
            // slot.
            g.DrawImage(ElementTypeImage, new RectangleF(Bounds.X + conditionImage.Width, Bounds.Y,
                ElementTypeImage.Width, ElementTypeImage.Height));
        }

        /// <summary>
        /// Gets or sets the object that this node represents.
        /// </summary>
        /// <value>
        /// The default value is null.
        /// </value>
        /// <remarks>
        /// <para>
        /// The Label's text is set to the element's name.
        /// </para>
        /// </remarks>
        public override object UserObject
        {
            get {
                return base.UserObject;
            }            
            set
            {
                // The value is expected to be a BaseElement that also implements IDebugable. For
                // other objects the as-casts yield null and the member accesses below throw.
                base.UserObject = value;
                Text = (value as BaseElement).Name;
                Label.Multiline = false;

                // Each assignment creates a new background, which discards styling from SetCurrent
                // or DebugStatus; subclasses apply their own pen and brush after calling this
                // setter. The handler is removed before it is added, so reassigning the same
                // element does not subscribe it twice.
                Background = new GoRoundedRectangle();
                (value as IDebugable).BreakpointChanged -= ElementNode_BreakpointChanged;
                (value as IDebugable).BreakpointChanged += ElementNode_BreakpointChanged;
                // Built after base.UserObject is set, so the subclass override can read the new
                // element.
                ToolTipText = CreateToolTipText();
            }
        }

        private void ElementNode_BreakpointChanged(object sender, EventArgs e)
        {
            // Repaints so that Paint re-reads the element's Breakpoint flag.
            InvalidateViews();
        }

        protected virtual string CreateToolTipText()
        {
            // Base nodes have no tooltip content; subclasses override this.
            return string.Empty;
        }
        #endregion

        #region Public Enums
        /// <summary>
        /// Execution state shown as the node's fill colour by SetDebugStatus.
        /// </summary>
        public enum DebugStatusT
        {
            Unknown,
            Executed,
            Skipped,
        }
        #endregion
    }
}
