/*
 * Starts mission 0101, skips three info pages and compares two shown states. It checks that
 * traffic moves on from P2 to P3 and that the carrier advances along z. It also checks that dust
 * shows after a low, slow descent.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
	public class WorldTests
	{
		/// <summary>
		/// Reads the carrier's z from "Carrier 0,0,&lt;z&gt; to P2"; the pattern takes digits only,
		/// so z must be zero or above to parse.
		/// </summary>
		static int CarrierZ(string shown) { return int.Parse(Regex.Match(shown, "Carrier 0,0,([0-9]+) to P2").Groups[1].Value); }

		[Fact]
		public void CarrierAndTrafficFollowTheirRoutesAndDustRisesNearTheSea()
		{
			Session s = new Session();
			string start = s.Run("wait 5", "tap MenuMaster.LoadView Campaign", "tap 0101/Play.OnClick", "wait 8", "tap Info.Next", "tap Info.Next", "tap Info.Next", "show");
			Assert.Matches("; Traffic1 -3000,800,[^;]* to P2", start);
			Assert.DoesNotContain("dust", start);
			string later = s.Run("wait 16", "show");
			Assert.Matches("; Traffic1 [^;]* to P3", later);
			Assert.InRange(CarrierZ(later) - CarrierZ(start), 230, 250);			// 15 a second

			// A dive toward the sea, then vertical flight sinking at full rate: below 35 the dust plays
			s = new Session();
			string low = s.Run("wait 5", "tap MenuMaster.LoadView Campaign", "tap 0101/Play.OnClick", "wait 8", "tap Info.Next", "tap Info.Next", "tap Info.Next",
				"key UpArrow down", "wait 4.5", "key UpArrow up", "tap GUI.SetVertical true", "slide Throttle 0", "wait 4", "show");
			Assert.Contains("; dust at", low);
		}
	}
}
