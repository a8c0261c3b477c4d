/*
 * Turns a solution file into an XmlDocument by calling MSBuild's non-public solution wrapper
 * generator through reflection. Convert saves every generated project except the solution
 * metaproject to its own path on disk and keeps the metaproject text in memory. That text then
 * passes through FormatXml for tab indentation before it is loaded.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml;
using Microsoft.Build.Execution;

namespace BuildSidekick.ProjectDOM
{
    public class SolutionConverter
    {
        public static XmlDocument Convert(string solutionFile)
        {
            try
            {
                // Only a Microsoft.Build assembly already loaded in the current domain with
                // exactly this full name is searched; First throws if none is loaded, which lands
                // in the catch below.
                MethodInfo generateSolutionWrapper = AppDomain.CurrentDomain
                    .GetAssemblies()
                    .Where(assembly => assembly.FullName == "Microsoft.Build, Version=12.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")
                    .First()
                    .GetType("Microsoft.Build.Execution.ProjectInstance")
                    .GetMethod(
                    		"GenerateSolutionWrapper",
                    		BindingFlags.NonPublic | BindingFlags.Static);
                
                var result = (ProjectInstance[]) generateSolutionWrapper.Invoke(
                	null,
                	new object[] { solutionFile, null, null, null, null });

                StringBuilder b = new StringBuilder();
                foreach (ProjectInstance project in result)
                {
                	// The metaproject text is collected in memory as the document to return; other
                	// generated projects are written to their own FullPath.
                	if (project.FullPath.Contains("sln.metaproj")) {
                		project.ToProjectRootElement().Save(new StringWriter(b));
                    }
                    else
                    {
                        project.ToProjectRootElement().Save(project.FullPath);
                    }
                }

                string newContent = b.ToString();
                string formattedContent = FormatXml(newContent);

                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.PreserveWhitespace = true;
                doc.LoadXml(formattedContent);

                return doc;
            }
            catch (Exception e)
            {
                // Invoke wraps errors from the called method in a TargetInvocationException, so
                // its inner exception is the one passed on.
                throw new ProjectDOMException("Failed to convert solution", e.InnerException);
            }
        }

        private static string FormatXml(string xml)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(xml);
            MemoryStream memoryStream = new MemoryStream();
            XmlWriterSettings writerSettings = new XmlWriterSettings();
            writerSettings.OmitXmlDeclaration = true;
            writerSettings.IndentChars = ("\t");
            writerSettings.Indent = true;
            writerSettings.Encoding = Encoding.UTF8;
            XmlWriter writer = XmlWriter.Create(memoryStream, writerSettings);

            doc.Save(writer);
            writer.Flush();
            // Flush pushes buffered output into the stream, and the rewind lets the reader start
            // from the beginning rather than the end.
            memoryStream.Position = 0;
            StreamReader reader = new StreamReader(memoryStream);

            return reader.ReadToEnd();
        }
    }
}
