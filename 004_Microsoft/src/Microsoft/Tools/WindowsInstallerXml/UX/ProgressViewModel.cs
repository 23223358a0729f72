/*
 * Turns the bootstrapper engine's detect, plan, cache and execute callbacks into bindable progress
 * state for the installer's progress screen, and steers which packages the plan includes. The
 * constructor builds the package table and then subscribes the handlers. Detect results fill
 * packageStates, which OnPlanPackageBegin later reads to keep, add or remove each module package
 * according to the root view model's selections. OnPlanBegin resets per-plan state and sets the
 * texts for the chosen action, and OnPlanPackageComplete records executing packages and tunes the
 * progress divisor. Cache and execute progress both feed SetOverallProgress, which maps the two
 * phases onto one bar that never moves backwards, while several handlers answer the engine with
 * Cancel once the root view model reports cancellation.
 */
namespace Microsoft.Tools.WindowsInstallerXml.UX
{
    using Ixritra.Installer;
    using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
    using System;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using System.Windows;
    using System.Web;
    using MainUtils;

    public partial class ProgressViewModel : PropertyNotifyBase
    {
        /// <summary>
        /// Root view model that supplies the user's selections, the cancellation flags and the
        /// procedures run when planning begins; it also receives error text and the update
        /// callbacks made after packages complete.
        /// </summary>
        RootViewModel root_vm;
        /// <summary>
        /// Maps a package ID to its display name and size in bytes; filled by LoadDetectList and
        /// read through GetByteSize and GetDisplayName, which return 0 or an empty string for
        /// unknown IDs.
        /// </summary>
        System.Collections.Generic.Dictionary<string, InstallPackage> Packages;

        /// <summary>
        /// Maps each package that will execute to its position in the plan (0, 1, 2, ...); cleared
        /// at plan begin so a new plan starts again at 0.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, int> expectedCachePayloads;

        /// <summary>
        /// Share of the bar held back when GetAppropriateProgress sees a finished percentage: 100
        /// maps to 90 with this default.
        /// </summary>
        private int overallExecutionBufferSize = 10;

        /// <summary>
        /// Divisor GetAppropriateProgress applies to a package percentage; OnPlanPackageComplete
        /// sets it to 2 after the first planned module and to 10 from the second on.
        /// </summary>
        private int exePackageCount = 2;
        
        /// <summary>
        /// Set once an MSI action-start message mentions MainUtils.FlashPlayer; OnExecuteMsiMessage
        /// then shows the prompting title for module packages. Nothing shown clears it again.
        /// </summary>
        private bool PackagePrompt = false;

        /// <summary>
        /// Detected state of each module-prefixed package, keyed by the lower-cased package ID;
        /// OnPlanPackageBegin looks IDs up with ToLower, so the keys must stay lower-case.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, PackageState> packageStates;

        private bool showProgressMessage = false;

        /// <summary>
        /// Keyword resource for the planned action, chosen in OnPlanBegin.
        /// </summary>
        private string Action_KeywordType = string.Empty;

        /// <summary>
        /// Action text chosen alongside Action_KeywordType in OnPlanBegin; for Modify both hold the
        /// same keyword resource.
        /// </summary>
        private string All_Keyword_Text = string.Empty;

        /// <summary>
        /// Source reported by the latest cache-acquire begin; the progress and complete handlers
        /// test it for the auth prefix to switch the title and to build the error message.
        /// </summary>
        private string cache_acquisition_state = string.Empty;

        /// <summary>
        /// The dictionaries are created and the package table loaded before any handler is
        /// subscribed, so no engine callback can find a null dictionary.
        /// </summary>
        public ProgressViewModel(RootViewModel root)
        {
            root_vm = root;
            expectedCachePayloads = new System.Collections.Generic.Dictionary<string, int>();
            packageStates = new System.Collections.Generic.Dictionary<string, PackageState>();
            // Runs before the handlers are attached; it reads only static RootViewModel flags,
            // MainUtils constants and the string table, not root_vm.
            LoadDetectList();
            // Relays the root's InstallationViewModel changes; see OnRootViewPropertyChanged.
            root_vm.PropertyChanged += this.OnRootViewPropertyChanged;

            // One handler per bootstrapper event; the plan, cache and execute handlers depend on
            // the state built above.
            Model.Bootstrapper.DetectPackageComplete += this.OnDetectPackageComplete;
            Model.Bootstrapper.ExecuteBegin += this.OnExecuteBegin;
            Model.Bootstrapper.ExecuteComplete += this.OnExecuteComplete;
            Model.Bootstrapper.ExecutePackageBegin += this.OnExecutePackageBegin;
            Model.Bootstrapper.ExecutePackageComplete += this.OnExecutePackageComplete;
            Model.Bootstrapper.ExecuteMsiMessage += this.OnExecuteMsiMessage;
            Model.Bootstrapper.ExecuteProgress += this.OnExecuteProgress;
            Model.Bootstrapper.ExecutePatchTarget += this.OnExecutePatchTarget;
            Model.Bootstrapper.ApplyBegin += this.OnApplyBegin;
            Model.Bootstrapper.ApplyComplete += this.OnApplyComplete;
            Model.Bootstrapper.Progress += this.OnProgress;
            Model.Bootstrapper.PlanBegin += this.OnPlanBegin;
            Model.Bootstrapper.PlanComplete += this.OnPlanComplete;
            Model.Bootstrapper.PlanMsiFeature += this.OnPlanMsiFeature;
            Model.Bootstrapper.PlanPackageBegin += this.OnPlanPackageBegin;
            Model.Bootstrapper.PlanPackageComplete += this.OnPlanPackageComplete;
            Model.Bootstrapper.PlanRelatedBundle += this.OnPlanRelatedBundle;
            Model.Bootstrapper.PlanTargetMsiPackage += this.OnPlanTargetMsiPackage;
            Model.Bootstrapper.CacheBegin += this.OnCacheBegin;
            Model.Bootstrapper.CacheAcquireBegin += this.OnCacheAcquireBegin;
            Model.Bootstrapper.CacheAcquireProgress += this.OnCacheAcquireProgress;
            Model.Bootstrapper.CacheAcquireComplete += this.OnCacheAcquireComplete;
            Model.Bootstrapper.CacheComplete += this.OnCacheComplete;
        }
        // populate the dictionary with each module package and its state
        private void OnDetectPackageComplete(object sender, DetectPackageCompleteEventArgs e)
        {
            // Add element if not exists
            if (!(packageStates.ContainsKey(e.PackageId.ToLower())) && e.PackageId.StartsWith(MainUtils.Package_ModulePrefix, StringComparison.InvariantCultureIgnoreCase))
            {
                // Only the first report for a package is kept, and IDs without the module prefix
                // (compared ignoring case) are never stored, so later lookups for them miss.
                packageStates.Add(e.PackageId.ToLower(), e.State);
            }
        }

        /// <summary>
        /// Picks the bundle-version label by testing IsDapServer, IsDapPortal and IsGXDeveloper in
        /// that order, so the first true flag wins and Package_BundleVersion16_1 is the fallback;
        /// then builds the package table with that label.
        /// </summary>
        private void LoadDetectList()
        {
            string BundleVersion = MainUtils.Package_BundleVersion16_1;
            if (RootViewModel.IsDapServer)
            {
                BundleVersion = MainUtils.Package_BundleVersion16_9;
            }
            else if (RootViewModel.IsDapPortal)
            {
                BundleVersion = MainUtils.Package_BundleVersion16_8;
            }
            else if (RootViewModel.IsGXDeveloper)
            {
                BundleVersion = MainUtils.Package_BundleVersion16_3;
            }

            // A fresh dictionary on each call; Add throws ArgumentException if two of these key
            // values are equal, so every key constant must be distinct.
            Packages = new System.Collections.Generic.Dictionary<string, InstallPackage>();
            Packages.Add(MainUtils.Package_15_Python_Components, new InstallPackage("Python 15 Components", 2707352));
            Packages.Add(MainUtils.Package_64bit_Modules, new InstallPackage("Most", 4479832));
            Packages.Add(MainUtils.Package_32bit_Modules, new InstallPackage("GX Developer 32-bit Components", 8990552));
            Packages.Add(MainUtils.Package_ArcGIS_Pro_Add_In, new InstallPackage("ArcGIS Pro Add In", 6552288));
            Packages.Add(MainUtils.Package_ARC_Desktop_Extension, new InstallPackage("ArcGIS Extension", 242743296));
            Packages.Add(MainUtils.Package_Integrated_Authoring, new InstallPackage(StringTable.Get(334935132), 3086960));
            Packages.Add(MainUtils.Package_XPort_for_EDT_Groups, new InstallPackage(StringTable.Get(334935132), 1768236));
            Packages.Add(MainUtils.Package_Presentation_Framework_App, new InstallPackage(StringTable.Get(334935132), 3327000));
            // Both of these entries use the chosen bundle label as their display name, with
            // different byte sizes.
            Packages.Add(StringTable.Get(334935102), new InstallPackage(BundleVersion, 468836352));
            Packages.Add(StringTable.Get(334935234), new InstallPackage(BundleVersion, 268836352));
            // Size 0, so GetByteSize reports 0 for this entry just as for an unknown ID; its name
            // is the bundle label formatted into Variable_BundleVersion.
            Packages.Add(MainUtils.Package_Iterate_All_Packages_Variable, new InstallPackage(string.Format(MainUtils.Variable_BundleVersion, BundleVersion), 0));
            // Turns the progress message on; its initial value is false, so the first call raises
            // PropertyChanged.
            this.ShowProgressMessage = true;
        }

        /// <summary>
        /// Unknown IDs give 0 instead of throwing; lookups use the dictionary's default ordinal
        /// comparer, so the ID's case must match the key.
        /// </summary>
        private int GetByteSize(string packageName)
        {
            if (Packages.ContainsKey(packageName))
            {
                return Packages[packageName].bytes;
            }
            return 0;
        }
        /// <summary>
        /// Converts bytes to mebibytes: 2707352 / 1024 / 1024 is about 2.58, which is then
        /// formatted with Units_Format_Two_Decimals and given the Units_MB suffix; an unknown ID
        /// yields the formatted zero.
        /// </summary>
        private string GetByteSizeAsString(string packageName)
        {
            return (GetByteSize(packageName) / 1024.0 / 1024.0).ToString(MainUtils.Units_Format_Two_Decimals) + MainUtils.Units_MB;
        }
        /// <summary>
        /// Returns an empty string for unknown IDs, matching GetByteSize's 0.
        /// </summary>
        private string GetDisplayName(string packageName)
        {
            if (Packages.ContainsKey(packageName))
            {
                return Packages[packageName].name;
            }
            return string.Empty;
        }
        /// <summary>
        /// Scales one package's percentage into its slice with integer division: with
        /// exePackageCount 2, 50 gives 25; with 10, 50 gives 5. Anything at or above 100 returns
        /// 100 minus overallExecutionBufferSize, which is 90 by default.
        /// </summary>
        private int GetAppropriateProgress(int percentage)
        {
            if (percentage >= 100)
            {
                return 100 - overallExecutionBufferSize;
            }
            return percentage / exePackageCount;
        }
        /// <summary>
        /// Maps a phase percentage onto the single bar. For a Layout plan or an uninstall the
        /// percentage is used as is; otherwise cache (packageId 0) fills the first half and execute
        /// the second, so cache 60 gives 30 and execute 40 gives 50 + 20 = 70. Any nonzero
        /// packageId counts as execute.
        /// </summary>
        private void SetOverallProgress(int packageId, int percentage)
        {
            int setvalue;
            // cache_pkgs_processed is 1 only after OnPlanBegin has seen a Layout action; before
            // any plan it is 0, which takes the split path.
            if (cache_pkgs_processed == 1 || Model.PlannedAction == LaunchAction.Uninstall)
            {
                setvalue = percentage;
            }
            else if (packageId == 0) //Cache
            {
                setvalue = percentage / 2;
            }
            else
            {
                setvalue = 50 + (percentage / 2);
            }
            //Ensure any rounding issues don't cause this item to go backwards
            setvalue = Math.Min(100, Math.Max(setvalue, this.Progress));
            //Replace forwards only
            this.Progress = setvalue;
            // The clamp keeps the value at most 100 and never below the current bar: if Progress
            // is already 55 and execute reports 8 (50 + 4 = 54), the bar stays at 55. The message
            // shows that clamped value through the LBL_MSG_Percentcomplete resource.
            this.ProgressMessage = string.Format(GetResourceString("LBL_MSG_Percentcomplete"), setvalue);
        }
        
        private int progress;
        /// <summary>
        /// Raises PropertyChanged only on a real change; SetOverallProgress is the only shown
        /// writer.
        /// </summary>
        public int Progress
        {
            get { return this.progress; }
            set
            {
                if (this.progress != value)
                {
                    this.progress = value;
                    this.OnPropertyChanged("Progress");
                }
            }
        }

        /// <summary>
        /// Same change-only notification as Progress; the name string passed must match the
        /// property name for bindings to refresh.
        /// </summary>
        public bool ShowProgressMessage
        {
            get
            {
                return this.showProgressMessage;
            }
            set
            {
                if (this.showProgressMessage != value)
                {
                    this.showProgressMessage = value;
                    this.OnPropertyChanged("ShowProgressMessage");
                }
            }
        }

        /// <summary>
        /// Starts as the LBL_MSG_Progress resource until SetOverallProgress replaces it with a
        /// percentage text.
        /// </summary>
        private string progressMessage = GetResourceString("LBL_MSG_Progress");
        public string ProgressMessage
        {
            get
            {
                return this.progressMessage;
            }
            set
            {
                if (this.progressMessage != value)
                {
                    this.progressMessage = value;
                    this.OnPropertyChanged("ProgressMessage");
                }
            }
        }

        private string progressTitle = string.Empty;
        /// <summary>
        /// Set per action by OnPlanBegin, then changed during caching (verifying) and by MSI
        /// messages (prompting or installing).
        /// </summary>
        public string ProgressTitle
        {
            get
            {
                return this.progressTitle;
            }
            set
            {
                if (this.progressTitle != value)
                {
                    this.progressTitle = value;
                    this.OnPropertyChanged("ProgressTitle");
                }
            }
        }

        private string time_message = string.Empty;
        /// <summary>
        /// Only the default branch of OnPlanBegin sets a non-empty estimate; the repair, uninstall
        /// and modify branches clear it.
        /// </summary>
        public string TimeMessage
        {
            get
            {
                return this.time_message;
            }
            set
            {
                if (this.time_message != value)
                {
                    this.time_message = value;
                    this.OnPropertyChanged("TimeMessage");
                }
            }
        }

        private string message = string.Empty;
        /// <summary>
        /// Cleared by OnExecuteBegin; no other shown code writes it.
        /// </summary>
        public string Message
        {
            get
            {
                return this.message;
            }

            set
            {
                if (this.message != value)
                {
                    this.message = value;
                    this.OnPropertyChanged("Message");
                }
            }
        }

        /// <summary>
        /// Re-announces a root InstallationViewModel change as CurrentPage, so bindings on this
        /// view model's CurrentPage read it again; other root property names are ignored.
        /// </summary>
        private void OnRootViewPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if ("InstallationViewModel" == e.PropertyName)
            {
                this.OnPropertyChanged("CurrentPage");
            }
        }


        /// <summary>
        /// Event handler for plan begin event
        /// </summary>
        private void OnPlanBegin(object sender, PlanBeginEventArgs e)
        {
            // Per-plan reset and action setup run under the same lock as the other handlers.
            lock (this)
            {
                // 1 for Layout makes SetOverallProgress use the raw percentage; 2 for every other
                // action splits the bar between cache and execute.
                cache_pkgs_processed = (LaunchAction.Layout == Model.PlannedAction ? 1 : 2);
                // Clearing here lets OnPlanPackageComplete number packages from 0 again; an ID
                // left from an earlier plan would make its Add throw.
                expectedCachePayloads.Clear();
                this.root_vm.InstallationViewModel.SetLaunchAction(Model.PlannedAction);
                // The product name and the action's enum name are formatted into a string-table
                // entry.
                this.root_vm.InstallerDescription =  string.Format(StringTable.Get(334907232), RootViewModel.ProductName, Model.PlannedAction.ToString());

                // Each branch sets the title, time message and keyword texts, then runs the
                // matching root procedure only when that delegate is non-null.
                switch (Model.PlannedAction)
                {
                    case LaunchAction.Repair:
                        this.ProgressTitle = GetResourceString("LBL_MSG_BAR_Repairing");
                        this.TimeMessage = string.Empty;
                        Action_KeywordType = GetResourceString("LBL_MSG_Keyword_Progress_Repair");
                        All_Keyword_Text = GetResourceString("LBL_MSG_BAR_Repairing");
                        if (root_vm.runRepairProcedures != null)
                        {

                            root_vm.runRepairProcedures();
                        }
                        break;
                    case LaunchAction.Uninstall:
                        this.ProgressTitle = GetResourceString("LBL_MSG_BAR_Uninstalling");
                        this.TimeMessage = string.Empty;
                        Action_KeywordType = GetResourceString("LBL_MSG_Keyword_Progress_Uninstall");
                        All_Keyword_Text = GetResourceString("LBL_MSG_BAR_Uninstalling");
                        if (root_vm.runUninstallProcedures != null)
                        {

                            root_vm.runUninstallProcedures();
                        }
                        break;
                    case LaunchAction.Modify:
                        // UpdatingComponents only picks the title here; the keyword texts are the
                        // same either way.
                        if (root_vm.UpdatingComponents)
                        {
                            this.ProgressTitle = GetResourceString("LBL_MSG_BAR_Updating");
                        }
                        else
                        {
                            this.ProgressTitle = GetResourceString("LBL_MSG_BAR_Modifying");
                        }
                        this.TimeMessage = string.Empty;
                        Action_KeywordType = GetResourceString("LBL_MSG_Keyword_Progress_Modify");
                        All_Keyword_Text = GetResourceString("LBL_MSG_Keyword_Progress_Modify");
                        if (root_vm.runChangeProcedures != null)
                        {

                            root_vm.runChangeProcedures();
                        }
                        break;
                    // Install and any action without its own case, such as Layout, land here.
                    default:
                        // The title embeds the engine's MainProductName string variable.
                        this.ProgressTitle = string.Format(GetResourceString("LBL_MSG_BAR_Installing"), Model.Engine.StringVariables[BurnVariables.MainProductName]);
                        // The longer time estimate is used when GXDeveloperVisible,
                        // DapPortalVisible or DapServerVisible is set.
                        if (root_vm.GXDeveloperVisible || root_vm.DapPortalVisible || root_vm.DapServerVisible)
                        {
                            this.TimeMessage = GetResourceString("LBL_MSG_Install_Time_Big");
                        }
                        else
                        {
                            this.TimeMessage = GetResourceString("LBL_MSG_Install_Time");
                        }
                        Action_KeywordType = GetResourceString("LBL_MSG_Keyword_Progress_Install");
                        All_Keyword_Text = GetResourceString(StringTable.Get(334934534));
                        if (root_vm.runInstallProcedures != null)
                        {

                            root_vm.runInstallProcedures();
                        }
                        break;
                }

            }
        }

        /// <summary>
        /// Event handler for plan complete event.
        /// </summary>
        private void OnPlanComplete(object sender, PlanCompleteEventArgs e)
        {
            lock (this)
            {
            }
        }
        
        /// <summary>
        /// Event handler for plan msi feature event.
        /// </summary>
        private void OnPlanMsiFeature(object sender, PlanMsiFeatureEventArgs e)
        {
            lock (this)
            {
            }
        }

        /// <summary>
        /// Event handler for plan package begin event.
        /// </summary>
        private void OnPlanPackageBegin(object sender, PlanPackageBeginEventArgs e)
        {
            // Overrides the engine's requested state for each package. The checks run in order and
            // the early returns matter: the x64 redistributable rule applies to every action, and
            // the x86 and non-module rules only to Modify, so any Modify package reaching the
            // later branches has the module prefix. A path that assigns nothing leaves the
            // engine's own request in place.
            lock (this)
            {
                if (e.PackageId.Equals(MainUtils.Package_VC2017Redist_x64, StringComparison.InvariantCultureIgnoreCase))
                {
                    // True when InstallArcEngineFlag is set or ArcDetection.HasEngineTenThree
                    // returns true; OnPlanPackageComplete computes the same value again.
                    bool create_arcgis_key = (root_vm.InstallArcEngineFlag || Ixritra.Installer.ArcDetection.HasEngineTenThree());
                    // Only when one of these three selections holds is the request overridden:
                    // Modify always asks for Present, and Install only when create_arcgis_key is
                    // true, so Install with only Installx86Flag set gets None. With none of them
                    // set the engine's request stands.
                    if (root_vm.Installx86Flag || create_arcgis_key || root_vm.InstallArcGISProAddInFlag)
                    {
                        if (Model.PlannedAction == LaunchAction.Modify || (Model.PlannedAction == LaunchAction.Install && create_arcgis_key))
                        {
                            
                            e.State = RequestState.Present;
                        }
                        else
                        {
                            e.State = RequestState.None;
                        }
                    }
                    return;
                }

                // In Modify the x86 redistributable follows InstallArcEngineFlag alone: Present
                // when set, None otherwise.
                if (Model.PlannedAction == LaunchAction.Modify && e.PackageId.Equals(MainUtils.Package_VC2017Redist_x86, StringComparison.InvariantCultureIgnoreCase))
                {
                    if (root_vm.InstallArcEngineFlag)
                    {
                        e.State = RequestState.Present;
                    }
                    else
                    {
                        e.State = RequestState.None;
                    }
                    return;
                }

                // Every other non-module package is left as it is during Modify by requesting
                // None.
                if (Model.PlannedAction == LaunchAction.Modify && !e.PackageId.StartsWith(MainUtils.Package_ModulePrefix, StringComparison.InvariantCultureIgnoreCase))
                {
                    e.State = RequestState.None;
                    return;
                }

                // Selection rule shared with the next branch. In Modify, a selected package with a
                // detect entry gets None if already Present and Present otherwise, and an
                // unselected or undetected one gets None while updating components and ForceAbsent
                // otherwise. In Install an unselected package gets None; other cases keep the
                // engine's request.
                if (e.PackageId.Equals(StringTable.Get(334934590), StringComparison.InvariantCultureIgnoreCase))
                {
                    // Any one of the four InstallOM flags selects this package.
                    bool om_selected = root_vm.InstallOMCoreFlag || root_vm.InstallOMEduFlag || root_vm.InstallOMTargetFlag || root_vm.InstallOMViewerFlag;
                    if (Model.PlannedAction == LaunchAction.Modify)
                    {
                        // Example: Modify with InstallOMCoreFlag set and a detected state of
                        // Absent requests Present; a selected package with no detect entry falls
                        // through to the None or ForceAbsent cases.
                        if (om_selected && packageStates.ContainsKey(e.PackageId.ToLower()))
                        {
                            if (packageStates[e.PackageId.ToLower()] == PackageState.Present)
                            {
                                e.State = RequestState.None;
                            }
                            else
                            {
                                e.State = RequestState.Present;
                            }
                        }
                        else if (root_vm.UpdatingComponents)
                        {
                            e.State = RequestState.None;
                        }
                        else
                        {
                            e.State = RequestState.ForceAbsent;
                        }
                    }
                    else if (Model.PlannedAction == LaunchAction.Install && !om_selected)
                    {
                        e.State = RequestState.None;
                    }
                }
                else if (e.PackageId.Equals(StringTable.Get(334934741), StringComparison.InvariantCultureIgnoreCase))
                {
                    // Any of these three flags selects this package; the rest of the branch
                    // mirrors the one above.
                    bool extension_selected = root_vm.InstallTFAFlag || root_vm.InstallPFAFlag || root_vm.InstallMIFlag;
                    if (Model.PlannedAction == LaunchAction.Modify)
                    {
                        if (extension_selected && packageStates.ContainsKey(e.PackageId.ToLower()))
                        {
                            if (packageStates[e.PackageId.ToLower()] == PackageState.Present)
                            {
                                e.State = RequestState.None;
                            }
                            else
                            {
                                e.State = RequestState.Present;
                            }
                        }
                        else if (root_vm.UpdatingComponents)
                        {
                            e.State = RequestState.None;
                        }
                        else
                        {
                            e.State = RequestState.ForceAbsent;
                        }
                    }
                    else if (Model.PlannedAction == LaunchAction.Install && !extension_selected)
                    {
                        e.State = RequestState.None;
                    }
                }
                else if (Model.PlannedAction == LaunchAction.Modify && e.PackageId.StartsWith(MainUtils.Package_ModulePrefix, StringComparison.InvariantCultureIgnoreCase))
                {
                    // Local help is never changed by a modify.
                    if (e.PackageId.Equals(MainUtils.Package_Local_Help, StringComparison.InvariantCultureIgnoreCase))
                    {
                        e.State = RequestState.None;
                    }
                    else if (e.PackageId.Equals(MainUtils.Package_SDK, StringComparison.InvariantCultureIgnoreCase))
                    {
                        // The 32-bit SDK is adjusted only when Installx86Flag is set and the
                        // package has a detect entry; otherwise nothing is assigned, unlike the
                        // rules below, which force removal.
                        if (root_vm.Installx86Flag)
                        {
                            if (packageStates.ContainsKey(e.PackageId.ToLower()))
                            {
                                if (packageStates[e.PackageId.ToLower()] == PackageState.Present)
                                {
                                    
                                    e.State = RequestState.None;
                                }
                                else
                                {
                                    
                                    e.State = RequestState.Present;
                                }
                            }
                        }
                    }

                    else if (e.PackageId.Equals(MainUtils.Package_SDK64, StringComparison.InvariantCultureIgnoreCase) || e.PackageId.Equals(StringTable.Get(334934590), StringComparison.InvariantCultureIgnoreCase))
                    {
                        // Installx64Flag selects these; the outcomes follow the same keep, add,
                        // leave or remove pattern as the rules above.
                        if (root_vm.Installx64Flag && packageStates.ContainsKey(e.PackageId.ToLower()))
                        {
                            if (packageStates[e.PackageId.ToLower()] == PackageState.Present)
                            {
                                
                                e.State = RequestState.None;
                            }
                            else
                            {
                                
                                e.State = RequestState.Present;
                            }
                        }
                        else if (root_vm.UpdatingComponents)
                        {
                            
                            e.State = RequestState.None;
                        }
                        else
                        {
                            
                            e.State = RequestState.ForceAbsent;
                        }
                    }

                    else if (e.PackageId.StartsWith(MainUtils.Package_CoreModule_Prefix, StringComparison.InvariantCultureIgnoreCase))
                    {
                        // Each core module's selection comes from root_vm.GetModuleFlag with the
                        // full package ID.
                        if (root_vm.GetModuleFlag(e.PackageId) && packageStates.ContainsKey(e.PackageId.ToLower()))
                        {
                            if (packageStates[e.PackageId.ToLower()] == PackageState.Present)
                            {
                                
                                e.State = RequestState.None;
                            }
                            else
                            {
                                
                                e.State = RequestState.Present;
                            }
                        }
                        else if (root_vm.UpdatingComponents)
                        {
                            
                            e.State = RequestState.None;
                        }
                        else
                        {
                            
                            e.State = RequestState.ForceAbsent;
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Event handler for plan package complete event.
        /// </summary>
        private void OnPlanPackageComplete(object sender, PlanPackageCompleteEventArgs e)
        {
            // Only packages with an execute action are recorded or counted; the check runs before
            // the lock, so the other packages never wait on it.
            if (e.Execute != ActionState.None)
            {
                lock (this)
                {
                    // The value is the number of entries already stored, so the first executing
                    // package gets 0 and the next 1.
                    expectedCachePayloads.Add(e.PackageId, expectedCachePayloads.Count);
                    Model.Engine.Log(LogLevel.Standard, $"Package {e.PackageId} needs to be {e.Requested} on given machine, with state {e.State}, and the Rollback: {e.Rollback}, with execute of ActionState: {e.Status};");

                    // Module packages are found here by a substring test on the lower-cased ID,
                    // not by the case-insensitive StartsWith used when planning begins.
                    if (e.PackageId.ToLower().Contains(MainUtils.Package_ModulePrefix))
                    {
                        // Uninstall and Repair plans never count modules or change the divisor.
                        if (Model.PlannedAction != LaunchAction.Uninstall && Model.PlannedAction != LaunchAction.Repair)
                        {
                            // Adjust progress granularity based on modules
                            module_pkgs_planned = module_pkgs_planned + 1;
                            // The first module sets the divisor to 2 and the second to 10; further
                            // modules leave it at 10.
                            if (module_pkgs_planned == 1)
                            {
                                exePackageCount = 2;
                            }
                            else if (module_pkgs_planned == 2)
                            {
                                exePackageCount = 10;
                            }
                        }
                    }
                    else if (e.PackageId.Equals(MainUtils.Package_VC2017Redist_x64, StringComparison.InvariantCultureIgnoreCase))
                    {
                        // Uses the same create_arcgis_key test as OnPlanPackageBegin, so the
                        // post-install arguments match the request made there.
                        bool create_arcgis_key = (root_vm.InstallArcEngineFlag || Ixritra.Installer.ArcDetection.HasEngineTenThree());
                        // Arguments are built only when the final request is Present and one of
                        // the three selections holds.
                        if (e.Requested == RequestState.Present)
                        {
                            if (root_vm.Installx86Flag || create_arcgis_key || root_vm.InstallArcGISProAddInFlag)
                            {
                                Utilities.BuildPostInstallArguments(root_vm, create_arcgis_key, root_vm.InstallArcGISProAddInFlag);
                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Event handler for plan related bundle event.
        /// </summary>
        private void OnPlanRelatedBundle(object sender, PlanRelatedBundleEventArgs e)
        {
            lock (this)
            {
            }
        }

        /// <summary>
        /// Event handler for plan target msi package begin event.
        /// </summary>
        private void OnPlanTargetMsiPackage(object sender, PlanTargetMsiPackageEventArgs e)
        {
            lock (this)
            {
            }
        }

        /// <summary>
        /// Event handler for cache begin event.
        /// </summary>
        private void OnCacheBegin(object sender, CacheBeginEventArgs e)
        {
        }

        int cache_pkgs_processed = 0;

        int module_pkgs_planned = 0;

        /// <summary>
        /// Event handler for cache acquire begin event.
        /// </summary>
        private void OnCacheAcquireBegin(object sender, CacheAcquireBeginEventArgs e)
        {
            lock (this)
            {
                // Logs the package or container, payload, result and source, behind a prefix taken
                // from the string table.
                Model.Engine.Log(LogLevel.Standard, $"{StringTable.Get(334934303)}{e.PackageOrContainerId} - {e.PayloadId} with result of {e.Result}, from source:{e.Source}");

                // Stored for the progress and complete handlers, which see this source only
                // through the field.
                cache_acquisition_state = e.Source;

                // fail install
                e.Result = (root_vm.Canceled) ? Result.Cancel : Result.Ok;
            }
        }
        
        /// <summary>
        /// Event handler for cache acquire progress event.
        /// </summary>
        private void OnCacheAcquireProgress(object sender, CacheAcquireProgressEventArgs e)
        {
            lock (this)
            {
                // A payload that reports a total of zero logs a ratio of 0.
                Model.Engine.Log(LogLevel.Standard, "Cache Acquire progress:" + e.PackageOrContainerId + " - " + e.PayloadId + " with result of " + e.Result.ToString() + ", at overall percentage:" + e.OverallPercentage.ToString() + ", progress:" + e.Progress.ToString() + ", total:" + e.Total.ToString() + ", ratio:" + (e.Total == 0 ? 0 : (e.Progress * 100) / e.Total));

                // While the root view model shows its cancel prompt, this callback waits in 100 ms
                // steps while holding the lock, so caching pauses until the prompt closes and
                // Canceled then decides the result.
                while (root_vm.CancelPrompt)
                {
                    System.Threading.Thread.Sleep(100);
                }

                // The verifying title is shown only for Install or Modify and only when the stored
                // source starts with the auth prefix, ignoring case; nothing here sets the title
                // back.
                if (Model.PlannedAction == LaunchAction.Install || Model.PlannedAction == LaunchAction.Modify)
                {
                    
                    if (cache_acquisition_state.StartsWith(MainUtils.Cache_Acquisition_Auth_Prefix, StringComparison.InvariantCultureIgnoreCase))
                    {
                        this.ProgressTitle = GetResourceString("LBL_MSG_BAR_Verifying");
                    }
                }
                // Cache phase: in a two-phase install an overall 80 shows as 40.
                SetOverallProgress(0, e.OverallPercentage);
                // fail install
                e.Result = (root_vm.Canceled) ? Result.Cancel : Result.Ok;
            }
        }

        /// <summary>
        /// Event handler for cache acquire complete event.
        /// </summary>
        private void OnCacheAcquireComplete(object sender, CacheAcquireCompleteEventArgs e)
        {
            lock (this)
            {
                Model.Engine.Log(LogLevel.Standard, "Cache Acquire complete:" + e.PackageOrContainerId + " - " + e.PayloadId + " with result of " + e.Result.ToString() + ", status of:" + e.Status.ToString() + ";");

                // A nonzero status marks a failed acquisition; only failures from an auth-prefixed
                // source are shown to the user, with the source URL-decoded into the error text,
                // and other failures are only logged.
                if (e.Status != 0)
                {
                    if (cache_acquisition_state.StartsWith(MainUtils.Cache_Acquisition_Auth_Prefix, StringComparison.InvariantCultureIgnoreCase))
                    {
                        root_vm.ShowInstallErrors = true;
                        root_vm.InstallErrorsText = string.Format(GetResourceString("LBL_MSG_ERR_Verifying"), HttpUtility.UrlDecode(cache_acquisition_state));
                    }
                }
            }
        }

        /// <summary>
        /// Event handler for cache complete event.
        /// </summary>
        private void OnCacheComplete(object sender, CacheCompleteEventArgs e)
        {
            lock (this)
            {
                // Moves the bar to the end of the cache phase: 50 in split mode, 100 for Layout or
                // Uninstall; the forward-only clamp keeps any higher value.
                SetOverallProgress(0, 100);
            }
        }

        /// <summary>
        /// Event handler for execute begin event.
        /// </summary>
        private void OnExecuteBegin(object sender, ExecuteBeginEventArgs e)
        {
            lock (this)
            {
                Model.Engine.Log(LogLevel.Standard, "Execute begin for:" + e.PackageCount + ", status:" + e.Result.ToString() + ";");
                

                // Clears any earlier message before execution starts.
                Message = string.Empty;
            }
        }

        /// <summary>
        /// Event handler for execute complete event.
        /// </summary>
        private void OnExecuteComplete(object sender, ExecuteCompleteEventArgs e)
        {
            lock (this)
            {
                Model.Engine.Log(LogLevel.Standard, "Execute complete - " + e.Status.ToString() + ";");
            }
        }

        /// <summary>
        /// Event handler for execute package begin event.
        /// </summary>
        private void OnExecutePackageBegin(object sender, ExecutePackageBeginEventArgs e)
        {
            lock (this)
            {
                Model.Engine.Log(LogLevel.Standard, "Execute Package:" + e.PackageId + ", should go: " + e.ShouldExecute.ToString() + ", status:" + e.Result.ToString() + ";");
            }
        }

        /// <summary>
        /// Event handler for execute package complete event.
        /// </summary>
        private void OnExecutePackageComplete(object sender, ExecutePackageCompleteEventArgs e)
        {
            lock (this)
            {
                Model.Engine.Log(LogLevel.Standard,
                                    "Execute Package Complete for :" + e.PackageId + ", status:" + e.Restart.ToString()
                                        + ", result: " + e.Result.ToString() + ", status:" + e.Status.ToString() + ";");

                // Status 0 means success. The x86 redistributable result sets
                // ShowInstalledArcEngineMessage; the prefix branches below form an else-if chain,
                // so only the first matching prefix runs its root callback, and each runs only
                // while updating components and only on success.
                if (e.PackageId.Equals(MainUtils.Package_VC2017Redist_x86, StringComparison.InvariantCultureIgnoreCase))
                {
                    this.root_vm.ShowInstalledArcEngineMessage = (e.Status == 0);

                    if (root_vm.UpdatingComponents && e.Status == 0)
                    {
                        //ArcEngine update
                        root_vm.bcm();
                    }

                }
                else if (e.PackageId.StartsWith(MainUtils.Package_XPort_Prefix, StringComparison.InvariantCultureIgnoreCase))
                {
                    if (root_vm.UpdatingComponents && e.Status == 0)
                    {
                        //XPORT update
                        root_vm.bbq(e.PackageId);
                    }
                }
                else if (e.PackageId.StartsWith(MainUtils.Package_TA_Prefix, StringComparison.InvariantCultureIgnoreCase))
                {
                    if (root_vm.UpdatingComponents && e.Status == 0)
                    {
                        //TA update
                        root_vm.bck();
                    }
                }
                else if (e.PackageId.StartsWith(MainUtils.Package_VSTA_Prefix, StringComparison.InvariantCultureIgnoreCase))
                {
                    if (root_vm.UpdatingComponents && e.Status == 0)
                    {
                        root_vm.bcl();
                    }
                }
            }
        }

        /// <summary>
        /// Event handler for execute progress event.
        /// </summary>
        private void OnExecuteProgress(object sender, ExecuteProgressEventArgs e)
        {
            lock (this)
            {
                Model.Engine.Log(LogLevel.Standard, "Executing: " + e.PackageId + ", with percentage: " + e.ProgressPercentage + ", status:" + e.Result.ToString() + ", overall percent: " + e.OverallPercentage.ToString() + ";");
                // Execute phase: in a two-phase install an overall 40 shows as 70. The bar moves
                // before the cancel-prompt wait, whereas the cache handler waits first.
                SetOverallProgress(1, e.OverallPercentage);
                // Same 100 ms wait as during cache progress while the cancel prompt is open.
                while (root_vm.CancelPrompt)
                {
                    System.Threading.Thread.Sleep(100);
                }
                // fail install
                e.Result = (root_vm.Canceled) ? Result.Cancel : Result.Ok;
            }
        }

        /// <summary>
        /// Returns true if creation of the given directory for extraction is possible.
        /// </summary>
        /// <param name="directory">Directory to try.</param>
        /// <returns>Possible</returns>
        private bool IsCreateExtractDirectoryPossible(string directory)
        {
            // An existing directory is left alone, and CreateDirectory also creates missing parent
            // directories. Any exception, such as from a null or empty path or denied access,
            // gives false.
            try
            {
                if (! Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Event handler for execute msi message event.
        /// </summary>
        private void OnExecuteMsiMessage(object sender, ExecuteMsiMessageEventArgs e)
        {
            lock (this)
            {
                Model.Engine.Log(LogLevel.Standard, "Execute MSI Complete for:" + e.PackageId + ", message" + e.Message + ", " +
                                        "with MessageType:" + e.MessageType.ToString() + ", status:" + e.Result.ToString() + ", " +
                                        string.Join(", ", e.Data) + ", display: " + e.DisplayParameters.ToString() + ";");

                // The message is lower-cased before the substring test, so MainUtils.FlashPlayer
                // must be lower-case to match. Once set, PackagePrompt keeps the prompting title
                // for every later module message.
                if (e.MessageType == InstallMessage.ActionStart && e.Message.ToLower().Contains(MainUtils.FlashPlayer))
                {
                    PackagePrompt = true;
                }
                // The title changes only in Install and only for packages whose lower-cased ID
                // contains the module prefix; the installing title is the same one OnPlanBegin
                // sets.
                if (Model.PlannedAction == LaunchAction.Install
                                && e.PackageId.ToLower().Contains(MainUtils.Package_ModulePrefix))
                {
                    if (PackagePrompt)
                    {
                        this.ProgressTitle = GetResourceString("LBL_MSG_BAR_Prompting");
                    }
                    else
                    {
                        this.ProgressTitle = string.Format(GetResourceString("LBL_MSG_BAR_Installing"), Model.Engine.StringVariables[BurnVariables.MainProductName]);
                    }
                }


                // fail install
                e.Result = (root_vm.Canceled) ? Result.Cancel : Result.Ok;
            }
        }

        /// <summary>
        /// Event handler for execute patch target event.
        /// </summary>
        private void OnExecutePatchTarget(object sender, ExecutePatchTargetEventArgs e)
        {
            lock (this)
            {
                Model.Engine.Log(LogLevel.Standard, "Execute Patch Complete for:" + e.PackageId + ", targeting " + e.TargetProductCode +
                                        ", status:" + e.Result.ToString() + ";");
            }
        }

        /// <summary>
        /// Event handler for apply begin event.
        /// </summary>
        private void OnApplyBegin(object sender, ApplyBeginEventArgs e)
        {
            lock (this)
            {
                Model.Engine.Log(LogLevel.Standard, "Apply begin - " + e.Result.ToString() + ";");
            }
        }

        /// <summary>
        /// Event handler for apply complete event.
        /// </summary>
        private void OnApplyComplete(object sender, ApplyCompleteEventArgs e)
        {
            lock (this)
            {
                Model.Engine.Log(LogLevel.Standard, "Apply complete, Result:" + e.Result.ToString() + ", restart:" + e.Restart.ToString() +
                                        ", status:" + e.Status.ToString() + ";");
            }
        }

        /// <summary>
        /// Event handler for progress event.
        /// </summary>
        private void OnProgress(object sender, ProgressEventArgs e)
        {
            // Only passes cancellation back to the engine; the bar itself is driven by the cache
            // and execute progress handlers.
            lock (this)
            {
                // fail install
                e.Result = (root_vm.Canceled) ? Result.Cancel : Result.Ok;
            }
        }

        /// <summary>
        /// Static so the progressMessage field initializer can call it, since a field initializer
        /// cannot call an instance method; the key is resolved through LanguageUtilities.
        /// </summary>
        private static string GetResourceString(string text)
        {
            return LanguageUtilities.GetStringFromResource(text);
        }
    }
}
