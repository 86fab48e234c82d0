/*
 * Drives the guild battle main screen. Start reads shared state from the application Variables and
 * fills the top, left and right panels, plus one time widget per strong point. Update then counts
 * down to the battle end. When the countdown passes zero, a single success request is posted, and
 * its reply opens the combat result UI. top and createTime are public so an occupation reply can
 * refresh the scores and widgets. Declaration panels open from icon taps and close in tap order
 * when their animation reports "over".
 */
using com.model.thrift.game;
using com.message.thrift.city;
using FennoDex.Application;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.UI;
using FennoDex.Util;
using LitJson;
using System.Collections.Generic;
using UnityEngine;
using FennoDex.Event;


public class UIGuildBattleController : UIController {
    public Object timeO;
    public Transform[] timeTrans;
    public Transform[] buildingTrans;
    public UILabel kingNameL;
    public UILabel challengeNumL;
    public UILabel countDownL;
    public UILabel[] guildNameL;
    public UILabel[] guildPointL;
    public UILabel[] guildMemberNumL;
    public UILabel[] declarationL;
    public UISprite[] iconS;
    public UITexture kingHeadT;
    public GameObject[] declarationG;

    /// <summary>
    /// Read once in Start; its EndTime drives the countdown in Update, so Update relies on Start
    /// having found a DGuildBattle.
    /// </summary>
    private DGuildBattle guildBattle;
    private JsonData str;
    /// <summary>
    /// Latches on the first expired frame so success() posts only one request, however many frames
    /// follow.
    /// </summary>
    private bool isSuccess;
    /// <summary>
    /// Indices of open declaration panels in the order they were opened. handleAnimationEvent
    /// closes from the front, so panels close first-in first-out.
    /// </summary>
    private List<int> g = new List<int>();
    // Use this for initialization
    void Start() {
        str = FennoDexApplication.Instance.Config["string"] as JsonData;
        guildBattle = FennoDexApplication.Instance.Variables["DGuildBattle"] as DGuildBattle;
        for (int i = 0; i < declarationG.Length; i++) {
            // Each declaration panel needs an AnimationEventListener component; its callback
            // closes panels when an animation sends "over".
            declarationG[i].GetComponent<AnimationEventListener>().callback = handleAnimationEvent;
        }
        initInfo();
    }

    public void initInfo() {
        // Each panel method reads its own data from Variables and shares no fields with the
        // others.
        top();
        topLeft();
        bottomLeft();
        right();
        createTime();
    }

    public void top() {
        List<DGuildBattleStrongPoint> pointList = FennoDexApplication.Instance.Variables["guildBattlePointList"] as List<DGuildBattleStrongPoint>;
        DGuild guild = FennoDexApplication.Instance.Variables["DGuild"] as DGuild;
        long[] times = { 0, 0 };
        // Every guild id in each point's map counts either for the own guild or for the other
        // side. For example, point A {own:30000, x:12000} and point B {own:5000} give times
        // {35000, 12000}.
        for (int i = 0; i < pointList.Count; i++) {
            foreach (string guildId in pointList[i].GuildOccupyTime.Keys) {
                long time = pointList[i].GuildOccupyTime[guildId];
                if (guild.Id_I.Equals(guildId)) {
                    times[0] += time;
                } else {
                    times[1] += time;
                }
            }
        }
        // Occupy times are in milliseconds; integer division shows whole seconds, so 35999 shows
        // 35.
        guildPointL[0].text = (times[0] / 1000) + "";
        guildPointL[1].text = (times[1] / 1000) + "";
        declarationL[0].text = guild.Declaration;
    }

    private void topLeft() {
        DGuildMember guildMember = FennoDexApplication.Instance.Variables["DGuildMember"] as DGuildMember;
        DGuild guild = FennoDexApplication.Instance.Variables["DGuild"] as DGuild;
        challengeNumL.text = JsonUtil.getString("ui.guildbattle.leftchallengetime", guildMember.GuildBattleTimes);
        kingNameL.text = guildMember.NickName + "";
        guildNameL[0].text = guild.Name_K + "";
        DKingdom kingdom = FennoDexApplication.Instance.Variables["DKingdom"] as DKingdom;
        kingHeadT.mainTexture = UIKingdomController.generateKingHeadTexture(kingdom, true, UIRoleController.CS_KING_HEAD);
    }

    private void bottomLeft() {
        DGuild guild = FennoDexApplication.Instance.Variables["DGuild"] as DGuild;
        guildNameL[1].text = guild.Name_K + "";
        guildMemberNumL[0].text = guild.MemberList.Count + "";
        iconS[0].spriteName = guild.Icon;
    }

    private void right() {
        DGuild guild = FennoDexApplication.Instance.Variables["EnemyGuild"] as DGuild;
        // Without an enemy guild, the right panel keeps whatever its labels already show.
        if (guild == null) {
            return;
        }
        guildNameL[2].text = guild.Name_K;
        guildMemberNumL[1].text = guild.MemberList.Count + "";
        iconS[1].spriteName = guild.Icon;
        declarationL[1].text = guild.Declaration;
    }

    public void createTime() {
        List<DGuildBattleStrongPoint> guildBattlePointList = FennoDexApplication.Instance.Variables["guildBattlePointList"] as List<DGuildBattleStrongPoint>;
        for (int i = 0; i < timeTrans.Length; i++) {
            GameObject timeG;
            // An existing first child is reused. This lets repeated calls, such as after an occupy
            // reply, refresh the widgets instead of stacking new ones.
            if (timeTrans[i].childCount == 0) {
                timeG = Instantiate(timeO) as GameObject;
                timeG.initGameObject(timeTrans[i], "time");
            } else {
                timeG = timeTrans[i].GetChild(0).gameObject;
            }
            UIGuildBattlePointTimeController timeController = timeG.GetComponent<UIGuildBattlePointTimeController>();
            // Slot i is paired with list entry i, so the list needs at least as many entries as
            // timeTrans.
            timeController.setData(guildBattlePointList[i]);
        }
    }

    public void selectGuildIcon(int type) {
        // Type 0 opens panel 0 and any other value opens panel 1; repeated taps add the type to g
        // only once.
        if (type == 0) {
            declarationG[0].SetActive(true);
        } else {
            declarationG[1].SetActive(true);
        }
        if (!g.Contains(type)) {
            g.Add(type);
        }
    }

    void handleAnimationEvent(string eve) {
        // Closes the earliest opened panel and drops it from the queue.
        if (eve.Equals("over")) {
            declarationG[g[0]].SetActive(false);
            g.Remove(g[0]);
        }
    }
    // Update is called once per frame
    void Update() {
        // Milliseconds left until EndTime on the application's global clock.
        long remaingTime = guildBattle.EndTime - FennoDexApplication.Instance.getGlobalTime();
        if (remaingTime < 0) {
            countDownL.text = JsonUtil.getString("ui.guildbattle.countdown") + "00:00:00";
            // Once expired, the label shows the countdown prefix with zeros and success runs only
            // once.
            if (!isSuccess) {
                success();
                isSuccess = true;
            }
            return;
        }
        // For example, 3725000 ms gives 1 h, 125000 % → 2 min and 5000 → 5 s, shown as 01:02:05.
        // This branch shows only the time, without the prefix.
        string formatTime = string.Format("{0:00}:{1:00}:{2:00}", remaingTime / 3600000, remaingTime % 3600000 / 60000, remaingTime % 3600000 % 60000 / 1000);
        countDownL.text = formatTime;
    }

    private void success() {
        // Posts the SUCCESS operation and shows the waiting overlay, which the reply handler
        // hides.
        HttpRequest req = HttpRequest.createInstance(typeof(MGuildBattleOperation));
        req.HandleMessage = sucessHandMessage;
        MGuildBattleOperation message = req.RequestData as MGuildBattleOperation;
        message.OpType = MGuildBattleOperationConstants.SUCCESS;
        HttpTransport.Instance.post(req);
        UIManager.waiting.show();
    }

    private void sucessHandMessage(IRequest req) {
        MGuildBattleOperation message = MessageUtil.getResponseData(req) as MGuildBattleOperation;
        string winnerId = message.WinnerId;
        DGuild winnerGuild = FennoDexApplication.Instance.Variables["DGuild"] as DGuild;
        Dictionary<string, object> param = new Dictionary<string, object>();
        param.Add("guildBattle", message.GuildBattle);
        param.Add("winner", winnerId);
        param.Add("pointList", message.ResGuildBattleStrongPointList);
        // Opens the result UI in the GuildCombat bundle with the server's battle, winner id and
        // point list.
        UIManager.pushUI("GuildCombat", "UIGuildCombatSuccess-1", param, null);
        K0Util.instance.checkMessageExtension(message);
        UIManager.waiting.hide();
    }
}
