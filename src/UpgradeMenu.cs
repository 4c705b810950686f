using UnityEngine;
using System.Collections.Generic;


public class UpgradeMenu : MonoBehaviour 
{
    public Transform popupPrefab = null;
    public GameObject guiTextWithoutPixelCorrect;
    public Font costFont = null;
    public Material costFontMaterial = null;

    /*  Certain font colors */
    public Color costColor = Color.yellow;
    public Color costColorOver = Color.red;

    /*  Certain max chars, until linebreaks are added */
    public int maxCharsPerLine = 22;

    private Object obj = null;
    private UpgradeLogic upgradeLogic = null;


    #region Hovering popup

    private GameObject anchorPoint = null;

    private Object currentPopupObj = null;

    public Vector3 offset3 = Vector3.zero;

    #endregion

    #region Item-lists
    private List<GameObject> listItems = new List<GameObject>();

    private List<Texture2D> icons = new List<Texture2D>();
    private List<Texture2D> iconsOver = new List<Texture2D>();

    private List<Texture2D> upgrades = new List<Texture2D>();
    private List<Texture2D> upgradesOver = new List<Texture2D>();
    #endregion


    #region Monobehaviour Behaviour

    private void Awake()
    {
        GUIGlobal.TranslateForeground(this.transform.parent);
        for (int i = 0; i < 13; i++)
        {
            Texture2D tex = (Texture2D)ResourceManager.GetInstance().GetResource("Textures/InGame/IconsRobot/Icon_RID_" + i.ToString(), typeof(Texture2D));
            Texture2D texOver = (Texture2D)ResourceManager.GetInstance().GetResource("Textures/InGame/IconsRobot/Icon_RID_" + i.ToString() + "_Over", typeof(Texture2D));
            icons.Add(tex);
            iconsOver.Add(texOver);
        }

        for (int i = 0; i < 14; i++)
        {
            Texture2D tex = (Texture2D)ResourceManager.GetInstance().GetResource("Textures/InGame/IconsUpgrade/Upgrade_" + i.ToString(), typeof(Texture2D));
            Texture2D texOver = (Texture2D)ResourceManager.GetInstance().GetResource("Textures/InGame/IconsUpgrade/Upgrade_" + i.ToString() + "_Over", typeof(Texture2D));
            upgrades.Add(tex);
            upgradesOver.Add(texOver);
        }
		
		GameObject levelsettings = GameObject.Find("LevelSettings");
		LevelBehaviour levelbehaviour = (LevelBehaviour) levelsettings.GetComponent(typeof(LevelBehaviour));
		
		foreach (int index in levelbehaviour.allowedUpgradeIDs)
        {
            CreateItem(index);
        }
    }
	
    private void CreateItem(int index)
    {
        GameObject item = new GameObject(index.ToString());
#if UNITY_2_8
        Transform transform = item.transform;
#else
        Transform transform = item.transform;
#endif

        #if UNITY_2_8
	    transform.parent = this.transform;
#else
	    transform.parent = this.transform;
#endif

        string textIndex = index >= 10 ? index.ToString() : "0" + index.ToString();
        Vector3 pos = new Vector3((-0.19f) + (((float)listItems.Count % 5) * 0.095f), 0.085f - (Mathf.Floor((float)listItems.Count / 5) * 0.085f), transform.parent.position.z + 1.0f);
#if UNITY_2_8
        Transform transformLocalPosition = transform;
        transformLocalPosition.localPosition = pos;
#else
        transform.localPosition = pos;
#endif


#if UNITY_2_8
        Transform transformLocalScale = transform; 
        transformLocalScale.localScale = new Vector3(0.086f, 0.08f, 1.0f);
#else
        transform.localScale = new Vector3(0.086f, 0.08f, 1.0f);
#endif

        GUITexture texture = (GUITexture)item.AddComponent(typeof(GUITexture));
        texture.texture = this.upgrades[index];
        MainMenuButton button = (MainMenuButton)item.AddComponent(typeof(MainMenuButton));
        button.origTexture = this.upgrades[index];
        button.overTexture = this.upgradesOver[index];
        MessengerOnDown down = (MessengerOnDown)item.AddComponent(typeof(MessengerOnDown));
        down.msgToSend = "OnItem" + textIndex + "BtnDown";
        MessengerOnOver over = (MessengerOnOver)item.AddComponent(typeof(MessengerOnOver));
        over.msgToSend = "OnItem" + textIndex + "BtnOver";
        over.delay = 0.5f;
        item.AddComponent(typeof(MessengerOnOut));

        Object price = Instantiate(guiTextWithoutPixelCorrect, Vector3.zero, Quaternion.identity);

        GameObject priceItem = ObjectToGameObject(price);
        priceItem.name = "CostText";

        Transform priceTransform = priceItem.transform;
        #if UNITY_2_8
	    priceTransform.parent = transform;
#else
	    priceTransform.parent = transform;
#endif
		
		
        Vector3 posPriceItem = new Vector3(0.0f, -0.25f, priceTransform.parent.position.z + 1.0f);

        #if UNITY_2_8
	    priceTransform.localPosition = posPriceItem;
	    priceTransform.localScale = new Vector3(0.8f, 0.8f, 1.0f);

	    priceItem.guiText.text = "0";
	    priceItem.guiText.anchor = TextAnchor.MiddleCenter;
	    priceItem.guiText.alignment = TextAlignment.Left;

	    priceItem.guiText.font = costFont;
	    priceItem.guiText.material = costFontMaterial;
	    priceItem.guiText.material.color = costColor;
#else
	    priceTransform.localPosition = posPriceItem;
	    priceTransform.localScale = new Vector3(0.8f, 0.8f, 1.0f);

	    ((GUIText) priceItem.GetComponent(typeof(GUIText))).text = "0";
	    ((GUIText) priceItem.GetComponent(typeof(GUIText))).anchor = TextAnchor.MiddleCenter;
	    ((GUIText) priceItem.GetComponent(typeof(GUIText))).alignment = TextAlignment.Left;

	    ((GUIText) priceItem.GetComponent(typeof(GUIText))).font = costFont;
	    ((GUIText) priceItem.GetComponent(typeof(GUIText))).material = costFontMaterial;
	    ((GUIText) priceItem.GetComponent(typeof(GUIText))).material.color = costColor;
#endif

	    MainMenuText mtext = (MainMenuText) priceItem.AddComponent(typeof(MainMenuText));
	    mtext.retrieveLocale = false;
	    mtext.origColor = costColor;
	    mtext.overColor = costColorOver;
	    mtext.gameObject.SendMessage("OnOut");
#if UNITY_2_8
        listItems.Add(item);
#else
	    listItems.Add(item);
#endif
    }
    #endregion

    #region Messages & methods from other behaviours

    /// <summary>
    /// The anchorpoint indicates the upgradeLogic with which this upgrademenu is connected with
    /// </summary>
    /// <param name="anchorPoint"></param>
    private void OnSetAnchorPoint(GameObject anchorPoint)
    {
        this.anchorPoint = anchorPoint;
        FixedUpdate();
    }


    private void Proceed(int upgradeID)
    {
        UpgradeItem item = upgradeLogic.GetUpgrade(upgradeID);
        if (item == null)
        {
            Debug.Log("instances null, no such upgrade");
            return;
        }
        if (item.bought)
        {
            return;
        }
        int cost = item.cost;
        PlayerInfo info = GameLogic.GetInstance().GetPlayer(Network.player);

        if (info.money < cost)
        {
            return;
        }
        GameLogic.GetInstance().AddMoney(info.teamNumber, -cost);
        item.bought = true;
        UserStatistics.GetInstance().AddStatInt("SumUpgradeBought_" + upgradeID, 1);

        foreach (RobotType t in upgradeLogic.GetInvolvedRobots(upgradeID))
        {
            t.cost += item.robotCostRel;
            #if UNITY_2_8
	        upgradeLogic.gameObject.BroadcastMessage("OnResetEquippedRobotsFromType", t.iRobotID);
#else
	        upgradeLogic.gameObject.BroadcastMessage("OnResetEquippedRobotsFromType", t.iRobotID);
#endif
        }

        #if UNITY_2_8
        upgradeLogic.gameObject.SendMessage("OnClickedOnRobotProducerRight");
#else
	    upgradeLogic.gameObject.SendMessage("OnClickedOnRobotProducerRight");
#endif
    }

    private void OverProceed(int iUpgradeID)
    {
        UpgradeItem item = upgradeLogic.GetUpgrade(iUpgradeID);
        string s = Locale.GetInstance().GetValue(item.strUpgradeName);
        string d = Locale.GetInstance().GetValue(item.strUpgradeDesc);

        float factorUpgrade = item.defaultImpact == 0 ? 0 : (item.defaultImpact + item.upgradeImpact) / item.defaultImpact;
        float percentUpgrade = (factorUpgrade * 100) - 100;


        d = StringUtil.Replace(d, "UPGRADEIMPACTINPERCENT", ((int)percentUpgrade).ToString() + "%");
        d = StringUtil.Replace(d, "DEFAULTIMPACT", item.defaultImpact.ToString());
        d = StringUtil.Replace(d, "UPGRADEIMPACT", (item.defaultImpact + item.upgradeImpact).ToString());
        d = StringUtil.Replace(d, "ROBOTCOSTREL", "+" + item.robotCostRel.ToString());
        d = StringUtil.BreakInLines(this.maxCharsPerLine, d);

        currentPopupObj = Instantiate(popupPrefab, Vector3.zero, Quaternion.identity);
        GameObject cpObj = ObjectToGameObject(currentPopupObj);
        cpObj.transform.parent = this.transform;
        cpObj.transform.position = this.transform.position;

        cpObj.BroadcastMessage("OnSetUpgradeID", iUpgradeID);
        cpObj.BroadcastMessage("OnSetTopic", s);
        cpObj.BroadcastMessage("OnSetDesc", d);
        cpObj.BroadcastMessage("OnSetCost", item.cost);
        cpObj.BroadcastMessage("OnSetTexture", upgrades[iUpgradeID]);

    }

    private void OutProceed()
    {
        if (currentPopupObj != null)
        {
            Destroy(ObjectToGameObject(currentPopupObj));
        }
    }
    #endregion


    private void FixedUpdate()
    {
        if (anchorPoint == null)
        {
            return;
        }

        Vector3 pos = anchorPoint.transform.TransformPoint(offset3);
        #if UNITY_2_8
        transform.position = Camera.main.WorldToViewportPoint(pos);
#else
	    transform.position = Camera.main.WorldToViewportPoint(pos);
#endif
        if (Input.GetMouseButtonDown(1))
        {
            Destroy(transform.root.gameObject);
        }

        if (upgradeLogic == null)
        {
            upgradeLogic = (UpgradeLogic)anchorPoint.transform.root.gameObject.GetComponent(typeof(UpgradeLogic));
        }

        for (int i = 0; i < listItems.Count; i++)
        {
            int id = int.Parse(listItems[i].name);
            UpgradeItem item = upgradeLogic.GetUpgrade(id);

            Transform t = listItems[i].transform;
            Transform tT = t.Find("CostText");
            #if UNITY_2_8
            tT.guiText.text = item.cost.ToString();
#else
	        ((GUIText) tT.GetComponent(typeof(GUIText))).text = item.cost.ToString();
#endif

            if (item.bought)
            {
                Color c = new Color(0.1f, 0.1f, 0.1f, 0.5f);
                #if UNITY_2_8
                t.guiTexture.color = c;
#else
	            ((GUITexture) t.GetComponent(typeof(GUITexture))).color = c;
#endif
            }
            else
            {
                Color c = new Color(0.5f, 0.5f, 0.5f, 0.5f);
                #if UNITY_2_8
                t.guiTexture.color = c;
#else
	            ((GUITexture) t.GetComponent(typeof(GUITexture))).color = c;
#endif
            }

        }
    }

    #region Over Messages

    private void OnItem00BtnOver()
    {
        OverProceed(0);
    }

    private void OnItem01BtnOver()
    {
        OverProceed(1);
    }

    private void OnItem02BtnOver()
    {
        OverProceed(2);
    }

    private void OnItem03BtnOver()
    {
        OverProceed(3);
    }

    private void OnItem04BtnOver()
    {
        OverProceed(4);
    }

    private void OnItem05BtnOver()
    {
        OverProceed(5);
    }

    private void OnItem06BtnOver()
    {
        OverProceed(6);
    }

    private void OnItem07BtnOver()
    {
        OverProceed(7);
    }

    private void OnItem08BtnOver()
    {
        OverProceed(8);
    }

    private void OnItem09BtnOver()
    {
        OverProceed(9);
    }
	
	private void OnItem10BtnOver()
    {
        OverProceed(10);
    }

    private void OnItem11BtnOver()
    {
        OverProceed(11);
    }

    private void OnItem12BtnOver()
    {
        OverProceed(12);
    }

    private void OnItem13BtnOver()
    {
        OverProceed(13);
    }

    private void OutItem()
    {
        OutProceed();
    }
    #endregion

    #region Down Messages

    private void OnItem00BtnDown()
    {
        Proceed(0);
    }

    private void OnItem01BtnDown()
    {
        Proceed(1);
    }

    private void OnItem02BtnDown()
    {
        Proceed(2);
    }

    private void OnItem03BtnDown()
    {
        Proceed(3);
    }

    private void OnItem04BtnDown()
    {
        Proceed(4);
    }

    private void OnItem05BtnDown()
    {
        Proceed(5);
    }

    private void OnItem06BtnDown()
    {
        Proceed(6);
    }

    private void OnItem07BtnDown()
    {
        Proceed(7);
    }

    private void OnItem08BtnDown()
    {
        Proceed(8);
    }

    private void OnItem09BtnDown()
    {
        Proceed(9);
    }
	private void OnItem10BtnDown()
    {
        Proceed(10);
    }

    private void OnItem11BtnDown()
    {
        Proceed(11);
    }

    private void OnItem12BtnDown()
    {
        Proceed(12);
    }

    private void OnItem13BtnDown()
    {
        Proceed(13);
    }
	
	private void OnItem14BtnDown()
    {
        Destroy(transform.root.gameObject);
    }
    #endregion
    #region Utils

    public GameObject ObjectToGameObject(Object obj)
    {
        string s = obj.name;
        obj.name = GetInstanceID().ToString();
        GameObject g = GameObject.Find(obj.name);
        g.name = s;
        return g;
    }
    #endregion
    
}
