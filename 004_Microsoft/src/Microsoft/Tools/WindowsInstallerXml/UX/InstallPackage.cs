/*
 * Pairs a package name with a byte count, both public fields the constructor sets.
 */
namespace Microsoft.Tools.WindowsInstallerXml.UX
{
    public class InstallPackage
    {
        public string name;
        public int bytes;

        public InstallPackage(string name, int bytes)
        {
            this.name = name;
            this.bytes = bytes;
        }
    }
}
