using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Shell;

namespace Microsoft.Tools.WindowsInstallerXml.UX
{
    /// <summary>
    /// The wizard window. It shows the page of the wizard's state, gives the engine its window
    /// handle, runs the open-files check and the taskbar state for the view model, and ends the
    /// dispatcher loop that Run waits in when it closes.
    /// </summary>
    public partial class RootView : Window
    {
        private readonly RootViewModel viewModel;

        public RootView(RootViewModel viewModel)
        {
            this.viewModel = viewModel;
            this.DataContext = viewModel;
            this.InitializeComponent();
            this.Slides.ItemsSource = SlideDeck.Slides;

            viewModel.ChangeTaskBarState = (title, state) => this.Dispatcher.Invoke(() =>
            {
                this.TaskbarInfo.Description = title;
                this.TaskbarInfo.ProgressState = state;
            });
            viewModel.CheckForOpenApplicationsAndFileLocks = this.CheckForOpenApplicationsAndFileLocks;
            viewModel.UpdateExtensionsList = () => viewModel.ShowUpdatedExtensionsMessage = viewModel.UpdatedExtensions.Count > 0;

            this.SourceInitialized += (s, e) => viewModel.ViewWindowHandle = new WindowInteropHelper(this).EnsureHandle();
            this.Closed += (s, e) => this.Dispatcher.InvokeShutdown();
        }

        /// <summary>
        /// Shows the wait window while FileLocks looks for open files of the planned action; the
        /// engine waits on CancelPrompt until the user has closed them or canceled.
        /// </summary>
        private void CheckForOpenApplicationsAndFileLocks()
        {
            this.viewModel.CancelPrompt = true;
            try
            {
                this.Dispatcher.Invoke(() =>
                {
                    var action = FileLocks.InstallerAction.install;
                    switch (MontajBootstrapper.Model.PlannedAction)
                    {
                        case Bootstrapper.LaunchAction.Uninstall: action = FileLocks.InstallerAction.uninstall; break;
                        case Bootstrapper.LaunchAction.Repair: action = FileLocks.InstallerAction.repair; break;
                        case Bootstrapper.LaunchAction.Modify: action = FileLocks.InstallerAction.modify; break;
                    }
                    var waitWindow = new WaitWindow(this.viewModel) { Owner = this };
                    new FileLocks(this.viewModel, action, waitWindow) { Owner = this }.ShowDialog();
                });
            }
            finally
            {
                this.viewModel.CancelPrompt = false;
            }
        }
    }
}
