using UnityEngine;

public class ShowScoreWhenDead : MonoBehaviour
{

    public Color colorTeam = Color.green;
    public Color colorOpponent = Color.red;
    public float speed = 0.1f;
    public float lifeTime = 5.0f;

    private Vector2 currentOffset = Vector2.zero;

    private void Awake()
    {
        Vector3 w2Screen = Camera.main.WorldToScreenPoint(transform.position);

        currentOffset.x = w2Screen.x;
        currentOffset.y = w2Screen.y;
        #if UNITY_2_8
	    guiText.pixelOffset = currentOffset;
	    transform.position = Vector3.zero;
#else
	    ((GUIText) GetComponent(typeof(GUIText))).pixelOffset = currentOffset;
	    transform.position = Vector3.zero;
#endif
        Destroy(this.gameObject, this.lifeTime);
    }

    private void FixedUpdate()
    {
        currentOffset.y += speed;
        #if UNITY_2_8
	    guiText.pixelOffset = currentOffset;
#else
	    ((GUIText) GetComponent(typeof(GUIText))).pixelOffset = currentOffset;
#endif
    }

    private void OnSetTeam(bool team)
    {
        #if UNITY_2_8
	    guiText.material.color = team ? this.colorTeam : this.colorOpponent;
#else
	    ((GUIText) GetComponent(typeof(GUIText))).material.color = team?this.colorTeam:this.colorOpponent;
#endif

    }

    private void OnSetText(string text)
    {
        #if UNITY_2_8
        guiText.text = text;
#else
	    ((GUIText) GetComponent(typeof(GUIText))).text = text;
#endif
    }
}
