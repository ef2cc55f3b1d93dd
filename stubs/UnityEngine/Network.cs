// Stand-in for the engine's networking (Network): one server and one client, two starts on this
// machine, joined by a TCP socket on loopback only. A message is a method name with its arguments
// (strings, ints, floats, bools), one line of text; the receiving side delivers it during its frame
// loop to the methods of that name marked [RPC] on active objects. The connection's events go to
// every active object, as the engine sends them: OnPlayerConnected and OnPlayerDisconnected on the
// server, OnConnectedToServer, OnFailedToConnect and OnDisconnectedFromServer on the client.
using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
	/// <summary>Marks a method that a message from the other start may call.</summary>
	[AttributeUsage(AttributeTargets.Method)]
	public sealed class RPC : Attribute { }

	public enum NetworkConnectionError { NoError, CreateSocketOrThreadFailure, ConnectionFailed }

	public struct NetworkPlayer
	{
		readonly string address;
		internal NetworkPlayer(string address) { this.address = address; }
		public string ipAddress { get { return address ?? IPAddress.Loopback.ToString(); } }
	}

	public static class Network
	{
		static readonly object gate = new object();
		static readonly ConcurrentQueue<object[]> inbox = new ConcurrentQueue<object[]>();
		static TcpListener listener;
		static TcpClient peer;
		static StreamWriter writer;
		static int session;

		public static bool isServer { get; private set; }
		public static bool isClient { get; private set; }
		public static NetworkPlayer player { get { return new NetworkPlayer(null); } }
		/// <summary>The other start, once joined: the client on the server, the server on the client.</summary>
		public static NetworkPlayer[] connections
		{
			get
			{
				lock (gate)
					return peer == null ? new NetworkPlayer[0] : new[] { new NetworkPlayer(((IPEndPoint)peer.Client.RemoteEndPoint).Address.ToString()) };
			}
		}

		/// <summary>Waits on this machine's loopback for one client at a time.</summary>
		public static NetworkConnectionError InitializeServer(int connections, int listenPort)
		{
			Disconnect();
			TcpListener l = new TcpListener(IPAddress.Loopback, listenPort);
			try { l.Start(); }
			catch (SocketException e)
			{
				Debug.Log("network: " + e.Message);
				return NetworkConnectionError.CreateSocketOrThreadFailure;
			}
			int s;
			lock (gate) { listener = l; s = ++session; }
			isServer = true;
			Background(() =>
			{
				while (true)
				{
					TcpClient c;
					try { c = l.AcceptTcpClient(); }
					catch (Exception) { return; }
					lock (gate)
					{
						if (s != session || peer != null) { c.Close(); continue; }
						Join(c);
					}
					inbox.Enqueue(new object[] { s, "OnPlayerConnected", Network.connections[0] });
					Read(c, s, "OnPlayerDisconnected");
				}
			});
			return NetworkConnectionError.NoError;
		}

		/// <summary>Tries to join the server at address (a loopback address of this machine) and port; the outcome comes as OnConnectedToServer or OnFailedToConnect.</summary>
		public static NetworkConnectionError Connect(string address, int remotePort)
		{
			Disconnect();
			IPAddress ip;
			try { ip = Dns.GetHostAddresses(address).FirstOrDefault(IPAddress.IsLoopback); }
			catch (SocketException) { ip = null; }
			if (ip == null)
			{
				Debug.Log("network: " + address + " is not this machine");
				return NetworkConnectionError.ConnectionFailed;
			}
			int s;
			lock (gate) s = ++session;
			Background(() =>
			{
				TcpClient c = new TcpClient(ip.AddressFamily);
				try { c.Connect(ip, remotePort); }
				catch (SocketException)
				{
					c.Close();
					inbox.Enqueue(new object[] { s, "OnFailedToConnect", NetworkConnectionError.ConnectionFailed });
					return;
				}
				lock (gate)
				{
					if (s != session) { c.Close(); return; }
					Join(c);
				}
				inbox.Enqueue(new object[] { s, "OnConnectedToServer", null });
				Read(c, s, "OnDisconnectedFromServer");
			});
			return NetworkConnectionError.NoError;
		}

		/// <summary>Closes the connection and stops waiting for one.</summary>
		public static void Disconnect()
		{
			lock (gate)
			{
				session++;
				listener?.Stop();
				peer?.Close();
				listener = null;
				peer = null;
				writer = null;
			}
			isServer = false;
			isClient = false;
		}

		/// <summary>Sends a call of method with args to the other start, if joined.</summary>
		public static void RPC(string method, params object[] args)
		{
			string line = string.Join("\t", new[] { method }.Concat(args.Select(Encode)));
			lock (gate)
			{
				if (writer == null) return;
				try { writer.WriteLine(line); }
				catch (IOException) { }
			}
		}

		/// <summary>The frame loop's part: delivers the events and messages that have come in.</summary>
		internal static void Deliver()
		{
			while (inbox.TryDequeue(out object[] m))
			{
				if ((int)m[0] != session) continue;
				string name = (string)m[1];
				if (name == "OnConnectedToServer") isClient = true;
				if (name == "OnDisconnectedFromServer") isClient = false;
				if (m.Length > 3) Call(name, (string[])m[3]);
				else
					foreach (GameObject g in Engine.Live())
						foreach (Component c in g.components.ToArray())
							if (c is MonoBehaviour && !c.destroyed && g.activeInHierarchy) Engine.Call(c, name, m[2]);
			}
		}

		static void Call(string name, string[] args)
		{
			foreach (GameObject g in Engine.Live())
				foreach (Component c in g.components.ToArray())
				{
					if (!(c is MonoBehaviour) || c.destroyed || !g.activeInHierarchy) continue;
					MethodInfo method = c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
						.FirstOrDefault(x => x.Name == name && x.GetCustomAttribute<RPC>() != null && x.GetParameters().Length == args.Length);
					if (method == null) continue;
					object[] values = method.GetParameters().Select((p, i) => Decode(args[i], p.ParameterType)).ToArray();
					try { method.Invoke(c, values); }
					catch (TargetInvocationException e)
					{
						Engine.Print("exception: " + e.InnerException.GetType().Name + ": " + e.InnerException.Message + " in " + c.GetType().Name + "." + name + "\n" + e.InnerException.StackTrace);
					}
				}
		}

		static void Join(TcpClient c)
		{
			peer = c;
			writer = new StreamWriter(c.GetStream()) { AutoFlush = true, NewLine = "\n" };
		}

		static void Read(TcpClient c, int s, string endEvent)
		{
			try
			{
				StreamReader reader = new StreamReader(c.GetStream());
				string line;
				while ((line = reader.ReadLine()) != null)
				{
					string[] parts = line.Split('\t');
					inbox.Enqueue(new object[] { s, parts[0], null, parts.Skip(1).ToArray() });
				}
			}
			catch (Exception) { }
			lock (gate)
				if (peer == c)
				{
					peer = null;
					writer = null;
				}
			c.Close();
			inbox.Enqueue(new object[] { s, endEvent, new NetworkPlayer(null) });
		}

		static void Background(ThreadStart run)
		{
			new Thread(run) { IsBackground = true }.Start();
		}

		static string Encode(object value)
		{
			return Uri.EscapeDataString(Convert.ToString(value, CultureInfo.InvariantCulture));
		}

		static object Decode(string text, Type type)
		{
			string s = Uri.UnescapeDataString(text);
			return type == typeof(string) ? s : Convert.ChangeType(s, type, CultureInfo.InvariantCulture);
		}
	}
}
