/*
 * Shows license agreement HTML from a string resource in the window's browser control, with a
 * button that closes the window.
 */
using System.Windows;
using System.Windows.Controls;
using MainUtils;

namespace Microsoft.Tools.WindowsInstallerXml.UX
{
    /// <summary>
    /// Interaction logic for LicenseAgreementView.xaml
    /// </summary>
    public partial class LicenseAgreementView : Window
    {
        public LicenseAgreementView(RootViewModel viewModel)
        {
            this.DataContext = viewModel;
            this.InitializeComponent();

            this.LicenseBrowser.NavigateToString(licenseTextHTML);
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Static initialisers run before the first instance exists, so the HTML is ready when the
        /// constructor navigates to it.
        /// </summary>
        private static string licenseTextHTML = Strings.LICENSE_AGREEMENT_WINDOW_HTML_CONTENT;
    }
}
