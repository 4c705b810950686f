/*
 * Runs one team's assembly line. The owning peer has a fixed pool of containers spawned on every
 * peer, and the line passes them along a chain of waypoints that each hold at most one.
 * OnProduceWarrior puts an idle container onto the first waypoint, and Update shifts containers
 * forward into free waypoints while the game runs. OnProduceButton sends the furthest one on, and
 * OnResetContainer returns a container to the pool and frees its waypoint.
 */
using UnityEngine;
using System.Collections.Generic;

public class AssemblyLineLogic : MonoBehaviour {
    public Transform containerPrefab;
    public int numberContainer = 12;
    public int teamNumber = -1;

    public GameObject lastProducedWarrior;
    private List<Container> container = new List<Container>();
    /// <summary>
    /// Waypoints in chain order; each entry holds the container assigned to it, or null when free.
    /// </summary>
    private List<Waypoint> wps = new List<Waypoint>();

    public bool isMine = false;
	public bool isLocalAI = false;

    public Transform robotSpawnNode;

    private class Container
    {
        public Transform container;
        public bool isActive = false;

        public Container(Transform container, bool isActive)
        {
            this.container = container;
            this.isActive = isActive;
        }
    }

    private class Waypoint
    {
        public Transform waypoint;
        public Transform container;

        public Waypoint(Transform waypoint, Transform container)
        {
            this.waypoint = waypoint;
            this.container = container;
        }
    }

    private void Awake()
    {
        // Each waypoint's child named WP is the next one; a chain shorter than numberContainer
        // simply yields fewer waypoints.
        Transform wp = transform.Find("Equipmarker");
        for (int i = 0; i < numberContainer; i++)
        {
            if (wp != null)
            {
                wps.Add(new Waypoint(wp, null));
                wp = wp.Find("WP");
            }
        }
        networkView.group = 31;
    }

    void OnSetTeam(int teamNumber)
    {
        this.teamNumber = teamNumber;
    }

    void OnSetOwnership()
    {
        isMine = true;
    }

	void OnSetLocalAI()
	{
		isLocalAI = true;
	}

    void OnGameInited()
    {
        if(isMine)
        {
            this.InstantiateWarriors();
        }
    }

    private bool gameStarted = false;
    void OnGameStarted()
    {
        gameStarted = true;
    }

    void OnGameOver()
    {
        gameStarted = false;
    }

    /// <summary>
    /// Each RPC carries a fresh view ID so that all copies of one container share a network
    /// identity.
    /// </summary>
    void InstantiateWarriors()
    {
        for (int i = 0; i < numberContainer; i++)
        {
            NetworkViewID newNetID = GameLogic.GetInstance().GetNextNetworkViewID();
            networkView.RPC("SpawnContainer", RPCMode.All, Network.player, newNetID,
                robotSpawnNode.position, robotSpawnNode.rotation);
        }
    }

    [RPC]
    void SpawnContainer(NetworkPlayer player, NetworkViewID viewID,
                                Vector3 position, Quaternion rotation)
    {
        Transform clone;
        clone = (Transform)Instantiate(containerPrefab, position, rotation);
        clone.networkView.viewID = viewID;
        PlayerInfo info = GameLogic.GetInstance().GetPlayer(player);
        // The team must be set before listing, because that message parents the container under
        // its base's line and records its start pose.
        clone.gameObject.SendMessage("OnSetTeam", info.teamNumber);
        SendMessage("OnAddToList", clone.gameObject);

        if (player == Network.player)
        {
            clone.gameObject.SendMessage("OnSetOwnership");
        }
    }

    void OnAddToList(GameObject go)
    {
        container.Add(new Container(go.transform, false));
    }

    void OnProduceWarrior()
    {
        for (int i = 0; i < container.Count; i++)
        {
            // The break limits each call to one container.
            if (container[i].isActive == false)
            {
                GameObject activeContainer = container[i].container.gameObject;
                // A container enters only while the first waypoint is free; the 0.0f is the
                // producer's door delay in seconds.
                if (wps[0].container == null)
                {
                    container[i].isActive = true;
                    wps[0].container = activeContainer.transform;
                    transform.root.gameObject.BroadcastMessage("OnAnimateProducer", (object)0.0f);
                    activeContainer.SendMessage("OnEnableContainer", (wps[0].waypoint.position));
                }
                break;
            }
        }
    }

    void OnProduceButton()
    {
        Transform mostActiveContainer = null;

        for (int i = 0; i < container.Count; i++)
        {
            if (container[i].isActive == true)
            {
                Transform currentContainer = container[i].container;
                if (mostActiveContainer == null)
                {
                    mostActiveContainer = currentContainer;
                }

                // Chooses the active container with the largest right.x times position.x. Example:
                // with right (1,0,0), containers at x 2 and x 5 score 2 and 5, so the one at 5
                // wins.
                Vector3 mac = (mostActiveContainer.transform.right * mostActiveContainer.position.x);
                Vector3 cc = (currentContainer.transform.right * currentContainer.position.x);
                if (mac.x < cc.x)
                {
                    mostActiveContainer = currentContainer;
                }
            }
        }
        if (mostActiveContainer)
        {
            mostActiveContainer.SendMessage("OnCheckMoveToBase");
        }
    }

    void OnResetContainer(Transform whom)
    {
        for (int i = 0; i < container.Count; i++)
        {
            if (container[i].container == whom)
            {
                container[i].isActive = false;
                GameObject activeContainer = container[i].container.gameObject;
                activeContainer.SendMessage("OnDisableContainer");

                // Freeing its waypoint lets AdvanceSegments move the next container in.
                for (int j = 0; j < wps.Count; j++)
                {
                    if (wps[j].container == whom)
                    {
                        wps[j].container = null;
                    }
                }
            }
        }
    }

    /// <summary>
    /// A container moved into slot i+1 is checked again on the next pass, so it runs through every
    /// free slot in one call. Example: with four waypoints and only slot 0 filled, it ends in slot
    /// 3 after three OnEnableContainer messages.
    /// </summary>
    void AdvanceSegments()
    {
        for (int i = 0; i < wps.Count; i++)
        {
            Waypoint cwp = wps[i];
            Waypoint nwp = (i + 1 < wps.Count) ? wps[i + 1] : null;
            // A container on the last waypoint stays there until reset.
            if (nwp == null)
            {
                break;
            }
            if (cwp.container != null
                && nwp.container == null)
            {
                nwp.container = cwp.container;
                cwp.container = null;
                nwp.container.gameObject.SendMessage("OnEnableContainer", nwp.waypoint.position);
            }
        }
    }

    void Update()
    {
        if (gameStarted)
        {
            AdvanceSegments();
        }
    }
}
