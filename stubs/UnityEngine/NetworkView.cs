// Stand-in for the Unity engine (UnityEngine): NetworkView. It carries a view id (found again by
// NetworkView.Find) and sends RPCs; with one peer, an RPC runs here or nowhere (see Network).
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class NetworkView : Behaviour
    {
        // Live views in the order their ids were given; Find takes the latest holder of an id.
        static readonly List<NetworkView> views = new List<NetworkView>();

        NetworkViewID id;

        public int group;

        public NetworkViewID viewID
        {
            get { return id; }
            set
            {
                id = value;
                if (views.Remove(this)) views.Add(this);
            }
        }

        // A view gets its own id when it wakes (scene objects and clones alike), unless it already holds one
        // that no other live view holds. Code that sets viewID afterwards gives it the shared id.
        internal override void EngineAwake()
        {
            views.Remove(this);
            if (id.id == 0 || Find(id) != null) id = new NetworkViewID(Network.NewViewId());
            views.Add(this);
        }

        internal override void EngineDestroy() { views.Remove(this); }

        internal static void Clear() { views.Clear(); }

        public static NetworkView Find(NetworkViewID viewID)
        {
            for (int i = views.Count - 1; i >= 0; i--)
                if (views[i] != null && views[i].id.id == viewID.id) return views[i];
            return null;
        }

        // All runs here at once; Server runs here (this peer is the server, or alone); Others reaches nobody.
        public void RPC(string name, RPCMode mode, params object[] args)
        {
            if (mode == RPCMode.Others) return;
            Network.RunHere(this, name, args ?? new object[0]);
        }

        // Runs here if the target is this peer's own player; there is nobody else.
        public void RPC(string name, NetworkPlayer target, params object[] args)
        {
            if (target == Network.player) Network.RunHere(this, name, args ?? new object[0]);
        }
    }
}
