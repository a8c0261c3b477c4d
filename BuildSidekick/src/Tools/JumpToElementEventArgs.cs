/*
 * Immutable event data naming a project element and its element type, set once in the constructor
 * and exposed through read-only properties.
 */
using System;
using BuildSidekick.ProjectDOM;

namespace BuildSidekick.Tools
{
    public class JumpToElementEventArgs : EventArgs
    {
        private string _name;
        private ElementType _elementType;

        public ElementType ElementType
        {
            get { return _elementType; }
        }
        public string Name
        {
            get { return _name; }
        }

        public JumpToElementEventArgs(string name, ElementType elementType)
        {
            _name = name;
            _elementType = elementType;
        }
    }
}
