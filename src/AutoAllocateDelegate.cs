/*
 * Fills a combat team automatically from the available heroes, grouped by job 1 to 3.
 * resetHeroTable builds the groups, filtering heroes by the battle type's health and occupation
 * rules and sorting each group best first. onClick takes heroes in rounds, one per job in order 1,
 * 2, 3, until the team limit read in Start is reached. It then writes the picks to the "team"
 * variable and has the prepare controller apply them. The groups are rebuilt afterwards, because
 * picking removed heroes from them.
 */
using System;
using System.Collections.Generic;
using com.message.thrift.city;
using com.model.bean.game.spec;
using com.model.thrift.game;
using FennoDex.Delegate;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.UI;
using FennoDex.Util;
using UnityEngine;
using FennoDex.Application;
using FennoDex.Action;
using FennoDex.Event;


public class AutoAllocateDelegate : UIDelegate
{
    public UICombatPrepareController uiRootCtrl;

    /// <summary>
    /// Keys 1 to 3 are hero jobs; each list is kept sorted best first and is consumed by onClick.
    /// </summary>
    Dictionary<int,List<DHero>> heroTable = new Dictionary<int, List<DHero>>();
    int maxTeamNum;

    void Start()
    {
        maxTeamNum = uiRootCtrl.teamNum;
        resetHeroTable();
    }

    public new void onClick(GameObject obj)
    {
        Dictionary<string,string> allocateTeam = new Dictionary<string, string>();

		// Round-robin pick. With a limit of 5 and jobs holding 1, 3 and 3 heroes, round one takes
		// jobs 1, 2, 3 and round two takes jobs 2 and 3, giving 5. If every list empties first,
		// the team stays short.
		for(int i = 0;i < maxTeamNum;i++)
        {
            for(int j = 1;j <= 3;j++)
            {
                if(heroTable[j].Count > 0)
                {
                    // Keys are the running slot indexes "0", "1", … as strings, each mapped to the
                    // hero's Id_I.
                    allocateTeam.Add(allocateTeam.Count.ToString(),heroTable[j][0].Id_I);
                    heroTable[j].RemoveAt(0);
                    if(allocateTeam.Count >= maxTeamNum)
                    {
                        break;
                    }
                }
            }

            if(allocateTeam.Count >= maxTeamNum)
            {
                break;
            }
        }
        LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables,
                                    "team",
                                    allocateTeam);

        uiRootCtrl.SetupTeam();
        resetHeroTable();
    }

	/// <summary>
	/// Power is BattleBuff[0] plus attribute 0. The result is 1 when the left hero is weaker, so
	/// sorting puts the strongest first.
	/// </summary>
	int sortByPower(DHero left,DHero right)
	{
        float[] HeroAttribute_L = LuaUtil.getBattleAttribute(left,string.Empty);
        float[] HeroAttribute_R = LuaUtil.getBattleAttribute(right,string.Empty);

        float LeftPower = (float)left.BattleBuff[0] + HeroAttribute_L[0];
        float RightPower = (float)right.BattleBuff[0] + HeroAttribute_R[0];

        if(LeftPower == RightPower)
        {
            return 0;
        }
        else if(LeftPower < RightPower)
        {
            return 1;
        }

        return -1;
	}

    /// <summary>
    /// Same ordering as sortByPower, using BattleBuff[1] plus attribute 1.
    /// </summary>
    int sortByDefend(DHero left,DHero right)
    {
        float[] HeroAttribute_L = LuaUtil.getBattleAttribute(left,string.Empty);
        float[] HeroAttribute_R = LuaUtil.getBattleAttribute(right,string.Empty);
        float LeftDefend = (float)left.BattleBuff[1] + HeroAttribute_L[1];
        float RightDefend = (float)right.BattleBuff[1] + HeroAttribute_R[1];

        if(LeftDefend == RightDefend)
        {
            return 0;
        }
        else if(LeftDefend < RightDefend)
        {
            return 1;
        }

        return -1;
    }

    void resetHeroTable()
    {
        List<DHero> HeroList = new List<DHero>();
        string curScene = FennoDexApplication.Instance.Variables["current_scene"] as string;
        // Guild combat draws only from the guild member's battle team; any other scene uses the
        // full cached hero list.
        if(curScene == "GuildCombat")
        {
            DGuildMember dGuildMember = FennoDexApplication.Instance.Variables["DGuildMember"] as DGuildMember;
            foreach(DHero curHero in dGuildMember.GuildBattleTeam.Values)
            {
                HeroList.Add(curHero);
            }
        }
        else
        {
            HeroList =  FennoDexApplication.Instance.Variables["HeroList"] as List<DHero>;
        }

        for(int i = 1;i <= 3;i++)
        {
            heroTable[i] = new List<DHero>();
        }

        // World battles skip heroes at zero health. The four guild battle types also skip occupied
        // heroes, wild battles check wild health instead, and other types keep every hero.
        foreach(DHero cur in HeroList)
        {
            if(uiRootCtrl.battleType == BattleType.BT_PVE_WORLD)
            {
                if(cur.RemainHpPercent <= 0)
                {
                    continue;
                }
            }
            else if(uiRootCtrl.battleType == BattleType.BT_PVE_GUILDBATTLE_GUARDIAN ||
                    uiRootCtrl.battleType == BattleType.BT_PVE_GUILDBATTLE_NPC ||
                    uiRootCtrl.battleType == BattleType.BT_PVP_GUILDBATTLE_HERO ||
			        uiRootCtrl.battleType == BattleType.BT_PVP_GUILDBATTLE_DEFENSE)
            {
                if(cur.RemainHpPercent <= 0 || cur.OccupyState == 1)
                {
                    continue;
                }
            }
            else if(uiRootCtrl.battleType == BattleType.BT_PVE_WILD)
            {
                if(cur.RemainWildHpPercent <= 0)
                {
                    continue;
                }
            }
            IHero hero = FennoDexApplication.getSpecItem<IHero>(cur.RefId);
            // A spec Job outside 1 to 3 is not a key here, so the indexer throws.
            heroTable[hero.Job].Add(cur); 
        }

        // Job 1 is ranked by defence, jobs 2 and 3 by power.
        heroTable[1].Sort(sortByDefend);
        heroTable[2].Sort(sortByPower);
        heroTable[3].Sort(sortByPower);
    }
}
