/*
 * Code-behind for the security page, where the user picks a .crt certificate and a .key private
 * key. Each Browse button hands its text box to Utilities.BrowseForFile and then copies the box's
 * text into MontajBootstrapper.Model. Any change to either box rechecks both paths, and Next stays
 * enabled only while both name existing files. Back and Next only set RootViewModel page flags.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Tools.WindowsInstallerXml.UX;
using MainUtils;

namespace Ixritra.Bootstrapper.Pages
{
    /// <summary>
    /// Server Security user control
    /// </summary>
    public partial class DAPSecurity : UserControl
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public DAPSecurity()
        {
            this.InitializeComponent();
        }

        private void OnTextChanged(object sender, TextChangedEventArgs e)
        {
            // Runs on every change to either box. File.Exists returns false rather than throwing
            // for a malformed or partly typed path, so such input just keeps Next disabled.
            NextButton.IsEnabled = !string.IsNullOrEmpty(TextKeyFile.Text) &&
                                   !string.IsNullOrEmpty(TextCertFile.Text) &&
                                   System.IO.File.Exists(TextCertFile.Text) &&
                                   System.IO.File.Exists(TextKeyFile.Text);
        }

        /// <summary>
        /// Event that fires when the Browse button for the server file is clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBrowseCertFile(object sender, RoutedEventArgs e)
        {
            MainUtils.Utilities.BrowseForFile("Locate Certificate File", "Certificate files (*.crt)|*.crt", TextCertFile);
            // Runs after BrowseForFile returns and stores whatever the box holds at that moment.
            MontajBootstrapper.Model.DAPCertificateFile = TextCertFile.Text;
        }

        /// <summary>
        /// Event that fires when the Browse button for the client file is clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBrowseKeyFile(object sender, RoutedEventArgs e)
        {
            MainUtils.Utilities.BrowseForFile("Locate Data Access Proxy private key File", "Key files (*.key)|*.key", TextKeyFile);
            // Follows the same pattern as the certificate: the model takes the key box's text as
            // it stands once BrowseForFile returns.
            MontajBootstrapper.Model.DAPKeyFile = TextKeyFile.Text;
        }

        /// <summary>
        /// Event that fires when the Back button is clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBackClicked(object sender, RoutedEventArgs e)
        {
            (DataContext as RootViewModel).AdminSettingsEnabled = true;
        }

        /// <summary>
        /// Event that fires when the Next button is clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnNextClicked(object sender, RoutedEventArgs e)
        {
            (DataContext as RootViewModel).SecurityFilesEnabled = false;
        }
    }
}
