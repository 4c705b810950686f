/*
 * Moves the object along the forward direction it had at Start, at a fixed speed, and tells
 * everything it touches to run OnLightningSpecialDestroy.
 */
using UnityEngine;

public class GoCollider : MonoBehaviour {

	Vector3 speedVector;
	public float speed = 1f;
	
	void Start () {
		speedVector = transform.forward * speed;
	}
	
	// Update is called once per frame
	void Update () {
		transform.position += speedVector * Time.deltaTime;
	}
	
	void OnTriggerEnter(Collider col)
	{
		col.gameObject.SendMessage("OnLightningSpecialDestroy",SendMessageOptions.DontRequireReceiver);
	}
}
