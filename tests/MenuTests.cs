/*
 * Checks that the intro view plays before the menu scene loads, and that after five seconds the
 * menu opens on Home with Campaign offered.
 */
using Xunit;

namespace Tests
{
	public class MenuTests
	{
		[Fact]
		public void IntroPlaysThenMenuOpensOnHome()
		{
			Session s = new Session();
			string intro = s.Run("wait 1", "show");
			Assert.Contains("view: Intro", intro);
			Assert.DoesNotContain("scene: menu", intro);
			string menu = s.Run("wait 4", "show");
			Assert.Contains("scene: menu", menu);
			Assert.Contains("view: Home", menu);
			Assert.Contains("Home/Campaign: [Campaign]", menu);
		}
	}
}
