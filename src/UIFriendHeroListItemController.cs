/*
 * Fills one hero row in a friend's hero list from a DHero passed to InitItem: name, level, quality
 * frames, job icon, stars, gift icon, the first four battle attributes, enhancement level, and
 * skill icons with tips. It also spawns a hero model under avatorAnchor and points it at the
 * parent list's view camera, so uiRootCtrl must be set before InitItem runs.
 */
using System;
using com.model.bean.game.spec;
using com.model.thrift.game;
using FennoDex.Application;
using FennoDex.UI;
using FennoDex.Util;
using LitJson;
using UnityEngine;


public class UIFriendHeroListItemController : UIItemController
{
	public UIWorldFriendListController uiRootCtrl{get;set;}
    public DHero heroData { get; set;}
    public IHero heroInfo { get; set; }
    public UnityEngine.Object roleRoot;
    public Transform avatorAnchor;
    public UILabel name;
	public UILabel level;
    public UISprite quality;
    public UISprite qualityBackground;
    public UISprite jobSprite;
	public Transform starRoot;
	public UISprite giftIcon;
    public UILabel[] battlePropretyLabels = new UILabel[4];
    public GameObject qhLevel;
	protected JsonData str;
    public UISprite activeSkillSprite;
    public UISprite passiveSkillSprite;
    public GameObject tipAhchor1;
    public GameObject tipAnchor2;

    public override void InitItem(object param)
    {
        heroData = param as DHero;
		
		str = FennoDexApplication.Instance.Config["string"] as JsonData;
        heroInfo = FennoDexApplication.getSpecItem<IHero>(heroData.RefId);
        name.text = JsonUtil.getString(string.Concat("ui.hero.name.", heroData.RefId));
        level.text = heroData.Level.ToString();
        // Quality sprite names are built by appending the quality number, so quality 3 gives
        // "pinzhik3" and "pinzhidi3"; the atlas needs a matching sprite for each quality value
        // used.
        quality.spriteName = string.Concat("pinzhik", heroInfo.Quality.ToString());
        qualityBackground.spriteName = string.Concat("pinzhidi", heroInfo.Quality.ToString());

        // Only the three listed jobs set a sprite; any other job leaves jobSprite with the name it
        // already had.
        if (heroInfo.Job == Job.JOB_WARRIOR)
        {
            jobSprite.spriteName = "zhanshi1";
        }
        else if (heroInfo.Job == Job.JOB_MAGICIAN)
        {
            jobSprite.spriteName = "fashi1";
        }
        else if (heroInfo.Job == Job.JOB_RANGER)
        {
            jobSprite.spriteName = "mushi1";
        }

		UISprite stajiao = starRoot.FindChild ("sijiao").GetComponent<UISprite> ();
		stajiao.spriteName = "pinzhi" + heroInfo.Quality;

		int stars_num = heroData.Star;
		// Stars 1 to 5 map to children "xing-1" to "xing-5"; with Star 3 the first three show and
		// the last two hide, and values above 5 show all five.
		for(int i = 1; i <= 5; i++){
			if(i <= stars_num){
				starRoot.FindChild("xing-" + i).gameObject.SetActive (true);
			}else{
				starRoot.FindChild("xing-" + i).gameObject.SetActive (false);
			}
		}
        IDungeon gift = FennoDexApplication.getSpecItem<IDungeon>(heroInfo.Gift);//获取英雄赠送的buff
        // 赠送buff的icon，使用hero所带的属性的icon
        giftIcon.spriteName = "ui-icon-buff-" + heroInfo.ElementMain;

        GameObject role = (GameObject.Instantiate(roleRoot) as GameObject);
        LuaUtil.initGameObject(role, avatorAnchor, null);
        UIHeroController heroCtrl = role.GetComponent<UIHeroController>();
        heroCtrl.refCameraTrans = uiRootCtrl.viewCamera;

        heroCtrl.setData(heroData);
        heroCtrl.setBaseAnimation("idle",1);
        heroCtrl.turnRight();

		float[] battleAttributes = LuaUtil.getBattleAttribute(heroData, string.Empty);
		// Only the first four values of the attribute array are shown, one per label in
		// battlePropretyLabels order.
		for (int i = 0; i < 4; i ++) {
			battlePropretyLabels [i].text = battleAttributes [i].ToString ();
		}
        // A zero enhancement level hides the whole object; otherwise the number goes into that
        // object's own UILabel.
        if (heroData.QhLevel == 0)
        {
            qhLevel.SetActive(false);

        }
        else
        {
            UILabel qhLevel_label = qhLevel.GetComponent<UILabel>();
            qhLevel_label.text = heroData.QhLevel.ToString();
        }

        ISkill activeSkill = FennoDexApplication.getSpecItem<ISkill>(heroInfo.ActiveSkill);
        ISkill passiveSkill = FennoDexApplication.getSpecItem<ISkill>(heroInfo.PassiveSkill);

        if (activeSkill != null)
        {
            activeSkillSprite.spriteName = activeSkill.Icon;
            // The tip text joins the skill id, "X" and the skill level, so level 2 appends "X2"; a
            // skill missing from the spec hides its icon and attaches no tip.
            string message = String.Concat(activeSkill.Id, "X", heroData.ActiveSkillLv.ToString());
            UITipsController.attachTip(tipAhchor1, message, TipOrientation.TO_RT);
        }
        else {
            this.activeSkillSprite.gameObject.SetActive(false);
        }
        if (passiveSkill != null)
        {
            passiveSkillSprite.spriteName = passiveSkill.Icon;
            string message = String.Concat(passiveSkill.Id, "X", heroData.PassiveSkillLv.ToString());
            UITipsController.attachTip(tipAnchor2, message, TipOrientation.TO_RT);
        }
        else {
            this.passiveSkillSprite.gameObject.SetActive(false);
        }
    }
}
