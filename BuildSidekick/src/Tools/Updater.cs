/*
 * Shows the update dialog over the main form after an optional delay, waiting on a background
 * thread so the UI stays responsive and the thread does not keep the process alive.
 */
using System.Threading;
using System.Windows.Forms;
using BuildSidekick.Forms;
using BuildSidekick.Core.Properties;

namespace BuildSidekick.Tools
{
    internal class Updater
    {
        private Thread _thread;
        private FormMain _formMain;

        public Updater( FormMain formMain)
        {
            _formMain = formMain;
        }

        private void CheckForUpdatesThread( object delay)
        {
            Thread.Sleep( (int)delay);
            // If the form was closed during the delay, nothing is shown.
            if (_formMain.IsDisposed)
                return;
            MethodInvoker mi = delegate()
                {
                    FormUpdate formUpdate = new FormUpdate();
                    formUpdate.ShowDialog(_formMain);
                };
            // Invoke creates and shows the dialog on the UI thread that owns the form, and the
            // worker waits until the dialog closes.
            _formMain.Invoke(mi);
        }

        public void CheckForUpdates(int delay)
        {
            _thread = new Thread( new ParameterizedThreadStart( CheckForUpdatesThread));
            _thread.IsBackground = true;
            _thread.Start(delay);
        }

        public void CheckForUpdates()
        {
            CheckForUpdates(0);
        }
    }
}
