/*
 * Runs a per-frame countdown for the king competition. While the action is neither finished nor
 * paused, Update reads the player's kingdom from the shared variables and writes the formatted
 * competition time into the label. Once that time is zero or no longer ahead of the global clock,
 * it calls onFinish. onFinish swaps the two competition buttons on the UIKingEnemyInfo found on
 * kingObject and marks the action finished, so later frames return early.
 */
using FennoDex.Action;
using FennoDex.Application;
using UnityEngine;
using com.model.bean.game.spec;
using com.model.thrift.game;
using com.message.thrift.city;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.UI;
using FennoDex.Util;

public class KingFightTimingAction : FrameAction
{
    public UILabel text;
    public GameObject kingObject;
    private UIKingEnemyInfo enemyInfoCtrl;

    void Update()
    {
        if (Finished || isPaused)
        {
            return;
        }

        // The enemy info component is looked up once and cached.
        if (enemyInfoCtrl == null)
        {
            enemyInfoCtrl = kingObject.GetComponent<UIKingEnemyInfo>();
        }

        DKingdom myKingdom = FennoDexApplication.Instance.Variables["DKingdom"] as DKingdom;
        if (myKingdom.KingCompetitionTime != 0)
        {
            long Times = FennoDexApplication.Instance.getGlobalTime();
            long resTime = myKingdom.KingCompetitionTime - Times;
            if (myKingdom.KingCompetitionTime <= FennoDexApplication.Instance.getGlobalTime())
            {
                onFinish();
            }
            else
            {
                string timeString = LuaUtil.getTimeString(myKingdom.KingCompetitionTime);
                text.text = timeString;
            }

        }
        else
        {
            onFinish();
        }
    }

    private void onFinish()
    {
        enemyInfoCtrl.KingCompetitionButton[1].gameObject.SetActive(false);
        enemyInfoCtrl.KingCompetitionButton[0].gameObject.SetActive(true);
        finished = true;
    }
}
