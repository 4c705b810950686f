using UnityEngine;


public class ShowScores : MonoBehaviour
{
    public int teamNumber = -1;
    private PlayerInfo playerInfo = null;
    private float scores = -1;
    private string strScores = "";
    private bool gameStarted = false;

    private void OnGameStarted()
    {
        gameStarted = true;

        playerInfo = GameLogic.GetInstance().GetPlayer(teamNumber);

        if (playerInfo == null || playerInfo.player != Network.player)
        {
            gameObject.active = false;
        }
    }

    private void Update()
    {
        if (!gameStarted)
        {
            return;
        }

        if (playerInfo == null)
        {
            return;
        }

        if (scores != playerInfo.scores)
        {
            scores = playerInfo.scores;
            strScores = scores.ToString();
            #if UNITY_2_8
            guiText.text = strScores;
#else
	        ((GUIText) GetComponent(typeof(GUIText))).text = strScores;
#endif
        }
    }
}
