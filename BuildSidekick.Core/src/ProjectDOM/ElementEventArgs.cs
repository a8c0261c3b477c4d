/*
 * Event data wrapping a single BaseElement, which is taken in the constructor and read back
 * through a get-only property, so handlers cannot replace it.
 */
using System;

namespace BuildSidekick.ProjectDOM
{
    public class ElementEventArgs : EventArgs
    {
        private BaseElement _baseElement;

        public BaseElement BaseElement
        {
            get
            {
                return _baseElement;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="baseElement">Instance of the element</param>
        public ElementEventArgs(BaseElement baseElement)
        {
            _baseElement = baseElement;
        }
    }
}
