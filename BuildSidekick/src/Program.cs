/*
 * Application entry point that starts the license and trial check on a thread-pool thread through
 * the delegate's BeginInvoke, then sets up visual styles, crash logging and the main form while
 * that check runs. The first read of the AppMode getter blocks on EndInvoke if the check has not
 * finished, so callers see the computed mode. The mode is Registered when a stored license
 * verifies against the embedded server certificate and decrypts with the client certificate.
 * Otherwise it is Trial while the first-run date, stored encrypted in the current user's registry,
 * is less than fourteen days old, and Blocked after that.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.IO;
using System.Xml;
using BuildSidekick.Protection;
using Microsoft.Win32;
using System.Diagnostics;
using BuildSidekick.Forms;
using BuildSidekick.Configuration;
using System.Threading;
using System.Security.Cryptography;
using BuildSidekick.Core.Properties;

namespace BuildSidekick
{
    static class Program
    {
        private const string cBuildSidekickDomain = "BuildSidekickDomain";
        private const char cSlash = '/';
        private const string cParameterName = "Installation";
        private const string cDateFormat = "{0}/{1}/{2}";
        private const int cEvaluationPeriod = 14;
        /// <summary>
        /// Base64 key and IV for the Rijndael cipher that encrypts the stored installation date;
        /// Encrypt and Decrypt must use the same pair, or a stored value can no longer be read.
        /// </summary>
        private const string _rijn_key = "REPLACE_WITH_BASE64_256_BIT_KEY";
        private const string _rijn_iv = "REPLACE_WITH_BASE64_128_BIT_IV";
        private static FormMain _formMain;
        private delegate void LoadAppModeDelegate();
        private static LoadAppModeDelegate _loadAppMode;
        private static IAsyncResult _appModeLoadResult;
        private static AppMode _appMode;
        /// <summary>
        /// Set only at the end of LoadAppMode; until then the AppMode getter waits for the
        /// asynchronous load.
        /// </summary>
        private static bool _appModeLoaded = false;

        internal static AppMode AppMode
        {
            get
            {
                // Blocks until LoadAppMode finishes; EndLoadAppMode then clears its delegate, so
                // the wait happens at most once.
                if (!_appModeLoaded)
                    EndLoadAppMode(_appModeLoadResult);
                
                return _appMode;
            }

            set { _appMode = value; }
        }

        private static bool CheckLicense()
        {
            try
            {
                // One serializer reads both embedded certificates: the server one checks the
                // license signature and the client one decrypts the license data.
                XmlSerializer serializer = new XmlSerializer(typeof(Certificate));
                MemoryStream stream = new MemoryStream(Core.Properties.Resources.client);
                XmlReader reader = XmlReader.Create(stream);
                Certificate client = serializer.Deserialize(reader) as Certificate;
                reader.Close();

                stream = new MemoryStream(Core.Properties.Resources.server);
                reader = XmlReader.Create(stream);
                Certificate server = serializer.Deserialize(reader) as Certificate;
                reader.Close();

                License license = BuildSidekickConfiguration.Instance.License;
                // A missing license, or one without data or a signature, means unregistered rather
                // than an error.
                if (license == null || license.Data == null || license.Signature == null)
                    return false;
                if (!license.Verify(server))
                    return false;
                string data = license.Decrypt(client);
                // Stores the name, company and version from the decrypted text for
                // GetRegisteredUserName and GetRegisteredUserCompany.
                RegisterationInfo.FillRegisterationInfo(data);
                return true;
            }
            catch (Exception)
            {
                // Any failure while reading the certificates, verifying or decrypting is treated
                // as having no license.
                return false;
            }
        }

        public static int GetDaysLeft()
        {
            try
            {
                // The key path is kept masked in the source and unmasked by GetKeyPath at run
                // time.
                string path = GetKeyPath(@"RNGUV@SD]@uushbd!Bnsqns`uhno]CthmeRhedjhbj]3/1");
                RegistryKey key = Registry.CurrentUser.OpenSubKey(path);
                if (key == null)
                {
                    // On the first run the key does not exist yet, so SetDaysLeft records today's
                    // date and the key is opened again.
                    SetDaysLeft();
                    key = Registry.CurrentUser.OpenSubKey(path);
                }
                string value = key.GetValue(cParameterName) as string;
                if (String.IsNullOrEmpty(value))
                {
                    SetDaysLeft();
                    value = key.GetValue(cParameterName) as string;
                }

                // The decrypted value has the year/month/day form that SetDaysLeft writes, and it
                // is split on the slashes.
                value = Decrypt(value);
                string[] dateItems = value.Split(cSlash);
                DateTime installationDate = new DateTime(Convert.ToInt32(dateItems[0]),
                    Convert.ToInt32(dateItems[1]), Convert.ToInt32(dateItems[2]));
                DateTime currentDate = DateTime.Now;
                // A clock set earlier than the installation date gives zero days rather than more
                // than the full period.
                if (currentDate < installationDate)
                    return 0;
                // Whole elapsed days are subtracted from 14: an install 3 days and 5 hours ago
                // gives 14 - 3 = 11, and one 20 days ago gives -6, which is clamped to 0.
                int result = cEvaluationPeriod - (currentDate - installationDate).Days;
                return result < 0 ? 0 : result;
            }
            catch
            {
                // A missing key, an unreadable value or a parse failure all report zero days,
                // which ends the trial.
                return 0;
            }
        }

        private static string Encrypt(string input)
        {
            Rijndael myAlgorithm = Rijndael.Create();
            // Uses a 256-bit key with the default CBC mode and PKCS7 padding; the IV must decode
            // to 16 bytes to match the 128-bit block.
            myAlgorithm.KeySize = 256;

            byte[] key = Convert.FromBase64String(_rijn_key);
            byte[] iv = Convert.FromBase64String(_rijn_iv);

            // ASCII is enough because the only input is the date string of digits and slashes.
            byte[] toEncryptBytes = Encoding.ASCII.GetBytes(input);

            ICryptoTransform encryptor = myAlgorithm.CreateEncryptor(key, iv);

            byte[] enc = encryptor.TransformFinalBlock(toEncryptBytes, 0, toEncryptBytes.Length);

            return Convert.ToBase64String(enc);
        }

        private static string Decrypt(string input)
        {
            Rijndael myAlgorithm = Rijndael.Create();
            myAlgorithm.KeySize = 256;

            byte[] key = Convert.FromBase64String(_rijn_key);
            byte[] iv = Convert.FromBase64String(_rijn_iv);

            byte[] toDecryptBytes = Convert.FromBase64String(input);

            ICryptoTransform decryptor = myAlgorithm.CreateDecryptor(key, iv);

            byte[] dec = decryptor.TransformFinalBlock(toDecryptBytes, 0, toDecryptBytes.Length);

            return Encoding.ASCII.GetString(dec);
        }

        private static void SetDaysLeft()
        {
            string path = GetKeyPath(@"RNGUV@SD]@uushbd!Bnsqns`uhno]CthmeRhedjhbj]3/1");
            try
            {
                DateTime currentDate = DateTime.Now;
                string value = String.Format(cDateFormat, currentDate.Year, currentDate.Month, currentDate.Day);
                value = Encrypt(value);
                // CreateSubKey opens the key if it already exists and creates it otherwise.
                RegistryKey key = Registry.CurrentUser.CreateSubKey(path);
                string oldValue = key.GetValue(cParameterName) as string;
                // An existing date is never overwritten, so the trial start stays fixed once it
                // has been stored.
                if (!String.IsNullOrEmpty(oldValue))
                    return;
                key.SetValue(cParameterName, value);
                key.Close();
            }
            catch (Exception e)
            {
                // Registry or cipher failures are only traced; GetDaysLeft then finds no value and
                // reports zero days.
                Trace.Write(e.Message);
            }
        }

        public static string GetKeyPath(string path)
        {
            // Flips the lowest bit of each ASCII byte, so applying it twice returns the input and
            // the same method both masks and unmasks.
            return Encoding.ASCII.GetString(Array.ConvertAll<byte, byte>(Encoding.ASCII.GetBytes(path),
                    delegate(byte b) { return (byte)(b ^ 1); }));
        }

        private static AppMode GetAppMode()
        {
            if (CheckLicense())
                return AppMode.Registered;

            // Reached only when the license check fails.
            return GetDaysLeft() > 0 ? AppMode.Trial : AppMode.Blocked;
        }

        /// <summary>
        /// Главная точка входа для приложения.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // Started first so that license loading overlaps UI setup; the first read of AppMode
            // waits for it.
            _appModeLoadResult = BeginLoadAppMode();

            AppDomain currentDomain = AppDomain.CurrentDomain;
            currentDomain.UnhandledException += CurrentDomain_UnhandledException;
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // At most one argument, a project path to open, is accepted; with more, an error
            // message is shown and the program exits.
            if (args.Length > 1)
            {
                MessageBoxUtils.ShowErrorMessage(Resources.ErrorWrongCommandLineParameter);
                return;
            }
            Logger.TraceEvent(TraceEventType.Information, Resources.MessageApplicationStarted);
            bool needToOpenProject = args.Length > 0;
            _formMain = new FormMain();
            if (needToOpenProject)
                _formMain.ProjectForOpening = args[0];

            // CloseSplash runs when the main form loads and then unsubscribes itself.
            _formMain.Load += CloseSplash;
            Application.Run(_formMain);
            Logger.TraceEvent(TraceEventType.Information, Resources.MessageApplicationStopped);
        }

        private static void TurnOffLoader()
        {
            try
            {
                // Releasing the named semaphore signals another process waiting on it; if no such
                // semaphore exists, the exception is ignored.
                Semaphore sem = Semaphore.OpenExisting("BuildSidekick");
                sem.Release(1);
            }
            catch (Exception)
            {
            }
        }

        private static void LoadAppMode()
        {
            BuildSidekickConfiguration.LoadLicense();

            _appMode = GetAppMode();

            _appModeLoaded = true;
        }

        /// <summary>
        /// BeginInvoke runs LoadAppMode on a thread-pool thread; the delegate is kept so that
        /// EndInvoke can be called on the same instance.
        /// </summary>
        private static IAsyncResult BeginLoadAppMode()
        {
            _loadAppMode = LoadAppMode;
            return _loadAppMode.BeginInvoke(null, null);
        }

        private static void EndLoadAppMode(IAsyncResult ar)
        {
            if (_loadAppMode == null)
                return;

            // EndInvoke waits for completion and rethrows any exception raised in LoadAppMode.
            _loadAppMode.EndInvoke(ar);

            _appModeLoadResult = null;
            _loadAppMode = null;
        }

        private static void CloseSplash(object sender, EventArgs e)
        {
            TurnOffLoader();
            _formMain.Load -= CloseSplash;
        }

        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // Logs a critical event with the current call stack, including file and line
            // information where it is available.
            StackTrace trace = new StackTrace(true);
            string message = String.Format("{0}\n{1}", Resources.ExceptionUnhandledException, trace.ToString());
            Logger.TraceEvent(TraceEventType.Critical, message);
        }
    }
}
