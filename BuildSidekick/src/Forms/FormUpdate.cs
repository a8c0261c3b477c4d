/*
 * Checks whether a newer version of the program is published, by reading a small XML document from
 * a configured address and comparing its version with the running assembly's. The dialog starts in
 * the Checking state. OnLoad starts one background thread that calls the static Check, which
 * returns an UpdateCheckResult instead of throwing, and the thread passes that result back through
 * BeginInvoke to ShowResult. ShowResult stores the result in _result, which the read-only
 * properties and the link handler read, and it sets the text, icon and link. Check, ReadDocument,
 * Normalize and FormatVersion get their inputs as arguments and touch no controls, which lets them
 * run off the UI thread.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using BuildSidekick.Configuration;

namespace BuildSidekick.Forms
{
    /// <summary>
    /// Check for updates. Reads a small version document from the update address (the
    /// "UpdateAddress" setting of the program's app.config, an http(s) or file URI):
    /// <code>&lt;Update&gt;&lt;Version&gt;3.1.0&lt;/Version&gt;&lt;Url&gt;http://…&lt;/Url&gt;&lt;/Update&gt;</code>
    /// Url is optional and may be relative to the update address. The document is read on a
    /// background thread with a timeout, through the proxy of the settings when UseProxy is on
    /// (directly otherwise), and its version is compared with AssemblyInfo.AssemblyVersion. The
    /// dialog then says that the program is up to date, or which version is available and where
    /// (a link), or that the document could not be read and why.
    /// </summary>
    public class FormUpdate : BaseDialog
    {
        #region Constants

        /// <summary>
        /// The appSettings key of the update address.
        /// </summary>
        internal const string cUpdateAddressKey = "UpdateAddress";
        /// <summary>
        /// This timeout is applied to the request as a whole and, for HTTP, also to each read and
        /// write: 15000 ms, which is 15 seconds.
        /// </summary>
        private const int cTimeoutMs = 15000;
        /// <summary>
        /// 64 KiB, that is 65536 bytes. A longer response aborts the read.
        /// </summary>
        private const int cMaxDocumentLength = 64 * 1024;
        /// <summary>
        /// These are absolute paths from the document root. A root element other than Update yields
        /// no version and therefore a Failed result.
        /// </summary>
        private const string cVersionPath = "/Update/Version";
        private const string cUrlPath = "/Update/Url";

        private const string cTitle = "Check for Updates";
        private const string cMessageChecking = "Looking for a newer version of {0}...";
        private const string cMessageUpToDate = "{0} {1} is up to date. No newer version is available.";
        private const string cMessageAvailable = "A new version of {0} is available: {1} (this is {2}).";
        private const string cMessageDownloadFrom = "Download it from:";
        private const string cMessageFailed = "The update information could not be read from {0}:\r\n{1}";
        private const string cErrorNoAddress = "no update address is configured (the \"" + cUpdateAddressKey + "\" setting of the program's configuration file).";
        private const string cErrorBadAddress = "it is not an http, https or file address.";
        private const string cErrorProxy = "Use Proxy is on, but the proxy host or port is not set in the options.";
        private const string cErrorNoVersion = "the document names no valid version (<Update><Version>…</Version></Update>).";
        private const string cErrorTooLarge = "the document is larger than {0} bytes.";
        private const string cErrorLinkNotOpened = "The address could not be opened.";
        private const string cButtonClose = "Close";

        #endregion

        /// <summary>
        /// What the dialog shows.
        /// </summary>
        internal enum UpdateCheckState
        {
            /// <summary>
            /// The initial state, shown until the background read reports back.
            /// </summary>
            Checking,
            UpToDate,
            Available,
            /// <summary>
            /// The address was unusable or the read or parsing failed. Error holds the reason.
            /// </summary>
            Failed
        }

        /// <summary>
        /// The outcome of one read of the version document.
        /// </summary>
        internal sealed class UpdateCheckResult
        {
            /// <summary>
            /// Check sets AvailableVersion only for Available. It sets DownloadUrl only when a
            /// usable Url is also present, and Error only for Failed.
            /// </summary>
            public UpdateCheckState State;
            public Version AvailableVersion;
            public string DownloadUrl;
            public string Error;
        }

        #region Fields

        private readonly string _address;
        /// <summary>
        /// The initial value is the Checking state, so the waiting text shows until the thread
        /// reports. ShowResult replaces the whole object.
        /// </summary>
        private UpdateCheckResult _result = new UpdateCheckResult { State = UpdateCheckState.Checking };
        /// <summary>
        /// Guards StartCheck so that a second call starts no second thread.
        /// </summary>
        private bool _started;

        private PictureBox pictureBoxIcon;
        private Label labelStatus;
        private Label labelDownload;
        private LinkLabel linkLabelDownload;
        private Button buttonClose;

        #endregion

        /// <summary>
        /// Reads the update address from the program's configuration file.
        /// </summary>
        public FormUpdate()
            : this(ReadConfiguredAddress())
        {
        }

        /// <summary>
        /// Reads the version document from the given address.
        /// </summary>
        internal FormUpdate(string address)
        {
            // A null or blank address is kept as it is. Check turns it into a Failed result, so
            // the constructor does not throw.
            _address = address;
            InitializeComponent();
            // The Checking text is shown before the form appears, so the status label is never
            // empty.
            ShowResult(_result);
        }

        #region Properties (for the owner and for tests)

        internal string UpdateAddress
        {
            get { return _address; }
        }

        internal UpdateCheckState State
        {
            get { return _result.State; }
        }

        internal Version AvailableVersion
        {
            get { return _result.AvailableVersion; }
        }

        internal string DownloadUrl
        {
            get { return _result.DownloadUrl; }
        }

        internal string StatusText
        {
            get { return labelStatus.Text; }
        }

        internal string LinkText
        {
            // Empty whenever the link is hidden, which is every state except Available with a
            // download URL.
            get { return linkLabelDownload.Visible ? linkLabelDownload.Text : String.Empty; }
        }

        /// <summary>
        /// The product name of AssemblyInfo, "BuildSidekick" when it names none (also the main window's and FormAbout's).
        /// </summary>
        internal static string ProductName
        {
            get
            {
                string product = AssemblyInfo.AssemblyProduct;
                // An empty or missing product name falls back to the fixed name.
                return String.IsNullOrEmpty(product) ? "BuildSidekick" : product;
            }
        }

        #endregion

        #region Layout

        private void InitializeComponent()
        {
            pictureBoxIcon = new PictureBox();
            labelStatus = new Label();
            labelDownload = new Label();
            linkLabelDownload = new LinkLabel();
            buttonClose = new Button();
            SuspendLayout();

            pictureBoxIcon.Location = new Point(12, 12);
            pictureBoxIcon.Size = new Size(32, 32);
            pictureBoxIcon.SizeMode = PictureBoxSizeMode.StretchImage;
            pictureBoxIcon.Image = SystemIcons.Information.ToBitmap();
            pictureBoxIcon.Name = "pictureBoxIcon";

            labelStatus.Location = new Point(56, 12);
            labelStatus.Size = new Size(392, 64);
            labelStatus.Name = "labelStatus";

            labelDownload.Location = new Point(56, 80);
            labelDownload.Size = new Size(392, 18);
            labelDownload.Name = "labelDownload";
            labelDownload.Text = cMessageDownloadFrom;

            linkLabelDownload.Location = new Point(56, 100);
            linkLabelDownload.Size = new Size(392, 34);
            linkLabelDownload.Name = "linkLabelDownload";
            linkLabelDownload.LinkClicked += LinkLabelDownload_LinkClicked;

            buttonClose.Text = cButtonClose;
            buttonClose.Location = new Point(373, 144);
            buttonClose.Size = new Size(75, 23);
            buttonClose.DialogResult = DialogResult.OK;
            buttonClose.Name = "buttonClose";

            ClientSize = new Size(460, 179);
            Controls.AddRange(new Control[] { pictureBoxIcon, labelStatus, labelDownload, linkLabelDownload, buttonClose });
            AcceptButton = buttonClose;
            CancelButton = buttonClose;
            Text = cTitle;
            Name = "FormUpdate";
            ResumeLayout(false);
        }

        #endregion

        #region Checking

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The check starts on load rather than in the constructor, because BeginInvoke needs
            // the window handle, which exists by the time Load is raised.
            StartCheck();
        }

        /// <summary>
        /// Starts the read on a background thread (once); the result comes back through
        /// BeginInvoke, and is dropped if the dialog has closed meanwhile.
        /// </summary>
        private void StartCheck()
        {
            if (_started)
            {
                return;
            }
            _started = true;

            // The settings and the current version are copied into locals here on the UI thread,
            // so the worker reads no configuration or form objects.
            ApplicationConfiguration settings = BuildSidekickConfiguration.Instance.ApplicationConfiguration;
            string address = _address;
            bool useProxy = settings.UseProxy;
            string proxyHost = settings.ProxyHost;
            int proxyPort = settings.ProxyPort;
            Version current = AssemblyInfo.AssemblyVersion;

            Thread thread = new Thread(delegate()
                {
                    // This call can block for up to the timeout on each network step. Running it
                    // on this thread keeps the dialog responsive meanwhile.
                    UpdateCheckResult result = Check(address, current, useProxy, proxyHost, proxyPort, cTimeoutMs);
                    try
                    {
                        // The dialog may have closed during the read. BeginInvoke on a disposed
                        // form or one without a handle would throw, so the result is dropped
                        // instead.
                        if (!IsDisposed && IsHandleCreated)
                        {
                            BeginInvoke(new MethodInvoker(delegate
                                {
                                    // This is checked again on the UI thread, because the form can
                                    // close between posting the delegate and running it.
                                    if (!IsDisposed)
                                    {
                                        ShowResult(result);
                                    }
                                }));
                        }
                    }
                    catch (InvalidOperationException)
                    {
                        // The dialog closed while the document was read (ObjectDisposedException
                        // derives from it too).
                    }
                });
            // A background thread does not keep the process alive if the program exits during the
            // read.
            thread.IsBackground = true;
            thread.Name = "Update check";
            thread.Start();
        }

        /// <summary>
        /// Reads the version document and compares its version with the current one. Never
        /// throws: a failure is a result with State Failed and the reason in Error.
        /// </summary>
        internal static UpdateCheckResult Check(string address, Version current, bool useProxy, string proxyHost, int proxyPort, int timeoutMs)
        {
            try
            {
                // A null, empty or all-space address gives the no-address failure without any
                // network access.
                if (String.IsNullOrWhiteSpace(address))
                {
                    return Failure(cErrorNoAddress);
                }
                Uri uri;
                // Only absolute http, https and file URIs pass. A relative path or an ftp address
                // ends in the bad-address failure.
                if (!Uri.TryCreate(address.Trim(), UriKind.Absolute, out uri)
                    || (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps && uri.Scheme != Uri.UriSchemeFile))
                {
                    return Failure(cErrorBadAddress);
                }

                XmlDocument document = ReadDocument(uri, useProxy, proxyHost, proxyPort, timeoutMs);
                XmlNode versionNode = document.SelectSingleNode(cVersionPath);
                Version available;
                // A missing Version element, or text that Version.TryParse rejects such as "3" or
                // "v3.1", is a failure, not an up-to-date answer.
                if (versionNode == null || !Version.TryParse(versionNode.InnerText.Trim(), out available))
                {
                    return Failure(cErrorNoVersion);
                }

                UpdateCheckResult result = new UpdateCheckResult();
                if (Normalize(available) > Normalize(current))
                {
                    result.State = UpdateCheckState.Available;
                    result.AvailableVersion = available;
                    XmlNode urlNode = document.SelectSingleNode(cUrlPath);
                    Uri url;
                    // The Url text is resolved against the document's address, so a relative
                    // "setup.exe" points into the same folder as the document, while an absolute
                    // Url is used as it is. A missing, blank or unresolvable Url leaves
                    // DownloadUrl null.
                    if (urlNode != null && urlNode.InnerText.Trim().Length > 0 && Uri.TryCreate(uri, urlNode.InnerText.Trim(), out url))
                    {
                        result.DownloadUrl = url.AbsoluteUri;
                    }
                }
                else
                {
                    result.State = UpdateCheckState.UpToDate;
                }
                return result;
            }
            catch (Exception e)
            {
                // Offline, refused, timed out, not found, not XML, …: the reason is shown.
                Logger.TraceEvent(TraceEventType.Warning, String.Format(cMessageFailed, address, e.Message));
                // e.Message becomes the reason shown, including the proxy and size messages that
                // ReadDocument throws.
                return Failure(e.Message);
            }
        }

        private static UpdateCheckResult Failure(string error)
        {
            return new UpdateCheckResult { State = UpdateCheckState.Failed, Error = error };
        }

        private static XmlDocument ReadDocument(Uri uri, bool useProxy, string proxyHost, int proxyPort, int timeoutMs)
        {
            // WebRequest.Create picks the request type by scheme. A file URI does not give an
            // HttpWebRequest, so the HTTP-only settings below are skipped for it.
            WebRequest request = WebRequest.Create(uri);
            request.Timeout = timeoutMs;
            HttpWebRequest httpRequest = request as HttpWebRequest;
            if (httpRequest != null)
            {
                httpRequest.ReadWriteTimeout = timeoutMs;
                // The user agent is the product name and formatted version, for example
                // "BuildSidekick/3.1.0".
                httpRequest.UserAgent = ProductName + "/" + FormatVersion(AssemblyInfo.AssemblyVersion);
                if (useProxy)
                {
                    // An incomplete proxy setting ends the check with an error instead of falling
                    // back to a direct connection.
                    if (String.IsNullOrWhiteSpace(proxyHost) || proxyPort <= 0)
                    {
                        throw new InvalidOperationException(cErrorProxy);
                    }
                    httpRequest.Proxy = new WebProxy(proxyHost.Trim(), proxyPort);
                }
                else
                {
                    // Use Proxy off means a direct connection, whatever the system proxy is.
                    httpRequest.Proxy = null;
                }
            }

            byte[] content;
            using (WebResponse response = request.GetResponse())
            using (Stream stream = response.GetResponseStream())
            using (MemoryStream buffer = new MemoryStream())
            {
                // The response is read in 4096-byte chunks and checked after each one, so at most
                // one chunk beyond the 64 KiB limit is buffered before the read aborts.
                byte[] chunk = new byte[4096];
                int read;
                while ((read = stream.Read(chunk, 0, chunk.Length)) > 0)
                {
                    buffer.Write(chunk, 0, read);
                    if (buffer.Length > cMaxDocumentLength)
                    {
                        // The exception reaches Check, which turns it into a Failed result.
                        throw new InvalidDataException(String.Format(cErrorTooLarge, cMaxDocumentLength));
                    }
                }
                content = buffer.ToArray();
            }

            // DTDs are refused and no resolver is set on either the reader or the document, so
            // loading uses only the downloaded bytes and fetches nothing else.
            XmlReaderSettings readerSettings = new XmlReaderSettings();
            readerSettings.DtdProcessing = DtdProcessing.Prohibit;
            readerSettings.XmlResolver = null;
            XmlDocument document = new XmlDocument();
            document.XmlResolver = null;
            using (XmlReader reader = XmlReader.Create(new MemoryStream(content), readerSettings))
            {
                document.Load(reader);
            }
            return document;
        }

        /// <summary>
        /// Missing parts count as 0, so that 3.1 equals 3.1.0.0.
        /// </summary>
        private static Version Normalize(Version version)
        {
            // A null version counts as 0.0.0.0.
            if (version == null)
            {
                return new Version(0, 0, 0, 0);
            }
            // Version reports -1 for an unspecified build or revision, and Math.Max turns that
            // into 0. For example, new Version(3, 1) becomes 3.1.0.0.
            return new Version(version.Major, version.Minor, Math.Max(version.Build, 0), Math.Max(version.Revision, 0));
        }

        /// <summary>
        /// 3.0.0.0 shows as 3.0.0; a revision other than 0 is kept.
        /// </summary>
        internal static string FormatVersion(Version version)
        {
            Version normal = Normalize(version);
            return normal.Revision > 0 ? normal.ToString() : normal.ToString(3);
        }

        private static string ReadConfiguredAddress()
        {
            try
            {
                // A missing key returns null, which Check reports as no address configured.
                return ConfigurationManager.AppSettings[cUpdateAddressKey];
            }
            catch (ConfigurationErrorsException e)
            {
                // A malformed configuration file is logged and treated as no address.
                Logger.TraceEvent(TraceEventType.Warning, e.Message);
                return null;
            }
        }

        #endregion

        #region Showing the result

        private void ShowResult(UpdateCheckResult result)
        {
            // The result is stored first, so the properties and the link handler read the result
            // that is shown.
            _result = result;
            string current = FormatVersion(AssemblyInfo.AssemblyVersion);
            bool link = false;
            switch (result.State)
            {
                case UpdateCheckState.Checking:
                    labelStatus.Text = String.Format(cMessageChecking, ProductName);
                    break;
                case UpdateCheckState.UpToDate:
                    labelStatus.Text = String.Format(cMessageUpToDate, ProductName, current);
                    break;
                case UpdateCheckState.Available:
                    labelStatus.Text = String.Format(cMessageAvailable, ProductName, FormatVersion(result.AvailableVersion), current);
                    // The link appears only when there is a resolved download URL. Without one,
                    // the dialog still names the new version.
                    link = result.DownloadUrl != null;
                    break;
                default:
                    // Failed, and any other state, shows the address (or "(none)" when it is
                    // blank) together with the reason.
                    labelStatus.Text = String.Format(cMessageFailed, String.IsNullOrWhiteSpace(_address) ? "(none)" : _address, result.Error);
                    break;
            }

            // The warning icon is used only for Failed. Checking, UpToDate and Available show the
            // information icon.
            pictureBoxIcon.Image = (result.State == UpdateCheckState.Failed ? SystemIcons.Warning : SystemIcons.Information).ToBitmap();
            labelDownload.Visible = link;
            linkLabelDownload.Visible = link;
            if (link)
            {
                linkLabelDownload.Text = result.DownloadUrl;
                // Only web addresses open in the browser; anything else is shown as text.
                Uri url = new Uri(result.DownloadUrl);
                // DownloadUrl was produced by Uri.AbsoluteUri in Check, so parsing it again
                // succeeds. A file or other non-web scheme gets an empty link area, so its text
                // shows but cannot be clicked.
                bool web = url.Scheme == Uri.UriSchemeHttp || url.Scheme == Uri.UriSchemeHttps;
                linkLabelDownload.LinkArea = web ? new LinkArea(0, result.DownloadUrl.Length) : new LinkArea(0, 0);
            }
        }

        private void LinkLabelDownload_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // The URL is handed to the shell to open. Any failure is shown in an error box
                // instead of escaping the click handler.
                Process.Start(_result.DownloadUrl);
                // The link is marked as visited only when opening it succeeded.
                linkLabelDownload.LinkVisited = true;
            }
            catch (Exception ex)
            {
                MessageBoxUtils.ShowErrorMessage(this, cErrorLinkNotOpened, ex);
            }
        }

        #endregion
    }
}
