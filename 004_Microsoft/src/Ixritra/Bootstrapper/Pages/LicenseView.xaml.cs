using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using IxritraConnect.Controls;
using MainUtils;
using Microsoft.Tools.WindowsInstallerXml.UX;

namespace Ixritra.Bootstrapper.Pages
{
    public partial class LicenseView
    {
        #region Member variables

        private bool m_IsInternetReachable;
        private BackgroundWorker m_BgWorker;

        #endregion

        #region Constructors

        public LicenseView()
        {
            this.InitializeComponent();

            // Check that the Internet is reachable
            this.m_IsInternetReachable = MontajBootstrapper.IxritraConnect.IsSiteAvailable();

            // Set the initial enabled state of the convert button
            SetButtonEnabledState();
            
            // The worker is created once and reused. RunWorkerAsync throws if called while a run
            // is still busy.
            this.m_BgWorker = new BackgroundWorker();
            this.m_BgWorker.DoWork += MigrateLicenseKeys;
            this.m_BgWorker.RunWorkerCompleted += OnMigrateLicenseKeysCompleted;
        }

        #endregion

        #region Worker Thread to Surrender Montaj Express License on Geosoft Connect

        private void OnMigrateLicenseKeysCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // This runs back on the UI thread, so view model and MessageBox calls are allowed
            // here. DataContext must be a LicenseViewModel or the next lines throw.
            var uiControllerViewModel = DataContext as LicenseViewModel;

            var exceptionMessage = e.Result as string;
            if (string.IsNullOrEmpty(exceptionMessage))
            {
                MontajBootstrapper.IxritraConnect.UpdateRights();

                // Both branches clear the busy flag that btnConvert_Click set, so the progress
                // display always ends. Only success disables further conversion.
                uiControllerViewModel.InitializingInstallationWizard = false;
                uiControllerViewModel.ConvertLicenseKeyEnabled = false;
            }
            else
            {
                uiControllerViewModel.InitializingInstallationWizard = false;

                MessageBox.Show(exceptionMessage, GetResourceString("ErrorApplicationTitle"), MessageBoxButton.OK,
                MessageBoxImage.Warning);
            }

        }

        /// <summary>
        /// Surrender the Montaj Express License on Geosoft Connect
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MigrateLicenseKeys(object sender, DoWorkEventArgs e)
        { 
            // Argument is (install folder map, first key, second key), packed by btnConvert_Click.
            // Any other shape skips the unpark step, but SurrenderKeys below still runs.
            var data = e.Argument as Tuple<Dictionary<string, Tuple<string, string>>, string, string>;
            if (data != null)
            {
                //Construct the full list of product license keys to unpark in CLM
                var parkedLicenseKeysToUnpark = new List<string>();
                if (data.Item1 != null)
                {
                    var licenseKey1Value = data.Item2;
                    var licenseKey2Value = data.Item3;
                    foreach (var pair in data.Item1)
                    {
                        // A folder entry is unparked when either of its two stored keys matches
                        // either user key, case-insensitively. Matching both keys still adds the
                        // folder only once, since each pair is visited once.
                        if (IsParkedLicenseKeyInList(pair.Value.Item1, licenseKey1Value, licenseKey2Value) ||
                            IsParkedLicenseKeyInList(pair.Value.Item2, licenseKey1Value, licenseKey2Value))
                        {
                            parkedLicenseKeysToUnpark.Add(pair.Key);
                        }
                    }    
                }

                //Clear the parked license key in the bootstrapper license storage and install the Geosoft Connect library to 
                //identify the current user; this step needs to finish as soon as possible since the application install is
                //waiting for this step to complete
                LicenseViewModel.ParkLicenses(parkedLicenseKeysToUnpark);
            }

            //Unpark license keys in CLM
            var exceptionMessage = string.Empty;
            // SurrenderKeys uses MontajBootstrapper.IxritraConnect.LicenseKeysToSurrender, which
            // btnConvert_Click fills on the UI thread before the worker starts. That list must not
            // change while the worker runs.
            if (!MontajBootstrapper.IxritraConnect.SurrenderKeys(out exceptionMessage))
            {
                // Result is left null on success. The completion handler treats null or empty as
                // success, so a failure with an empty message also reads as success.
                e.Result = exceptionMessage;
            }
        }

        /// <summary>
        /// Determines if the user-supplied parked license value matches any of the parked license values from the install wizard prompt
        /// </summary>
        private bool IsParkedLicenseKeyInList(string installWizardLicenseKey, string userKey1, string userKey2)
        {
            // Empty stored keys never match, so a blank user field cannot select a folder whose
            // stored key is also blank.
            if (string.IsNullOrEmpty(installWizardLicenseKey))
                return false;

            return installWizardLicenseKey.Equals(userKey1, StringComparison.InvariantCultureIgnoreCase) ||
                   installWizardLicenseKey.Equals(userKey2, StringComparison.InvariantCultureIgnoreCase);
        }

        #endregion

        #region View Logic - Code-behind Data-bind

        private static void SetIconBackgroundColor(SpinningProgress thatIcon, string hexadecimalColor)
        {
            foreach (var theChild in thatIcon.IconPanel.Children)
            {
                // change the items here
                if (theChild is System.Windows.Shapes.Ellipse)
                {
                    (theChild as System.Windows.Shapes.Ellipse).Stroke = (SolidColorBrush)new BrushConverter().ConvertFrom(hexadecimalColor);
                    (theChild as System.Windows.Shapes.Ellipse).Fill = (SolidColorBrush)new BrushConverter().ConvertFrom(hexadecimalColor);
                }
            }
        }

        private void InitializeUi()
        {
            var viewModel = DataContext as LicenseViewModel;

            //Clear out the textboxes
            viewModel.LicenseKey1Value = string.Empty;
            viewModel.LicenseKey2Value = string.Empty;
            viewModel.ConvertLicenseKeyEnabled = false;
        }

        private void CreateHyperlinkLabel(TextBlock control, string lead, string secondary, string link, RoutedEventHandler onClick)
        {
            var hyperlink = new Hyperlink(new Run(link));
            hyperlink.Click += onClick;
            control.Inlines.Clear();
            control.Inlines.Add(new Run(lead));
            control.Inlines.Add(new Run(" "));
            control.Inlines.Add(hyperlink);
            if (!string.IsNullOrEmpty(secondary))
            {
                control.Inlines.Add(new Run(secondary));
            }
        }

        private void SetInfoPageText()
        {
            var model = DataContext as LicenseViewModel;

            CreateHyperlinkLabel(this.PageInfo, model.LicensePageInfoText,
                                                 model.LicensePageInfoSecondaryText,
                                                 model.LicensePageInfoLearnMoreText,
                                                 LearnMore_OnClick);

        }
        #endregion

        #region Handling UI Events

        private void LearnMore_OnClick(object sender, RoutedEventArgs e)
        {
            MontajBootstrapper.IxritraConnect.Navigate("montaj");
        }

        private void btnConvert_Click(object sender, RoutedEventArgs e)
        {
           
            var viewModel = DataContext as LicenseViewModel;

            //Purge the current list of license keys to migrate to Geosoft Connect.  We don't need to reload them 
            //again since we should have already processed the entry and then relaunched the application once the migration
            //process have occurred.
            MontajBootstrapper.IxritraConnect.LicenseKeysToSurrender.Clear();

            //Surrender the specific license keys to migrate to Geosoft Connect
            if (!string.IsNullOrEmpty(viewModel.LicenseKey1Value))
            {
                MontajBootstrapper.IxritraConnect.LicenseKeysToSurrender.Add(viewModel.LicenseKey1Value);
            }

            if (!string.IsNullOrEmpty(viewModel.LicenseKey2Value))
            {
                MontajBootstrapper.IxritraConnect.LicenseKeysToSurrender.Add(viewModel.LicenseKey2Value);
            }

            foreach (var key in MontajBootstrapper.IxritraConnect.LicenseKeysToSurrender)
            { 
                MontajBootstrapper.Model.Engine.Log(Microsoft.Tools.WindowsInstallerXml.Bootstrapper.LogLevel.Verbose, "License Key to Surrender on Geosoft Connect --> " + key);
            }

            var exceptionMessage = string.Empty;

            //Is the Geosoft Connect Web-site accessible, then we'll try to issue a rights, otherwise fall back to signing in offline
            if (this.m_IsInternetReachable)
            {
                // Set the indeterminate state for the progress bar before we start the migration, because we want to
                // check the results for the exception messages to send to user.
                viewModel.InitializingWizardMessage = viewModel.MigratingLicenseKeysMessage;
                // Set before the worker starts so the progress state is showing by the time the
                // completion handler clears it.
                viewModel.InitializingInstallationWizard = true;
                // Key values are copied into the tuple here, so the worker does not read the view
                // model from its thread.
                var dataToLoad = new Tuple<Dictionary<string, Tuple<string, string>>, string, string>(viewModel.InstallFolders, viewModel.LicenseKey1Value, viewModel.LicenseKey2Value);
                m_BgWorker.RunWorkerAsync(dataToLoad);
            }
            else
            {
                //Try to sign in even if we are running offline.  Not all products need a rights concurrent seat
                if (!MontajBootstrapper.IxritraConnect.SignInOffline(out exceptionMessage))
                {
                    MessageBox.Show(exceptionMessage, GetResourceString("ErrorApplicationTitle"), MessageBoxButton.OK,
                     MessageBoxImage.Warning);
                }
            }
        }

        private void btnBrowseGeosoft_Click(object sender, RoutedEventArgs args)
        {
            this.InitializeUi();
        }  

        private void textLicenseKey_TextChanged(object sender, TextChangedEventArgs e)
        {
            SetButtonEnabledState();
        }

        private void textLicenseKey2_TextChanged(object sender, TextChangedEventArgs e)
        {
            SetButtonEnabledState();
        }

        private void SetButtonEnabledState()
        {
            // Enabled when at least one field has non-whitespace text; both blank disables it.
            btnConvert.IsEnabled = !(string.IsNullOrWhiteSpace(textLicenseKey.Text) && string.IsNullOrWhiteSpace(textLicenseKey2.Text));
        }

        #endregion

        private static string GetResourceString(string key)
        {
            return LanguageUtilities.GetStringFromResource(key);
        }
    }
}
