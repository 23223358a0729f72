/*
 * Looks up the engine's log path for the install or patch package and scans that log line by line.
 * It packs the last install-action line and a sorted set of error lines into an Errors object,
 * together with the log paths. GetErrorFromLog returns null when the engine holds no such log
 * variable. A log file that does not exist still yields an Errors object with an empty main error
 * and no error lines.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text.RegularExpressions;
using static Microsoft.Tools.WindowsInstallerXml.UX.MontajBootstrapper;

namespace MainUtils
{
  public static class ErrorHandling
  {
    /// <summary>The engine of the running bundle.</summary>
    private static Microsoft.Tools.WindowsInstallerXml.Bootstrapper.Engine Engine => Model.Engine;

    static string m_installLogFileBaseName = @"MsiLogFile.txt";

    static string m_patchLogFileBaseName = @"PatchLogFile.txt";

    static string[] errorsToIgnore = {@"Window placement failed. Null tuner or Null Alignments",
      @"Complus was not detected"};

    public static Errors GetErrorFromLog(bool isPatch) {
      var engineKey = string.Format(@"WixBundleLog_{0}", isPatch ? m_patchLogFileBaseName : m_installLogFileBaseName);
      if (Engine.StringVariables.Contains(engineKey)) {
        return CollectsErrorsFromIS(Engine.StringVariables[engineKey]);
      }

      return null;
    }

    #region private members
    static Errors CollectsErrorsFromIS(string mainLogFile) {
      string mainError = string.Empty;
      // SortedSet drops repeated lines and returns them in sorted order, not log order.
      SortedSet<string> errors = new SortedSet<string>();
      if (File.Exists(mainLogFile)) {
        string logLine = string.Empty;

        // Each line gets three tests in order, and the first match wins. An install-action match
        // replaces mainError, so the last one before a failure wins. A line starting with the #
        // marker pattern counts only if it contains EndResult=1603. Otherwise an 'Error nnnn.'
        // code from 0000 to 1999 counts unless the line contains a phrase from errorsToIgnore, so
        // 'Error 1603.' is kept and 'Error 2203.' is not.
        Regex burnRE = new Regex(@"Applying execute package:\s([0-9])+,\saction:\sInstall,\spath:\s(.*), arguments:\s(.*)",
          RegexOptions.IgnoreCase);
        Regex errorRE = new Regex(@"^#(\([a-zA-Z]+\))?(!|x)\d\d\d!#", RegexOptions.IgnoreCase);
        Regex errorRE2 = new Regex(@"Error\s([0-1][0-9][0-9][0-9])\.", RegexOptions.IgnoreCase);

        using (var sr = new StreamReader(mainLogFile)) {
          while ((logLine = sr.ReadLine()) != null) {
            var burnMatch = burnRE.Match(logLine);
            if (burnMatch.Success) {
              mainError = burnMatch.Value;
            }
            else if (errorRE.Match(logLine).Success) {
              if (logLine.Contains(@"EndResult=1603"))
                errors.Add(logLine);
            }
            else {
              var errorMatch = errorRE2.Match(logLine);
              if (errorMatch.Success &&
                  !errorsToIgnore.Any(logLine.Contains)) {
                errors.Add(logLine);
              }
            }
          }
        }
      }

      var ixritraLogFile = Engine.StringVariables["WixBundleLog_GX_DEVELOPER"];
      return new Errors(mainError, errors, mainLogFile, ixritraLogFile);
    }
    #endregion
  }

  public class Errors
  {
    private string _mainErrorCode;

    private SortedSet<string> _errorCodes;
    private string _mainLogFile;
    private string _ixritraLogFile;

    public Errors(string mainErrorCode, SortedSet<string> errorCodes, string mainLogFile, string ixritraLogFile) {
      this._mainErrorCode = mainErrorCode;
      this._errorCodes = errorCodes;
      this._mainLogFile = mainLogFile;
      this._ixritraLogFile = ixritraLogFile;
    }

    public string MainErrorCode {
      get { return _mainErrorCode; }
    }
    public SortedSet<string> ErrorCodes {
      get { return _errorCodes; }
    }
    public string MainLogFile {
      get { return _mainLogFile; }
    }
    public string IxritraLogFile {
      get { return _ixritraLogFile; }
    }
  }
}
