using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using BuildSidekick.Controls;
using BuildSidekick.ProjectDOM;

namespace BuildSidekick.Forms
{
    /// <summary>
    /// Lists the dependencies found for a rename or a delete. For a rename, OK rewrites each
    /// dependency (its entry pattern is replaced by the refactored entry value); for a delete, OK
    /// only confirms deleting despite the references. Cancel gives up in both cases.
    /// </summary>
    public partial class FormDependenciesCheck : BaseDialog
    {
        #region Constants

        private const char cSemicolon = ';';
        private const string cQuote = "'";
        private const string cNamesSeparator = "', '";

        private const string cRefactorTitle = "Rename: Dependencies Found";
        private const string cDeleteTitle = "Delete: Dependencies Found";
        private const string cRefactorMessageFormat = "The following references to {0} will be updated to the new name. Click OK to rename, or Cancel to keep the old name.";
        private const string cRefactorWarningMessage = " Entries shown in red cannot be updated automatically and have to be changed by hand.";
        private const string cDeleteMessageFormat = "The following elements refer to {0}. Click OK to delete anyway, or Cancel to stop.";
        private const string cTheElements = "the element";
        private const string cTheSelectedElements = "the selected elements";
        private const int cMaxNamesShown = 3;
        private const string cWarningToolTip = "This reference cannot be updated automatically.";
        private const string cApplyFailedFormat = "Some references could not be updated:{0}";
        private const string cApplyFailedEntryFormat = "{0}{1}.{2}: {3}";
        private const string cApplyStartedFormat = "Updating {0} dependencies started.";
        private const string cApplyFinished = "Updating dependencies finished.";
        private const string cPropertyNotFound = "the property was not found or is read-only";
        private const string cTaskNotParametrized = "the element is not a parametrized task";

        #endregion

        #region Fields

        private List<ListViewItem> _dependencies;
        private bool _refactor;
        private List<BaseElement> _checkingElements;

        #endregion

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="dependencies">Found dependencies; each item's Tag is a DependentElement.</param>
        /// <param name="refactor">True for a rename, false for a delete.</param>
        /// <param name="checkingElements">The elements being renamed or deleted.</param>
        public FormDependenciesCheck(List<ListViewItem> dependencies, bool refactor, List<BaseElement> checkingElements) : base()
        {
            InitializeComponent();

            _dependencies = dependencies ?? new List<ListViewItem>();
            _refactor = refactor;
            _checkingElements = checkingElements ?? new List<BaseElement>();

            listViewDependencies.SmallImageList = ImageListProvider.ImageList;

            bool hasWarnings = false;
            listViewDependencies.BeginUpdate();
            foreach (ListViewItem item in _dependencies)
            {
                // An entry without a pattern (a task that uses a renamed UsingTask) is only a
                // warning: nothing can be rewritten for it.
                if (_refactor && !CanApply(item.Tag as DependentElement))
                {
                    item.ForeColor = Color.Red;
                    item.ToolTipText = cWarningToolTip;
                    hasWarnings = true;
                }
                listViewDependencies.Items.Add(item);
            }
            listViewDependencies.EndUpdate();

            string names = GetCheckingElementNames();
            if (_refactor)
            {
                Text = cRefactorTitle;
                labelMessage.Text = string.Format(cRefactorMessageFormat, names) + (hasWarnings ? cRefactorWarningMessage : string.Empty);
            }
            else
            {
                Text = cDeleteTitle;
                labelMessage.Text = string.Format(cDeleteMessageFormat, names);
            }
        }

        private string GetCheckingElementNames()
        {
            List<string> names = new List<string>();
            foreach (BaseElement element in _checkingElements)
            {
                if (element != null && !string.IsNullOrEmpty(element.Name) && !names.Contains(element.Name))
                {
                    names.Add(element.Name);
                }
            }
            if (names.Count == 0)
            {
                return cTheElements;
            }
            if (names.Count > cMaxNamesShown)
            {
                return cTheSelectedElements;
            }
            return cQuote + string.Join(cNamesSeparator, names.ToArray()) + cQuote;
        }

        private void FormDependenciesCheck_Shown(object sender, EventArgs e)
        {
            // Columns fit both their headers and their contents.
            foreach (ColumnHeader column in listViewDependencies.Columns)
            {
                column.Width = -2;
            }
        }

        private void ButtonOK_Click(object sender, EventArgs e)
        {
            if (_refactor)
            {
                ApplyDependencies();
            }
            DialogResult = DialogResult.OK;
        }

        #region Applying a rename

        private static bool CanApply(DependentElement dependency)
        {
            return dependency != null &&
                   dependency.Element != null &&
                   dependency.EntryPattern != null &&
                   dependency.RefactoredEntryValue != null;
        }

        /// <summary>
        /// Rewrites every dependency in list order. Each one reads the current value of its property
        /// (an earlier entry may already have changed it), so several entries on one attribute add
        /// up. A failed entry is reported and the others are still applied.
        /// </summary>
        private void ApplyDependencies()
        {
            Logger.TraceEvent(TraceEventType.Information, string.Format(cApplyStartedFormat, _dependencies.Count));

            StringBuilder failures = new StringBuilder();

            foreach (ListViewItem item in _dependencies)
            {
                DependentElement dependency = item.Tag as DependentElement;
                if (!CanApply(dependency))
                {
                    continue;
                }

                try
                {
                    string error = ApplyDependency(dependency);
                    if (error != null)
                    {
                        failures.AppendFormat(cApplyFailedEntryFormat, Environment.NewLine, dependency.Element.Name, dependency.PropertyName, error);
                    }
                }
                catch (Exception exception)
                {
                    Exception inner = exception is TargetInvocationException && exception.InnerException != null ? exception.InnerException : exception;
                    Logger.TraceEvent(TraceEventType.Error, inner.Message, inner);
                    failures.AppendFormat(cApplyFailedEntryFormat, Environment.NewLine, dependency.Element.Name, dependency.PropertyName, inner.Message);
                }
            }

            Logger.TraceEvent(TraceEventType.Information, cApplyFinished);

            if (failures.Length > 0)
            {
                MessageBoxUtils.ShowWarningMessage(string.Format(cApplyFailedFormat, failures));
            }
        }

        /// <summary>
        /// Applies one dependency; returns null on success (or when there was nothing left to
        /// change), else the reason.
        /// </summary>
        private static string ApplyDependency(DependentElement dependency)
        {
            string currentValue;
            PropertyInfo propertyInfo = null;
            ParametrizedTaskElement task = null;

            if (dependency.TaskParameter)
            {
                task = dependency.Element as ParametrizedTaskElement;
                if (task == null)
                {
                    return cTaskNotParametrized;
                }
                TaskParameter parameter = task.GetParameter(dependency.PropertyName);
                currentValue = parameter != null && parameter.ParameterValue != null ? parameter.ParameterValue.ToString() : dependency.PropertyValue;
            }
            else
            {
                propertyInfo = PropertyCache.GetProperty(dependency.Element, dependency.PropertyName);
                if (propertyInfo == null || !propertyInfo.CanRead || !propertyInfo.CanWrite)
                {
                    return cPropertyNotFound;
                }
                object value = propertyInfo.GetValue(dependency.Element, null);
                currentValue = value != null ? value.ToString() : string.Empty;
            }

            if (currentValue == null)
            {
                currentValue = string.Empty;
            }

            string newValue = dependency.DependsOnTarget
                ? ReplaceTargetEntries(currentValue, dependency.EntryPattern, dependency.RefactoredEntryValue)
                : ReplacePatternEntries(currentValue, dependency);

            if (newValue == currentValue)
            {
                return null;
            }

            if (task != null)
            {
                task.SetParameter(dependency.PropertyName, newValue);
            }
            else
            {
                propertyInfo.SetValue(dependency.Element, newValue, null);
            }
            return null;
        }

        /// <summary>
        /// A ';'-separated target list: every entry equal to the old name (trimmed, compared the way
        /// the walker found it) becomes the new name; the spacing around entries is kept.
        /// </summary>
        private static string ReplaceTargetEntries(string targets, string oldName, string newName)
        {
            string[] targetNames = targets.Split(cSemicolon);
            for (int i = 0; i < targetNames.Length; i++)
            {
                string trimmed = targetNames[i].Trim();
                if (trimmed.Length > 0 && trimmed.Equals(oldName))
                {
                    int start = targetNames[i].IndexOf(trimmed, StringComparison.Ordinal);
                    targetNames[i] = targetNames[i].Substring(0, start) + newName + targetNames[i].Substring(start + trimmed.Length);
                }
            }
            return string.Join(cSemicolon.ToString(), targetNames);
        }

        /// <summary>
        /// The walker's pattern has one named group per reference form, each with its own
        /// replacement, and it reported this entry for the group that matched first in the value it
        /// saw. Only the matches of that group are rewritten. A pattern without named groups is a
        /// plain (possibly escaped) name: a Name or Output attribute that holds just that name.
        /// </summary>
        private static string ReplacePatternEntries(string currentValue, DependentElement dependency)
        {
            Regex regex;
            try
            {
                regex = new Regex(dependency.EntryPattern, RegexOptions.IgnoreCase);
            }
            catch (ArgumentException)
            {
                // An Output attribute's entry is the bare name, which need not be a valid pattern.
                return ReplaceWholeName(currentValue, dependency.EntryPattern, dependency.RefactoredEntryValue);
            }

            string groupName = FindMatchedGroup(regex, dependency.PropertyValue) ?? FindMatchedGroup(regex, currentValue);

            if (groupName == null)
            {
                if (HasNamedGroups(regex))
                {
                    // The reference is no longer in the value: nothing to rewrite.
                    return currentValue;
                }
                return ReplaceWholeName(currentValue, dependency.EntryPattern, dependency.RefactoredEntryValue);
            }

            string replacement = dependency.RefactoredEntryValue;
            return regex.Replace(currentValue, delegate(Match match)
            {
                return match.Groups[groupName].Success ? replacement : match.Value;
            });
        }

        private static bool HasNamedGroups(Regex regex)
        {
            foreach (string name in regex.GetGroupNames())
            {
                int number;
                if (!int.TryParse(name, out number))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The named group that succeeded in the first match of the pattern in the text, or null.
        /// </summary>
        private static string FindMatchedGroup(Regex regex, string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return null;
            }
            Match match = regex.Match(text);
            if (!match.Success)
            {
                return null;
            }
            foreach (string name in regex.GetGroupNames())
            {
                int number;
                if (!int.TryParse(name, out number) && match.Groups[name].Success)
                {
                    return name;
                }
            }
            return null;
        }

        private static string ReplaceWholeName(string currentValue, string pattern, string newName)
        {
            string trimmed = currentValue.Trim();
            string name = pattern;
            try
            {
                name = Regex.Unescape(pattern);
            }
            catch (ArgumentException)
            {
            }

            if (trimmed.Length == 0 ||
                !(string.Equals(trimmed, name, StringComparison.OrdinalIgnoreCase) || string.Equals(trimmed, pattern, StringComparison.OrdinalIgnoreCase)))
            {
                // The attribute no longer holds just the old name: leave it alone.
                return currentValue;
            }

            int start = currentValue.IndexOf(trimmed, StringComparison.Ordinal);
            return currentValue.Substring(0, start) + newName + currentValue.Substring(start + trimmed.Length);
        }

        #endregion
    }
}
