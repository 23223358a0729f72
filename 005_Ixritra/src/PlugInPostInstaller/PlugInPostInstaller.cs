/*
 * Carries out update, shortcut, launch and removal steps for installed product components, and
 * writes a progress log to a new temporary file. Main parses the switches with
 * CommandLineArguments, then tests update, createdesktopshortcuts, launchApp, removeall and test
 * in that order, so only the first one present runs. Each action reads the install directory,
 * product name and registry names from named switches and appends a bin folder to the directory.
 * It then hands the work to MainUtils.Utilities. An exception from any action is caught, and its
 * message and stack trace go into the same log.
 */
using System;
using System.IO;
using MainUtils;

namespace PlugInPostInstaller
{
    using Utilities = MainUtils.Utilities;

    class PlugInPostInstaller
    {
        static void Main(string[] args)
        {
            // Lookups go through a StringDictionary, which ignores key case, so /launchapp and
            // /launchApp both match; a switch given without a value is stored as "true", so the !=
            // null tests below only check whether a switch was passed at all.
            CommandLineArguments arguments = new CommandLineArguments(args);

            // Path.GetTempFileName creates an empty file with a unique name; the writer is
            // disposed when the using block ends, which flushes the log, also after an exception
            // has been caught.
            using (StreamWriter writer = new StreamWriter(Path.GetTempFileName()))
            {
                // The try sits inside the using so that the catch can still write to the open log.
                try
                {
                    // process any updates
                    if ( arguments["update"] != null )
                    {
                        writer.WriteLine("Prepare to update");
                        // Both directory switches are optional here: a missing or empty value is
                        // kept as it is below instead of being combined with bin, since
                        // Path.Combine throws on null.
                        string sInstallDirectory32 = arguments["installdirectory"];
                        string sInstallDirectory64 = arguments["installdirectoryx64"];
                        string sProductName = arguments["productname"];
                        string sRegName32 = arguments["regname"];
                        string sRegName64 = arguments["regnamex64"];
                        string sBinFolder = "bin";
                        string sCoreFilesName = string.Empty; // let the lib do the defaults if not present

                        // expecting core files name
                        if (arguments["corefilesname"] != null)
                        {
                            sCoreFilesName = arguments["corefilesname"];
                        }

                        // add bin to shortcuts must be bin folder
                        sInstallDirectory32 = String.IsNullOrEmpty(sInstallDirectory32) ? sInstallDirectory32 : Path.Combine(sInstallDirectory32, sBinFolder);
                        // For example, a value of App becomes App\bin, while null stays null.
                        sInstallDirectory64 = String.IsNullOrEmpty(sInstallDirectory64) ? sInstallDirectory64 : Path.Combine(sInstallDirectory64, sBinFolder);

                        // sanity checks
                        if (String.IsNullOrEmpty(sInstallDirectory32) == true)
                        {
                            // These checks only log and never stop execution; the guarded blocks
                            // further down skip the work instead.
                            writer.WriteLine("InstallDirectory: {0} is null/empty", sInstallDirectory32);
                        }
                        if (String.IsNullOrEmpty(sProductName) == true)
                        {
                            writer.WriteLine("ProductName: {0} is null/empty", sProductName);
                        }

                        // determine if the shortcut should be created, existing or new
                        bool bCreateShortcuts = arguments["create_desktop_shortcut"] != null;
                        // When detectshortcuts is given it overrides create_desktop_shortcut, so
                        // shortcuts are created exactly when they already exist for this product
                        // name.
                        if (arguments["detectshortcuts"] != null)
                        {
                            bCreateShortcuts = Utilities.DoesDesktopShortcutsExists(sProductName);
                        }
                        writer.WriteLine("create shortcuts: {0}", bCreateShortcuts);

                        // dll's are specific per arch
                        // always do this
                        // do a sanity check still....
                        if (String.IsNullOrEmpty(sInstallDirectory64) == false
                            && String.IsNullOrEmpty(sProductName) == false
                            && String.IsNullOrEmpty(sRegName64) == false)
                        {
                            // in the installer we update registry settings
                            // what we forgot to do was delete removed dll's
                            // this would lead to a failure while registering
                            // the removed dll's
                            // so always try to register but, remove files first

                            Utilities.UpdateOMComponent(Utilities.ProductType.OMCORE, sProductName, sInstallDirectory64, sRegName64, 
                                        arguments["core_installed"] != null, bCreateShortcuts, sCoreFilesName, false);
                            // This call and its three neighbours update each of the four product
                            // types against the 64-bit directory and registry name. The fifth
                            // argument is whether that product's *_installed switch was passed,
                            // and the last argument is false here but true in the removeall
                            // branch.
                            Utilities.UpdateOMComponent(Utilities.ProductType.OMEDU, sProductName, sInstallDirectory64, sRegName64,
                                        arguments["edu_installed"] != null, bCreateShortcuts, sCoreFilesName, false);
                            Utilities.UpdateOMComponent(Utilities.ProductType.OMTARGET, sProductName, sInstallDirectory64, sRegName64, 
                                        arguments["target_installed"] != null, bCreateShortcuts, sCoreFilesName, false);
                            Utilities.UpdateOMComponent(Utilities.ProductType.OMVIEWER, sProductName, sInstallDirectory64, sRegName64, 
                                        arguments["viewer_installed"] != null, bCreateShortcuts, sCoreFilesName, false);

                            // Previous bundles under the 64-bit registry name are removed only
                            // after all four components are updated. This happens only inside this
                            // block, so it also needs the 64-bit directory, product name and
                            // registry name.
                            if (arguments["removeUpgradeBundles"] != null)
                            {
                                Utilities.RemovePreviousBundles(writer, sRegName64);
                            }                            
                        }

                        // only remove sub-products after an update

                        if (String.IsNullOrEmpty(sInstallDirectory32) == false
                            && String.IsNullOrEmpty(sProductName) == false
                            && String.IsNullOrEmpty(sRegName32) == false && arguments["removeUpgradeBundles"] != null)
                        {
                            // The 32-bit registry name is used only to remove previous bundles; no
                            // component update runs against the 32-bit directory in this branch.
                            Utilities.RemovePreviousBundles(writer, sRegName32);
                        }

                        writer.WriteLine("End update");
                    }
                    // create the desktop shortcuts
                    else if ( arguments["createdesktopshortcuts"] != null )
                    {
                        // This branch reads only the single installdirectory and regname switches
                        // and has no 64-bit variants.
                        string sInstallDirectory = arguments["installdirectory"];
                        string sProductName = arguments["productname"];
                        string sRegName = arguments["regname"];
                        // If installdirectory was not passed, the Path.Combine below throws
                        // ArgumentNullException, and the outer catch writes it to the log.
                        string sBinFolder = "bin";

                        // add bin to shortcuts must be bin folder
                        sInstallDirectory = Path.Combine(sInstallDirectory, sBinFolder);

                        // sanity checks
                        if (String.IsNullOrEmpty(sInstallDirectory) == true)
                        {
                            writer.WriteLine("InstallDirectory: {0} is null/empty", sInstallDirectory);
                        }
                        if (String.IsNullOrEmpty(sProductName) == true)
                        {
                            writer.WriteLine("ProductName: {0} is null/empty", sProductName);
                        }

                        // dll's are specific per arch
                        // always do this
                        // do a sanity check still....
                        if (String.IsNullOrEmpty(sInstallDirectory) == false 
                            && String.IsNullOrEmpty(sProductName) == false 
                            && String.IsNullOrEmpty(sRegName) == false)
                        {
                            // Shortcuts are created only when the directory, product name and
                            // registry name are all non-empty; otherwise the branch only logs.
                            Utilities.CreateDesktopShortcuts(sInstallDirectory, sProductName, sRegName);
                        }
                    }
                    // launch with main OM executable
                    else if (arguments["launchApp"] != null)
                    {
                        // As in the shortcut branch, a missing installdirectory makes Path.Combine
                        // throw, and the outer catch logs it.
                        string sInstallDirectory = arguments["installdirectory"];
                        string sBinFolder = "bin";
                        sInstallDirectory = Path.Combine(sInstallDirectory, sBinFolder);

                        // sanity check
                        if (String.IsNullOrEmpty(sInstallDirectory) == true)
                        {
                            writer.WriteLine("InstallDirectory: {0} is null/empty", sInstallDirectory);
                        }

                        // Only one product is launched, chosen in the order core, target, edu,
                        // viewer. If several *_installed switches are given the earlier one wins,
                        // and if none is given nothing starts.
                        if (arguments["core_installed"] != null)
                        {
                            writer.WriteLine("Launch OM");
                            // GetUserFolder receives the bin path, which is the same path LaunchOM
                            // gets as its first argument.
                            Utilities.LaunchOM(sInstallDirectory, Utilities.GetUserFolder(sInstallDirectory), Utilities.ProductType.OMCORE);
                        }
                        else if (arguments["target_installed"] != null)
                        {
                            writer.WriteLine("Launch Target");
                            Utilities.LaunchOM(sInstallDirectory, Utilities.GetUserFolder(sInstallDirectory), Utilities.ProductType.OMTARGET);
                        }
                        else if (arguments["edu_installed"] != null)
                        {
                            writer.WriteLine("Launch OM - Educational");
                            Utilities.LaunchOM(sInstallDirectory, Utilities.GetUserFolder(sInstallDirectory), Utilities.ProductType.OMEDU);
                        }
                        else if (arguments["viewer_installed"] != null)
                        {
                            writer.WriteLine("Launch OM Viewer");
                            Utilities.LaunchOM(sInstallDirectory, Utilities.GetUserFolder(sInstallDirectory), Utilities.ProductType.OMVIEWER);
                        }
                    }
                    // removeAll
                    else if (arguments["removeall"] != null )
                    {
                        // Removal takes no 64-bit switches; everything runs against
                        // installdirectory and regname.
                        writer.WriteLine("Prepare to remove all");
                        string sInstallDirectory32 = arguments["installdirectory"];
                        string sProductName = arguments["productname"];
                        string sRegName32 = arguments["regname"];
                        string sBinFolder = "bin";
                        string sCoreFilesName = string.Empty; // let the lib do the defaults if not present

                        // expecting core files name
                        if (arguments["corefilesname"] != null)
                        {
                            sCoreFilesName = arguments["corefilesname"];
                        }

                        // add bin to shortcuts must be bin folder
                        sInstallDirectory32 = Path.Combine(sInstallDirectory32, sBinFolder);

                        // sanity checks
                        if (String.IsNullOrEmpty(sProductName) == true)
                        {
                            // Unlike update, the install directory gets no empty check here; only
                            // the product name and registry name guard the component calls.
                            writer.WriteLine("ProductName: {0} is null/empty", sProductName);
                        }

                        if (String.IsNullOrEmpty(sProductName) == false
                            && String.IsNullOrEmpty(sRegName32) == false)
                        {
                            // These are the same four component calls as in update, but against
                            // the 32-bit bin directory. Both the installed flag and the shortcut
                            // flag are false, and the last argument is true.
                            Utilities.UpdateOMComponent(Utilities.ProductType.OMCORE, sProductName, sInstallDirectory32, sRegName32, 
                                false, false, sCoreFilesName, true);
                            Utilities.UpdateOMComponent(Utilities.ProductType.OMEDU, sProductName, sInstallDirectory32, sRegName32,
                                false, false, sCoreFilesName, true);
                            Utilities.UpdateOMComponent(Utilities.ProductType.OMTARGET, sProductName, sInstallDirectory32, sRegName32,
                                false, false, sCoreFilesName, true);
                            Utilities.UpdateOMComponent(Utilities.ProductType.OMVIEWER, sProductName, sInstallDirectory32, sRegName32,
                                false, false, sCoreFilesName, true);
                        }

                        // The Start menu folder is deleted even when the guard above skipped the
                        // component calls.
                        Utilities.DeleteStartMenuFolder();

                        writer.WriteLine("End remove all");
                    }
                    else if (arguments["test"] != null)
                    {
                        string sInstallDirectory = arguments["installdirectory"];
                        string sBinFolder = "bin";

                        string sRegName = arguments["regname"];
                        string sProductName = arguments["productname"];

                        // add bin to shortcuts must be bin folder
                        string sBinDirectory = Path.Combine(sInstallDirectory, sBinFolder);
                    }
                }
                catch (Exception ex)
                {
                    // The exception is only logged and Main then returns normally, so the process
                    // exit code does not show the failure.
                    writer.WriteLine("Exception: {0}", ex.Message);
                    writer.WriteLine("Exception stack: {0}", ex.StackTrace);
                }
            }
        }
    }
}
