/*
 * Backs the license dialog. Construction starts a background scan of installed product records for
 * license keys; the view model then exposes the results plus localized text for the view. The scan
 * walks a fixed, ordered list of product subkeys, reads each one's Setup FlexID and ExecutablePath
 * values, runs the install folder's bootstrapper tool with /gcs and parses the newest .lic file
 * for SERVER lines. Found pairs go into InstallFolders keyed by FlexID path, and hasLicenses fills
 * the two key slots in order, ending the scan once both are set. InitializingInstallationWizard is
 * true while the scan runs, and ShowLicenseWindow is its inverse.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.IO;
using MainUtils;
using Microsoft.Win32;
using System.Diagnostics;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using static Microsoft.Tools.WindowsInstallerXml.UX.MontajBootstrapper;

namespace Microsoft.Tools.WindowsInstallerXml.UX
{
    public class LicenseViewModel : PropertyNotifyBase
    {
        /// <summary>
        /// Static shortcut to the bootstrapper's shared model, used here for logging and engine
        /// variables.
        /// </summary>
        private static Model Model => MontajBootstrapper.Model;

        /// <summary>
        /// The flag is raised before the worker starts, so the spinner shows from the start. The
        /// scan then runs on another thread and may set the key properties while the view is being
        /// built. name is used only by WelcomeText.
        /// </summary>
        public LicenseViewModel(string name)
        {
            this.InitializingInstallationWizard = true;
            this.productName = name;

            this.worker = new System.ComponentModel.BackgroundWorker();
            this.worker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.worker_DoWork);
            this.worker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.worker_RunWorkerCompleted);

            this.worker.RunWorkerAsync();
        }

        // this runs when the background thread is finished attempting to locate licenses
        private void worker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Cleared whether or not keys were found, including after a scan error that the worker
            // caught and logged.
            this.InitializingInstallationWizard = false;
        }

        // this thread looks for the license files and converts them into the 
        // license key(s) to submit to the backend servers
        private void worker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
                // Any exception is logged with message and stack trace instead of faulting the
                // worker, so completion still clears the spinner flag.
                try
                {
                    Model.Engine.Log(LogLevel.Verbose, "LicenseManagerWindow - doUpgradeBackground");

                    // look for potential upgrade installation scenario                    
                    this.parseRegActiveInstallFolders();
                }
                catch (Exception f)
                {
                    Model.Engine.Log(LogLevel.Verbose, f.Message);
                    Model.Engine.Log(LogLevel.Verbose, f.StackTrace);
                }
        }

	    /// <summary>
	    /// Returns (FlexID value, ExecutablePath value) from rk's Setup subkey. The result is null
	    /// when Setup is missing or FlexID is absent or empty. A missing ExecutablePath gives an
	    /// empty second item, and the caller then derives a default program path. rk stays open;
	    /// the caller closes it.
	    /// </summary>
	    private Tuple<string,string> getLicenseFromMachineVersion(RegistryKey rk)
        {
		    Tuple<string, string> license = null;

		    RegistryKey registryKey = rk.OpenSubKey("Setup");
            Model.Engine.Log(LogLevel.Verbose, "LicenseManagerWindow::getLicenseFromMachineVersion - " + rk.ToString());
            if (registryKey != null)
            {
                string flexIdPath = string.Empty;
                string executablePath = string.Empty;
                object flexIdValue = registryKey.GetValue("FlexID", null);
                if (flexIdValue != null)
                {
                    flexIdPath = flexIdValue.ToString();
                }
                object executablePathValue = registryKey.GetValue("ExecutablePath", null);
                if (executablePathValue != null)
                {
                    executablePath = executablePathValue.ToString();                    
                }

                if (!string.IsNullOrEmpty(flexIdPath))
                {
                    license = new Tuple<string, string>(flexIdPath, executablePath);
                }

                // Only the Setup subkey opened here is closed.
                registryKey.Close();
            }
            return license;
	    }

	    /// <summary>
	    /// Runs the tool with /gcs and waits for it, then reads the newest *.lic file in LicenseDir
	    /// beside exe. The whole file read is skipped if the tool is missing.
	    /// </summary>
	    private Tuple<string,string> getLicenseFromInstallationFolder(string location, string exe, bool searchParentFolder)
        {
            string license = string.Empty;
            string companyLicense = string.Empty;

            if (string.IsNullOrEmpty(exe))
            {
                // LicenseDir is looked for beside this program below.
                exe = Path.Combine(location, @"Control Center", @"Ixritra Connect.exe");
            }

            // The tool path is fixed under location\Setup\ext, independent of exe.
            string tool = Path.Combine(location, @"Setup", @"ext", @"Montaj.BootstrapperCore.exe");
            if (File.Exists(tool))
            {
                // The tool runs with its own folder as working directory, and WaitForExit has no
                // timeout, so the worker thread blocks until the tool exits. LicenseDir is read
                // only after that.
                var events = new System.Diagnostics.ProcessStartInfo(tool, @"/gcs");
                events.WorkingDirectory = Path.GetDirectoryName(tool);

                var proc = new Process();
                proc.StartInfo = events;
                proc.Start();
                proc.WaitForExit();
                proc.Close();

                // check for client license folder
                DirectoryInfo directoryInfo0 = new DirectoryInfo(Path.Combine(Path.GetDirectoryName(exe), "LicenseDir"));

                // Only the most recently written .lic file is read; others are ignored. An empty
                // folder gives null and nothing is read. A missing LicenseDir makes EnumerateFiles
                // throw, which reaches the caller's catch and ends the whole scan.
                FileInfo fileInfo = directoryInfo0.EnumerateFiles("*.lic").OrderByDescending((f) => f.LastWriteTimeUtc).FirstOrDefault();
                if (fileInfo != null && File.Exists(fileInfo.FullName))
                {
                    StreamReader streamReader = new StreamReader(fileInfo.FullName);
                    try
                    {
                        // The match is not anchored, so SERVER anywhere in the line counts, and
                        // the group takes everything after the following whitespace to the line's
                        // end.
                        const string goldenKeyRegex = @"SERVER\s+(.+)";
                        bool goldenTicket = false;
                        bool silverTicket = false;

                        // A marker line only arms capture for the next line; each line clears the
                        // flags. For example, "...End Users" followed by "SERVER abc 27000" sets
                        // license to "abc 27000". A later match overwrites an earlier one; a line
                        // that is not a SERVER line leaves it.
                        do
                        {
                            // The body runs once before the EndOfStream check, so an empty file
                            // gives a null line, read as an empty one.
                            string line = streamReader.ReadLine() ?? string.Empty;
                            if (goldenTicket)
                            {
                                var liquidice = Regex.Match(line, goldenKeyRegex);
                                if (liquidice.Success)
                                {
                                    license = liquidice.Groups[1].Value;
                                }
                            }
                            else if (silverTicket)
                            {
                                var stargem = Regex.Match(line, goldenKeyRegex);
                                if (stargem.Success)
                                {
                                    companyLicense = stargem.Groups[1].Value;
                                }
                            }

                            goldenTicket = false;
                            silverTicket = false;

                            if (line.Contains("FLEXlm Begin License Pool for End Users"))
                            {
                                goldenTicket = true;
                            }
                            else if (line.Contains("FLEXlm Begin License Pool for Engineering"))
                            {
                                silverTicket = true;
                            }
                        }
                        while (!streamReader.EndOfStream);
                    }
                    finally
                    {
                        // Disposing in finally closes the file even if reading or matching throws.
                        streamReader.Dispose();
                    }
                }
            }

            // Mapping: both found gives (end-user, engineering). End-user only gives (empty,
            // end-user) when searchParentFolder is set and (end-user, empty) otherwise.
            // Engineering only gives (engineering, empty). Neither gives null. For example, an
            // end-user value "abc 27000" from the 8.5 subkey returns ("", "abc 27000").
            if (!string.IsNullOrEmpty(license) && !string.IsNullOrEmpty(companyLicense))
            {
                return new Tuple<string, string>(license, companyLicense);
            }
            if (!string.IsNullOrEmpty(license))
            {
                if (searchParentFolder)
                {
                    return new Tuple<string, string>(string.Empty, license);    
                }
                return new Tuple<string, string>(license, string.Empty);
            }
            if (!string.IsNullOrEmpty(companyLicense))
            {
                return new Tuple<string, string>(companyLicense, string.Empty);
            }
		    return null;
	    }

        /// <summary>
        /// Parks each folder in list order, logging every attempt. A folder without the tool is
        /// skipped silently.
        /// </summary>
        public static void ParkLicenses(List<string> installFolders)
        {
            foreach (var f in installFolders)
            {
                Model.Engine.Log(LogLevel.Verbose, "LicenseManagerWindow - Attempting to park licenses on: " + f);
                parkLicenses(f);
            }
        }

        /// <summary>
        /// products is an install folder path. Standard output is redirected and read to the end
        /// before WaitForExit, so a child that fills the pipe cannot block waiting for a reader.
        /// The output is discarded.
        /// </summary>
        private static void parkLicenses(string products)
        {
            string exe = Path.Combine(products, @"Setup", @"ext", @"Montaj.BootstrapperCore.exe");

            if (File.Exists(exe))
            {
                var e = new ProcessStartInfo();
                e.FileName = exe;            
                e.Arguments = @"/CCLI";
                e.UseShellExecute = false;
                e.RedirectStandardOutput = true;

                var proc = new Process();
                proc.StartInfo = e;
                proc.Start();
                proc.StandardOutput.ReadToEnd();
                proc.WaitForExit();
                proc.Close();
            }
        }

        private void parseRegActiveInstallFolders(List<string> regActiveInstallFolders)
        {
            // A fresh dictionary is assigned before any registry access, so a rerun starts empty
            // and InstallFolders is non-null even when the components key is missing.
            this.setInstallFolders(new Dictionary<string, Tuple<string,string>>());

            try
            {
                // grab the license keys from our license files
                RegistryKey localMachine = PlatformRegistry.LocalMachine.OpenSubKey(@"SOFTWARE\Ixritra\Components");
                if (localMachine != null)
                {
                    // Once hasLicenses reports both key slots filled, the next iteration breaks,
                    // so later subkeys are never opened.
                    bool stop = false;
                    foreach (string versionNumberFolderName in regActiveInstallFolders)
                    {
                        if (stop)
                        {
                            break;
                        }

                        RegistryKey versionNumberFolder = localMachine.OpenSubKey(versionNumberFolderName);
                        if (versionNumberFolder != null)
                        {
                            Tuple<string, string> l = this.getLicenseFromMachineVersion(versionNumberFolder);
                            if (l != null)
                            {
                                // The tool is run only for FlexID paths that the licensing helper
                                // reports as holding license files.
                                if (MainUtils.Licensing.ContainsLicenseFilesWithNoValidation(l.Item1))
                                {
                                    Model.Engine.Log(LogLevel.Verbose, "LicenseManagerWindow - ContainsLicenseFilesWithNoValidation TRUE: " + l.Item1);
                                    // searchParentFolder is true only for the subkey named "8.5",
                                    // which moves a lone end-user key into the second item.
                                    Tuple<string, string> r = this.getLicenseFromInstallationFolder(l.Item1, l.Item2, versionNumberFolderName.Equals("8.5", StringComparison.InvariantCultureIgnoreCase));
                                    if (r != null)
                                    {
                                        // A FlexID path that an earlier version already
                                        // reported keeps that version's keys.
                                        if (!(string.IsNullOrEmpty(r.Item1) && string.IsNullOrEmpty(r.Item2)) && !this.InstallFolders.ContainsKey(l.Item1))
                                        {
                                            // The ContainsKey check also keeps Add from throwing
                                            // on a repeated path, for example when two names in
                                            // the list resolve to the same subkey.
                                            this.InstallFolders.Add(l.Item1, r);
                                        }
                                        // hasLicenses runs even when the path was already recorded
                                        // or both items are empty, so a repeated path can still
                                        // fill key slots.
                                        stop = this.hasLicenses(r);
                                    }
                                }
                            }
                            versionNumberFolder.Close();
                        }
                    }
                    localMachine.Close();
                }
            }
            catch (Exception ex)
            {
                // Folders and keys gathered before the failure remain; the rest of the list is not
                // scanned.
                Model.Engine.Log(LogLevel.Verbose, ex.Message);
                Model.Engine.Log(LogLevel.Verbose, ex.StackTrace);
            }
        }

        private void parseRegActiveInstallFolders()
        {
            // The list order is the search priority; earlier names fill the key slots first.
            List<string> regActiveInstallFolders = new List<string>();
            regActiveInstallFolders.Add(MainUtils.BurnVariables.MainFullProductNameWithoutYear);
            regActiveInstallFolders.Add(MainUtils.BurnVariables.MainFullProductName);
            regActiveInstallFolders.Add(MainUtils.BurnVariables.MontajProductShortName);
            regActiveInstallFolders.Add("Exploration and Mining");
            regActiveInstallFolders.Add(MainUtils.BurnVariables.IxritraProductName);

            this.parseRegActiveInstallFolders(regActiveInstallFolders);
        }

        /// <summary>
        /// Each non-empty item goes into the first empty slot, Item1 before Item2; values arriving
        /// after both slots are full are dropped. For example, empty slots and ("a", "b") give key
        /// 1 "A" and key 2 "B" and return true. With key 1 already set, ("c", "") fills key 2 with
        /// "C".
        /// </summary>
        private bool hasLicenses(Tuple<string,string> values)
        {
            if (!string.IsNullOrEmpty(values.Item1))
            {
                if (string.IsNullOrEmpty(this.LicenseKey1Value))
                {
                    this.LicenseKey1Value = values.Item1;
                }
                else if (string.IsNullOrEmpty(this.LicenseKey2Value))
                {
                    this.LicenseKey2Value = values.Item1;
                }
            }

            if (!string.IsNullOrEmpty(values.Item2))
            {
                if (string.IsNullOrEmpty(this.LicenseKey1Value))
                {
                    this.LicenseKey1Value = values.Item2;
                }
                else if (string.IsNullOrEmpty(this.LicenseKey2Value))
                {
                    this.LicenseKey2Value = values.Item2;
                }
            }

            return (!string.IsNullOrEmpty(this.LicenseKey1Value) && !string.IsNullOrEmpty(this.LicenseKey2Value));
        }

        /// <summary>
        /// Values are the (key, key) pairs the scan found per FlexID path. The view matches them
        /// against entered keys to pick folders to park. The property is null until the scan
        /// starts.
        /// </summary>
        public Dictionary<string, Tuple<string, string>> InstallFolders
        {
            get { return this.installFolders; }
        }
        private void setInstallFolders(Dictionary<string, Tuple<string, string>> value)
        {
            this.installFolders = value;
        }
        private Dictionary<string, Tuple<string, string>> installFolders;

        /// <summary>
        /// With no product name the resource string is returned unformatted, so any placeholder
        /// stays as written.
        /// </summary>
        public string WelcomeText
        {
            get
            {
                if (string.IsNullOrEmpty(productName))
                {
                    return getString(Strings.QFE_WIZ_LICENSE_THANKYOU_TITLE);
                }
                return string.Format(getString(Strings.QFE_WIZ_LICENSE_THANKYOU_TITLE), this.productName);
            }
        }

        /// <summary>
        /// Ignores the constructor's name and reads a bootstrapper variable instead.
        /// </summary>
        public string ProductName
        {
            get { return BurnVariables.MainFullProductNameWithoutYear; }
        }

        public string ConvertButtonText
        {
            get { return getString(Strings.QFE_WIZ_CONVERT_TEXT); }
        }

        public string SkipButtonText
        {
            get { return getString(Strings.QFE_WIZ_LICENSE_SKIP_TEXT); }
        }

        public string CancelMessage
        {
            get { return getString(Strings.QFE_WIZ_MSGBOX_LICENSE_CANCEL); }
        }

        public string LicensePageInfoText
        {
            get
            {
                // The engine variable is read on every get, so its current value is used.
                string productName = MontajBootstrapper.Model.Engine.StringVariables[MainUtils.BurnVariables.MainFullProductName];
                return string.Format(getString(Strings.QFE_WIZ_LICENSE_INFO_TEXT), productName);
            }
        }

        public string LicensePageInfoSecondaryText
        {
            get { return getString(Strings.QFE_WIZ_LICENSE_INFO_TEXT_CONTINUED); }
        }

        public string LicensePageInfoLearnMoreText
        {
            get { return getString(Strings.QFE_WIZ_LICENSE_INFO_TEXT_MORE); }
        }

        public string LicensedApplicationsText
        {
            get { return getString(Strings.QFE_WIZ_LICENSE_APPS_INFO_TEXT); }
        }

        public string OtherText
        {
            get { return getString(Strings.QFE_WIZ_LICENSE_APPS_OTHER_TEXT); }
        }

        public string ProductRemoveText
        {
            get { return getString(Strings.QFE_WIZ_LICENSE_APPS_OTHER_TEXT_1); }
        }

        public string LicenseLabelText
        {
            get { return getString(Strings.QFE_WIZ_LICENSE_MYLICENSES_TEXT); }
        }

        public string LicenseKey1Text
        {
            get { return this.getString(Strings.QFE_WIZ_LICENSE_MYLICENSES_INSTR); }
        }

        public string LicenseKey2Text
        {
            get { return this.getString(Strings.QFE_WIZ_LICENSE_MYLICENSES_INSTR_2); }
        }

        public string ClickText
        {
            get { return this.getString(Strings.QFE_WIZ_LICENSE_CLICK); }
        }

        public string OtherInfoText
        {
            get { return this.getString(Strings.QFE_WIZ_LICENSE_OTHER_INFO); }
        }

        public bool InitializingInstallationWizard
        {
            get { return this.initializingInstallationWizard; }
            // Notifies only on a real change, and also notifies ShowLicenseWindow because that
            // property derives from this one.
            set
            {
                if (value != this.initializingInstallationWizard)
                {
                    this.initializingInstallationWizard = value;
                    OnPropertyChanged("InitializingInstallationWizard");
                    OnPropertyChanged("ShowLicenseWindow");
                }
            }
        }
        private bool initializingInstallationWizard = false;

        public string InitializingWizardMessage
        {
            // A null or empty message falls back to the spinner resource string and is cached, so
            // assigning an empty string restores the default on the next read.
            get
            {
                if (string.IsNullOrEmpty(initializingWizardMessage))
                {
                    this.initializingWizardMessage = this.getString(Strings.QFE_WIZ_LICENSE_SERVER_SPINNER);
                }
                return initializingWizardMessage;
            }
            set
            {
                if (value != this.initializingWizardMessage)
                {
                    this.initializingWizardMessage = value;
                    OnPropertyChanged("InitializingWizardMessage");
                }
            }
        }
        private string initializingWizardMessage;

        public string MigratingLicenseKeysMessage
        {
            get { return this.getString(Strings.QFE_WIZ_MSG_SERVER_CONNETION); }
        }

        public bool ShowLicenseWindow
        {
            get
            {
                return !this.InitializingInstallationWizard;
            }
        }

        public bool Cancel
        {
            get { return this.cancel; }
            set
            {
                if (this.cancel != value)
                {
                    this.cancel = value;
                    OnPropertyChanged("Cancel");
                }
            }
        }
        private bool cancel = false;

        public bool ConvertLicenseKeyEnabled
        {
            get { return this.convertLicenseKeyEnabled; }
            set
            {
                if (this.convertLicenseKeyEnabled != value)
                {
                    this.convertLicenseKeyEnabled = value;
                    OnPropertyChanged("ConvertLicenseKeyEnabled");
                }
            }
        }
        private bool convertLicenseKeyEnabled = false;

        public string LicenseKey1Value
        {
            get { return this.licenseKey1Value; }
            // The change test compares the raw value with the stored normalised one, so assigning
            // "abc" over "ABC" stores the same text and still notifies. The value is upper-cased
            // with the current culture and trimmed, turning " ab12 " into "AB12". Assigning null
            // throws.
            set
            {
                if (this.licenseKey1Value != value)
                {
                    this.licenseKey1Value = value.ToUpper().Trim();
                    OnPropertyChanged("LicenseKey1Value");
                }
            }
        }
        private string licenseKey1Value;

        public string LicenseKey2Value
        {
            get { return this.licenseKey2Value; }
            // Normalises the same way as key 1, and null throws here too.
            set
            {
                if (this.licenseKey2Value != value)
                {
                    this.licenseKey2Value = value.ToUpper().Trim();
                    OnPropertyChanged("LicenseKey2Value");
                }
            }
        }
        private string licenseKey2Value;

        /// <summary>
        /// All text properties go through this resource lookup by key.
        /// </summary>
        private string getString(string str)
        {
            return MainUtils.LanguageUtilities.GetStringFromResource(str);
        }

        private string productName = null;

        private System.ComponentModel.BackgroundWorker worker;
    }
}
