/*
 * Keeps one persistent ResourceManager and caches Resources.Load results by path, so each path is
 * loaded at most once.
 */
using UnityEngine;
using System.Collections.Generic;

public class Resource
{
	public string path;
	public UnityEngine.Object obj;
	public Resource(string path, UnityEngine.Object obj)
	{
		this.path = path;
		this.obj = obj;
	}
}

public class ResourceManager : MonoBehaviour 
{	
	protected static ResourceManager instance;
	private List<Resource> res = new List<Resource>();
	
	protected virtual void Awake() 
	{
		DontDestroyOnLoad(this.gameObject);
		
		// A later copy removes only its own component and leaves the first instance in place.
		if ( instance != null ) 
		{
			Destroy(this);
			return;	
		}
				
		instance = this;
	}
	
	public static ResourceManager GetInstance()
	{
		return instance;
	}
	
	protected virtual void Start () 
	{
	}	
		
	public virtual object GetResource(string path, System.Type t)
	{												
		// Hits match on path alone, so the requested type is ignored after the first load.
		foreach (Resource r in res)
		{
			if (r.path == path)
			{
				return r.obj;
			}
		}
		
		UnityEngine.Object obj = Resources.Load(path, t);
				
		if (obj == null)
		{
			Debug.Log("ResourceManager: Could not find Resource on '" + path + "'");
		}
								
		// Misses are cached as null too, so a missing path is logged once and not loaded again.
		res.Add(new Resource(path, obj));
		return obj;
	}
}
