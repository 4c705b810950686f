/*
 * Shows one server row in a list and reports clicks to its parent. The row fills five child text
 * labels from a ServerInfo. A single click toggles selection and sends the row index, or -1 on
 * deselect, as OnSelectedEntry. A second click within 0.5 s sends the index and then
 * OnConnectBtnDown.
 */
using UnityEngine;

public class MainMenuMultiplayerEntry : MonoBehaviour {
	Transform gridNameText;
	Transform gridPlayerText;
	Transform gridPasswordText;
	Transform gridStatusText;
	Transform gridCommentText;
	bool isSelected = false;
	/// <summary>
	/// Stays -1 until the parent sends OnSetIndex.
	/// </summary>
	int index = -1;
	float timeLastClick = 0;



	void Awake() {
		gridNameText = transform.Find ("ServernameText");
		gridPlayerText = transform.Find ("PlayerText");
		gridPasswordText = transform.Find ("PasswordText");
		gridStatusText = transform.Find ("StatusText");
		gridCommentText = transform.Find ("CommentText");
	}
	void Start() {
		gridNameText.guiText.text = "";
		gridPlayerText.guiText.text = "";
		gridPasswordText.guiText.text = "";
		gridStatusText.guiText.text = "";
		gridCommentText.guiText.text = "";
	}
	void OnSetIndex(int index)
	{
		this.index = index;
	}

	void Update () {
		if(isSelected){
		   // Re-broadcasts hover every frame so a selected row stays highlighted after the pointer
		   // leaves.
		   BroadcastMessage("OnOver",SendMessageOptions.DontRequireReceiver);
		}
	}
	void OnDownEvent () {
		// The early return leaves timeLastClick unchanged, so further quick clicks keep counting
		// as double-clicks.
		if(Time.time - timeLastClick < 0.5f){
			transform.parent.gameObject.SendMessage("OnSelectedEntry", index);
			transform.parent.gameObject.SendMessage("OnConnectBtnDown");
			return;
		}
		timeLastClick = Time.time;
		isSelected = !isSelected;
		if(isSelected){
			transform.parent.gameObject.SendMessage("OnSelectedEntry", index);
		}else{
			transform.parent.gameObject.SendMessage("OnSelectedEntry", -1);
		}
	}
	void OnOverEvent () {
		BroadcastMessage("OnOver",SendMessageOptions.DontRequireReceiver);
	}
	void OnOutEvent () {
		BroadcastMessage("OnOut",SendMessageOptions.DontRequireReceiver);
	}
	void OnSelected(bool isSelected) {
		this.isSelected = isSelected;
	}
	void OnSetPasswordStatus(bool needPasswd) {
		gridPasswordText.guiText.text = needPasswd ? "yes" : "no";
	}
	
	void OnSetServerInfo(ServerInfo info)
	{
		gridNameText.guiText.text = info.data.gameName;
		// Shows one less than playerLimit: a limit of 5 with 2 connected reads "2/4".
		gridPlayerText.guiText.text = info.data.connectedPlayers.ToString() + "/"+  (info.data.playerLimit - 1).ToString();
		gridPasswordText.guiText.text =  info.data.passwordProtected ? "yes" : "no";
		
		gridStatusText.guiText.text =  "Lobby";

		string comment = "";
		// A 20-character comment is kept whole. A 25-character comment becomes 18 characters plus
		// "...", which is 21 in all.
		if(info.data.comment.Length > 20){
			comment = info.data.comment.Substring(0, 18);
			comment += "...";
		}else{
			comment = info.data.comment;
		}
		gridCommentText.guiText.text = comment;
	 }
	
}
