/*
 * Fetches a documentation topic from the content web service, transforms its XHTML with an
 * embedded XSLT and saves the result as an .htm file in a temp cache folder. It returns that
 * file's path, or an empty string on failure. The cache list is static and shared by all
 * instances, so a topic is served from disk only if this process wrote it and the file still
 * exists. Proxy settings come from the application configuration, and I/O errors during the call
 * are retried.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml;
using System.Xml.XPath;
using System.IO;
using System.Xml.Xsl;
using BuildSidekick.Configuration;
using BuildSidekick.MtpsService;
using System.ServiceModel;
using BuildSidekick.Core.Properties;

namespace BuildSidekick.Tools
{
    internal class MtpsService
    {
        /// <summary>
        /// Retry limit for IOException during the service call, which allows eleven attempts in
        /// total before giving up.
        /// </summary>
        private const int cTriesMaxCount = 10;
        /// <summary>
        /// Paths written by SaveToCache in this process; files left from earlier runs are not
        /// reused.
        /// </summary>
        private static List<string> _cache;

        static MtpsService()
        {
            _cache = new List<string>();
        }

        public string GetContent(string id, string locale, string version)
        {
            if (IsInCache(id))
                return GetCacheFileName(id);

            getContentRequest request = new getContentRequest();
            request.contentIdentifier = id;
            request.locale = locale;
            request.version = version;
            // Only the primary document in the Mtps.Xhtml format is requested, which is the one
            // GetXhtml later picks out.
            request.requestedDocuments = new requestedDocument[1];
            request.requestedDocuments[0] = new requestedDocument();
            request.requestedDocuments[0].type = documentTypes.primary;
            request.requestedDocuments[0].selector = @"Mtps.Xhtml";

            ContentServicePortTypeClient service = new ContentServicePortTypeClient();
            ApplicationConfiguration config = BuildSidekickConfiguration.Instance.ApplicationConfiguration;
            if (config.UseProxy)
            {
                // The endpoint binding is cast to BasicHttpBinding, and the proxy address is built
                // from the configured host and port.
                BasicHttpBinding binding = service.Endpoint.Binding as BasicHttpBinding;
                binding.ProxyAddress = new Uri(String.Format(@"http://{0}:{1}", config.ProxyHost, config.ProxyPort));
                // Turning off the default web proxy lets the explicit ProxyAddress take effect.
                binding.BypassProxyOnLocal = false;
                binding.UseDefaultWebProxy = false;
            }

            getContentResponse r = null;
            int triesCount = 0;
            while (true)
            {
                try
                {
                    r = service.GetContent(new appId(), request);
                }
                catch (System.IO.IOException)
                {
                    // The post-increment compares the old count, so failures 1 through 10 retry
                    // and the eleventh returns an empty string.
                    if (triesCount++ == cTriesMaxCount)
                        return String.Empty;
                    continue;
                }
                catch (Exception)
                {
                    // Any other error, such as a service fault or a timeout, ends at once with an
                    // empty result.
                    return String.Empty;
                }
                break;
            }
            if (r != null)
            {
                XmlElement xhtml = GetXhtml(r);
                if (xhtml != null)
                {
                    return SaveToCache(id, xhtml);
                }
            }
            return String.Empty;
        }

        private bool IsInCache(string id)
        {
            string fileName = GetCacheFileName(id);
            // Both checks are needed: a listed file may have been deleted from temp, and an
            // unlisted file on disk was not written by this process.
            return _cache.Contains(fileName) && File.Exists(GetCacheFileName(id));
        }

        private string GetCacheFileName(string id)
        {
            string cacheFolder = GetCacheFolder();
            // Colons cannot appear in Windows file names, so they are replaced; for example, id
            // a:b becomes a_b.htm.
            string fileName = Path.Combine(cacheFolder, id.Replace(':', '_') + @".htm");
            return Path.GetFullPath(fileName);
        }

        public static string GetCacheFolder()
        {
            String cacheFolder = Path.GetTempPath();
            cacheFolder = Path.Combine(cacheFolder, @"BuildSidekick");
            cacheFolder = Path.Combine(cacheFolder, @"Cache");
            if (!Directory.Exists(cacheFolder))
                Directory.CreateDirectory(cacheFolder);
            return cacheFolder;
        }

        private string SaveToCache(string id, XmlElement xhtml)
        {
            string fileName = GetCacheFileName(id);
            // The file is created before the transform runs, so a failed transform leaves a
            // partial file that is not added to the cache, and the exception reaches GetContent's
            // caller.
            XmlWriter writer = XmlWriter.Create(fileName);
            try
            {
                XslCompiledTransform xsl = GetTransform();
                XmlReader r = XmlReader.Create(new StringReader(xhtml.OuterXml));
                xsl.Transform(r, writer);
                _cache.Add(fileName);
            }
            finally
            {
                writer.Close();
            }
            return fileName;
        }

        private XmlElement GetXhtml(getContentResponse response)
        {
            return GetPrimaryDocument(response, @"Mtps.Xhtml");
        }

        private XmlElement GetPrimaryDocument( getContentResponse response, string format)
        {
            foreach (primary document in response.primaryDocuments)
            {
                // The format comparison ignores case, and the first matching document is returned.
                if (String.Compare(document.primaryFormat, format, true) == 0)
                {
                    return document.Any;
                }
            }
            return null;
        }

        private XslCompiledTransform GetTransform()
        {
            // The XSLT is compiled again from the embedded mtps resource on every save.
            XslCompiledTransform xslTransform = new XslCompiledTransform();
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.CloseInput = true;
            XmlReader r = XmlReader.Create(new StringReader(Resources.mtps),
                settings);
            xslTransform.Load(r);

            r.Close();
            return xslTransform;
        }
    }
}
