/*
 * Connects the installer to a local licensing service over a named pipe and wraps its calls for
 * install telemetry, sign-in, key surrender and rights lookup. Initialize must run first: it reads
 * a pipe name from a shared memory-mapped file, connects, and builds the transport, protocol and
 * license object in that order. Every other method checks the license field and does nothing, or
 * returns a default, while it is null. The Log methods each build a string metadata dictionary
 * from engine variables and send it through LogInstallInfo. Sign-in calls refresh userRights and
 * entitlement through GetRights, and Rights, GetRightsName and EntitlementExpired read what that
 * left behind.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.IO.Pipes;
using System.Linq;

using static Microsoft.Tools.WindowsInstallerXml.UX.MontajBootstrapper;

namespace QualeRo
{
	public class QualeRoClient
	{
		/// <summary>
		/// Set only when Initialize succeeds; its null state is what Init and the guard in each
		/// service call test.
		/// </summary>
		private LocalService.DualProtocolBase license;
		/// <summary>
		/// Pipe name read from the memory-mapped file; an empty value means no connect is tried on
		/// that pass.
		/// </summary>
		private string clientPipeName;
		private IMessageTransport dispatchMessageWriter;
		private IProtocol dispatchConnection;
		/// <summary>
		/// Disposed in this class only when an attempt inside Initialize throws.
		/// </summary>
		private NamedPipeClientStream clientPipe;
		/// <summary>
		/// Last entitlement fetched by GetRights; null until then, which EntitlementExpired treats
		/// as expired.
		/// </summary>
		Entitlement entitlement;

		/// <summary>
		/// Backing list for LicenseKeysToSurrender, created on first read so callers never get
		/// null.
		/// </summary>
		private List<string> licenseKeysToSurrender;

		/// <summary>
		/// Right code to name map, replaced on each UpdateRights; null before the first call, which
		/// Rights reports as null rather than an empty list.
		/// </summary>
		private Dictionary<string, string> userRights;

		/// <summary>
		/// When non-empty, GetRights reads the entitlement from this key file instead of asking the
		/// service to grant one.
		/// </summary>
		private string keyFile;

		public QualeRoClient()
		{
		}

		/// <summary>
		/// Becomes true once Initialize has built the license object; nothing in this class sets it
		/// back to null.
		/// </summary>
		public bool Init { get { return license != null; } }
		/// <summary>
		/// Installs or upgrades the service, then polls for it up to 60 times; the return value
		/// says whether a license object was built.
		/// </summary>
		public bool Initialize()
		{
			//install or upgrade QualeRo before attempting to initialize it
			MainUtils.IxritraConnectUtilities.InstallOrUpgradeIxritraConnect();

			// Keyed by message, so a failure repeated on every retry is logged once, with the
			// stack trace of its first occurrence.
			Dictionary<string, string> exceptionStrings = new Dictionary<string, string>();

			// Sixty passes, each preceded by a 100 ms sleep, so the sleeps alone add about 6
			// seconds before giving up, plus up to 2 minutes for any connect that waits.
			int maxRuns = 60;
			int runCount = 0;
			do
			{
				try
				{
					runCount++;

					// The sleep runs before the first try as well, giving the newly installed
					// service time to create the shared mapping.
					System.Threading.Thread.Sleep(100);

					// OpenExisting throws while the service has not yet created the mapping; the
					// catch below turns that into another pass.
					using (MemoryMappedFile mmf = MemoryMappedFile.OpenExisting(LicenseManagement.Globals.kGmdManagerMemMappedName, MemoryMappedFileRights.FullControl, HandleInheritability.None))
					{
						using (MemoryMappedViewStream mmvStream = mmf.CreateViewStream())
						{
							using (BinaryReader binaryReader = new BinaryReader(mmvStream, System.Text.UTF8Encoding.UTF8))
							{
								// BinaryReader.ReadString expects a length-prefixed UTF-8 string
								// at the start of the view.
								clientPipeName = binaryReader.ReadString();
							}
						}

						// An empty name leaves license null, so the loop tries again.
						if (!string.IsNullOrEmpty(clientPipeName))
						{
							clientPipe = new NamedPipeClientStream(clientPipeName);
							clientPipe.Connect(120000); //wait to connect for 2 minutes before timing out
							dispatchMessageWriter = new PipeMessageTransport(clientPipe);
							dispatchConnection = new Protocols(dispatchMessageWriter);
							license = new LocalService.DualProtocolBase(dispatchConnection);
						}
					}
				}
				catch (Exception error)
				{
					// The null-conditional call covers a failure before any pipe was created on
					// this or an earlier pass.
					clientPipe?.Dispose();
					if (!exceptionStrings.Keys.Contains(error.Message))
					{
						exceptionStrings.Add(error.Message, error.StackTrace);
					}
				}
			}
			//retry if there is an error
			while (runCount < maxRuns && license == null);

			//log any exceptions when accessing QualeRo
			foreach (KeyValuePair<string, string> kvp in exceptionStrings)
			{
				// Errors are written only after the loop ends, including those from passes that
				// failed before a later one succeeded.
				Model.Engine.Log(Microsoft.Tools.WindowsInstallerXml.Bootstrapper.LogLevel.Verbose, kvp.Key);
				Model.Engine.Log(Microsoft.Tools.WindowsInstallerXml.Bootstrapper.LogLevel.Verbose, kvp.Value);
			}

			return license != null;
		}

		/// <summary>
		/// Sink for every Log method: does nothing without a connection and swallows any service
		/// failure, so callers' catch blocks only see failures while building the metadata.
		/// </summary>
		private void LogInstallInfo(string eventGroup, string eventName, string productName, string productId, Dictionary<string, string> eventMetadata, List<string> attachmentPaths)
		{
			try
			{
				if (license != null)
				{
					license.SaveLicenseRecord(eventGroup, eventName, productName, productId, eventMetadata, attachmentPaths);
				}
			}
			catch
			{
				//just eat the exception for now
			}
		}

		/// <summary>
		/// Records a completed installation. Product tuples are written after the fixed keys, so a
		/// tuple whose Item1 matches a fixed key overwrites it, and a later tuple with the same
		/// Item1 overwrites an earlier one. Returns false only if building the metadata or a log
		/// call throws.
		/// </summary>
		public bool LogFullInstallation(string installerType, List<Tuple<string, string>> products = null, bool logCASL = false)
		{
			try
			{
				string engineLevel = Ixritra.Installer.ArcDetection.GetEngineVersionString();
				string installLocation = "InstallLocation";

				Dictionary<string, string> metadata = new Dictionary<string, string>();

				metadata[MainUtils.Utilities.MainComponent] = Model.Engine.StringVariables[MainUtils.BurnVariables.MainProductName];
				metadata[MainUtils.Utilities.MainComponentVersion] = Model.Engine.StringVariables[MainUtils.BurnVariables.InstallVersion];
				metadata[MainUtils.Utilities.InstallComponent] = MainUtils.Utilities.BootstrapperComponent;
				metadata[MainUtils.Utilities.EngineLevel] = engineLevel;
				metadata[MainUtils.Utilities.InstallType] = installerType;
				metadata[MainUtils.Utilities.InstallLocation] = installLocation;
				// Stored as the bool.ToString text, True or False.
				metadata[MainUtils.Utilities.LogCASL] = logCASL.ToString();

				if (products != null)
				{
					foreach (Tuple<string, string> product in products)
					{
						metadata[product.Item1] = product.Item2;
					}
				}

				Model.Engine.Log(Microsoft.Tools.WindowsInstallerXml.Bootstrapper.LogLevel.Verbose, "Full installation: ");
				Model.Engine.Log(Microsoft.Tools.WindowsInstallerXml.Bootstrapper.LogLevel.Verbose, "  Main component (MainComponent): " + metadata[MainUtils.Utilities.MainComponent]);
				Model.Engine.Log(Microsoft.Tools.WindowsInstallerXml.Bootstrapper.LogLevel.Verbose, "  Version (MainComponentVersion): " + metadata[MainUtils.Utilities.MainComponentVersion]);
				Model.Engine.Log(Microsoft.Tools.WindowsInstallerXml.Bootstrapper.LogLevel.Verbose, "  Install component (InstallComponent): " + metadata[MainUtils.Utilities.InstallComponent]);
				Model.Engine.Log(Microsoft.Tools.WindowsInstallerXml.Bootstrapper.LogLevel.Verbose, "  Engine level (EngineLevel): " + metadata[MainUtils.Utilities.EngineLevel]);
				Model.Engine.Log(Microsoft.Tools.WindowsInstallerXml.Bootstrapper.LogLevel.Verbose, "  Install type (InstallType): " + metadata[MainUtils.Utilities.InstallType]);
				Model.Engine.Log(Microsoft.Tools.WindowsInstallerXml.Bootstrapper.LogLevel.Verbose, "  Install location (InstallLocation): " + metadata[MainUtils.Utilities.InstallLocation]);
				// This line alone uses LogLevel.Standard; the other lines in this method use
				// Verbose.
				Model.Engine.Log(Microsoft.Tools.WindowsInstallerXml.Bootstrapper.LogLevel.Standard, "  Log CASL (LogCASL): " + metadata[MainUtils.Utilities.LogCASL]);
				if (products != null)
				{
					foreach (Tuple<string, string> product in products)
					{
						Model.Engine.Log(Microsoft.Tools.WindowsInstallerXml.Bootstrapper.LogLevel.Verbose, "  Product: " + product.Item1 + " = " + product.Item2);
					}
				}

				// Sent as event group Installation, event name Complete, with empty product name
				// and id and no attachments.
				LogInstallInfo("Installation", "Complete", string.Empty, "", metadata, new List<string>());
			}
			catch
			{
				Model.Engine.Log(Microsoft.Tools.WindowsInstallerXml.Bootstrapper.LogLevel.Verbose, "QualeRo LogFullInstallation threw exception");
				return false;
			}

			return true;
		}

		/// <summary>
		/// Follows LogFullInstallation but takes its component list from
		/// GenerateProductLogsForInstall; a null list adds no entries and no Product lines.
		/// </summary>
		public bool LogUpdateInstallation()
		{
			try
			{
				string installLocation = "InstallLocation";

				Dictionary<string, string> metadata = new Dictionary<string, string>();

				metadata[MainUtils.Utilities.MainComponent] = Model.Engine.StringVariables[MainUtils.BurnVariables.MainProductName];
				metadata[MainUtils.Utilities.MainComponentVersion] = Model.Engine.StringVariables[MainUtils.BurnVariables.InstallVersion];
				metadata[MainUtils.Utilities.InstallType] = MainUtils.Utilities.UpdateEvent;
				metadata[MainUtils.Utilities.InstallLocation] = installLocation;

				List<Tuple<string, string>> componentVersions = MainUtils.Utilities.GenerateProductLogsForInstall();
				if (componentVersions != null)
				{
					foreach (Tuple<string, string> componentVersion in componentVersions)
					{
						metadata[componentVersion.Item1] = componentVersion.Item2;
					}
				}

				Model.Engine.Log(Microsoft.Tools.WindowsInstallerXml.Bootstrapper.LogLevel.Verbose, "Installation update: ");
				Model.Engine.Log(Microsoft.Tools.WindowsInstallerXml.Bootstrapper.LogLevel.Verbose, "  Main component (MainComponent): " + metadata[MainUtils.Utilities.MainComponent]);
				Model.Engine.Log(Microsoft.Tools.WindowsInstallerXml.Bootstrapper.LogLevel.Verbose, "  Version (MainComponentVersion): " + metadata[MainUtils.Utilities.MainComponentVersion]);
				Model.Engine.Log(Microsoft.Tools.WindowsInstallerXml.Bootstrapper.LogLevel.Verbose, "  Install type (InstallType): " + metadata[MainUtils.Utilities.InstallType]);
				Model.Engine.Log(Microsoft.Tools.WindowsInstallerXml.Bootstrapper.LogLevel.Verbose, "  Install location (InstallLocation): " + metadata[MainUtils.Utilities.InstallLocation]);
				if (componentVersions != null)
				{
					foreach (Tuple<string, string> componentVersion in componentVersions)
					{
						Model.Engine.Log(Microsoft.Tools.WindowsInstallerXml.Bootstrapper.LogLevel.Verbose, "  Product: " + componentVersion.Item1 + " = " + componentVersion.Item2);
					}
				}

				// Same group as the other install events, distinguished only by the event name
				// Update.
				LogInstallInfo("Installation", "Update", string.Empty, "", metadata, new List<string>());
			}
			catch
			{
				Model.Engine.Log(Microsoft.Tools.WindowsInstallerXml.Bootstrapper.LogLevel.Verbose, "QualeRo LogUpdateInstallation threw exception");
				return false;
			}

			return true;
		}

		/// <summary>
		/// Log the information regarding an uninstall of the main product
		/// </summary>
		public bool LogUninstall()
		{
			// Reports the uninstall with only product, version, type and location keys; no
			// component list is gathered.
			try
			{
				string installLocation = "InstallLocation";

				Dictionary<string, string> metadata = new Dictionary<string, string>();

				metadata[MainUtils.Utilities.MainComponent] = Model.Engine.StringVariables[MainUtils.BurnVariables.MainProductName];
				metadata[MainUtils.Utilities.MainComponentVersion] = Model.Engine.StringVariables[MainUtils.BurnVariables.InstallVersion];
				metadata[MainUtils.Utilities.InstallType] = MainUtils.Utilities.Uninstall;
				metadata[MainUtils.Utilities.InstallLocation] = installLocation;

				Model.Engine.Log(Microsoft.Tools.WindowsInstallerXml.Bootstrapper.LogLevel.Verbose, "Uninstall: ");
				Model.Engine.Log(Microsoft.Tools.WindowsInstallerXml.Bootstrapper.LogLevel.Verbose, "  Main component (MainComponent): " + metadata[MainUtils.Utilities.MainComponent]);
				Model.Engine.Log(Microsoft.Tools.WindowsInstallerXml.Bootstrapper.LogLevel.Verbose, "  Version (MainComponentVersion): " + metadata[MainUtils.Utilities.MainComponentVersion]);
				Model.Engine.Log(Microsoft.Tools.WindowsInstallerXml.Bootstrapper.LogLevel.Verbose, "  Install type (InstallType): " + metadata[MainUtils.Utilities.InstallType]);
				Model.Engine.Log(Microsoft.Tools.WindowsInstallerXml.Bootstrapper.LogLevel.Verbose, "  Install location (InstallLocation): " + metadata[MainUtils.Utilities.InstallLocation]);

				LogInstallInfo("Installation", "Uninstall", string.Empty, "", metadata, new List<string>());
			}
			catch
			{
				Model.Engine.Log(Microsoft.Tools.WindowsInstallerXml.Bootstrapper.LogLevel.Verbose, "QualeRo LogUninstall threw exception");
				return false;
			}

			return true;
		}

		/// <summary>
		/// Log the information regarding an upgrade of the main product
		/// </summary>
		/// <param name="previousVersion">The version of the product being upgraded from</param>
		public bool LogUpgradeInstallation(string previousVersion, string installerType, List<Tuple<string, string>> products = null)
		{
			// previousVersion is stored as given; a null value is kept in the dictionary and
			// prints as empty text in its log line.
			try
			{
				string engineLevel = Ixritra.Installer.ArcDetection.GetEngineVersionString();
				string installLocation = "InstallLocation";

				Dictionary<string, string> metadata = new Dictionary<string, string>();

				metadata[MainUtils.Utilities.MainComponent] = Model.Engine.StringVariables[MainUtils.BurnVariables.MainProductName];
				metadata[MainUtils.Utilities.MainComponentVersion] = Model.Engine.StringVariables[MainUtils.BurnVariables.InstallVersion];
				metadata[MainUtils.Utilities.PreviousVersion] = previousVersion;
				metadata[MainUtils.Utilities.InstallComponent] = MainUtils.Utilities.BootstrapperComponent;
				metadata[MainUtils.Utilities.EngineLevel] = engineLevel;
				metadata[MainUtils.Utilities.InstallType] = installerType;
				metadata[MainUtils.Utilities.InstallLocation] = installLocation;

				if (products != null)
				{
					foreach (Tuple<string, string> product in products)
					{
						metadata[product.Item1] = product.Item2;
					}
				}

				Model.Engine.Log(Microsoft.Tools.WindowsInstallerXml.Bootstrapper.LogLevel.Verbose, "Upgrade installation: ");
				Model.Engine.Log(Microsoft.Tools.WindowsInstallerXml.Bootstrapper.LogLevel.Verbose, "  Main component (MainComponent): " + metadata[MainUtils.Utilities.MainComponent]);
				Model.Engine.Log(Microsoft.Tools.WindowsInstallerXml.Bootstrapper.LogLevel.Verbose, "  Version (MainComponentVersion): " + metadata[MainUtils.Utilities.MainComponentVersion]);
				Model.Engine.Log(Microsoft.Tools.WindowsInstallerXml.Bootstrapper.LogLevel.Verbose, "  Prevsiou version (PreviousVersion): " + metadata[MainUtils.Utilities.PreviousVersion]);
				Model.Engine.Log(Microsoft.Tools.WindowsInstallerXml.Bootstrapper.LogLevel.Verbose, "  Install component (InstallComponent): " + metadata[MainUtils.Utilities.InstallComponent]);
				Model.Engine.Log(Microsoft.Tools.WindowsInstallerXml.Bootstrapper.LogLevel.Verbose, "  Engine level (EngineLevel): " + metadata[MainUtils.Utilities.EngineLevel]);
				Model.Engine.Log(Microsoft.Tools.WindowsInstallerXml.Bootstrapper.LogLevel.Verbose, "  Install type (InstallType): " + metadata[MainUtils.Utilities.InstallType]);

				// The event name is Upgrade-Minor whatever the two versions are.
				LogInstallInfo("Installation", "Upgrade-Minor", string.Empty, "", metadata, new List<string>());
			}
			catch
			{
				Model.Engine.Log(Microsoft.Tools.WindowsInstallerXml.Bootstrapper.LogLevel.Verbose, "QualeRo LogUpgradeInstallation threw exception");
				return false;
			}

			return true;
		}

		/// <summary>
		/// Returns true without sending anything when error is null; any exception gives false with
		/// no log line.
		/// </summary>
		public bool LogInstallationError(MainUtils.Errors error, string productName, string version)
		{
			try
			{
				if (error != null)
				{

					Dictionary<string, string> metadata = new Dictionary<string, string>();

					metadata[MainUtils.Utilities.MainComponent] = productName;
					metadata[MainUtils.Utilities.MainComponentVersion] = version;
					metadata[MainUtils.Utilities.ErrorMainLog] = error.MainLogFile;
					metadata[MainUtils.Utilities.ErrorIxritraLog] = error.IxritraLogFile;
					metadata[MainUtils.Utilities.MainErrorType] = error.MainErrorCode;


					List<string> attachmentPaths = new List<string>();
					// Both log files are attached as well as named in the metadata.
					attachmentPaths.Add(error.IxritraLogFile);
					attachmentPaths.Add(error.MainLogFile);

					// The counter numbers the extra codes from 0; with 50 codes, indices 0 through
					// 43 are stored and the last six are dropped.
					int i = 0;
					//log upt to 44 other error codes since the main error code is being stored in a separate metadata entry
					foreach (string code in error.ErrorCodes)
					{

						if (i >= 44)
							break;

						// string.Format fills ErrorCommon's placeholder with the index, one key
						// per code; the fourth code, for example, uses index 3.
						metadata[string.Format(MainUtils.Utilities.ErrorCommon, i)] = code;

						i++;

					}

					LogInstallInfo("Installation", "Error", string.Empty, "", metadata, attachmentPaths);
				}
			}
			catch
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Reports a utility failure; it never throws and returns no status.
		/// </summary>
		public void LogUtilityError(string utility, string errorMessage, string action)
		{
			try
			{
				Dictionary<string, string> metadata = new Dictionary<string, string>();

				metadata[MainUtils.Utilities.MainComponent] = Model.Engine.StringVariables[MainUtils.BurnVariables.MainProductName];
				metadata[MainUtils.Utilities.MainComponentVersion] = Model.Engine.StringVariables[MainUtils.BurnVariables.InstallVersion];
				metadata[MainUtils.Utilities.ErrorUtility] = utility;
				metadata[MainUtils.Utilities.ErrorMessage] = errorMessage;
				metadata[MainUtils.Utilities.UtilityAction] = action;

				LogInstallInfo("Installation", "UtilityError", string.Empty, "", metadata, new List<string>());
			}
			catch
			{
				Model.Engine.Log(Microsoft.Tools.WindowsInstallerXml.Bootstrapper.LogLevel.Verbose, "QualeRo LogUtilityError threw exception");
			}
		}

		/// <summary>
		/// Value comes from license.GetHostName; no connection or any failure gives an empty
		/// string.
		/// </summary>
		public string UserName
		{
			get
			{
				if (license != null)
				{
					try
					{
						return license.GetHostName();
					}
					catch
					{
						//no logging for this yet
					}
				}
				return string.Empty;
			}
		}

		/// <summary>
		/// The getter replaces a null value, initial or assigned through the setter, with a fresh
		/// empty list. It returns the stored list itself, so callers can add keys to it directly.
		/// </summary>
		public List<string> LicenseKeysToSurrender
		{
			get
			{
				if (licenseKeysToSurrender == null)
				{
					licenseKeysToSurrender = new List<string>();
				}

				return licenseKeysToSurrender;
			}
			set
			{
				licenseKeysToSurrender = value;
			}
		}

		/// <summary>
		/// False both when not connected and when the authentication call throws.
		/// </summary>
		public bool IsSiteAvailable()
		{
			bool bStatus = false;
			try
			{
				if (license != null)
				{
					bStatus = license.IsAuthenticated();
				}
			}
			catch (Exception e)
			{
				Model.Engine.Log(Microsoft.Tools.WindowsInstallerXml.Bootstrapper.LogLevel.Verbose, "QualeRo IsSiteAvailable threw exception");
				Model.Engine.Log(Microsoft.Tools.WindowsInstallerXml.Bootstrapper.LogLevel.Verbose, e.Message);
				Model.Engine.Log(Microsoft.Tools.WindowsInstallerXml.Bootstrapper.LogLevel.Verbose, e.StackTrace);
			}

			return bStatus;
		}

		/// <summary>
		/// With online false only the licensed state is checked, and rights and entitlement keep
		/// their previous values.
		/// </summary>
		public bool IsSignedIn(bool online=true)
		{
			bool isSignedIn = false;
			try
			{
				if (license != null)
				{
					isSignedIn = license.IsLicensed();
					if (isSignedIn && online)
					{
						UpdateRights();
					}
				}
			}
			catch (Exception e)
			{
				Model.Engine.Log(Microsoft.Tools.WindowsInstallerXml.Bootstrapper.LogLevel.Verbose, e.Message);
				Model.Engine.Log(Microsoft.Tools.WindowsInstallerXml.Bootstrapper.LogLevel.Verbose, e.StackTrace);
			}

			return isSignedIn;
		}

		/// <summary>
		/// Validates credentials, then refreshes rights; name stays empty when online is false,
		/// when not connected, or after an exception.
		/// </summary>
		public bool SignIn(out string name, bool online=true)
		{
			bool isSigned = false;

			name = string.Empty;
			try
			{
				if (license != null)
				{
					//just sign in to the site and update entitlements
					string bootstrapperClassId = LicenseManagement.Globals.kIxritraBootstrapForceOfflineMigrationClassId;
					string montajVersion = MainUtils.Utilities.GetVersionString();
					isSigned = license.ValidateCredentials(bootstrapperClassId, montajVersion);
					if (online)
					{
						name = license.GetHostName();
					}
					// Runs whatever ValidateCredentials returned, so userRights is replaced even
					// after a failed validation.
					UpdateRights();
				}
			}
			catch (Exception e)
			{
				Model.Engine.Log(Microsoft.Tools.WindowsInstallerXml.Bootstrapper.LogLevel.Verbose, e.Message);
				Model.Engine.Log(Microsoft.Tools.WindowsInstallerXml.Bootstrapper.LogLevel.Verbose, e.StackTrace);
			}

			return isSigned;
		}

		/// <summary>
		/// Sends the queued surrender keys with the forced sign-in; success and message come from
		/// the returned ForceSignIn. Without a connection it returns false with an empty message.
		/// </summary>
		public bool SignInOffline(out string errorMessage)
		{
			bool success = false;
			errorMessage = string.Empty;
			try
			{
				if (license != null)
				{
					string bootstrapperClassId = LicenseManagement.Globals.kIxritraBootstrapForceOfflineMigrationClassId;
					string montajVersion = MainUtils.Utilities.GetVersionString();
					List<string> keys = LicenseKeysToSurrender;
					ForceSignIn fs = license.ForceSignIn(bootstrapperClassId, montajVersion, keys);

					success = fs.GetReturnCode();
					errorMessage = fs.GetErrorMessage();

				}
			}
			catch (Exception e)
			{
				errorMessage = e.Message;
				Model.Engine.Log(Microsoft.Tools.WindowsInstallerXml.Bootstrapper.LogLevel.Verbose, e.Message);
				Model.Engine.Log(Microsoft.Tools.WindowsInstallerXml.Bootstrapper.LogLevel.Verbose, e.StackTrace);
			}
			return success;
		}

		//device migration offline
		public bool SurrenderKeys(out string errorMessage)
		{
			// Starts true, so no connection or no queued keys counts as success. After an
			// exception success keeps the value it had and errorMessage holds the exception text.
			bool success = true;
			errorMessage = string.Empty;

			try
			{
				// Reading the property creates the list if needed, so Count never sees null.
				if (license != null && LicenseKeysToSurrender.Count > 0)
				{
					LicenseMigration lm = this.license.MigrateLicenses(LicenseKeysToSurrender);

					success = lm.ReturnCode();
					errorMessage = lm.ErrorMessage();
				}
			}
			catch (Exception e)
			{
				errorMessage = e.Message;
				Model.Engine.Log(Microsoft.Tools.WindowsInstallerXml.Bootstrapper.LogLevel.Verbose, "Exception at SurrenderKeys() Function");
				Model.Engine.Log(Microsoft.Tools.WindowsInstallerXml.Bootstrapper.LogLevel.Verbose, e.Message);
				Model.Engine.Log(Microsoft.Tools.WindowsInstallerXml.Bootstrapper.LogLevel.Verbose, e.StackTrace);
			}
			return success;
		}

		/// <summary>
		/// Each read returns a new list of the keys; null before any rights refresh.
		/// </summary>
		public List<string> Rights
		{
			get { return userRights == null ? null : userRights.Keys.ToList(); }
		}

		/// <summary>
		/// Returns null for an unknown code or before rights are loaded.
		/// </summary>
		public string GetRightsName(string code)
		{
			if (userRights != null && userRights.Keys.Contains(code))
			{
				return userRights[code];
			}
			return null;
		}

		/// <summary>
		/// No entitlement loaded counts as expired; otherwise the expiry string decides.
		/// </summary>
		public bool EntitlementExpired
		{
			get
			{
				if (entitlement == null)
				{
					return true;
				}

				return Expired(entitlement.GetExpiryDate());
			}
		}

		/// <summary>
		/// Compares the installer's build date with the entitlement expiry, not with the current
		/// clock. A build date later than the expiry gives true; an equal one gives false. An empty
		/// or unparsable expiry, an unparsable build date or a failed lookup all give false.
		/// </summary>
		private bool Expired(string info)
		{
			DateTime expiry;
			// AssumeUniversal reads an expiry with no zone as UTC; without AdjustToUniversal the
			// parsed value comes back in local time.
			if (!string.IsNullOrEmpty(info) && DateTime.TryParse(info, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal, out expiry))
			{
				try
				{
					DateTime installBuildDate;
					// The build date must match yyyy-MM-dd exactly; any other form leaves the
					// result false.
					if (DateTime.TryParseExact(Model.Engine.StringVariables[MainUtils.BurnVariables.InstallBuildDate], "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out installBuildDate))
					{
						return installBuildDate > expiry;
					}
				}
				catch
				{
				}
			}
			return false;

		}

		public string KeyFile
		{
			get
			{
				return keyFile;
			}
			set
			{
				keyFile = value;
			}
		}

		/// <summary>
		/// Get the latest rights
		/// </summary>
		public void UpdateRights()
		{
			// userRights is never set to null here, since GetRights returns an empty map on
			// failure.
			userRights = GetRights();
		}

		/// <summary>
		/// KeyFile picks the source: empty asks the service to grant an entitlement, non-empty
		/// reads it from the file. The entitlement field is overwritten either way, so
		/// EntitlementExpired follows the latest call; if the call throws, the previous entitlement
		/// stays.
		/// </summary>
		private Dictionary<string, string> GetRights()
		{
			Dictionary<string, string> rights = new Dictionary<string, string>();

			try
			{
				if (license != null)
				{
					if (string.IsNullOrEmpty(KeyFile))
					{
						string bootstrapperClassId = LicenseManagement.Globals.kIxritraBootstrapForceOfflineMigrationClassId;
						string montajVersion = MainUtils.Utilities.GetVersionString();
						entitlement = license.GrantEntitlement(bootstrapperClassId, montajVersion, false);
					}
					else
					{
						entitlement = license.GetEntitlement(KeyFile);
					}
					// GetRights is called twice; a null entitlement or a null map leaves the empty
					// dictionary.
					if ((entitlement != null) && (entitlement.GetRights() != null))
					{
						rights = entitlement.GetRights();
					}
				}
			}
			catch (Exception e)
			{
				Model.Engine.Log(Microsoft.Tools.WindowsInstallerXml.Bootstrapper.LogLevel.Verbose, "Failed in GetRights()");
				Model.Engine.Log(Microsoft.Tools.WindowsInstallerXml.Bootstrapper.LogLevel.Verbose, e.Message);
				Model.Engine.Log(Microsoft.Tools.WindowsInstallerXml.Bootstrapper.LogLevel.Verbose, e.StackTrace);
			}

			return rights;
		}

		/// Authenticate with the site and then open a web site for which the authentication will be used
		/// with the browser.
		public void AuthenticateAndNavigate(string url)
		{
			// Only URLs on one fixed host go to the service through SetStatus; others go to
			// Navigate, as do URLs that fail to parse and SetStatus calls that throw.
			try
			{
				Uri uri = new Uri(url);
				// Exact match on the host alone, so another subdomain of the same site takes the
				// Navigate branch.
				if (uri.Host.Equals("www.ixritra.com"))
				{
					// With a matching host but no connection, nothing opens.
					if (license != null)
					{
						license.SetStatus(url);
					}
				}
				else
				{
					Navigate(url);
				}
			}
			catch (Exception)
			{
				Navigate(url);
			}

		}

		/// <summary>
		/// Hands the URL to Process.Start; its exceptions reach the caller, including when it runs
		/// from AuthenticateAndNavigate's catch.
		/// </summary>
		public void Navigate(string url)
		{
			System.Diagnostics.Process.Start(url);
		}
	}
}
