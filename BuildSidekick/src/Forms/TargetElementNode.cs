/*
 * Specializes ElementNode for target elements. A target is drawn with a white fill and red border,
 * a condition marker when its Condition is non-empty, and an imported or local target icon. Its
 * label is upright and its tooltip lists the name and condition. Each override reads UserObject as
 * a TargetElement and falls back to false, null or an empty string when it is something else.
 */
using System.Text;
using Northwoods.Go;
using BuildSidekick.ProjectDOM;
using System.Drawing;
using BuildSidekick.Core.Properties;

namespace BuildSidekick.Forms
{
    /// <summary>
    /// This class defines a target element node that is drawn
    /// with a white background and with a red border.
    /// </summary>
    public class TargetElementNode : ElementNode
    {
        #region Private Data Members
        /// <summary>
        /// Set once in the constructor and returned through ElementPen and ElementBrush, so the
        /// base class's SetCurrent and Unknown debug status restore these colours.
        /// </summary>
        private Pen _targetPen;
        private Brush _targetBrush;
        #endregion

        #region Private Properties
        protected override Brush ElementBrush
        {
            get { return _targetBrush; }
        }

        protected override Pen ElementPen
        {
            get { return _targetPen; }
        }

        protected override bool Conditioned
        {
            get
            {
                var element = UserObject as TargetElement;
                if(element == null) return false;
                // Any non-empty condition, even whitespace, shows the condition marker.
                return string.IsNullOrEmpty(element.Condition) == false;
            }
        }

        protected override Image ElementTypeImage
        {
            get
            {
                var element = UserObject as TargetElement;
                if (element == null) return null;
                // Imported targets get a separate icon from targets defined in the project itself.
                return element.Imported ? Resources.Target_Import : Resources.Target;
            }
        }
        #endregion

        #region Constructors
        public TargetElementNode(bool showBreakpoint) : base(showBreakpoint)
        {
            _targetBrush = Brushes.White;
            _targetPen = Pens.Red;
        }
        #endregion

        #region Overriden Methods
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
            get
            {
                return base.UserObject;
            }
            set
            {
                // The base setter creates the new background and tooltip first; the shadow and
                // target colours are then applied to that fresh background.
                base.UserObject = value;

                GoShape roundedRectangle = Background as GoRoundedRectangle;
                if (roundedRectangle != null)
                {
                    roundedRectangle.Shadowed = true;
                    roundedRectangle.Pen = _targetPen;
                    roundedRectangle.Brush = _targetBrush;
                }

                // Target labels stay upright, unlike the italic task labels.
                Label.Italic = false;
            }
        }
        #endregion

        #region Protected Methods
        protected override string CreateToolTipText()
        {
            if (UserObject == null) return string.Empty;
            var element = UserObject as TargetElement;
            if (element != null)
            {
                var sb = new StringBuilder();
                // Yields two "label: value" lines. An empty condition still produces a Condition
                // line with nothing after the colon.
                sb.AppendFormat(cCommonParameterFormat, Resources.ElementTarget, element.Name);
                sb.AppendFormat(cCommonParameterFormat, "Condition", element.Condition);
                return sb.ToString();
            }
            return string.Empty;
        }
        #endregion
    }
}
