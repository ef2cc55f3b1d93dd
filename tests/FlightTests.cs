using Xunit;

namespace Tests
{
	public class FlightTests
	{
		static Session Start(string box)
		{
			Session s = new Session();
			s.Run("wait 5", "tap MenuMaster.LoadView Campaign", "tap FreeFlights.OnClick", "tap " + box + "/Play.OnClick", "wait 8");
			return s;
		}

		[Fact]
		public void LaunchFromTheCarrierThenFlyTooSlowlyToStall()
		{
			Session s = Start("0127");
			string ready = s.Run("show");
			Assert.Contains("aircraft: LANCIOPRONTO", ready);
			Assert.Contains("LaunchButton: [Launch]", ready);
			string flying = s.Run("tap LaunchButton.OnClick", "wait 5", "show");
			Assert.Matches("aircraft: INVOLO, speed (8|9)[0-9], altitude [2-9][0-9]", flying);
			Assert.DoesNotContain("LaunchButton", flying);
			Assert.Matches("fuel 9[0-9],", flying);
			string slow = s.Run("slide Throttle 0", "slide Airbrake 1", "key DownArrow down", "wait 1.5", "key DownArrow up", "wait 1.5", "show");
			Assert.Contains("airbrake 1.00", slow);
			Assert.Contains(", stall", slow);
			Assert.Contains("Controls/Stall: sprite stall", slow);
		}

		[Fact]
		public void GearTakesItsTimeAndItsSwitchShowsIt()
		{
			Session s = Start("0125");
			string moving = s.Run("tap Gear.OnClick", "wait 4.5", "show");
			Assert.Contains("gear TODOWN", moving);
			Assert.Contains("Controls/Gear: sprite switch_on", moving);
			Assert.Contains("Gear/GearMoving: sprite gear_moving", moving);
			Assert.Contains("gear DOWN", s.Run("wait 1", "show"));
			string shown = s.Run("wait 2", "show");
			Assert.Contains("Gear/GearDown: sprite gear_down", shown);
			Assert.DoesNotContain("GearMoving", shown);
		}

		[Fact]
		public void DeckTouchDownBelowTheCarrierLandingSpeedLandsAboveItCrashes()
		{
			Session s = Start("0126");
			s.Run("tap Gear.OnClick", "wait 6");
			s.OnDeck(60);
			Assert.Contains("aircraft: LANCIOPRONTO", s.Run("wait 0.2", "show"));

			s = Start("0126");
			s.Run("tap Gear.OnClick", "wait 6");
			s.OnDeck(95);
			string crash = s.Run("wait 3", "show");
			Assert.Contains("log: Collisione ponte", crash);
			Assert.Contains("view: End", crash);
		}
	}
}
