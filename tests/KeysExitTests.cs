/*
 * Checks that the Keys help view opens from the Controls slider and goes back to Settings, and
 * that Exit asks first.
 */
using Xunit;

namespace Tests
{
	public class KeysExitTests
	{
		[Fact]
		public void KeysHelpAndBackThenExitAsksAndQuits()
		{
			Session s = new Session();
			s.Run("wait 5", "tap Home/Settings.OnClick", "tap Tabs/Controls.OnClick", "wait 1");
			Assert.Contains("view: Keys", s.Run("slide Keys 1"));
			Assert.Contains("view: Settings", s.Run("tap Keys/Home.OnClick"));

			s.Run("tap Settings/Home.OnClick", "tap Home/Exit.OnClick");
			Assert.Contains("view: Home", s.Run("tap Exit/Back.OnClick"));
			// Back from the Exit question returns Home without ending the session; only the second
			// Exit tap quits.
			Assert.False(s.Ended);
			s.Run("tap Home/Exit.OnClick", "tap Exit/Exit.OnClick");
			Assert.True(s.Ended);
		}
	}
}
