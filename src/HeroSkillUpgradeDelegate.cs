/*
 * Sends skill upgrade requests for the hero shown by a UISkillController and refreshes the panel
 * from the server's reply. A uiRoot whose name starts with "foodSkill" first shows a confirm
 * dialog and then uses the hidden-skill upgrade path, which also updates the food list. Any other
 * uiRoot upgrades at once. Both request methods stop when visiting a friend's home and show the
 * waiting indicator. Each response handler hides it after storing the returned hero and profile
 * and refreshing the skill and hero info views.
 */
using com.message.thrift.city;
using com.model.thrift.game;
using FennoDex.Application;
using FennoDex.Delegate;
using FennoDex.Event;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.UI;
using FennoDex.Util;
using System;
using UnityEngine;
public class HeroSkillUpgradeDelegate : UIDelegate
{
    public UISkillController uiRoot;
    private string heroId;
    private bool isActiveSkill;
    private UIButton button;
    /// <summary>
    /// Awakening skill number taken from the uiRoot name, or -1 for a skill that is not an
    /// awakening skill.
    /// </summary>
    private int skillNum;
    private void Start()
    {
        string scene = (string)FennoDexApplication.Instance.Variables["current_scene"];
        GameObject @object = FennoDexApplication.Instance.Variables[scene + "Root"] as GameObject;
    }
    public void onClick(GameObject obj)
    {
        if (this.uiRoot.gameObject.name.StartsWith("foodSkill"))
        {
            // Upgrading a food skill runs only when the dialog calls back upgradeLevelFoodMethod;
            // cancelling sends nothing.
            UIManager.Instance.popConfirmDlg("ui.food.isusefood", new PopConfirmDlgAction.callBack(this.upgradeLevelFoodMethod), null, "CommonConfirm-2", new object[0]);
        }
        else
        {
            this.upgradeLevelMethod();
        }
        this.button = obj.GetComponent<UIButton>();
    }
    private void upgradeLevelMethod()
    {
        bool flag = (bool)FennoDexApplication.Instance.Variables["isFriendHome"];
        if (flag)
        {
            return;
        }
        this.heroId = this.uiRoot.heroData.Id_I;
        this.isActiveSkill = true;
        if (this.uiRoot.gameObject.name.StartsWith("awaken"))
        {
            // Reads the one character after the 6-letter prefix "awaken". Example: a name like
            // "awaken3..." gives Substring(6, 1) = "3", so skillNum is 3. A non-digit there makes
            // int.Parse throw.
            this.skillNum = int.Parse(this.uiRoot.gameObject.name.Substring(6, 1));
        }
        else
        {
            this.skillNum = -1;
        }
        HttpRequest httpRequest = HttpRequest.createInstance(typeof(MHeroOperation));
        httpRequest.HandleMessage = new RequestCallback(this.handleMessage);
        MHeroOperation mHeroOperation = httpRequest.RequestData as MHeroOperation;
        mHeroOperation.OpType = MHeroOperationConstants.HEROSKILLUPGRADE;
        // Only this path sends the city id, the awakening number and the active-skill flag along
        // with the hero and skill.
        DCity dCity = FennoDexApplication.Instance.Variables["DCity"] as DCity;
        mHeroOperation.CityId = dCity.Id_I;
        mHeroOperation.HeroId = this.heroId;
        mHeroOperation.SkillId = this.uiRoot.skillId;
        mHeroOperation.AwakeSkillNum = this.skillNum;
        mHeroOperation.IsActiveSkill = this.isActiveSkill;
        HttpTransport.Instance.post(httpRequest);
        UIManager.waiting.show();
    }
    private void upgradeLevelFoodMethod()
    {
        bool flag = (bool)FennoDexApplication.Instance.Variables["isFriendHome"];
        if (flag)
        {
            return;
        }
        this.heroId = this.uiRoot.heroData.Id_I;
        this.isActiveSkill = true;
        if (this.uiRoot.gameObject.name.StartsWith("awaken"))
        {
            this.skillNum = int.Parse(this.uiRoot.gameObject.name.Substring(6, 1));
        }
        else
        {
            this.skillNum = -1;
        }
        HttpRequest httpRequest = HttpRequest.createInstance(typeof(MHeroOperation));
        httpRequest.HandleMessage = new RequestCallback(this.handleMessageFood);
        MHeroOperation mHeroOperation = httpRequest.RequestData as MHeroOperation;
        // The food path sends just the operation type, the hero and the skill id.
        mHeroOperation.OpType = MHeroOperationConstants.HERO_HIDESKILL_UPGRADE;
        mHeroOperation.HeroId = this.heroId;
        mHeroOperation.SkillId = this.uiRoot.skillId;
        HttpTransport.Instance.post(httpRequest);
        UIManager.waiting.show();
    }
    private void handleMessage(IRequest req)
    {
        // Stores the profile from the reply, then files the returned hero under HeroBagList when
        // it has no HomeId, otherwise under HeroList.
        MHeroOperation mHeroOperation = MessageUtil.getResponseData(req) as MHeroOperation;
        DHero resHero = mHeroOperation.ResHero;
        K0Util.instance.updatePlayerData(mHeroOperation.ResPlayerProfile);
        if (resHero != null)
        {
            if (string.IsNullOrEmpty(resHero.HomeId))
            {
                K0Util.instance.updatePlayerData("HeroBagList", resHero);
            }
            else
            {
                K0Util.instance.updatePlayerData("HeroList", resHero);
            }
        }
        // Turns off a running upgrade effect before the skill view is rebuilt for the new hero.
        if (this.uiRoot.skillUpEffect.activeSelf)
        {
            this.uiRoot.skillUpEffect.SetActive(false);
        }
        this.uiRoot.isSkillUpgrade = true;
        this.uiRoot.heroInfoCtrl.heroData = resHero;
        this.uiRoot.initSkill(resHero);
        this.uiRoot.heroInfoCtrl.expBarUp();
        this.uiRoot.heroInfoCtrl.onRefreshList();
        // Pushes a Game.UpdateSkill event with delay "0" at the hero info panel object after the
        // panel has taken the new hero.
        GameEvent gameEvent = LuaUtil.createGameEvent("Game.UpdateSkill");
        LuaUtil.setGameEventParam(gameEvent, "delay", "0");
        EventManager.Instance.pushEvent(gameEvent, this.uiRoot.heroInfoCtrl.gameObject);
        K0Util.instance.checkMessageExtension(mHeroOperation);
        // Balances the waiting indicator shown when the request was posted.
        UIManager.waiting.hide();
    }
    private void handleMessageFood(IRequest req)
    {
        MHeroOperation mHeroOperation = MessageUtil.getResponseData(req) as MHeroOperation;
        DHero resHero = mHeroOperation.ResHero;
        K0Util.instance.updatePlayerData(mHeroOperation.ResPlayerProfile);
        // Unlike the plain upgrade, the reply also carries food, which replaces the stored
        // FoodList.
        K0Util.instance.updatePlayerData("FoodList", mHeroOperation.ResFood);
        if (resHero != null)
        {
            if (string.IsNullOrEmpty(resHero.HomeId))
            {
                K0Util.instance.updatePlayerData("HeroBagList", resHero);
            }
            else
            {
                K0Util.instance.updatePlayerData("HeroList", resHero);
            }
        }
        if (this.uiRoot.skillUpEffect.activeSelf)
        {
            this.uiRoot.skillUpEffect.SetActive(false);
        }
        this.uiRoot.isSkillUpgrade = true;
        this.uiRoot.heroInfoCtrl.heroData = resHero;
        this.uiRoot.initSkill(resHero);
        this.uiRoot.heroInfoCtrl.expBarUp();
        this.uiRoot.heroInfoCtrl.onRefreshList();
        GameEvent gameEvent = LuaUtil.createGameEvent("Game.UpdateSkill");
        LuaUtil.setGameEventParam(gameEvent, "delay", "0");
        EventManager.Instance.pushEvent(gameEvent, this.uiRoot.heroInfoCtrl.gameObject);
        K0Util.instance.checkMessageExtension(mHeroOperation);
        // Only food skill panels refresh the hero info bubble.
        if (this.uiRoot.gameObject.name.StartsWith("foodSkill"))
        {
            this.uiRoot.heroInfoCtrl.setBubble();
        }
        UIManager.waiting.hide();
    }
}
