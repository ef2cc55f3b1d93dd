using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace Tests
{
	/// <summary>Job 18: two starts on this machine, each a process of the built start, joined on loopback by the port their settings name.</summary>
	public class RemoteTests : IDisposable
	{
		/// <summary>A start in a process of its own, fed commands, its printed lines collected.</summary>
		class Start
		{
			public readonly Process Process;
			readonly List<string> lines = new List<string>();
			int mark;

			public Start(string settings)
			{
				string prefs = Path.Combine(Path.GetTempPath(), "flightgame-test-" + Guid.NewGuid().ToString("N") + ".txt");
				File.WriteAllText(prefs, settings);
				ProcessStartInfo info = new ProcessStartInfo("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true, UseShellExecute = false };
				info.ArgumentList.Add(typeof(Host.Commands).Assembly.Location);
				info.Environment["GAME_PREFS"] = prefs;
				Process = Process.Start(info);
				Process.OutputDataReceived += (s, e) => { if (e.Data != null) lock (lines) lines.Add(e.Data); };
				Process.BeginOutputReadLine();
			}

			public void Send(params string[] commands)
			{
				foreach (string c in commands) Process.StandardInput.WriteLine(c);
				Process.StandardInput.Flush();
			}

			/// <summary>The lines printed since the last call.</summary>
			public string Take()
			{
				lock (lines)
				{
					string text = string.Join("\n", lines.Skip(mark));
					mark = lines.Count;
					return text;
				}
			}

			public string All { get { lock (lines) return string.Join("\n", lines); } }
		}

		readonly Start server, client;

		public RemoteTests()
		{
			int port = 30000 + Environment.ProcessId % 20000;
			server = new Start("NetworkPort\tint\t" + port + "\n");
			client = new Start("NetworkPort\tint\t" + port + "\nNetworkServer\tstring\tlocalhost\n");
		}

		/// <summary>Runs both games on, a little at a time, until each text has been printed by its start (asked to show its screen each time, if show); then gives what it printed.</summary>
		string Until(Start start, params string[] texts) { return Until(start, false, texts); }

		string Until(Start start, bool show, params string[] texts)
		{
			string seen = "";
			DateTime deadline = DateTime.Now.AddSeconds(30);
			while (texts.Any(t => !seen.Contains(t)))
			{
				Assert.True(DateTime.Now < deadline, "not printed: " + string.Join(", ", texts.Where(t => !seen.Contains(t))) + "\n" + seen);
				server.Send("wait 0.1");
				client.Send("wait 0.1");
				if (show) start.Send("show");
				Thread.Sleep(50);
				seen += start.Take() + "\n";
			}
			return seen;
		}

		/// <summary>The game screen waits in its Server view, the remote finds it from its Remote view.</summary>
		void Connect()
		{
			server.Send("wait 5", "tap MenuMaster.LoadView Settings", "tap Tabs/Server.OnClick");
			Until(server, "view: Server");
			client.Send("wait 5", "tap MenuMaster.LoadView Settings", "tap Tabs/Remote.OnClick");
			Until(client, true, "Connected to ", "view: Home");
			Until(server, true, "Controller connected: ");
		}

		[Fact]
		public void TheRemoteFindsTheGameAndDrivesIt()
		{
			Connect();
			client.Send("tap MenuMaster.LoadView Campaign", "tap 0101/Play.OnClick", "wait 8");
			Until(server, "remote: level 0101", "scene: scene1", "view: Info");
			Until(client, "view: StartRemote");
			client.Send("tap StartRemote.StartLevel");
			Until(server, "remote: SetResumed", "view: InGame");
			Until(client, "view: InGame");

			client.Send("key Return");
			Until(server, "remote: SetPaused", "view: Pause");
			Until(client, "view: PauseRemote");
			client.Send("tap PauseRemote.Exit");
			Until(server, "remote: end", "view: End");
			Until(client, "view: EndRemote");

			client.Send("tap EndRemote.Replay");
			Until(server, "remote: replay", "view: Replay");
			Until(client, "view: ReplayRemote");
			client.Send("tap ReplayRemote.PlayPause", "tap ReplayRemote.View", "tap ReplayRemote.Restart", "tap ReplayRemote.Back");
			Until(server, "replay play/pause", "replay view", "replay restart", "replay back");

			Assert.DoesNotContain("exception:", server.All + client.All);
		}

		/// <summary>On the catapult of free flight 0127 the screen's power takes and holds what the remote's held throttle gives, which the screen's own slider would pull back; the remote's launch button launches.</summary>
		[Fact]
		public void TheRemotesThrottleHoldsAndItsLaunchLeavesTheCatapult()
		{
			Connect();
			client.Send("tap MenuMaster.LoadView Campaign", "tap FreeFlights.OnClick", "tap 0127/Play.OnClick", "wait 8");
			Until(server, true, "remote: level 0127", "aircraft: LANCIOPRONTO, speed 0, altitude 2, power 0.60");
			Until(client, "view: InGame");
			client.Send("press Throttle", "slide Throttle 0.3");
			Until(server, true, "power 0.30");
			client.Send("slide Throttle 0.95");
			Until(server, true, "power 0.95");
			client.Send("wait 2", "tap LaunchButton.OnClick");
			string held = Until(server, true, "remote: Launch", "aircraft: INVOLO");
			Assert.DoesNotMatch(@"power 0\.([0-8]|9[0-4])", held);
			Assert.DoesNotContain("exception:", server.All + client.All);
		}

		public void Dispose()
		{
			foreach (Start s in new[] { server, client })
			{
				s.Send("quit");
				if (!s.Process.WaitForExit(10000)) s.Process.Kill();
				s.Process.Dispose();
			}
		}
	}
}
