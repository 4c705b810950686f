// Stand-in for the Unity engine (UnityEngine): MasterServer and HostData. The master server is kept in this
// process: it lists the host this peer registered. ipAddress and port are plain settings, never dialled.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class HostData
    {
        public bool useNat;
        public string gameType;
        public string gameName;
        public int connectedPlayers;
        public int playerLimit;
        public string[] ip;
        public int port;
        public bool passwordProtected;
        public string comment;

        internal HostData Copy()
        {
            HostData c = (HostData)MemberwiseClone();
            c.ip = ip == null ? null : (string[])ip.Clone();
            return c;
        }
    }

    public static class MasterServer
    {
        static HostData registered;
        static readonly List<HostData> received = new List<HostData>();
        // Hosts that other peers registered (no other peer runs here: a test registers them).
        public static readonly List<HostData> OtherHosts = new List<HostData>();

        public static string ipAddress;
        public static int port;
        public static bool dedicatedServer;

        internal static void ResetState()
        {
            registered = null;
            received.Clear();
            OtherHosts.Clear();
            ipAddress = "";
            port = 0;
            dedicatedServer = false;
        }

        // Registers (or updates) this peer's host, which must be a server, as in Unity.
        public static void RegisterHost(string gameTypeName, string gameName, string comment)
        {
            if (!Network.isServer)
            {
                Debug.LogError("It's not possible to register a host until it is running as a server.");
                return;
            }
            registered = new HostData
            {
                gameType = gameTypeName,
                gameName = gameName,
                comment = comment,
                ip = new[] { Network.player.ipAddress },
                port = Network.player.port,
                useNat = Network.useNat,
                connectedPlayers = Network.connections.Length + 1,
                playerLimit = Network.PlayerLimit,
                passwordProtected = false
            };
        }

        public static void UnregisterHost() { registered = null; }

        // The answer arrives at once: copies of the registered hosts of that game type.
        public static void RequestHostList(string gameTypeName)
        {
            received.Clear();
            if (registered != null && registered.gameType == gameTypeName) received.Add(registered.Copy());
            foreach (HostData other in OtherHosts) if (other.gameType == gameTypeName) received.Add(other.Copy());
        }

        public static HostData[] PollHostList() { return received.ToArray(); }

        public static void ClearHostList() { received.Clear(); }
    }
}
