/// <summary>
/// Holds a build date, version and product code as writable static strings.
/// </summary>
public static class BuildInfo {
	public static string BuildDate = "2018/11/21";
	public static string BuildVersion = "23.5";
	public static string ProductCode = "{720B40DA-FF06-445E-AE50-EA2145471210}";
}
