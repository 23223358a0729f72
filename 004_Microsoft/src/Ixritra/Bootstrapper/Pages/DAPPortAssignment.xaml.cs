/*
 * Code-behind for the port page: two text boxes bound to DAPPort and DAPServicePort take only
 * numeric keystrokes. Each edit re-enables Next only while both boxes are filled, and it hides any
 * error. Next checks both texts with Utilities.ValidPort. If both pass, it switches the
 * RootViewModel page flags to the database settings. Otherwise it sets the error text and
 * PortAssignmentErrorEnabled, which shows the red label defined in the XAML.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Tools.WindowsInstallerXml.UX;
using System.Windows.Input;
using MainUtils;

namespace Ixritra.Bootstrapper.Pages
{
    /// <summary>
    /// Port assignment user control
    /// </summary>
    public partial class DAPPortAssignment : UserControl
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public DAPPortAssignment()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Event that fires when the Back button is clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBackClicked(object sender, RoutedEventArgs e)
        {
            (DataContext as RootViewModel).DataFolderEnabled = true;
        }

        /// <summary>
        /// Event that fires when the Next button is clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnNextClicked(object sender, RoutedEventArgs e)
        {
            // The page expects its DataContext to be the shared RootViewModel, which holds every
            // flag and message used below.
            RootViewModel model = this.DataContext as RootViewModel;

            bool isPortAssignmentValid = MainUtils.Utilities.ValidPort(TextPort.Text);
            bool isServiceAssignmentValid = MainUtils.Utilities.ValidPort(TextServicePort.Text);

            if (isPortAssignmentValid && isServiceAssignmentValid)
            {
                model.PortAssignmentEnabled = false;
                model.DatabaseSettingsEnabled = true;
            }
            else
            {
                if (!isPortAssignmentValid)
                {
                    // The portal port is checked first, so when both ports fail only the portal
                    // message is shown. The service message appears only when the portal port
                    // passes.
                    model.PortAssignmentErrorText = model.PortalAssignmentErrorText;
                }
                else
                {
                    model.PortAssignmentErrorText = model.ServiceAssignmentErrorText;
                }
                model.PortAssignmentErrorEnabled = true;
            }
        }

        /// <summary>
        /// Event that fires on text change
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnTextChanged(object sender, TextChangedEventArgs e)
        {
            // Both text boxes share this handler, and Next stays disabled while either of them is
            // empty.
            NextButton.IsEnabled =
                !string.IsNullOrEmpty(TextPort.Text) && !string.IsNullOrEmpty(TextServicePort.Text);

            (DataContext as RootViewModel).PortAssignmentErrorEnabled = false;
        }

        private void OnTextComposition(object sender, TextCompositionEventArgs e)
        {
            // Marking the event handled cancels the input, so a composed string such as "8a" is
            // dropped whole.
            e.Handled = !IsTextNumeric(e.Text);
            base.OnPreviewTextInput(e);
        }

        /// <summary>
        /// Returns true for an empty string, because the loop never runs.
        /// </summary>
        private bool IsTextNumeric(string s)
        {
            foreach (char c in s)
            {
                if (!char.IsNumber(c))
                    return false;
            }

            return true;
        }
    }
}
