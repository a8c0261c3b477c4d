/*
 * Describes an external program used to open files, with an argument template. GetRealArguments
 * fills the "#directory#" and "#filename#" placeholders from the path of the file being opened.
 */
using System;
using BuildSidekick.Editors;
using System.ComponentModel;

namespace BuildSidekick.Configuration
{
    [Serializable]
    public class ExternalEditor : ICloneable
    {
        private string _displayName;
        private string _fullPath;
        private string _commandLine;

        private const string cDirectoryPlaceholder = "#directory#";
        private const string cFileNamePlaceholder = "#filename#";

        public string DisplayName
        {
            get { return _displayName; }
            set { _displayName = value; }
        }

        public string FullPath
        {
            get { return _fullPath; }
            set { _fullPath = value; }
        }

        public string CommandLine
        {
            get { return _commandLine; }
            set { _commandLine = value; }
        }

        public ExternalEditor()
        {
        }

        public ExternalEditor(string displayName, string fullPath, string commandLine)
        {
            _displayName = displayName;
            _fullPath = fullPath;
            _commandLine = commandLine;
        }

        /// <summary>
        /// Every occurrence of each placeholder is replaced. For example, the template
        /// "\"#directory#\\#filename#\"" with "C:\src\app.proj" gives "\"C:\src\app.proj\"".
        /// </summary>
        public string GetRealArguments(string fileToOpenFullPath)
        {
            string fileDirectory = System.IO.Path.GetDirectoryName(fileToOpenFullPath);
            string fileName = System.IO.Path.GetFileName(fileToOpenFullPath);
            return _commandLine.Replace(cDirectoryPlaceholder, fileDirectory).Replace(cFileNamePlaceholder, fileName);
        }

        #region ICloneable Members

        public object Clone()
        {
            return new ExternalEditor(_displayName, _fullPath, _commandLine);
        }

        #endregion
    }
}
