// Stand-in for the engine's networking (Network): this start is neither a server nor a client
// until remote play joins two starts on this machine.
namespace UnityEngine
{
	public struct NetworkPlayer
	{
		public string ipAddress { get { return "127.0.0.1"; } }
	}

	public static class Network
	{
		public static bool isServer { get; internal set; }
		public static bool isClient { get; internal set; }
		public static NetworkPlayer player { get { return new NetworkPlayer(); } }
	}
}
