/*
 * Drives the blank producer at the start of the line. The assembly line's OnAnimateProducer plays
 * its produce animation and, after the given delay, tells its children to open the door. Mouse
 * hover turns its two meshes red and back to white. Clicks go to the root object as producer-left
 * or producer-right messages, and the owning peer gets a mouse selector, as the base does.
 */
using UnityEngine;

public class BlankProducer : MonoBehaviour {
    public Transform mouseSelector;

    void Awake()
    {
        mesh1 = transform.Find("trans_01");
        mesh2 = transform.Find("BlankProducerDoor/trans_box_dr");
    }

    void OnSetOwnership()
    {
        Object tempObj = Instantiate(mouseSelector,
                              this.transform.position, this.transform.rotation);
        GameObject mouseSelectorGO = this.ObjectToGameObject(tempObj);
        mouseSelectorGO.SendMessage("OnSetTarget", this.transform);
        mouseSelectorGO.SendMessage("OnSetScale", new Vector2(0.15f, 0.15f));
        mouseSelectorGO.SendMessage("OnSetOffset", new Vector3(0.0f, 0.0f, -0.01f));
        mouseSelectorGO.SendMessage("OnSetDepth", 2.0f);
    }

    void OnAnimateProducer(float time)
    {
        // Both steps are scheduled with Invoke; the door waits the given number of seconds, and
        // the assembly line passes zero.
        Invoke("Produce", 0.0f);
        Invoke("OpenDoor", time);
    }

    void Produce()
    {
        // CrossFade blends into the Produce clip from whatever clip is playing.
        animation.CrossFade("Produce");
    }

    void OpenDoor()
    {
        // BroadcastMessage reaches this object and all its children.
        BroadcastMessage("OnPlayBlanProdDoorAnimation");

    }

    void OnPlayerMouseOver()
	{	
        OnObjectSelected(true);
	}

    void OnPlayerMouseOverExit()
	{
        OnObjectSelected(false);
	}

    void OnPlayerMouseClickLeft()
	{
		transform.root.gameObject.SendMessage("OnClickedOnRobotProducerLeft");
	}

    void OnPlayerMouseClickRight()
    {
        transform.root.gameObject.SendMessage("OnClickedOnRobotProducerRight");
    }

    private Transform mesh1;
    private Transform mesh2;

    void OnObjectSelected(bool selected)
    {
        if (selected)
        {
            mesh1.renderer.material.color = Color.red;
            mesh2.renderer.material.color = Color.red;

        }
        else
        {
            mesh1.renderer.material.color = Color.white;
            mesh2.renderer.material.color = Color.white;
        }
    }

    public GameObject ObjectToGameObject(Object obj)
    {
        string tempName = obj.name;
        obj.name = this.GetInstanceID().ToString();
        GameObject bla = GameObject.Find(obj.name);
        bla.name = tempName;
        return bla;
    }
}
