/*
 * Exercises the update check dialog against a loopback HTTP server or a local file, the main
 * window's automatic check, Help > About and Help > Register. Each test starts and ends with the
 * update and proxy settings reset and saved, so the shared configuration singleton carries nothing
 * from one test into the next. LoopbackServer answers each connection on a background thread with
 * the body registered for the requested path and records every request line, which lets a test
 * tell a direct request from one sent through a proxy. Tests drive the dialogs by pumping the
 * message loop until the check leaves Checking, and modal boxes are answered by ModalAnswerer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using BuildSidekick.Configuration;
using BuildSidekick.Forms;
using Xunit;
using static BuildSidekick.Tests.WindowHelpers;

namespace BuildSidekick.Tests
{
	/// <summary>
	/// A loopback HTTP server for the version document: answers every request with the body its
	/// path maps to, or 404, and records the request lines (a request sent through a proxy names
	/// the absolute address).
	/// </summary>
	internal sealed class LoopbackServer : IDisposable
	{
		private readonly TcpListener _listener;
		/// <summary>
		/// Keyed on the path part of the address; locked because the test thread adds entries while
		/// the serving thread reads them.
		/// </summary>
		private readonly Dictionary<string, string> _documents = new Dictionary<string, string>();

		/// <summary>
		/// Filled under its lock by the serving thread; tests read it only after the dialog's check
		/// has finished.
		/// </summary>
		public readonly List<string> RequestLines = new List<string>();

		public LoopbackServer()
		{
			// Port 0 lets the system pick a free port, which Port reads back; Start comes before
			// the thread so AcceptTcpClient has a listening socket.
			_listener = new TcpListener(IPAddress.Loopback, 0);
			_listener.Start();
			Thread thread = new Thread(Serve);
			// A background thread does not keep the test process alive; it is never joined and
			// ends when Dispose stops the listener.
			thread.IsBackground = true;
			thread.Start();
		}

		public int Port
		{
			get { return ((IPEndPoint)_listener.LocalEndpoint).Port; }
		}

		public string Address(string path)
		{
			return "http://127.0.0.1:" + Port + path;
		}

		/// <summary>
		/// Serves the body at the path (matched on the path of the requested address).
		/// </summary>
		public void Add(string path, string body)
		{
			lock (_documents)
			{
				_documents[path] = body;
			}
		}

		private void Serve()
		{
			try
			{
				// One connection at a time: each is answered and closed before the next is
				// accepted.
				while (true)
				{
					using (TcpClient client = _listener.AcceptTcpClient())
					using (NetworkStream stream = client.GetStream())
					{
						StreamReader reader = new StreamReader(stream, Encoding.ASCII);
						// For example "GET /version.xml HTTP/1.1"; a connection closed before
						// sending anything gives null, taken as empty.
						string requestLine = reader.ReadLine() ?? String.Empty;
						// Skips the header lines up to the blank line that ends them, or the end
						// of the stream.
						while (!String.IsNullOrEmpty(reader.ReadLine()))
						{
						}
						lock (RequestLines)
						{
							RequestLines.Add(requestLine);
						}
						string[] parts = requestLine.Split(' ');
						// A request line with no second field falls back to the root path.
						string path = parts.Length > 1 ? parts[1] : "/";
						Uri absolute;
						if (Uri.TryCreate(path, UriKind.Absolute, out absolute))
						{
							path = absolute.AbsolutePath;
						}
						string body;
						bool found;
						lock (_documents)
						{
							found = _documents.TryGetValue(path, out body);
						}
						// Content-Length is taken from the UTF-8 bytes, not from the character
						// count of the body.
						byte[] content = Encoding.UTF8.GetBytes(found ? body : "not found");
						// Connection: close tells the client not to reuse the connection, matching
						// the loop closing it after one answer.
						byte[] head = Encoding.ASCII.GetBytes((found ? "HTTP/1.1 200 OK" : "HTTP/1.1 404 Not Found") +
							"\r\nContent-Type: text/xml\r\nContent-Length: " + content.Length + "\r\nConnection: close\r\n\r\n");
						stream.Write(head, 0, head.Length);
						stream.Write(content, 0, content.Length);
						stream.Flush();
					}
				}
			}
			catch (Exception)
			{
				// Stopped.
			}
		}

		public void Dispose()
		{
			// Stopping the listener makes the blocked AcceptTcpClient throw, and Serve's catch
			// ends the loop.
			_listener.Stop();
		}
	}

	/// <summary>
	/// Check for updates (FormUpdate against a loopback server or a file), the automatic check of
	/// the main window, Register and About.
	/// </summary>
	[Collection(ProjectDomCollection.Name)]
	public class UpdateTests : IDisposable
	{
		/// <summary>
		/// Formatted by FormUpdate itself, so assertions compare against the same text the dialog
		/// shows for the running version.
		/// </summary>
		private static readonly string cCurrent = FormUpdate.FormatVersion(AssemblyInfo.AssemblyVersion);

		public UpdateTests()
		{
			TestEnvironment.Ensure();
			BuildSidekickConfiguration.Load();
			// The automatic check is off here so that no update dialog opens when a test shows the
			// main window.
			SetSettings(false, String.Empty, false, String.Empty, 0);
		}

		public void Dispose()
		{
			SetSettings(false, String.Empty, false, String.Empty, 0);
		}

		#region Helpers

		private static ApplicationConfiguration Settings
		{
			get { return BuildSidekickConfiguration.Instance.ApplicationConfiguration; }
		}

		private static void SetSettings(bool autoCheck, string previousCheck, bool useProxy, string proxyHost, ushort proxyPort)
		{
			Settings.AutoCheckForUpdates = autoCheck;
			// Kept at 30 so that a previous check 30 days back makes the automatic check due.
			Settings.DaysBetweenChecks = 30;
			Settings.PreviousUpdateCheck = previousCheck;
			Settings.UseProxy = useProxy;
			Settings.ProxyHost = proxyHost;
			Settings.ProxyPort = proxyPort;
			// Writes user.config, which the tests load again through UserConfigPath to see what
			// was persisted.
			BuildSidekickConfiguration.Instance.Save();
		}

		private static string UserConfigPath
		{
			get { return Path.Combine(BuildSidekickConfiguration.GetConfigFolder(), "user.config"); }
		}

		private static string Document(string version, string url = null)
		{
			// Document("3.1.0", "/download/x.zip") gives the XML declaration, then
			// <Update><Version>3.1.0</Version><Url>/download/x.zip</Url></Update>; a null url
			// leaves out the Url element.
			return "<?xml version=\"1.0\"?><Update><Version>" + version + "</Version>" +
				(url == null ? String.Empty : "<Url>" + url + "</Url>") + "</Update>";
		}

		/// <summary>
		/// Shows the dialog for the address and waits until it has read the document.
		/// </summary>
		private static FormUpdate CheckAt(string address)
		{
			FormUpdate form = new FormUpdate(address);
			form.Show();
			// Fails the test if the state is still Checking after 30 seconds; the shown form goes
			// to the caller, who disposes it.
			Assert.True(PumpUntil(() => form.State != FormUpdate.UpdateCheckState.Checking, 30000), "the check did not finish");
			return form;
		}

		private static void ClickHelpCommand(FormMain form, string name)
		{
			// PerformClick runs the handler at once, so any dialog it opens must already have a
			// live ModalAnswerer to close it.
			ToolStripMenuItem help = (ToolStripMenuItem)form.MainMenuStrip.Items["helpToolStripMenuItem"];
			help.DropDownItems[name].PerformClick();
		}

		#endregion

		[Fact]
		public void HigherVersion_SaysAvailable_WithTheLink()
		{
			using (LoopbackServer server = new LoopbackServer())
			{
				// The Url is relative, so the assertion below shows it resolved against the
				// server's address.
				server.Add("/version.xml", Document("3.1.0", "/download/BuildSidekick-3.1.0.zip"));
				using (FormUpdate form = CheckAt(server.Address("/version.xml")))
				{
					Assert.Equal(FormUpdate.UpdateCheckState.Available, form.State);
					Assert.Contains("available: 3.1.0 (this is " + cCurrent + ")", form.StatusText);
					// A relative Url is resolved against the update address.
					Assert.Equal(server.Address("/download/BuildSidekick-3.1.0.zip"), form.DownloadUrl);
					Assert.Equal(form.DownloadUrl, form.LinkText);
				}
				// Use Proxy is off: a direct request.
				Assert.Equal("GET /version.xml HTTP/1.1", server.RequestLines.Single());
			}
		}

		[Fact]
		public void EqualVersion_SaysUpToDate()
		{
			string file = Path.Combine(TestEnvironment.NewFolder(), "version.xml");
			File.WriteAllText(file, Document(cCurrent, "http://127.0.0.1/never-shown"));
			// A file URI reads the document without any server.
			using (FormUpdate form = CheckAt(new Uri(file).AbsoluteUri))
			{
				Assert.Equal(FormUpdate.UpdateCheckState.UpToDate, form.State);
				Assert.Contains(cCurrent + " is up to date", form.StatusText);
				Assert.Equal(String.Empty, form.LinkText);
			}
			// 3.0 is the same version as 3.0.0.0.
			File.WriteAllText(file, Document(AssemblyInfo.AssemblyVersion.ToString(2)));
			// ToString(2) gives the major and minor parts only, e.g. "3.0".
			using (FormUpdate form = CheckAt(new Uri(file).AbsoluteUri))
			{
				Assert.Equal(FormUpdate.UpdateCheckState.UpToDate, form.State);
			}
		}

		[Fact]
		public void MissingDocument_SaysTheReadFailed()
		{
			using (LoopbackServer server = new LoopbackServer())
			{
				string address = server.Address("/missing.xml");
				using (FormUpdate form = CheckAt(address))
				{
					Assert.Equal(FormUpdate.UpdateCheckState.Failed, form.State);
					Assert.Contains("could not be read from " + address, form.StatusText);
					Assert.Contains("404", form.StatusText);
				}
			}
			// No address at all fails before anything is requested.
			using (FormUpdate form = CheckAt(null))
			{
				Assert.Equal(FormUpdate.UpdateCheckState.Failed, form.State);
				Assert.Contains("no update address is configured", form.StatusText);
			}
		}

		[Fact]
		public void UseProxy_SendsTheRequestThroughTheProxy()
		{
			using (LoopbackServer proxy = new LoopbackServer())
			{
				proxy.Add("/version.xml", Document("4.0"));
				// The proxy port is this server's port, so it receives the request in absolute
				// form; the .invalid host is never resolved.
				SetSettings(false, String.Empty, true, "127.0.0.1", (ushort)proxy.Port);
				using (FormUpdate form = CheckAt("http://updates.buildsidekick.invalid/version.xml"))
				{
					Assert.Equal(FormUpdate.UpdateCheckState.Available, form.State);
					Assert.Contains("available: 4.0.0", form.StatusText);
				}
				Assert.Equal("GET http://updates.buildsidekick.invalid/version.xml HTTP/1.1", proxy.RequestLines.Single());

				// Use Proxy on without a port: said, and nothing is sent.
				SetSettings(false, String.Empty, true, "127.0.0.1", 0);
				using (FormUpdate form = CheckAt("http://updates.buildsidekick.invalid/version.xml"))
				{
					Assert.Equal(FormUpdate.UpdateCheckState.Failed, form.State);
					Assert.Contains("proxy host or port is not set", form.StatusText);
				}
				// Still the single line from the first check: the second check sent nothing.
				Assert.Single(proxy.RequestLines);
			}
		}

		[Fact]
		public void AutomaticCheck_RunsWhenDue_AndNotAgainTheSameDay()
		{
			string today = DateTime.Today.ToString("yyyy-MM-dd");
			// Previous check 30 days ago with DaysBetweenChecks of 30 makes the check due at
			// startup.
			SetSettings(true, DateTime.Today.AddDays(-30).ToString("yyyy-MM-dd"), false, String.Empty, 0);
			// The dialog comes after the delay (its address is the testhost's setting, so what it
			// says does not matter here); it is closed once its check has finished.
			List<string> updates = new List<string>();
			// Answering None keeps the dialog open and asks again on the next tick, until the
			// check has finished and the result is recorded.
			using (new ModalAnswerer(DialogResult.OK, dialog =>
				{
					FormUpdate update = (FormUpdate)dialog;
					if (update.State == FormUpdate.UpdateCheckState.Checking)
					{
						return DialogResult.None;
					}
					updates.Add(update.State + ": " + update.StatusText);
					return DialogResult.OK;
				}))
			{
				FormMain form = ShowMain(null);
				try
				{
					// Waits for the start-up delay plus the check itself.
					Assert.True(PumpUntil(() => updates.Count > 0, FormMain.cUpdateCheckDelayMs + 30000), "no update dialog");
					Assert.Equal(today, Settings.PreviousUpdateCheck);
					XmlDocument saved = new XmlDocument();
					saved.Load(UserConfigPath);
					// The date is written to user.config, not only kept in memory.
					Assert.Equal(today, saved.SelectSingleNode("//ApplicationConfiguration/PreviousUpdateCheck").InnerText);
				}
				finally
				{
					CloseMain(form);
				}

				// The next start the same day: no check.
				form = ShowMain(null);
				try
				{
					Assert.Equal(today, Settings.PreviousUpdateCheck);
					// The outcome is ignored: this pumps long enough for a second dialog to
					// appear, and the assertion below proves none did.
					PumpUntil(() => updates.Count > 1, FormMain.cUpdateCheckDelayMs + 1000);
					Assert.Single(updates);
				}
				finally
				{
					CloseMain(form);
				}
			}
		}

		[Fact]
		public void HelpAbout_ShowsProductVersionAndTrialState()
		{
			Program.AppMode = AppMode.Trial;
			List<string> shown = new List<string>();
			FormMain main = ShowMain(null);
			try
			{
				// Created after ShowMain, so this answerer is the newest non-fallback one and
				// answers About instead of the fallback.
				using (new ModalAnswerer(DialogResult.OK, dialog =>
					{
						FormAbout about = (FormAbout)dialog;
						shown.AddRange(new[] { about.ProductText, about.VersionText, about.RegistrationText });
						return DialogResult.OK;
					}))
				{
					ClickHelpCommand(main, "aboutToolStripMenuItem");
				}
			}
			finally
			{
				CloseMain(main);
			}
			// Three texts show the About dialog was answered exactly once.
			Assert.Equal(3, shown.Count);
			// The product and version that Directory.Build.props gives the build.
			Assert.Equal("BuildSidekick", shown[0]);
			Assert.Equal("Version 3.0.0", shown[1]);
			// The number of days left is not fixed, so it is matched by pattern.
			Assert.Matches(@"^Unregistered trial: \d+ day\(s\) left\.", shown[2]);
		}

		[Fact]
		public void Register_StoresTheLicence_NextStartStillUnregistered()
		{
			// A licence file whose signature is not a signature of anything.
			string data = Convert.ToBase64String(Encoding.UTF8.GetBytes("Test User\n\n\nTest Company\n\n\n3.0"));
			string signature = Convert.ToBase64String(new byte[256]);
			string file = Path.Combine(TestEnvironment.NewFolder(), "licence.xml");
			File.WriteAllText(file, "<License><Data>" + data + "</Data><Signature>" + signature + "</Signature></License>");

			FormMain form = ShowMain(null);
			try
			{
				// Help > Register, its file dialog answered with the licence file.
				using (ModalAnswerer answerer = new ModalAnswerer(DialogResult.OK).OpenFiles(file))
				{
					// The file dialog takes the queued licence file; FilesLeft of 0 shows it was
					// used, and exactly one message box follows.
					ClickHelpCommand(form, "registerToolStripMenuItem");
					Assert.Equal(0, answerer.FilesLeft);
					Assert.Contains("takes effect the next time", Assert.Single(answerer.Messages));
				}
				XmlDocument saved = new XmlDocument();
				saved.Load(UserConfigPath);
				// The licence data and signature are stored in user.config unchanged.
				Assert.Equal(data, saved.SelectSingleNode("//License/Data").InnerText);
				Assert.Equal(signature, saved.SelectSingleNode("//License/Signature").InnerText);

				// The next start reads the stored licence, and the check rejects it.
				BuildSidekickConfiguration.LoadLicense();
				Assert.Equal(data, BuildSidekickConfiguration.Instance.License.Data);
				// Both methods are private statics of Program, found through reflection and
				// invoked with no target and no arguments.
				MethodInfo checkLicense = typeof(Program).GetMethod("CheckLicense", BindingFlags.NonPublic | BindingFlags.Static);
				MethodInfo getAppMode = typeof(Program).GetMethod("GetAppMode", BindingFlags.NonPublic | BindingFlags.Static);
				Assert.False((bool)checkLicense.Invoke(null, null));
				// Reading the licence stored just before does not make the application registered.
				Assert.NotEqual(AppMode.Registered, (AppMode)getAppMode.Invoke(null, null));
				Assert.Equal(String.Empty, RegisterationInfo.GetRegisteredUserName());
			}
			finally
			{
				CloseMain(form);
				XmlDocument empty = new XmlDocument();
				empty.LoadXml("<License />");
				// Saves an empty licence and clears the one in memory, so later tests start
				// unregistered.
				BuildSidekickConfiguration.SaveLicenseFromXml(empty);
				BuildSidekickConfiguration.Instance.License = new Protection.License();
			}
		}
	}
}
