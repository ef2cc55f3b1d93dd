using Xunit;

namespace Tests
{
	public class KeysExitTests
	{
		[Fact]
		public void KeysHelpAndBackThenExitAsksAndQuits()
		{
			Session s = new Session();
			s.Run("wait 5", "tap MenuMaster.LoadView Settings", "tap Settings.Controls", "wait 1");
			string keys = s.Run("slide Keys 1", "show");
			Assert.Contains("view: Keys", keys);
			Assert.Contains("Keys/Help:", keys);
			Assert.Contains("view: Settings", s.Run("tap Keys.Home"));

			s.Run("tap Settings.Home", "tap MenuMaster.LoadView Exit");
			Assert.Contains("view: Home", s.Run("tap Exit.Back"));
			Assert.False(s.Ended);
			s.Run("tap MenuMaster.LoadView Exit", "tap Exit.Exit");
			Assert.True(s.Ended);
		}
	}
}
