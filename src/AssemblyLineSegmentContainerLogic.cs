/*
 * Moves one container along its team's line. At rest it sits on a target; OnEnableContainer sets a
 * new one, which the container eases toward along its right axis and snaps onto when close or past
 * it. OnMoveToBase, accepted only at rest, makes it follow a chain of curve waypoints instead.
 * OnDisableContainer puts it back at the start pose and curve start that OnSetTeam recorded.
 */
using UnityEngine;

public class AssemblyLineSegmentContainerLogic : MonoBehaviour {
    public Transform mouseSelector;
    public GameObject mouseSelectorGO;

    private Transform assemblyLine;
    public int teamNumber = -1;

    public bool isMine = false;
	public bool isLocalAI = false;

    void Awake()
    {
        networkView.group = 31;
    }

    /// <summary>
    /// Only the owning peer's copy gets a mouse selector.
    /// </summary>
    void OnSetOwnership()
    {
        isMine = true;
        Object tempObj = Instantiate(mouseSelector,
                              this.transform.position, this.transform.rotation);
        mouseSelectorGO = this.ObjectToGameObject(tempObj);
        mouseSelectorGO.SendMessage("OnSetTarget", this.transform);
        mouseSelectorGO.SendMessage("OnSetScale", new Vector2(0.06f, 0.125f));
        mouseSelectorGO.SendMessage("OnSetOffset", new Vector3(0.0f, 2.0f, 0.0f));
        mouseSelectorGO.SendMessage("OnSetDepth", 1.0f);
    }

	void OnSetLocalAI()
	{
		isLocalAI = true;
	}

    void OnSetTeam(int teamNumber)
    {
        this.teamNumber = teamNumber;
        // Team 1, for example, looks up /Base_1/AssemblyLine and parents the container under it.
        assemblyLine = GameObject.Find("/Base_" + teamNumber + "/AssemblyLine").transform;
        this.transform.parent = assemblyLine;

        curveWP = assemblyLine.Find("CurveMarker");
        curveWP = curveWP.Find("WP");
        startCurveWP = curveWP;

        this.name = "AssemblyContainer_" + teamNumber;

        this.startPosition = this.transform.position;
        this.startRotation = this.transform.rotation;

        this.SendMessage("OnDisableContainer");
    }

    void OnEnableContainer(Vector3 targetPos)
    {
        this.speed = 5.0f;
        this.targetPos = targetPos;
    }

    void OnDisableContainer()
    {
        this.speed = 0.0f;
        this.moveToBase = false;

        curveWP = startCurveWP;
        this.transform.position = startPosition;
        this.transform.rotation = startRotation;
        targetPos = this.transform.position;
    }

    public float speed = 0.0f;
    private Vector3 tmpPos = Vector3.zero;

    public bool moveToBase = false;
    private Transform curveWP = null;
    private Transform startCurveWP = null;

    Vector3 startPosition = Vector3.zero;
    Quaternion startRotation = Quaternion.identity;

    public Vector3 targetPos;
    private float damping = 0.4f;

    void OnMoveToBase()
    {
        // Ignored while the container is still travelling to its target.
        if (targetPos != this.transform.position)
        {
            return;
        }
        moveToBase = true;
        speed = 7.0f;
    }

    void Update()
    {
        if (moveToBase)
        {
            if (curveWP != null)
            {
                // Within 1.1 units it moves on to the waypoint's child WP; once none remains, the
                // container stays where it is until reset.
                if (Vector3.Distance(curveWP.position, transform.position) < 1.1f)
                {
                    curveWP = curveWP.Find("WP");
                }
                if (curveWP == null)
                {
                    return;
                }
                transform.position = Vector3.Slerp(transform.position,
                        curveWP.position, Time.deltaTime * speed);
                transform.rotation = Quaternion.Slerp(transform.rotation,
                        curveWP.rotation, Time.deltaTime * speed);
            }
        }
        else
        {
            if (targetPos == this.transform.position)
            {
                return;
            }
            Vector3 dist = this.transform.position - targetPos;
            bool backup1 = dist.magnitude < 1.0f; // Distance less than 1.0f..
            // True when the container already lies on the right-axis side of the target. Example:
            // right (1,0,0), position x 10 and target x 8 give dist (2,0,0) at angle 0, so it
            // snaps.
            bool backup2 = Vector3.Angle(dist, this.transform.right) < 90.0f;
            // or other direction..
            if (backup1 || backup2)
            {
                this.transform.position = targetPos;
                targetPos = this.transform.position;
            }
            else
            {
                // Example: speed 5, damping 0.4 and deltaTime 0.02 give factor 0.04 toward a point
                // 5 units ahead, a 0.2 unit step.
                tmpPos = this.transform.position + this.transform.right * speed;
                this.transform.position = Vector3.Lerp(this.transform.position,
                                    tmpPos, Time.deltaTime * speed * damping);
            }
            // Refreshed only on frames the container moves, to its viewport position with depth
            // zeroed.
            if (mouseSelectorGO != null)
            {
                dynamicMouseSelectorOffset = Camera.main.WorldToViewportPoint(
                        this.transform.position);
                dynamicMouseSelectorOffset.z = 0.0f;
                mouseSelectorGO.SendMessage("OnSetOffset", dynamicMouseSelectorOffset);
            }
        }
    }

    private Vector3 dynamicMouseSelectorOffset = Vector3.zero;

    /// <summary>
    /// Renames the instantiated object to this component's instance ID, finds it by that name and
    /// restores the name; the lookup needs that name to be unique among active objects.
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
