/*
 * Gives each robot a status marker by instantiating the inspector-set prefab in Awake and
 * parenting it to the robot. Team numbers are broadcast into the marker. OnDestroyStatusCircle
 * removes the marker, and OnDead removes only this component.
 */
using UnityEngine;


// +++++++++++++++++++++++++++++++++++++++
// Anbringen von Warrior-Statusvermerkalen auf den Roboter-Modellen
// +++++++++++++++++++++++++++++++++++++++

public class WarriorStatus : MonoBehaviour
{
    //ist im inspektor zu setzen
    public Transform statusPrefab;

    private GameObject status;

    private int type;

    void Awake ()
    {
        Object temp = Instantiate (statusPrefab, transform.position, transform.rotation);
        status = ObjectToGameObject(temp);
        status.transform.parent = transform;
    }
    
    void OnSetTeam(int teamNumber)
    {
        status.BroadcastMessage("OnSetTeam", teamNumber); 
    }

    void OnDestroyStatusCircle()
    {
        Destroy (status);
    }

    void OnDead()
    {        
        Destroy (this);
    }    
        
    /// <summary>
    /// Gets the clone's GameObject by renaming it to this component's instance ID, finding it by
    /// name, then restoring its name.
    /// </summary>
    public GameObject ObjectToGameObject(Object obj)
    {
        string oldName = obj.name;
        obj.name = GetInstanceID().ToString();
        GameObject o = GameObject.Find(obj.name);
        o.name = oldName;
        
        return o;
    }
}
