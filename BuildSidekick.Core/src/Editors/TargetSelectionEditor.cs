using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using BuildSidekick.ProjectDOM;

namespace BuildSidekick.Editors
{
    /// <summary>
    /// Drop-down list of the loaded project's targets with check boxes; the checked targets are
    /// returned ';'-joined. Entries of the value that are not targets of the project (for example
    /// $(Prop) references or targets of other projects) are kept.
    /// </summary>
    public class TargetSelectionEditor : UITypeEditor
    {
        private const char cSeparator = ';';
        private const int cMaxVisibleItems = 12;

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            IWindowsFormsEditorService windowsFormsEditorService = provider == null ? null : (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
            if (windowsFormsEditorService == null)
            {
                return value;
            }

            List<string> targets = GetProjectTargets();

            List<string> entries = new List<string>();
            if (value != null)
            {
                foreach (string entry in value.ToString().Split(cSeparator))
                {
                    if (entry.Trim().Length > 0)
                    {
                        entries.Add(entry.Trim());
                    }
                }
            }

            CheckedListBox checkedListBox = new CheckedListBox();
            checkedListBox.BorderStyle = BorderStyle.None;
            checkedListBox.CheckOnClick = true;
            foreach (string target in targets)
            {
                checkedListBox.Items.Add(target, Contains(entries, target));
            }
            checkedListBox.Height = checkedListBox.ItemHeight * Math.Max(1, Math.Min(targets.Count, cMaxVisibleItems)) + 4;

            windowsFormsEditorService.DropDownControl(checkedListBox);

            List<string> checkedTargets = new List<string>();
            foreach (object item in checkedListBox.CheckedItems)
            {
                checkedTargets.Add(item.ToString());
            }

            // Nothing changed: the typed text stays exactly as it was.
            bool changed = false;
            foreach (string target in targets)
            {
                if (Contains(entries, target) != Contains(checkedTargets, target))
                {
                    changed = true;
                    break;
                }
            }
            if (!changed)
            {
                return value;
            }

            List<string> result = new List<string>();
            foreach (string entry in entries)
            {
                // Unchecked targets leave the list; anything that is not a target of this project
                // stays where it was.
                if (!Contains(targets, entry) || Contains(checkedTargets, entry))
                {
                    result.Add(entry);
                }
            }
            foreach (string target in checkedTargets)
            {
                if (!Contains(result, target))
                {
                    result.Add(target);
                }
            }

            return string.Join(cSeparator.ToString(), result.ToArray());
        }

        private static List<string> GetProjectTargets()
        {
            if (Project.ProjectElement == null)
            {
                return new List<string>();
            }
            return ElementListProvider.GetElementList(ElementType.Target);
        }

        /// <summary>
        /// MSBuild target names are case-insensitive.
        /// </summary>
        private static bool Contains(List<string> list, string name)
        {
            return list.Exists(e => string.Equals(e, name, StringComparison.OrdinalIgnoreCase));
        }
    }
}
