using System.Collections.Generic;
using UIBootstrapper;
using Xunit;

namespace Ixritra.Tests.Installer {
	public class ExtensionsViewModelTests {
		[Fact]
		public void NamesThatDifferOnlyInCaseAreOneExtension() {
			var extensions = new HashSet<ExtensionsViewModel> { new ExtensionsViewModel("Gravity"), new ExtensionsViewModel("GRAVITY") };
			Assert.Single(extensions);
		}
	}
}
