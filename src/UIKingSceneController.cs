/*
 * Controls the king competition panel, a singleton with three rival slots. Instance instantiates
 * the "UIKingScene" prefab under the main UI attach point on first use. init sets the state to
 * "star", shows the remaining challenge count and the kingdom resource, and creates or reuses one
 * UIKingEnemy per slot. When rivals are stored under "RandEnemyKings", init also sorts them, fills
 * the slots and plays the opening animation. The class also switches the start and restart
 * buttons, buys challenges through a VIP request, and forwards animation events to
 * animationCallback.
 */
using com.message.thrift.city;
using com.model.bean.game.spec;
using com.model.thrift.game;
using FennoDex.Action;
using FennoDex.Application;
using FennoDex.Event;
using FennoDex.Log;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.Resource;
using FennoDex.UI;
using FennoDex.Util;
using LitJson;
using System.Collections.Generic;
using UnityEngine;

public class UIKingSceneController : UIController
{
    public Object enemyItemObj;
    public GameObject reStar;
    public GameObject star;
    public GameObject stop;
    public Transform[] enemyTrans;
    public UILabel times;
    public UILabel kingRes;
    public UILabel timeL;
    /// <summary>
    /// Holds the single panel; Instance fills it lazily, and nothing in this class resets it to
    /// null.
    /// </summary>
    private static UIKingSceneController _instance = null;
    private JsonData str;
    public Animator animator;
    public List<UIKingEnemy> uiEnemyList = new List<UIKingEnemy>();

    public delegate void CALLBACK(string e);
    /// <summary>
    /// Receives animation event names; handleAnimationEvent drops events while this is null.
    /// </summary>
    public CALLBACK animationCallback { get; set; }

    public string curState { get; set; }

    public bool matching { get; set; }

    public static UIKingSceneController Instance
    {
        get
        {
            if (_instance == null)
            {
                Transform attach = UIManager.Instance.uiMainAttach;
                UnityEngine.Object prefab = ResourceManager.Instance.loadFromBundle("KingScene", "UIKingScene.prefab");
                GameObject go = Instantiate(prefab) as GameObject;
                go.initGameObject(attach, "UIKingScene");
                _instance = go.GetComponent<UIKingSceneController>();
            }

            return _instance;
        }
    }


    private void Start()
    {

    }

    public void init()
    {
        str = FennoDexApplication.Instance.Config["string"] as JsonData;
        curState = "star";
        refreshInfo();
        createEnemyItem();
        enterJudgeState();
    }

    public void refreshInfo()
    {
        animator.GetComponent<AnimationEventListener>().callback = handleAnimationEvent;

        DKingdom tempKingdom = FennoDexApplication.Instance.Variables["DKingdom"] as DKingdom;
        DPlayerProfile tempProfile = FennoDexApplication.Instance.Variables["DPlayerProfile"] as DPlayerProfile;

        // The remaining count comes from KingCompetitionNum.
        times.text = JsonUtil.getString("ui.kings.lefttime", tempKingdom.KingCompetitionNum);
        kingRes.text = tempProfile.KingdomRes.ToString();
    }

    private void createEnemyItem()
    {
        uiEnemyList.Clear();
        // Three slots are assumed, so enemyTrans needs at least three entries. A slot with a child
        // reuses its first child, and an empty slot gets a new item. The diff labels are "1", "2"
        // and "3" by slot.
        for (int i = 0; i < 3; i++)
        {
            GameObject enemyItem;
            if (enemyTrans[i].childCount == 0)
            {
                enemyItem = Instantiate(enemyItemObj) as GameObject;
                enemyItem.initGameObject(enemyTrans[i]);
            }
            else
            {
                enemyItem = enemyTrans[i].GetChild(0).gameObject;
            }

            UIKingEnemy itemTemp = enemyItem.GetComponent<UIKingEnemy>();
            itemTemp.diff = (i + 1).ToString();
            // The list is cleared first, so a second init keeps the count matching three rivals.
            uiEnemyList.Add(itemTemp);
        }
    }

    private void enterJudgeState()
    {
        if (FennoDexApplication.Instance.Variables.ContainsKey("RandEnemyKings"))
        {
            List<DKingdom> enemyList = FennoDexApplication.Instance.Variables["RandEnemyKings"] as List<DKingdom>;
            // Sorts the stored list in place by ascending KingFighting, so forces 500, 300 and 900
            // become 300, 500 and 900, with slot 0 getting 300.
            enemyList.Sort(ListCompare);
            for (int i = 0; i < enemyList.Count; i++)
            {
                Debug.Log(enemyList[i].KingFighting);
            }
            setEnemyInfo(enemyList);
            playAnimation("king-3Animation");
        }
        else
        {
        }
    }

    public void uiKingSceneItemState(bool j)
    {
        for (int i = 0; i < uiEnemyList.Count; i++)
        {
            uiEnemyList[i].effect.SetActive(j);
        }
    }

    public void setEnemyInfo(List<DKingdom> enemyList)
    {
        // Rivals are shown only when the list length matches the slot count; any other count, such
        // as two rivals for three slots, hides every slot.
        if (uiEnemyList.Count == enemyList.Count)
        {
            for (int i = 0; i < uiEnemyList.Count; i++)
            {
                uiEnemyList[i].setInfo(enemyList[i]);
                uiEnemyList[i].gameObject.SetActive(true);

            }
        }
        else
        {
            for (int i = 0; i < uiEnemyList.Count; i++)
            {
                uiEnemyList[i].gameObject.SetActive(false);
            }
        }

    }

    public void exchange()
    {
        // The shop event is pushed on the object stored as "KingSceneRoot".
        GameObject kingUI = FennoDexApplication.Instance.Variables["KingSceneRoot"] as GameObject;


        GameEvent popUI = LuaUtil.createGameEvent("Game.PopUI");
        popUI.Param.Add("uiName", "UIShop-2");
        popUI.Param.Add("bundleName", "Global");
        popUI.Param.Add("param", "King");
        EventManager.Instance.pushEvent(popUI, kingUI);
    }


    public void changeState(string name)
    {
        // All three buttons are hidden first, so an unknown name leaves none visible and logs an
        // error; this method never re-shows stop.
        star.SetActive(false);
        reStar.SetActive(false);
        stop.SetActive(false);
        if (name.Equals("star"))
        {
            star.SetActive(true);
            curState = "star";
        }
        else if (name.Equals("wait"))
        {
            reStar.SetActive(true);
            curState = "wait";
        }
        else
        {
            Logger.e("UIKingScene have no this " + name + "state");
        }
    }

    public void buyNum()
    {
        HttpRequest req = HttpRequest.createInstance(typeof(MVipOperation));
        req.HandleMessage = handleHttpMessage;
        MVipOperation res = req.RequestData as MVipOperation;
        res.OpType = MVipOperationConstants.BUY_KINGDOM;
        HttpTransport.Instance.post(req);
        UIManager.waiting.show();
    }


    private void handleHttpMessage(IRequest req)
    {
        MVipOperation res = MessageUtil.getResponseData(req) as MVipOperation;
        // Player data and the label change only when the reply carries VIP data; the label then
        // shows just ChallengeNum, without the "lefttime" text that refreshInfo uses.
        if (res.ResVipData != null)
        {
            K0Util.instance.updatePlayerData(res.ResVipData);
            K0Util.instance.updatePlayerData(res.ResPlayerProfile);
            times.text = res.ResKingdom.ChallengeNum.ToString();
        }
        K0Util.instance.checkMessageExtension(res);
        UIManager.waiting.hide();
    }


    public void playAnimation(string name)
    {
        animator.Play(name);
    }

    public void handleAnimationEvent(string eve)
    {
        if (animationCallback != null)
        {
            animationCallback(eve);
        }
    }


    /// <summary>
    /// Returns -1 when right is stronger and 1 otherwise, giving ascending order by KingFighting;
    /// equal forces also return 1.
    /// </summary>
    protected int ListCompare(DKingdom left, DKingdom right)
    {
        if (right.KingFighting > left.KingFighting)
        {
            return -1;
        }
        return 1;
    }
}
