using System;
using System.IO;
using System.Reflection;

// The post-installer tests change the process's current folder: no test runs beside another.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Ixritra.Tests {
	/// <summary>A scratch folder for one test, deleted afterwards.</summary>
	public sealed class TestFolder : IDisposable {
		public readonly string Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "ixritra-test-" + Guid.NewGuid().ToString("N"));

		public TestFolder() { Directory.CreateDirectory(Path); }

		public string Make(params string[] parts) {
			var path = System.IO.Path.Combine(Path, System.IO.Path.Combine(parts));
			Directory.CreateDirectory(System.IO.Path.GetDirectoryName(path));
			File.WriteAllText(path, "");
			return path;
		}

		/// <summary>Copies the StartedProgram stand-in to the given place under the given name.</summary>
		public void PlaceStartedProgram(params string[] parts) {
			var target = System.IO.Path.Combine(Path, System.IO.Path.Combine(parts));
			Directory.CreateDirectory(System.IO.Path.GetDirectoryName(target));
			File.Copy(typeof(StartedProgram).Assembly.Location, target, true);
		}

		public static void RunMain(Assembly assembly, string typeName, params string[] args) {
			var main = assembly.GetType(typeName, true).GetMethod("Main", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
			main.Invoke(null, new object[] { args });
		}

		public void Dispose() {
			try { Directory.Delete(Path, true); } catch (IOException) { }
		}
	}
}
