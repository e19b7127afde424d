/*
 * Checks that InitializeResources succeeds, that the icon list ends up with at least two images,
 * and that the application icons and the delete image are no longer the default ones.
 */
using Pelmevia.Resources;
using Xunit;

namespace Pelmevia.Tests
{
	public class ResourceTests
	{
		[Fact]
		public void InitializeResourcesLoadsTheApplicationIconsFromTheEmbeddedSet()
		{
			Assert.True(WtResourceInternal.InitializeResources());
			Assert.True(WtIcons.WtIconList.Images.Count >= 2);
			Assert.NotSame(WtResourceInternal.m_iconDefault, WtIcons.App);
			Assert.NotSame(WtResourceInternal.m_iconDefault, WtIcons.Rx_App);
			Assert.NotSame(WtResourceInternal.m_iDefault, WtImages.delete);
		}
	}
}
