/*
 * Shows the arena rules text and the reward for the player's current rank. init joins six
 * localized rule lines and resets the three reward labels to "0". It then fills them from the
 * award spec whose rank range contains the cached own arena ranking.
 */
using System;
using System.Collections.Generic;
using com.message.thrift.city;
using com.model.bean.game.spec;
using com.model.thrift.game;
using LitJson;
using FennoDex.Delegate;
using FennoDex.Event;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.UI;
using FennoDex.Util;
using FennoDex.Application;
using FennoDex.Action;
using UnityEngine;

public class UIPvpRuleController : UIController
{

    public new UILabel content;
    public UILabel gold;
    public UILabel diamond;
    public UILabel pvpRes;
    public GameObject mask;

    void Start()
    {
    }

    public override void init(object param)
    {
        JsonData str = FennoDexApplication.Instance.Config["string"] as JsonData;
        string contentstr = string.Empty;
        // Keys "ui.Pvp.rule1" to "ui.Pvp.rule6", each line followed by a newline.
        for(int i = 1;i <= 6;i++)
        {
            contentstr += JsonUtil.getString("ui.Pvp.rule" + i) + "\n";
        }
        content.text = contentstr;

        gold.text = "0";
        diamond.text = "0";
        pvpRes.text = "0";

        DArena selfArena = FennoDexApplication.Instance.Variables["selfArena"] as DArena;
        IArenaAward arenaAward = getArenaAward(selfArena.Ranking_K);

        if(arenaAward != null)
        {
            for(int i = 0;i < arenaAward.AwardIdList.Length;i++)
            {
                // Entries are a resource code and an amount split at 'X'; for example "r0X500"
                // sets gold to "500". A later entry with the same code overwrites an earlier one,
                // and unknown codes are ignored.
                string[] curAward = arenaAward.AwardIdList[i].Split('X');

                if(curAward[0].Equals("r1"))
                {
                    diamond.text = curAward[1];
                }
                else if(curAward[0].Equals("r0"))
                {
                    gold.text = curAward[1];
                }
                else if(curAward[0].Equals("rp"))
                {
                    pvpRes.text = curAward[1];
                }
            }
        }
    }

    /// <summary>
    /// Award spec ids are inclusive ranges like "11-20", and rank 15 matches that one. Ids without
    /// a dash are skipped, the first matching spec wins, and null means no range covers the rank,
    /// leaving every label at "0".
    /// </summary>
    IArenaAward getArenaAward(long ranking)
    {
        Dictionary<string,object>.ValueCollection awardList = FennoDexApplication.getAllSpecItem<IArenaAward>();

        foreach(IArenaAward cur in awardList)
        {
            string id = cur.Id;

            if(id.Contains("-"))
            {
                string[] ids = id.Split('-');
                long curRankStart = long.Parse(ids[0]);
                long curRankEnd = long.Parse(ids[1]);

                if(ranking <= curRankEnd && ranking >= curRankStart)
                {
                    return cur;
                }
            }
        }

        return null;
    }
}
