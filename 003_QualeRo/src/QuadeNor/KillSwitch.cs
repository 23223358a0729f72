/*
 * Ends processes: either those named QualeRo, or every process whose executable sits directly in a
 * given directory. KillQualeRo first polls a named mutex for about five seconds. Only if that wait
 * fails does it kill each matching process other than the current one. Errors while killing are
 * swallowed.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Linq;
using System.Threading;

namespace QuadeNor
{
    internal static class KillSwitch
    {
        public static void KillQualeRo()
        {
            KillProcessByName("QualeRo");
        }

        private static void KillProcessByName(string processName)
        {
            // Try graceful close first with a limited number of attempts
            if (!TryGracefulClose(processName))
            {
                // Force kill if graceful close fails (excluding this process)
                ForceKillProcesses(processName);
            }
        }

        private static bool TryGracefulClose(string processName)
        {
            var attempts = 0;

            while (true)
            {
                // createdNew is true only when no other handle to this name exists. Success needs
                // that and no running process by the name.
                using (new Mutex(true, @"Local\QualeRoExitInstance", out bool createdNew))
                {

                    // Check if process still exists
                    if (createdNew && Process.GetProcessesByName(processName).Length == 0)
                    {
                        return true;
                    }

                    Thread.Sleep(100); // Wait before checking again

                    attempts++;
                    // 50 passes of 100 ms give roughly five seconds.
                    if (attempts >= 50)
                    {
                        break;
                    }
                }
            }

            return false; // Attempts exhausted
        }

        private static void ForceKillProcesses(string processName)
        {
            var currentProcess = Process.GetCurrentProcess();
            // Excluding the current Id keeps the caller alive if it shares the name.
            var processes = Process.GetProcessesByName(processName)
                .Where(p => p.Id != currentProcess.Id)
                .ToArray();

            foreach (var process in processes)
            {
                try
                {
                    process.Kill();
                    // A process still running after 3 seconds is left behind.
                    process.WaitForExit(3000);
                }
                catch
                {
                    // ignored
                }
            }
        }

        public static void KillAllProcessLaunchedFromInstallDirectory(string directory)
        {
            foreach (var process in Process.GetProcesses())
            {
                try
                {
                    // Matches only files directly in the directory, ignoring case: with C:\App,
                    // c:\app\x.exe matches but C:\App\bin\x.exe does not.
                    if (string.Equals(directory, Path.GetDirectoryName(process.MainModule.FileName), StringComparison.InvariantCultureIgnoreCase))
                    {
                        process.Kill();
                        process.WaitForExit(3000);
                    }
                }
                catch
                {
                    // ignored
                }
                finally
                {
                    process.Dispose();
                }
            }
        }
    }
}
