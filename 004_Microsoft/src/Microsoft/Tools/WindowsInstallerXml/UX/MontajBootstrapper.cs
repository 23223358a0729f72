/*
 * Runs a managed Burn bootstrapper. Run works through a chain of install-time gates: a different
 * installed bundle, a single running instance, free disk space, sign-in, license selection and
 * entitlements. If they pass, it shows the root view, starts detection and pumps the WPF
 * dispatcher until the UI shuts down. Shared state lives in static properties that Run fills in,
 * so Plan and PlanLayout depend on Run having created Model and captured Dispatcher first. Failed
 * checks set _quitting and usually _failureMessage, and a non-empty message is shown before
 * Engine.Quit. After the dispatcher loop ends, a failed install's error is read from the log and
 * reported through IxritraConnect.
 */
namespace Microsoft.Tools.WindowsInstallerXml.UX
{
    using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Threading;
    using System.Windows;
    using System.Windows.Forms;
    using System.Windows.Threading;

    using QualeRo;
    using MainUtils;
    using static LOCID.LOCIDSG;

    /// <summary>
    /// The main user experience for a managed bootstrapper application.
    /// </summary>
    public partial class MontajBootstrapper : BootstrapperApplication
    {
        #region Singleton
        /// <summary>
        /// Named system mutex, created asking for initial ownership when the type loads. Run tests
        /// it with a zero-timeout WaitOne, which succeeds when the mutex is free or already held by
        /// the calling thread. It fails at once when another process holds the name.
        /// </summary>
        private static readonly Mutex bootstrapperMutex = new Mutex(true, "GMS Setup.exe");

        public static Model Model { get; private set; }

        public static RootView View { get; private set; }

        /// <summary>
        /// Reset to null at the start of each Run, then set from the registry bundle language or
        /// left to LanguageUtilities' OS-culture fallback.
        /// </summary>
        public static CultureInfo Culture { get; set; } = null;
        public static QualeRoClient IxritraConnect { get; private set; }
        public static Dispatcher Dispatcher { get; private set; }
        #endregion

        /// <summary>
        /// Text shown in the error box before quitting. An empty value suppresses the box, as after
        /// a cancelled license selection that already quit the engine.
        /// </summary>
        private string _failureMessage;
        /// <summary>
        /// Once true, every later step in Run is skipped and no view is created.
        /// </summary>
        private bool _quitting;

        /// <summary>
        /// Planemos los paquetes en base a la acción.
        /// </summary>
        /// <param name="action">Acción a planear</param>
        public static void Plan(LaunchAction action)
        {
            // The action is recorded on the shared Model before the engine plans it, so anything
            // reading Model.PlannedAction sees the requested action.
            Model.PlannedAction = action;
            Model.Engine.Plan(Model.PlannedAction);
        }

        /// <summary>
        /// Prompt para la ubicación en disco de la carpeta layout y construyelo
        /// en base a la acción contenida en la línea de comandos.
        /// </summary>
        public static void PlanLayout()
        {
            // Mostramos el control solo si no nos pasaron el parámetro layoutdir
            if (string.IsNullOrEmpty(Model.Command.LayoutDirectory))
            {
                // The process's current directory is the default. It is the dialog's initial
                // selection and also the layout target when display is not Full.
                Model.LayoutDirectory = System.IO.Directory.GetCurrentDirectory();

                // Se quiso hacer un layout, mostramos el control en un nuevo hilo,
                // para que el layout se pueda hacer en el hilo principal.
                if (Model.Command.Display == Display.Full)
                {
                    // Invoke runs the delegate synchronously on the dispatcher captured in Run.
                    // PlanLayout therefore returns only after the dialog has closed and either
                    // planning or View.Close has happened.
                    Dispatcher.Invoke(() =>
                    {
                        FolderBrowserDialog dialog = new FolderBrowserDialog();
                        dialog.RootFolder = Environment.SpecialFolder.MyComputer;
                        dialog.SelectedPath = Model.LayoutDirectory;

                        DialogResult result = dialog.ShowDialog();
                        if (System.Windows.Forms.DialogResult.OK == result)
                        {
                            Model.LayoutDirectory = dialog.SelectedPath;
                            Model.Engine.Log(LogLevel.Verbose, "Setting layout directory to ");

                            Plan(Model.Command.Action);
                        }
                        else
                        {
                            // Cancelling the folder choice plans nothing and closes the root view
                            // instead.
                            View.Close();
                        }
                    });
                }
                else
                {
                    Plan(Model.Command.Action);
                }
            }
            else
            {
                // An explicit layout directory from the command line skips the prompt in every
                // display mode.
                Model.LayoutDirectory = Model.Command.LayoutDirectory;
                Plan(Model.Command.Action);
            }
        }

        private static void OnHandleException(object sender, UnhandledExceptionEventArgs e)
        {
            //Salvemos esta excepción en el log
            Exception ex = (Exception)e.ExceptionObject;
            // The handler only writes the message, termination flag and stack trace to the engine
            // log; it does not keep the process alive.
            Model.Engine.Log(LogLevel.Verbose, "Problem saving preferences in middle of application: " + ex.Message);
            Model.Engine.Log(LogLevel.Verbose, "Is Terminating: " + e.IsTerminating.ToString());
            Model.Engine.Log(LogLevel.Verbose, "Stack : " + ex.StackTrace);
        }

        /// <summary>
        /// Inicia la ejecución del bootstrapper.
        /// </summary>
        protected override void Run()
        {
            // Culture is reset each run and set again from the stored bundle language, else from a
            // supported OS culture.
            Culture = null;

            // A leftover watcher file is deleted. A failure to delete is logged and otherwise
            // ignored, so it never stops the run.
            string watcherFile = Utilities.FileWatcher;
            try
            {
                // Borramos el archivo si existe. No hace nada si no existe
                if (File.Exists(watcherFile))
                {
                    File.Delete(watcherFile);
                }
            }
            catch
            {
                // Si hubo un error no importa, no hagas nada
                Engine.Log(LogLevel.Verbose, "Problem deleting FileWatcher");
            }

            // WPF resource lookups resolve against this assembly from here on.
            System.Windows.Application.ResourceAssembly = Assembly.GetExecutingAssembly();
            AppDomain.CurrentDomain.UnhandledException += OnHandleException;

            Engine.Log(LogLevel.Verbose, "This Bootstrap instance has PID - ");

            // Establecemos el resourceassembly y creamos nuestro modelo y vistas predeterminadas
            Model = new Model(this);

            // This check runs before the dispatcher, mutex and client exist, and it returns
            // directly without setting _quitting.
            if (LaunchAction.Install == Model.Command.Action && AppValidation.IsDifferentBundleInstalled())
            {
                Tuple<string, string> nameAndVersion = Utilities.GetProductNameAndVersion();
                _failureMessage = string.Format(LanguageUtilities.GetStringFromResource(Res.Id(595)), nameAndVersion.Item1, nameAndVersion.Item2);

                System.Windows.MessageBox.Show(_failureMessage, "Error", MessageBoxButton.OK, System.Windows.MessageBoxImage.Information);

                Engine.Quit(Model.Result);
                return;
            }

            // Captures this thread's dispatcher. PlanLayout invokes onto it, and Dispatcher.Run
            // later pumps it.
            Dispatcher = System.Windows.Threading.Dispatcher.CurrentDispatcher;
            IxritraConnect = new QualeRoClient();

            if (Display.Full == Model.Command.Display || Display.Passive == Model.Command.Display)
            {
                // Only Full and Passive display modes take part in the single-instance check;
                // other modes never test the mutex.
                if (!bootstrapperMutex.WaitOne(TimeSpan.Zero, true))
                {
                    _quitting = true;
                    // Quit is requested, but Run still continues through language setup; the
                    // _quitting flag then skips everything after it.
                    System.Windows.MessageBox.Show(LanguageUtilities.GetStringFromResource(Res.Id(538)), LanguageUtilities.GetStringFromResource(Res.Id(446)), MessageBoxButton.OK, MessageBoxImage.Error);

                    Engine.Quit(Model.Result);
                }

                string bundleLanguageCode = LanguageUtilities.GetBurnBundleLanguageInRegistry();
                SlideDeck.Slides = SlideDeck.Slides_English;
                if (!string.IsNullOrEmpty(bundleLanguageCode))
                {
                    Culture = new CultureInfo(bundleLanguageCode);
                }
                else
                {
                    LanguageUtilities.UseCurrentOSCultureIfValid();
                }
            }

            if (!_quitting)
            {
                // The result matters only on the interactive install path, where false aborts with
                // the message built on the next lines.
                bool gcInited = IxritraConnect.Initialize();
                // Stays false unless a silent install confirms CASL acceptance; it is then handed
                // to RootViewModel.
                bool casl = false;
                if (LaunchAction.Install == Model.Command.Action)
                {
                    MessageBoxImage image = System.Windows.MessageBoxImage.Information;
                    string productName = Model.Engine.StringVariables[BurnVariables.MainFullProductName];
                    // Default failure text for the interactive path. It stays in place for a
                    // client-initialization failure or a failed online sign-in unless a later
                    // check overwrites it.
                    string errorMessage = string.Format(LanguageUtilities.GetStringFromResource(Res.Id(276)), productName);

                    if (Utilities.IsSilentInstall())
                    {
                        //
                        // Validamos que el CASL haya sido aceptado
                        //
                        if (!_quitting)
                        {
                            // Silent installs follow a strict chain: CASL must be accepted, then a
                            // key file argument must be present, and only then are rights updated.
                            // A missing key file keeps the Information icon.
                            casl = Utilities.CASLAccepted();
                            Model.Engine.Log(LogLevel.Standard, "CASL accepted?: " + casl.ToString());
                            if (!casl)
                            {
                                _quitting = true;

                                image = System.Windows.MessageBoxImage.Error;
                                _failureMessage = string.Format(LanguageUtilities.GetStringFromResource(Res.Id(489)), productName);
                            }
                            else
                            {
                                IxritraConnect.KeyFile = Utilities.GetKeyFileArgument();
                                if (string.IsNullOrEmpty(IxritraConnect.KeyFile))
                                {
                                    _quitting = true;
                                    _failureMessage = string.Format(LanguageUtilities.GetStringFromResource(Res.Id(492)), productName);
                                }
                                else
                                {
                                    IxritraConnect.UpdateRights();
                                }
                            }
                        }

                        //
                        // Validamos que para modo silencioso no se instale sobre versiones
                        // de montaj SANS ENTITLEMENT!!! menores a 9 que quieran ser actualizadas.
                        //
                        if (!_quitting && global::Utilities.PreviousVersion.AnyPreNineApplicationsLicensed())
                        {
                            // The global:: prefix resolves Utilities from the global namespace
                            // rather than the Utilities used elsewhere in this method.
                            _quitting = true;
                            _failureMessage = LanguageUtilities.GetStringFromResource(Res.Id(297));
                            image = MessageBoxImage.Error;
                        }
                    }
                    else
                    {
                        // Preset so that a failed client initialization, which sets _quitting
                        // without its own message, still shows text.
                        _failureMessage = errorMessage;
                        if (!_quitting && !gcInited)
                        {
                            _quitting = true;
                        }

                        // The space check runs even when initialization already failed, and its
                        // message replaces the earlier one. For example, 1,500,000,000 free bytes
                        // fail the check and the message shows that amount converted to gigabytes.
                        long availableSpace = 0;
                        if (!IsDriveSizeEnough(out availableSpace))
                        {
                            _quitting = true;
                            image = System.Windows.MessageBoxImage.Error;
                            double availableGbs = Utilities.ConvertBytesToGigabytes(availableSpace);
                            _failureMessage = string.Format(LanguageUtilities.GetStringFromResource(Res.Id(105)), availableGbs);
                        }

                        // Si no hay sesión iniciada con derechos licenciados, mostramos el login con montaj account
                        bool isSiteAvailable = IxritraConnect.IsSiteAvailable();
                        // Site availability is probed once and used both for the signed-in test
                        // and for choosing the offline or online login path.
                        if (!_quitting && !IsSignedInWithLicensedRights(isSiteAvailable))
                        {
                            if (!isSiteAvailable)
                            {
                                _quitting = !OfflineMontajAccountLogin();
                            }
                            else
                            {
                                _quitting = !OnlineMontajAccountLogin();
                            }
                        }
                    }

                    // errorMessage is reused as the out parameter. The entitlement check runs
                    // after both the silent and the interactive paths.
                    if (!_quitting && !Licensing.IsEntitlementsValid(out errorMessage))
                    {
                        _quitting = true;
                        _failureMessage = errorMessage;
                    }

                    if (_quitting)
                    {
                        // An empty message means a silent quit.
                        if (!string.IsNullOrEmpty(_failureMessage))
                        {
                            System.Windows.MessageBox.Show(_failureMessage, "Error", MessageBoxButton.OK, image);
                        }

                        Engine.Quit(Model.Result);
                    }
                }

                if (!_quitting)
                {
                     // The view is built only for Full and Passive display, but detection and the
                     // dispatcher loop run in every display mode.
                     RootViewModel viewModel = new RootViewModel(casl);
                     if (Display.Full == Model.Command.Display || Display.Passive == Model.Command.Display)
                    {
                        Engine.Log(LogLevel.Verbose, "Launching View");
                        View = new RootView(viewModel);
                        View.Show();
                        View.Activate();
                        View.Focus();
                    }

                    // Detect starts engine detection. Dispatcher.Run then blocks this thread until
                    // the dispatcher shuts down.
                    Engine.Detect();

                    System.Windows.Threading.Dispatcher.Run();

                    // Leemos las variables para abajo porque el hilo principal de burn 
                    // Se sale cuando cerramos View y ya no tenemos acceso a estas variables en esta pasada
                    string mainProductName = Model.Engine.StringVariables[BurnVariables.MainProductName];
                    string installVersion = Model.Engine.StringVariables[BurnVariables.InstallVersion];
                    Errors installError = null;

                    // Si hubo falla capturamos la razón en montaj.log
                    if (Model.InstallFailed)
                    {
                        installError = ErrorHandling.GetErrorFromLog(viewModel.IsPatch);
                    }

                    // Cerramos bootstrapper anfitrión
                    Engine.Quit(Model.Result);

                    // Contamos la falla por internet
                    if (installError != null)
                    {
                        // The error is sent only after the engine has been told to quit, using
                        // product name and version read before the loop ended.
                        IxritraConnect.LogInstallationError(installError, mainProductName, installVersion);
                    }
                }
            }
        }

        /// <summary>
        /// Returns false only when the user cancels license selection, and in that case Engine.Quit
        /// has already been called. It returns true when licensed rights already exist or the
        /// action is not Install.
        /// </summary>
        private bool EulaLogin(bool online, string userName = "")
        {
            // Sí el cliente no tiene rights virgenes, intentemos licensear (primera vez que se lanza el
            // control), en este punto ya no sabemos si hay nets o seats sin firmar en el sistema.
            if (!Licensing.HasLicensedRights())
            {
                // A fresh surrender list is started each time the selection dialog may be shown.
                IxritraConnect.LicenseKeysToSurrender = new List<string>();

                // Mientras el bundle esté en install mostramos el form of death
                if (LaunchAction.Install == Model.Command.Action)
                {
                    //
                    // Buscamos si el usuario tiene licencias disponibles para firmar
                    //
                    LicenseViewModel licenseViewModel = new LicenseViewModel(userName);
                    LicenseView licenseView = new LicenseView(licenseViewModel, online);
                    // Modal, so it blocks until the license view closes.
                    licenseView.ShowDialog();

                    // Si cancelaron la seleccion de licencias de plano cancelamos la instalación
                    if (licenseViewModel.Cancel)
                    {
                        Engine.Quit(Model.Result);
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Both conditions must hold: signed in for the given online or offline mode, and licensed
        /// rights present.
        /// </summary>
        private bool IsSignedInWithLicensedRights(bool online)
        {
            if (IxritraConnect.IsSignedIn(online) && Licensing.HasLicensedRights())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Offline order is license selection first, then offline sign-in.
        /// </summary>
        private bool OfflineMontajAccountLogin()
        {
            string username = string.Empty;

            if (!EulaLogin(false))
            {
                _failureMessage = string.Empty;
                return false;
            }

            if (!IxritraConnect.SignInOffline(out username))
            {
                // On a failed offline sign-in, the out string returned by SignInOffline becomes
                // the failure message.
                _failureMessage = username;
                return false;
            }
            return true;
        }

        private bool OnlineMontajAccountLogin()
        {
            string username = string.Empty;

            // Online order is sign-in first, whose username is passed on to license selection. A
            // failed sign-in leaves _failureMessage as Run preset it.
            if (!IxritraConnect.SignIn(out username, true))
            {
                return false;
            }

            if (!EulaLogin(true, username))
            {
                _failureMessage = string.Empty;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Finds the drive holding the Program Files folder and reports its free bytes. A missing
        /// drive or any exception counts as enough space.
        /// </summary>
        private bool IsDriveSizeEnough(out long availableSpace)
        {
            availableSpace = 0;
            try
            {
                // The comparison below is strict, so exactly 2,000,000,000 free bytes still fails.
                long needed = 2000000000; // Two Gbs
                string programFiles = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);

                // A drive matches when its root is a case-insensitive prefix of the Program Files
                // path, for example root "C:\" for "C:\Program Files". DefaultIfEmpty adds a null
                // entry for an empty drive list, which the d != null filter removes.
                DriveInfo fixedDrive =
                 DriveInfo.GetDrives().DefaultIfEmpty(null).Where
                     (d => d != null && d.RootDirectory != null && programFiles.ToLower().StartsWith(d.RootDirectory.ToString().ToLower())).FirstOrDefault();
                if (fixedDrive != null)
                {
                    availableSpace = fixedDrive.AvailableFreeSpace;
                    if (availableSpace > needed)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                Engine.Log(LogLevel.Standard, ex.Message);
                Engine.Log(LogLevel.Standard, ex.StackTrace);
            }
            // Reached when no drive matched or an exception was logged; availableSpace keeps
            // whatever value was set before that.
            return true;
        }
    }
}
