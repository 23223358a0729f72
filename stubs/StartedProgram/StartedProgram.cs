/*
 * Stand-in for programs of the installed product that this suite starts but that can't be had
 * here: geolicense.exe and installresources.exe (run by the upgrade utility) and the product's
 * main program (started by the post-installer's /launchApp). Copied under each of those names,
 * it appends one line to started.log in its own folder: its file name, then each argument,
 * separated by tabs. It does nothing else.
 */
using System;
using System.IO;
using System.Reflection;

public static class StartedProgram {
	static void Main(string[] args) {
		var self = Assembly.GetEntryAssembly().Location;
		var line = Path.GetFileName(self) + (args.Length > 0 ? "\t" + string.Join("\t", args) : "");
		File.AppendAllText(Path.Combine(Path.GetDirectoryName(self), "started.log"), line + Environment.NewLine);
	}
}
