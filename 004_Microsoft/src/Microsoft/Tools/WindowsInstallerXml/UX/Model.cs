/*
 * Wraps a bootstrapper application and exposes the installer's settings as typed properties. Most
 * of these properties hold no state of their own; they read and write the engine's string
 * variables on every access. String getters check Contains before indexing and return null when a
 * variable is absent, or an empty string for a few of them. Boolean getters treat only the exact
 * BurnVariables.Flag text as true, and their setters write Flag or NoFlag. The InstallDirectory
 * and TempDirectory setters also derive a 64-bit sibling path, and the CommonDirectorySet,
 * InstallDirectory32Set and InstallDirectory64Set flags decide which variables they write, so
 * those flags must be set before the directory setters run. Telemetry pairs, package states, the
 * result code, the planned action, the failure and patch flags and the cached assembly version
 * live only in memory.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.IO;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Security;
using System.Security.Principal;
using Microsoft.Win32;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using Microsoft.Deployment.WindowsInstaller;
using MainUtils;

namespace Microsoft.Tools.WindowsInstallerXml.UX
{
    /// <summary>
    /// Model of the MontajBootstrapper install.
    /// </summary>
    public class Model
    {
        /// <summary>
        /// Cache for the Version property. It stays null until the first read loads it from the
        /// executing assembly's file version, after which that same object is returned for the life
        /// of the model.
        /// </summary>
        private System.Version version;

        /// <summary>
        /// Create a new model of the bootstrapper application.
        /// </summary>
        /// <param name="bootstrapper">The bootstrapper application for the model.</param>
        public Model(BootstrapperApplication bootstrapper)
        {
            // Engine and Command are not stored. They are read through this reference on every
            // access, so a null bootstrapper makes every variable-backed property throw as soon as
            // it is used.
            this.Bootstrapper = bootstrapper;
            // Created empty here so callers can append telemetry pairs without a null check. The
            // property has a private setter, so this list instance is the one the model keeps.
            this.Telemetry = new List<KeyValuePair<string, string>>();
            // Starts empty and is filled by other code. Indexing a package id that was never added
            // throws KeyNotFoundException.
            this.InstalledPackages = new Dictionary<string, PackageState>();
        }
        
        /// <summary>
        /// Each DAP property below follows the same pattern. The getter returns null when the
        /// engine has no variable of that name and otherwise its current text. The setter writes
        /// the value straight into the engine, so a read after a write sees the new value.
        /// </summary>
        public string DAPStorageFolder
        {
            get
            {
                // Checking Contains first makes a missing variable read as null instead of being
                // looked up. An existing variable that holds an empty string is returned as is, so
                // null and empty mean different things here.
                if (!this.Engine.StringVariables.Contains(BurnVariables.DAPStorageFolder))
                {
                    return null;
                }
                return this.Engine.StringVariables[BurnVariables.DAPStorageFolder];
            }
            set
            {
                // No null or format check is made, so whatever text is assigned, including null,
                // is handed to the engine unchanged.
                this.Engine.StringVariables[BurnVariables.DAPStorageFolder] = value;
            }
        }
        /// <summary>
        /// The data folder is logged by LogDapPortalSettings, while the storage folder above is
        /// logged by LogDapServerSettings; the two are separate variables.
        /// </summary>
        public string DAPDataFolder
        {
            get
            {
                if (!this.Engine.StringVariables.Contains(BurnVariables.DAPDataFolder))
                {
                    return null;
                }
                return this.Engine.StringVariables[BurnVariables.DAPDataFolder];
            }
            set
            {
                this.Engine.StringVariables[BurnVariables.DAPDataFolder] = value;
            }
        }
        /// <summary>
        /// Port values are kept as text with no numeric parsing or range check, so "8080" and "abc"
        /// are stored alike. The same holds for the service port below.
        /// </summary>
        public string DAPPortalPort
        {
            get
            {
                if (!this.Engine.StringVariables.Contains(BurnVariables.DAPPortalPort))
                {
                    return null;
                }
                return this.Engine.StringVariables[BurnVariables.DAPPortalPort];
            }
            set
            {
                this.Engine.StringVariables[BurnVariables.DAPPortalPort] = value;
            }
        }
        public string DAPServicePort
        {
            get
            {
                if (!this.Engine.StringVariables.Contains(BurnVariables.DAPServicePort))
                {
                    return null;
                }
                return this.Engine.StringVariables[BurnVariables.DAPServicePort];
            }
            set
            {
                this.Engine.StringVariables[BurnVariables.DAPServicePort] = value;
            }
        }
        /// <summary>
        /// The property name and the variable key differ: this getter and setter use
        /// BurnVariables.DAPDatabaseServer, so a direct write to that engine variable shows up
        /// here.
        /// </summary>
        public string DAPServerName
        {
            get
            {
                if (!this.Engine.StringVariables.Contains(BurnVariables.DAPDatabaseServer))
                {
                    return null;
                }
                return this.Engine.StringVariables[BurnVariables.DAPDatabaseServer];
            }
            set
            {
                this.Engine.StringVariables[BurnVariables.DAPDatabaseServer] = value;
            }
        }
        /// <summary>
        /// The host is stored under its own variable, separate from the one DAPServerName uses, so
        /// setting one leaves the other untouched.
        /// </summary>
        public string DAPDatabaseHost
        {
            get
            {
                if (!this.Engine.StringVariables.Contains(BurnVariables.DAPDatabaseHost))
                {
                    return null;
                }
                return this.Engine.StringVariables[BurnVariables.DAPDatabaseHost];
            }
            set
            {
                this.Engine.StringVariables[BurnVariables.DAPDatabaseHost] = value;
            }
        }
        public string DAPDatabaseName
        {
            get
            {
                if (!this.Engine.StringVariables.Contains(BurnVariables.DAPDatabaseName))
                {
                    return null;
                }
                return this.Engine.StringVariables[BurnVariables.DAPDatabaseName];
            }
            set
            {
                this.Engine.StringVariables[BurnVariables.DAPDatabaseName] = value;
            }
        }
        /// <summary>
        /// The database user name and password are two separate variables, and only the password is
        /// masked when logged.
        /// </summary>
        public string DAPDatabaseUsername
        {
            get
            {
                if (!this.Engine.StringVariables.Contains(BurnVariables.DAPDatabaseUsername))
                {
                    return null;
                }
                return this.Engine.StringVariables[BurnVariables.DAPDatabaseUsername];
            }
            set
            {
                this.Engine.StringVariables[BurnVariables.DAPDatabaseUsername] = value;
            }
        }
        /// <summary>
        /// Holds the password text in an engine string variable as is. The logging method below
        /// prints only a mask for it.
        /// </summary>
        public string DAPDatabasePassword
        {
            get
            {
                if (!this.Engine.StringVariables.Contains(BurnVariables.DAPDatabasePassword))
                {
                    return null;
                }
                return this.Engine.StringVariables[BurnVariables.DAPDatabasePassword];
            }
            set
            {
                this.Engine.StringVariables[BurnVariables.DAPDatabasePassword] = value;
            }
        }
        public string DAPServerURL
        {
            get
            {
                if (!this.Engine.StringVariables.Contains(BurnVariables.DAPServerURL))
                {
                    return null;
                }
                return this.Engine.StringVariables[BurnVariables.DAPServerURL];
            }
            set
            {
                this.Engine.StringVariables[BurnVariables.DAPServerURL] = value;
            }
        }
        /// <summary>
        /// DAPServerURL and DAPPortalServerURL are independent variables. Of the two, only
        /// DAPServerURL is written out by the logging methods below.
        /// </summary>
        public string DAPPortalServerURL
        {
            get
            {
                if (!this.Engine.StringVariables.Contains(BurnVariables.DAPPortalServerURL))
                {
                    return null;
                }
                return this.Engine.StringVariables[BurnVariables.DAPPortalServerURL];
            }
            set
            {
                this.Engine.StringVariables[BurnVariables.DAPPortalServerURL] = value;
            }
        }

        /// <summary>
        /// The LDAP domain and group pair is logged by LogDapPortalSettings. DAPDomainName further
        /// down is a separate variable, logged by the server-side method.
        /// </summary>
        public string DAPLDAPDomain
        {
            get
            {
                if (!this.Engine.StringVariables.Contains(BurnVariables.DAPLDAPDomain))
                {
                    return null;
                }
                return this.Engine.StringVariables[BurnVariables.DAPLDAPDomain];
            }
            set
            {
                this.Engine.StringVariables[BurnVariables.DAPLDAPDomain] = value;
            }
        }
        public string DAPLDAPGroup
        {
            get
            {
                if (!this.Engine.StringVariables.Contains(BurnVariables.DAPLDAPGroup))
                {
                    return null;
                }
                return this.Engine.StringVariables[BurnVariables.DAPLDAPGroup];
            }
            set
            {
                this.Engine.StringVariables[BurnVariables.DAPLDAPGroup] = value;
            }
        }
        /// <summary>
        /// The certificate and key file properties store only path text; nothing here checks that
        /// the file exists or can be read.
        /// </summary>
        public string DAPCertificateFile
        {
            get
            {
                if (!this.Engine.StringVariables.Contains(BurnVariables.DAPCertificateFile))
                {
                    return null;
                }
                return this.Engine.StringVariables[BurnVariables.DAPCertificateFile];
            }
            set
            {
                this.Engine.StringVariables[BurnVariables.DAPCertificateFile] = value;
            }
        }
        public string DAPKeyFile
        {
            get
            {
                if (!this.Engine.StringVariables.Contains(BurnVariables.DAPKeyFile))
                {
                    return null;
                }
                return this.Engine.StringVariables[BurnVariables.DAPKeyFile];
            }
            set
            {
                this.Engine.StringVariables[BurnVariables.DAPKeyFile] = value;
            }
        }
        
        /// <summary>
        /// The domain, user name and password below are the values logged by LogDapServerSettings
        /// rather than by the portal logger.
        /// </summary>
        public string DAPDomainName
        {
            get
            {
                if (!this.Engine.StringVariables.Contains(BurnVariables.DAPDomainName))
                {
                    return null;
                }
                return this.Engine.StringVariables[BurnVariables.DAPDomainName];
            }
            set
            {
                this.Engine.StringVariables[BurnVariables.DAPDomainName] = value;
            }
        }
        public string DAPUserName
        {
            get
            {
                if (!this.Engine.StringVariables.Contains(BurnVariables.DAPUserName))
                {
                    return null;
                }
                return this.Engine.StringVariables[BurnVariables.DAPUserName];
            }
            set
            {
                this.Engine.StringVariables[BurnVariables.DAPUserName] = value;
            }
        }
        /// <summary>
        /// Stored as text in the engine like DAPDatabasePassword, and the server logger prints only
        /// a mask for it.
        /// </summary>
        public string DAPUserPassword
        {
            get
            {
                if (!this.Engine.StringVariables.Contains(BurnVariables.DAPUserPassword))
                {
                    return null;
                }
                return this.Engine.StringVariables[BurnVariables.DAPUserPassword];
            }
            set
            {
                this.Engine.StringVariables[BurnVariables.DAPUserPassword] = value;
            }
        }
        
        /// <summary>
        /// Log DAP settings.
        /// </summary>
        public void LogDapPortalSettings()
        {
            // Writes one verbose log line per portal-related setting, reading each through its
            // property at call time. A missing variable logs as the label with nothing after it,
            // for example "DAPPortalPort: ", because concatenating null adds no text.
            this.Engine.Log(LogLevel.Verbose, "DAPDataFolder: " + DAPDataFolder);
            this.Engine.Log(LogLevel.Verbose, "DAPPortalPort: " + DAPPortalPort);
            this.Engine.Log(LogLevel.Verbose, "DAPServicePort: " + DAPServicePort);
            this.Engine.Log(LogLevel.Verbose, "DAPDatabaseHost: " + DAPDatabaseHost);
            this.Engine.Log(LogLevel.Verbose, "DAPDatabaseName: " + DAPDatabaseName);
            this.Engine.Log(LogLevel.Verbose, "DAPDatabaseUsername: " + DAPDatabaseUsername);
            // The password is masked rather than printed. A null or empty value logs an empty
            // string and anything else logs eight asterisks, so the log shows only whether a
            // password is set, not its length or content.
            this.Engine.Log(LogLevel.Verbose, "DAPDatabasePassword: " + (String.IsNullOrEmpty(DAPDatabasePassword) ? String.Empty : "********"));
            this.Engine.Log(LogLevel.Verbose, "DAPServerURL: " + DAPServerURL);
            this.Engine.Log(LogLevel.Verbose, "DAPLDAPDomain: " + DAPLDAPDomain);
            this.Engine.Log(LogLevel.Verbose, "DAPLDAPGroup: " + DAPLDAPGroup);
            this.Engine.Log(LogLevel.Verbose, "DAPCertificateFile: " + DAPCertificateFile);
            this.Engine.Log(LogLevel.Verbose, "DAPKeyFile: " + DAPKeyFile);
        }
        
        /// <summary>
        /// Log DAP settings.
        /// </summary>
        public void LogDapServerSettings()
        {
            // Reads each server-side setting through its property when this runs, so the log
            // reflects the engine variables at that moment, not when the model was created.
            this.Engine.Log(LogLevel.Verbose, "DAPStorageFolder: " + DAPStorageFolder);
            this.Engine.Log(LogLevel.Verbose, "DAPDomainName: " + DAPDomainName);
            this.Engine.Log(LogLevel.Verbose, "DAPUserName: " + DAPUserName);
            // Same masking rule as the database password: "secret" and "x" both log as eight
            // asterisks, and an unset password logs as nothing after the label.
            this.Engine.Log(LogLevel.Verbose, "DAPUserPassword: " + (String.IsNullOrEmpty(DAPUserPassword) ? String.Empty : "********"));
            this.Engine.Log(LogLevel.Verbose, "DAPDatabaseName: " + DAPDatabaseName);
            this.Engine.Log(LogLevel.Verbose, "DAPServerName: " + DAPServerName);
            this.Engine.Log(LogLevel.Verbose, "DAPDatabaseName: " + DAPDatabaseName);
        }

        /// <summary>
        /// Gets the bootstrapper application.
        /// </summary>
        /// <value>The bootstrapper application.</value>
        public BootstrapperApplication Bootstrapper { get; private set; }

        /// <summary>
        /// Gets the command line args supplied to the bootstrapper.
        /// </summary>
        /// <value>Command line args supplied to the bootstrapper.</value>
        public Command Command { get { return this.Bootstrapper.Command; } }

        /// <summary>
        /// Gets the engine for the bootstrapper.
        /// </summary>
        /// <value>The engine for the bootstrapper.</value>
        public Engine Engine { get { return this.Bootstrapper.Engine; } }

        /// <summary>
        /// Gets the list of values that should be sent to the telemetry event sent on success.
        /// </summary>
        /// <value>The list of values that should be sent to the telemetry event sent on success.</value>
        public List<KeyValuePair<string, string>> Telemetry { get; private set; }

        /// <summary>
        /// Gets or sets the result code.
        /// </summary>
        /// <value>Result code for the bootstrapper.</value>
        public int Result { get; set; }

        /// <summary>
        /// Gets the version of the bootstrapper. 
        /// </summary>
        /// <value>The file version of the bootstrapper assembly.</value>
        public System.Version Version
        {
            get
            {
                if (null == this.version)
                {
                    // Uses the on-disk location of the assembly that contains this class, so the
                    // value is that file's version, not the version of the process that loaded it.
                    FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
                    this.version = new System.Version(versionInfo.FileVersion);
                }

                // After the first successful read, later calls return the cached object without
                // touching the file again.
                return this.version;
            }
        }

        /// <summary>
        /// Gets or sets the flag to indicate if the CommonDirectory variable has been set in the imported package.
        /// </summary>
        public bool CommonDirectorySet { get; set; }

        /// <summary>
        /// Gets or sets the flag to indicate if the InstallDirectory variable has been set in the imported package.
        /// </summary>
        public bool InstallDirectory32Set { get; set; }

        /// <summary>
        /// Gets or sets the flag to indicate if the InstallDirectoryx64 variable has been set in the imported package.
        /// </summary>
        public bool InstallDirectory64Set { get; set; }

        /// <summary>
        /// Gets the detect state for every package within the bundle.
        /// </summary>
        public Dictionary<string, PackageState> InstalledPackages { get; private set; }

        /// <summary>
        /// Get or sets install directory
        /// </summary>
        public string InstallDirectory
        {
            // Returns null when unset. Reading gives only the 32-bit variable, while the setter
            // below can write up to three variables in one assignment.
            get
            {
                if (!this.Engine.StringVariables.Contains(BurnVariables.InstallDirectory))
                {
                    return null;
                }
                return this.Engine.StringVariables[BurnVariables.InstallDirectory];
            }
            set
            {
                // When InstallDirectory32Set is true, the 32-bit variable is left as it is. The
                // 64-bit and common directories can still be derived from the value and written
                // below.
                if(!this.InstallDirectory32Set)
                    this.Engine.StringVariables[BurnVariables.InstallDirectory] = value;

                // The value must not be null, because ToLower and TrimEnd are called on it. A null
                // assignment throws before any 64-bit variable is written, though the 32-bit
                // variable may already have been set above.
                String installDirectory64 = value;
                // Both the test and the replace below ignore case.
                if (value.ToLower().Contains(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86).ToLower()))
                {
                    // Example: with the x86 Program Files folder at C:\Program Files (x86), the
                    // value C:\Program Files (x86)\Tools\App becomes C:\Program Files\Tools\App.
                    // The test compares against the actual folder path, but the replacement edits
                    // every occurrence of the literal text Program Files (x86) anywhere in the
                    // value.
                    installDirectory64 = System.Text.RegularExpressions.Regex.Replace(value, @"Program Files \(x86\)", @"Program Files", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                }
                else
                {
                    // Any path not under the x86 Program Files folder gets a suffix instead.
                    // TrimEnd first removes every trailing separator, so D:\Tools\App\ becomes
                    // D:\Tools\App before the suffix is added.
                    installDirectory64 = value.TrimEnd(Path.DirectorySeparatorChar);
                    // The suffix is appended to the last path component, so D:\Tools\App gives
                    // D:\Tools\App (x64), a sibling of the 32-bit directory rather than a child of
                    // it.
                    installDirectory64 = String.Format(@"{0} (x64)", installDirectory64);
                }

                // InstallDirectory64Set keeps a 64-bit directory that was set elsewhere. Without
                // this check, every assignment to InstallDirectory would overwrite it with the
                // derived path.
                if (!this.InstallDirectory64Set)
                {
                    this.Engine.StringVariables[BurnVariables.InstallDirectoryx64] = installDirectory64;
                }

                // Unless CommonDirectorySet is true, the common directory gets the derived 64-bit
                // path rather than the assigned value. For C:\Program Files (x86)\App it therefore
                // becomes C:\Program Files\App.
                if(!CommonDirectorySet)
                {
                    this.Engine.StringVariables[BurnVariables.CommonDirectory] = installDirectory64;
                }
            }
        }
        /// <summary>
        /// Get x64 install directory
        /// </summary>
        public string InstallDirectoryx64
        {
            // In this class the variable is written only by the InstallDirectory setter; this
            // getter returns null until something has written it.
            get
            {
                if (!this.Engine.StringVariables.Contains(BurnVariables.InstallDirectoryx64))
                {
                    return null;
                }
                return this.Engine.StringVariables[BurnVariables.InstallDirectoryx64];
            }
        }
        /// <summary>
        /// Get or sets temporary directory
        /// </summary>
        public string TempDirectory
        {
            // Returns null when unset. The setter repeats the InstallDirectory derivation for the
            // temporary directory pair but never touches the common directory.
            get
            {
                if (!this.Engine.StringVariables.Contains(BurnVariables.TempDirectory))
                {
                    return null;
                }
                return this.Engine.StringVariables[BurnVariables.TempDirectory];
            }
            set
            {
                // The temporary directory is guarded by InstallDirectory32Set, the same flag as
                // the install directory, so marking the install directory as preset also keeps the
                // 32-bit temporary directory unchanged.
                if (!this.InstallDirectory32Set)
                    this.Engine.StringVariables[BurnVariables.TempDirectory] = value;

                String tempDirectory64 = value;
                // As with InstallDirectory, a null value throws at ToLower after the 32-bit
                // variable may already have been written.
                if (value.ToLower().Contains(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86).ToLower()))
                {
                    // Example: C:\Program Files (x86)\App\Temp becomes C:\Program Files\App\Temp
                    // when the x86 folder is C:\Program Files (x86).
                    tempDirectory64 = System.Text.RegularExpressions.Regex.Replace(value, @"Program Files \(x86\)", @"Program Files", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                }
                else
                {
                    // Otherwise trailing separators are trimmed and the suffix is added, so
                    // D:\Work\Temp\ becomes D:\Work\Temp (x64).
                    tempDirectory64 = value.TrimEnd(Path.DirectorySeparatorChar);
                    tempDirectory64 = String.Format(@"{0} (x64)", tempDirectory64);
                }

                // Guarded by InstallDirectory64Set, so one flag protects both the 64-bit install
                // directory and the 64-bit temporary directory.
                if (!this.InstallDirectory64Set)
                {
                    this.Engine.StringVariables[BurnVariables.TempDirectoryx64] = tempDirectory64;
                }
            }
        }
        /// <summary>
        /// Get and/or set admin flag
        /// </summary>
        public bool AdminFlag
        {
            // Stored as text in the engine. A missing variable reads false without being indexed,
            // and an existing one reads true only when it holds the Flag marker, so NoFlag or any
            // other text reads false.
            get
            {
                if (!this.Engine.StringVariables.Contains(BurnVariables.AdminFlag))
                {
                    return false;
                }

                // String == is ordinal and case-sensitive, so a value that differs from Flag only
                // in letter case reads false.
                if (this.Engine.StringVariables[BurnVariables.AdminFlag] == BurnVariables.Flag)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            set
            {
                // The setter always writes one of the two marker values, so after any assignment
                // the variable exists and the getter no longer takes the missing-variable branch.
                if (value)
                    this.Engine.StringVariables[BurnVariables.AdminFlag] = BurnVariables.Flag;
                else
                    this.Engine.StringVariables[BurnVariables.AdminFlag] = BurnVariables.NoFlag;

            }
        }
        /// <summary>
        /// Gets and sets Ixritra language
        /// </summary>
        public string IxritraLanguage
        {
            // A plain pass-through to the IxritraLanguageFlag variable. Despite the key name, the
            // value is read and written as free text and never converted to a boolean.
            get
            {
                if (!this.Engine.StringVariables.Contains(BurnVariables.IxritraLanguageFlag))
                {
                    return null;
                }
                return this.Engine.StringVariables[BurnVariables.IxritraLanguageFlag];
            }
            set
            {
                this.Engine.StringVariables[BurnVariables.IxritraLanguageFlag] = value;
            }
        }
        /// <summary>
        /// Gets and sets layout directory
        /// </summary>
        public string LayoutDirectory
        {
            // Null when unset. The setter stores the path without checking it, so an empty string
            // is kept as an empty variable rather than removed.
            get
            {
                if (!this.Engine.StringVariables.Contains(BurnVariables.LayoutDirectory))
                {
                    return null;
                }
                return this.Engine.StringVariables[BurnVariables.LayoutDirectory];
            }
            set
            {
                this.Engine.StringVariables[BurnVariables.LayoutDirectory] = value;
            }
        }
        /// <summary>
        /// Gets the release notes url
        /// </summary>
        public string ReleaseNotesURL
        {
            // Read-only in this class, so the value comes only from the engine's own variable, and
            // null means the variable was not defined.
            get
            {
                if (!this.Engine.StringVariables.Contains(BurnVariables.ReleaseNotesURL))
                {
                    return null;
                }
                return this.Engine.StringVariables[BurnVariables.ReleaseNotesURL];
            }
        }
        /// <summary>
        /// Get and sets the product code of the installed bundle.
        /// </summary>
        public string BundleCurrentProductCode
        {
            // The current and target product codes are kept in separate variables, and nothing in
            // this class relates or compares them.
            get
            {
                if (!this.Engine.StringVariables.Contains(BurnVariables.CurrentBundleProductCode))
                {
                    return null;
                }
                return this.Engine.StringVariables[BurnVariables.CurrentBundleProductCode];
            }
            set
            {
                this.Engine.StringVariables[BurnVariables.CurrentBundleProductCode] = value;
            }
        }
        /// <summary>
        /// Gets the product code the bootstrapper is applying.
        /// </summary>
        public string BundleTargetProductCode
        {
            // Null when unset. Assigning a value only updates the engine variable; no other state
            // in the model changes.
            get
            {
                if (!this.Engine.StringVariables.Contains(BurnVariables.TargetBundleProductCode))
                {
                    return null;
                }
                return this.Engine.StringVariables[BurnVariables.TargetBundleProductCode];
            }
            set
            {
                this.Engine.StringVariables[BurnVariables.TargetBundleProductCode] = value;
            }
        }
        /// <summary>
        /// Gets and sets the version of the installed bundle.
        /// </summary>
        public string BundleCurrentBundleVersion
        {
            // Kept as a string, not a System.Version, so no parsing happens here and any text the
            // engine holds is returned unchanged.
            get
            {
                if (!this.Engine.StringVariables.Contains(BurnVariables.CurrentBundleVersion))
                {
                    return null;
                }
                return this.Engine.StringVariables[BurnVariables.CurrentBundleVersion];
            }
            set
            {
                this.Engine.StringVariables[BurnVariables.CurrentBundleVersion] = value;
            }
        }
        /// <summary>
        /// Gets or sets the ARP version.
        /// </summary>
        public string ARPVersion
        {
            // Like the bundle version, the ARP version is stored and returned as text without
            // parsing or validation.
            get
            {
                if (!this.Engine.StringVariables.Contains(BurnVariables.ARPVersion))
                {
                    return null;
                }
                return this.Engine.StringVariables[BurnVariables.ARPVersion];
            }
            set
            {
                this.Engine.StringVariables[BurnVariables.ARPVersion] = value;
            }
        }

        /// <summary>
        /// Get or sets the previous single product install folder
        /// </summary>
        public string PreviousSingleInstallFolder
        {
            // Unlike most getters here, a missing variable yields string.Empty rather than null.
            // Callers can therefore test it with string.IsNullOrEmpty or concatenate it without a
            // null check.
            get
            {
                if (!this.Engine.StringVariables.Contains(BurnVariables.PreviousSingleInstallFolder))
                {
                    return string.Empty;
                }
                return this.Engine.StringVariables[BurnVariables.PreviousSingleInstallFolder];
            }
            set
            {
                this.Engine.StringVariables[BurnVariables.PreviousSingleInstallFolder] = value;
            }
        }
        /// <summary>
        /// Get or sets the previous Oasis montaj install folder
        /// </summary>
        public string PreviousOMInstallFolder
        {
            // The previous-folder properties from here on return null, not an empty string, when
            // unset, so code that treats them alongside PreviousSingleInstallFolder must handle
            // both.
            get
            {
                if (!this.Engine.StringVariables.Contains(BurnVariables.PreviousOMInstallFolder))
                {
                    return null;
                }
                return this.Engine.StringVariables[BurnVariables.PreviousOMInstallFolder];
            }
            set
            {
                this.Engine.StringVariables[BurnVariables.PreviousOMInstallFolder] = value;
            }
        }
        /// <summary>
        /// Get or sets the previous Oasis montaj Edu install folder
        /// </summary>
        public string PreviousOMEduInstallFolder
        {
            get
            {
                if (!this.Engine.StringVariables.Contains(BurnVariables.PreviousOMEduInstallFolder))
                {
                    return null;
                }
                return this.Engine.StringVariables[BurnVariables.PreviousOMEduInstallFolder];
            }
            set
            {
                this.Engine.StringVariables[BurnVariables.PreviousOMEduInstallFolder] = value;
            }
        }
        /// <summary>
        /// Get or sets the previous Oasis montaj Targeting install folder
        /// </summary>
        public string PreviousOMTargetInstallFolder
        {
            get
            {
                if (!this.Engine.StringVariables.Contains(BurnVariables.PreviousOMTargetInstallFolder))
                {
                    return null;
                }
                return this.Engine.StringVariables[BurnVariables.PreviousOMTargetInstallFolder];
            }
            set
            {
                this.Engine.StringVariables[BurnVariables.PreviousOMTargetInstallFolder] = value;
            }
        }
        /// <summary>
        /// Get or sets the previous Oasis montaj Viewer install folder
        /// </summary>
        public string PreviousOMViewerInstallFolder
        {
            get
            {
                if (!this.Engine.StringVariables.Contains(BurnVariables.PreviousOMViewerInstallFolder))
                {
                    return null;
                }
                return this.Engine.StringVariables[BurnVariables.PreviousOMViewerInstallFolder];
            }
            set
            {
                this.Engine.StringVariables[BurnVariables.PreviousOMViewerInstallFolder] = value;
            }
        }
        /// <summary>
        /// Get or sets the previous TFA install folder
        /// </summary>
        public string PreviousTFAInstallFolder
        {
            get
            {
                if (!this.Engine.StringVariables.Contains(BurnVariables.PreviousTFAInstallFolder))
                {
                    return null;
                }
                return this.Engine.StringVariables[BurnVariables.PreviousTFAInstallFolder];
            }
            set
            {
                this.Engine.StringVariables[BurnVariables.PreviousTFAInstallFolder] = value;
            }
        }
        /// <summary>
        /// Get or sets the previous PotFields install folder
        /// </summary>
        public string PreviousPFAInstallFolder
        {
            get
            {
                if (!this.Engine.StringVariables.Contains(BurnVariables.PreviousPFAInstallFolder))
                {
                    return null;
                }
                return this.Engine.StringVariables[BurnVariables.PreviousPFAInstallFolder];
            }
            set
            {
                this.Engine.StringVariables[BurnVariables.PreviousPFAInstallFolder] = value;
            }
        }
        /// <summary>
        /// Get or sets the previous MapInfo install folder
        /// </summary>
        public string PreviousMapInfoInstallFolder
        {
            get
            {
                if (!this.Engine.StringVariables.Contains(BurnVariables.PreviousMapInfoInstallFolder))
                {
                    return null;
                }
                return this.Engine.StringVariables[BurnVariables.PreviousMapInfoInstallFolder];
            }
            set
            {
                this.Engine.StringVariables[BurnVariables.PreviousMapInfoInstallFolder] = value;
            }
        }
        /// <summary>
        /// Get or sets the previous ServicePack flag
        /// </summary>
        public string IsServicePackBuild
        {
            // Despite the name, this is a string, not a bool. Whatever text the engine holds is
            // returned unchanged, and null means the variable is absent.
            get
            {
                if (!this.Engine.StringVariables.Contains(BurnVariables.ISServicePack))
                {
                    return null;
                }
                return Engine.StringVariables[BurnVariables.ISServicePack];
            }
            set
            {
                Engine.StringVariables[BurnVariables.ISServicePack] = value;
            }
        }
        /// <summary>
        /// Get the product install folders
        /// </summary>
        public string ProductInstallFolders
        {
            // Read-only. The engine's InstallFolders variable is returned as one string, with no
            // splitting or parsing here.
            get
            {
                if (!this.Engine.StringVariables.Contains(BurnVariables.InstallFolders))
                {
                    return null;
                }
                return this.Engine.StringVariables[BurnVariables.InstallFolders];
            }
        }

        /// <summary>
        /// Gets and sets the OM Core flag
        /// </summary>
        public bool InstallOMCoreFlag
        {
            // Each Install...Flag property below uses the same encoding as AdminFlag. The getter
            // gives true only for the exact Flag text and false for an absent variable or any
            // other value, and the setter writes Flag or NoFlag so the variable always exists
            // afterwards.
            get
            {
                if (!this.Engine.StringVariables.Contains(BurnVariables.InstallOMCoreFlag))
                {
                    return false;
                }

                if (this.Engine.StringVariables[BurnVariables.InstallOMCoreFlag] == BurnVariables.Flag)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            set
            {
                if (value)
                    this.Engine.StringVariables[BurnVariables.InstallOMCoreFlag] = BurnVariables.Flag;
                else
                    this.Engine.StringVariables[BurnVariables.InstallOMCoreFlag] = BurnVariables.NoFlag;
            }
        }
        /// <summary>
        /// Gets or sets the OM EDU Flag
        /// </summary>
        public bool InstallOMEduFlag
        {
            get
            {
                if (!this.Engine.StringVariables.Contains(BurnVariables.InstallOMEduFlag))
                {
                    return false;
                }

                if (this.Engine.StringVariables[BurnVariables.InstallOMEduFlag] == BurnVariables.Flag)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            set
            {
                if (value)
                    this.Engine.StringVariables[BurnVariables.InstallOMEduFlag] = BurnVariables.Flag;
                else
                    this.Engine.StringVariables[BurnVariables.InstallOMEduFlag] = BurnVariables.NoFlag;
            }
        }
        /// <summary>
        /// Gets or sets the OM Target Flag
        /// </summary>
        public bool InstallOMTargetFlag
        {
            get
            {
                if (!this.Engine.StringVariables.Contains(BurnVariables.InstallOMTargetFlag))
                {
                    return false;
                }

                if (this.Engine.StringVariables[BurnVariables.InstallOMTargetFlag] == BurnVariables.Flag)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            set
            {
                if (value)
                    this.Engine.StringVariables[BurnVariables.InstallOMTargetFlag] = BurnVariables.Flag;
                else
                    this.Engine.StringVariables[BurnVariables.InstallOMTargetFlag] = BurnVariables.NoFlag;
            }
        }
        /// <summary>
        /// Gets or sets the OM Viewer Flag
        /// </summary>
        public bool InstallOMViewerFlag
        {
            get
            {
                if (!this.Engine.StringVariables.Contains(BurnVariables.InstallOMViewerFlag))
                {
                    return false;
                }

                if (this.Engine.StringVariables[BurnVariables.InstallOMViewerFlag] == BurnVariables.Flag)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            set
            {
                if (value)
                    this.Engine.StringVariables[BurnVariables.InstallOMViewerFlag] = BurnVariables.Flag;
                else
                    this.Engine.StringVariables[BurnVariables.InstallOMViewerFlag] = BurnVariables.NoFlag;
            }
        }
        /// <summary>
        /// Gets and sets the TFA Flag
        /// </summary>
        public bool InstallTFAFlag
        {
            get
            {
                if (!this.Engine.StringVariables.Contains(BurnVariables.InstallTFAFlag))
                {
                    return false;
                }

                if (this.Engine.StringVariables[BurnVariables.InstallTFAFlag] == BurnVariables.Flag)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            set
            {
                if (value)
                    this.Engine.StringVariables[BurnVariables.InstallTFAFlag] = BurnVariables.Flag;
                else
                    this.Engine.StringVariables[BurnVariables.InstallTFAFlag] = BurnVariables.NoFlag;
            }
        }
        /// <summary>
        /// Gets and sets the PFA Flag
        /// </summary>
        public bool InstallPFAFlag
        {
            get
            {
                if (!this.Engine.StringVariables.Contains(BurnVariables.InstallPFAFlag))
                {
                    return false;
                }

                if (this.Engine.StringVariables[BurnVariables.InstallPFAFlag] == BurnVariables.Flag)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            set
            {
                if (value)
                    this.Engine.StringVariables[BurnVariables.InstallPFAFlag] = BurnVariables.Flag;
                else
                    this.Engine.StringVariables[BurnVariables.InstallPFAFlag] = BurnVariables.NoFlag;
            }
        }
        /// <summary>
        /// Gets and sets the MapInfo install flag
        /// </summary>
        public bool InstallMIFlag
        {
            get
            {
                if (!this.Engine.StringVariables.Contains(BurnVariables.InstallMIFlag))
                {
                    return false;
                }

                if (this.Engine.StringVariables[BurnVariables.InstallMIFlag] == BurnVariables.Flag)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            set
            {
                if (value)
                    this.Engine.StringVariables[BurnVariables.InstallMIFlag] = BurnVariables.Flag;
                else
                    this.Engine.StringVariables[BurnVariables.InstallMIFlag] = BurnVariables.NoFlag;
            }
        }
        /// <summary>
        /// Get install failed flag
        /// </summary>
        public bool InstallFailed
        {
            // InstallFailed and IsPatch are in-memory auto-properties, not engine variables. They
            // start false for each new model, and their values are never written to the engine by
            // this class.
            get;
            set;
        }
        /// <summary>
        /// Gets is patch flag
        /// </summary>
        public bool IsPatch
        {
            get;
            set;
        }
        /// <summary>
        /// Get and set x86 install component flag
        /// </summary>
        public bool Installx86CoreFlag
        {
            // The x86 and x64 core flags are independent variables, so both, either or neither may
            // be true at once; nothing here keeps them exclusive.
            get
            {
                if (!this.Engine.StringVariables.Contains(BurnVariables.x86InstallFlag))
                {
                    return false;
                }

                if (this.Engine.StringVariables[BurnVariables.x86InstallFlag] == BurnVariables.Flag)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            set
            {
                if (value)
                    this.Engine.StringVariables[BurnVariables.x86InstallFlag] = BurnVariables.Flag;
                else
                    this.Engine.StringVariables[BurnVariables.x86InstallFlag] = BurnVariables.NoFlag;
            }
        }
        /// <summary>
        /// Get and set x64 install component flag
        /// </summary>
        public bool Installx64CoreFlag
        {
            get
            {
                if (!this.Engine.StringVariables.Contains(BurnVariables.x64InstallFlag))
                {
                    return false;
                }

                if (this.Engine.StringVariables[BurnVariables.x64InstallFlag] == BurnVariables.Flag)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            set
            {
                if (value)
                    this.Engine.StringVariables[BurnVariables.x64InstallFlag] = BurnVariables.Flag;
                else
                    this.Engine.StringVariables[BurnVariables.x64InstallFlag] = BurnVariables.NoFlag;
            }
        }
        /// <summary>
        /// Gets and sets a flag to install licensed modules
        /// </summary>
        public bool InstallLicensedModules
        {
            // The variable key here starts with a lowercase letter, unlike the others, but it is
            // used the same way: Flag reads as true and anything else as false.
            get
            {
                if (!this.Engine.StringVariables.Contains(BurnVariables.installLicensedModulesFlag))
                {
                    return false;
                }

                if (this.Engine.StringVariables[BurnVariables.installLicensedModulesFlag] == BurnVariables.Flag)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            set
            {
                if (value)
                    this.Engine.StringVariables[BurnVariables.installLicensedModulesFlag] = BurnVariables.Flag;
                else
                    this.Engine.StringVariables[BurnVariables.installLicensedModulesFlag] = BurnVariables.NoFlag;
            }
        }
        /// <summary>
        /// Gets and sets MapInfoWorkDir directory
        /// </summary>
        public string MapInfoWorkDir
        {
            // Returns string.Empty rather than null when unset, as do FlexLMFile, ClientKeyFile
            // and IxritraConnectKeyFile below. These path values can therefore be combined or
            // tested for emptiness without a null check.
            get
            {
                if (!this.Engine.StringVariables.Contains(BurnVariables.MapInfoWorkDir))
                {
                    return string.Empty;
                }
                return this.Engine.StringVariables[BurnVariables.MapInfoWorkDir];
            }
            set
            {
                this.Engine.StringVariables[BurnVariables.MapInfoWorkDir] = value;
            }
        }
        /// <summary>
        /// Get and sets FlexLM file
        /// </summary>
        public string FlexLMFile
        {
            // Only the path text is stored; the file is not opened or checked here.
            get
            {
                if (!this.Engine.StringVariables.Contains(BurnVariables.FlexLMFile))
                {
                    return string.Empty;
                }
                return this.Engine.StringVariables[BurnVariables.FlexLMFile];
            }
            set
            {
                this.Engine.StringVariables[BurnVariables.FlexLMFile] = value;
            }
        }
        /// <summary>
        /// Get and set ClientKeyFile directory
        /// </summary>
        public string ClientKeyFile
        {
            get
            {
                if (!this.Engine.StringVariables.Contains(BurnVariables.ClientKeyFile))
                {
                    return string.Empty;
                }
                return this.Engine.StringVariables[BurnVariables.ClientKeyFile];
            }
            set
            {
                this.Engine.StringVariables[BurnVariables.ClientKeyFile] = value;
            }
        }
        /// <summary>
        /// Gets and sets IxritraConnectKeyFile directory
        /// </summary>
        public string IxritraConnectKeyFile
        {
            // The property name and the engine key differ: reads and writes go to
            // BurnVariables.QualeRoKeyFile.
            get
            {
                if (!this.Engine.StringVariables.Contains(BurnVariables.QualeRoKeyFile))
                {
                    return string.Empty;
                }
                return this.Engine.StringVariables[BurnVariables.QualeRoKeyFile];
            }
            set
            {
                this.Engine.StringVariables[BurnVariables.QualeRoKeyFile] = value;
            }
        }
        /// <summary>
        /// Gets or sets ArcEngineFlag flag
        /// </summary>
        public bool InstallArcEngineFlag
        {
            // Same Flag/NoFlag encoding as the other install flags, stored under
            // BurnVariables.ArcEngineFlag.
            get
            {
                if (!this.Engine.StringVariables.Contains(BurnVariables.ArcEngineFlag))
                {
                    return false;
                }

                if (this.Engine.StringVariables[BurnVariables.ArcEngineFlag] == BurnVariables.Flag)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            set
            {
                if (value)
                    this.Engine.StringVariables[BurnVariables.ArcEngineFlag] = BurnVariables.Flag;
                else
                    this.Engine.StringVariables[BurnVariables.ArcEngineFlag] = BurnVariables.NoFlag;
            }
        }
        /// <summary>
        /// Get and set current action
        /// </summary>
        public LaunchAction PlannedAction { get; set; }
        
        /// <summary>
        /// Creates WebRequest.
        /// </summary>
        /// <param name="uri">Uniform Resource identifier.</param>
        /// <returns>The new web request.</returns>
        public HttpWebRequest CreateWebRequest(string uri)
        {
            // WebRequest.Create picks the request type from the URI scheme. The cast succeeds for
            // http and https, but other schemes such as file return a different type and the cast
            // throws InvalidCastException. A null or malformed uri makes Create itself throw.
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(uri);
            request.UserAgent = Common.BurnUserAgent + this.Version.ToString();
            // The request is returned unsent, so the caller sets the method, headers and timeouts
            // and handles the response.
            return request;
        }
    }
}
