/*
 * Runs a dialog where the user enters up to two license keys and hands them over for surrender.
 * The constructor binds the view model, fills the info text, colours the spinner and prepares a
 * background worker. Convert queues the non-empty keys on the bootstrapper's connect object.
 * Offline it just closes; online it shows the spinner and starts the worker, which parks licenses
 * in scanned install folders whose keys match the entered ones and then surrenders the queued
 * keys. Skip and a confirmed cancel clear both keys and close.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.ComponentModel;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using static Microsoft.Tools.WindowsInstallerXml.UX.MontajBootstrapper;

namespace Microsoft.Tools.WindowsInstallerXml.UX
{
    /// <summary>
    /// Interaction logic for LicenseView.xaml
    /// </summary>
    public partial class LicenseView : Window
    {
        private static Model Model => MontajBootstrapper.Model;

        /// <summary>
        /// DataContext is set before InitializeComponent so bindings resolve as the XAML loads, and
        /// every later step reads named controls, so it must come after. online decides whether
        /// Convert only queues keys or also parks and surrenders them.
        /// </summary>
        public LicenseView(LicenseViewModel viewModel, bool online)
        {
            this.DataContext = viewModel;
            this.InitializeComponent();

            this.online = online;
            this.configureConvertButtonEnabledState();

            WindowHelpers.EmulateWindowsResize(this);


            // Colors.Red.ToString() yields a hex ARGB string that BrushConverter parses back into
            // a brush.
            setProgressColors(this.ProgressSpinner, System.Windows.Media.Colors.Red.ToString());
            this.doWinow();

            // set up background worker for surrendering the license keys
            this.worker = new BackgroundWorker();
            this.worker.DoWork += new DoWorkEventHandler(worker_DoWork);
            this.worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);

            // initialize the window when we first show it to the user
            this.doWindowInitialization();
        }

        /// <summary>
        /// Appends to ClickInfoBlock without clearing it, so it must run once: click text, the skip
        /// button label in bold, then the other info text.
        /// </summary>
        private void doWindowInitialization()
        {
            LicenseViewModel vm = this.DataContext as LicenseViewModel;

            TextBlock lic = this.ClickInfoBlock;
            lic.Inlines.Add(new Run(vm.ClickText));
            lic.Inlines.Add(new Run(vm.SkipButtonText) { FontWeight = FontWeights.Bold });
            lic.Inlines.Add(new Run(vm.OtherInfoText));
        }

        /// <summary>
        /// A null or empty Result means the surrender succeeded, so rights are refreshed and the
        /// window closes. Any other string is shown as a warning and the window stays open for
        /// another try or Skip. The spinner flag is cleared on both paths.
        /// </summary>
        void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            LicenseViewModel vm = this.DataContext as LicenseViewModel;

            string err = e.Result as string;


            if (string.IsNullOrEmpty(err))
            {
                MontajBootstrapper.IxritraConnect.UpdateRights();
                vm.InitializingInstallationWizard = false;
                this.Close();
                return;
            }

            vm.InitializingInstallationWizard = false;

            // we couldn't get a license surrendered
            MessageBox.Show(err, "Installation Wizard", MessageBoxButton.OK, MessageBoxImage.Exclamation);

        }

        /// <summary>
        /// Expects a tuple of (install folders, key 1, key 2). Result stays null unless
        /// SurrenderKeys fails, when it holds the error text. A missing tuple skips parking but
        /// still surrenders.
        /// </summary>
        void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            var setup = e.Argument as Tuple<Dictionary<string, Tuple<string, string>>,string,string>;

            if (setup != null)
            {
                var licenseFolders = new List<string>();

                if (setup.Item1 != null)
                {
                    string licenseKey1 = setup.Item2;
                    string licenseKey2 = setup.Item3;

                    // A folder is parked when either of its scanned values equals either entered
                    // key. For example, folders A ("K1", "") and B ("X", "Y") with key 1 "k1" park
                    // only A.
                    foreach (var id in setup.Item1)
                    {
                        if (this.keyTestsEqualValue(id.Value.Item1, licenseKey1, licenseKey2)
                        ||
                            this.keyTestsEqualValue(id.Value.Item2, licenseKey1, licenseKey2)
                        )
                        {
                            licenseFolders.Add(id.Key);
                        }
                    }


                }

                LicenseViewModel.ParkLicenses(licenseFolders);
            }            

            string errorMessage = string.Empty;
            if (!MontajBootstrapper.IxritraConnect.SurrenderKeys(out errorMessage))
            {
                e.Result = errorMessage;
            }
        }

        /// <summary>
        /// An empty or null scanned value never matches, so an empty slot cannot pair with an empty
        /// entered key. Case is ignored because the view model upper-cases entered keys while
        /// scanned values are raw file text.
        /// </summary>
        private bool keyTestsEqualValue(string test, string key1, string key2)
        {
            if (string.IsNullOrEmpty(test))
                return false;

            return test.Equals(key1, StringComparison.InvariantCultureIgnoreCase) || test.Equals(key2, StringComparison.InvariantCultureIgnoreCase);
        }




        /// <summary>
        /// Gives every Ellipse in the spinner's icon panel a new brush for stroke and fill; other
        /// children are untouched.
        /// </summary>
        private static void setProgressColors(IxritraConnect.Controls.SpinningProgress sp, string color)
        {
            foreach (var child in sp.IconPanel.Children)
            {
                if (child is Ellipse)
                {
                    (child as Ellipse).Stroke = new BrushConverter().ConvertFrom(color) as SolidColorBrush;
                    (child as Ellipse).Fill = new BrushConverter().ConvertFrom(color) as SolidColorBrush;
                }
            }
        }

        /// <summary>
        /// Clears both keys on the view model before closing, so no entered key is left there.
        /// </summary>
        private void cancel()
        {
            LicenseViewModel vm = this.DataContext as LicenseViewModel;
            vm.LicenseKey1Value = string.Empty;
            vm.LicenseKey2Value = string.Empty;
            this.Close();
        }

        /// <summary>
        /// Clearing first makes repeated calls replace the text. The result reads initial text, a
        /// space, the link, then the secondary text with no separator; the secondary part is
        /// dropped when null or empty.
        /// </summary>
        private void appendLicenseInfoRunToTextBlock(TextBlock t, string initialText, string secondaryText, string linkText, RoutedEventHandler clickEventHandler)
        {
            Hyperlink link = new Hyperlink(new Run(linkText));
            link.Click += clickEventHandler;

            t.Inlines.Clear();
            t.Inlines.Add(new Run(initialText));
            t.Inlines.Add(new Run(" "));
            t.Inlines.Add(link);

            if (!string.IsNullOrEmpty(secondaryText))
            {
                t.Inlines.Add(new Run(secondaryText));
            }
        }

        private void doWinow()
        {
            LicenseViewModel vm = this.DataContext as LicenseViewModel;
            this.appendLicenseInfoRunToTextBlock(this.LicensePageInfoBlock, vm.LicensePageInfoText, vm.LicensePageInfoSecondaryText, vm.LicensePageInfoLearnMoreText, UiLearnMoreClick);
        }

        private void UiLearnMoreClick(object sender, RoutedEventArgs e)
        {
            MontajBootstrapper.IxritraConnect.Navigate("https://www.software-vendor.example/products/#geophysics");
        }

        private void topBar_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove needs the left button still pressed, so a released state returns early.
            if (e.ButtonState == MouseButtonState.Released)
                return;

            this.DragMove();
        }

        private void UiConvertButton_Click(object sender, RoutedEventArgs e)
        {
            LicenseViewModel vm = this.DataContext as LicenseViewModel;

            // validate and set our license keys
            MontajBootstrapper.IxritraConnect.LicenseKeysToSurrender.Clear();
            if (!string.IsNullOrEmpty(vm.LicenseKey1Value))
            {
                MontajBootstrapper.IxritraConnect.LicenseKeysToSurrender.Add(vm.LicenseKey1Value);
            }

            if (!string.IsNullOrEmpty(vm.LicenseKey2Value))
            {
                MontajBootstrapper.IxritraConnect.LicenseKeysToSurrender.Add(vm.LicenseKey2Value);
            }

            foreach (var s in MontajBootstrapper.IxritraConnect.LicenseKeysToSurrender)
            {
                Model.Engine.Log(LogLevel.Verbose, "License key queued for surrender.");
            }


            // Offline, the keys stay queued and the window closes with no parking or surrender
            // here.
            if (!online)
            {
                this.Close();
                return;
            }



            // The spinner text switches to the migration message before the spinner shows, then
            // the folders and both keys go to the worker.
            vm.InitializingWizardMessage = vm.MigratingLicenseKeysMessage;
            vm.InitializingInstallationWizard = true;

            var setup = new Tuple<Dictionary<string,Tuple<string,string>>,string,string>(vm.InstallFolders, vm.LicenseKey1Value, vm.LicenseKey2Value);
            this.worker.RunWorkerAsync(setup);
        }


        private void UiButtonCancel_Click(object sender, RoutedEventArgs e)
        {
            LicenseViewModel vm = this.DataContext as LicenseViewModel;
            // Cancel records the Yes/No answer, and only Yes clears the keys and closes. Skip
            // clears and closes without asking and leaves Cancel as it was.
            vm.Cancel = MessageBoxResult.Yes == MessageBox.Show(vm.CancelMessage, vm.ProductName, MessageBoxButton.YesNo, MessageBoxImage.Asterisk);
            if (vm.Cancel)
            {
                this.cancel();
            }
        }

        private void UiSkipButton_Click(object sender, RoutedEventArgs e)
        {
            this.cancel();
        }

        private System.ComponentModel.BackgroundWorker worker;
        bool online = false;

        private void UiLicenseKey1TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            this.configureConvertButtonEnabledState();
        }

        private void UiLicenseKey2TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            this.configureConvertButtonEnabledState();
        }

        /// <summary>
        /// Enabled when either box holds non-whitespace text: "  " with "" disables, "  x" with ""
        /// enables. Runs at construction and on every change to either box.
        /// </summary>
        private void configureConvertButtonEnabledState()
        {
            this.ConvertButton.IsEnabled = !string.IsNullOrWhiteSpace(this.LicenseKey1Box.Text) || !string.IsNullOrWhiteSpace(this.LicenseKey2Box.Text);
        }
    }
}
