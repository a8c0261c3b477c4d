namespace BuildSidekick.ProjectDOM
{
    /// <summary>
    /// One found reference: the element and attribute holding it, the attribute's full text, the
    /// pattern to replace and the replacement text.
    /// </summary>
    public class DependentElement
    {
        private BaseElement             _element;
        private string                  _propertyName;
        private string                  _propertyValue;
        /// <summary>
        /// Either a regex pattern or a plain name, depending on which walk produced the entry; it
        /// can be null for task uses.
        /// </summary>
        private string                  _entryPattern;
        private string                  _refactoredEntryValue;
        private bool                    _taskParameter;
        private bool                    _dependsOnTarget;

        public bool DependsOnTarget
        {
            get 
            {
                return _dependsOnTarget;
            }
        }

        public bool TaskParameter
        {
            get 
            {
                return _taskParameter;
            }
        }

        public BaseElement Element
        {
            get 
            {
                return _element;
            }
        }

        public string PropertyName
        {
            get 
            {
                return _propertyName;
            }
        }

        public string PropertyValue
        {
            get 
            {
                return _propertyValue;
            }
        }

        public string EntryPattern
        {
            get 
            {
                return _entryPattern;
            }
        }

        public string RefactoredEntryValue
        {
            get 
            {
                return _refactoredEntryValue;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="element">The element, which has the found entry</param>
        /// <param name="propertyName">The name of the property, which has found entry in its body</param>
        /// <param name="propertyValue">The value of the property, which has found entry in its body</param>
        /// <param name="entryPattern">The found entry pattern</param>
        /// <param name="refactoredEntryValue">The refactored entry</param>
        public DependentElement(BaseElement element, 
                                string      propertyName,
                                string      propertyValue, 
                                string      entryPattern, 
                                string      refactoredEntryValue)
        {
            _element              = element;
            _propertyName         = propertyName;
            _propertyValue        = propertyValue;
            _entryPattern         = entryPattern;
            _refactoredEntryValue = refactoredEntryValue;
            _taskParameter        = false;
            _dependsOnTarget      = false;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="element">The element, which has the found entry</param>
        /// <param name="propertyName">The name of the property, which has found entry in its body</param>
        /// <param name="propertyValue">The value of the property, which has found entry in its body</param>
        /// <param name="entryPattern">The found entry pattern</param>
        /// <param name="refactoredEntryValue">The refactored entry</param>
        /// <param name="taskParameter">Indicates whether entry belongs to task parameter</param>
        public DependentElement(BaseElement element, 
                                string      propertyName,
                                string      propertyValue, 
                                string      entryPattern, 
                                string      refactoredEntryValue,
                                bool        taskParameter) :
                                this(element, propertyName, propertyValue, entryPattern, refactoredEntryValue)
        {
            _taskParameter = taskParameter;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="element">The element, which has the found entry</param>
        /// <param name="propertyName">The name of the property, which has found entry in its body</param>
        /// <param name="propertyValue">The value of the property, which has found entry in its body</param>
        /// <param name="entryPattern">The found entry pattern</param>
        /// <param name="refactoredEntryValue">The refactored entry</param>
        /// <param name="taskParameter">Indicates whether entry belongs to task parameter</param>
        /// <param name="dependsOnTarget">Indicates whether entry belongs to target DependsOnTarget attribute</param>
        public DependentElement(BaseElement element, 
                                string      propertyName, 
                                string      propertyValue, 
                                string      entryPattern, 
                                string      refactoredEntryValue, 
                                bool        taskParameter,
                                bool        dependsOnTarget) :
                                this(element, propertyName, propertyValue, entryPattern, refactoredEntryValue)
        {
            _taskParameter = taskParameter;
            _dependsOnTarget = dependsOnTarget;
        }
    }
}
