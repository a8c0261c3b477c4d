using System;
using System.Diagnostics;
using System.Drawing;
using System.Net;
using System.Windows.Forms;
using BuildSidekick.ProjectDOM;
using WeifenLuo.WinFormsUI.Docking;

namespace BuildSidekick.Forms
{
    /// <summary>
    /// The Help tab: a WebBrowser showing the help page of the selected element (a help page cached
    /// by Tools.MtpsService, or a URL), or a short page saying why there is none. A line above the
    /// browser says what the tab shows, because a browser without an engine (Mono's, on machines
    /// without one) stays blank. FormMain decides what to show (FormMain.Help.cs); this pane only
    /// shows it and remembers it (Element, State, PagePath, Url, MessageText), so that what it was
    /// given can be read back.
    /// </summary>
    public class FormHelp : DockContent
    {
        private const string cTitle = "Help";
        private const string cMessagePageFormat =
            "<html><head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\" /><title>{0}</title>" +
            "<style type=\"text/css\">body {{ font-family: Verdana, Arial, sans-serif; font-size: 10pt; margin: 8px; }}</style>" +
            "</head><body><p>{1}</p></body></html>";

        private WebBrowser webBrowserHelp;
        private Label labelStatus;

        private BaseElement _element;
        private HelpTabState _state = HelpTabState.Empty;
        private string _pagePath;
        private string _url;
        private string _messageText;
        private string _documentText;

        public FormHelp()
        {
            InitializeComponent();
        }

        #region What the tab shows

        /// <summary>
        /// The element whose help the tab shows (or is loading); null when it shows nothing.
        /// </summary>
        internal BaseElement Element
        {
            get { return _element; }
        }

        internal HelpTabState State
        {
            get { return _state; }
        }

        /// <summary>
        /// The local file (a cached help page) the browser was sent to; null otherwise.
        /// </summary>
        internal string PagePath
        {
            get { return _pagePath; }
        }

        /// <summary>
        /// The address the browser was sent to (a file URI for PagePath, or the URL of a [Help(url,
        /// true)] or of a task's HelpUrl); null when the tab shows a message.
        /// </summary>
        internal string Url
        {
            get { return _url; }
        }

        /// <summary>
        /// The text of the message page shown (loading, no help, Local help unavailable); null when
        /// the browser was sent to a page.
        /// </summary>
        internal string MessageText
        {
            get { return _messageText; }
        }

        /// <summary>
        /// The HTML given to the browser as its DocumentText for a message (Mono's WebBrowser without
        /// an engine does not give it back).
        /// </summary>
        internal string DocumentText
        {
            get { return _documentText; }
        }

        /// <summary>
        /// The line above the browser.
        /// </summary>
        internal string StatusText
        {
            get { return labelStatus.Text; }
        }

        internal WebBrowser Browser
        {
            get { return webBrowserHelp; }
        }

        #endregion

        #region Showing

        /// <summary>
        /// Shows a help page from a local file (the cache of Tools.MtpsService).
        /// </summary>
        internal void ShowPage(BaseElement element, string path, string description)
        {
            Uri uri = new Uri(path);
            SetState(element, HelpTabState.Page, path, uri.AbsoluteUri, null, null, description);
            Navigate(uri);
        }

        /// <summary>
        /// Sends the browser to an address of the element's help (an absolute URL).
        /// </summary>
        internal void ShowUrl(BaseElement element, string url, string description)
        {
            Uri uri;
            if (!Uri.TryCreate(url, UriKind.Absolute, out uri))
            {
                throw new ArgumentException("Not an absolute address: " + url, "url");
            }
            SetState(element, HelpTabState.Page, uri.IsFile ? uri.LocalPath : null, url, null, null, description);
            Navigate(uri);
        }

        /// <summary>
        /// Shows a plain page with one message (the status line says the same).
        /// </summary>
        internal void ShowMessage(BaseElement element, HelpTabState state, string text)
        {
            string html = String.Format(cMessagePageFormat, WebUtility.HtmlEncode(cTitle), WebUtility.HtmlEncode(text));
            SetState(element, state, null, null, text, html, text);
            try
            {
                webBrowserHelp.DocumentText = html;
            }
            catch (Exception e)
            {
                Logger.TraceEvent(TraceEventType.Warning, "The Help tab could not show its message: " + e.Message);
            }
        }

        /// <summary>
        /// Shows nothing (no element selected, or the tab is hidden).
        /// </summary>
        internal void Clear()
        {
            if (_state == HelpTabState.Empty)
            {
                return;
            }
            SetState(null, HelpTabState.Empty, null, null, null, null, String.Empty);
            Navigate(new Uri("about:blank"));
        }

        private void SetState(BaseElement element, HelpTabState state, string pagePath, string url, string messageText, string documentText, string status)
        {
            _element = element;
            _state = state;
            _pagePath = pagePath;
            _url = url;
            _messageText = messageText;
            _documentText = documentText;
            labelStatus.Text = status ?? String.Empty;
            labelStatus.Visible = labelStatus.Text.Length > 0;
        }

        private void Navigate(Uri uri)
        {
            try
            {
                webBrowserHelp.Navigate(uri);
            }
            catch (Exception e)
            {
                // The browser's own failure (no engine, a refused address) leaves the status line
                // saying what should be shown.
                Logger.TraceEvent(TraceEventType.Warning, "The Help tab could not navigate to " + uri + ": " + e.Message);
            }
        }

        #endregion

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.webBrowserHelp = new WebBrowser();
            this.labelStatus = new Label();
            this.SuspendLayout();
            // 
            // webBrowserHelp
            // 
            this.webBrowserHelp.Dock = DockStyle.Fill;
            this.webBrowserHelp.IsWebBrowserContextMenuEnabled = false;
            this.webBrowserHelp.MinimumSize = new Size(20, 20);
            this.webBrowserHelp.Name = "webBrowserHelp";
            this.webBrowserHelp.ScriptErrorsSuppressed = true;
            this.webBrowserHelp.TabIndex = 1;
            // 
            // labelStatus
            // 
            this.labelStatus.AutoEllipsis = true;
            this.labelStatus.BackColor = SystemColors.Info;
            this.labelStatus.ForeColor = SystemColors.InfoText;
            this.labelStatus.Dock = DockStyle.Top;
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Padding = new Padding(4, 0, 4, 0);
            this.labelStatus.Size = new Size(608, 20);
            this.labelStatus.TabIndex = 0;
            this.labelStatus.TextAlign = ContentAlignment.MiddleLeft;
            this.labelStatus.Visible = false;
            // 
            // FormHelp
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(608, 437);
            this.CloseButton = false;
            this.CloseButtonVisible = false;
            this.HideOnClose = true;
            this.Controls.Add(this.webBrowserHelp);
            this.Controls.Add(this.labelStatus);
            this.Name = "FormHelp";
            this.TabText = cTitle;
            this.Text = cTitle;
            this.ResumeLayout(false);
        }

        #endregion
    }

    /// <summary>
    /// What the Help tab shows.
    /// </summary>
    internal enum HelpTabState
    {
        /// <summary>Nothing (no element).</summary>
        Empty,
        /// <summary>The help is being fetched.</summary>
        Loading,
        /// <summary>A help page (a cached file or a URL).</summary>
        Page,
        /// <summary>The element has no help, or it could not be fetched.</summary>
        NoHelp,
        /// <summary>The help source (the local Help 2 collection) is not available.</summary>
        SourceUnavailable
    }
}
