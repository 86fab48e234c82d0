/*
 * Asks the player to confirm entering an arena fight and, on confirmation, starts a PvP arena
 * battle. execute keeps the prepare controller from the event parameters and shows the prompt.
 * onConfirm builds the battle from the cached own and opponent arenas, the team held by that
 * controller and a spec constant. It closes the dialog afterwards.
 */
using System.Collections.Generic;
using com.message.thrift.city;
using com.model.bean.game.spec;
using com.model.thrift.game;
using LitJson;
using FennoDex.Action;
using FennoDex.Delegate;
using FennoDex.Event;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.UI;
using FennoDex.Util;
using FennoDex.Application;

public class EnterPvpAction : ConfirmAction
{
    JsonData str;
    UIPvpEnemyPrepareController ctrl;

    public EnterPvpAction() 
    {
    }
    
    public override void execute(IEvent e)
    {
        base.execute(e);

        // Kept for onConfirm, which passes its team controller to the battle.
        ctrl = e.Param["UIPvpEnemyPrepareController"] as UIPvpEnemyPrepareController;

        JsonData str = FennoDexApplication.Instance.Config["string"] as JsonData;
        show(JsonUtil.getString("ui.Pvp.enter"));
    }

    protected override void onConfirm()
    {
        object var;
        // Without a cached "selfArena" the confirm does nothing and the dialog stays open.
        bool result = FennoDexApplication.Instance.Variables.TryGetValue("selfArena",out var);
        if(result)
        {
            DArena selfArena = FennoDexApplication.Instance.Variables["selfArena"] as DArena;
            DArena enemyArena = FennoDexApplication.Instance.Variables["enemyArena"] as DArena;
            IConstant selfMonsterComID = FennoDexApplication.getSpecItem<IConstant>("constant-13");

            // Both arena names are passed into the battle through this parameter dictionary.
            Dictionary<string,object> paramsDict = new Dictionary<string,object>();
            paramsDict.Add("selfName",selfArena.Name);
            paramsDict.Add("enemyName",enemyArena.Name);

            BattleController.EnterBattle(BattleEnemyType.BET_PVP, 
                              BattleType.BT_PVP_ARENA, 
                              ctrl.teamCtrl, 
                              enemyArena.HeroList,
                              "b-pvp",
                              0.3f,
                              true,
                              selfMonsterComID.Value,
                              paramsDict); 

            hide(true);
            finish();
        }
    }

    /// <summary>
    /// Cancelling only closes the dialog and finishes the action.
    /// </summary>
    protected override void onCancel()
    {
        hide(true);
        finish();
    }
}
