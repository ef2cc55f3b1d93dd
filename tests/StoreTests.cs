/*
 * Exercises the store view. It counts Buy and Open buttons in the shown text and checks that
 * buying leaves the available scenarios unchanged. It checks that owned scenarios drop their packs
 * from the offers. It also checks that a locked mission box starts neither by tap nor by a
 * LoadLevel line sent over TCP to the server view.
 */
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class StoreTests
	{
		/// <summary>
		/// Counts literal occurrences; Regex.Escape keeps the brackets in "/Buy: [Buy]" from being
		/// read as a character class.
		/// </summary>
		static int Count(string text, string part) { return Regex.Matches(text, Regex.Escape(part)).Count; }

		[Fact]
		public void StoreOffersThePacksBuyingAnswersUnpaidAndMoreGamesOpenLinks()
		{
			Session s = new Session();
			string store = s.Run("wait 5", "tap MenuMaster.LoadView More", "wait 1", "show");
			Assert.Equal(7, Count(store, "/Buy: [Buy]"));
			Assert.Contains("Grid/Arctic/Title: \"Arctic scenario\"", store);
			Assert.Contains("Grid/RailwayRefinerySubmarinesArctic/Title: \"All scenarios\"", store);

			string bought = s.Run("tap Refinery/Buy.OnClick", "wait 1");
			Assert.DoesNotContain("scene:", bought);
			// After tapping Buy, no scene loads and only Carrier stays available: the purchase is
			// answered unpaid.
			Assert.Equal(new[] { "Carrier" }, Master.ScenariosAvailable.Select(a => a.ID));

			string games = s.Run("tap More.More", "wait 1", "show");
			Assert.Equal(5, Count(games, "/Open: [Open]"));
			Assert.Contains("url: https://", s.Run("tap Open.OnClick"));
			Assert.Contains("view: Home", s.Run("tap More.Back"));

			// From a scenario for sale, its pack first; Back returns to the campaign, still locked
			string offered = s.Run("tap MenuMaster.LoadView Campaign", "tap NextScenario.OnClick", "tap BuyScenario.OnClick", "wait 1", "show");
			Assert.Equal(3, Count(offered, "/Buy: [Buy]"));
			Assert.Contains("Grid/Railway/Title: \"Railway scenario\"", offered);
			string back = s.Run("tap Buy.OnClick", "tap More.Back", "show");
			Assert.Contains("view: Campaign", back);
			Assert.Contains("Grid/0201/Play: [Play] disabled", back);

			// Restoring purchases prints nothing but the settings view line and adds no scenario.
			Assert.Equal("", s.Run("tap MenuMaster.LoadView Settings", "tap Settings.System", "wait 1", "slide RestorePurchases 1").Replace("view: Settings\n", ""));
			Assert.Single(Master.ScenariosAvailable);
		}

		[Fact]
		public void OwnedScenariosAreNotOffered()
		{
			Session s = new Session();
			s.Run("wait 5");
			// Owning Railway is set up by adding it to ScenariosAvailable; the offers drop from
			// seven to five, with its own pack and the Railway and Refinery pack gone.
			Master.ScenariosAvailable.Add(Master.Scenarios.First(a => a.ID == "Railway"));
			string store = s.Run("tap MenuMaster.LoadView More", "wait 1", "show");
			Assert.DoesNotContain("Railway scenario", store);
			Assert.DoesNotContain("Railway and Refinery", store);
			Assert.Equal(5, Count(store, "/Buy: [Buy]"));
		}
	
		[Fact]
		public void ALockedBoxStartsByNoTapNorRemoteMessage()
		{
			Session s = new Session();
			string taps = s.Run("wait 5", "tap MenuMaster.LoadView Campaign", "tap NextScenario.OnClick", "tap 0201.Play", "tap 0201/Play.OnClick", "wait 10");
			// Carriage returns are stripped so the match holds where lines end in \r\n.
			Assert.Contains("disabled: 0201\n", taps.Replace("\r", ""));
			Assert.DoesNotContain("scene: scene", taps);

			// The game screen waits; a message on loopback asks for the locked box, then for the open one
			Directory.CreateDirectory(Path.GetDirectoryName(s.Prefs));
			// The port stays between 30001 and 50000. For example, process id 45000 gives 30000 +
			// 5000 + 1 = 35001. The restart then reads the port from this prefs file.
			File.WriteAllText(s.Prefs, "NetworkPort\tint\t" + (30000 + System.Environment.ProcessId % 20000 + 1) + "\n");
			s = s.Restart();
			s.Run("wait 5", "tap MenuMaster.LoadView Server", "wait 1");
			using (TcpClient remote = new TcpClient("localhost", PlayerPrefs.GetInt("NetworkPort")))
			using (StreamWriter w = new StreamWriter(remote.GetStream()) { AutoFlush = true })
			{
				w.Write("LoadLevel\t0304\tSH60B\tscene3\n");
				// The pause gives the message time to arrive before the game's next wait runs.
				System.Threading.Thread.Sleep(500);
				Assert.DoesNotContain("scene: scene", s.Run("wait 2"));
				w.Write("LoadLevel\t0101\tSH60B\tscene3\n");
				System.Threading.Thread.Sleep(500);
				Assert.Contains("scene: scene1", s.Run("wait 2"));
			}
		}
}
}
