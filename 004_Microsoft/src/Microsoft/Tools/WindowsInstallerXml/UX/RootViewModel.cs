using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Shell;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using UIBootstrapper;

namespace Microsoft.Tools.WindowsInstallerXml.UX
{
    using MainUtils;

    /// <summary>
    /// The wizard's view model. It owns the installation and progress view models (which hook the
    /// engine's events when they are created), holds the state every page binds to, forwards the
    /// component selection to the bundle variables through the Model, and runs the open-files check
    /// before the engine applies a plan.
    /// </summary>
    public class RootViewModel : PropertyNotifyBase
    {
        private static Model Model => MontajBootstrapper.Model;

        private static string Variable(string name)
        {
            return Model != null && Model.Engine.StringVariables.Contains(name) ? Model.Engine.StringVariables[name] : string.Empty;
        }

        private static string Text(string text)
        {
            return LanguageUtilities.GetStringFromResource(text);
        }

        #region Bundle facts

        /// <summary>Name of the product this bundle installs.</summary>
        public static string ProductName => Variable(BurnVariables.MainProductName);

        /// <summary>Name under which the product keeps its registry settings.</summary>
        public static string RegistryProductName => Variable(BurnVariables.CoreRegName);

        /// <summary>Whether the signed-in user holds rights beyond the default ones.</summary>
        public static bool IsLicensed => Licensing.HasLicensedRights();

        /// <summary>The DAP server bundle is the one that asks for a service port.</summary>
        public static bool IsDapServer => Model != null && Model.Engine.StringVariables.Contains(BurnVariables.DAPServicePort);

        /// <summary>The DAP portal bundle asks for a portal port but no service port.</summary>
        public static bool IsDapPortal => !IsDapServer && Model != null && Model.Engine.StringVariables.Contains(BurnVariables.DAPPortalPort);

        public static bool IsGXDeveloper => ProductName.IndexOf("GX Developer", StringComparison.InvariantCultureIgnoreCase) >= 0;

        #endregion

        private InstallationState state = InstallationState.Initializing;
        private bool canceled;
        private bool cancelPrompt;
        private string installCompleteTitle = string.Empty;
        private string installerDescription = string.Empty;
        private string closeButtonText;
        private string previousVersionMessage = string.Empty;
        private string updatedExtensionsMessage = string.Empty;
        private string installErrorsText = string.Empty;
        private bool updatingComponents;
        private bool isPatch;
        private bool isProductUpgrade;
        private bool isMajorUpgrade;
        private bool reinstall;
        private bool newInstallEnabled = true;
        private bool promptUninstallWarning;
        private bool launchOasisMontaj;
        private bool createShortcuts = true;
        private bool showInstallSameVersionMessage;
        private bool showInstalledAppsMessage;
        private bool showExtraInstallMessage;
        private bool showUpdatedExtensionsMessage;
        private bool showAccessDatabaseEngineMessage;
        private bool showInstalledArcEngineMessage;
        private bool showInstallErrors;
        private bool installDataFilesFlag;
        private bool installArcGISProAddInFlag;
        private bool installAccessDatabaseEngine;
        private bool dataFolderEnabled;
        private bool portAssignmentEnabled;
        private bool databaseSettingsEnabled;
        private bool adminSettingsEnabled;
        private bool securityFilesEnabled;
        private bool portAssignmentErrorEnabled;
        private string portAssignmentErrorText = string.Empty;
        private ICommand cancelCommand;
        private ICommand closeCommand;
        private ICommand licenseAgreementCommand;

        public RootViewModel(bool caslAccepted)
        {
            CASLAccepted = caslAccepted;
            closeButtonText = Text("Cancel");
            UpgradeMessageTextOverride = true;
            UpdatedExtensions = new ObservableCollection<ExtensionsViewModel>();
            IsProductUpgradePreEightThree = PreviousProductOlderThan(new Version(8, 3));
            InstallConditionsFailed = LaunchAction.Install == Model.Command.Action && !AppValidation.IsEnvironmentValid();
            PortAssignmentEnabled = IsDapServer || IsDapPortal;

            // The open-files check runs before the engine applies any plan of an interactive run.
            if (Display.Full == Model.Command.Display)
            {
                runInstallProcedures = runRepairProcedures = runUninstallProcedures = runChangeProcedures = () => CheckForOpenApplicationsAndFileLocks?.Invoke();
            }

            // Both hook the engine's events, so they must exist before Detect.
            InstallationViewModel = new InstallationViewModel(this);
            ProgressViewModel = new ProgressViewModel(this);
            InstallationViewModel.PropertyChanged += (s, e) => OnPropertyChanged(nameof(InstallationViewModel));
            ProgressViewModel.PropertyChanged += (s, e) => OnPropertyChanged(nameof(ProgressViewModel));
        }

        private static bool PreviousProductOlderThan(Version version)
        {
            string productCode = global::Utilities.PreviousVersion.GetPreviousInstalledProductCode();
            Version previous;
            return !string.IsNullOrEmpty(productCode)
                && Version.TryParse(MSI.FindProductVersionByProductCode(productCode), out previous)
                && previous < version;
        }

        public InstallationViewModel InstallationViewModel { get; private set; }

        public ProgressViewModel ProgressViewModel { get; private set; }

        #region Wizard state

        /// <summary>
        /// The wizard's state. Each change is shown on the taskbar and re-evaluates what the pages
        /// offer. The end of an apply finishes the run: a success writes the completion texts and
        /// records (and, in an interactive run, runs the post-install commands), a failure writes
        /// the failure texts.
        /// </summary>
        public InstallationState State
        {
            get { return state; }
            set
            {
                var previous = state;
                if (!SetField(ref state, value))
                    return;
                if (value == InstallationState.Applied)
                {
                    InstallationViewModel.FinishInstall();
                    if (Display.Full == Model.Command.Display)
                        InstallationViewModel.RunPostInstallActions();
                }
                else if (value == InstallationState.Failed && previous == InstallationState.Applying)
                {
                    InstallationViewModel.FinishWithError();
                }
                OnPropertyChanged(nameof(StartPageVisible));
                OnPropertyChanged(nameof(ProgressPageVisible));
                OnPropertyChanged(nameof(CompletePageVisible));
                OnPropertyChanged(nameof(CanInstall));
                OnPropertyChanged(nameof(InstallExistsEnabled));
                OnPropertyChanged(nameof(IsAddRemove));
                switch (value)
                {
                    case InstallationState.Applying:
                        ChangeTaskBarState?.Invoke(InstallerDescription, TaskbarItemProgressState.Normal);
                        break;
                    case InstallationState.Failed:
                        ChangeTaskBarState?.Invoke(InstallCompleteTitle, TaskbarItemProgressState.Error);
                        break;
                    default:
                        ChangeTaskBarState?.Invoke(ProductName, TaskbarItemProgressState.None);
                        break;
                }
            }
        }

        /// <summary>The start page: detection is done and no DAP page is open.</summary>
        public bool StartPageVisible => (State == InstallationState.DetectedAbsent || State == InstallationState.DetectedPresent) && !PortAssignmentEnabled && !SecurityFilesEnabled;

        public bool ProgressPageVisible => State == InstallationState.Applying;

        public bool CompletePageVisible => State == InstallationState.Applied || State == InstallationState.Failed;

        public bool Canceled { get => canceled; set => SetField(ref canceled, value); }

        /// <summary>True while the user is being asked whether to cancel; the engine callbacks wait meanwhile.</summary>
        public bool CancelPrompt { get => cancelPrompt; set => SetField(ref cancelPrompt, value); }

        public bool CASLAccepted { get; private set; }

        /// <summary>An install can start once detection found nothing in the way.</summary>
        public bool CanInstall => State == InstallationState.DetectedAbsent || State == InstallationState.DetectedPresent;

        /// <summary>The product is already installed: the start page offers repair, change, update and uninstall.</summary>
        public bool InstallExistsEnabled => State == InstallationState.DetectedPresent;

        /// <summary>A change of an installed product: the component flags are the user's new selection.</summary>
        public bool IsAddRemove => InstallExistsEnabled && !Reinstall;

        /// <summary>Handle of the wizard window, which the engine's apply is parented to.</summary>
        public IntPtr ViewWindowHandle { get; set; }

        public bool IsPatch { get => isPatch; set => SetField(ref isPatch, value); }
        public bool IsProductUpgrade { get => isProductUpgrade; set => SetField(ref isProductUpgrade, value); }
        public bool IsProductUpgradePreEightThree { get; private set; }
        public bool IsMajorUpgrade { get => isMajorUpgrade; set => SetField(ref isMajorUpgrade, value); }
        public bool Reinstall { get => reinstall; set { if (SetField(ref reinstall, value)) OnPropertyChanged(nameof(IsAddRemove)); } }
        public bool UpdatingComponents { get => updatingComponents; set => SetField(ref updatingComponents, value); }

        /// <summary>The names of the installed components that an update brings up to date.</summary>
        public string UpdatingComponentsText
        {
            get
            {
                var names = new[]
                {
                    Tuple.Create(Utilities.IsOMCoreInstalled(), "Core"),
                    Tuple.Create(Utilities.IsOMEduInstalled(), "Educational"),
                    Tuple.Create(Utilities.IsOMTargetInstalled(), "Target"),
                    Tuple.Create(Utilities.IsOMViewerInstalled(), "Viewer"),
                    Tuple.Create(Utilities.IsTFAInstalled(), "TFA"),
                    Tuple.Create(Utilities.IsPFAInstalled(), "PFA"),
                    Tuple.Create(Utilities.IsMIInstalled(), "MapInfo"),
                };
                return string.Join(", ", names.Where(n => n.Item1).Select(n => n.Item2));
            }
        }

        public bool InstallConditionsFailed { get; private set; }
        public bool NewInstallEnabled { get => newInstallEnabled; set => SetField(ref newInstallEnabled, value); }
        public bool PromptUninstallWarning { get => promptUninstallWarning; set => SetField(ref promptUninstallWarning, value); }

        /// <summary>Whether detection messages about an earlier version are worded by this wizard.</summary>
        public bool UpgradeMessageTextOverride { get; set; }

        public bool LaunchOasisMontaj { get => launchOasisMontaj; set => SetField(ref launchOasisMontaj, value); }
        public bool CreateShortcuts { get => createShortcuts; set => SetField(ref createShortcuts, value); }

        #endregion

        #region Texts and messages

        public string InstallCompleteTitle { get => installCompleteTitle; set => SetField(ref installCompleteTitle, value); }
        public string InstallerDescription { get => installerDescription; set => SetField(ref installerDescription, value); }
        public string CloseButtonText { get => closeButtonText; set => SetField(ref closeButtonText, value); }
        public string PreviousVersionMessage { get => previousVersionMessage; set => SetField(ref previousVersionMessage, value); }
        public string UpdatedExtensionsMessage { get => updatedExtensionsMessage; set => SetField(ref updatedExtensionsMessage, value); }
        public string InstallErrorsText { get => installErrorsText; set => SetField(ref installErrorsText, value); }
        public string AcceptAndInstallButtonText => Text("Accept and Install");
        public string UninstallButtonText => Text("Uninstall");
        public string ChangeButtonText => Text("Change");
        public string RepairButtonText => Text("Repair");
        public string UpdateComponentsButtonText => Text("Update components");
        public string SingleInstallerModifyInstallButtonText => IsProductUpgrade ? Text("Upgrade") : Text("Modify");

        public bool ShowInstallSameVersionMessage { get => showInstallSameVersionMessage; set => SetField(ref showInstallSameVersionMessage, value); }
        public bool ShowInstalledAppsMessage { get => showInstalledAppsMessage; set => SetField(ref showInstalledAppsMessage, value); }
        public bool ShowExtraInstallMessage { get => showExtraInstallMessage; set => SetField(ref showExtraInstallMessage, value); }
        public bool ShowUpdatedExtensionsMessage { get => showUpdatedExtensionsMessage; set => SetField(ref showUpdatedExtensionsMessage, value); }
        public bool ShowAccessDatabaseEngineMessage { get => showAccessDatabaseEngineMessage; set => SetField(ref showAccessDatabaseEngineMessage, value); }
        public bool ShowInstalledArcEngineMessage { get => showInstalledArcEngineMessage; set => SetField(ref showInstalledArcEngineMessage, value); }
        public bool ShowInstallErrors { get => showInstallErrors; set => SetField(ref showInstallErrors, value); }

        /// <summary>The install folder can be chosen only for a new install.</summary>
        public bool ShowInstallLocationOption => !InstallExistsEnabled && !IsProductUpgrade;

        /// <summary>ArcGIS users on a version older than 10 are told that the extension needs 10.</summary>
        public bool ShowMessageForArcUsersOnLessThanVersion10
        {
            get
            {
                string current = string.Empty, supported = string.Empty;
                return AppValidation.ShowArcDesktopUnsupportedVersionWarning(ref current, ref supported);
            }
        }

        /// <summary>A change of an install made by the earlier single installer.</summary>
        public bool SingleInstallChange => IsProductUpgrade && !string.IsNullOrEmpty(Model.PreviousSingleInstallFolder);

        public bool GXDeveloperVisible => IsGXDeveloper;
        public bool DapPortalVisible => IsDapPortal;
        public bool DapServerVisible => IsDapServer;

        #endregion

        #region Component selection

        public string InstallDirectory { get => Model.InstallDirectory; set { Model.InstallDirectory = value; OnPropertyChanged(); } }
        public string TempDirectory { get => Model.TempDirectory; set { Model.TempDirectory = value; OnPropertyChanged(); } }

        public bool InstallOMCoreFlag { get => Model.InstallOMCoreFlag; set { Model.InstallOMCoreFlag = value; OnPropertyChanged(); } }
        public bool InstallOMEduFlag { get => Model.InstallOMEduFlag; set { Model.InstallOMEduFlag = value; OnPropertyChanged(); } }
        public bool InstallOMTargetFlag { get => Model.InstallOMTargetFlag; set { Model.InstallOMTargetFlag = value; OnPropertyChanged(); } }
        public bool InstallOMViewerFlag { get => Model.InstallOMViewerFlag; set { Model.InstallOMViewerFlag = value; OnPropertyChanged(); } }
        public bool InstallTFAFlag { get => Model.InstallTFAFlag; set { Model.InstallTFAFlag = value; OnPropertyChanged(); } }
        public bool InstallPFAFlag { get => Model.InstallPFAFlag; set { Model.InstallPFAFlag = value; OnPropertyChanged(); } }
        public bool InstallMIFlag { get => Model.InstallMIFlag; set { Model.InstallMIFlag = value; OnPropertyChanged(); } }
        public bool InstallArcEngineFlag { get => Model.InstallArcEngineFlag; set { Model.InstallArcEngineFlag = value; OnPropertyChanged(); } }
        public bool Installx86Flag { get => Model.Installx86CoreFlag; set { Model.Installx86CoreFlag = value; OnPropertyChanged(); } }
        public bool Installx64Flag { get => Model.Installx64CoreFlag; set { Model.Installx64CoreFlag = value; OnPropertyChanged(); } }
        public bool InstallDataFilesFlag { get => installDataFilesFlag; set => SetField(ref installDataFilesFlag, value); }
        public bool InstallArcGISProAddInFlag { get => installArcGISProAddInFlag; set => SetField(ref installArcGISProAddInFlag, value); }
        public bool InstallAccessDatabaseEngine { get => installAccessDatabaseEngine; set => SetField(ref installAccessDatabaseEngine, value); }

        /// <summary>Whether the component that a module package belongs to is selected.</summary>
        public bool GetModuleFlag(string packageId)
        {
            string id = packageId.ToLowerInvariant();
            if (id.Contains("edu"))
                return InstallOMEduFlag;
            if (id.Contains("target"))
                return InstallOMTargetFlag;
            if (id.Contains("viewer"))
                return InstallOMViewerFlag;
            if (id.Contains("tfa"))
                return InstallTFAFlag;
            if (id.Contains("pfa"))
                return InstallPFAFlag;
            return InstallOMCoreFlag;
        }

        /// <summary>The extensions that an update of components brought up to date.</summary>
        public ObservableCollection<ExtensionsViewModel> UpdatedExtensions { get; private set; }

        public Tuple<string, string, Version> PreviousOMCore { get; private set; }
        public Tuple<string, string, Version> PreviousOMEdu { get; private set; }
        public Tuple<string, string, Version> PreviousOMTarget { get; private set; }
        public Tuple<string, string, Version> PreviousOMViewer { get; private set; }
        public Tuple<string, string, Version> PreviousTFA { get; private set; }
        public Tuple<string, string, Version> PreviousPFA { get; private set; }
        public Tuple<string, string, Version> PreviousMI { get; private set; }

        #endregion

        #region Operations

        /// <summary>
        /// Reads the signed-in user's rights. A fresh selection turns on the components the rights
        /// allow (the viewer when none is licensed); an update keeps the user's selection. The
        /// bundle's product-specific flags follow the rights either way.
        /// </summary>
        public void EvaluateRights(bool updating)
        {
            var marbles = Licensing.GetMarbles();
            if (!updating)
            {
                InstallOMCoreFlag = Licensing.HasMontajEntitlement(marbles);
                InstallOMEduFlag = Licensing.HasEducationalEntitlement(marbles);
                InstallOMTargetFlag = Licensing.HasTargetEntitlement(marbles);
                InstallTFAFlag = Licensing.HasTFAEntitlement(marbles);
                InstallOMViewerFlag = !(InstallOMCoreFlag || InstallOMEduFlag || InstallOMTargetFlag);
                InstallArcEngineFlag = Licensing.HasArcEngineEntitlement(marbles) && Utilities.ArcEngineCanBeInstalled();
                InstallArcGISProAddInFlag = Licensing.HasArcGISProEntitlement(marbles);
            }
            Licensing.EvaluatePSFlags(marbles, true, false, Licensing.HasUXOEntitlement(marbles));
        }

        /// <summary>A repair brings back exactly the components that are installed.</summary>
        public void ExtractOnlyComponents()
        {
            InstallOMCoreFlag = Utilities.IsOMCoreInstalled();
            InstallOMEduFlag = Utilities.IsOMEduInstalled();
            InstallOMTargetFlag = Utilities.IsOMTargetInstalled();
            InstallOMViewerFlag = Utilities.IsOMViewerInstalled();
            InstallTFAFlag = Utilities.IsTFAInstalled();
            InstallPFAFlag = Utilities.IsPFAInstalled();
            InstallMIFlag = Utilities.IsMIInstalled();
            InstallDataFilesFlag = Utilities.IsDataFilesInstalled();
        }

        /// <summary>
        /// Finds the earlier installs of each component and records their folders for the bundle.
        /// Clears initialized when the install folder cannot be set.
        /// </summary>
        public void InitializeModelForFreshInstall(ref bool initialized)
        {
            PreviousOMCore = Licensing.GetCurrentlyInstalledOMInstallFolder();
            PreviousOMEdu = Licensing.GetCurrentlyInstalledOMEduInstallFolder();
            PreviousOMTarget = Licensing.GetCurrentlyInstalledOMTargetInstallFolder();
            PreviousOMViewer = Licensing.GetCurrentlyInstalledOMViewerInstallFolder();
            PreviousTFA = Licensing.GetCurrentlyInstalledTFAInstallFolder();
            PreviousPFA = Licensing.GetCurrentlyInstalledPFAInstallFolder();
            PreviousMI = Licensing.GetCurrentlyInstalledMapinfoInstallFolder();

            if (PreviousOMCore != null) Model.PreviousOMInstallFolder = PreviousOMCore.Item2;
            if (PreviousOMEdu != null) Model.PreviousOMEduInstallFolder = PreviousOMEdu.Item2;
            if (PreviousOMTarget != null) Model.PreviousOMTargetInstallFolder = PreviousOMTarget.Item2;
            if (PreviousOMViewer != null) Model.PreviousOMViewerInstallFolder = PreviousOMViewer.Item2;
            if (PreviousTFA != null) Model.PreviousTFAInstallFolder = PreviousTFA.Item2;
            if (PreviousPFA != null) Model.PreviousPFAInstallFolder = PreviousPFA.Item2;
            if (PreviousMI != null) Model.PreviousMapInfoInstallFolder = PreviousMI.Item2;

            if (string.IsNullOrEmpty(InstallDirectory))
            {
                try
                {
                    InstallDirectory = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), ProductName);
                }
                catch (Exception e) when (e is ArgumentException || e is NullReferenceException)
                {
                    Model.Engine.Log(LogLevel.Verbose, "Install folder not set: " + e.Message);
                    initialized = false;
                }
            }
        }

        /// <summary>Selects what an install of nothing chosen yet gets: the components found installed, else the viewer.</summary>
        public void SetTypicalOrCustomComponets()
        {
            if (InstallOMCoreFlag || InstallOMEduFlag || InstallOMTargetFlag || InstallOMViewerFlag || InstallTFAFlag || InstallPFAFlag || InstallMIFlag)
                return;
            InstallOMCoreFlag = PreviousOMCore != null || Utilities.IsOMCoreInstalled();
            InstallOMEduFlag = PreviousOMEdu != null || Utilities.IsOMEduInstalled();
            InstallOMTargetFlag = PreviousOMTarget != null || Utilities.IsOMTargetInstalled();
            InstallTFAFlag = PreviousTFA != null || Utilities.IsTFAInstalled();
            InstallPFAFlag = PreviousPFA != null || Utilities.IsPFAInstalled();
            InstallMIFlag = PreviousMI != null || Utilities.IsMIInstalled();
            InstallOMViewerFlag = PreviousOMViewer != null || Utilities.IsOMViewerInstalled()
                || !(InstallOMCoreFlag || InstallOMEduFlag || InstallOMTargetFlag || InstallTFAFlag || InstallPFAFlag || InstallMIFlag);
        }

        /// <summary>Sets both architectures from the selection and the bundle's patch state, once detection is done.</summary>
        public void InitializeModel()
        {
            IsPatch = Model.IsServicePackBuild == BurnVariables.Flag;
            Installx64Flag = InstallOMCoreFlag || InstallOMEduFlag || InstallOMTargetFlag || InstallOMViewerFlag;
            Installx86Flag = InstallTFAFlag || InstallPFAFlag || InstallMIFlag || Installx64Flag;
            InstallAccessDatabaseEngine = Installx64Flag;
            ShowAccessDatabaseEngineMessage = InstallAccessDatabaseEngine;
            OnPropertyChanged(nameof(ShowInstallLocationOption));
            OnPropertyChanged(nameof(SingleInstallChange));
            OnPropertyChanged(nameof(SingleInstallerModifyInstallButtonText));
        }

        /// <summary>Tells which installed applications the finished install covers.</summary>
        public void SetInstalledAppMessages()
        {
            var installed = Licensing.GetInstalledApplicationsFromPreviousSingleInstaller();
            ShowInstalledAppsMessage = installed.Count > 0 || Utilities.IsLicensedProductInstalled();
        }

        /// <summary>Removes the start menu and desktop shortcuts now, before an uninstall takes the files away.</summary>
        public void DeleteShortcutsNow()
        {
            Utilities.DeleteAllStartMenuShortcuts(this);
            Utilities.RemoveDesktopShortcut(ProductName);
        }

        private void ExtensionUpdated(string name)
        {
            Action add = () =>
            {
                var extension = new ExtensionsViewModel(name);
                if (!UpdatedExtensions.Contains(extension))
                    UpdatedExtensions.Add(extension);
                UpdateExtensionsList?.Invoke();
            };
            if (MontajBootstrapper.Dispatcher != null)
                MontajBootstrapper.Dispatcher.Invoke(add);
            else
                add();
        }

        /// <summary>The ArcEngine runtime was updated with the components.</summary>
        public void bcm()
        {
            ExtensionUpdated("ArcEngine");
        }

        /// <summary>An XPort package was updated with the components.</summary>
        public void bbq(string packageId)
        {
            ExtensionUpdated(packageId);
        }

        /// <summary>The TA package was updated with the components.</summary>
        public void bck()
        {
            ExtensionUpdated("TA");
        }

        /// <summary>The VSTA package was updated with the components.</summary>
        public void bcl()
        {
            ExtensionUpdated("VSTA");
        }

        /// <summary>Run when the engine starts planning each action; null when the run has nothing to do first.</summary>
        public Action runRepairProcedures;
        public Action runUninstallProcedures;
        public Action runChangeProcedures;
        public Action runInstallProcedures;

        /// <summary>Set by the wizard window: show the title and progress state on the taskbar.</summary>
        public ChangeTaskBarState ChangeTaskBarState;

        /// <summary>Set by the wizard window: the open-files check (WaitWindow, then FileLocks).</summary>
        public CheckForOpenApplicationsAndFileLocks CheckForOpenApplicationsAndFileLocks;

        /// <summary>Set by the wizard window: refresh the list of updated extensions.</summary>
        public UpdateExtensionsList UpdateExtensionsList;

        #endregion

        #region Commands of the window

        /// <summary>
        /// Cancel: while applying, asks first (the engine waits on CancelPrompt meanwhile) and marks
        /// the run canceled, once; otherwise closes the wizard, also after the open-files check was
        /// canceled.
        /// </summary>
        public ICommand CancelCommand
        {
            get
            {
                return cancelCommand ?? (cancelCommand = new RelayCommand(param =>
                {
                    if (State != InstallationState.Applying)
                    {
                        MontajBootstrapper.View?.Close();
                        return;
                    }
                    CancelPrompt = true;
                    Canceled = MessageBoxResult.Yes == MessageBox.Show(Text("Do you want to cancel?"), ProductName, MessageBoxButton.YesNo, MessageBoxImage.Question);
                    CancelPrompt = false;
                }, param => !Canceled || State != InstallationState.Applying));
            }
        }

        /// <summary>Close on the finish page: runs the post-install actions of a finished install (not after an uninstall or a layout), then closes.</summary>
        public ICommand CloseCommand
        {
            get
            {
                return closeCommand ?? (closeCommand = new RelayCommand(param =>
                {
                    if (State == InstallationState.Applied && InstallationViewModel.GetLaunchAction() != LaunchAction.Uninstall
                        && InstallationViewModel.GetLaunchAction() != LaunchAction.Layout)
                        Utilities.ProcessPostInstallActions(this);
                    MontajBootstrapper.View?.Close();
                }));
            }
        }

        /// <summary>The licence agreement link of the start page.</summary>
        public ICommand LicenseAgreementCommand
        {
            get
            {
                return licenseAgreementCommand ?? (licenseAgreementCommand = new RelayCommand(param =>
                    new LicenseAgreementView(this) { Owner = MontajBootstrapper.View }.ShowDialog()));
            }
        }

        #endregion

        #region DAP pages

        // The DAP pages of this version are the port page and the security page. The page flags
        // of the data folder, database and admin steps, which have no page here, lead to the
        // neighbouring page: back from the ports is the start page (where the folder is chosen),
        // forward from the ports is the security page, and back from security is the ports.

        public bool DataFolderEnabled
        {
            get => dataFolderEnabled;
            set { if (SetField(ref dataFolderEnabled, value) && value) { PortAssignmentEnabled = false; dataFolderEnabled = false; } }
        }

        public bool PortAssignmentEnabled { get => portAssignmentEnabled; set { if (SetField(ref portAssignmentEnabled, value)) OnPropertyChanged(nameof(StartPageVisible)); } }

        public bool DatabaseSettingsEnabled
        {
            get => databaseSettingsEnabled;
            set { if (SetField(ref databaseSettingsEnabled, value) && value) { SecurityFilesEnabled = true; databaseSettingsEnabled = false; } }
        }

        public bool AdminSettingsEnabled
        {
            get => adminSettingsEnabled;
            set { if (SetField(ref adminSettingsEnabled, value) && value) { PortAssignmentEnabled = true; SecurityFilesEnabled = false; adminSettingsEnabled = false; } }
        }

        /// <summary>The security page. Leaving it forward ends the DAP pages: their settings go to the log.</summary>
        public bool SecurityFilesEnabled
        {
            get => securityFilesEnabled;
            set
            {
                if (!SetField(ref securityFilesEnabled, value))
                    return;
                OnPropertyChanged(nameof(StartPageVisible));
                if (!value && !PortAssignmentEnabled)
                {
                    Model.LogDapPortalSettings();
                    if (IsDapServer)
                        Model.LogDapServerSettings();
                }
            }
        }
        public bool PortAssignmentErrorEnabled { get => portAssignmentErrorEnabled; set => SetField(ref portAssignmentErrorEnabled, value); }
        public string PortAssignmentErrorText { get => portAssignmentErrorText; set => SetField(ref portAssignmentErrorText, value); }
        public string PortalAssignmentErrorText => Text("The portal port is not valid or is in use.");
        public string ServiceAssignmentErrorText => Text("The service port is not valid or is in use.");

        /// <summary>The DAP portal port, kept in the bundle variable.</summary>
        public string DAPPort { get => Model.DAPPortalPort; set { Model.DAPPortalPort = value; OnPropertyChanged(); } }

        /// <summary>The DAP service port, kept in the bundle variable.</summary>
        public string DAPServicePort { get => Model.DAPServicePort; set { Model.DAPServicePort = value; OnPropertyChanged(); } }

        #endregion
    }
}
