/*
 * Shows a window listing what FileChecker's process checks report for the install folders, before
 * an install, uninstall, repair or modify continues. Loading the window or pressing Retry calls
 * CheckForOpenApplications, which shows the shared wait window and starts a BackgroundWorker. Its
 * DoWork overload builds the report off the UI thread, and its RunWorkerCompleted overload either
 * reveals this window with the report or closes both windows when the report is empty. The window
 * stays transparent while a check runs and becomes visible only to report entries or a failure.
 * Cancel marks the view model as canceled before closing.
 */
namespace Microsoft.Tools.WindowsInstallerXml.UX {
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Diagnostics;

    /// <summary>
    /// Interaction logic for FileLocks.xaml
    /// </summary>
    public partial class FileLocks : Window
    {
        /// <summary>
        /// Its name is put into the localized messages through ToString, and install is the only
        /// value that changes how the checks run.
        /// </summary>
        public enum InstallerAction
        {
            install,
            uninstall,
            repair,
            modify
        }

        #region Fields
        private string installDir;
        private InstallerAction action;
        private RootViewModel viewModel;
        private BackgroundWorker worker = new BackgroundWorker();
        /// <summary>
        /// Path of the files-list file, set on the first check and reused by every retry.
        /// </summary>
        private string attemptedFilesFile = string.Empty;
        private WaitWindow waitWindow;
        #endregion

        public FileLocks(RootViewModel viewModel, InstallerAction action, WaitWindow waitWindow)
        {
            this.DataContext = viewModel;
            this.viewModel = viewModel;

            this.InitializeComponent();
            this.installDir = viewModel.InstallDirectory;

            this.action = action;

            // The window starts invisible, and the completed handler makes it visible only when
            // there is something to report.
            this.rootWindow.Opacity = 0;

            this.waitWindow = waitWindow;
            // Both events go to overloads named BackgroundWork, told apart by their event-args
            // type.
            this.worker.DoWork += new DoWorkEventHandler(this.BackgroundWork);
            this.worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.BackgroundWork);
        }

        private void BackgroundWork(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs once DoWork finishes, and the wait window is hidden first in every outcome.
            if (this.waitWindow.IsVisible)
            {
                this.waitWindow.Visibility = Visibility.Hidden;
            }

            // On a worker error e.Result would rethrow the worker exception, so it is not read and
            // the window is shown for Retry or Cancel.
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message);
                MessageBox.Show(e.Error.StackTrace);

                MessageBox.Show(
                    MyLocalize("FileLockingUtilityCrash"),
                    MyLocalize("PKIDErrorCaption"),
                    MessageBoxButton.OK, MessageBoxImage.Hand);
                this.rootWindow.Opacity = 1;
                return;
            }

            string errorsString = e.Result as string;

            // A non-empty report is shown so the user can close the listed items and Retry or
            // Cancel; an empty report closes the wait window and this window.
            if (!string.IsNullOrEmpty(errorsString))
            {
                this.statusText.Text = errorsString;
                this.rootWindow.Opacity = 1;
            }
            else
            {
                this.waitWindow.Close();
                this.Close();
            }
        }

        private void BackgroundWork(object sender, DoWorkEventArgs e)
        {
            // Item1 supplies the header line placed above the list.
            var t = e.Argument as Tuple<string, string, string>;

            StringBuilder sb = new StringBuilder();
            string errors = string.Empty;

            // The previous install location and version are read through the engine's string
            // variables to locate the files-list file.
            string oldInstallDir = MainUtils.MSI.GetInstallLocation(MontajBootstrapper.Model.Engine.StringVariables[MainUtils.BurnVariables.MainProductCode]);
            string oldVersion = MontajBootstrapper.Model.Engine.StringVariables[MainUtils.BurnVariables.InstallVersion];

            // Computed only on the first run; later retries reuse the same file.
            if (string.IsNullOrEmpty(this.attemptedFilesFile))
            {
                this.attemptedFilesFile = MainUtils.FileChecker.GetFilesListFile(oldInstallDir, oldVersion);
            }

            List<string> files = MainUtils.FileChecker.GetRunningProcesses(this.attemptedFilesFile, ref errors);

            // A null list means the file-based check failed. The error text filled through the ref
            // parameter is logged, and the install directory and product folders are scanned
            // instead, with the install flag passed through.
            if (files == null)
            {
                MontajBootstrapper.IxritraConnect.LogUtilityError(MainUtils.FileChecker.GetGeosoftMainPath(), errors, this.action.ToString());

                files = MainUtils.FileChecker.GetRunningProcesses(this.installDir, MontajBootstrapper.Model.ProductInstallFolders, this.action == InstallerAction.install, false);
            }

            // For a pre-8.3 upgrade that is being installed, the results of a second scan are
            // appended to the list.
            if (this.viewModel.IsProductUpgradePreEightThree && this.action == InstallerAction.install)
            {
                List<string> oldFiles = MainUtils.FileChecker.GetRunningProcesses(string.Empty, string.Empty, false, false);
                files.AddRange(oldFiles);
            }

            // With entries, the result is the header, a blank line, then one line per entry
            // indented by three spaces, such as "   tool.exe". With none, the result is an empty
            // string, which the completed handler treats as nothing to report.
            if (files.Count > 0)
            {
                sb.AppendLine(t.Item1);
                sb.AppendLine();
                foreach (string file in files)
                {
                    sb.AppendLine(string.Format("   {0}", file));
                }
            }

            e.Result = sb.ToString();
        }

        private void CheckForOpenApplicationsInner()
        {
            // The messages are formatted on the UI thread and passed to the worker as the tuple
            // argument.
            string statement1 = string.Format(MyLocalize("FileLockingUtilityInfo1"), this.action.ToString());
            string statement2 = string.Format(MyLocalize("FileLockingUtilityInfo2"), this.action.ToString());
            string moreInfo = MyLocalize("PKIDMoreInfo");

            var workerArgs = new Tuple<string, string, string>(statement1, statement2, moreInfo);
            // BackgroundWorker throws if a run is still in progress, so a new check must wait for
            // the previous one to complete.
            this.worker.RunWorkerAsync(workerArgs);            
        }

        public void CheckForOpenApplications()
        {
            // Clears the previous report and hides the window again, so only the wait window shows
            // during the check.
            this.statusText.Text = string.Empty;
            this.rootWindow.Opacity = 0;

            this.waitWindow.Show();

            this.CheckForOpenApplicationsInner();
        }

        private void CancelClicked(object sender, RoutedEventArgs e)
        {
            // Answering No leaves the window open. Yes flags the view model as canceled and then
            // closes the window.
            if (MessageBox.Show(
                string.Format(MyLocalize("CancelInstallQuestion"), this.action.ToString()),
                MyLocalize("CancelInstallCaption"),
                MessageBoxButton.YesNo,
                MessageBoxImage.Warning) == MessageBoxResult.No)
            {
                return;
            }

            (this.DataContext as RootViewModel).Canceled = true;
            this.Close();
        }

        private void RetryClicked(object sender, RoutedEventArgs e)
        {
            this.CheckForOpenApplications();
        }

        #region Private Methods
        private static string MyLocalize(string stringResourceToLocalise)
        {
            return MainUtils.LanguageUtilities.GetStringFromResource(stringResourceToLocalise);
        }

        private static string MyGetUIText(string text)
        {
            return text;
        }
        #endregion

        private void FileLocksWindow_Loaded(object sender, RoutedEventArgs e)
        {
            this.CheckForOpenApplications();
        }
    }
}
