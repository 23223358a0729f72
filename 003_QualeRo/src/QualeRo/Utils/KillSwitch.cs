/*
 * Closes every running process with a given name before installation. It first polls a shared
 * named mutex for about five seconds, and only if that wait fails does it forcibly kill matching
 * processes other than the current one.
 */
using System.Diagnostics;
using System.Linq;
using System.Threading;

namespace QualeRo.Utils
{
    // Helper class 
    internal static class KillSwitch
    {
        /// <summary>
        /// Kills QualeRo
        /// Does not allow for user cancel
        /// </summary>
        public static void KillQualeRo()
        {
            KillProcessByName("QualeRo");
        }

        public static void KillProcessByName(string processName)
        {
            // 1. Try graceful close first (mutex approach)
            if (!TryGracefulClose(processName))
            {
                // 2. Forceful termination if still running
                ForceKillProcesses(processName);
            }
        }

        private static bool TryGracefulClose(string processName)
        {
            // Try to check for QualeRo's instance-holding mutex
            int attempts = 0;
            // Fifty passes with a 100 ms sleep each give the five-second limit.
            while (attempts < 50) // wait up to ~5 seconds
            {
                // isOurs is true only when this call created the mutex, meaning no other process
                // held a handle to that name.
                using (Mutex mutex = new Mutex(true, "Local\\QualeRoExitInstance", out bool isOurs))
                {
                    // A client that has released the mutex but is still exiting keeps the loop
                    // waiting.
                    if (isOurs && Process.GetProcessesByName(processName).Length == 0)
                    {
                        // No other instance holds this one and no process is left. 
                        // This means installer can safely take over. 
                        return true;
                    }

                    // If we didn't get the mutex, another QualeRo instance is holding this.
                    Thread.Sleep(100);
                    attempts++;
                }
            }
            return false; // Still running, go to force kill
        }

        private static void ForceKillProcesses(string processName)
        {
            
            Process thisProcess = Process.GetCurrentProcess();
            var processes = Process.GetProcessesByName(processName);

            // Skipping the current process id stops this process from killing itself if it has the
            // same name.
            foreach (var p in processes.Where(p => p.Id != thisProcess.Id))
            {
                try
                {
                    p.Kill();
                    // Each kill waits up to three seconds, so killing N processes can take up to 3N
                    // seconds.
                    p.WaitForExit(3000);
                }
                catch
                {
                    // already exited, or not ours to kill: go on with the others
                }
            }
        }
    }
}
