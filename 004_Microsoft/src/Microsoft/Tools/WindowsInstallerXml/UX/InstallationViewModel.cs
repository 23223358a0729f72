/*
 * Drives an installer UI's view model through the Burn engine lifecycle of detect, plan, apply and
 * finish, for install, reinstall, repair, modify, update and uninstall. The constructor subscribes
 * handlers to the bootstrapper's events, and those handlers write their findings into the shared
 * RootViewModel: state, upgrade flags, messages and which packages to skip. User commands and
 * OnDetectComplete both start planning through InstallOrModifyMontaj or a direct Plan call, and
 * OnPlanComplete then starts Apply. OnApplyComplete sets the final state, and FinishInstall or
 * FinishWithError fill in titles and telemetry. The stored launch action and the
 * _modifySameVersion flag decide which finish and post-install steps run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using MainUtils;
using System.Windows.Threading;


namespace Microsoft.Tools.WindowsInstallerXml.UX
{
    /// <summary>
    /// Inherits OnPropertyChanged from PropertyNotifyBase, which the Message setter and the
    /// root-change relay use to notify bindings.
    /// </summary>
    public class InstallationViewModel : PropertyNotifyBase
    {
        #region Data members

        /// <summary>
        /// Shared root model that every handler reads and writes; most pass-through properties
        /// below return its values.
        /// </summary>
        private readonly RootViewModel _root;

        /// <summary>
        /// Command fields start null and are built on first read by their property getters, so each
        /// command object is created once and then reused.
        /// </summary>
        private ICommand _install;
        private ICommand _reInstall;
        private ICommand _repair;
        private ICommand _change;
        private ICommand _update;
        private ICommand _uninstall;

        /// <summary>
        /// Last error text shown to the user; OnError sets it through the Message property.
        /// </summary>
        private string _message = string.Empty;
        /// <summary>
        /// Set to now at each cache-acquire start so OnCacheAcquireComplete can report the elapsed
        /// time.
        /// </summary>
        private DateTime _cacheStart = DateTime.Now;
        /// <summary>
        /// Set to DateTime.MinValue when a package will not execute, or after its timing has been
        /// recorded; that value tells OnExecutePackageComplete to record nothing.
        /// </summary>
        private DateTime _executeStart = DateTime.Now;
        /// <summary>
        /// Action chosen for this run; the finish, post-install and plan-package steps branch on
        /// it, so it must be set before planning starts.
        /// </summary>
        private LaunchAction _launchAction;
        /// <summary>
        /// A SortedSet keeps these codes unique and ordered; OnDetectRelatedBundle adds every
        /// related bundle whose relation is not Upgrade.
        /// </summary>
        private SortedSet<string> _uninstallCodes;
        /// <summary>
        /// Filled in OnDetectRelatedBundle with untagged Detect bundles older than the
        /// PreviousVersion variable, stored in upper case.
        /// </summary>
        private List<string> _previousBundleCodes;
        private List<Guid> _productCodes;
        /// <summary>
        /// Upper-case copies of the codes that AddChainPackageCode also appends to an engine string
        /// variable.
        /// </summary>
        private List<string> _chainPackageCodes;
        /// <summary>
        /// Counts local-source retries across every ResolveSource callback; OnResolveSource stops
        /// retrying at 10, and the count is never reset.
        /// </summary>
        private int nResolveSource;
        /// <summary>
        /// Becomes true once any related bundle with an Upgrade relation is detected;
        /// OnDetectComplete reads it for uninstalls.
        /// </summary>
        private bool _controllingRelationFound;
        /// <summary>
        /// When true, uninstall skips deleting shortcuts. It is set either by an Upgrade relation
        /// seen during an uninstall or by the MinimizeUI and Verbose arguments together.
        /// </summary>
        private bool _modifySameVersion;

        #endregion




        #region Constructor

        /// <summary>
        /// Subscribes to the root and engine events before detection runs, so each Burn callback
        /// reaches this instance. It also looks up the previous product's version and creates the
        /// code lists.
        /// </summary>
        public InstallationViewModel(RootViewModel root)
        {
            _root = root;
            // Lets root property changes be re-raised on this model through OnRootPropertyChanged.
            _root.PropertyChanged += OnRootPropertyChanged;

            MontajBootstrapper.Model.Bootstrapper.DetectBegin += OnDetectBegin;
            MontajBootstrapper.Model.Bootstrapper.DetectComplete += OnDetectComplete;
            MontajBootstrapper.Model.Bootstrapper.PlanPackageBegin += OnPlanPackageBegin;
            MontajBootstrapper.Model.Bootstrapper.PlanComplete += OnPlanComplete;
            MontajBootstrapper.Model.Bootstrapper.PlanRelatedBundle += OnPlanRelatedBundle;
            MontajBootstrapper.Model.Bootstrapper.CacheAcquireBegin += OnCacheAcquireBegin;
            MontajBootstrapper.Model.Bootstrapper.CacheAcquireComplete += OnCacheAcquireComplete;
            MontajBootstrapper.Model.Bootstrapper.ExecutePackageBegin += OnExecutePackageBegin;
            MontajBootstrapper.Model.Bootstrapper.ExecutePackageComplete += OnExecutePackageComplete;
            MontajBootstrapper.Model.Bootstrapper.Error += OnError;
            MontajBootstrapper.Model.Bootstrapper.ApplyComplete += OnApplyComplete;
            MontajBootstrapper.Model.Bootstrapper.ResolveSource += OnResolveSource;
            MontajBootstrapper.Model.Bootstrapper.DetectRelatedBundle += OnDetectRelatedBundle;
            MontajBootstrapper.Model.Bootstrapper.DetectRelatedMsiPackage += OnDetectRelatedMsiPackage;
            MontajBootstrapper.Model.Bootstrapper.DetectPackageComplete += Bundle_DetectPackageComplete;

            //get any old product code installed on this system

            string sProd = Utilities.PreviousVersion.GetPreviousInstalledProductCode();
            // When no previous product code is found, _previousProductVersion keeps its
            // initializer value of string.Empty.
            if (!string.IsNullOrEmpty(sProd))
            {
                // Reads the version of the previously installed product, which FinishInstall later
                // passes to the upgrade telemetry calls.
                _previousProductVersion = MSI.FindProductVersionByProductCode(sProd);
            }

            // Collections are created after the event subscriptions but within the constructor, so
            // they exist before the engine raises any detect callback.
            _uninstallCodes = new SortedSet<string>();
            _chainPackageCodes = new List<string>();
            _productCodes = new List<Guid>();
            _previousBundleCodes = new List<string>();

            _productCodes.Add(new Guid("B7153B61-50F3-46D7-AC76-C01C4AE556E3"));
            _productCodes.Add(new Guid("B41B6925-A241-459F-B498-4C82B643EEE6"));
            _productCodes.Add(new Guid("0BC32083-D408-426A-9ACD-6210DE245BBB"));
            _productCodes.Add(new Guid("AF61E67A-1A0D-45C5-B491-AAC26E06E3B7"));
            _productCodes.Add(new Guid("4EDF9525-F56E-4965-BB45-718D11826518"));
            _productCodes.Add(new Guid("D0D2F2BC-EB56-4193-8BA1-19D1C491EFE7"));
            _productCodes.Add(new Guid("c268776f-1028-450e-a841-5d8d238f4c4c"));
        }
        /// <summary>
        /// Declared after the constructor, but field initializers run before the constructor body,
        /// so the assignment in the constructor overrides this default.
        /// </summary>
        private string _previousProductVersion = string.Empty;

        #endregion

        #region Properties

        /// <summary>
        /// Plain accessor pair for _launchAction; InstallOrModifyMontaj sets it before planning,
        /// and the finish steps read it afterwards.
        /// </summary>
        internal LaunchAction GetLaunchAction()
        {
            return _launchAction;
        }

        internal void SetLaunchAction(LaunchAction action)
        {
            _launchAction = action;
        }

        /// <summary>
        /// Builds the window title from the installed display version, formatted into a localized
        /// template. OnDetectRelatedMsiPackage and OnDetectRelatedBundle also insert it into
        /// upgrade messages.
        /// </summary>
        public string Version
        {
            get
            {
                string installVersion = MainUtils.Utilities.GetInstallDisplayVersionString();
                // The English template goes through EvaluateLatin first, so the translated text
                // must keep its {0} placeholder for the version.
                return string.Format(EvaluateLatin("Montaj Installation Wizard - version {0}"), installVersion);
            }
        }

        public string VersionText
        {
            get
            {
                // Always returns an empty string.
                return string.Empty;
            }
        }

        /// <summary>
        /// Raises a change for Message only when the value really changes, so repeated identical
        /// errors cause no extra UI update.
        /// </summary>
        public string Message
        {
            get
            {
                return _message;
            }
            set
            {
                if (_message != value)
                {
                    _message = value;
                    OnPropertyChanged("Message");
                }
            }
        }

        /// <summary>
        /// Binds to ExecuteInstallCommand, which is enabled only while the root state is
        /// DetectedAbsent.
        /// </summary>
        public ICommand InstallCommand
        {
            get
            {
                if (null == _install)
                {
                    _install = new RelayCommand(ExecuteInstallCommand, CanExecuteInstallCommand);
                }
                return _install;
            }
        }

        /// <summary>
        /// Same as InstallCommand but passes reinstall = true and is enabled only when the product
        /// is detected present.
        /// </summary>
        public ICommand ReInstallCommand
        {
            get
            {
                if (null == _reInstall)
                {
                    _reInstall = new RelayCommand(ExecuteReInstallCommand, CanExecuteReInstallCommand);
                }
                return _reInstall;
            }
        }

        /// <summary>
        /// Shared start point for every user command: it sets the root flags for the chosen action,
        /// runs the checks that can stop the run, stores the action and starts planning. Any early
        /// return happens before SetLaunchAction and Plan, so a refused request leaves the earlier
        /// action and state unchanged.
        /// </summary>
        private void InstallOrModifyMontaj(LaunchAction action, bool reinstall, bool updatingComponents, string updatingComponentsText)
        {
            // The uninstall warning is cleared for every command; OnDetectComplete sets it only
            // for uninstalls launched from the command line.
            _root.PromptUninstallWarning = false;
            _root.Reinstall = reinstall;
            if (action == LaunchAction.Install)
            {
                // A fresh install, with reinstall off and no existing-install option enabled,
                // first asks whether the existing product may be upgraded; if not, the method
                // returns without planning.
                if (!reinstall && !_root.InstallExistsEnabled)
                {                    
                    //check for upgrade
                    if(!Utilities.PreviousVersion.CanWeUpgradeExistingProduct())
                        return;
                }
            }
            else
            {
                // For every action other than Install, the same-version message raised during
                // detection is hidden.
                _root.ShowInstallSameVersionMessage = false;
            }
            
            if(action == LaunchAction.Repair)
            {
                // Repair first extracts only components, before planning.
                _root.ExtractOnlyComponents();
            }

            // This flag must be set before the check on the next line, because FinishInstall later
            // reads it to pick the Update or Repair title.
            _root.UpdatingComponents = updatingComponents;
            if (_root.UpdatingComponents)
            {
                string mieError = string.Empty;
                // For component updates, invalid modify conditions stop the request. The error is
                // shown only when text came back, so a false result with an empty message stops
                // silently.
                if (!MainUtils.Utilities.EvaluateModifyConditionsReturnFalseOnError(out mieError, true))
                {
                    if (!string.IsNullOrEmpty(mieError))
                    {
                        MessageBox.Show(mieError, "Invalid combination", MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                    return;
                }


                // Rights are evaluated only after the modify conditions pass.
                _root.EvaluateRights(true);
            }



            // Stored before the description is built, so GetLaunchAction().ToString() below
            // reflects this request; for example, Repair gives "<ProductName> Repair".
            SetLaunchAction(action);
            if (!string.IsNullOrEmpty(updatingComponentsText))
            {
                // Update requests show the supplied component text, for example "Updating <text>",
                // instead of the action name.
                _root.InstallerDescription = string.Format("Updating {0}", updatingComponentsText);
            }
            else
            {
                _root.InstallerDescription = string.Format("{0} {1}", RootViewModel.ProductName, GetLaunchAction().ToString());
            }
            // Turns off the new-install option so it cannot be used while this plan runs.
            _root.NewInstallEnabled = false;

            MontajBootstrapper.Model.Engine.Log(LogLevel.Verbose, "Starting Install or Modify");

            // Starts Burn planning; OnPlanPackageBegin and OnPlanComplete continue the flow from
            // here.
            MontajBootstrapper.Plan(action);
        }

        /// <summary>
        /// Packs the DtmViewer folder under the install's Program directory into a zip beside it,
        /// then removes the folder. It runs only after a successful Install, from FinishInstall.
        /// </summary>
        internal void ArchiveInstallFiles()
        {
            try
            {
                string dtmViewerDir = Path.Combine(_root.InstallDirectory, @"Program", @"DtmViewer");
                // Nothing happens when the folder is absent, so a second call after a successful
                // archive is a no-op.
                if (Directory.Exists(dtmViewerDir))
                {
                    string clientZip = Path.Combine(_root.InstallDirectory, @"Program", @"DtmViewer.zip");
                    //cleanup existing zip if present
                    if(File.Exists(clientZip))
                    {
                        // Any old zip is deleted first, so the save writes a fresh archive instead
                        // of adding to a stale one.
                        File.Delete(clientZip);
                    }
                    //zip routine
                    using (Ionic.Zip.ZipFile zipFile = new Ionic.Zip.ZipFile())
                    {
                        // Adds the whole directory tree to the archive using the Ionic.Zip
                        // library.
                        zipFile.AddDirectory(dtmViewerDir);
                        MontajBootstrapper.Model.Engine.Log(LogLevel.Verbose, "Saving DtmViewer Binaries in Install/Program to " + clientZip);
                        zipFile.Save(clientZip);
                    }
                    //delete the directory
                    Directory.Delete(dtmViewerDir, true);
                }
            }
            catch { }
        }

        /// <summary>
        /// Starts from the product log entries and appends one version entry per previous product.
        /// A null previous tuple gives an empty value, so every key is always present.
        /// </summary>
        private List<Tuple<string, string>> GetExtrasTelemetry()
        {
            List<Tuple<string, string>> extras = MainUtils.Utilities.GenerateProductLogsForInstall();
            // The try covers only the additions below; an exception from
            // GenerateProductLogsForInstall is not caught here. An exception midway returns the
            // entries added so far.
            try
            {

                //previous installed product has verions info (changed if the product is upgraded).
                if (_root.PreviousOMCore != null)
                {
                    // Item3 of each previous-product tuple holds its version, converted with
                    // ToString.
                    extras.Add(new Tuple<string, string>(@"omCoreVersion", _root.PreviousOMCore.Item3.ToString()));
                }
                else
                {
                    extras.Add(new Tuple<string, string>(@"omCoreVersion", string.Empty));
                }

                if (_root.PreviousOMEdu != null)
                {
                    extras.Add(new Tuple<string, string>(@"omEduVersion", _root.PreviousOMEdu.Item3.ToString()));
                }
                else
                {
                    extras.Add(new Tuple<string, string>(@"omEduVersion", string.Empty));
                }

                if (_root.PreviousOMTarget != null)
                {
                    extras.Add(new Tuple<string, string>(@"omTargetVersion", _root.PreviousOMTarget.Item3.ToString()));
                }
                else
                {
                    extras.Add(new Tuple<string, string>(@"omTargetVersion", string.Empty));
                }

                if (_root.PreviousOMViewer != null)
                {
                    extras.Add(new Tuple<string, string>(@"omViewerVersion", _root.PreviousOMViewer.Item3.ToString()));
                }
                else
                {
                    extras.Add(new Tuple<string, string>(@"omViewerVersion", string.Empty));
                }

                if (_root.PreviousTFA != null)
                {
                    extras.Add(new Tuple<string, string>(@"tfaVersion", _root.PreviousTFA.Item3.ToString()));
                }
                else
                {
                    extras.Add(new Tuple<string, string>(@"tfaVersion", string.Empty));
                }

                if (_root.PreviousPFA != null)
                {
                    extras.Add(new Tuple<string, string>(@"pfaVersion", _root.PreviousPFA.Item3.ToString()));
                }
                else
                {
                    extras.Add(new Tuple<string, string>(@"pfaVersion", string.Empty));
                }

                if (_root.PreviousMI != null)
                {
                    extras.Add(new Tuple<string, string>(@"miVersion", _root.PreviousMI.Item3.ToString()));
                }
                else
                {
                    extras.Add(new Tuple<string, string>(@"miVersion", string.Empty));
                }
            }
            catch { }
            return extras;
        }

        /// <summary>
        /// Install and Modify pass false for the first-install flag, while Install passes true.
        /// Uninstall deletes all start-menu shortcuts unless _modifySameVersion is set. Other
        /// actions do nothing.
        /// </summary>
        internal void RunPostInstallActions()
        {
            if (GetLaunchAction() == LaunchAction.Install || GetLaunchAction() == LaunchAction.Repair || GetLaunchAction() == LaunchAction.Modify)
            {
                MainUtils.Utilities.ExecutePostInstallCommands(_root, string.Empty, GetLaunchAction() == LaunchAction.Install);
            } else if (GetLaunchAction() == LaunchAction.Uninstall && !_modifySameVersion)
            {
                MainUtils.Utilities.DeleteAllStartMenuShortcuts(_root);
            }
        }

        /// <summary>
        /// Runs once the root reaches a finished successful state. It branches on the stored launch
        /// action to set the completion title, flags, registry language and telemetry, and then,
        /// for Install, Repair and Modify, writes version resource files for each installed
        /// architecture.
        /// </summary>
        internal void FinishInstall()
        {
            // Resets the close button text first, whichever action ran.
            ResetCloseButton();

            if (GetLaunchAction() == LaunchAction.Install)
            {
                _root.InstallCompleteTitle = EvaluateLatin("Montaj Installation");

                LanguageUtilities.SetBurnBundleLanguageInRegistry();
                _root.LaunchOasisMontaj = true;
                _root.ShowInstalledAppsMessage = true;
                _root.ShowExtraInstallMessage = true;

                // The installed-app messages are filled only for a first install, not for a
                // reinstall.
                if (!_root.Reinstall)
                {
                    _root.SetInstalledAppMessages();
                }

                List<Tuple<string, string>> extras = null;
                extras = GetExtrasTelemetry();

                // Chooses one telemetry event: a patch logs an upgrade under the patch name. A
                // non-patch logs an upgrade only when it is a product upgrade that is not pre-8.3,
                // and otherwise a full installation together with the root's CASLAccepted value.
                if (_root.IsPatch)
                {
                    //telemetry
                    if (MontajBootstrapper.IxritraConnect.LogUpgradeInstallation(_previousProductVersion, "OasisMontajPatch", extras))
                    {
                        MontajBootstrapper.Model.Engine.Log(LogLevel.Verbose, "Telemetry: Successfully logged upgrade event for patch.");
                    }
                }
                else
                {
                    string productName = "OasisMontaj";
                    productName = "OasisMontaj";
                    if (_root.IsProductUpgrade && !_root.IsProductUpgradePreEightThree)
                    {
                        MontajBootstrapper.Model.Engine.Log(LogLevel.Verbose, "Telemetry: Calling LogUpgradeInstallation for Full Installer path");
                        if (MontajBootstrapper.IxritraConnect.LogUpgradeInstallation(_previousProductVersion, productName, extras))
                        {
                            MontajBootstrapper.Model.Engine.Log(LogLevel.Verbose, productName + " upgrade event");
                        }
                    }
                    else
                    {
                        MontajBootstrapper.Model.Engine.Log(LogLevel.Verbose, "Telemetry: Calling LogFullInstallationAttempt for Full Installer path");
                        if (MontajBootstrapper.IxritraConnect.LogFullInstallation(productName, extras, _root.CASLAccepted))
                        {
                            MontajBootstrapper.Model.Engine.Log(LogLevel.Verbose, productName + " full install event");
                        }
                    }
                }
                // Archiving is the last Install step, after telemetry has been sent.
                ArchiveInstallFiles();
            }
            else if (GetLaunchAction() == LaunchAction.Repair)
            {
                _root.InstallCompleteTitle = EvaluateLatin("Montaj Layout");
                _root.ShowExtraInstallMessage = true;
            }
            else if (GetLaunchAction() == LaunchAction.Uninstall)
            {
                _root.InstallCompleteTitle = EvaluateLatin("Montaj uninstalled successfully");
                // Uninstall removes the bundle language setting that a successful Install wrote
                // through SetBurnBundleLanguageInRegistry.
                LanguageUtilities.RemoveBurnBundleLanguageInRegistry();
                // An uninstall that is part of a same-version modify keeps the shortcuts.
                if (!_modifySameVersion)
                {
                    _root.DeleteShortcutsNow();
                }
                if (MontajBootstrapper.IxritraConnect.LogUninstall())
                {
                    MontajBootstrapper.Model.Engine.Log(LogLevel.Standard, "Successfully logged uninstall event.");
                }
            }
            else if (GetLaunchAction() == LaunchAction.Modify)
            {
                // Modify builds a post-install command line with all three flags false and runs it
                // without the root model. This is separate from RunPostInstallActions, which
                // passes the root.
                string cmd = MainUtils.Utilities.GenerateCommandLineForPostInstallPlugin(_root, false, false, false);
                MainUtils.Utilities.ExecutePostInstallCommands(null, cmd, false);

                if (_root.UpdatingComponents)
                {
                    _root.InstallCompleteTitle = EvaluateLatin("Montaj Update");
                    // An update that changed no extensions still shows the message area, with a
                    // fixed explanatory text.
                    if (_root.UpdatedExtensions.Count < 1)
                    {
                        _root.UpdatedExtensionsMessage = EvaluateLatin("No updated extensions to show.");
                    }
                    _root.ShowUpdatedExtensionsMessage = true;
                }
                else
                {
                    _root.InstallCompleteTitle = EvaluateLatin("Montaj Repair");
                }

                _root.SetInstalledAppMessages();
                _root.ShowExtraInstallMessage = true;
            }

            // The install location for each architecture is looked up from the product code stored
            // in the engine variables. A version file is written only for an architecture with a
            // non-empty location, so a 64-bit-only install writes only the x64 file.
            if (GetLaunchAction() == LaunchAction.Install || GetLaunchAction() == LaunchAction.Repair || GetLaunchAction() == LaunchAction.Modify)
            {
                //helpful for upgrades.
                string installLocationx86 = MSI.GetInstallLocation(MontajBootstrapper.Model.Engine.StringVariables[BurnVariables.x86ProductCode]);
                string installLocationx64 = MSI.GetInstallLocation(MontajBootstrapper.Model.Engine.StringVariables[BurnVariables.x64ProductCode]);

                if (!string.IsNullOrEmpty(installLocationx86))
                {
                    MainUtils.Utilities.WriteResourceVersionFilex86();
                }

                if (!string.IsNullOrEmpty(installLocationx64))
                {
                    MainUtils.Utilities.WriteResourceVersionFilex64();
                }
            }
        }

        /// <summary>
        /// Sets a failure or cancel title for the stored action. An action outside the four
        /// branches gets no title change.
        /// </summary>
        internal void FinishWithError()
        {
            ResetCloseButton();
            string statusText = EvaluateLatin("failed");
            if (_root.Canceled)
            {
                // Cancellation changes only the word in the title and skips the failure flags
                // below, so a canceled run is not reported as a failed install.
                statusText = EvaluateLatin("canceled");
            }
            else
            {
                MontajBootstrapper.Model.Engine.Log(LogLevel.Verbose, "Telemetry: IsPatch - Setting install failed");
                //need to explicitly set these here - we may not get a callback to OnDetectPackageComplete
                MontajBootstrapper.Model.IsPatch = _root.IsPatch;
                //add telemetry boolean if install failed or canceled
                MontajBootstrapper.Model.InstallFailed = true;
            }

            // Each title template keeps a {0} placeholder that is filled with the localized
            // "failed" or "canceled" text.
            if (GetLaunchAction() == LaunchAction.Install)
            {
                _root.InstallCompleteTitle = string.Format(EvaluateLatin("Montaj installation {0}"), statusText);
            }
            else if (GetLaunchAction() == LaunchAction.Repair)
            {
                _root.InstallCompleteTitle = string.Format(EvaluateLatin("Montaj layout {0}"), statusText);
            }
            else if (GetLaunchAction() == LaunchAction.Uninstall)
            {
                _root.InstallCompleteTitle = string.Format(EvaluateLatin("Montaj uninstall {0}"), statusText);
            }
            else if (GetLaunchAction() == LaunchAction.Modify)
            {
                _root.InstallCompleteTitle = string.Format(EvaluateLatin("Montaj update {0}"), statusText);
            }
        }

        internal void ResetCloseButton()
        {
            _root.CloseButtonText = EvaluateLatin("Close");
        }

        /// <summary>
        /// RepairCommand, ChangeCommand, UpdateCommand and UninstallCommand are built lazily like
        /// InstallCommand, and each is enabled only when the root state is DetectedPresent.
        /// </summary>
        public ICommand RepairCommand
        {
            get
            {
                if (null == _repair)
                {
                    _repair = new RelayCommand(ExecuteRepairCommand, CanExecuteRepairCommand);
                }
                return _repair;
            }
        }

        public ICommand ChangeCommand
        {
            get
            {
                if (null == _change)
                {
                    _change = new RelayCommand(ExecuteChangeCommand, CanExecuteChangeCommand);
                }
                return _change;
            }
        }

        public ICommand UpdateCommand
        {
            get
            {
                if (null == _update)
                {
                    _update = new RelayCommand(ExecuteUpdateCommand, CanExecuteUpdateCommand);
                }
                return _update;
            }
        }

        public ICommand UninstallCommand
        {
            get
            {
                if (null == _uninstall)
                {
                    _uninstall = new RelayCommand(ExecuteUninstallCommand, CanExecuteUninstallCommand);
                }
                return _uninstall;
            }
        }

        /// <summary>
        /// Read-only pass-throughs to the root. OnRootPropertyChanged re-raises their change
        /// notifications so bindings on this model refresh.
        /// </summary>
        public bool ShowInstallLocationOption
        {
            get { return _root.ShowInstallLocationOption; }
        }

        public bool ShowMessageForArcUsersOnLessThanVersion10
        {
            get { return _root.ShowMessageForArcUsersOnLessThanVersion10; }
        }

        public bool SingleInstallChange
        {
            get { return _root.SingleInstallChange; }
        }

        public string SingleInstallerModifyInstallButtonText
        {
            get { return _root.SingleInstallerModifyInstallButtonText; }
        }
        #endregion

        #region Burn Event Handlers

        /// <summary>
        /// Relays root change notifications to bindings on this model. One root property name
        /// triggers seven notifications here, and two other names are forwarded under the same
        /// name. Every name is looked up through StringTable.
        /// </summary>
        void OnRootPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (StringTable.Get(334909494) == e.PropertyName)
            {
                OnPropertyChanged(StringTable.Get(334909498));
                OnPropertyChanged(StringTable.Get(334909646));
                OnPropertyChanged(StringTable.Get(334909656));
                OnPropertyChanged(StringTable.Get(334909686));
                OnPropertyChanged(StringTable.Get(334909570));
                OnPropertyChanged(StringTable.Get(334909599));
                OnPropertyChanged(StringTable.Get(334909609));
            }
            if (StringTable.Get(334913344) == e.PropertyName)
            {
                OnPropertyChanged(StringTable.Get(334913344));
            }
            if (StringTable.Get(334913361) == e.PropertyName)
            {
                OnPropertyChanged(StringTable.Get(334913361));
            }
        }

        /// <summary>
        /// Records the detected state of each package whose ID starts with the looked-up prefix,
        /// keyed in lower case. The ContainsKey check keeps the first state seen and avoids adding
        /// a duplicate key.
        /// </summary>
        void Bundle_DetectPackageComplete(object sender, DetectPackageCompleteEventArgs e)
        {
            if (!MontajBootstrapper.Model.InstalledPackages.ContainsKey(e.PackageId.ToLower())
                && e.PackageId.StartsWith(StringTable.Get(334910078), StringComparison.InvariantCultureIgnoreCase))
            {
                MontajBootstrapper.Model.InstalledPackages.Add(e.PackageId.ToLower(), e.State);
            }
        }

        /// <summary>
        /// Handles related MSI packages whose lower-cased ID contains the looked-up text, and acts
        /// only for major upgrades and minor updates.
        /// </summary>
        void OnDetectRelatedMsiPackage(object sender, DetectRelatedMsiPackageEventArgs e)
        {
            if (e.PackageId.ToLower().Contains(StringTable.Get(334910078)))
            {
                if (e.Operation == RelatedOperation.MajorUpgrade || e.Operation == RelatedOperation.MinorUpdate)
                {
                    // Drops a zero build number from the display version. For example, 8.4.1.x
                    // shows as "8.4.1", while 9.0.0.x shows as "9.0".
                    string previousVersion = e.Version.ToString(3);
                    if (e.Version.Build == 0)
                    {
                        previousVersion = e.Version.ToString(2);
                    }
                    // System.Version is written out in full because, inside this class, Version
                    // names the title property. new System.Version(8, 3) has an undefined build
                    // number, so 8.3.0 still compares as at least 8.3.
                    if (e.Version >= new System.Version(8, 3))
                    {
                        // Only a non-patch run marks the product as an upgrade; a patch run may
                        // only update the message, using a different template.
                        if (!_root.IsPatch)
                        {
                            if (_root.UpgradeMessageTextOverride)
                            {
                                // The override flag controls whether the upgrade message is
                                // replaced. Its template receives the short version, the product
                                // name and the lower-cased window title.
                                _root.PreviousVersionMessage = string.Format(EvaluateLatin(StringTable.Get(334909952)), previousVersion, RootViewModel.ProductName, Version.ToLower());
                            }
                            _root.IsProductUpgrade = true;
                        }
                        else if (_root.UpgradeMessageTextOverride)
                        {
                            _root.PreviousVersionMessage = string.Format(EvaluateLatin(StringTable.Get(334910157)), previousVersion, RootViewModel.ProductName, Version.ToLower());
                        }
                    }
                    // For a major upgrade, when the related product code, normalized to include
                    // braces, equals the looked-up code and its version is below 9.0, the old
                    // install folder is saved. OnPlanPackageBegin reads it later.
                    if (_root.IsMajorUpgrade
                        && MainUtils.Utilities.EnsureProductCodeContainsBraces(e.ProductCode).Equals(StringTable.Get(334904732), StringComparison.InvariantCultureIgnoreCase)
                        && e.Version < new System.Version(9, 0))
                    {
                        MontajBootstrapper.Model.PreviousSingleInstallFolder = MSI.GetInstallLocation(MainUtils.Utilities.EnsureProductCodeContainsBraces(e.ProductCode));
                    }
                }
            }
        }

        void OnPlanRelatedBundle(object sender, PlanRelatedBundleEventArgs e)
        {
        }

        /// <summary>
        /// Appends a product code to an engine string variable using a format template from the
        /// table, so each call extends the existing value instead of replacing it. A null variable
        /// is treated as empty.
        /// </summary>
        private void AddChainPackageCode(string productCode)
        {
            string codes = string.Empty;
            if (MontajBootstrapper.Model.Engine.StringVariables[StringTable.Get(334899438)] != null)
            {
                codes = MontajBootstrapper.Model.Engine.StringVariables[StringTable.Get(334899438)];
            }
            MontajBootstrapper.Model.Engine.StringVariables[StringTable.Get(334899438)] = string.Format(StringTable.Get(334909932), codes, productCode);
            // The code is also kept in upper case in _chainPackageCodes.
            _chainPackageCodes.Add(productCode.ToUpper());
        }

        /// <summary>
        /// Classifies each related bundle: it can block same-version or downgrade runs, mark
        /// upgrades, set aside older untagged bundles, chain eligible patches, and collect codes
        /// for non-upgrade relations.
        /// </summary>
        void OnDetectRelatedBundle(object sender, DetectRelatedBundleEventArgs e)
        {
            MontajBootstrapper.Model.Engine.Log(LogLevel.Verbose, StringTable.Get(334909950) + e.ProductCode.ToUpper());
            MontajBootstrapper.Model.Engine.Log(LogLevel.Verbose, StringTable.Get(334909844) + e.RelationType.ToString());
            MontajBootstrapper.Model.Engine.Log(LogLevel.Verbose, StringTable.Get(334909870) + _root.State);

            if (e.RelationType == RelationType.Upgrade)
            {
                // Any Upgrade relation counts here, whatever its operation; OnDetectComplete uses
                // this during uninstall to set _modifySameVersion.
                _controllingRelationFound = true;
            }

            // An Upgrade relation with no operation means the same version is present, and
            // Downgrade means a newer one is present. Both fail the run unless the product was
            // detected absent.
            if ((e.Operation == RelatedOperation.None && e.RelationType == RelationType.Upgrade) || e.Operation == RelatedOperation.Downgrade)
            {
                if (_root.State != InstallationState.DetectedAbsent)
                {
                    _root.ShowInstallSameVersionMessage = true;
                    _root.State = InstallationState.Failed;
                }
            }
            else if (e.RelationType == RelationType.Upgrade && e.Operation == RelatedOperation.MajorUpgrade)
            {
                // Even a major upgrade fails if its version is already installed.
                if (MainUtils.Utilities.IsVersionAlreadyInstalled(e.Version))
                {
                    _root.ShowInstallSameVersionMessage = true;
                    _root.State = InstallationState.Failed;
                }
                else
                {
                    string previousVersion = e.Version.ToString(3);
                    if (e.Version.Build == 0)
                    {
                        previousVersion = e.Version.ToString(2);
                    }
                    if (_root.UpgradeMessageTextOverride)
                    {
                        _root.PreviousVersionMessage = string.Format(EvaluateLatin(StringTable.Get(334909872)), previousVersion, RootViewModel.ProductName, Version);
                    }
                    _root.IsProductUpgrade = true;
                    // Marks a major upgrade only when the related bundle is older than 9.0. For
                    // example, 8.5 gives true and 9.1 gives false.
                    _root.IsMajorUpgrade = e.Version < new System.Version(9, 0);
                }
            }

            // For an untagged Detect relation during Install with no operation, a bundle older
            // than the PreviousVersion engine variable is recorded and the method returns. Such a
            // bundle is not chained and not added to the uninstall codes.
            if (string.IsNullOrEmpty(e.BundleTag))
            {
                if (LaunchAction.Install == MontajBootstrapper.Model.Command.Action
                    && e.Operation == RelatedOperation.None
                    && e.RelationType == RelationType.Detect
                    && MontajBootstrapper.Model.Engine.StringVariables.Contains(BurnVariables.PreviousVersion))
                {
                    try
                    {
                        System.Version previous = new System.Version(MontajBootstrapper.Model.Engine.StringVariables[BurnVariables.PreviousVersion]);
                        if (e.Version < previous)
                        {
                            _previousBundleCodes.Add(e.ProductCode.ToUpper());
                            return;
                        }
                    }
                    catch { }
                }
            }

            // Chains a patch bundle only when it is being installed and its version is not above
            // the current install version. For example, with InstallVersion 9.2, a patch at 9.2 is
            // chained and one at 9.3 is not.
            string installVersion = MontajBootstrapper.Model.Engine.StringVariables[BurnVariables.InstallVersion];
            if (!string.IsNullOrEmpty(installVersion))
            {
                System.Version current = new System.Version(installVersion);
                if (e.Operation == RelatedOperation.Install && e.RelationType == RelationType.Patch && current >= e.Version)
                {
                    AddChainPackageCode(e.ProductCode);
                }
            }

            // Every related bundle except Upgrade relations ends up in _uninstallCodes; the
            // SortedSet ignores repeats.
            if (e.RelationType != RelationType.Upgrade)
            {
                _uninstallCodes.Add(e.ProductCode);
            }
        }

        /// <summary>
        /// Chooses how Burn resolves a missing source. A download source always wins; one specific
        /// package or container retries from a local path up to 10 times in total; anything else
        /// returns Ok.
        /// </summary>
        void OnResolveSource(object sender, ResolveSourceEventArgs e)
        {
            if (!string.IsNullOrEmpty(e.DownloadSource))
            {
                e.Result = Result.Download;
            }
            else if (e.PackageOrContainerId.Equals(StringTable.Get(334909553), StringComparison.InvariantCultureIgnoreCase) && nResolveSource < 10)
            {
                // Points the engine at a local path, read from a looked-up variable, before asking
                // it to retry. The counter increments after each such retry, so the eleventh
                // request falls through to Ok.
                MontajBootstrapper.Model.Engine.SetLocalSource(e.PackageOrContainerId, e.PayloadId, MontajBootstrapper.Model.Engine.StringVariables[StringTable.Get(334909460)]);
                e.Result = Result.Retry;
                nResolveSource++;
            }
            else
            {
                e.Result = Result.Ok;
            }
        }

        /// <summary>
        /// Sets the initial root state at detect start. The engine's installed flag is trusted only
        /// when the main product code is also installed as an MSI product, so a bundle registration
        /// without that product counts as absent.
        /// </summary>
        void OnDetectBegin(object sender, DetectBeginEventArgs e)
        {
            bool installed = e.Installed;
            if (!MSI.IsProductInstalled(MontajBootstrapper.Model.Engine.StringVariables[BurnVariables.MainProductCode]))
            {
                installed = false;
            }
            _root.State = installed ? InstallationState.DetectedPresent : InstallationState.DetectedAbsent;

            // Clears the planned action so that OnApplyComplete's UpdateReplace check does not see
            // a value left over from an earlier run.
            MontajBootstrapper.Model.PlannedAction = LaunchAction.Unknown;
        }

        /// <summary>
        /// After detection, prepares the model for installs and modifies, then decides whether to
        /// start planning automatically. An uninstall is planned straight away. A successful detect
        /// plans for layout or non-full displays and waits for a user command in full display. A
        /// failed detect or failed state ends a silent run.
        /// </summary>
        void OnDetectComplete(object sender, DetectCompleteEventArgs e)
        {
            if (!_root.InstallConditionsFailed && LaunchAction.Uninstall != MontajBootstrapper.Model.Command.Action)
            {
                bool BurnInitialized = true;
                // BurnInitialized can be cleared by InitializeModelForFreshInstall through the ref
                // argument, or by the silent-install check below; InitializeModel runs only if it
                // stays true.
                _root.InitializeModelForFreshInstall(ref BurnInitialized);
                _root.SetTypicalOrCustomComponets();
                // Rights are evaluated early only for silent installs, or when the IxritraConnect
                // service is initialized and reports a sign-in.
                if (MainUtils.Utilities.IsSilentInstall() || (MontajBootstrapper.IxritraConnect.Init && MontajBootstrapper.IxritraConnect.IsSignedIn(true)))
                {
                    _root.EvaluateRights(false);
                }
                // Command-line values are applied after the fresh-install defaults, so arguments
                // override them.
                ParseCommandLine();
                if (MontajBootstrapper.Model.Command.Display == Display.None)
                {
                    if (LaunchAction.Install == MontajBootstrapper.Model.Command.Action)
                    {
                        // A silent Install that is not a patch and selects no component flag is
                        // failed here instead of planning an empty install.
                        if (!_root.IsPatch && !_root.InstallMIFlag
                            && !_root.InstallOMCoreFlag && !_root.InstallOMEduFlag && !_root.InstallOMTargetFlag
                            && !_root.InstallOMViewerFlag
                            && !_root.InstallPFAFlag && !_root.InstallTFAFlag
                            )
                        {
                            MontajBootstrapper.Model.Engine.Log(LogLevel.Verbose, "Error: No layout components were selected.");
                            _root.State = InstallationState.Failed;
                            BurnInitialized = false;
                        }
                    }
                }

                if (BurnInitialized)
                {
                    _root.InitializeModel();
                }
            }
            else if (LaunchAction.Uninstall == MontajBootstrapper.Model.Command.Action)
            {
                _root.PromptUninstallWarning = true;
            }
            else if (_root.IsPatch)
            {
                MontajBootstrapper.Model.Engine.Log(LogLevel.Verbose, "Subsequent installations will not include registry values, start menu, or shortcuts");
            }
            else if (_root.InstallConditionsFailed)
            {
                MontajBootstrapper.Model.Engine.Log(LogLevel.Verbose, "Launch conditions not met.  Cancel installing or modifying");
            }

            if (LaunchAction.Uninstall == MontajBootstrapper.Model.Command.Action)
            {
                // An uninstall that detected an Upgrade relation is treated as part of a
                // same-version modify, so later steps keep the shortcuts.
                if (_controllingRelationFound)
                {
                    _modifySameVersion = true;
                }
                _root.ShowInstallSameVersionMessage = false;


                MontajBootstrapper.Model.Engine.Log(LogLevel.Verbose, @"Starting uninstall");
                // Uninstall is planned without user confirmation, whatever the display mode.
                MontajBootstrapper.Plan(LaunchAction.Uninstall);



            }
            else if (StatusHelper.Succeeded(e.Status) && _root.State != InstallationState.Failed)
            {
                if (LaunchAction.Layout == MontajBootstrapper.Model.Command.Action)
                {
                    MontajBootstrapper.PlanLayout();
                }
                else if (MontajBootstrapper.Model.Command.Display != Display.Full)
                {
                    MontajBootstrapper.Model.Engine.Log(LogLevel.Verbose, "Planning");
                    // With a passive or silent display, planning starts automatically with the
                    // command-line action; a full display waits for a command.
                    MontajBootstrapper.Plan(MontajBootstrapper.Model.Command.Action);
                }
            }
            else
            {
                _root.State = InstallationState.Failed;
                if (MontajBootstrapper.Model.Command.Display == Display.None)
                {
                    // Quits the engine only for a display of None, using the stored model result.
                    MontajBootstrapper.Model.Engine.Quit(MontajBootstrapper.Model.Result);
                }
            }
        }

        /// <summary>
        /// Adjusts each package's requested state while planning. A package whose ID matches a
        /// looked-up engine variable is skipped, and the InstallAccessDatabaseEngine package is
        /// skipped unless x64 is selected, the option is on and the action is Install, Repair or
        /// Modify.
        /// </summary>
        void OnPlanPackageBegin(object sender, PlanPackageBeginEventArgs e)
        {
            if (MontajBootstrapper.Model.Engine.StringVariables.Contains(StringTable.Get(334912081)) && e.PackageId.Equals(MontajBootstrapper.Model.Engine.StringVariables[StringTable.Get(334912081)], StringComparison.Ordinal))
            {
                e.State = RequestState.None;
            }
            else if (e.PackageId.Equals(@"InstallAccessDatabaseEngine", StringComparison.InvariantCultureIgnoreCase))
            {
                if (_root.Installx64Flag)
                {
                    if (!_root.InstallAccessDatabaseEngine
                        || (
                        LaunchAction.Install != GetLaunchAction()
                        && LaunchAction.Repair != GetLaunchAction()
                        && LaunchAction.Modify != GetLaunchAction()
                        )
                        )
                    {
                        e.State = RequestState.None;
                        // When skipped for an action other than Install or Repair, such as Modify,
                        // the database-engine message is also hidden.
                        if (LaunchAction.Install != GetLaunchAction()
                            && LaunchAction.Repair != GetLaunchAction())
                        {
                            _root.ShowAccessDatabaseEngineMessage = false;
                        }
                    }
                }
                // A separate check, not an else, so without x64 the package is always skipped and
                // its message hidden.
                if (!_root.Installx64Flag)
                {
                    e.State = RequestState.None;
                    _root.ShowAccessDatabaseEngineMessage = false;
                }
            }

            //check for mapinfo - save the working directory if installed
            if (RequestState.Present == e.State)
            {
                if (e.PackageId.Equals(@"MapInfo", StringComparison.InvariantCultureIgnoreCase))
                {
                    if (_root.InstallMIFlag)
                    {
                        // Saves the previous working directory only when OnDetectRelatedMsiPackage
                        // has recorded an old install folder.
                        if (!string.IsNullOrEmpty(MontajBootstrapper.Model.PreviousSingleInstallFolder))
                        {
                            MontajBootstrapper.Model.MapInfoWorkDir = Utilities.PreviousVersion.GetPreviousMapInfoWorkingDirectory(MontajBootstrapper.Model.PreviousSingleInstallFolder);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Starts Apply on successful planning unless the user has canceled; a canceled plan leaves
        /// the state unchanged.
        /// </summary>
        void OnPlanComplete(object sender, PlanCompleteEventArgs e)
        {
            if (!_root.Canceled)
            {
                if (StatusHelper.Succeeded(e.Status))
                {
                    _root.State = InstallationState.Applying;
                    // Passes the view's window handle so the engine can use it as the owner window
                    // during apply.
                    MontajBootstrapper.Model.Engine.Apply(_root.ViewWindowHandle);
                }
                else
                {
                    _root.State = InstallationState.Failed;
                }
            }
        }

        void OnCacheAcquireBegin(object sender, CacheAcquireBeginEventArgs e)
        {
            _cacheStart = DateTime.Now;
        }

        void OnCacheAcquireComplete(object sender, CacheAcquireCompleteEventArgs e)
        {
            // Every cache acquisition is timed, including failures; a null ID is logged as an
            // empty name.
            AddTelemetry(@"PackageCache", e.PackageOrContainerId ?? string.Empty, DateTime.Now.Subtract(_cacheStart).TotalMilliseconds, e.Status);
        }

        void OnExecutePackageBegin(object sender, ExecutePackageBeginEventArgs e)
        {
            // Packages that will not execute get the MinValue sentinel, so their completion adds
            // no timing entry.
            _executeStart = e.ShouldExecute ? DateTime.Now : DateTime.MinValue;
        }

        void OnExecutePackageComplete(object sender, ExecutePackageCompleteEventArgs e)
        {
            if (DateTime.MinValue < _executeStart)
            {
                AddTelemetry(@"PackageExecution", e.PackageId ?? string.Empty, DateTime.Now.Subtract(_executeStart).TotalMilliseconds, e.Status);
                // Reset after logging, so a duplicate completion without a new begin adds nothing.
                _executeStart = DateTime.MinValue;
            }
        }

        /// <summary>
        /// Handles engine errors. When canceled it answers Cancel. Otherwise it stores the message,
        /// retries HTTP server or proxy authentication failures, and in full display shows a dialog
        /// and returns the user's choice. The lock serializes this with AddTelemetry.
        /// </summary>
        void OnError(object sender, Microsoft.Tools.WindowsInstallerXml.Bootstrapper.ErrorEventArgs e)
        {
            lock (this)
            {
                if (!_root.Canceled)
                {
                    Message = e.ErrorMessage;
                    // In passive or silent display, only Message is set; e.Result keeps whatever
                    // value it came with.
                    if (Display.Full == MontajBootstrapper.Model.Command.Display)
                    {
                        if ((ErrorType.HttpServerAuthentication == e.ErrorType) || (ErrorType.HttpProxyAuthentication == e.ErrorType))
                        {
                            // retry after an authentication failure or for proxy authorization failures.
                            e.Result = Result.TryAgain;
                            return;
                        }
                        else
                        {
                            MessageBoxButton msgButton = MessageBoxButton.OK;
                            // Only the low four bits of the hint choose the buttons. Any hint
                            // outside the listed cases keeps OK.
                            switch (e.UIHint & 0x000F)
                            {
                                case 0x0: //MB_OK
                                    msgButton = MessageBoxButton.OK;
                                    break;
                                case 0x1: //MD_OKCANCEL
                                    msgButton = MessageBoxButton.OKCancel;
                                    break;
                                case 0x3: //MB_YESNOCANCEL
                                    msgButton = MessageBoxButton.YesNoCancel;
                                    break;
                                case 0x4: //MD_YESNO
                                    msgButton = MessageBoxButton.YesNo;
                                    break;
                                default:
                                    break;
                            }

                            MessageBoxResult msgResult = MessageBoxResult.None;
                            // The dialog is shown through the view's dispatcher, because this
                            // callback may arrive on another thread, and Invoke blocks until the
                            // user answers.
                            MontajBootstrapper.View.Dispatcher.Invoke(new Action(delegate
                            {
                                msgResult = MessageBox.Show(e.ErrorMessage, EvaluateLatin("Error"), msgButton, MessageBoxImage.Error);
                            }));

                            // The answer is returned only when the hint's button code equals the
                            // chosen WPF button value. For example, hint 0x4 maps to YesNo, whose
                            // value is also 4, so it matches; hint 0x2 falls back to OK, value 0,
                            // and does not. The cast passes the number straight through, so Yes
                            // (6) reaches the engine as 6.
                            if ((e.UIHint & 0x000F) == (int)msgButton)
                            {
                                e.Result = (Result)msgResult;
                                return;
                            }
                        }
                    }
                }
                else
                {
                    e.Result = Result.Cancel;
                }
            }
        }

        /// <summary>
        /// Stores the final status, runs post-install commands for silent and passive successes,
        /// sets the final state (whose setter runs the finish steps), and only then closes or shuts
        /// down the UI for non-full displays, so Run reads the finished state when the dispatcher ends.
        /// </summary>
        void OnApplyComplete(object sender, ApplyCompleteEventArgs e)
        {
            // The raw status is stored first, so a silent run can later quit with it.
            MontajBootstrapper.Model.Result = e.Status;

            if (StatusHelper.Succeeded(e.Status))
            {
                if (MontajBootstrapper.Model.Command.Display == Display.None || MontajBootstrapper.Model.Command.Display == Display.Passive)
                {
                    MainUtils.Utilities.ExecutePostInstallCommands(_root, string.Empty, false);
                }
            }

            MontajBootstrapper.Model.Engine.Log(LogLevel.Verbose, "OnApplyComplete");
            // Setting the state after the post-install commands means the state change sees their
            // effects.
            _root.State = StatusHelper.Succeeded(e.Status) ? InstallationState.Applied : InstallationState.Failed;

            if (Display.Full != MontajBootstrapper.Model.Command.Display)
            {
                if (Display.Passive == MontajBootstrapper.Model.Command.Display)
                {
                    MontajBootstrapper.Model.Engine.Log(LogLevel.Verbose, @"Embedded install operation complete.  Closing UI.");
                    // Passive runs close the window through the dispatcher queue, after the
                    // current callback returns.
                    MontajBootstrapper.Dispatcher.BeginInvoke((Action)delegate ()
                    {
                        MontajBootstrapper.View.Close();
                    });
                }
                else
                {
                    // Closing the dispatcher will cause the application to quit.
                    MontajBootstrapper.Dispatcher.InvokeShutdown();
                }
            }
            else if (StatusHelper.Succeeded(e.Status) && LaunchAction.UpdateReplace == MontajBootstrapper.Model.PlannedAction)
            {
                MontajBootstrapper.Model.Engine.Log(LogLevel.Verbose, @"Detect operation complete.  Closing UI.");
                MontajBootstrapper.Dispatcher.BeginInvoke((Action)delegate ()
                {
                    MontajBootstrapper.View.Close();
                });
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Reads Name=value arguments by case-insensitive prefix and writes them into the root and
        /// the engine variables. Directory values are combined with the current directory, so a
        /// relative value such as "sub" becomes "&lt;cwd&gt;\sub", while an absolute path replaces
        /// the base.
        /// </summary>
        private void ParseCommandLine()
        {
            //also used for LayoutComponents param

            string[] cmdArgs = MontajBootstrapper.Model.Command.GetCommandLineArgs();
            bool silentInstall = false;
            bool verboseInstall = false;
            bool offlineLayoutComponents = false;
            for (int i = 0; i < cmdArgs.Length; i++)
            {
                if (cmdArgs[i].StartsWith(@"InstallDirectory", StringComparison.InvariantCultureIgnoreCase))
                {
                    // Split with a limit of 2 keeps any later '=' inside the value. For example,
                    // "Name=a=b" gives the value "a=b".
                    string[] installDirPath = cmdArgs[i].Split(new char[] { '=' }, 2);
                    _root.InstallDirectory = Path.Combine(Environment.CurrentDirectory, installDirPath[1]);
                }
                if (cmdArgs[i].StartsWith(@"TempDirectory", StringComparison.InvariantCultureIgnoreCase))
                {
                    string[] tempDirectoryPath = cmdArgs[i].Split(new char[] { '=' }, 2);
                    _root.TempDirectory = Path.Combine(Environment.CurrentDirectory, tempDirectoryPath[1]);
                }
                else if (cmdArgs[i].StartsWith(@"ProgramDataDirectory", StringComparison.InvariantCultureIgnoreCase))
                {
                    string[] dataDirectoryPath = cmdArgs[i].Split(new char[] { '=' }, 2);
                    MontajBootstrapper.Model.CommonDirectorySet = true;
                    MontajBootstrapper.Model.Engine.StringVariables[BurnVariables.CommonDirectory] = Path.Combine(Environment.CurrentDirectory, dataDirectoryPath[1]);
                }
                else if (cmdArgs[i].StartsWith(@"DataFilesDirectory", StringComparison.InvariantCultureIgnoreCase))
                {
                    string[] filesDirectoryPath = cmdArgs[i].Split(new char[] { '=' }, 2);
                    MontajBootstrapper.Model.Engine.StringVariables[BurnVariables.DataFilesDirectory] = Path.Combine(Environment.CurrentDirectory, filesDirectoryPath[1]);
                    offlineLayoutComponents = true;
                }
                else if (cmdArgs[i].StartsWith(@"LayoutComponents", StringComparison.InvariantCultureIgnoreCase))
                {
                    string[] componentList = cmdArgs[i].Split(new char[] { '=' }, 2);
                    offlineLayoutComponents = componentList[1].Equals(@"true");
                }
                else if (cmdArgs[i].StartsWith(@"InstallProductDirectory32", StringComparison.InvariantCultureIgnoreCase))
                {
                    // The 32-bit and 64-bit directory arguments also set matching Temp subfolders.
                    // For example, the value "D:\App" gives "D:\App\Temp".
                    string[] installDirPath = cmdArgs[i].Split(new char[] { '=' }, 2);
                    MontajBootstrapper.Model.InstallDirectory32Set = true;
                    MontajBootstrapper.Model.Engine.StringVariables[MainUtils.BurnVariables.InstallDirectory] = System.IO.Path.Combine(Environment.CurrentDirectory, installDirPath[1]);
                    MontajBootstrapper.Model.Engine.StringVariables[BurnVariables.TempDirectory] = Path.Combine(Environment.CurrentDirectory, installDirPath[1], @"Temp");
                }
                else if (cmdArgs[i].StartsWith(@"InstallProductDirectory64", StringComparison.InvariantCultureIgnoreCase))
                {
                    string[] installDirPath = cmdArgs[i].Split(new char[] { '=' }, 2);
                    MontajBootstrapper.Model.InstallDirectory64Set = true;
                    MontajBootstrapper.Model.Engine.StringVariables[BurnVariables.InstallDirectoryx64] = Path.Combine(Environment.CurrentDirectory, installDirPath[1]);
                    MontajBootstrapper.Model.Engine.StringVariables[BurnVariables.TempDirectoryx64] = Path.Combine(Environment.CurrentDirectory, installDirPath[1], @"Temp");
                }
                else if (cmdArgs[i].StartsWith(@"InstallOMCoreProducts", StringComparison.InvariantCultureIgnoreCase))
                {
                    string[] installPath = cmdArgs[i].Split(new char[] { '=' }, 2);
                    // The component flags are ignored for a pre-8.3 upgrade. Otherwise only the
                    // exact, case-sensitive text "true" turns a flag on; "True" turns it off.
                    if (!_root.IsProductUpgradePreEightThree)
                    {
                        _root.InstallOMCoreFlag = installPath[1].Equals("true");
                    }
                }
                else if (cmdArgs[i].StartsWith(@"InstallOMEduProducts", StringComparison.InvariantCultureIgnoreCase))
                {
                    string[] installPath = cmdArgs[i].Split(new char[] { '=' }, 2);
                    if (!_root.IsProductUpgradePreEightThree)
                    {
                        _root.InstallOMEduFlag = installPath[1].Equals("true");
                    }
                }
                else if (cmdArgs[i].StartsWith(@"InstallOMTargetProducts", StringComparison.InvariantCultureIgnoreCase))
                {
                    string[] installPath = cmdArgs[i].Split(new char[] { '=' }, 2);
                    if (!_root.IsProductUpgradePreEightThree)
                    {
                        _root.InstallOMTargetFlag = installPath[1].Equals("true");
                    }
                }
                else if (cmdArgs[i].StartsWith(@"InstallOMViewerProducts", StringComparison.InvariantCultureIgnoreCase))
                {
                    string[] installPath = cmdArgs[i].Split(new char[] { '=' }, 2);
                    if (!_root.IsProductUpgradePreEightThree)
                    {
                        _root.InstallOMViewerFlag = installPath[1].Equals("true");
                    }
                }
                else if (cmdArgs[i].StartsWith(@"InstallTFASite", StringComparison.InvariantCultureIgnoreCase))
                {
                    string[] installPath = cmdArgs[i].Split(new char[] { '=' }, 2);
                    if (!_root.IsProductUpgradePreEightThree)
                    {
                        _root.InstallTFAFlag = installPath[1].Equals("true");
                    }
                }
                else if (cmdArgs[i].StartsWith(@"InstallPFASite", StringComparison.InvariantCultureIgnoreCase))
                {
                    string[] installPath = cmdArgs[i].Split(new char[] { '=' }, 2);
                    if (!_root.IsProductUpgradePreEightThree)
                    {
                        _root.InstallPFAFlag = installPath[1].Equals("true");
                    }
                }
                else if (cmdArgs[i].StartsWith(@"InstallMapInfo", StringComparison.InvariantCultureIgnoreCase))
                {
                    string[] installPath = cmdArgs[i].Split(new char[] { '=' }, 2);
                    if (!_root.IsProductUpgradePreEightThree)
                    {
                        _root.InstallMIFlag = installPath[1].Equals("true");
                    }
                }
                else if (cmdArgs[i].StartsWith(@"MinimizeUI", StringComparison.CurrentCultureIgnoreCase))
                {
                    // MinimizeUI and Verbose only take effect together, below.
                    silentInstall = true;
                }
                else if (cmdArgs[i].StartsWith(@"Verbose", StringComparison.CurrentCultureIgnoreCase))
                {
                    verboseInstall = true;
                }
                else if (cmdArgs[i].StartsWith(@"LicpathOverride", StringComparison.InvariantCultureIgnoreCase))
                {
                    string[] flexfilepath = cmdArgs[i].Split(new char[] { '=' }, 2);
                    MontajBootstrapper.Model.FlexLMFile = flexfilepath[1];
                }
                else if (cmdArgs[i].StartsWith(@"GxKey", StringComparison.InvariantCultureIgnoreCase))
                {
                    string[] keyfilePath = cmdArgs[i].Split(new char[] { '=' }, 2);
                    MontajBootstrapper.Model.IxritraConnectKeyFile = keyfilePath[1];
                }
                else if (cmdArgs[i].StartsWith(@"ClientKey", StringComparison.InvariantCultureIgnoreCase))
                {
                    string[] keyfilePath = cmdArgs[i].Split(new char[] { '=' }, 2);
                    MontajBootstrapper.Model.ClientKeyFile = keyfilePath[1];
                }
            }
            // A silent Install first turns off data files, but any DataFilesDirectory or
            // LayoutComponents=true argument turns them back on afterward, because of this order.
            if (LaunchAction.Install == MontajBootstrapper.Model.Command.Action)
            {
                if (MainUtils.Utilities.IsSilentInstall())
                {
                    _root.InstallDataFilesFlag = false;
                }
            }
            if (offlineLayoutComponents)
            {
                _root.InstallDataFilesFlag = true;
            }
            // Passing both MinimizeUI and Verbose marks the run as a same-version modify, which
            // keeps shortcuts on uninstall.
            if (silentInstall && verboseInstall)
            {
                _modifySameVersion = true;
            }
        }

        /// <summary>
        /// Adds two telemetry entries per package step, holding the elapsed time and the result as
        /// eight hex digits. For example, ("PackageCache", "pkg", 1500, -2147024891) adds
        /// "PackageCache.pkg.Milliseconds"="1500" and "PackageCache.pkg.Result"="0x80070005". The
        /// lock serializes additions from engine callbacks.
        /// </summary>
        private void AddTelemetry(string stage, string name, double milliseconds, int result)
        {
            lock (this)
            {
                string key = string.Format("{0}.{1}.Milliseconds", stage, name);
                string value = milliseconds.ToString();
                MontajBootstrapper.Model.Telemetry.Add(new KeyValuePair<string, string>(key, value));

                key = string.Format("{0}.{1}.Result", stage, name);
                value = @"0x" + result.ToString(@"X8");
                MontajBootstrapper.Model.Telemetry.Add(new KeyValuePair<string, string>(key, value));
            }
        }

        public bool CanInstall
        {
            get { return _root.CanInstall; }
        }
        public string AcceptAndInstallButtonText
        {
            get { return _root.AcceptAndInstallButtonText; }
        }
        public string UninstallButtonText
        {
            get { return _root.UninstallButtonText; }
        }
        public string ChangeButtonText
        {
            get { return _root.ChangeButtonText; }
        }
        public string RepairButtonText
        {
            get { return _root.RepairButtonText; }
        }
        public string UpdateComponentsButtonText
        {
            get { return _root.UpdateComponentsButtonText; }
        }

        #endregion

        #region private functions
        /// <summary>
        /// Passes the given text as the key to the language resource lookup, so every title and
        /// message goes through translation before display.
        /// </summary>
        private static string EvaluateLatin(string text)
        {
            return LanguageUtilities.GetStringFromResource(text);
        }
        #endregion

        #region Command Actions

        private void ExecuteInstallCommand(object param)
        {
            InstallOrModifyMontaj(LaunchAction.Install, false, false, string.Empty);
        }

        private bool CanExecuteInstallCommand(object param)
        {
            // Install is offered only when detection found the product absent, and a failed
            // detection disables it.
            bool can = (_root.State == InstallationState.DetectedAbsent);
            return can;
        }

        private void ExecuteReInstallCommand(object param)
        {
            InstallOrModifyMontaj(LaunchAction.Install, true, false, string.Empty);
        }

        private bool CanExecuteReInstallCommand(object param)
        {
            return _root.State == InstallationState.DetectedPresent;
        }

        private void ExecuteRepairCommand(object param)
        {
            InstallOrModifyMontaj(LaunchAction.Repair, false, false, string.Empty);
        }

        private bool CanExecuteRepairCommand(object param)
        {
            return _root.State == InstallationState.DetectedPresent;
        }

        private void ExecuteChangeCommand(object param)
        {
            InstallOrModifyMontaj(LaunchAction.Modify, false, false, string.Empty);
        }

        private bool CanExecuteChangeCommand(object param)
        {
            return _root.State == InstallationState.DetectedPresent;
        }

        private void ExecuteUpdateCommand(object param)
        {
            // Update is a Modify request that also turns on component updating and passes the
            // root's updating text for the description.
            InstallOrModifyMontaj(LaunchAction.Modify, false, true, _root.UpdatingComponentsText);
        }

        private bool CanExecuteUpdateCommand(object param)
        {
            return _root.State == InstallationState.DetectedPresent;
        }

        private void ExecuteUninstallCommand(object param)
        {
            // A user-started uninstall goes through the same checks as the other commands, whereas
            // a command-line uninstall is planned directly by OnDetectComplete.
            InstallOrModifyMontaj(LaunchAction.Uninstall, false, false, string.Empty);
        }

        private bool CanExecuteUninstallCommand(object param)
        {
            return _root.State == InstallationState.DetectedPresent;
        }
        #endregion
    }
}
