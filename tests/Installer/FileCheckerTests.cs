using System;
using System.Diagnostics;
using System.IO;
using MainUtils;
using Xunit;

namespace Ixritra.Tests.Installer {
	public class FileCheckerTests {
		/// <summary>Starts a copy of sleep under the given name; the suite's program names come from the hidden-string stand-in.</summary>
		static Process StartAs(TestFolder dir, string folder, int nameId) {
			var program = Path.Combine(dir.Path, folder, labelsupport.str(nameId));
			Directory.CreateDirectory(Path.GetDirectoryName(program));
			File.Copy("/bin/sleep", program);
			return Process.Start(new ProcessStartInfo(program, "30") { UseShellExecute = false });
		}

		[Fact]
		public void RunningProgramsUnderTheFolderAreReportedOrClosed() {
			using (var dir = new TestFolder()) {
				var reported = StartAs(dir, "bin", 1544825946);   // a program the user must close
				var closable = StartAs(dir, "bin", 1544825445);   // a program the check may close
				var elsewhere = StartAs(dir, "other", 1544826261);
				try {
					var open = FileChecker.GetRunningProcesses(Path.Combine(dir.Path, "install"), "bin", false, false);
					Assert.Empty(open);
					Assert.False(closable.HasExited);

					// Without the helper, the check that must not kill reports what it would close.
					open = FileChecker.GetRunningProcessesWithoutKill(Path.Combine(dir.Path, "bin"));
					Assert.Contains(labelsupport.str(1544825983), open);
					Assert.False(closable.WaitForExit(1000));

					open = FileChecker.GetRunningProcesses(dir.Path, "bin", false, true);
					Assert.Equal(new[] { labelsupport.str(1544825983) }, open);
					Assert.True(closable.WaitForExit(10000));
					Assert.False(reported.HasExited);
					Assert.False(elsewhere.HasExited);
				} finally {
					foreach (var p in new[] { reported, closable, elsewhere })
						if (!p.HasExited) p.Kill();
				}
			}
		}
	}
}
