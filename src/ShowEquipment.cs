using System.Collections.Generic;

using UnityEngine;


public class ShowEquipment : MonoBehaviour
{
    public GameObject currentRobot = null;

    private List<Texture2D> icons = new List<Texture2D>();
    private List<int> costs = new List<int>();

    private int teamNumber = -1;
    private GameObject basis = null;
    private int iRobotID = -1;
    private UpgradeLogic upgradeLogic = null;

    public Vector3 offset3;

    void Awake()
    {
        for (int i = 0; i < 13; i++)
        {
            Texture2D tex = (Texture2D)ResourceManager.GetInstance().GetResource("Textures/InGame/IconsRobot/Icon_RID_" + i.ToString(), typeof(Texture2D));
            icons.Add(tex);
        }
    }

    private void OnSetTeam(int teamNumber)
    {
        this.teamNumber = teamNumber;
        #if UNITY_2_8
        basis = this.transform.Find("/Base_" + teamNumber).gameObject;
        #else
        basis = transform.Find("/Base_" + teamNumber).gameObject;
        #endif
    }

    private void OnUpgradeLogicChanged()
    {
        if (basis == null)
        {
            return;
        }

        if (upgradeLogic == null)
        {
            #if UNITY_2_8
            upgradeLogic = (UpgradeLogic)basis.GetComponent(typeof(UpgradeLogic));
            #else
            upgradeLogic = (UpgradeLogic)basis.GetComponent(typeof(UpgradeLogic));
            #endif
        }

        costs.Clear();
        for (int i = 0; i < upgradeLogic.GetCountRobots(); i++)
        {
            int cost = upgradeLogic.GetUnitCost(i);
            costs.Add(cost);
        }
    }

    private void OnSetRobotInstance(GameObject robot)
    {
        currentRobot = robot;
        Update();
    }

    private void OnShowRobotEquipment(int iRobotID)
    {
        if (basis == null)
        {
            return;
        }
        this.iRobotID = iRobotID;
        if (iRobotID != -1)
        {
            #if UNITY_2_8
            ((Transform)transform.Find("Icon")).guiTexture.texture = icons[iRobotID];
            ((Transform)transform.Find("Cost")).guiText.text = costs[iRobotID].ToString();
#else
	        ((GUITexture) transform.Find("Icon").GetComponent(typeof(GUITexture))).texture = icons[iRobotID];
            ((GUIText)transform.Find("Cost").GetComponent(typeof(GUIText))).text = costs[iRobotID].ToString();
#endif
        }
        else
        {
            Destroy(transform.parent.gameObject);
        }
    }

    private void OnResetEquippedRobotsFromType(int iRobotID)
    {
        if (this.iRobotID == iRobotID)
        {
            int remainingMoney = costs[iRobotID];
            PlayerInfo info = GameLogic.GetInstance().GetPlayer(Network.player);
            GameLogic.GetInstance().AddMoney(info.teamNumber, remainingMoney);
            OnShowRobotEquipment(-1);
            Destroy(transform.root.gameObject);
        }
    }

    void Update()
    {
        if (currentRobot == null)
        {
            return;
        }

        Vector3 viewPoint = Camera.main.WorldToViewportPoint(currentRobot.transform.position);

        offset3.x = -0.01f + viewPoint.x * 0.02f;
        offset3.y = -0.04f;
        viewPoint += offset3;

        Vector3 tWorldPoint = Camera.main.ViewportToWorldPoint(viewPoint);

#if UNITY_2_8
        transform.position = Camera.main.WorldToViewportPoint(tWorldPoint);

#else
	    transform.position = Camera.main.WorldToViewportPoint(tWorldPoint);
#endif


        OnUpgradeLogicChanged();
    }
}
