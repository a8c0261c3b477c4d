/*
 * Pairs a project target with a flag saying whether it counts as dependent. The constructor sets
 * both values, and either can be replaced later through its property.
 */
using BuildSidekick.ProjectDOM;

namespace BuildSidekick.Forms
{
    internal class DependentTarget
    {
        private TargetElement _target;
        private bool _isDependent;

        public TargetElement Target
        {
            get { return _target; }
            set { _target = value; }
        }

        public bool IsDependent
        {
            get { return _isDependent; }
            set { _isDependent = value; }
        }

        public DependentTarget(TargetElement target, bool isDependent)
        {
            _target = target;
            _isDependent = isDependent;
        }
    }
}
