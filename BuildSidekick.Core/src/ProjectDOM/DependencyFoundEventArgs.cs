/*
 * Carries the DependentElement that DependencyWalker passes to DependencyFound handlers; it is set
 * once by the constructor and exposed read-only.
 */
using System;

namespace BuildSidekick.ProjectDOM
{
    public class DependencyFoundEventArgs : EventArgs
    {
        private DependentElement _dependentElement;

        public DependentElement DependentElement
        {
            get
            {
                return _dependentElement;
            }
        }

        public DependencyFoundEventArgs(DependentElement dependentElement)
        {
            _dependentElement = dependentElement;
        }
    }
}
