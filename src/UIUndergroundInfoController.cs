/*
 * Fills the info panel for one underground dungeon layer from state kept in
 * FennoDexApplication.Instance.Variables. OnEnable reads "current_dungeon_id", finds that dungeon
 * in "DungeonList" and passes it to dungeonInfo. dungeonInfo rebuilds, in one pass, the drop list,
 * the layer and name labels, five hero slots with their element values, the gold multiplier and
 * dps total, and the single monster slot taken from the HomeController layer table. Update then
 * rebuilds only the drop list every five seconds from a fresh copy of the same dungeon, so it
 * depends on data having been set by dungeonInfo.
 */
using com.model.bean.game.spec;
using com.model.thrift.game;
using FennoDex.Application;
using FennoDex.Event;
using FennoDex.UI;
using FennoDex.Util;
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIUndergroundInfoController : UIController
{
    public GameObject uibottom;
    public Transform iconRoot;
    public Transform mIconRoot;
    public Transform dpsRoot;
    public Transform matchingRoot;
    public Transform destinyRoot;
    public GameObject viewCamera;
    public UILabel dungeonname;
    public UILabel upL;
    public UILabel downL;
    public UILabel gTime;
    public UnityEngine.Object heroRoot = null;
    public GameObject action;
    public Transform monsterAnchor;
    public Transform trans;
    public UnityEngine.Object monsterRoot = null;
    public UnityEngine.Object collectItem = null;
    public Transform collectAnchor;
    /// <summary>
    /// Sum of each placed hero's element value for the dungeon's attribute; it is reset to 0 and
    /// rebuilt on every dungeonInfo call.
    /// </summary>
    private int dps;
    /// <summary>
    /// Gold multiplier shown in jinbi. It starts at 1 and steps to 1.1, 1.3 and then 2.0 as heroes
    /// whose Gift matches the dungeon are placed.
    /// </summary>
    private float gold;
    public UILabel jinbi;
    public UILabel attackPrice1;
    public UILabel attackPrice2;
    public UILabel attackPrice3;
    public UILabel dungeonLayer;
    public UISprite attribute;
    public GameObject[] shadow;
    public GameObject shangzhen;
    public GameObject stop;
    public int rootLayer;
    public UILabel[] time;
    /// <summary>
    /// Count of dungeons in DungeonList with State 4. It is built at the start of dungeonInfo and
    /// zeroed again once the lower layer label is decided, so repeated calls start from 0.
    /// </summary>
    private float maxNum;

    /// <summary>
    /// Keyed by monster slot number starting at 1, so the single slot fills key 1. heroDataTable
    /// below is keyed by hero slot 0 to 4 instead.
    /// </summary>
    public Dictionary<int, UIDungeonMonsterController> monsterTable = new Dictionary<int, UIDungeonMonsterController>();
    [HideInInspector]
    public DDungeon data;
    public Dictionary<int, UIHeroController> heroDataTable = new Dictionary<int, UIHeroController>();

    // Use this for initialization
    void Start()
    {
        initBackground();
    }


    void OnEnable() {
        
        object value;
        // Without a stored current dungeon id the panel keeps whatever it last showed.
        if (!FennoDexApplication.Instance.Variables.TryGetValue("current_dungeon_id",out value)) {
            return;
        }
        string current_id = value as String;
        List<DDungeon> dungeonList = FennoDexApplication.Instance.Variables["DungeonList"] as List<DDungeon>;
        DDungeon dungeon = LuaUtil.getValueWithIdFromList(dungeonList, "Id_I", current_id) as DDungeon;
        dungeonInfo(dungeon);
    }


    public void dungeonInfo(DDungeon dungeon)
    {
        List<DHero> heroList = FennoDexApplication.Instance.Variables["HeroList"] as List<DHero>;
        List<DDungeon> dungeonList = FennoDexApplication.Instance.Variables["DungeonList"] as List<DDungeon>;
        foreach (DDungeon dungeon5 in dungeonList)
        {
            if (dungeon5.State == 4)
            {
                maxNum += 1.0f;
            }
        }
        data = dungeon;
        // Stores this dungeon's id back into Variables so that a later OnEnable reopens the same
        // dungeon.
        LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "current_dungeon_id", dungeon.Id_I);

        List<DDungeonHero> heroData = dungeon.Heros;
        // With no heroes the slot loop never writes the dps label, so it is set to "0" here.
        if (heroData.Count == 0)
        {
            dpsRoot.FindChild("shuzi1").GetComponent<UILabel>().text = "0";
        }
        // The deploy button is usable only while FightState is 0.
        if (dungeon.FightState != 0)
        {
            shangzhen.gameObject.GetComponent<UIButton>().isEnabled = false;
        }
        else
        {
            shangzhen.gameObject.GetComponent<UIButton>().isEnabled = true;
        }

        int num = dungeon.Layer;
        string dungeonRefId = this.data.RefId;
        createCollectItem(this.data);//创建掉落奖品
        IDungeon dungeonSpec = FennoDexApplication.getSpecItem<IDungeon>(dungeonRefId);

        LitJson.JsonData stringConfig = FennoDexApplication.Instance.Config["string"] as LitJson.JsonData;
        dungeonLayer.text = JsonUtil.getString("ui.dungeon.layer." + dungeon.RefId);
        dungeonname.text = JsonUtil.getString("ui.dungeon.name." + dungeonSpec.Id);


        int attr = dungeonSpec.Attribute;
        string[] dMonsterId = dungeonSpec.MonsterList;

        attribute.spriteName = "ui-icon-buff-" + attr;

        uibottom.SetActive(false);
        // Neighbouring layer numbers: for layer 3, upL shows "2" and downL shows "4". On layer 1
        // the value 0 leaves upL empty. downL is blanked when the next layer exceeds maxNum; for
        // example, layer 3 with three State 4 dungeons gives 4 > 3.
        int _num = num - 1;
        string _num1 = _num.ToString();
        if (_num < 1)
        {
            upL.text = "";
        }
        int num_ = num + 1;
        string _num2 = num_.ToString();

        //选副本界面的预计时间
        for (int i = 0; i < 3; i++)
        {
            // Reads the first three entries of dungeonSpec.Time, one per label in time.
            time[i].text = dungeonSpec.Time[i].ToString()+JsonUtil.getString("ui.common.time");
        }

        if (_num != 0)
        { upL.text = _num.ToString();}

        if (num_ != 0)
        { downL.text = num_.ToString();}

        if (num_ > maxNum)
        {
            downL.text = "";
        }
        maxNum = 0.0f;


        // Reset before the slot loop, which then accumulates dps and steps gold for each placed
        // hero.
        jinbi.text = "0";
        gold = 1;
        dps = 0;
        // The five hero slots under iconRoot are children named "1" to "5". Each is cleared to an
        // empty state first and refilled only if the dungeon has a hero at that index.
        for (int i = 0; i <= 4; i++)
        {
            Transform gezis = iconRoot.FindChild((i + 1).ToString());
            Animator ani = iconRoot.FindChild((i + 1).ToString()).GetComponent<Animator>();
            GameObject gz = gezis.FindChild("guang1").gameObject;
            Transform anchor = gezis.FindChild("anchor");
            Transform buttons = gezis.FindChild("quxiao");

            gz.SetActive(false);
            // Speed 0 freezes the slot's glow animation; it is set back to 1 only for a gift
            // match.
            ani.speed = 0;

            UISprite job = gezis.FindChild("zhiyedi").FindChild("zhiye").gameObject.GetComponent<UISprite>();
            GameObject unknown = gezis.FindChild("zhiyedi").FindChild("?").gameObject;
            GameObject element = gezis.FindChild("shuxingdi").gameObject;
            element.SetActive(false);
            UISprite elements = gezis.FindChild("shuxingdi").FindChild("shuxing").gameObject.GetComponent<UISprite>();
            elements.gameObject.SetActive(false);
            UILabel elementAttribute = gezis.FindChild("shuxingdi").FindChild("Label").GetComponent<UILabel>();
            elementAttribute.text = "";

            UISprite matches = matchingRoot.FindChild("di" + (i + 1).ToString()).FindChild("lian").GetComponent<UISprite>();

            // Destroying the old hero immediately and removing its table entry keeps the later
            // heroDataTable.Add from hitting an existing key.
            if (anchor.childCount != 0)
            {
                GameObject.DestroyImmediate(anchor.GetChild(0).gameObject);
                heroDataTable.Remove(i);
                buttons.gameObject.SetActive(false);
            }
            // Slot i is filled when i is below heroData.Count, so heroes are placed in list order.
            if (i <= heroData.Count - 1)
            {
                shadow[i].SetActive(false);

                DDungeonHero heroMo = heroData[i];

                String rid = heroMo.Id_I;//在副本中的id，同时也为基本类型里的id

                DHero dHero = LuaUtil.getValueWithIdFromList(heroList, "Id_I", rid) as DHero;
                if (dHero == null)
                {
                    // If the hero is not in HeroList the whole method returns here, so later slots
                    // and the monster slot are not rebuilt on this call.
                    return;
                }
                GameObject go = GameObject.Instantiate(heroRoot) as GameObject;
                IHero dHeroSpec = FennoDexApplication.getSpecItem<IHero>(dHero.RefId);
                int num1 = dHeroSpec.Star;
                element.SetActive(true);
                elements.gameObject.SetActive(true);
                elements.spriteName = "ui-icon-buff-" + dHeroSpec.ElementMain;
                // Job 1, 2 and 3 each select their own job sprite and hide the "?" object. Other
                // job values leave both as they were.
                if (dHeroSpec.Job == 1)
                {
                    unknown.SetActive(false);
                    job.gameObject.SetActive(true);
                    job.spriteName = "zhanshi1";

                }
                if (dHeroSpec.Job == 2)
                {
                    unknown.SetActive(false);
                    job.gameObject.SetActive(true);
                    job.spriteName = "fashi1";
                }
                if (dHeroSpec.Job == 3)
                {
                    unknown.SetActive(false);
                    job.gameObject.SetActive(true);
                    job.spriteName = "mushi1";
                }
                 int[] elementAttributes = dHeroSpec.ElementProperty;

                 // Attribute is 1-based: a dungeon with Attribute 2 reads ElementProperty[1]. That
                 // value is shown on the slot and added to dps.
                 elementAttribute.text = elementAttributes[attr - 1].ToString();
                dps = dps + elementAttributes[attr - 1];
                dpsRoot.FindChild("shuzi1").GetComponent<UILabel>().text = dps.ToString();
                // A hero whose Gift equals the dungeon RefId gets the linked sprite and the glow,
                // and steps the multiplier. The first match goes from 1 to 1.1, the second to 1.3
                // and the third to 2.0; a fourth or fifth match leaves it at 2.0.
                if (dHeroSpec.Gift.Equals(dungeon.RefId))
                {
                    matches.spriteName = "lian1";
                    
                    if (this.gold == 1f)
                    {
                        this.gold = 1.1f;
                    }
                    else if (this.gold == 1.1f)
                    {
                        this.gold = 1.3f;

                    }
                    else if (this.gold == 1.3f)
                    {
                        this.gold = 2.0f;
                        
                    }
                    gz.SetActive(true);
                    ani.speed = 1;
                }
                else
                {
                    matches.spriteName = "lian2";
                    
                }
                jinbi.text = gold.ToString();
                // Places the hero under the slot anchor named by its slot number, faces it right
                // in idle, and records it in heroDataTable under index i.
                LuaUtil.initGameObject(go, anchor, (i + 1).ToString());
                UIHeroController hero = go.GetComponent<UIHeroController>();
                hero.refCameraTrans = viewCamera.transform;
                hero.setData(dHero);
                hero.setBaseAnimation("idle", 1.0f);
                hero.turnRight();
                heroDataTable.Add(i, hero);
                buttons.gameObject.SetActive(true);
            }
            else
            {
                // Empty slot: the shadow is shown, the unlinked sprite is used, and the element
                // badge is hidden.
                shadow[i].SetActive(true);
                matches.spriteName = "lian3";
                
                element.SetActive(false);

            }
        }
        // The monster comes from the HomeController stored under "HomeRoot", whose underTable is
        // indexed by this dungeon's Layer.
        GameObject homeGo = FennoDexApplication.Instance.Variables["HomeRoot"] as GameObject;
        HomeController homeController = homeGo.GetComponent<HomeController>();
        DungeonController dungeonController = homeController.underTable[dungeon.Layer];
        gTime.text = "00:00:00";
        // Runs once, for monster slot 1 only. The idx value in Variables is compared with i
        // further down.
        for (int i = 0; i <= 0; i++)
        {
            HomeMonsterController homeMonsterController = dungeonController.monsterTable[i + 1];
            int fightState = dungeon.FightState;
            int index = (int)FennoDexApplication.Instance.Variables["idx"];
            Transform monsterIcon = mIconRoot.FindChild((i + 1).ToString());

            Transform hide = monsterIcon.FindChild("zhegai");
            Transform killed = monsterIcon.FindChild("shunsha");
            Transform fight = monsterIcon.FindChild("gongji");
            Transform name = monsterIcon.FindChild("mingzidi1");
            Transform timeAnimation = monsterIcon.FindChild("shijiandi");
            Transform hp = monsterIcon.FindChild("Progress Bar");
            UILabel nameLabel = name.FindChild("mingzi").GetComponent<UILabel>();
            int volume = homeMonsterController.spec.Volume;
            hide.FindChild((i + 1).ToString()).gameObject.SetActive(false);

            // All four size anchors are emptied before one is chosen by the monster's Volume of 1
            // to 4, so a change of size leaves no old avatar behind.
            for (int j = 1; j <= 4; j++)
            {
                Transform anchorR = monsterIcon.FindChild("anchor" + j.ToString());
                if (anchorR.childCount != 0)
                {
                    GameObject.DestroyImmediate(anchorR.GetChild(0).gameObject);
                }
            }
            Transform volumeS = null;
            if (volume == 1)
            {
                volumeS = monsterIcon.FindChild("anchor1");
            }
            else if (volume == 2)
            {
                volumeS = monsterIcon.FindChild("anchor2");
            }
            else if (volume == 3)
            {
                volumeS = monsterIcon.FindChild("anchor3");
            }
            else if (volume == 4)
            {
                volumeS = monsterIcon.FindChild("anchor4");
            }
            GameObject monster = null;
            
            if (volumeS.transform.FindChild("avator") != null)
            {
               GameObject.Destroy(volumeS.transform.FindChild("avator").gameObject);
            }
            // The new avatar is named "avator" so the check above finds it next time. Its
            // monsterId is 0, while its monsterTable key is 1.
            monster = GameObject.Instantiate(monsterRoot) as GameObject;
            LuaUtil.initGameObject(monster, volumeS, "avator");
            UIDungeonMonsterController dungeonMonsterController = monster.GetComponent<UIDungeonMonsterController>();
            dungeonMonsterController.refCameraTrans = viewCamera.transform;
            dungeonMonsterController.setData(homeMonsterController.spec);
            dungeonMonsterController.underCtrl = this;
            dungeonMonsterController.monsterId = i;
            dungeonMonsterController.setBaseAnimation("idle", 1.0f);
            monsterTable[i + 1] = dungeonMonsterController;

            hide.FindChild("2").gameObject.SetActive(false);
            hide.FindChild("3").gameObject.SetActive(false);
            killed.gameObject.SetActive(false);
            fight.gameObject.SetActive(true);
            stop.SetActive(false);
            // Attacking is enabled only when exactly five heroes are deployed.
            if (data.Heros.Count == 5)
            {
                fight.GetComponent<UIButton>().isEnabled = true;
            }
            else
            {
                fight.GetComponent<UIButton>().isEnabled = false;
            }
            name.gameObject.SetActive(true);
            nameLabel.text = JsonUtil.getString("ui.monster.name." + homeMonsterController.spec.Id);
            timeAnimation.gameObject.SetActive(false);
            hp.gameObject.SetActive(false);

            // Only the first AttackList entry is written; attackPrice2 and attackPrice3 are not
            // touched here.
            attackPrice1.text = dungeonSpec.AttackList[0].ToString();
            if (homeMonsterController == null)
            {
                monsterIcon.FindChild("shunsha").gameObject.SetActive(false);
                monsterIcon.FindChild("gongji").gameObject.SetActive(false);
                monsterIcon.FindChild("mingzidi1").gameObject.SetActive(false);
                monsterIcon.FindChild("shijiandi").gameObject.SetActive(false);
                monsterIcon.FindChild("Progress Bar").gameObject.SetActive(false);
            }
            else
            {

                // With FightState 1 the name gets the fight-state suffix. The monster at the
                // stored idx shows cover "1" and the stop control and sends a Game.DungeonBattle
                // event from this object. Any other monster hides its attack controls.
                if (fightState == 1)
                {
                    dungeonname.text = JsonUtil.getString("ui.dungeon.name." + dungeonSpec.Id) + JsonUtil.getString("ui.dungeon.fightState.1");
                    if (i == index)
                    {
                        trans = monsterIcon;
                        hide.FindChild("1").gameObject.SetActive(true);
                        monsterIcon.FindChild("shunsha").gameObject.SetActive(false);
                        monsterIcon.FindChild("gongji").gameObject.SetActive(false);
                        stop.SetActive(true);
                        timeAnimation.gameObject.SetActive(false);
                        hp.gameObject.SetActive(false);
                        GameEvent gameEvent = LuaUtil.createGameEvent("Game.DungeonBattle");
                        EventManager.Instance.pushEvent(gameEvent, this.gameObject);
                    }
                    else
                    {
                        // Cover "3" appears only when a hero also occupies slot i.
                        if (i <= heroData.Count - 1)
                        {
                            hide.FindChild("3").gameObject.SetActive(true);
                        }
                        monsterIcon.FindChild("shunsha").gameObject.SetActive(false);
                        monsterIcon.FindChild("gongji").gameObject.SetActive(false);
                        name.gameObject.SetActive(false);                      
                        timeAnimation.gameObject.SetActive(false);

                    }

                }
            }
        }

    }

    /// <summary>
    /// Rebuilds the drop list under collectAnchor from dungeon.TotalCollect, with one item per key.
    /// </summary>
    private void createCollectItem(DDungeon dungeon)
    {
        // DestroyImmediate detaches each child at once, so childCount falls and the loop ends. A
        // deferred Destroy would leave the count unchanged within this frame.
        while (this.collectAnchor.childCount != 0)
        {
            GameObject.DestroyImmediate(this.collectAnchor.GetChild(0).gameObject);
        }
        foreach (string resType in dungeon.TotalCollect.Keys)
        {
            // Keys containing "exp" are not shown.
            if (resType.Contains("exp")) { continue; }

            GameObject tempCollect = null;
            if (this.collectAnchor.FindChild(resType) != null)
            {
                tempCollect = this.collectAnchor.FindChild(resType).gameObject;
            }
            else
            {
                tempCollect = GameObject.Instantiate(this.collectItem) as GameObject;
                LuaUtil.initGameObject(tempCollect, this.collectAnchor, resType);
            }
            UIUnderHaveCollectItemController script = tempCollect.GetComponent<UIUnderHaveCollectItemController>();

            Dictionary<string, System.Object> dictionary = new Dictionary<string, System.Object>();
            // The item name packs type and amount together; for example, key "gold" with 120 gives
            // "goldX120".
            dictionary.Add("itemName", resType + "X" + dungeon.TotalCollect[resType]);
            script.InitItem(dictionary);
            // Registers the item with the anchor's UIGrid for layout.
            collectAnchor.GetComponent<UIGrid>().AddChild(tempCollect.transform);
        }
    }

    /// <summary>
    /// Seconds since the last drop list refresh.
    /// </summary>
    float timer = 0;
    void Update()
    {
        // Unscaled time keeps the five-second refresh running even when Time.timeScale is 0.
        timer += Time.unscaledDeltaTime;
        if (timer > 5)
        {
            List<DDungeon> dungeonList = FennoDexApplication.Instance.Variables["DungeonList"] as List<DDungeon>;
            // Looks the dungeon up again by data.Id_I so the refresh shows the latest TotalCollect
            // from DungeonList. This requires dungeonInfo to have set data.
            DDungeon dungeon = LuaUtil.getValueWithIdFromList(dungeonList, "Id_I", data.Id_I) as DDungeon;
            this.createCollectItem(dungeon);
            timer = 0;
        }
    }
}
