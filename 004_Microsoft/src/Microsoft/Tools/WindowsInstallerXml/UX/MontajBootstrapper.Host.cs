using System.Resources;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;

// Names the class that Burn's managed host (BootstrapperCore.config) creates.
[assembly: BootstrapperApplication(typeof(Microsoft.Tools.WindowsInstallerXml.UX.MontajBootstrapper))]

namespace Microsoft.Tools.WindowsInstallerXml.UX
{
    public partial class MontajBootstrapper
    {
        /// <summary>The translations of the wizard's messages (Resource.resx).</summary>
        public static ResourceManager Resource { get; } = new ResourceManager("MontajBootstrapper.Resource", typeof(MontajBootstrapper).Assembly);
    }
}
