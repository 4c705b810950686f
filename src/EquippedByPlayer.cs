/*
 * Handles a robot's equipment interaction: hovering tints its Equip mesh red, and a left click
 * toggles a context menu. Choosing a menu state shows the equipment panel locally and reports the
 * chosen state to the server, where it is stored as iRobotID. While blocked, selection is refused
 * and the mesh stays white. When the robot reaches the base marker, the owner or local AI tells
 * the base which type was equipped, the owner's stats are counted, and the root is told to reset
 * this container.
 */
using UnityEngine;

public class EquippedByPlayer : MonoBehaviour
{
	private bool isMine = false;

	public bool isLocalAI = false;
	
	public bool selected = false;

	private bool blocked = false;

	public Transform prefabContextMenu;
	private Object instPrefabContextMenu;

	public Transform prefabShowEquipment;
	private Object instPrefabShowEquipment;

	private Transform mesh;

	private int teamNumber = -1;

	public int iRobotID = -1;
	
	private void Awake()
	{
		mesh = this.transform.Find("Equip");
	}

	private void OnSetOwnership()
	{
		isMine = true;
	}
	
	private void OnSetTeam(int teamNumber)
	{
		this.teamNumber = teamNumber;
	}
	
	private void OnSetLocalAI()
	{
		isLocalAI = true;
	}

	private void OnEnableContainer(Vector3 targetPos)
	{

	}
	private void OnDisableContainer()
	{
		OnObjectSelected(false);
		
		iRobotID = -1;
		if (instPrefabShowEquipment != null)
        	Destroy(ObjectToGameObject(instPrefabShowEquipment));
	}
	
	private void OnCheckMoveToBase()
	{
		// Only an equipped robot, one whose iRobotID is not -1, is sent back; the server then runs
		// OnMoveToBase on this object.
		if(iRobotID != -1)
			networkView.RPC("RPCMoveToBase", RPCMode.Server);
	}

	private void OnPlayerMouseOver()
	{
		OnObjectSelected(true);
	}

	private void OnPlayerMouseOverExit()
	{
		OnObjectSelected(false);
	}

	private void OnPlayerMouseClickLeft()
	{
		if(blocked)
			return;
		
		GameObject[] gos;
		gos = GameObject.FindGameObjectsWithTag("GUI");
		// An EquipMenu under the same parent means a menu is already open for this group, so the
		// click is ignored.
		foreach(GameObject go in gos)
		{
			if(go.transform && go.transform.parent == transform.parent && go.name == "EquipMenu")
			   return;
		}
		
		// Each click toggles the menu: the first opens it and seeds it with the team, this robot
		// and its current equip state, and the next destroys it.
		if(instPrefabContextMenu == null)
		{
			instPrefabContextMenu = Instantiate(prefabContextMenu, Vector3.zero, Quaternion.identity);

			GameObject go = ObjectToGameObject(instPrefabContextMenu);

			go.BroadcastMessage("OnSetTeam", teamNumber);
			go.BroadcastMessage("OnSetRobotInstance", gameObject);
			go.BroadcastMessage("OnSetRobotEquipState", iRobotID);
		}
		else
		{
			Destroy(ObjectToGameObject(instPrefabContextMenu));
		}
	}
	
	private void OnPlayerMouseClickLeftExit()
	{
		OnPlayerMouseClickRight();
	}
	
	private void OnPlayerMouseClickRight()
	{
		if(instPrefabContextMenu != null)
		{
			Destroy(ObjectToGameObject(instPrefabContextMenu));
		}
	}

	private void OnObjectSelected(bool selected)
	{
		if(blocked)
		{
			if(mesh != null && mesh.renderer != null)
				mesh.renderer.material.color = Color.white;
			return;
		}
		
		this.selected = selected;

		if(mesh != null && mesh.renderer != null)
		{
			if(selected)
				mesh.renderer.material.color = Color.red;
			else
				mesh.renderer.material.color = Color.white;
		}
	}

	private void OnBlockEquipment(bool blocked)
	{
		this.blocked = blocked;
	}
	
	private void InvokeUnBlock()
	{
		OnBlockEquipment(false);
	}

	private void OnSetMenuState(int state)
	{
		if(!isLocalAI)
		{
			if(instPrefabShowEquipment == null)
			{
				instPrefabShowEquipment = Instantiate(prefabShowEquipment, Vector3.zero, Quaternion.identity);
			}
			
			GameObject go = ObjectToGameObject(instPrefabShowEquipment);
			go.BroadcastMessage("OnSetTeam", teamNumber);
			go.BroadcastMessage("OnSetRobotInstance", gameObject);

			go.BroadcastMessage("OnShowRobotEquipment", state);
		}

		// The server receives the state through RPCSetMenuState and stores it as iRobotID.
		networkView.RPC("RPCSetMenuState", RPCMode.Server, state);
	}

	private void OnResetEquippedRobotsFromType(int iRobotID)
	{
		if(this.iRobotID == iRobotID)
		{
			if(instPrefabShowEquipment != null)
			{
				GameObject go = ObjectToGameObject(instPrefabShowEquipment);
				go.BroadcastMessage("OnResetEquippedRobotsFromType", iRobotID);
			}
				
			// Only a robot equipped with the matching type is cleared back to -1.
			this.iRobotID = -1;
		}
	}

	[RPC]
	private void RPCSetMenuState(int state)
	{
		iRobotID = state;
	}
	
	[RPC]
	private void RPCMoveToBase()
	{
		SendMessage("OnMoveToBase");
	}
	
	private void OnTriggerEnter(Collider other)
	{
		if(other.tag == "Trigger" && other.name == "BasisMarker")
		{
			if(isMine || isLocalAI)
			{
				other.transform.parent.SendMessage("OnWarriorInBase", iRobotID);
			}

			//take user stats
			if(isMine)
			{
				// The keys carry the type, so an iRobotID of 2 updates SumRobotEquipped_2 and
				// CurrentRobotEquipped_2.
				UserStatistics.GetInstance().AddStatInt("SumRobotEquipped_"+iRobotID.ToString(), 1);
				UserStatistics.GetInstance().AddStatInt("CurrentRobotEquipped_"+iRobotID.ToString(), 1);
			}
			
			//send global message to delete
			transform.root.BroadcastMessage("OnResetContainer", transform);
		}
	}

	/// <summary>
	/// Instantiate returns a plain Object, so the clone is briefly renamed to this component's
	/// instance ID, found by that name with GameObject.Find and then given its name back. The clone
	/// must be an active scene object for the lookup to find it.
	/// </summary>
	public GameObject ObjectToGameObject(Object obj)
	{
		string name = obj.name;
		obj.name = GetInstanceID().ToString();
		
		GameObject go = GameObject.Find(obj.name);
		go.name = name;

		return go;
	}
}
