using System;
using System.Collections.Specialized;
using BuildSidekick.ProjectDOM;

namespace BuildSidekick.Controls
{
    /// <summary>
    /// Options page "Custom Task Editors": the assemblies whose TaskElement classes give tasks
    /// their typed property-grid editors (a name without a folder is found beside the program). An
    /// assembly is listed only when AssemblyBrowser finds task editors in it. The program reads the
    /// list again after OK; a project already open keeps its editors until it is opened again.
    /// </summary>
    public class CustomTaskEditors : FileListControl
    {
        private const string cDescription = "Assemblies with task editors (TaskElement classes) for the property grid. They apply to projects opened after OK.";
        private const string cFilter = "Assemblies (*.dll)|*.dll|All files (*.*)|*.*";
        private const string cTitle = "Add Task Editors Assembly";
        private const string cMessageNotLoaded = "The assembly {0} could not be loaded.";
        private const string cMessageNoEditors = "The assembly {0} contains no task editors.";

        public CustomTaskEditors()
            : base(cDescription, "Assembly", cFilter, cTitle)
        {
            Name = "CustomTaskEditors";
        }

        public StringCollection CustomTaskEditorsList
        {
            set { Entries = value; }
        }

        public void FillCustomTaskEditorsList()
        {
            FillList();
        }

        protected override bool AcceptFile(string path)
        {
            AssemblyBrowser browser = new AssemblyBrowser();
            if (!browser.Load(null, path))
            {
                MessageBoxUtils.ShowWarningMessage(String.Format(cMessageNotLoaded, path));
                return false;
            }
            if (!browser.AssemblyContainTasksEditors())
            {
                MessageBoxUtils.ShowWarningMessage(String.Format(cMessageNoEditors, path));
                return false;
            }
            return true;
        }
    }
}
