/*
 * Shows one guild battle strong point: the two guilds' occupy seconds, a balance slider, a
 * coloured flag, award items, and which side's head, arrow and effect objects are visible. setData
 * must come first. It stores the point and runs refreshInfo, which fills the labels, resolves the
 * own and enemy guild ids and sets inited. Start needs those ids to index GuildOccupyTime, and
 * Update waits on inited. Update counts down the hero defense period on the visible head and asks
 * the scene to refresh when it ends. onClick picks a detail UI, a protection notice or an occupy
 * confirmation. Confirming posts an occupy request whose reply updates the shared point list and
 * the main battle screen.
 */
using UnityEngine;
using com.model.thrift.game;
using com.model.bean.game.spec;
using com.message.thrift.city;
using System.Collections.Generic;
using FennoDex.Util;
using FennoDex.UI;
using FennoDex.Application;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.Event;
using LitJson;

public class UIGuildBattlePointTimeController : UIController {
    public UILabel[] guildTimeL;
    public UILabel[] heroTimeL;
    public UISprite flagS;
    public UISprite iconS;
    public GameObject awardNodeG;
    public GameObject[] headLIconS;
    public GameObject[] headRIconS;
    public GameObject[] arrowsG;
    public GameObject[] headG;
    public GameObject[] effectG;
    public UITexture[] headT;
    public UISlider sliderS;
    public Object awardItem;
    public Transform[] awardItemTrans;
    private DGuildBattleStrongPoint guildBattlePoint;
    private string guildId;
    private string enemyGuildId;
    private DGuild guild;
    private JsonData str;
    /// <summary>
    /// Set at the end of refreshInfo; until then Update does nothing. It stays false if the point's
    /// spec item can't be found.
    /// </summary>
    private bool inited;
    /// <summary>
    /// Labels under the third left and right head icons, looked up in refreshInfo; Update writes
    /// the hero countdown into them.
    /// </summary>
    private UILabel heroResidueTimeL;
    private UILabel heroResidueTimeR;
    /// <summary>
    /// Scene root from Variables; expiry events from Update are pushed to it.
    /// </summary>
    private GameObject root;
    /// <summary>
    /// Id of the kingdom whose head texture was last generated, so refreshInfo rebuilds a head
    /// texture only when the winning kingdom changes.
    /// </summary>
    private string curking = string.Empty;
    void Start() {
        str = FennoDexApplication.Instance.Config["string"] as JsonData;
        // Uses the ids refreshInfo stored, so setData must have run before Start.
        float time = guildBattlePoint.GuildOccupyTime[guildId] / 1000;
        float enemyTime = 0;
        if (!enemyGuildId.Equals(string.Empty)) {
            enemyTime = guildBattlePoint.GuildOccupyTime[enemyGuildId] / 1000;
        }
        IGuildBattleStrongPoint guildPoint = FennoDexApplication.getSpecItem<IGuildBattleStrongPoint>(guildBattlePoint.RefId);

        // One award item per entry in the point's spec AwardList, each under the matching
        // awardItemTrans slot, so there must be at least as many slots as awards.
        for (int i = 0; i < guildPoint.AwardList.Length; i++) {
            GameObject awardItemG = Instantiate(awardItem) as GameObject;
            awardItemG.initGameObject(awardItemTrans[i], string.Empty);
            UIAwardItemController awardItemController = awardItemG.GetComponent<UIAwardItemController>();
            Dictionary<string, object> param = new Dictionary<string, object>();
            param.Add("itemName", guildPoint.AwardList[i]);
            awardItemController.InitItem(param);
        }
    }

    void Update() {
        if (!inited) {
            return;
        }
        // The left countdown takes precedence when both heads are active, and nothing is written
        // while HeroDefenseTime is 0.
        if (headT[0].gameObject.activeInHierarchy && guildBattlePoint.HeroDefenseTime != 0) {
            // The defense end is HeroDefenseTime plus the constant under key "50", scaled by
            // 60*1000 from minutes to milliseconds. With a value of 30, a defense started 10
            // minutes ago leaves 1200000 ms, shown as 00:20:00.
            long remaingTime = guildBattlePoint.HeroDefenseTime + (long)(LuaUtil.getIconstValue("50") * 60 * 1000) - FennoDexApplication.Instance.getGlobalTime();
            // Once past the end, the display clamps to zero and a Game.UpdateGuildBattle event
            // with delay "1" is pushed to root. This happens on each frame that still finds the
            // time expired.
            if (remaingTime < 0) {
                remaingTime = 0;
                GameEvent uiFrashEvent = LuaUtil.createGameEvent("Game.UpdateGuildBattle");
                LuaUtil.setGameEventParam(uiFrashEvent, "delay", "1");
                EventManager.Instance.pushEvent(uiFrashEvent, root);
            }
            string formatTime = string.Format("{0:00}:{1:00}:{2:00}", remaingTime / 3600000, remaingTime % 3600000 / 60000, remaingTime % 3600000 % 60000/1000);
            heroResidueTimeL.text = formatTime;
        } else if (headT[1].gameObject.activeInHierarchy && guildBattlePoint.HeroDefenseTime != 0) {
            long remaingTime = guildBattlePoint.HeroDefenseTime + (long)(LuaUtil.getIconstValue("50") * 60 * 1000) - FennoDexApplication.Instance.getGlobalTime();
            if (remaingTime < 0) {
                remaingTime = 0;
                GameEvent uiFrashEvent = LuaUtil.createGameEvent("Game.UpdateGuildBattle");
                LuaUtil.setGameEventParam(uiFrashEvent, "delay", "1");
                EventManager.Instance.pushEvent(uiFrashEvent, root);
            }
            string formatTime = string.Format("{0:00}:{1:00}:{2:00}", remaingTime / 3600000, remaingTime % 3600000 / 60000, remaingTime % 3600000 % 60000 / 1000);
            heroResidueTimeR.text = formatTime;
        }
    }

    void refreshInfo() {
        DGuild guild = FennoDexApplication.Instance.Variables["DGuild"] as DGuild;
        DGuild enemyGuild = FennoDexApplication.Instance.Variables["EnemyGuild"] as DGuild;
        // Integer division by 1000 happens before the float conversion, so times are whole
        // seconds.
        float time = guildBattlePoint.GuildOccupyTime[guild.Id_I] / 1000;
        root = FennoDexApplication.Instance.Variables["GuildCombatRoot"] as GameObject;
        float enemyTime = 0;
        // Reset on each refresh, so with no enemy guild the id stays empty; Start checks that
        // before reading the enemy time.
        enemyGuildId = string.Empty;
        if (enemyGuild != null) {
            enemyTime = guildBattlePoint.GuildOccupyTime[enemyGuild.Id_I] / 1000;
            enemyGuildId = enemyGuild.Id_I;
        }
        guildId = guild.Id_I;
        IGuildBattleStrongPoint guildPoint = FennoDexApplication.getSpecItem<IGuildBattleStrongPoint>(guildBattlePoint.RefId);
        // Without a spec item, labels and icons keep their previous state and inited is not set.
        if (guildPoint == null) {
            return;
        }
        guildTimeL[0].text = time.ToString();
        guildTimeL[1].text = enemyTime.ToString();
        heroResidueTimeL = headLIconS[2].transform.GetChild(0).GetComponent<UILabel>();
        heroResidueTimeR = headRIconS[2].transform.GetChild(0).GetComponent<UILabel>();
        // The slider shows the own guild's share of occupy time, e.g. 30 and 10 give 0.75; with no
        // time on either side it sits at 0.5.
        if (time + enemyTime == 0) {
            sliderS.value = 0.5f;
        } else {
            sliderS.value = time / (time + enemyTime);
        }
        // The icon sprite takes the second dash-separated part of the spec id, so an id "p-3"
        // gives "gonghuizhan3".
        iconS.spriteName = "gonghuizhan" + guildPoint.Id.Split('-')[1];
        // The flag shows "qilan" when the own guild has more time, "qihong" when it has less and
        // "qihui" on a tie.
        if (time > enemyTime) {
            flagS.spriteName = "qilan";
        } else if (time < enemyTime) {
            flagS.spriteName = "qihong";
        } else {
            flagS.spriteName = "qihui";
        }
        // State 2 shows the hero time labels and the winner's king head on the winner's side: left
        // for the own guild, right otherwise. Arrows are hidden.
        if (guildBattlePoint.PointState == 2) {
            heroTimeL[0].gameObject.SetActive(true);
            heroTimeL[1].gameObject.SetActive(true);
            DKingdom kingdom = guildBattlePoint.Winner != null ? guildBattlePoint.Winner.Kingdom : null;
            if (guildBattlePoint.Winner != null) {
                if (guildBattlePoint.Winner.GuildId.Equals(guild.Id_I)) {
                    // The head texture is rebuilt only when the winning kingdom differs from the
                    // last one drawn.
                    if (!curking.Equals(kingdom.Id_I)) {
                        headT[0].mainTexture = UIKingdomController.generateKingHeadTexture(kingdom, true, UIRoleController.CS_KING_HEAD);
                        curking = kingdom.Id_I;
                    }
                    setGameObjectState(headLIconS, 2);
                    setGameObjectState(headRIconS, -1);
                    setGameObjectState(headG, 0);
                    setGameObjectState(effectG, 0);
                } else {
                    if (!curking.Equals(kingdom.Id_I)) {
                        headT[1].mainTexture = UIKingdomController.generateKingHeadTexture(kingdom, false, UIRoleController.CS_KING_HEAD);
                        curking = kingdom.Id_I;
                    }
                    setGameObjectState(headRIconS, 2);
                    setGameObjectState(headLIconS, -1);
                    setGameObjectState(headG, 1);
                    setGameObjectState(effectG, 1);
                }
            } else {
                // With no winner in state 2, both heads and effects are hidden.
                headG[0].SetActive(false);
                headG[1].SetActive(false);
                effectG[0].SetActive(false);
                effectG[1].SetActive(false);
            }
            arrowsG[0].SetActive(false);
            arrowsG[1].SetActive(false);
        } else if (guildBattlePoint.PointState == 3) {
            DGuardian guardian = guildBattlePoint.BattleGuardian;
            if (guildBattlePoint.Winner.GuildId == guild.Id_I) {
                setGameObjectState(headLIconS, 3);
                setGameObjectState(headRIconS, -1);
                setGameObjectState(arrowsG, 0);
                setGameObjectState(headG, 0);
                setGameObjectState(effectG, 0);
            } else {
                setGameObjectState(headRIconS, 3);
                setGameObjectState(headLIconS, -1);
                setGameObjectState(arrowsG, 1);
                setGameObjectState(headG, 1);
                setGameObjectState(effectG, 1);
            }
        } else {
            // State 1 shows the right head and second right icon; any other state shows the left
            // head and first left icon. Both branches hide effects and arrows.
            if (guildBattlePoint.PointState == 1) {
                string confNpc = guildPoint.NpcGuardian;
                IMonster monster = FennoDexApplication.getSpecItem<IMonster>(confNpc);
                setGameObjectState(headG, 1);
                setGameObjectState(headRIconS, 1);
                setGameObjectState(headLIconS, -1);
            } else {
                setGameObjectState(headLIconS, 0);
                setGameObjectState(headRIconS, -1);
                setGameObjectState(headG, 0);
            }
            effectG[0].SetActive(false);
            effectG[1].SetActive(false);
            arrowsG[0].SetActive(false);
            arrowsG[1].SetActive(false);
        }
        // Update starts counting only after a refresh has completed.
        inited = true;
    }

    /// <summary>
    /// Activates only the element at index type and deactivates the rest (with the default s =
    /// true). For example, type 2 on four objects gives off, off, on, off. A type of -1 matches no
    /// index, so every element ends up inactive.
    /// </summary>
    private void setGameObjectState(GameObject[] gameObj, int type, bool s = true) {
        for (int i = 0; i < gameObj.Length; i++) {
            if (type == -1) {
                gameObj[i].gameObject.SetActive(false);
            }
            if (i == type) {
                gameObj[i].gameObject.SetActive(s);
            } else {
                gameObj[i].gameObject.SetActive(!s);
            }
        }
    }


    public void onClick() {
        DPlayerProfile playerProfile = HomeController.getPlayerProfile(false);
        GameEvent uiEvent = LuaUtil.createGameEvent("Game.PopUI");
        uiEvent.Param.Add("bundleName", "GuildCombat");
        uiEvent.Param.Add("param", guildBattlePoint);
        // State 0, already changed and won by this player, opens the empty-point UI.
        if (guildBattlePoint.PointState == 0 && guildBattlePoint.ChangeStateTime != 0 && guildBattlePoint.WinnerId.Equals(playerProfile.Id_I)) {
            uiEvent.Param.Add("uiName", "UIgonghuizhan-dian-kong");
        } else if (guildBattlePoint.PointState == 0 && guildBattlePoint.ChangeStateTime == 0 && guildBattlePoint.WinnerId.Equals(string.Empty)) {
            UIManager.Instance.popConfirmDlg("ui.guildbattle.isoccupy", sentHttp, null, "CommonConfirm-2");
            return;
        } else if (guildBattlePoint.PointState != 0 && guildBattlePoint.ChangeStateTime == 0) {
            uiEvent.Param.Add("uiName", "UIgonghuizhan-dian");
        } else if (guildBattlePoint.PointState != 0 && guildBattlePoint.ChangeStateTime != 0) {
            uiEvent.Param.Add("uiName", "UIgonghuizhan-dian");
        } else {
            object[] param = new object[1];
            float protectionTime = LuaUtil.getIconstValue("49");
            long currentTime = FennoDexApplication.Instance.getGlobalTime();
            // Seconds left = ChangeStateTime + constant "49" in minutes − now, clamped at 0. For
            // example, a change 120000 ms ago with a constant of 5 gives 180000 ms, shown as 180.
            long time = guildBattlePoint.ChangeStateTime - currentTime;
            time += (long)(protectionTime * 60 * 1000);
            if (time <= 0) {
                time = 0;
            }
            param[0] = (time / 1000);
            UIManager.Instance.popErrorDlg("ui.guildbattle.inprotectedperiod", param);
            return;
        }
        // The chosen point is stored as selectPoint so the popped UI can read it.
        EventManager.Instance.pushEvent(uiEvent, FennoDexApplication.Instance.gameObject);
        LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "selectPoint", guildBattlePoint);
    }

    /// <summary>
    /// Asks the server to occupy this point by its RefId; the waiting overlay stays up until
    /// handleMessage hides it.
    /// </summary>
    private void sentHttp() {
        HttpRequest req = HttpRequest.createInstance(typeof(MGuildBattleOperation));
        req.HandleMessage = handleMessage;
        MGuildBattleOperation message = req.RequestData as MGuildBattleOperation;
        message.OpType = MGuildBattleOperationConstants.COMPETITION_ENEMY_RES_POINT;
        message.PointRefId = guildBattlePoint.RefId;
        HttpTransport.Instance.post(req);
        UIManager.waiting.show();
    }

    /// <summary>
    /// The returned point is merged into the shared list. The scene and the main screen's scores
    /// and time widgets are then redrawn from it, and all popped UIs are closed before the outcome
    /// message.
    /// </summary>
    private void handleMessage(IRequest req) {
        MGuildBattleOperation message = MessageUtil.getResponseData(req) as MGuildBattleOperation;
        DGuildBattleStrongPoint point = message.GuildBattleStrongPoint;
        int result = message.Result;
        K0Util.instance.updatePlayerData("guildBattlePointList", point);
        List<DGuildBattleStrongPoint> guildBattlePointList = FennoDexApplication.Instance.Variables["guildBattlePointList"] as List<DGuildBattleStrongPoint>;
        GameObject root = FennoDexApplication.Instance.Variables["GuildCombatRoot"] as GameObject;
        root.GetComponent<GuildBattleSceneController>().pointData(guildBattlePointList);
        UIGuildBattleController controller = root.GetComponent<GuildBattleSceneController>().mainUI;
        controller.top();
        // createTime reuses the existing widgets, so this widget's setData and refreshInfo run
        // again with the updated entry.
        controller.createTime();
        K0Util.instance.checkMessageExtension(message);
        UIManager.waiting.hide();
        UIManager.Instance.popAllUI();
        // Result 1 means the occupation succeeded; any other value shows the failure message.
        if (result == 1) {
            UIManager.Instance.popErrorDlg("ui.guildbattle.occupysuccess");
        } else {
            UIManager.Instance.popErrorDlg("ui.guildbattle.occupyfail");
        }
    }

    /// <summary>
    /// init toggles the award node; passing false hides the awards while the point data is still
    /// refreshed.
    /// </summary>
    public void setData(DGuildBattleStrongPoint guildBattlePoint, bool init = true) {
        this.guildBattlePoint = guildBattlePoint;
        awardNodeG.SetActive(init);
        refreshInfo();
    }
}
