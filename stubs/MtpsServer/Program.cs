// Stand-in for the MSDN content web service that BuildSidekick/src/Tools/MtpsService.cs calls: serves its contract on loopback from a folder of documents.
//
// Usage: mono MtpsServer.exe <folder> [address]
//   <folder>   holds one file per content id, <contentIdentifier>.xml, whose root element is the
//              XHTML document of that id (the "Mtps.Xhtml" primary document).
//   [address]  the endpoint address, by default http://127.0.0.1:8731/ContentService (the address of
//              the client endpoint in BuildSidekick/app.config).
// GetContent answers with the primary document of the requested id; an id with no file is a fault.
// GetNavigationPaths, which the program does not call, is a fault.
// It prints one line when it listens and runs until it is killed.
using System;
using System.IO;
using System.Collections.Generic;
using System.ServiceModel;
using System.Threading;
using System.Xml;
using BuildSidekick.MtpsService;

namespace MtpsServer
{
    internal static class Program
    {
        internal const string DefaultAddress = "http://127.0.0.1:8731/ContentService";

        private static int Main(string[] args)
        {
            if (args.Length < 1 || args.Length > 2)
            {
                Console.Error.WriteLine("usage: mono MtpsServer.exe <folder> [address]   (default address " + DefaultAddress + ")");
                return 2;
            }
            string folder = Path.GetFullPath(args[0]);
            if (!Directory.Exists(folder))
            {
                Console.Error.WriteLine("MtpsServer: no such folder: " + folder);
                return 2;
            }
            string given = args.Length > 1 ? args[1] : DefaultAddress;
            Uri address;
            if (!Uri.TryCreate(given, UriKind.Absolute, out address) || address.Scheme != Uri.UriSchemeHttp)
            {
                Console.Error.WriteLine("MtpsServer: not an http address: " + given);
                return 2;
            }

            ServiceHost host = new ServiceHost(new ContentService(folder));
            // Exact: Mono's listener then binds the address given (the loopback one), not every interface.
            BasicHttpBinding binding = new BasicHttpBinding();
            binding.HostNameComparisonMode = HostNameComparisonMode.Exact;
            host.AddServiceEndpoint(typeof(ContentServicePortType), binding, address);
            try
            {
                host.Open();
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("MtpsServer: cannot listen at " + address + ": " + e.Message);
                return 1;
            }

            ManualResetEvent stop = new ManualResetEvent(false);
            Console.CancelKeyPress += delegate(object sender, ConsoleCancelEventArgs e) { e.Cancel = true; stop.Set(); };
            Console.WriteLine("MtpsServer listening at " + address + ", serving " + folder);
            stop.WaitOne();
            try { host.Close(TimeSpan.FromSeconds(2)); } catch (Exception) { host.Abort(); }
            return 0;
        }
    }

    /// <summary>
    /// The content service over a folder: one document per content id.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    internal class ContentService : ContentServicePortType
    {
        /// <summary>The only format the documents of the folder are in.</summary>
        internal const string XhtmlFormat = "Mtps.Xhtml";

        private readonly string _folder;

        public ContentService(string folder)
        {
            _folder = folder;
        }

        public GetContentResponse1 GetContent(GetContentRequest1 request)
        {
            getContentRequest r = request == null ? null : request.getContentRequest;
            if (r == null || String.IsNullOrEmpty(r.contentIdentifier))
                throw Fault("GetContent", "The request names no content identifier.");
            Log("GetContent " + r.contentIdentifier + " locale=" + r.locale + " version=" + r.version);

            XmlElement document = ReadDocument("GetContent", r.contentIdentifier);

            // Primary documents only, and only in the one format the folder has. No requested
            // documents means the primary document.
            List<primary> primaries = new List<primary>();
            bool wanted = r.requestedDocuments == null || r.requestedDocuments.Length == 0;
            if (r.requestedDocuments != null)
            {
                foreach (requestedDocument d in r.requestedDocuments)
                {
                    if (d != null && d.type == documentTypes.primary
                        && (String.IsNullOrEmpty(d.selector) || String.Compare(d.selector, XhtmlFormat, StringComparison.OrdinalIgnoreCase) == 0))
                        wanted = true;
                }
            }
            if (wanted)
                primaries.Add(new primary { primaryFormat = XhtmlFormat, Any = document });

            getContentResponse response = new getContentResponse();
            response.contentIdentifier = r.contentIdentifier;
            response.locale = r.locale;
            response.version = r.version;
            response.primaryDocuments = primaries.ToArray();
            return new GetContentResponse1(response);
        }

        /// <summary>Nothing calls the navigation operation of the contract, so this stand-in does not serve it.</summary>
        public GetNavigationPathsResponse1 GetNavigationPaths(GetNavigationPathsRequest1 request)
        {
            throw Fault("GetNavigationPaths", "This stand-in serves GetContent only.");
        }

        /// <summary>
        /// The root element of &lt;folder&gt;/&lt;id&gt;.xml; the name is matched exactly first, then
        /// ignoring case (content ids are GUIDs, written in either case). No file is a fault.
        /// </summary>
        private XmlElement ReadDocument(string operation, string id)
        {
            string path = FindFile(id);
            if (path == null)
                throw Fault(operation, "No content with the identifier '" + id + "'.");
            XmlDocument doc = new XmlDocument();
            doc.PreserveWhitespace = true;
            try
            {
                doc.Load(path);
            }
            catch (Exception e)
            {
                throw Fault(operation, "The document of '" + id + "' cannot be read: " + e.Message);
            }
            if (doc.DocumentElement == null)
                throw Fault(operation, "The document of '" + id + "' is empty.");
            return doc.DocumentElement;
        }

        private string FindFile(string id)
        {
            if (id.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || id.IndexOf('/') >= 0 || id.IndexOf('\\') >= 0 || id == "." || id == "..")
                return null;
            string exact = Path.Combine(_folder, id + ".xml");
            if (File.Exists(exact))
                return exact;
            foreach (string file in Directory.GetFiles(_folder, "*.xml"))
            {
                if (String.Compare(Path.GetFileNameWithoutExtension(file), id, StringComparison.OrdinalIgnoreCase) == 0)
                    return file;
            }
            return null;
        }

        private static FaultException<mtpsFaultDetailType> Fault(string operation, string message)
        {
            Log("fault: " + message);
            mtpsFaultDetailType detail = new mtpsFaultDetailType { eventId = operation, source = "MtpsServer", helpLink = String.Empty };
            return new FaultException<mtpsFaultDetailType>(detail, new FaultReason(message), new FaultCode("Client"),
                "urn:msdn-com:public-content-syndication/" + operation);
        }

        private static void Log(string line)
        {
            Console.Error.WriteLine(DateTime.Now.ToString("HH:mm:ss") + " " + line);
        }
    }
}
