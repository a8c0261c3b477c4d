/*
 * Trace listener that writes to a log file under the user's roaming application-data folder, in a
 * subfolder built from the assembly's company, product and major.minor version. The constructor
 * resolves the path, creates the directory if needed and opens the file for appending. Each Write
 * or WriteLine first compares the file size with the MaxFileSizeKB attribute and, once the limit
 * is reached, deletes the file and starts a new one before writing and flushing.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace BuildSidekick
{
    public class CustomTextWriterTraceListener : TextWriterTraceListener
    {
        private const string cPathFormat = @"{0}\{1}\{2}\{3}";
        private const string cVersionFormat = @"{0}.{1}";
        private const string cMaxFileSize = @"MaxFileSizeKB";
        private string _logFileName;
        private int _logMaxSize;
        private FileInfo _fileInfo;

        public CustomTextWriterTraceListener(string fileName)
        {
            _logFileName = FormatLogFileName(fileName);
            _fileInfo = new FileInfo(_logFileName);
            CreateWriter(true);
        }

        private void CreateWriter(bool append)
        {
            try
            {
                string logDir = Path.GetDirectoryName(_logFileName);
                if (!Directory.Exists(logDir))
                    Directory.CreateDirectory(logDir);
                Writer = new StreamWriter(_logFileName, append);
            }
            catch
            {
                // If the directory or file cannot be opened, Writer stays null and every later
                // Write or WriteLine returns without writing.
                Writer = null;
            }
        }

        private string FormatLogFileName(string fileName)
        {
            string appVersion = String.Format(cVersionFormat, AssemblyInfo.AssemblyVersion.Major, AssemblyInfo.AssemblyVersion.Minor);
            string logDir = String.Format(cPathFormat,
                Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                AssemblyInfo.AssemblyCompany, AssemblyInfo.AssemblyProduct,
                appVersion);
            return Path.Combine(logDir, fileName);
        }

        public override void Write(string message)
        {
            if (Writer == null)
                return;
            CheckLogFileOnOverflow();
            base.Write(message);
            Writer.Flush();
        }

        public override void WriteLine(string message)
        {
            if (Writer == null)
                return;
            CheckLogFileOnOverflow();
            base.WriteLine(message);
            Writer.Flush();
        }

        private void CheckLogFileOnOverflow()
        {
            // The limit is read from the attribute on each write and scaled to bytes, so
            // MaxFileSizeKB=512 starts a new file once the log reaches 524288 bytes.
            _logMaxSize = Convert.ToInt32(Attributes[cMaxFileSize]);
            // FileInfo caches Length from its last refresh, so without this the growth since the
            // previous write would not be seen.
            _fileInfo.Refresh();
            if (_fileInfo.Length >= _logMaxSize*1024)
            {
                Writer.Close();
                _fileInfo.Delete();
                CreateWriter(false);
            }
        }

        protected override string[] GetSupportedAttributes()
        {
            // Only attributes listed here are accepted on the listener's configuration element.
            return new string[] { cMaxFileSize };
        }
    }
}
