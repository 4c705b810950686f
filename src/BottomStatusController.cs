/*
 * Spawns a status-circle prefab in Awake and keeps it at this object's position and rotation every
 * frame. It then forwards health, reload and upgrade messages to that circle. The spawned copy is
 * found by renaming it to this component's instance id, looking it up by name and then restoring
 * its old name.
 */
using UnityEngine;

public class BottomStatusController : MonoBehaviour {

	public Transform statusPrefab;
	GameObject status;
	BottomStatusHealth botHeal;
	int type;

	void Awake() {
		Object tmpObj = null;
		tmpObj = Instantiate(statusPrefab, transform.position, transform.rotation);
		status = ObjectToGameObject(tmpObj);

		// The health component is cached so that OnSetHealth can call it directly instead of
		// sending a message.
		botHeal = (BottomStatusHealth)status.GetComponent(typeof(BottomStatusHealth));
	}

	void Update() {
		if (status) {
			status.transform.rotation = transform.rotation;
			status.transform.position = transform.position;
		}
	}

	public void OnSetHealth(float health) {
		botHeal.OnSetHealth(health);
	}

	void OnSetReloadTimeAndPlay(float time) {
		status.SendMessage("OnSetReloadTime", time);
		status.SendMessage("OnPlayReloadAnimation");
		
	}

	void OnDestroyStatusCircle() {
		Destroy(status);
	}

	void OnSetUpgradeType(int upgradeType) {
		// The type is stored so that the parameterless SetUpgrade can send it again later.
		type = upgradeType;
		SetUpgrade(upgradeType);
	}

	void SetUpgrade(int type) {
		status.SendMessage("OnSetUpgradeType", type);
	}

	void SetUpgrade() {
		status.SendMessage("OnSetUpgradeType", type);
	}

	public GameObject ObjectToGameObject(Object obj) {
		string oldName = obj.name;
		obj.name = GetInstanceID().ToString();
		GameObject gameObj = GameObject.Find(obj.name);
		gameObj.name = oldName;
		return gameObj;
	}
}
