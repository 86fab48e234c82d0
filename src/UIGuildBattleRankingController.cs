/*
 * Builds the guild battle ranking view: each init call instantiates one row from resItemObj under
 * resTrans and fills it with the player's own guild from the application Variables.
 */
using System;
using UnityEngine;
using FennoDex.UI;
using FennoDex.Application;
using FennoDex.Util;
using com.model.thrift.game;
using com.model.bean.game.spec;
using LitJson;

public class UIGuildBattleRankingController : UIController {
    public UnityEngine.Object resItemObj;
    public Transform resTrans;
    
    // Use this for initialization
    void Start() {
		
	}

    public override void init(System.Object param) {
        createItem();
    }

    private void createItem() {
        // A new row is added on every call; rows from earlier calls are not removed.
        GameObject resItemG = Instantiate(resItemObj) as GameObject;
        resItemG.initGameObject(resTrans, null);
        UIGuildBattleRankingItemController resItem = resItemG.GetComponent<UIGuildBattleRankingItemController>();
        DGuild guildData = FennoDexApplication.Instance.Variables["DGuild"] as DGuild;
        resItem.setData(guildData);
    }
}
