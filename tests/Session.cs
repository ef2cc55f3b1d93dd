using System;
using System.IO;
using Host;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>A run of the start, as the README's commands drive it, with saved settings of its own.</summary>
	public class Session
	{
		readonly StringWriter output = new StringWriter();
		Commands commands;
		public readonly string Prefs;

		public Session(string prefs = null)
		{
			Prefs = prefs ?? Path.Combine(Path.GetTempPath(), "flightgame-test-" + Guid.NewGuid().ToString("N"), "prefs.txt");
			// A new start's view, with no remote joined, which an earlier test may have changed
			Master.CameraView = 0;
			Master.RemoteControlled = false;
			Network.Disconnect();
			commands = Commands.Begin(output, Prefs);
		}

		/// <summary>Runs the command lines and gives back what the game printed meanwhile.</summary>
		public string Run(params string[] lines)
		{
			int from = output.GetStringBuilder().Length;
			foreach (string line in lines) commands.Run(line);
			string printed = output.ToString().Substring(from);
			Assert.False(printed.Contains("exception:"), printed);
			return printed;
		}

		/// <summary>A new start on the same saved settings.</summary>
		public Session Restart() { return new Session(Prefs); }

		public bool Ended { get { return commands.Ended; } }

		/// <summary>Puts the flying aircraft at a point, heading for another, at the speed given: a long flight cut short.</summary>
		public void FlyAt(Vector3 from, Vector3 to, float speed)
		{
			Aircraft a = Level.ActiveLevel.ActiveAircraft;
			a.SetPosition(from);
			a.transform.rotation = Quaternion.LookRotation(to - from);
			a.rigidbody.velocity = a.transform.forward * speed;
			a.Velocita = speed;
		}

		/// <summary>Sets the flying aircraft on the carrier's deck (z from its middle, over the wires by default, height above it), along the ship, at the speed given over the ship's.</summary>
		public void OnDeck(float speed, float z = -100, float height = 0)
		{
			Aircraft a = Level.ActiveLevel.ActiveAircraft;
			Transform ship = a.goCarrierShip.transform;
			a.SetPosition(ship.TransformPoint(new Vector3(0, a.goCarrier.GetComponent<Carrier>().DeckHeight + height, z)));
			a.transform.rotation = ship.rotation;
			a.rigidbody.velocity = ship.forward * speed + a.goCarrier.rigidbody.velocity;
			a.Velocita = speed;
		}
	}
}
