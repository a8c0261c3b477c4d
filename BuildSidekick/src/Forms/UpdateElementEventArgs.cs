/*
 * Carries the element a raw XML save has just updated or replaced, for UpdateElement handlers.
 */
using System;
using BuildSidekick.ProjectDOM;

namespace BuildSidekick.Forms
{
    public class UpdateElementEventArgs: EventArgs
    {
        private BaseElement _element;

        public BaseElement Element
        {
            get { return _element; }
        }

        public UpdateElementEventArgs(BaseElement element)
        {
            _element = element;
        }
    }
}
