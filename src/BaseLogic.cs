/*
 * Runs a team's base: it queues warriors that arrive inside, releases them through its spawn point
 * one at a time, and highlights when hovered. On the owning or local-AI peer, Update regularly
 * presses the produce button of the whole team hierarchy and releases the head of the queue once
 * its time has passed. Each release sends two RPCs to all peers with one new view ID. SpawnRobot
 * creates the robot from the prefab matching its equip state, and SetRobotData configures it only
 * on the releasing peer with type, bought upgrades and a walk order.
 */
using UnityEngine;
using System.Collections.Generic;

public class BaseLogic : MonoBehaviour
{
    private Transform warrior;

    public Transform warrior_Pistole;
    public Transform warrior_Shotgun;
    public Transform warrior_EMP;
    public Transform warrior_Flame;
    public Transform warrior_Ice;
    public Transform warrior_Laser;
    public Transform warrior_Oil;
    public Transform warrior_Converter;
    public Transform warrior_Mine;
    public Transform warrior_Recycler;
    public Transform warrior_Energy;
    public Transform warrior_Spy;
    public Transform warrior_Fly;

    public Transform firstWaypoint;

    private Transform lastRobot = null;
    public int teamNumber;

    private Transform spawnPoint;

    public bool isMine = false;
	public bool isLocalAI = false;

    private UpgradeLogic upgradeLogic;
    public bool letFirstWarriorOut = false;
    /// <summary>
    /// A queued warrior: its equip state and the time it was scheduled for.
    /// </summary>
    private class SpawnUnit
    {
        public int equipState;
        public float time = Time.time;

        public SpawnUnit(int equipState, float time)
        {
            this.equipState = equipState;
            this.time = time;
        }
    }
    private List<SpawnUnit> delayedWarriors = new List<SpawnUnit>();
    public float timeDeltaWarrior = 1.3f;

    private float timeLastOnProduceBtn;

    private bool basisActive = true;

    public Transform mouseSelector;

    void Start()
    {
        upgradeLogic = gameObject.transform.root.gameObject.GetComponent(typeof(UpgradeLogic)) as UpgradeLogic;
    }

    void Awake()
    {
        networkView.group = 31;
        spawnPoint = transform.Find("SpawnPoint");
        if (!spawnPoint)
        {
            Debug.LogError("Spawnpoint not found");
        }

        mesh1 = transform.Find("sattelite_box");
        mesh2 = transform.Find("BaseDoor/sattelite_box_dr");
        mesh3 = transform.Find("BaseDoor/sattelite_box_dl");
    }

    void OnEndThisLevel()
    {
        // The last released robot is told the level ends, and disabling this component stops
        // Update.
        if (lastRobot != null)
        {
            lastRobot.BroadcastMessage("OnEndThisLevel");
        }
        delayedWarriors.Clear();
        this.enabled = false;
    }

    void OnSetOwnership()
    {
        isMine = true;
        Object tempObj = Instantiate(mouseSelector, 
                            this.transform.position, this.transform.rotation);
        GameObject mouseSelectorGO = this.ObjectToGameObject(tempObj);
        mouseSelectorGO.SendMessage("OnSetTarget", this.transform);
        mouseSelectorGO.SendMessage("OnSetScale", new Vector2(0.15f, 0.13f));
        mouseSelectorGO.SendMessage("OnSetOffset", new Vector3(0.02f, 0.02f, -0.02f));
        mouseSelectorGO.SendMessage("OnSetDepth", 2.0f);
    }

    void OnSetTeam(int teamNumber)
    {
        this.teamNumber = teamNumber;
    }

	void OnSetLocalAI()
	{
		isLocalAI = true;
	}

    void OnGameStarted()
    {
        // The tag gains a suffix relative to the local player: _Team for the player's own base,
        // _Opponent otherwise, including when the local player is unknown.
        PlayerInfo playerInfo = GameLogic.GetInstance().
                                            GetPlayer(Network.player);
        if (playerInfo != null && playerInfo.teamNumber == this.teamNumber)
        {
            this.tag += "_Team";
        }
        else
        {
            this.tag += "_Opponent";
        }
    }

    void OnWarriorInBase(int equipState)
    {
        float newTime = Time.time;
        // Each arrival is scheduled timeDeltaWarrior after the last queued one, or after now when
        // the queue is empty. Example: at time 10 with delta 1.3, two arrivals get 11.3 and 12.6.
        if (delayedWarriors.Count > 0)
        {
            SpawnUnit su = delayedWarriors[delayedWarriors.Count - 1];
            newTime = su.time + timeDeltaWarrior;
        }
        else
        {
            newTime += timeDeltaWarrior;
        }
        delayedWarriors.Add(new SpawnUnit(equipState, newTime));
    }

    void OnLetNextWarriorOut()
    {
        // An empty queue clears the flag, so Update stops waiting on the last robot.
        if (delayedWarriors.Count == 0)
        {
            letFirstWarriorOut = false;
        }
        else
        {
            SpawnUnit su = delayedWarriors[0];
            LetWarriorOut(su.equipState);
            delayedWarriors.Remove(su);
        }
    }

    void OnSetBasisActive(bool basisActive)
    {
        this.basisActive = basisActive;
    }

    void Update()
    {
        if (!isMine && !isLocalAI)
        {
            return;
        }
        // After a release, Update does nothing until the released robot is gone; Unity's null
        // comparison on a destroyed Transform returns true, which lifts this wait.
        if (letFirstWarriorOut && lastRobot != null)
        {
            return;
        }
        // Every 0.33 seconds the whole hierarchy gets OnProduceButton, which the assembly line
        // uses to send its furthest container to base.
        if (Time.time - timeLastOnProduceBtn > 0.33f)
        {
            timeLastOnProduceBtn = Time.time;
            if (basisActive)
            {
                transform.root.BroadcastMessage("OnProduceButton", SendMessageOptions.DontRequireReceiver);
            }
        }
        if (delayedWarriors.Count > 0)
        {
            SpawnUnit su = delayedWarriors[0];
            // A unit leaves once another delta has passed beyond its scheduled time. Example:
            // scheduled at 11.3 with delta 1.3, it leaves after 12.6.
            if (Time.time - su.time > timeDeltaWarrior)
            {
                OnLetNextWarriorOut();
                letFirstWarriorOut = true;
            }
        }
    }

    void LetWarriorOut(int equipState)
    {
        NetworkViewID newNetID = GameLogic.GetInstance().GetNextNetworkViewID();
        networkView.RPC("SpawnRobot", RPCMode.All, Network.player, newNetID,
                        equipState, spawnPoint.position, spawnPoint.rotation);
        // Sent after SpawnRobot with the same view ID, so the robot exists when its data is
        // applied.
        networkView.RPC("SetRobotData", RPCMode.All, Network.player, newNetID, equipState);
    }

    [RPC]
    void SpawnRobot(NetworkPlayer player, NetworkViewID viewID, int equipState,
                                Vector3 position, Quaternion rotation)
    {
        // Unknown equip states share case 0 and spawn the pistol warrior.
        switch (equipState)
        {
            case 0: // Pistol
            default:
                warrior = warrior_Pistole;
                break;
            case 1: // Shotgun
                warrior = warrior_Shotgun;
                break;
            case 2:
                warrior = warrior_EMP;
                break;
            case 3:
                warrior = warrior_Flame;
                break;
            case 4:
                warrior = warrior_Ice;
                break;
            case 5:
                warrior = warrior_Laser;
                break;
            case 6:
                warrior = warrior_Oil;
                break;
            case 7:
                warrior = warrior_Converter;
                break;
            case 8:
                warrior = warrior_Mine;
                break;
            case 9:
                warrior = warrior_Recycler;
                break;
            case 10:
                warrior = warrior_Energy;
                break;
            case 11: // Fly
                warrior = warrior_Fly;
                break;
            case 12: // Spy
                warrior = warrior_Spy;
                break;
        }
        Transform clone;
        clone = (Transform)Instantiate(warrior, position, rotation);
        clone.networkView.viewID = viewID;
        PlayerInfo info = GameLogic.GetInstance().GetPlayer(player);
        // The robot takes the team of the peer that released it; DontRequireReceiver avoids an
        // error for prefabs without a handler.
        clone.gameObject.SendMessage("OnSetTeam", info.teamNumber, SendMessageOptions.DontRequireReceiver);
    }

    [RPC]
    void SetRobotData(NetworkPlayer player, NetworkViewID viewID, int equipState)
    {
        NetworkView nView = NetworkView.Find(viewID);
        Transform clone = nView.transform;

        // Only the releasing peer sets ownership, type, upgrades and route; other peers keep just
        // the spawned copy.
        if (Network.player == player)
        {
            clone.gameObject.SendMessage("OnSetOwnership", SendMessageOptions.DontRequireReceiver);
            // A local AI replaces the player's team with this base's own team, on the robot and
            // all its children.
            if (isLocalAI)
            {
                clone.gameObject.BroadcastMessage("OnSetTeam", this.teamNumber);
            }

            clone.gameObject.SendMessage("OnSetRobotTypeToRPC", equipState);
            // Only upgrades that were bought for this equip state are applied.
            foreach (UpgradeItem upgradeItem in upgradeLogic.GetInvolvedUpgrades(equipState))
            {
                if (upgradeItem.bought)
                {
                    clone.gameObject.SendMessage("OnSetUpgradeTypeToRPC", upgradeItem.upgradeID);
                }
            }
            if (isMine || isLocalAI)
            {
                clone.gameObject.SendMessage("OnWalkToRPC", firstWaypoint.position);
            }
            // Recorded for the wait in Update and for OnEndThisLevel.
            lastRobot = clone;
        }
    }

    private Transform mesh1;
    private Transform mesh2;
    private Transform mesh3;

    void OnObjectSelected(bool selected)
    {
        if (selected)
        {
            mesh1.renderer.material.color = Color.red;
            mesh2.renderer.material.color = Color.red;
            mesh3.renderer.material.color = Color.red;
        }
        else
        {
            mesh1.renderer.material.color = Color.grey;
            mesh2.renderer.material.color = Color.grey;
            mesh3.renderer.material.color = Color.grey;
        }
    }

    /// <summary>
    /// Finds the instantiated selector by giving it this component's instance ID as a temporary
    /// name, then restores its name.
    /// </summary>
    public GameObject ObjectToGameObject(Object obj)
    {
        string tempName = obj.name;
        obj.name = this.GetInstanceID().ToString();
        GameObject bla = GameObject.Find(obj.name);
        bla.name = tempName;
        return bla;
    }
}
