using System;
using System.Diagnostics;
using System.Globalization;
using System.Windows.Forms;
using BuildSidekick.Configuration;
using BuildSidekick.Tools;

namespace BuildSidekick.Forms
{
    /// <summary>
    /// Updates, registration and About: the Help menu's Check for Updates, Register and About
    /// commands, and the automatic update check once the window is shown (not in Blocked mode):
    /// when AutoCheckForUpdates is on and DaysBetweenChecks days have passed since
    /// PreviousUpdateCheck (empty: never), the Updater shows FormUpdate after a short delay, and
    /// today is recorded (yyyy-MM-dd) and the settings saved.
    /// </summary>
    public partial class FormMain
    {
        /// <summary>
        /// The automatic check waits this long after the window is shown, so that start-up work
        /// comes first.
        /// </summary>
        internal const int cUpdateCheckDelayMs = 3000;
        internal const string cUpdateCheckDateFormat = "yyyy-MM-dd";
        private const string cMessageUpdateCheckNotSaved = "The date of the update check could not be saved.";

        private ToolStripSeparator helpUpdatesToolStripSeparator;
        private ToolStripMenuItem checkForUpdatesToolStripMenuItem;
        private ToolStripMenuItem registerToolStripMenuItem;
        private ToolStripSeparator helpAboutToolStripSeparator;
        private ToolStripMenuItem aboutToolStripMenuItem;

        partial void InitializeUpdates()
        {
            checkForUpdatesToolStripMenuItem = new ToolStripMenuItem("Check for &Updates...", null, CheckForUpdatesToolStripMenuItem_Click);
            checkForUpdatesToolStripMenuItem.Name = "checkForUpdatesToolStripMenuItem";
            registerToolStripMenuItem = new ToolStripMenuItem("&Register...", null, RegisterToolStripMenuItem_Click);
            registerToolStripMenuItem.Name = "registerToolStripMenuItem";
            helpAboutToolStripSeparator = new ToolStripSeparator();
            helpAboutToolStripSeparator.Name = "helpAboutToolStripSeparator";
            aboutToolStripMenuItem = new ToolStripMenuItem("&About " + FormUpdate.ProductName + "...", null, AboutToolStripMenuItem_Click);
            aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";

            // After whatever the Help pane's part put into the menu.
            if (helpToolStripMenuItem.DropDownItems.Count > 0)
            {
                helpUpdatesToolStripSeparator = new ToolStripSeparator();
                helpUpdatesToolStripSeparator.Name = "helpUpdatesToolStripSeparator";
                helpToolStripMenuItem.DropDownItems.Add(helpUpdatesToolStripSeparator);
            }
            helpToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                checkForUpdatesToolStripMenuItem, registerToolStripMenuItem, helpAboutToolStripSeparator, aboutToolStripMenuItem });

            Shown += FormMain_ShownCheckForUpdates;
        }

        #region Commands

        private void CheckForUpdatesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new Updater(this).CheckForUpdates();
        }

        private void RegisterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // FormMain's own helper (also used in Blocked mode): choose, store, say "next start".
            RegisterLicenseFile();
        }

        private void AboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (FormAbout formAbout = new FormAbout())
            {
                formAbout.ShowDialog(this);
            }
        }

        #endregion

        #region Automatic check

        private void FormMain_ShownCheckForUpdates(object sender, EventArgs e)
        {
            Shown -= FormMain_ShownCheckForUpdates;
            // Not in Blocked mode: the window is closing then.
            if (Program.AppMode == AppMode.Blocked)
            {
                return;
            }
            CheckForUpdatesIfDue(DateTime.Today);
        }

        /// <summary>
        /// Starts the delayed update check when it is on and due, then records the day and saves
        /// the settings. Returns whether it started.
        /// </summary>
        internal bool CheckForUpdatesIfDue(DateTime today)
        {
            ApplicationConfiguration settings = BuildSidekickConfiguration.Instance.ApplicationConfiguration;
            if (!settings.AutoCheckForUpdates || !IsUpdateCheckDue(settings.PreviousUpdateCheck, settings.DaysBetweenChecks, today))
            {
                return false;
            }

            new Updater(this).CheckForUpdates(cUpdateCheckDelayMs);

            settings.PreviousUpdateCheck = today.ToString(cUpdateCheckDateFormat, CultureInfo.InvariantCulture);
            try
            {
                BuildSidekickConfiguration.Instance.Save();
            }
            catch (Exception ex)
            {
                Logger.TraceEvent(TraceEventType.Error, String.Format("{0} {1}", cMessageUpdateCheckNotSaved, ex));
            }
            return true;
        }

        /// <summary>
        /// Due when no check was recorded, when the record does not read as a yyyy-MM-dd date,
        /// when it lies in the future (the clock was put back), or when at least daysBetweenChecks
        /// whole days have passed since it.
        /// </summary>
        internal static bool IsUpdateCheckDue(string previousCheck, int daysBetweenChecks, DateTime today)
        {
            if (String.IsNullOrWhiteSpace(previousCheck))
            {
                return true;
            }
            DateTime previous;
            if (!DateTime.TryParseExact(previousCheck.Trim(), cUpdateCheckDateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out previous))
            {
                return true;
            }
            if (previous > today.Date)
            {
                return true;
            }
            return (today.Date - previous).Days >= daysBetweenChecks;
        }

        #endregion
    }
}
