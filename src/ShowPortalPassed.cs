using UnityEngine;


public class ShowPortalPassed : MonoBehaviour
{
    public int teamNumber = -1;
    public Color fontColor = Color.white;
    private PlayerInfo playerInfo = null;
    private int portalPassed = -1;
    private int portalPassedMax = -1;
    private string str = "";
    private bool gameStarted = false;

    private void OnGameStarted()
    {
        gameStarted = true;
    }

    private void Update()
    {
        if (!gameStarted)
        {
            return;
        }

        playerInfo = GameLogic.GetInstance().GetPlayer(teamNumber);

        if (playerInfo == null)
        {
            return;
        }

        if ((portalPassed != playerInfo.portalPassed) || (portalPassedMax != GameLogic.GetInstance().GetMaxPortalPass()))
        {
            portalPassed = playerInfo.portalPassed;
            portalPassedMax = GameLogic.GetInstance().GetMaxPortalPass();

            str = portalPassed.ToString();
            #if UNITY_2_8
	        guiText.material.color = fontColor;
	        guiText.text = str;
#else
	        ((GUIText) GetComponent(typeof(GUIText))).material.color = fontColor;
	        ((GUIText) GetComponent(typeof(GUIText))).text = str;
#endif
        }
    }
}
