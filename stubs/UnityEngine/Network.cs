// Stand-in for the Unity engine (UnityEngine): the legacy network (Network, NetworkPlayer, NetworkViewID,
// NetworkMessageInfo, RPCMode, [RPC], NetworkConnectionError, NetworkDisconnection). Plain and one peer per
// process: InitializeServer makes this peer the server, there are never any connections, Connect always fails.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.StandIn;

namespace UnityEngine
{
    public enum RPCMode { Server = 0, Others = 1, All = 2 }

    public enum NetworkConnectionError
    {
        NoError = 0,
        ConnectionFailed = 15,
        TooManyConnectedPlayers = 18,
        InvalidPassword = 23
    }

    public enum NetworkDisconnection { LostConnection = 20, Disconnected = 19 }

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class RPC : Attribute { }

    // A peer by index: 0 is the server, -1 "no peer" (Network.player while not connected). A new NetworkPlayer()
    // is index 0, so it equals the server's own player (the single-player AI's PlayerInfo relies on that).
    public struct NetworkPlayer
    {
        internal int index;

        internal NetworkPlayer(int index) { this.index = index; }

        bool IsMe { get { return index == Network.player.index; } }
        public string ipAddress { get { return IsMe ? Network.LocalAddress : "0.0.0.0"; } }
        public int port { get { return IsMe ? Network.ListenPort : 0; } }
        public string externalIP { get { return IsMe ? Network.LocalAddress : "0.0.0.0"; } }

        public static bool operator ==(NetworkPlayer a, NetworkPlayer b) { return a.index == b.index; }
        public static bool operator !=(NetworkPlayer a, NetworkPlayer b) { return a.index != b.index; }
        public override bool Equals(object o) { return o is NetworkPlayer p && p.index == index; }
        public override int GetHashCode() { return index; }
        public override string ToString() { return index.ToString(); }
    }

    public struct NetworkViewID
    {
        internal int id;

        internal NetworkViewID(int id) { this.id = id; }

        public override bool Equals(object o) { return o is NetworkViewID v && v.id == id; }
        public override int GetHashCode() { return id; }
        public override string ToString() { return "AllocatedID: " + id; }
    }

    // What an RPC receiver with a trailing NetworkMessageInfo parameter gets.
    public struct NetworkMessageInfo
    {
        NetworkPlayer senderPlayer;
        NetworkView view;
        double time;

        internal NetworkMessageInfo(NetworkPlayer sender, NetworkView view, double time)
        {
            senderPlayer = sender;
            this.view = view;
            this.time = time;
        }

        public NetworkPlayer sender { get { return senderPlayer; } }
        public NetworkView networkView { get { return view; } }
        public double timestamp { get { return time; } }
    }

    public static class Network
    {
        internal const string LocalAddress = "127.0.0.1";
        const int DefaultPort = 25000;

        static bool server;
        static int listenPort;
        static int maxConnections;
        static int nextViewId;
        static int levelPrefix;
        static int pendingConnectFailures;
        static readonly Dictionary<int, bool> sendingGroups = new Dictionary<int, bool>();
        static readonly Dictionary<(int, int), bool> sendingToPlayer = new Dictionary<(int, int), bool>();
        static readonly Dictionary<(int, int), bool> receivingFromPlayer = new Dictionary<(int, int), bool>();
        static readonly NetworkPlayer[] none = new NetworkPlayer[0];

        public static bool useNat;
        public static string natFacilitatorIP;
        public static int natFacilitatorPort;
        public static bool isMessageQueueRunning;

        static Network() { ResetState(); }

        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Init()
        {
            Engine.FrameEnd += AnswerConnects;
            Engine.OnReset += ResetState;
        }

        static void ResetState()
        {
            server = false;
            listenPort = 0;
            maxConnections = 0;
            nextViewId = 1;
            levelPrefix = 0;
            pendingConnectFailures = 0;
            sendingGroups.Clear();
            sendingToPlayer.Clear();
            receivingFromPlayer.Clear();
            useNat = false;
            natFacilitatorIP = "";
            natFacilitatorPort = 0;
            isMessageQueueRunning = true;
            NetworkView.Clear();
            MasterServer.ResetState();
        }

        internal static int ListenPort { get { return server ? listenPort : 0; } }
        internal static int PlayerLimit { get { return maxConnections + 1; } }

        public static bool isServer { get { return server; } }
        // This peer never becomes a client: Connect always fails.
        public static bool isClient { get { return false; } }
        public static NetworkPlayer player { get { return new NetworkPlayer(server ? 0 : -1); } }
        public static NetworkPlayer[] connections { get { return none; } }
        public static double time { get { return Time.realtimeSinceStartup; } }

        public static NetworkConnectionError InitializeServer(int connections, int listenPort)
        {
            if (server) return NetworkConnectionError.NoError;
            server = true;
            maxConnections = connections;
            Network.listenPort = listenPort > 0 ? listenPort : DefaultPort;
            ToAll("OnServerInitialized", null, false);
            return NetworkConnectionError.NoError;
        }

        // The attempt "starts"; OnFailedToConnect(ConnectionFailed) reaches every object at the end of the frame.
        // This peer stays what it was (an idle server stays a server).
        public static NetworkConnectionError Connect(string IP, int remotePort)
        {
            pendingConnectFailures++;
            return NetworkConnectionError.NoError;
        }

        public static NetworkConnectionError Connect(string IP, int remotePort, string password)
        {
            return Connect(IP, remotePort);
        }

        // As in Unity, a server gets OnDisconnectedFromServer too; it is sent while isServer is still true.
        public static void Disconnect()
        {
            if (!server) return;
            ToAll("OnDisconnectedFromServer", NetworkDisconnection.Disconnected, true);
            server = false;
            listenPort = 0;
            maxConnections = 0;
        }

        // There are no connections to close.
        public static void CloseConnection(NetworkPlayer target, bool sendDisconnectionNotification) { }

        public static bool HavePublicAddress() { return false; }

        public static NetworkViewID AllocateViewID() { return new NetworkViewID(nextViewId++); }

        public static void Destroy(GameObject gameObject) { Object.Destroy(gameObject); }

        public static void SetLevelPrefix(int prefix) { levelPrefix = prefix; }

        // Nothing is buffered, so there is nothing to remove.
        public static void RemoveRPCs(NetworkPlayer playerToRemove) { }

        public static void SetSendingEnabled(int group, bool enabled) { sendingGroups[group] = enabled; }
        public static void SetSendingEnabled(NetworkPlayer player, int group, bool enabled) { sendingToPlayer[(player.index, group)] = enabled; }
        public static void SetReceivingEnabled(NetworkPlayer player, int group, bool enabled) { receivingFromPlayer[(player.index, group)] = enabled; }

        static void AnswerConnects()
        {
            int count = pendingConnectFailures;
            pendingConnectFailures = 0;
            for (int i = 0; i < count; i++) ToAll("OnFailedToConnect", NetworkConnectionError.ConnectionFailed, true);
        }

        // A network message to every active scene object, as the engine sends them.
        static void ToAll(string message, object arg, bool hasArg)
        {
            foreach (GameObject go in Engine.SceneObjects)
                Engine.Send(go, message, arg, hasArg, SendMessageOptions.DontRequireReceiver);
        }

        internal static int NewViewId() { return nextViewId++; }

        // Runs an RPC here: on every script of the view's object that has a method of that name taking the
        // arguments, or the arguments and a trailing NetworkMessageInfo.
        internal static void RunHere(NetworkView view, string name, object[] args)
        {
            if (view == null || !Engine.IsActive(view.gameObject)) return;
            object[] withInfo = new object[args.Length + 1];
            Array.Copy(args, withInfo, args.Length);
            withInfo[args.Length] = new NetworkMessageInfo(player, view, time);
            int count = 0;
            foreach (Component c in view.gameObject.components.ToArray())
            {
                if (c.destroyed || !(c is MonoBehaviour)) continue;
                MethodInfo m = Engine.FindMethod(c.GetType(), name, args);
                object[] actual = args;
                if (m == null)
                {
                    m = Engine.FindMethod(c.GetType(), name, withInfo);
                    actual = withInfo;
                }
                if (m == null) continue;
                count++;
                Engine.Call(c, m, actual);
            }
            if (count == 0)
                Debug.LogError("RPC call failed because the function '" + name + "' does not exist in any script attached to'" + view.gameObject.name + "'");
        }
    }
}
