/*
 * Switches the process error mode through SetErrorMode and restores the returned previous mode on
 * Dispose, so it belongs in a using block around calls that could raise system error dialogs.
 */
using System;
using System.Runtime.InteropServices;

namespace MainUtils
{
  public struct ChangeErrorMode : IDisposable
  {
    int m_OldMode;

    public enum ErrorModes : int {
      Default = 0x0,
      FailCriticalErrors = 0x0001,
      NoGpFaultErrorBox = 0x0002,
      NoAlignmentFaultExcept = 0x0004,
      NoOpenFileErrorBox = 0x8000,
    }

    [DllImport("kernel32.dll")]
    static extern int SetErrorMode(int mode);

    public ChangeErrorMode(ErrorModes mode) {
      m_OldMode = SetErrorMode((int)mode);
    }

    void IDisposable.Dispose() {
      SetErrorMode(m_OldMode);
    }
  }
}
