using UnityEngine;


public class ShowMoney : MonoBehaviour
{
    public int teamNumber = -1;
    private PlayerInfo playerInfo = null;
    private float money = -1;
    private string strMoney = "";
    private bool gameStarted = false;

    private void Awake()
    {

    }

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

        if (money != playerInfo.money)
        {
            money = playerInfo.money;
            strMoney = money.ToString();
            #if UNITY_2_8
	        guiText.text = strMoney;
#else
	        ((GUIText) GetComponent(typeof(GUIText))).text = strMoney;
#endif
        }
    }
}
