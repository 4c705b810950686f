using UnityEngine;

public class CameraController : MonoBehaviour
{
	public float minHeight;	//How close the camera can get
	public float maxHeight;	//How far away from the camera can get
	
	public float minXPos, maxXPos;
	public float minZPos, maxZPos;
	
	private float borderMin = 0.1f;
	private float scrollSpeed = 1000;
	private float moveSpeed = 1;
	private Vector3 newPos = Vector3.zero;

	//Limits are assigned when the game starts
	void Awake () {
		minHeight = 10f;
		maxHeight = transform.position.y;
		
		minXPos = -10f;
		maxXPos = 10f;
		minZPos = 0f;
		maxZPos = transform.position.z;
	}
	
	void Update ()	//Every frame
	{
		Vector2 MousePos = Input.mousePosition;		//This is the position of the mouse in the screen as a vector 2
		
		//These two just stop multiplying by 0.1 over and over in the later on
		float maxX = Screen.width * borderMin;
		float maxZ = Screen.height * borderMin;
		
		newPos = transform.position;	//Set the pos to the current position
		
		//The camera moves faster the higher up it is
		float moveSpeedAdjusted = moveSpeed * newPos.y;	
		
		if (MousePos.x >= 0 && MousePos.x <= Screen.width)	//If the mousePos.x is greaer than 0 and less that the screen width
		{	
			if (MousePos.y >= 0 && MousePos.y <= Screen.height)	//The same as above but on the up and down
			{
				float zoomIncrement = scrollSpeed * Time.deltaTime * Input.GetAxis("Mouse ScrollWheel");	//Zooming
				newPos += transform.forward * zoomIncrement;	//Adding the zoom to the position
				
				if (newPos.y < minHeight)	//Check that it doesn't zoom to close
				{					
					newPos = transform.position;	//Pos hasn't been touched yet so set it to its own
				}					
				if (newPos.y > maxHeight)	//Check that it doesn't zoom to far out
				{
					newPos = transform.position;
				}				
				
				if (MousePos.x < maxX) {	//Checks if its inside the limits, this is the left side
					newPos -= transform.right * Time.deltaTime * moveSpeedAdjusted;	//Move left
					
				} if (MousePos.x > Screen.width - maxX) {	//This is the right side
					newPos += transform.right * Time.deltaTime * moveSpeedAdjusted;		
				}						
				
				if (MousePos.y < maxZ) {	//Checks if its inside the limits, this is the bottom
					//The vector is constant rather than based on the objects direction
					newPos += Vector3.forward * Time.deltaTime * moveSpeedAdjusted;		
					
				} if (MousePos.y > Screen.height - maxZ) {	//This is the top
					newPos -= Vector3.forward * Time.deltaTime * moveSpeedAdjusted;			
				}			
				
				if (newPos.x < minXPos) {	//Checks if its smaller than minXPos
					newPos = transform.position;
					
				} if (newPos.x > maxXPos) {	//Checks if its larger than maxXPos
					newPos = transform.position;
				}					
				
				if (newPos.z < minZPos) {
					newPos = transform.position;
					
				} if (newPos.z > maxZPos) {
					newPos = transform.position;
				}
				//Lerp is used to move the camera smoothly from the current position to the newPos
				//This uses linear interpolation
				transform.position = Vector3.Lerp(newPos, transform.position, .1f);						
			}							
		}
	}
}
