using UnityEngine;

public class DebugGizmoDrawWaypoint : MonoBehaviour {

	private Color color = Color.yellow;
	
	private void OnDebugSetColor (Color color)
	{
		this.color = color;
		Gizmos.color = color;
	}


	void OnDrawGizmos () {
		Gizmos.color = color;
		if(gameObject.tag == "Waypoint_P1"){
			Gizmos.color = color;
		}
		if(gameObject.tag == "Waypoint_P2"){
			Gizmos.color = Color.green;
		}
	    // Draws a line on waypoint paths from child to parent
	    if(transform.parent.parent != transform.root){
	        Gizmos.DrawLine (this.transform.position, this.transform.parent.position);
	    }
		
	    // Draws a 0.2 size dot at the path point location
	    Gizmos.DrawSphere (this.transform.position, 0.20f);
	}
}
