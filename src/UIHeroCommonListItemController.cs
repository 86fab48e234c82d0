/*
 * Builds one hero card in a hero list. InitItem unpacks a parameter dictionary, spawns a role
 * avatar under the avatar anchor through createHero, then fills labels and sprites through
 * heroDetailInfo. createHero picks which HP/TP bar mode the spawned UIHeroController shows,
 * judging by the current scene and the list type stored in the application's variables, and it
 * sets the severe-wound marker. playeResurrectionEffect later plays a revive effect and a speech
 * bubble on that same avatar, and handleEvent removes the bubble when its animation reports
 * "over".
 */
using FennoDex.Application;
using FennoDex.Cache;
using FennoDex.Resource;
using FennoDex.Util;
using UnityEngine;
using LitJson;
using System.Collections.Generic;
using com.model.bean.game.spec;
using com.model.thrift.game;

/// <summary>
/// 伙伴列表通用item b8p
/// </summary>
public class UIHeroCommonListItemController : UIController {

    public UnityEngine.Object roleRoot;
    public UnityEngine.Object resurrectionEffectObj = null;
    /// <summary>
    /// 头像锚点
    /// </summary>
    public Transform avatorAnchor;
	/// <summary>
	/// 名字
	/// </summary>
	public UILabel name;
    /// <summary>
    /// 等级
    /// </summary>
    public UILabel level;
    /// <summary>
    /// 强化级别
    /// </summary>
    public UILabel qhLv;
    /// <summary>
    /// 品质
    /// </summary>
    public UISprite quality;
    public UISprite qualityBackground;

	/// <summary>
	/// 职业
	/// </summary>
	public UISprite jobSprite;
	/// <summary>
	/// 星级
	/// </summary>
	public Transform starRoot;
	/// <summary>
	/// 天赋
	/// </summary>
	public UISprite giftIcon;
	
    protected JsonData str;
    /// <summary>
    /// 战斗力
    /// </summary>
    public Transform battleFight;

    public UILabel[] battlePropretyLabels = new  UILabel[4];

    /// <summary>
    /// 忙碌物体
    /// </summary>
    public GameObject busyObj;

    /// <summary>
    /// 重伤标识，false 不是，true 是
    /// </summary>
    public GameObject severeWoundS;

    // 列表选择类型
    protected string listType;

    // 伙伴数据
    public DHero heroData{get;set;}
    public UIHeroListController uiRootCtrl{get;set;}
    // 当前选中项索引号。
    public int index {get;set;}

    private GameObject bubbleObj = null;
   // 冒泡氛围救
    public GameObject bubble ;

    protected IHero heroInfo = null;

    private UIHeroController heroCtrl;

    /// <summary>
    /// 初始化item数据
    /// </summary>
	public virtual void InitItem (object param) {
        // The dictionary indexer throws when a key is absent, and the (int) cast needs "index" to
        // hold a boxed int.
        Dictionary<string,object> dic = param as Dictionary<string,object>;
        this.heroData = dic["HeroData"] as DHero;
        this.uiRootCtrl = dic["UICtrl"] as UIHeroListController;
        this.index = (int)dic["index"];
        // listType is read before createHero because createHero uses it to choose the bar mode and
        // the wound marker.
        this.listType = FennoDexApplication.Instance.Variables["heroList_click_type"] as string;
        createHero(heroData,uiRootCtrl.viewCamera);
        heroDetailInfo(heroData,uiRootCtrl.viewCamera);
    }
	
    /// <summary>
    /// 全部伙伴转职界面信息显示
    /// </summary>
    public void heroDetailInfo(DHero heroData,Transform viewCamera) {
        str = FennoDexApplication.Instance.Config["string"] as JsonData;

        // Only the first four entries of the returned attribute array are shown, one per label in
        // battlePropretyLabels, each cut to a whole number.
        float[] finalBattleAtr = LuaUtil.getBattleAttribute(heroData, "");

        for (int i = 0; i < 4; i++) {
            battlePropretyLabels[i].text = ((int)finalBattleAtr[i]).ToString();
        }

        heroInfo = FennoDexApplication.getSpecItem<IHero>(heroData.RefId);
        name.text = JsonUtil.getString("ui.hero.name." + heroData.RefId);
        level.text = heroData.Level.ToString();
        // A zero enhancement level leaves the label empty rather than showing "+0"; level 3 shows
        // "+3".
        if (heroData.QhLevel == 0) {
            qhLv.text = "";
        }
        else {
            qhLv.text = "+" + heroData.QhLevel.ToString();
        }
        quality.spriteName = "pinzhik" + heroInfo.Quality.ToString();
        qualityBackground.spriteName = "pinzhidi" + heroInfo.Quality.ToString();
        // Job values other than 1, 2 or 3 leave the sprite as it was.
        if (heroInfo.Job == 1) {
            jobSprite.spriteName = "zhanshi1";
        }
        else if (heroInfo.Job == 2) {
            jobSprite.spriteName = "fashi1";
        }
        else if (heroInfo.Job == 3) {
            jobSprite.spriteName = "mushi1";
        }

        int starLevel = heroData.Star;
        // Stars are five children named xing-1 to xing-5; with Star 3, xing-1 to xing-3 are shown
        // and xing-4 and xing-5 are hidden.
        for (int i =1;i<=5;i++) {
            if (i <= starLevel) {
                starRoot.FindChild("xing-" + i.ToString()).gameObject.SetActive(true);
            }
            else {
                starRoot.FindChild("xing-" + i.ToString()).gameObject.SetActive(false);
            }
        }


        string forceString = heroData.FightForce.ToString();
        // Digits are filled from the right, so child "1" gets the last digit. For FightForce
        // 12345, child 1 shows zl5, child 2 shows zl4, and so on up to child 5 with zl1; children
        // past the digit count keep their old sprite.
        for (int i = 0; i < battleFight.childCount; i++) {
            if (i < forceString.Length) {
                Transform fightNum = battleFight.FindChild((i+1).ToString());
                fightNum.gameObject.GetComponent<UISprite>().spriteName = "zl" + forceString.Substring(forceString.Length - 1 -i, 1);
            }
        }

        IDungeon dungeonSpec = FennoDexApplication.getSpecItem<IDungeon>(heroInfo.Gift);
        giftIcon.spriteName = "ui-icon-buff-" + heroInfo.ElementMain;

        // The busy marker shows only in the dungeon list, and only when DungeonId is neither empty
        // nor the text "null".
        if (listType.Equals("DungeonHeroList")) {
            if (!heroData.DungeonId.Equals(string.Empty) && !heroData.DungeonId.Equals("null")) {
                busyObj.SetActive(true);
            }
            else {
                busyObj.SetActive(false);
            }
        }
        else {
            busyObj.SetActive(false);
        }
    }

    private void createHero(DHero heroData,Transform viewCamera) {
        string currentScene = FennoDexApplication.Instance.Variables["current_scene"]  as string;
        GameObject roleAvator = Object.Instantiate(roleRoot) as GameObject;
        roleAvator.initGameObject(avatorAnchor);

        heroCtrl = roleAvator.GetComponent<UIHeroController>();
        // barType has to be set before setData, because setData applies it to the HP/TP bars
        // straight away. World gives 1, WildAdventure gives 2 except in the revive list, and every
        // other scene gives 0.
        if (currentScene.Equals("World")) {
            heroCtrl.barType = 1;
        }
        else if (currentScene.Equals("WildAdventure")) {
            if (!listType.Equals("ReviveWildHero")) {
                heroCtrl.barType = 2;
            }
            else {
                heroCtrl.barType = 0;
            }
        }
        else {
            heroCtrl.barType = 0;
        }
        heroCtrl.refCameraTrans = viewCamera;
        heroCtrl.setData(heroData);
        heroCtrl.setBaseAnimation("idle", 1.0f);
        heroCtrl.turnRight();
        // A hero with a non-empty HomeId asks its controller to work out its fetter state and show
        // the fetter effect.
        if (heroData.HomeId != "") {
            heroCtrl.fetterState("UIHeroInfo-jiban-Effect2");
        }

        // && binds tighter than ||, so the marker shows for a guild-combat hero at zero HP, or for
        // a hero in the revive list at zero wild HP.
        if (currentScene.Equals("GuildCombat") && heroData.RemainHpPercent <= 0.0 || listType.Equals("ReviveWildHero") && this.heroData.RemainWildHpPercent <= 0.0) {
            severeWoundS.SetActive(true);
        }
        else {
            severeWoundS.SetActive(false);
        }
    }

    /// <summary>
    /// Both the effect and the bubble hang from the avatar's ae-14 part, so createHero must have
    /// run first.
    /// </summary>
    public void playeResurrectionEffect() {
        GameObject effect = Object.Instantiate(resurrectionEffectObj) as GameObject;
        effect.initGameObject(heroCtrl.avatorCtrl.getComponent("ae-14").transform);

        severeWoundS.SetActive(false);

        bubbleObj = Object.Instantiate(bubble) as GameObject;

        bubbleObj.initGameObject(heroCtrl.avatorCtrl.getComponent("ae-14").transform);

        // The bubble's animation listener calls handleEvent, which destroys the bubble on its
        // "over" event.
        bubbleObj.transform.GetChild(0).GetComponent<Animator>().gameObject.GetComponent<AnimationEventListener>().callback = handleEvent;
        JsonData str = FennoDexApplication.Instance.Config["string"] as JsonData;
        // Random.Range with int arguments excludes the upper bound, so one of ui.food.dialog11 to
        // ui.food.dialog15 is picked.
        bubbleObj.transform.FindChild("HeroCommonqipao").FindChild("di").FindChild("mingzi1").GetComponent<TextMesh>().text = JsonUtil.getString("ui.food.dialog" + Random.Range(11, 16));
    }

    public void handleEvent(string eve) {
        // Only the most recent bubble is held in bubbleObj, so only that one is destroyed.
        if (eve.Equals("over")) {
            Destroy(bubbleObj.gameObject);
        }
    }
}
