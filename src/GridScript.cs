/*
 * Gives this renderer its own StatusShader material and, on OnSetTeam, picks the _MainTex1 circle
 * texture: circle1 for team 1 and circle2 for every other team number.
 */
using UnityEngine;

public class GridScript : MonoBehaviour {
	public Texture2D circle1;
	
	public Texture2D circle2;
	
	Material gridMat;
	
	int teamNumber = -1;
	
	void Awake() {
		gridMat = new Material(Shader.Find("StatusShader"));
		renderer.material = gridMat;
	}
	
	void SetTeamCircle() {
		// The default of -1 also takes the circle2 branch.
		if (teamNumber == 1) {
			renderer.material.SetTexture("_MainTex1", circle1);
		}
		else {
			renderer.material.SetTexture("_MainTex1", circle2);
		}
	}
	
	void OnSetTeam(int teamNumber) {
		this.teamNumber = teamNumber;
		
		SetTeamCircle();
	}
}
