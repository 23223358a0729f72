/*
 * Runs the bundled IxritraConnectSetup.exe quietly with the installer's language code and waits up
 * to 30 seconds for it. It then starts IxritraConnectOnline.exe from the current user's local
 * application data folder, when setup has put it there, and does not wait for it, so the sign-in
 * client starts while installation goes on.
 */
using Microsoft.Tools.WindowsInstallerXml.UX;
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;

namespace MainUtils
{
    public static class IxritraConnectUtilities
    {
        public static void InstallOrUpgradeIxritraConnect()
        {
            string baseDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

            Process exeProcess = new Process { StartInfo = { UseShellExecute = false } };
            exeProcess.StartInfo.FileName = Path.Combine(baseDirectory, "IxritraConnectSetup.exe");
            exeProcess.StartInfo.Arguments = string.Format("/lang {0} /hide_post_install /quiet", Utilities.GetLanguageCode());
            exeProcess.Start();
            // WaitForExit returns after at most 30 seconds whether or not setup has finished, and
            // the exit code is never read, so the launch below follows either way.
            exeProcess.WaitForExit(30000);
            exeProcess.Dispose();

            // Now trigger the startup of GCO in the User session
            InvokeIxritraConnectApp();
        }

        private static void InvokeIxritraConnectApp()
        {
            string localAppData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            string ixritraConnectFolder = Path.Combine(localAppData, "Ixritra", "Ixritra Connect");
            Process exeProcess = new Process { StartInfo = { UseShellExecute = false } };
            string srcFilePath = Path.Combine(ixritraConnectFolder, "IxritraConnectOnline.exe");
            exeProcess.StartInfo.FileName = srcFilePath;
            exeProcess.StartInfo.WorkingDirectory = ixritraConnectFolder;
            exeProcess.StartInfo.UseShellExecute = false;
            // The launch path is fixed under the local application data of the account running
            // this code.
            if (File.Exists(srcFilePath))
                exeProcess.Start();     // do not wait for exit - otherwise it will keep the installation hanging
            exeProcess.Dispose();
        }
    }
}
