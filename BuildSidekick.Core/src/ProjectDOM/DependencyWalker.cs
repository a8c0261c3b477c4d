/*
 * Finds each place in the project tree that refers to a given property, item, item metadata,
 * target or using-task, and reports each place through DependencyFound so a caller can rename or
 * delete the references. A public Walk call raises StartWalk, then descends depth-first from
 * Project.ProjectElement through each element's Children, then raises StopWalk; ProcessElement
 * fires for each element visited. Each report is a DependentElement giving the element, the
 * attribute or parameter holding the reference, its current text, a pattern that locates the
 * reference and the text to put in its place. The recursive checks consult two flags: _delete, set
 * by whichever Walk overload runs, and _processImportedElements, set at construction.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using BuildSidekick.Configuration;
using System.Reflection;
using System.Text.RegularExpressions;

namespace BuildSidekick.ProjectDOM
{
    public class DependencyWalker
    {
        /// <summary>
        /// Separator between target names in the DefaultTargets, InitialTargets, ExecuteTargets and
        /// DependsOnTargets values.
        /// </summary>
        private const char cSemicolon = ';';

        private const string cAlphaNumericString = @"\w+";

        /// <summary>
        /// These are the attribute names carried by target-dependency reports; Name, PropertyName
        /// and ItemName play the same role in the other kinds of report.
        /// </summary>
        private const string cDefaultTargets = "DefaultTargets";
        private const string cInitialTargets = "InitialTargets";
        private const string cExecuteTargets = "ExecuteTargets";
        private const string cDependsOnTargets = "DependsOnTargets";

        private const string cName = "Name";
        private const string cPropertyName = "PropertyName";
        private const string cItemName = "ItemName";

        /// <summary>
        /// GroupName joins cGroup and a number through cGroupFormat to give names such as group0,
        /// which must match the (?&lt;groupN&gt;...) names in the three search patterns below.
        /// </summary>
        private const string cGroup = "group";
        private const string cGroupFormat = "{0}{1}";
        /// <summary>
        /// The search pattern narrowed to the matches of one named group, so an entry reported for
        /// that group rewrites only its own reference form.
        /// </summary>
        private const string cGroupOnlyPatternFormat = "(?:{0})(?({1})|(?!))";

        /// <summary>
        /// {0} is the escaped element name, and {1} the escaped metadata name. Group k matches the
        /// reference form whose replacement WalkForOneElement appends as slot k+1, so the group
        /// order here and the Add order there must stay aligned.
        /// </summary>
        private const string cPropertyPatternFormat_ = @"(?<group0>\$\({0}\))";
        /// <summary>
        /// The four item forms are @(Name), %(Name. as a metadata prefix, @(Name, ' with a
        /// separator, and @(Name - which begins a transform. Because of IgnoreCase, @(foo) also
        /// matches an item named Foo.
        /// </summary>
        private const string cItemPatternFormat_     = @"(?<group0>\@\({0}\))|(?<group1>\%\({0}\.)|(?<group2>\@\({0}\s*\,\s*\')|(?<group3>\@\({0}\s*\-)";
        /// <summary>
        /// Keyed by the owning item {0} and the metadata {1}: %(Item.Meta), and a transform @(Item
        /// -&gt; '%(Meta) written either with &amp;gt; as stored in XML text or with a plain &gt;.
        /// </summary>
        private const string cItemMetadataPatternFormat_
                                                     = @"(?<group0>\%\({0}\.{1}\))|(?<group1>\@\({0}\s*\-\&gt;\s*\'\s*\%\({1}\))|(?<group2>\@\({0}\s*\-\>\s*\'\s*\%\({1}\))";

        /// <summary>
        /// Replacement texts mirror the pattern groups but carry the new name. For example,
        /// renaming item Src to Code gives @(Code), %(Code., @(Code, ' and @(Code -.
        /// </summary>
        private const string cPropertyFormat         = "$({0})";
        private const string cItemFormat1            = "@({0})";
        private const string cItemFormat2            = "%({0}.";
        private const string cItemFormat3            = "@({0}, '";
        private const string cItemFormat4            = "@({0} -";
        private const string cItemMetadataFormat1    = "%({0}.{1})";
        private const string cItemMetadataFormat2    = "@({0} -&gt; '%({1})";
        private const string cItemMetadataFormat3    = "@({0} -> '%({1})";

        /// <summary>
        /// When false, all three tree walks skip an imported element together with its whole
        /// subtree, and no ProcessElement fires for those elements.
        /// </summary>
        private bool                                                  _processImportedElements;
        /// <summary>
        /// True for the list overload of Walk and false for the rename overload; only
        /// CheckForDependencies reads it.
        /// </summary>
        private bool                                                  _delete;
        private string                                                _lastProjectName;

        public event EventHandler<DependencyFoundEventArgs>           DependencyFound;
        public event EventHandler                                     StartWalk;
        public event EventHandler                                     StopWalk;
        public event EventHandler                                     ProcessElement;

        private void OnProcessElement()
        {
            if (ProcessElement != null)
            {
                ProcessElement(this, new EventArgs());
            }
        }

        private void OnDependencyFound(DependentElement dependentElement)
        {
            if (DependencyFound != null)
            {
                DependencyFound(this, new DependencyFoundEventArgs(dependentElement));
            }
        }

        private void OnStartWalk()
        {
            if (StartWalk != null)
            {
                StartWalk(this, new EventArgs());
            }
        }

        public void OnStopWalk()
        {
            if (StopWalk != null)
            {
                StopWalk(this, new EventArgs());
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="processImportedElements">Indicates whether imported elements should be processed</param>
        public DependencyWalker(bool processImportedElements)
        {
            _processImportedElements = processImportedElements;
            _lastProjectName         = string.Empty;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public DependencyWalker() :
            this(true)
        {
        }

        /// <summary>
        /// Each listed element gets its own full tree walk with an empty new name. ProcessElement
        /// therefore fires once per visited element per listed element: 3 elements over a
        /// 50-element tree give 150 events.
        /// </summary>
        private void WalkForMultipleElements(IEnumerable<BaseElement> checkingElements)
        {
            foreach (BaseElement element in checkingElements)
            {
                WalkForOneElement(element, string.Empty);
            }
        }

        /// <summary>
        /// It walks through entire tree to find all dependences on the element, i.e. property or item.
        /// </summary>
        /// <param name="checkingElements">Elements to search for their dependents.</param>
        public void Walk(IEnumerable<BaseElement> checkingElements)
        {
            // Must be set before the walk starts, because CheckForDependencies reads it at every
            // element.
            _delete = true;
            OnStartWalk();
            WalkForMultipleElements(checkingElements);
            OnStopWalk();
        }

        /// <summary>
        /// It walks through entire tree to find all dependences on the element, i.e. property, item or output property.
        /// </summary>
        /// <param name="checkingElement">Element to search for its dependents</param>
        /// <param name="newName">Renamed name of the checkingElement</param>
        public void Walk(BaseElement checkingElement, string newName)
        {
            _delete = false;
            OnStartWalk();
            // A null element still produces a StartWalk and StopWalk pair, with no reports in
            // between.
            if (checkingElement != null)
            {
                WalkForOneElement(checkingElement, newName);
            }
            OnStopWalk();
        }

        /// <summary>
        /// It walks through entire tree to find all dependences on the element, i.e. property, item or output property.
        /// </summary>
        /// <param name="checkingElement">Element to search for its dependents</param>
        /// <param name="newName">Renamed name of the checkingElement</param>
        private void WalkForOneElement(BaseElement checkingElement, string newName)
        {
            // Slot 0 is reported as the replacement for bare-name hits, so it must hold an empty
            // string rather than null.
            if (newName == null)
            {
                newName = string.Empty;
            }

            Regex  theRegex               = null;
            string theRegexFormat         = string.Empty;
            List<string> theRegexReplacements = new List<string>();

            // Slot 0 holds the bare new name, used for Name attributes and Output references. The
            // formatted reference forms follow from slot 1 on, so slot i answers pattern group
            // i-1.
            theRegexReplacements.Add(newName);

            // An element type without a case here ends the method without any report. In a delete
            // walk the new name is empty, so the built replacements read like $().
            switch (checkingElement.ElementType)
            {
                case ElementType.Property:
                    //$(Property)
                    theRegexFormat = string.Format(cPropertyPatternFormat_, Regex.Escape(checkingElement.Name));
                    theRegex       = new Regex(theRegexFormat, RegexOptions.IgnoreCase);

                    theRegexReplacements.Add(string.Format(cPropertyFormat, newName));
                    CheckForDependencies(Project.ProjectElement, checkingElement, theRegexFormat, theRegex, theRegexReplacements);
                    break;

                case ElementType.Item:
                    //@(Item), %(Item.Metadata), @(Item, '
                    theRegexFormat = string.Format(cItemPatternFormat_, Regex.Escape(checkingElement.Name));
                    theRegex       = new Regex(theRegexFormat, RegexOptions.IgnoreCase);

                    theRegexReplacements.Add(string.Format(cItemFormat1, newName));
                    theRegexReplacements.Add(string.Format(cItemFormat2, newName));
                    theRegexReplacements.Add(string.Format(cItemFormat3, newName));
                    theRegexReplacements.Add(string.Format(cItemFormat4, newName));
                    CheckForDependencies(Project.ProjectElement, checkingElement, theRegexFormat, theRegex, theRegexReplacements);
                    break;

                case ElementType.ItemMetadata:
                    //%(ItemMetadataOwnerItem.ItemMetadataName), @(ItemMetadataOwnerItem -&gt; '%(ItemMetadataName)'
                    theRegexFormat = string.Format(cItemMetadataPatternFormat_, Regex.Escape(checkingElement.Parent.Name), Regex.Escape(checkingElement.Name));
                    theRegex = new Regex(theRegexFormat, RegexOptions.IgnoreCase);

                    theRegexReplacements.Add(string.Format(cItemMetadataFormat1, checkingElement.Parent.Name, newName));
                    theRegexReplacements.Add(string.Format(cItemMetadataFormat2, checkingElement.Parent.Name, newName));
                    theRegexReplacements.Add(string.Format(cItemMetadataFormat3, checkingElement.Parent.Name, newName));
                    CheckForDependencies(Project.ProjectElement, checkingElement, theRegexFormat, theRegex, theRegexReplacements);
                    break;
 
                // Targets and using-tasks are compared by plain name rather than by regex, so
                // their reports carry no group-narrowed pattern.
                case ElementType.Target:
                    CheckForTargetDependencies(Project.ProjectElement, checkingElement.Name, newName);  
                    break;

                case ElementType.UsingTask:
                    // The search uses the using-task's TaskName, which
                    // CheckForUsingTaskDependencies compares against each Task element's Name.
                    CheckForUsingTaskDependencies(Project.ProjectElement, (checkingElement as UsingTaskElement).TaskName);  
                    break;

            }
        }

        private void CheckOnError(BaseElement parentElement, string targetName, string newTargetName)
        {
            string executeTargetsValue = (parentElement as OnErrorElement).ExecuteTargets;
            CheckTargetDependency(executeTargetsValue, cExecuteTargets, parentElement, targetName,  newTargetName);
        }

        /// <summary>
        /// A project element can name the target in both DefaultTargets and InitialTargets; each
        /// attribute is checked and reported separately.
        /// </summary>
        private void CheckProject(BaseElement parentElement, string targetName, string newTargetName)
        {
            string defaultTargetsValue = (parentElement as ProjectElement).DefaultTargets;
            CheckTargetDependency(defaultTargetsValue, cDefaultTargets, parentElement, targetName, newTargetName);
            string initialTargetsValue = (parentElement as ProjectElement).InitialTargets;
            CheckTargetDependency(initialTargetsValue, cInitialTargets, parentElement, targetName, newTargetName);
        }

        private void CheckTarget(BaseElement parentElement, string targetName, string newTargetName)
        {
            string dependsOnTargetsValue = (parentElement as TargetElement).DependsOnTargets;
            CheckTargetDependency(dependsOnTargetsValue, cDependsOnTargets, parentElement, targetName, newTargetName);
        }

        private void CheckTargetDependency(string        targets, 
                                           string        propertyName, 
                                           BaseElement   parentElement, 
                                           string        targetName, 
                                           string        newTargetName)
        {
            // Entries are trimmed but compared with case-sensitive Equals, so " Build ; Test"
            // matches Build and Test but not build. Every matching entry is reported, so A;B;A
            // yields two reports for A, each carrying the whole attribute text.
            string[]     targetNames = targets.Split(cSemicolon);

            foreach (string entry in targetNames)
            {
                if (entry.Trim().Equals(targetName))
                {
                    // The pattern is the plain target name, and the dependsOnTarget flag is set
                    // for these hits.
                    OnDependencyFound(new DependentElement(parentElement, propertyName, targets, targetName, newTargetName, false, true));
                }
            }
        }

        private void CheckForTargetDependencies(BaseElement parentElement, string targetName, string newTargetName)
        {
            // Returning here prunes the subtree as well as the element, since the recursion below
            // is never reached.
            if (parentElement.Imported && (_processImportedElements == false))
            {
                return;
            }

            OnProcessElement();

            // OnError is tested by type first; otherwise the element type selects the Project or
            // Target attributes. Any other element is only descended into.
            if (parentElement is OnErrorElement)
            {
                CheckOnError(parentElement, targetName,  newTargetName);
            }
            else if (parentElement.ElementType == ElementType.Project)
            {
                CheckProject(parentElement, targetName, newTargetName);
            }
            else if (parentElement.ElementType == ElementType.Target)
            {
                CheckTarget(parentElement, targetName, newTargetName);
            }

            foreach (BaseElement childElement in parentElement.Children)
            {
                CheckForTargetDependencies(childElement, targetName, newTargetName);
            }
        }

        private void CheckForUsingTaskDependencies(BaseElement parentElement, string taskName)
        {
            if (parentElement.Imported && (_processImportedElements == false))
            {
                return;
            }

            OnProcessElement();

            foreach (BaseElement childElement in parentElement.Children)
            {
                // A task is matched while its parent is visited, by case-sensitive Name equality.
                // The report uses attribute Name and leaves both the pattern and the replacement
                // null.
                if (childElement.ElementType == ElementType.Task &&
                    childElement.Name.Equals(taskName))
                {
                    OnDependencyFound(new DependentElement(childElement, cName, taskName, null, null));
                }

                CheckForUsingTaskDependencies(childElement, taskName);
            }
        }

        private void CheckForDependencies(BaseElement parentElement, BaseElement checkingElement, string searchPattern, Regex regex, List<string> replacements)
        {
            if (parentElement.Imported && (_processImportedElements == false))
            {
                return;
            }

            OnProcessElement();

            // In a rename walk only: another Property or Item element of the same type whose name
            // equals the checked one, ignoring case, is reported under its Name attribute. For
            // example, renaming one OutDir property reports each other OutDir property; the
            // checked element itself is excluded by reference comparison.
            if (_delete == false)
            {
                if (parentElement.ElementType == ElementType.Property || 
                    parentElement.ElementType == ElementType.Item)
                {
                    if (checkingElement.ElementType == parentElement.ElementType       && 
                        string.Compare(parentElement.Name, checkingElement.Name, true) == 0)
                    {
                        if(checkingElement != parentElement)
                        {
                            OnDependencyFound(new DependentElement(parentElement, cName, parentElement.Name, Regex.Escape(parentElement.Name), replacements[0]));
                        }
                    }
                }
            }
            // Attributes and then task parameters are scanned before the children, so reports
            // arrive in pre-order: an element's own hits come before those of its descendants.
            WalkThroughElementAttributes(parentElement, checkingElement, searchPattern, regex, replacements);
            WalkThroughTaskParameters(parentElement, searchPattern, regex, replacements);

            foreach (BaseElement childElement in parentElement.Children)
            {
                CheckForDependencies(childElement, checkingElement, searchPattern, regex, replacements);
            }
        }

        private void WalkThroughElementAttributes(BaseElement parentElement, BaseElement checkingElement, string searchPattern, Regex regex, List<string> replacements)
        {
            if (parentElement.ElementType == ElementType.Output)
            {
                // An Output element gets an extra exact-name check of its PropertyName or
                // ItemName, answered with the bare new name from slot 0. Its other attributes are
                // still scanned by the regex below.
                WalkThroughOutputAttributes(parentElement as OutputElement, checkingElement, replacements[0]);
            }

            // Each property from PropertyCache.GetBrowsableProperties is read through reflection
            // and its ToString text is searched; null values are skipped.
            PropertyInfo[] browsableProperties = PropertyCache.GetBrowsableProperties(parentElement);

            foreach (PropertyInfo property in browsableProperties)
            {
                object propertyValue = property.GetValue(parentElement, null);
                if (propertyValue != null)
                {
                    foreach (int i in MatchedSlots(regex, propertyValue.ToString(), replacements.Count))
                    {
                        // The reported pattern wraps the full search pattern with a test on group
                        // i-1, so it matches only that reference form. For item slot 2 it finds
                        // %(Src. but not @(Src).
                        OnDependencyFound(new DependentElement(parentElement, property.Name, propertyValue.ToString(), string.Format(cGroupOnlyPatternFormat, searchPattern, GroupName(i)), replacements[i]));
                    }
                }
            }
        }

        private static string GroupName(int i)
        {
            // Slot i maps to group i-1: GroupName(1) is group0 and GroupName(4) is group3.
            return string.Format(cGroupFormat, cGroup, i - 1);
        }

        /// <summary>
        /// The replacement slots whose group matches somewhere in the value. One match can fill
        /// several groups, and each group that succeeded is reported with its own replacement.
        /// Every match in the value is examined, and each group is reported once.
        /// </summary>
        private static IEnumerable<int> MatchedSlots(Regex regex, string value, int slotCount)
        {
            bool[] reported = new bool[slotCount];
            // For the value @(Src);%(Src.X);@(Src), the first match yields slot 1 and the second
            // yields slot 2. The third match is skipped because slot 1 was already reported. Since
            // this is an iterator, matching runs only as the caller enumerates.
            for (Match match = regex.Match(value); match.Success; match = match.NextMatch())
            {
                // Slot 0 is never yielded, because it has no group of its own.
                for (int i = 1; i < slotCount; i++)
                {
                    if (!reported[i] && match.Groups[GroupName(i)].Success)
                    {
                        reported[i] = true;
                        yield return i;
                    }
                }
            }
        }

        private void WalkThroughOutputAttributes(OutputElement outputElement, BaseElement checkingElement, string newName)
        {
            switch(checkingElement.ElementType)
            {
                case ElementType.Property:
                    // The comparison is case-sensitive after trimming, unlike the regex search,
                    // and the reported pattern is the unescaped name.
                    if (outputElement.PropertyName.Trim().Equals(checkingElement.Name))
                    {
                        OnDependencyFound(new DependentElement(outputElement, 
                                                               cPropertyName, 
                                                               outputElement.PropertyName, 
                                                               checkingElement.Name, 
                                                               newName));
                    }
                    break;

                case ElementType.Item:
                    if (outputElement.ItemName.Trim().Equals(checkingElement.Name))
                    {
                        OnDependencyFound(new DependentElement(outputElement, 
                                                               cItemName, 
                                                               outputElement.ItemName, 
                                                               checkingElement.Name, 
                                                               newName));
                    }
                    break;
            }
        }

        private void WalkThroughTaskParameters(BaseElement parentElement, string searchPattern, Regex regex, List<string> replacements)
        {
            // Only parametrized tasks have parameters to scan; any other element returns here.
            ParametrizedTaskElement taskElement = parentElement as ParametrizedTaskElement;
            if (taskElement == null)
            {
                return;
            }

            List<TaskParameter> parameters = taskElement.GetParameters();
            string matchString = string.Empty;

            foreach (TaskParameter parameter in parameters)
            {
                // Output parameters are skipped, so only input parameter values are searched.
                // Their hits are flagged as task parameters in the report.
                if (parameter.Output == false && parameter.ParameterValue != null)
                {
                    matchString = parameter.ParameterValue.ToString();
                    foreach (int i in MatchedSlots(regex, matchString, replacements.Count))
                    {
                        OnDependencyFound(new DependentElement(parentElement, 
                                                               parameter.ParameterName, 
                                                               matchString, 
                                                               string.Format(cGroupOnlyPatternFormat, searchPattern, GroupName(i)),  
                                                               replacements[i],
                                                               true));
                    }
                }
            }
        }
    }
}
