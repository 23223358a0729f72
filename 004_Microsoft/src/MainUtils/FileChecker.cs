/*
 * Finds which running processes have files under an install folder and, when asked, ends them. It
 * does this either by scanning in this process or by running a helper executable and reading its
 * output files. The in-process scan filters processes by name, resolves each executable path
 * through the main module or a WMI query, and matches it against the base path plus any
 * ';'-separated relative locations. The helper route builds a path list, stores the helper
 * location in the shared geosoftBinPath field, and starts the helper with two temp files. It then
 * reads errors from one file and result lines from the other, up to a marker line.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;
using System.Management;
using System.Reflection;
using System.Linq;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace MainUtils
{
    static class FileChecker
    {
        /// <summary>
        /// Helper location shared by both helper-running methods. Each one sets it through
        /// SetGeosoftMainPath just before reading it back as the file to start, so the last
        /// caller's value is the one used.
        /// </summary>
        static string geosoftBinPath;
        public static string GetGeosoftMainPath()
        {
            return geosoftBinPath;
        }
        static void SetGeosoftMainPath(string path)
        {
            geosoftBinPath = path;
        }

        /// <summary>
        /// List of processes we use. This is a blacklist.
        /// </summary>
        static HashSet<string> processList = new HashSet<string>(StringComparer.InvariantCultureIgnoreCase)
        {
            labelsupport.str(1544825445),
            labelsupport.str(1544825470),
            labelsupport.str(1544825741),
            labelsupport.str(1544825747),
            labelsupport.str(1544825772),
            labelsupport.str(1544825789),
            labelsupport.str(1544825804),
            labelsupport.str(1544825830),
            labelsupport.str(1544825835),
            labelsupport.str(1544825607),
            labelsupport.str(1544825804),
            labelsupport.str(1544825625),
            labelsupport.str(1544825659),
            labelsupport.str(1544825696),
            labelsupport.str(1544825984),
            labelsupport.str(1544826016),
            labelsupport.str(1544826054),
            labelsupport.str(1544826058),
            labelsupport.str(1544826085),
            labelsupport.str(1544826096),
            labelsupport.str(1544825868),
            labelsupport.str(1544825881),
            labelsupport.str(1544825891),
            labelsupport.str(1544825891),
            labelsupport.str(1544825905),
            labelsupport.str(1544825927),
            labelsupport.str(1544825941),
        };

        /// <summary>
        /// Maps a process name to the text reported when its executable lies under the scanned
        /// path. Its keys are also added to the names the in-process scan examines. The comparer
        /// ignores case.
        /// </summary>
        static Dictionary<string, string> blacklist = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase)
        {
            { labelsupport.str(1544825946), labelsupport.str(1544825983) },
            { labelsupport.str(1544826261), labelsupport.str(1544826265) },
            { labelsupport.str(1544826286), labelsupport.str(1544826295) },
            { labelsupport.str(1544826306), labelsupport.str(1544826295) },
            { labelsupport.str(1544826327), labelsupport.str(1544826329) },
            { labelsupport.str(1544826358), labelsupport.str(1544826362) },
            { labelsupport.str(1544826139), labelsupport.str(1544826154) },
            { labelsupport.str(1544826175), labelsupport.str(1544826187) },
        };

        /// <summary>
        /// Names here are reported by their mapped text whether or not the executable lies under
        /// the path. They are seen only when the name is also in processList or blacklist, because
        /// the scan filters on those sets first.
        /// </summary>
        static Dictionary<string, string> whitelist = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase)
        {
            { labelsupport.str(1544826214), labelsupport.str(1544826219) },
            { labelsupport.str(1544826232), labelsupport.str(1544826505) },
            { labelsupport.str(1544826522), labelsupport.str(1544826537) },
        };

        /// <summary>
        /// Read only by GetWhiteListedProcesses, which reports every running process with one of
        /// these names regardless of path.
        /// </summary>
        static Dictionary<string, string> whitelist2 = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase)
        {
            { labelsupport.str(1544826552), labelsupport.str(1544826568) },
        };

        /// <summary>
        /// Handled like whitelist in the in-process scan: reported by mapped text inside or outside
        /// the path, and never killed.
        /// </summary>
        static Dictionary<string, string> ignorelist = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase)
        {
            { labelsupport.str(1544826585), labelsupport.str(1544826607) },
            { labelsupport.str(1544826621), labelsupport.str(1544826607) },
        };

        /// <summary>
        /// Cleared after the first COMException from the WMI lookup. From then on, GetFileName
        /// stops trying WMI for the rest of the run.
        /// </summary>
        static bool firstAttemp = true;

        /// <summary>
        /// Case-insensitive substring test, so an empty or null pattern counts as found and an
        /// empty base path matches any source. Example: Contains("C:\\Apps\\a.exe", "C:\\App") is
        /// true, because the match need not end at a folder boundary.
        /// </summary>
        static bool Contains(string source, string toCheck)
        {
            if (string.IsNullOrEmpty(toCheck))
            {
                return true;
            }

            return source.IndexOf(toCheck, StringComparison.InvariantCultureIgnoreCase) >= 0;
        }

        /// <summary>
        /// Example: basePath C:\App with relativeLocations "bin;;tools" checks C:\App\bin and
        /// C:\App\tools, since empty entries are dropped. With no locations it checks C:\App alone.
        /// An empty source never matches.
        /// </summary>
        static bool CheckProcessPath(string source, string basePath, string relativeLocations)
        {
            if (string.IsNullOrEmpty(source))
            {
                return false;
            }

            if (string.IsNullOrEmpty(relativeLocations))
            {
                return Contains(source, basePath);
            }

            var locations = relativeLocations.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string location in locations)
            {
                string locationPath = Path.Combine(basePath, location);
                if (Contains(source, locationPath))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Builds a WMI query from labelsupport.str(1544826380) followed by the process id and
        /// returns a property of the first result, or null when nothing matches. The searcher is
        /// disposed in finally, and exceptions from Get or the property read go to the caller.
        /// </summary>
        static string GetProcessFileName(Process process)
        {
            var eo = new EnumerationOptions();
            var moSearcher = new ManagementObjectSearcher(labelsupport.str(1544826380) + process.Id);
            try
            {
                using (ManagementObjectCollection moc = moSearcher.Get())
                {
                    ManagementObject mo = moc.Cast<ManagementObject>().FirstOrDefault();
                    if (mo != null)
                    {
                        return mo[labelsupport.str(1544826446)] as string;
                    }
                }
            }
            finally
            {
                moSearcher.Dispose();
            }

            return null;
        }

        /// <summary>
        /// Prefers the main module's file name. When reading it throws, this tries WMI while
        /// firstAttemp is set and otherwise returns the empty string, or null if WMI found no
        /// match. Callers test with IsNullOrEmpty.
        /// </summary>
        static string GetFileName(Process item)
        {
            string procPath = string.Empty;
            try
            {
                return item.MainModule.FileName;
            }
            catch { }

            try
            {
                if (firstAttemp)
                {
                    procPath = GetProcessFileName(item);
                }
            }
            catch (COMException)
            {
                firstAttemp = false;
            }
            catch { }

            return procPath;
        }

        /// <summary>
        /// Despite the name, this goes through the helper-based overload with killing on, the
        /// helper located from path, and errors discarded. It returns null when the helper run
        /// fails.
        /// </summary>
        public static List<string> GetRunningProcesses(string path)
        {
            string tmp = string.Empty;
            return GetRunningProcesses(path, string.Empty, false, true, ref tmp);
        }

        /// <summary>
        /// Scans in-process with no helper. Names under the path that are in blacklist, whitelist
        /// or ignorelist are reported by their mapped display name, and other matching names are
        /// killed when killProcess is set, else reported by file path. A failed kill reports the
        /// file path. The useByDefaultMethod flag is not read here.
        /// </summary>
        public static List<string> GetRunningProcesses(string path, string relativeLocations, bool useByDefaultMethod, bool killProcess)
        {
            List<string> FileList = new List<string>();
            // Only processes with one of these names are examined at all.
            var keys = processList.Union(blacklist.Keys);

            try
            {
                // Any exception inside the loop ends the whole scan, and the list gathered so far
                // is returned.
                foreach (var item in Process.GetProcesses().Where(t => keys.Contains(t.ProcessName, StringComparer.InvariantCultureIgnoreCase)))
                {
                    string procPath = GetFileName(item);
                    if (string.IsNullOrEmpty(procPath))
                    {
                        // we still add the process name if we couldn't find the path
                        FileList.Add(item.ProcessName);
                        continue;
                    }

                    // Reached only for processes whose path was resolved. In kill mode, names
                    // containing labelsupport.str(1544825772) are skipped entirely: neither
                    // reported nor killed.
                    if (killProcess && item.ProcessName.ToLower().Contains(labelsupport.str(1544825772)))
                    {
                        continue;
                    }

                    // The lookup order blacklist, whitelist, ignorelist decides the reported text
                    // when a name is in more than one map. Only names in none of them can be
                    // killed.
                    if (CheckProcessPath(procPath, path, relativeLocations))
                    {
                        if (blacklist.Keys.Contains(item.ProcessName.ToLowerInvariant()))
                        {
                            FileList.Add(blacklist[item.ProcessName]);
                        }
                        else if (whitelist.Keys.Contains(item.ProcessName.ToLowerInvariant()))
                        {
                            FileList.Add(whitelist[item.ProcessName]);
                        }
                        else if (ignorelist.Keys.Contains(item.ProcessName.ToLowerInvariant()))
                        {
                            FileList.Add(ignorelist[item.ProcessName]);
                        }
                        else if (!killProcess)
                        {
                            FileList.Add(procPath);
                        }
                        else
                        {
                            try
                            {
                                item.Kill();
                            }
                            catch
                            {
                                FileList.Add(procPath);
                            }
                        }
                    }
                    else if (whitelist.Keys.Contains(item.ProcessName.ToLowerInvariant()))
                    {
                        // Outside the path, blacklist and plain processList names are dropped,
                        // while whitelist and ignorelist names are still reported.
                        FileList.Add(whitelist[item.ProcessName]);
                    }
                    else if (ignorelist.Keys.Contains(item.ProcessName.ToLowerInvariant()))
                    {
                        FileList.Add(ignorelist[item.ProcessName]);
                    }
                }
            }
            catch
            { }

            return FileList;
        }

        /// <summary>
        /// The helper runs first without killing. It returns null when the helper reports an error,
        /// throws or gives no marker line, and only then does the in-process scan run. An empty
        /// path yields an empty list, not null, so there is no fallback in that case.
        /// </summary>
        public static List<string> GetRunningProcessesWithoutKill(string path)
        {
            string tmp = string.Empty;
            var locations = GetRunningProcesses(path, string.Empty, false, false, ref tmp);
            if (locations == null)
            {
                locations = GetRunningProcesses(path, string.Empty, false, false);
            }

            return locations;
        }

        // Method will return list of process names by pair (process name - running application name)
        public static List<string> GetWhiteListedProcesses()
        {
            List<string> FileList = new List<string>();

            // whitelist2 ignores case, so the lowercased lookup finds the key whatever the process
            // name's casing.
            foreach (var item in Process.GetProcesses().Where(t => whitelist2.Keys.Contains(t.ProcessName, StringComparer.InvariantCultureIgnoreCase)))
            {
                FileList.Add(whitelist2[item.ProcessName.ToLowerInvariant()]);
            }
            return FileList;
        }

        /// <summary>
        /// Runs the helper up to three times, with a fresh list and a cleared errorMsg each time.
        /// It returns the first successful list, or null after three failures with errorMsg left
        /// from the last try.
        /// </summary>
        public static List<string> GetRunningProcesses(string path, ref string errorMsg)
        {
            int iMax = 3;
            for (int i = 0; i < iMax; i++)
            {
                List<string> FileList = new List<string>();
                errorMsg = string.Empty;
                if (GetRunningProcesses(path, ref FileList, ref errorMsg))
                {
                    return FileList;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns an empty list for an empty path, null when the helper run fails, and otherwise
        /// the helper's sorted lines.
        /// </summary>
        public static List<string> GetRunningProcesses(string path, string relativeLocations, bool useByDefaultMethod, bool killProcess, ref string errorMsg)
        {
            var procs = new List<string>();
            if (string.IsNullOrEmpty(path))
            {
                return procs;
            }

            string paths = string.Empty;
            // Empty entries are kept here, so an empty relativeLocations or a trailing ';' adds
            // path itself with a trailing separator. Example: path C:\App and "bin" give
            // C:\App\bin\, folded into paths through the format labelsupport.str(1544826459).
            var tpaths = relativeLocations.Split(new char[] { ';' });
            foreach (var tp in tpaths)
            {
                var combined = Path.Combine(path, tp);
                if (combined[combined.Length - 1] != Path.DirectorySeparatorChar)
                {
                    combined += Path.DirectorySeparatorChar;
                }
                paths = string.Format(labelsupport.str(1544826459), paths, combined);
            }

            // Used when the formatting produced an empty string. Path is then taken as is, with a
            // separator appended unless it is a single character.
            if (string.IsNullOrEmpty(paths))
            {
                paths = path;
                if (paths.Length > 1 && paths[paths.Length - 1] != Path.DirectorySeparatorChar)
                {
                    paths += Path.DirectorySeparatorChar;
                }
            }

            // Passed as the helper folder, which GetRunningProcessesFileListNew uses only when
            // useByDefaultMethod is false.
            var exePath = Path.Combine(path, labelsupport.str(1544826473));
            if (!GetRunningProcessesFileListNew(exePath, paths.ToLowerInvariant(), ref procs, killProcess, useByDefaultMethod, ref errorMsg))
            {
                return null;
            }

            return procs;
        }

        static void DeleteFile(string path)
        {
            try
            {
                File.Delete(path);
            }
            catch { }
        }

        /// <summary>
        /// Returns true only when the helper's result file contains the marker line. Lines before
        /// the marker are still added to ProcessList and sorted when the marker is missing and
        /// false comes back. Errors the helper writes go to errorMsg with false, and any exception
        /// also gives false.
        /// </summary>
        public static bool GetRunningProcessesFileListNew(string helperPath, string sPaths, ref List<string> ProcessList, bool killProcess, bool useByDefaultMethod, ref string errorMsg)
        {
            bool isFileExistingProcess = false;
            try
            {
                var tempOut = Path.GetTempFileName();
                var tempArgsFile = Path.GetTempFileName();

                string path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                // The helper folder is this assembly's folder by default, or helperPath when
                // useByDefaultMethod is false. The name from labelsupport.str(1544826483) is
                // appended in both cases.
                if (!useByDefaultMethod)
                {
                    path = helperPath;
                }
                path = Path.Combine(path, labelsupport.str(1544826483));
                // Must run before GetGeosoftMainPath below, which reads this shared field as the
                // file to start.
                SetGeosoftMainPath(path);

                Process proc = new Process();
                string myargs;
                try
                {
                    // The path list is trimmed of leading and trailing directory separators before
                    // it goes into the arguments, along with both temp file paths.
                    myargs = string.Format(labelsupport.str(1544826783), sPaths.Trim(Path.DirectorySeparatorChar), tempArgsFile, tempOut);
                    if (killProcess)
                    {
                        // Kill mode wraps the built arguments in a second format rather than
                        // replacing them.
                        myargs = string.Format(labelsupport.str(1544826861), myargs);
                    }

                    proc.StartInfo.UseShellExecute = false;
                    proc.StartInfo.CreateNoWindow = true;
                    proc.StartInfo.FileName = GetGeosoftMainPath();
                    proc.StartInfo.Arguments = myargs;
                    // The error modes named FailCriticalErrors and NoGpFaultErrorBox apply only
                    // for the duration of this block, that is, while the helper starts and is
                    // waited on.
                    using (ChangeErrorMode change = new ChangeErrorMode(ChangeErrorMode.ErrorModes.FailCriticalErrors | ChangeErrorMode.ErrorModes.NoGpFaultErrorBox))
                    {
                        proc.Start();
                        // If the helper is still running after the timeout, the code goes on and
                        // reads whatever the temp files hold at that point.
                        proc.WaitForExit(300000); // 300 seconds, 5 minutes
                    }
                }
                finally
                {
                    proc.Dispose();
                }

                // Path.GetTempFileName creates both files empty. An empty error file therefore
                // means success, while a non-empty one fails the call and removes both temp files.
                if (File.Exists(tempOut))
                {
                    var error = File.ReadAllText(tempOut);
                    DeleteFile(tempOut);
                    if (!string.IsNullOrEmpty(error))
                    {
                        errorMsg = error;
                        DeleteFile(tempArgsFile);
                        return false;
                    }
                }

                using (StreamReader read = new StreamReader(tempArgsFile))
                {
                    string line = string.Empty;
                    while ((line = read.ReadLine()) != null)
                    {
                        // The marker comparison ignores case. Reading stops at the marker, so
                        // lines after it are never added.
                        if (line.Equals(labelsupport.str(1544826872), StringComparison.InvariantCultureIgnoreCase))
                        {
                            isFileExistingProcess = true;
                            break;
                        }
                        ProcessList.Add(line);
                    }
                }
                DeleteFile(tempArgsFile);

                // Sorting uses the default string comparer, so the order follows the current
                // culture.
                ProcessList.Sort();
            }
            catch
            {
                // Exceptions from creating temp files, starting the helper or reading its output
                // all end here as false.
                return false;
            }

            return isFileExistingProcess;
        }

        /// <summary>
        /// Same as the helper call above but always uses the helper beside this assembly and never
        /// kills.
        /// </summary>
        public static bool GetRunningProcesses(string path, ref List<string> list, ref string errorMsg)
        {
            bool isFileExistingProcess = false;
            try
            {
                var tempOut = Path.GetTempFileName();
                var tempArgsFile = Path.GetTempFileName();

                string qmPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), labelsupport.str(1544826483));
                SetGeosoftMainPath(qmPath);

                Process proc = new Process();
                try
                {
                    // Path goes into the format labelsupport.str(1544826639) as given, without the
                    // trimming and lowercasing the other helper call applies.
                    var myargs = string.Format(labelsupport.str(1544826639), path, tempArgsFile, tempOut);
                    proc.StartInfo.UseShellExecute = false;
                    proc.StartInfo.CreateNoWindow = true;
                    proc.StartInfo.FileName = GetGeosoftMainPath();
                    proc.StartInfo.Arguments = myargs;
                    using (ChangeErrorMode change = new ChangeErrorMode(ChangeErrorMode.ErrorModes.FailCriticalErrors | ChangeErrorMode.ErrorModes.NoGpFaultErrorBox))
                    {
                        proc.Start();
                        proc.WaitForExit(300000); // 300 seconds, 5 minutes
                    }
                }
                finally
                {
                    proc.Dispose();
                }

                if (File.Exists(tempOut))
                {
                    var error = File.ReadAllText(tempOut);
                    DeleteFile(tempOut);
                    if (!string.IsNullOrEmpty(error))
                    {
                        errorMsg = error;
                        DeleteFile(tempArgsFile);
                        return false;
                    }
                }

                using (StreamReader read = new StreamReader(tempArgsFile))
                {
                    string line = string.Empty;
                    while ((line = read.ReadLine()) != null)
                    {
                        if (line.Equals(labelsupport.str(1544826872), StringComparison.InvariantCultureIgnoreCase))
                        {
                            isFileExistingProcess = true;
                            break;
                        }
                        list.Add(line);
                    }
                }
                DeleteFile(tempArgsFile);

                list.Sort();
            }
            catch
            {
                return false;
            }

            return isFileExistingProcess;
        }

        /// <summary>
        /// Writes the list of files under an install folder, one path a line, to a temp file named
        /// for the version, and returns that file for the open-files check. An empty or missing
        /// folder gives an empty list.
        /// </summary>
        public static string GetFilesListFile(string installDir, string version)
        {
            // The same version always maps to the same file, and File.WriteAllLines overwrites it.
            var listFile = Path.Combine(Path.GetTempPath(), string.Format("InstalledFiles.{0}.txt", version));
            // Enumeration is lazy, so an unreadable subfolder throws during the write below and
            // the exception reaches the caller.
            var files = !string.IsNullOrEmpty(installDir) && Directory.Exists(installDir)
                ? Directory.EnumerateFiles(installDir, "*", SearchOption.AllDirectories)
                : Enumerable.Empty<string>();
            File.WriteAllLines(listFile, files);
            return listFile;
        }
    }
}
