/*
 * Starts mission boxes and reads the "world:" line that show prints. It checks each box's time of
 * day, lights, rain and wind, and that a wind set in prefs changes where the aircraft ends up.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class WeatherTests
	{
		/// <summary>
		/// Opens the campaign, picks the tab, starts the box and waits 28 seconds in all before
		/// showing.
		/// </summary>
		static string Play(Session s, string tab, string box)
		{
			return s.Run("wait 5", "tap MenuMaster.LoadView Campaign", "tap " + tab + ".OnClick", "tap " + box + "/Play.OnClick", "wait 8", "wait 20", "show");
		}

		[Fact]
		public void BoxesLoadTheirWeatherAndTheWindMovesTheAircraft()
		{
			Assert.Matches("world: NIGHT, lights on, [0-9]+ clouds, wind 0.0", Play(new Session(), "Challenges", "0116"));
			Assert.Matches("world: OVERCAST, lights off, rain, [0-9]+ clouds, wind 8.0 from 30", Play(new Session(), "Challenges", "0117"));

			// The same free flight, calm and then windy: only the wind tells the flights apart
			string[] flights = new string[2];
			for (int wind = 0; wind < 2; wind++)
			{
				Session s = new Session();
				// Set on the new session before Play loads the box; values 0 and 1 lead to the
				// wind 0.0 and wind 20.0 expected below.
				PlayerPrefs.SetFloat("weatherwind", wind);
				PlayerPrefs.SetString("weathertime", "dawn");
				flights[wind] = Regex.Match(Play(s, "FreeFlights", "0125"), "world: .*").Value;
			}
			Assert.Matches("world: DAWN, lights off, [0-9]+ clouds, wind 0.0", flights[0]);
			Assert.Matches("world: DAWN, lights off, [0-9]+ clouds, wind 20.0", flights[1]);
			// Only the aircraft part of the world line, up to the next semicolon, is compared.
			Assert.NotEqual(Regex.Match(flights[0], "aircraft [^;]*").Value, Regex.Match(flights[1], "aircraft [^;]*").Value);
		}
	}
}
