/*
 * Shows one team hero on the prepare screen's skill list: a hero model, quality frame, level, job
 * icon, stars and passive-skill name and description. Awake hides all five stars first, and
 * InitItem then turns on as many as the hero spec's Star value. The skill id and level it records
 * are exposed through PassiveSkillId and PassiveSkillLv.
 */
using System;
using System.Collections.Generic;
using FennoDex.Util;
using com.model.thrift.game;
using com.model.bean.game.spec;
using FennoDex.Action;
using FennoDex.Application;
using FennoDex.UI;

using UnityEngine;

public class UICombatPrepareSkillItemController : UIItemController
{
    public GameObject rolePrefab;

    public UICombatPrepareSkillController uiRootCtrl
    {
        get; set;
    }

    public UISprite qualities;
    public UISprite qualitiesBK;
    public UISprite attribute;
    public UILabel heroLevel;
    public Transform stars;
    public UISprite skillIcon;
    public UILabel skillName;
    public UILabel skillDiscription;
    public Transform avatorAnchor;
    public UISprite giftIcon;
    public UILabel skillCost;

    /// <summary>
    /// Stays null unless InitItem found a passive skill in the hero spec.
    /// </summary>
    public string PassiveSkillId
    {
        get { return passiveSkillId; }
    }

    public int PassiveSkillLv { get; private set; }

    public Transform viewCameraTrans
    {
        get;set;
    }


    /// <summary>
    /// Stars 1 to 5 start hidden so that InitItem only needs to turn on the first Star of them;
    /// stars needs child objects named "1" to "5".
    /// </summary>
    void Awake()
    {
        
		strData = FennoDexApplication.Instance.Config["string"] as LitJson.JsonData;
		heroList = FennoDexApplication.Instance.Variables["HeroList"] as List<DHero>;

        for (int i = 1; i <= 5; ++i)
        {
            stars.FindChild(i.ToString()).gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// param is expected to be a DHero. viewCameraTrans must already be set by the caller, because
    /// it is handed to the hero model here.
    /// </summary>
    public override void InitItem( object param )
    {
        DHero dHero = param as DHero;
		
        GameObject heroAvatorObj = GameObject.Instantiate( rolePrefab ) as GameObject;
		
		heroAvatorObj.initGameObject(avatorAnchor, null);
		
		UIHeroController heroAvator = heroAvatorObj.GetComponent<UIHeroController>();
		
		heroAvator.refCameraTrans = viewCameraTrans;

        heroAvator.setData(dHero);

        heroAvator.turnRight();

        heroAvator.setBaseAnimation("idle", 1);

        // The cast needs an "isFriendHome" entry holding a bool in Variables; a missing key
        // throws.
        bool isFriendHome = (bool)FennoDexApplication.Instance.Variables["isFriendHome"];

        IHero iHero = FennoDexApplication.getSpecItem<IHero>(dHero.RefId);
        
        // Frame and background sprite names are the prefixes plus the spec's Quality, for example
        // "pinzhik" + 3 gives "pinzhik3".
        qualities.spriteName = "pinzhik" + iHero.Quality;

        qualitiesBK.spriteName = "pinzhidi" + iHero.Quality;

        heroLevel.text = dHero.Level.ToString();

        UISprite heroOccupationIcon = stars.FindChild("sijiao").GetComponent<UISprite>();

        // Jobs 1, 2 and 3 each get their own icon; any other value leaves the sprite as the prefab
        // set it.
        if (iHero.Job == 1)
        {
            heroOccupationIcon.spriteName = "zhanshi1";
        }
        else if (iHero.Job == 2)
        {
            heroOccupationIcon.spriteName = "fashi1";
        }
        else if (iHero.Job == 3)
        {
            heroOccupationIcon.spriteName = "mushi1";
        }

        // This loop counts from 1, so a Star of 0 shows no stars. A Star above 5 would look for a
        // child that Awake never handled.
        for (int i = 1; i <= iHero.Star; ++i)
        {
            stars.FindChild(i.ToString()).gameObject.SetActive(true);
        }

        // A literal "null" skill id means the hero has no passive skill; the name, description and
        // level are then left unset.
        if (!iHero.PassiveSkill.Equals("null"))
        {
            passiveSkillId = iHero.PassiveSkill;
            PassiveSkillLv = dHero.PassiveSkillLv;
            // The skill name comes from the string table key "ui.skill.name." plus the id,
            // followed by the level; level 3 ends in " lv3".
            skillName.text = JsonUtil.getString("ui.skill.name." + passiveSkillId) + " lv" + PassiveSkillLv;
            skillDiscription.text = UITipsController.getSkillDiscription(passiveSkillId, PassiveSkillLv);

            skillCost.gameObject.SetActive(false);
        }

        IDungeon idungeon = FennoDexApplication.getSpecItem<IDungeon>(iHero.Gift);

        // The gift icon is chosen by the spec's ElementMain value.
        giftIcon.spriteName = "ui-icon-buff-" + iHero.ElementMain;
    }

    private LitJson.JsonData strData;
    private List<DHero> heroList;

    private string passiveSkillId;
}
