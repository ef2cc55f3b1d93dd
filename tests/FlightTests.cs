using UnityEngine;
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
			// The flaps slider runs inverted: 0.2 is in 25's band, up to 0.875 of the travel
			Assert.Contains("flaps 25,", s.Run("slide Flaps 0.2", "wait 4", "show"));
		}

		[Fact]
		public void DeckTouchDownBelowTheCarrierLandingSpeedLandsAboveItCrashes()
		{
			Session s = Start("0126");
			s.Run("tap Gear.OnClick", "wait 6");
			s.OnDeck(60);
			Assert.Contains("aircraft: LANCIOPRONTO", s.Run("wait 0.2", "show"));

			// In vertical mode, sinking onto the deck's middle at the ship's speed: held on the moving deck and parked
			s = Start("0126");
			s.Run("tap Gear.OnClick", "tap Vertical.OnClick", "press Throttle", "slide Throttle 0.3", "wait 6");
			s.OnDeck(0, 0, 3);
			Assert.Contains("aircraft: LANCIOPRONTO", s.Run("wait 3", "show"));

			s = Start("0126");
			s.Run("tap Gear.OnClick", "wait 6");
			s.OnDeck(95);
			string crash = s.Run("wait 3", "show");
			Assert.Matches("log: Collisione (over_)?ponte", crash);
			Assert.Contains("view: End", crash);
		}

		[Fact]
		public void VerticalModeHoldsItUpSlowAndSetsItDownUnderItsLimitOutOfItItStalls()
		{
			Session s = Start("0125");
			// Slow, out of vertical mode: the wing stalls and it falls
			s.FlyAt(new Vector3(0, 300, 0), new Vector3(0, 300, 100), 20);
			string stalled = s.Run("press Throttle", "slide Throttle 0.5", "wait 3", "show");
			Assert.Matches("aircraft: INVOLO, speed [0-5]?[0-9], altitude 2[0-8][0-9], .*, stall", stalled);
			// The rotor holds it up at any speed: hovering, then moving slowly with the stick
			string hover = s.Run("tap Vertical.OnClick", "wait 8", "show");
			Assert.Matches("aircraft: INVOLO, speed [0-2], altitude 2[0-9][0-9], .*, vertical", hover);
			Assert.DoesNotContain(", stall", hover);
			Assert.Matches("aircraft: INVOLO, speed [4-9], .*, vertical", s.Run("key UpArrow down", "wait 8", "key UpArrow up", "show"));

			// Over LND1, gear down, sinking at 4: down on the zone; up again, then down at 10: crashed
			Vector3 l = GameObject.Find("LND1").transform.position;
			s.FlyAt(l + new Vector3(0, 30, 0), l + new Vector3(0, 30, 10), 0);
			string down = s.Run("tap Gear.OnClick", "wait 6", "slide Throttle 0.3", "wait 12", "show");
			Assert.Contains("log: LND1", down);
			Assert.Contains("aircraft: ATERRA, speed 0", down);
			Assert.Contains("log: UpdateDecollo", s.Run("slide Throttle 1", "wait 5"));
			string fast = s.Run("slide Throttle 0", "wait 10", "show");
			Assert.Contains("log: Collisione terrain", fast);
			Assert.Contains("aircraft: ESPLOSO", fast);
		}
	}
}
