/*
 * Attaches temporary visual effects (energy, oil, ice, flame, EMP) to a robot model in response to
 * messages, keeping at most one live instance of each kind. Most effects are parented under the
 * spine bone reached through pathToSpineEff, which Awake builds. Timed effects are removed by
 * named Invoke callbacks. OnDestroyResponse can remove any of them early by index.
 */
using UnityEngine;

// +++++++++++++++++++++++++++++++++++++++
// Anbringen von Warrior-AntwortEffektvermerkalen auf den Roboter-Modellen
// +++++++++++++++++++++++++++++++++++++++

public class WarriorResponses : MonoBehaviour
{
    public Transform electricityPrefab;
    GameObject electricityGO;
    Vector3 electricityPosition;
    Quaternion electricityRotation;
    
    public Transform firePrefab;
    GameObject fireGO;
    Vector3 firePosition;
    Quaternion fireRotation;
    
    public Transform energyPrefab;
    GameObject energyGO;
    
    public Transform oilPrefab;
    GameObject oilGO;
    Vector3 oilPosition;
    Quaternion oilRotation;
    
    public Transform icePrefab;
    GameObject iceGO;
    Vector3 icePosition;
    Quaternion iceRotation;
    
    public Transform laserPrefab;
    GameObject laserGO;
    Vector3 laserPosition;
    Quaternion laserRotation;
    
    /// <summary>
    /// Awake appends the hierarchy path, relative to this transform, to the bone that oil, ice,
    /// flame and EMP effects hang from.
    /// </summary>
    private string pathToSpineEff = "";

    void Awake ()
    {
		pathToSpineEff +="Skeleton:Skeleton/Skeleton:SpineRoot/Skeleton:Spine/Skeleton:SpineEff";
    }

    /// <summary>
    /// Ignored while an energy effect exists. It is parented directly to the robot root, and the
    /// prefab's own position and rotation are reused as local offsets.
    /// </summary>
    void OnEnergyResponse()
	{
        if(energyPrefab == null){
            return;
        }

        if(energyGO != null) {
			return;
		}

		Object o = Instantiate (energyPrefab, transform.position, transform.rotation);
		energyGO = ObjectToGameObject(o);
        energyGO.transform.parent = transform;
        energyGO.transform.localPosition = energyPrefab.position;
	    energyGO.transform.localRotation = energyPrefab.rotation;
	}
	
    /// <summary>
    /// A new hit while oil is showing is ignored. Otherwise the effect is spawned at the spine
    /// bone's origin, and any pending removal is cancelled before a new one is scheduled after
    /// oilBrakeTime seconds.
    /// </summary>
    void OnOilResponse(float oilBrakeTime)
	{
        if(oilPrefab == null){
            return;
        }
    
		if(oilGO != null) 
		{
            return;			
		}
		
        oilPosition = Vector3.zero;
        oilRotation = Quaternion.identity;

		Object o = Instantiate (oilPrefab, transform.position, transform.rotation);
		oilGO = ObjectToGameObject(o);
        oilGO.transform.parent = transform.Find(pathToSpineEff);
        oilGO.transform.localPosition = oilPosition;
        oilGO.transform.localRotation = oilRotation;

		if(IsInvoking ("InvokeDestroyOil")) 
		{
			CancelInvoke ("InvokeDestroyOil");
		}

		Invoke ("InvokeDestroyOil", oilBrakeTime);
	}
	
	void OnIceResponse(float iceTime)
	{		
        if(icePrefab == null){        
            return;
        }
        
		// Ice is created only if absent, but the timer below is reset on every call, so repeated
		// hits keep one ice effect and extend it to iceTime seconds after the latest hit.
		if(iceGO == null)	
		{
		    icePosition = Vector3.zero;
            iceRotation = Quaternion.identity;

			Object o = Instantiate (icePrefab, transform.position, transform.rotation);
			iceGO = ObjectToGameObject(o);
            iceGO.transform.parent = transform.Find(pathToSpineEff);
            iceGO.transform.localPosition = icePosition;
            iceGO.transform.localRotation = iceRotation;
		}
		
		if(IsInvoking ("InvokeDestroyIce")) 
		{
			CancelInvoke ("InvokeDestroyIce");
		}
		
		Invoke ("InvokeDestroyIce", iceTime);		
	}

	/// <summary>
	/// Flame and EMP ignore new hits while active, so their removal time is fixed by the first hit.
	/// </summary>
	void OnFlameResponse(float flameTime)
	{
        if(firePrefab == null || fireGO != null){
            return;
        }

		Object o = Instantiate (firePrefab, transform.position, transform.rotation);
		fireGO = ObjectToGameObject(o);
        fireGO.transform.parent = transform.Find(pathToSpineEff);
        fireGO.transform.localPosition = Vector3.zero;
		Invoke ("InvokeDestroyFlame", flameTime);
	}

	void OnEMPResponse(float enemyKOTime)
	{
        if(electricityPrefab == null || electricityGO != null){
            return;
        }

		Object o = Instantiate (electricityPrefab, transform.position, transform.rotation);
		electricityGO = ObjectToGameObject(o);
        electricityGO.transform.parent = transform.Find(pathToSpineEff);
        electricityGO.transform.localPosition = Vector3.zero;
		Invoke ("InvokeDestroyEMP", enemyKOTime);
	}

	void InvokeDestroyIce()
	{
		Destroy (iceGO);
	}

	void InvokeDestroyOil()
	{
		Destroy (oilGO);
	}

    void InvokeDestroyFlame()
    {
        Destroy (fireGO);
    }

    void InvokeDestroyEMP()
    {
        Destroy (electricityGO);
    }

    /// <summary>
    /// Index mapping: 0 fire, 1 ice, 2 EMP, 3 oil, 4 laser, 5 energy. Any other value does nothing.
    /// This removes the effect early; any scheduled Invoke still runs later.
    /// </summary>
    void OnDestroyResponse (int responseIndex)
    {
        switch(responseIndex)
        {
            case 0 : //fire
                if(fireGO != null)
                {
                    Destroy (fireGO);
                }
                break;
            case 1: //ice
                if(iceGO != null)
                {
                    Destroy (iceGO);
                }
                break;      
            case 2 : //emp
                if(electricityGO != null)
                {
                     Destroy(electricityGO);
                }
                break;
            case 3 : //oil
                if(oilGO != null)
                {
                    Destroy (oilGO);
                }
                break;
            case 4 : //laser
                if(laserGO != null)
                {
                    Destroy (laserGO);
                }
                break;
            case 5 : //energy
                if(energyGO != null)
                {
                     Destroy(energyGO);
                }
                break;
        }
    }

    /// <summary>
    /// Removes only this component. Effect objects already parented under the model are left in
    /// place.
    /// </summary>
    void OnDead()
    {
        Destroy (this);
    }
    
    /// <summary>
    /// Instantiate returns the cloned Transform here. The clone is temporarily renamed to this
    /// component's instance ID, looked up by that name with GameObject.Find to get its GameObject,
    /// and then given back its original name.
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
