/*
 * Edits application-wide settings on a copy of the stored configuration. InitializeControls clones
 * the configuration and passes its collections to the editor controls, and the list view on the
 * left chooses which control is visible. The OK handler validates the copy, then makes it the live
 * configuration and saves it. Cancelling leaves the stored configuration unchanged, because only
 * the OK handler assigns the copy back.
 */
using System;
using System.Windows.Forms;
using BuildSidekick.Configuration;
using BuildSidekick.Controls;
using BuildSidekick.ProjectDOM;
using BuildSidekick.Core.Properties;

namespace BuildSidekick.Forms
{
    public partial class FormApplicationOptions : BaseDialog
    {
        #region Constructors
        public FormApplicationOptions()
        {
            InitializeComponent();            
            // Narrows the page list to the system icon spacing so that it fits one column of large
            // icons.
            listView.Width = SystemInformation.IconHorizontalSpacing;
            // Starts the dialog on the first page, Application Configuration.
            listView.Items[0].Selected = true;
            InitializeControls();
        }
        #endregion

        #region Event Handling Methods
        private void ListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Selection changes can report zero selected items in between. These are ignored so
            // the current page stays shown.
            if (listView.SelectedIndices.Count != 1) return;
            SwitchVisibleControl(listView.SelectedIndices[0]);
        }

        private void ButtonOK_Click(object sender, EventArgs e)
        {
            // On failure the dialog stays open. ValidateOptions has already shown the error and
            // switched to the offending page.
            if (!ValidateOptions()) return;
            BuildSidekickConfiguration.Instance.ApplicationConfiguration = _applicationConfiguration;
            BuildSidekickConfiguration.Instance.Save();
            DialogResult = DialogResult.OK;
            Close();
        }

        private void FormApplicationOptions_Load(object sender, EventArgs e)
        {
            // Runs again at load, discarding the copy made in the constructor and re-cloning from
            // the current stored configuration.
            InitializeControls();
        }
        #endregion

        #region Private Methods
        private void InitializeControls()
        {
            _applicationConfiguration = null;
            // Works on a clone, so edits reach the live configuration only when OK is pressed.
            _applicationConfiguration = BuildSidekickConfiguration.Instance.ApplicationConfiguration.CloneMe();

            // Each control receives a collection from the clone and then fills its display from
            // it.
            propertiesEditor.PropertiesList = _applicationConfiguration.GlobalProperties;
            propertiesEditor.FillPropertiesList();

            loggersListControl.LoggerList = _applicationConfiguration.Loggers;
            loggersListControl.StandartLoggersList = _applicationConfiguration.StandartLoggers;
            loggersListControl.FillLoggerList();

            customImportsControl.CustomImportsList = _applicationConfiguration.CustomImports;
            customImportsControl.FillCustomImportsList();

            customUsingTasksControl.CustomUsingTasksList = _applicationConfiguration.CustomUsingTasks;
            customUsingTasksControl.FillCustomUsingTasksList();

            customTaskEditorsControl.CustomTaskEditorsList = _applicationConfiguration.CustomTaskEditors;
            customTaskEditorsControl.FillCustomTaskEditorsList();

            toolPropertiesControl.ApplicationConfiguration = _applicationConfiguration;
        }

        private void SwitchVisibleControl(int index)
        {
            // The index follows the list item order, so 0–5 each show exactly one control; any
            // other index hides all six.
            toolPropertiesControl.Visible = (index == 0);
            customImportsControl.Visible = (index == 1);
            customUsingTasksControl.Visible = (index == 2);
            customTaskEditorsControl.Visible = (index == 3);
            propertiesEditor.Visible = (index == 4);
            loggersListControl.Visible = (index == 5);
        }

        private bool ValidateOptions()
        {
            string duplicatedPropertyName;
            // Project properties join the duplicate check only when a build configuration is
            // loaded; otherwise null is passed.
            var buildProperties = Project.BuildConfiguration != null ? Project.BuildConfiguration.ProjectProperties : null;

            var duplicateFound = BuildConfiguration.DuplicatePropertyNamesExists(_applicationConfiguration.GlobalProperties, buildProperties, out duplicatedPropertyName);
            if (duplicateFound)
            {
                MessageBoxUtils.ShowErrorMessage(string.Format(Resources.ErrorDuplicatePropertyNameFormat, duplicatedPropertyName));
                // Selecting item 4 switches, through the selection handler, to the Global
                // Properties page.
                listView.Items[4].Selected = true;                    
                return false;
            }

            if(RawXmlFontSizeIncorrect(_applicationConfiguration.FontSize))
            {
                MessageBoxUtils.ShowErrorMessage(Resources.ErrorRawXmlSize);
                // Returns to the first page, whose control is bound to the whole configuration
                // copy.
                listView.Items[0].Selected = true;
                return false;
            }

            return true;
        }

        private bool RawXmlFontSizeIncorrect(int size)
        {
            // Sizes of 1 or less are rejected: 0 or -3 fail, 2 passes.
            return (size <= 1);
        }
        #endregion
    }
}
