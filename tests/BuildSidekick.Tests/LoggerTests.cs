using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace BuildSidekick.Tests
{
    /// <summary>
    /// The trace log: Logger's trace source, joined to CustomTextWriterTraceListener by the listener
    /// declaration of the program's app.config (the test assembly's config holds the same).
    /// </summary>
    public class LoggerTests
    {
        [Fact]
        public void TracedLine_LandsInThePerUserLog_WhichStartsAgainPastMaxFileSizeKB()
        {
            TestEnvironment.Ensure();
            Version version = AssemblyInfo.AssemblyVersion;
            string log = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                AssemblyInfo.AssemblyCompany, AssemblyInfo.AssemblyProduct, version.Major + "." + version.Minor, "BuildSidekick.log");
            string first = "first " + Guid.NewGuid();
            Logger.TraceEvent(TraceEventType.Information, first);
            Assert.Contains(first, Read(log));

            // Lines up to MaxFileSizeKB (512), then one more: the file starts again with it.
            string filler = new string('x', 8192);
            while (new FileInfo(log).Length < 512 * 1024)
                Logger.TraceEvent(TraceEventType.Information, filler);
            string last = "last " + Guid.NewGuid();
            Logger.TraceEvent(TraceEventType.Information, last);
            string text = Read(log);
            Assert.DoesNotContain(first, text);
            Assert.Contains(last, text);
        }

        private static string Read(string path)
        {
            using (StreamReader reader = new StreamReader(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete)))
                return reader.ReadToEnd();
        }
    }
}
