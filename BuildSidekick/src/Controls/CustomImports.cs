/*
 * Backs the Custom Imports options list. It passes its texts and filter to FileListControl, hands
 * over the stored entries through CustomImportsList, and fills the list through
 * FillCustomImportsList. Before a file is accepted, AcceptFile reads only as far as the root
 * element and checks that it is named Project. Any other root, or a read error, warns the user and
 * refuses the file.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Xml;

namespace BuildSidekick.Controls
{
    /// <summary>
    /// Options page "Custom Imports": the project files (.targets, .props, .proj) the user keeps at
    /// hand for Import elements. A file is listed only when it is an MSBuild project (its root
    /// element is Project).
    /// </summary>
    public class CustomImports : FileListControl
    {
        private const string cDescription = "Project files to keep at hand for Import elements.";
        private const string cFilter = "MSBuild project files (*.targets;*.props;*.proj)|*.targets;*.props;*.proj|All files (*.*)|*.*";
        private const string cTitle = "Add Custom Import";
        private const string cProjectElement = "Project";
        private const string cMessageNotAProject = "The file {0} is not an MSBuild project file: its root element is not Project.";
        private const string cMessageNotRead = "The file {0} could not be read as XML.";

        public CustomImports()
            : base(cDescription, "Project file", cFilter, cTitle)
        {
            Name = "CustomImports";
        }

        /// <summary>
        /// The property is write-only: it forwards the stored entries to the base list, and
        /// FillCustomImportsList then shows them.
        /// </summary>
        public StringCollection CustomImportsList
        {
            set { Entries = value; }
        }

        public void FillCustomImportsList()
        {
            FillList();
        }

        protected override bool AcceptFile(string path)
        {
            try
            {
                XmlReaderSettings settings = new XmlReaderSettings();
                // The DTD is ignored and no resolver is set, so no external resource is fetched
                // while the root is checked.
                settings.DtdProcessing = DtdProcessing.Ignore;
                settings.XmlResolver = null;
                using (XmlReader reader = XmlReader.Create(path, settings))
                {
                    // MoveToContent skips the declaration, comments and whitespace, and stops at
                    // the first content node, normally the root element.
                    reader.MoveToContent();
                    // The local name is compared without its namespace, so a root Project element
                    // matches whatever namespace it declares.
                    if (reader.NodeType == XmlNodeType.Element && reader.LocalName == cProjectElement)
                    {
                        return true;
                    }
                }
            }
            catch (Exception e) when (e is XmlException || e is IOException || e is UnauthorizedAccessException)
            {
                // Only XML, I/O and access errors are caught; for example, an empty file fails as
                // XML. Any other exception reaches the caller.
                MessageBoxUtils.ShowWarningMessage(String.Format(cMessageNotRead, path), e);
                return false;
            }
            // This is reached when the file reads but its root is not a Project element.
            MessageBoxUtils.ShowWarningMessage(String.Format(cMessageNotAProject, path));
            return false;
        }
    }
}
