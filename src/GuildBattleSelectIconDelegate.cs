/*
 * Selects guild icon slot 0 or 1 on ctrl based on the clicked button's name.
 */
using System;
using FennoDex.Delegate;
using com.model.bean.game.spec;
using FennoDex.Util;
using FennoDex.Event;
using FennoDex.UI;
using FennoDex.Application;
using com.model.thrift.game;

public class GuildBattleSelectIconDelegate : UIDelegate
{
    public UIGuildBattleController ctrl;

    public override void onClick(UnityEngine.GameObject obj)
    {
        // The names are checked in order, so a name with both digits picks slot 0, and a name with
        // neither does nothing.
        if(obj.name.Contains("1"))
        {
            ctrl.selectGuildIcon(0);
        }
        else if(obj.name.Contains("2"))
        {
            ctrl.selectGuildIcon(1);
        }
    }
}
