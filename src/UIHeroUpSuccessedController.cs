/*
 * Shows a hero's enhancement result as a timed sequence. init builds preHeroData, a copy of the
 * hero with QhLevel one lower, so the level label first shows the old value. It then fills the
 * stars, level, name and quality sprites, spawns the hero model under avatorAnchor and computes
 * the attribute table. Update plays a timeline that the flags set in init drive. Once the model's
 * avatar controller exists, it spawns two particle effects. At 4.22 s the label switches to the
 * new level, and at 5.5 s the view shifts and the detail panel opens. OnDisable destroys the
 * effects that Update created.
 */
using UnityEngine;
using FennoDex.Util;
using FennoDex.UI;
using FennoDex.Application;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using com.model.thrift.game;
using ICSharpCode.SharpZipLib.Zip.Compression;
using com.model.bean.game.spec;
using com.message.thrift.city;
using FennoDex.Network.Http;

public class UIHeroUpSuccessedController : UIController
{
    /// <summary>
    /// Hero after the upgrade, taken from the init parameter; every spec lookup and attribute value
    /// below is based on it.
    /// </summary>
    public com.model.thrift.game.DHero heroData { set; get; }

    private com.model.bean.game.spec.IHero heroSpec;
    private com.model.bean.game.spec.IDungeon dungeonSpec;
    private GameObject roleRoot;
    /// <summary>
    /// Spec entry looked up by the hero's current QhLevel converted to a string.
    /// </summary>
    private com.model.bean.game.spec.IHeroBreak heroUpSpec;

    public GameObject avatorRole;
    public GameObject effectPrefab;
    public GameObject effectPrefab2;
    public Transform viewCamera;
    public Transform avatorAnchor;
    public Transform starRoot;
    public UISprite qualitySprite;
    public UISprite giftAttributeSprite;
    public UISprite qualityTopSprite;
    public UISprite qualityBackSprite;
    public UILabel heroLevel;
    public UILabel heroName;
    public UILabel qhLevel;
    public Transform[] effectAnchor;
    public GameObject detailAttribute;
    public UILabel[] attributeLabel;

    /// <summary>
    /// Seconds accumulated by Update while isBegin is set, starting from the first frame after
    /// init; it is reset to 0 when the sequence ends.
    /// </summary>
    float timer;

    /// <summary>
    /// isBegin gates the whole timeline; each of the other three flags lets its own step in Update
    /// run exactly once.
    /// </summary>
    bool isBegin;
    bool isPlayEffect;
    bool isPlayHandUp;
    bool isTransLate;


    GameObject effectRoot;
    GameObject effectRoot2;

    /// <summary>
    /// Snapshot of the hero one enhancement level lower; in this file only its QhLevel is read, for
    /// the label shown before the level-up moment.
    /// </summary>
    com.model.thrift.game.DHero preHeroData;
    RoleAvatorController avatorCtrl;

    public override void init(object param)
    {
        heroData = param as com.model.thrift.game.DHero;
        preHeroData = new com.model.thrift.game.DHero();
        preHeroData.Id_I = heroData.Id_I;
        preHeroData.OwnerId_K = heroData.OwnerId_K;
        preHeroData.RefId = heroData.RefId;
        preHeroData.CurExp = heroData.CurExp;
        preHeroData.Level = heroData.Level;
        // Example: a hero now at QhLevel 5 gets 4 here, so the label reads "+4" until Update
        // rewrites it as "+5".
        preHeroData.QhLevel = heroData.QhLevel-1;
        preHeroData.HomeId = heroData.HomeId;
        preHeroData.DungeonId = heroData.DungeonId;
        preHeroData.ActiveSkillLv = heroData.ActiveSkillLv;
        preHeroData.AwakenSkillOpenLv = heroData.AwakenSkillOpenLv;
        preHeroData.PassiveSkillLv = heroData.PassiveSkillLv;
        preHeroData.Equip = heroData.Equip;
        preHeroData.BattleBuff = heroData.BattleBuff;
        preHeroData.ElementBuff = heroData.ElementBuff;
        preHeroData.ExtendBuff = heroData.ExtendBuff;
        preHeroData.Star = heroData.Star;
        preHeroData.Suit = heroData.Suit;
        preHeroData.FightForce = heroData.FightForce;
        preHeroData.StarUpStep = heroData.StarUpStep;
        preHeroData.StoneSetted = heroData.StoneSetted;
        preHeroData.RemainHpPercent = heroData.RemainHpPercent;
        preHeroData.RemainMpPercent = heroData.RemainMpPercent;
        preHeroData.TiredState = heroData.TiredState;
        preHeroData.RecoverTime = heroData.RecoverTime;
        preHeroData.TempTime = heroData.TempTime;
        preHeroData.Materials = heroData.Materials;
        heroSpec = FennoDexApplication.getSpecItem<com.model.bean.game.spec.IHero>(heroData.RefId);
        dungeonSpec = FennoDexApplication.getSpecItem<com.model.bean.game.spec.IDungeon>(heroSpec.Gift); 
        heroUpSpec = FennoDexApplication.getSpecItem<com.model.bean.game.spec.IHeroBreak>(heroData.QhLevel.ToString());



        DPlayerProfile dp = (FennoDexApplication.Instance.Variables["DPlayerProfile"]) as DPlayerProfile;
        int starNum = heroData.Star;
        // starRoot must have children named "1" to "5". With Star 3, children 1 to 3 are shown and
        // 4 and 5 are hidden; any value of 5 or more shows all five.
        for (int i = 1; i <= 5; i++)
        {
            if (i <= starNum)
            {
                starRoot.FindChild("" + i).gameObject.SetActive(true); 
            }
            else
            {
                starRoot.FindChild("" + i).gameObject.SetActive(false); 
            }
        }
        heroLevel.text = heroData.Level.ToString();
        LitJson.JsonData str = FennoDexApplication.Instance.Config["string"] as LitJson.JsonData;
        heroName.text = JsonUtil.getString("ui.hero.name." + heroSpec.Id);
        qualitySprite.spriteName = "pinzhik" + heroSpec.Quality;
        qualityTopSprite.spriteName = "pinzhi" + heroSpec.Quality;
        qualityBackSprite.spriteName = "pinzhidi" + heroSpec.Quality;
        giftAttributeSprite.spriteName = "ui-icon-buff-" + heroSpec.ElementMain;
        qhLevel.text = "+"+preHeroData.QhLevel;

        // The model is instantiated under avatorAnchor, renders against viewCamera, starts idle
        // and faces right before the timeline begins.
        roleRoot = Instantiate(avatorRole) as GameObject;
        LuaUtil.initGameObject(roleRoot, avatorAnchor);
        UIHeroController ctrl = roleRoot.GetComponent<UIHeroController>();
        ctrl.refCameraTrans = viewCamera;
        ctrl.setData(heroData);
        ctrl.setBaseAnimation("idle");
        ctrl.turnRight();
        // Setting all four flags here starts the timeline on the next Update.
        isBegin = true;
        isPlayEffect = true;
        isPlayHandUp = true;
        isTransLate = true;
        setAttribute();
        UIManager.Instance.fireworksEffects();
    }

    /// <summary>
    /// The effect objects exist only once Update has created them, so each is null-checked before
    /// it is destroyed.
    /// </summary>
    void OnDisable()
    {
        if (effectRoot != null)
        {
            DestroyImmediate(effectRoot);
        }
        if (effectRoot2 != null)
        {
            DestroyImmediate(effectRoot2);
        }

    }

    //计算属性
    private void setAttribute() {
        float[] extendAttribute = LuaUtil.getExtendAttribute(heroData, "");
        float[] extendAttributePre = LuaUtil.getExtendAttribute(heroData, "QhLvUpX-1");
        float[] battleAttribute = LuaUtil.getBattleAttribute(heroData, "");
        float[] battleAttributePre = LuaUtil.getBattleAttribute(heroData, "QhLvUpX-1");
        // attributeLabel needs 26 entries. Entries 0-5 hold battle values, 6-11 battle gains,
        // 12-18 extended values and 19-25 extended gains, so the battle arrays need at least 6
        // items and the extended arrays at least 7.
        for (int i = 0; i < 6; i++)
        {
            attributeLabel[i].text = ((int)(battleAttribute[i])).ToString();
        }    
        for (int i = 6; i < 12; i++)
        {
            // Each gain is the value from the empty argument minus the value from "QhLvUpX-1",
            // truncated after subtracting: 120.7 - 100.2 = 20.5 shows as 20.
            attributeLabel[i].text = ((int)(battleAttribute[i - 6] - battleAttributePre[i-6])).ToString();
        }
        for (int i = 12; i < 19; i++)
        {
            // "P1" multiplies by 100 and keeps one decimal, so 0.125 displays as 12.5 with the
            // current culture's percent sign.
            attributeLabel[i].text = extendAttribute[i - 12].ToString("P1");
        }
        for (int i = 19; i < 26; i++)
        {
            attributeLabel[i].text = (extendAttribute[i - 19] - extendAttributePre[i-19]).ToString("P1");
        }
    }

    void Update()
    {
        if (isBegin)
        {
            timer += Time.deltaTime;
            if (isPlayEffect)
            {
                // The avatar controller may still be null on early frames, so this check repeats
                // every frame until it appears; only then are the effects attached to its "ae-3"
                // component and to the UI manager's hero-up anchor.
                avatorCtrl = roleRoot.GetComponent<UIRoleController>().avatorCtrl;
                if (avatorCtrl != null)
                {
                    Transform trans = avatorCtrl.getComponent("ae-3").transform;
                    effectRoot = Instantiate(effectPrefab) as GameObject;
                    LuaUtil.initGameObject(effectRoot, trans);
                    effectRoot.particleSystem.Play();
                    effectRoot2 = Instantiate(effectPrefab2) as GameObject;
                    LuaUtil.initGameObject(effectRoot2,UIManager.Instance.uiHeroUpAnchor);
                    effectRoot2.particleSystem.Play();

                    UIHeroController ctrl = roleRoot.GetComponent<UIHeroController>();
                    ctrl.setBaseAnimation("yinchang");

                    isPlayEffect = false;
                }
            }
            // The 4.22 s is measured from the first timed frame, so any frames spent waiting for
            // the avatar count toward it.
            if (timer > 4.22f && isPlayHandUp) {                
                qhLevel.text = "+" + heroData.QhLevel.ToString();
                UIHeroController ctrl = roleRoot.GetComponent<UIHeroController>();
                ctrl.setBaseAnimation("huanhu");
                isPlayHandUp = false;
              }
            // Final step: the hero returns to idle, this panel moves to x -211, the camera moves
            // to x 148 with its y and z kept, the details open, and the timeline stops with the
            // timer cleared.
            if (timer > 5.5f&& isTransLate) {
                UIHeroController ctrl = roleRoot.GetComponent<UIHeroController>();
                ctrl.setBaseAnimation("idle");
                gameObject.transform.localPosition = new Vector3(-211, 0, 0);
                viewCamera.transform.localPosition = new Vector3(148, viewCamera.transform.localPosition.y, viewCamera.transform.localPosition.z);
                detailAttribute.SetActive(true);
                isTransLate = false;
                isBegin = false;
                timer = 0;
            }
        }
    }
}
