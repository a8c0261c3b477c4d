/*
 * Extends the file-list options page so that an entry is either an assembly file or an assembly
 * name from the global assembly cache, and only assemblies in which AssemblyBrowser finds tasks
 * are admitted. Files arrive through the base Add button, which passes each chosen path to
 * AcceptFile. Cache names arrive through the extra button, which reads the cache, lets the user
 * pick names and checks each one. IsFile decides which kind an entry is, and EntryExists and
 * Normalize use it. This keeps names from being greyed as missing files and from being turned into
 * paths when duplicates are compared.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using BuildSidekick.Forms;
using BuildSidekick.GAC;
using BuildSidekick.ProjectDOM;

namespace BuildSidekick.Controls
{
    /// <summary>
    /// Options page "Custom Using Tasks": the task assemblies the user keeps at hand for UsingTask
    /// elements, as files or, from the global assembly cache, as assembly names. An assembly is
    /// listed only when AssemblyBrowser finds MSBuild tasks in it.
    /// </summary>
    public class CustomUsingTasks : FileListControl
    {
        private const string cDescription = "Task assemblies to keep at hand for UsingTask elements: files, or assemblies of the global assembly cache.";
        private const string cFilter = "Assemblies (*.dll)|*.dll|All files (*.*)|*.*";
        private const string cTitle = "Add Task Assembly";
        private const string cGacTitle = "Add Task Assembly from the GAC";
        private const string cGacPrompt = "Assemblies in the global assembly cache:";
        private const string cMessageNotLoaded = "The assembly {0} could not be loaded.";
        private const string cMessageNoTasks = "The assembly {0} contains no MSBuild tasks.";
        private const string cMessageGacNotRead = "The global assembly cache could not be read.";

        private readonly Button buttonAddFromGac;

        public CustomUsingTasks()
            : base(cDescription, "Assembly", cFilter, cTitle)
        {
            Name = "CustomUsingTasks";

            buttonAddFromGac = new Button();
            buttonAddFromGac.Name = "buttonAddFromGac";
            buttonAddFromGac.Text = "From &GAC...";
            buttonAddFromGac.Size = new Size(90, 23);
            buttonAddFromGac.Click += ButtonAddFromGac_Click;
            panelButtons.Controls.Add(buttonAddFromGac);
            // The buttons flow top-down. Index 1 places this button between Add (index 0) and
            // Remove.
            panelButtons.Controls.SetChildIndex(buttonAddFromGac, 1);
        }

        /// <summary>
        /// Set-only: the base control edits this collection in place and shows it only when
        /// FillCustomUsingTasksList runs, so set the list first and fill afterwards.
        /// </summary>
        public StringCollection CustomUsingTasksList
        {
            set { Entries = value; }
        }

        public void FillCustomUsingTasksList()
        {
            FillList();
        }

        protected override bool AcceptFile(string path)
        {
            // The path is both the file to load and the text shown in any warning. A null assembly
            // name makes the browser load by file.
            return HasTasks(null, path, path);
        }

        /// <summary>
        /// An assembly name (from the GAC) is not a file: it is always shown as present.
        /// </summary>
        protected override bool EntryExists(string entry)
        {
            return !IsFile(entry) || base.EntryExists(entry);
        }

        protected override string Normalize(string entry)
        {
            // A name stays as typed, so AddEntry compares two names case-insensitively instead of
            // treating them as paths beside the program.
            return IsFile(entry) ? base.Normalize(entry) : entry;
        }

        /// <summary>
        /// A file (rooted, or ending in .dll/.exe) rather than an assembly name of the GAC.
        /// </summary>
        internal static bool IsFile(string entry)
        {
            string extension;
            try
            {
                // A rooted path counts as a file whatever its extension. Otherwise only ".dll" or
                // ".exe" counts, in any case: "Tasks.DLL" is a file, "Tasks" is a name.
                if (Path.IsPathRooted(entry))
                {
                    return true;
                }
                extension = Path.GetExtension(entry);
            }
            catch (ArgumentException)
            {
                // Text that the path methods reject cannot be a file, so it is taken as an
                // assembly name.
                return false;
            }
            return String.Equals(extension, ".dll", StringComparison.OrdinalIgnoreCase) ||
                   String.Equals(extension, ".exe", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Each check uses a new browser. Both refusals warn under the shown name before returning
        /// false, which keeps AcceptFile's promise that the user is told why.
        /// </summary>
        private static bool HasTasks(string assemblyName, string assemblyFile, string shownName)
        {
            AssemblyBrowser browser = new AssemblyBrowser();
            if (!browser.Load(assemblyName, assemblyFile))
            {
                MessageBoxUtils.ShowWarningMessage(String.Format(cMessageNotLoaded, shownName));
                return false;
            }
            if (browser.GetAssemblyTasks().Count == 0)
            {
                MessageBoxUtils.ShowWarningMessage(String.Format(cMessageNoTasks, shownName));
                return false;
            }
            return true;
        }

        private void ButtonAddFromGac_Click(object sender, EventArgs e)
        {
            List<string> names = new List<string>();
            try
            {
                // Null entries are skipped; every other entry is offered under its ToString text.
                foreach (object entry in GacBrowser.ReadGAC())
                {
                    if (entry != null)
                    {
                        names.Add(entry.ToString());
                    }
                }
            }
            catch (Exception exception)
            {
                // When the exception is a TargetInvocationException with an inner exception, the
                // inner one is shown. No picker opens after this failure.
                MessageBoxUtils.ShowErrorMessage(cMessageGacNotRead, exception is TargetInvocationException && exception.InnerException != null ? exception.InnerException : exception);
                return;
            }
            // The names are sorted case-insensitively so the picker lists them alphabetically.
            names.Sort(StringComparer.OrdinalIgnoreCase);

            string[] chosen;
            using (FormPickList picker = new FormPickList(cGacTitle, cGacPrompt, names, true))
            {
                if (picker.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                chosen = picker.SelectedItems;
            }

            foreach (string name in chosen)
            {
                // Each chosen name is checked on its own. A failing name is warned about and
                // skipped while the rest are still added. A name already listed is only reselected
                // by AddEntry.
                if (HasTasks(name, null, name))
                {
                    AddEntry(name);
                }
            }
        }
    }
}
