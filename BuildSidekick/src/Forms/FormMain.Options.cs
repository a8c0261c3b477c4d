using System;
using System.Collections.Specialized;
using System.Windows.Forms;
using BuildSidekick.Configuration;
using BuildSidekick.ProjectDOM;

namespace BuildSidekick.Forms
{
    /// <summary>
    /// Tools > Options: opens FormApplicationOptions, which saves the settings itself on OK; the
    /// window then applies what is not read afresh where it is used. The raw XML font is set on
    /// the pane; the task editors are scanned again (TaskWrappersFactory caches its scan), for the
    /// projects opened from then on. Loggers, global properties, proxy, help source and the
    /// IntelliSense setting are read where they are used (the next build, the next lookup).
    /// </summary>
    public partial class FormMain
    {
        private const string cMenuOptions = "&Options...";
        private const string cMessageTaskEditorsChanged =
            "The custom task editors have changed. They apply to projects opened from now on; open {0} again to use them for it.";

        private ToolStripMenuItem optionsToolStripMenuItem;

        partial void InitializeOptions()
        {
            optionsToolStripMenuItem = new ToolStripMenuItem(cMenuOptions);
            optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            optionsToolStripMenuItem.Click += OptionsToolStripMenuItem_Click;
            toolsToolStripMenuItem.DropDownItems.Add(optionsToolStripMenuItem);
        }

        /// <summary>
        /// The Tools > Options entry (for tests).
        /// </summary>
        internal ToolStripMenuItem OptionsMenuItem
        {
            get { return optionsToolStripMenuItem; }
        }

        private void OptionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowOptions(-1);
        }

        /// <summary>
        /// Shows the Options dialog, on the given page (its list order: 0 settings, 1 imports, 2
        /// using tasks, 3 task editors, 4 global properties, 5 loggers) or the first; after OK
        /// applies the changes. True after OK.
        /// </summary>
        internal bool ShowOptions(int page)
        {
            ApplicationConfiguration before = Settings;
            using (FormApplicationOptions options = new FormApplicationOptions())
            {
                if (page >= 0 && page < options.listView.Items.Count)
                {
                    options.listView.Items[page].Selected = true;
                }
                if (options.ShowDialog(this) != DialogResult.OK)
                {
                    return false;
                }
            }
            ApplyOptions(before, Settings);
            return true;
        }

        /// <summary>
        /// Applies the settings changed by the Options dialog.
        /// </summary>
        private void ApplyOptions(ApplicationConfiguration before, ApplicationConfiguration after)
        {
            SetRawXmlFont();

            if (before == null || !SameEntries(before.CustomTaskEditors, after.CustomTaskEditors))
            {
                TaskWrappersFactory.Reset();
                if (ProjectOpen)
                {
                    AddMessages(new LogMessage[]
                    {
                        new LogMessage(LogViewSeverity.Information, String.Format(cMessageTaskEditorsChanged, ProjectDisplayName), (string)null, null, null)
                    });
                }
            }
        }

        private static bool SameEntries(StringCollection first, StringCollection second)
        {
            if (first == null || second == null)
            {
                return first == second;
            }
            if (first.Count != second.Count)
            {
                return false;
            }
            for (int i = 0; i < first.Count; i++)
            {
                if (!String.Equals(first[i], second[i], StringComparison.OrdinalIgnoreCase))
                {
                    return false;
                }
            }
            return true;
        }
    }
}
