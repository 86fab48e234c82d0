/*
 * Lists every IGuildIcon spec as a selectable template item. Specs with a non-zero Res[1] go under
 * Ttrans and the rest under Ltrans. A member whose GuildId is empty sees every icon as not owned;
 * otherwise ownership comes from the guild's HaveIconList. selectIcon keeps at most one item
 * selected.
 */
using FennoDex.Application;
using FennoDex.Util;
using com.model.bean.game.spec;
using System.Collections.Generic;
using UnityEngine;
using com.model.thrift.game;

public class UIGuildIconController : UIController
{
    public Object iconItem;
    public Transform Ltrans;
    public Transform Ttrans;
    private UIGuildIconTemplateItemController curSelectIconItemCtrl;
    public override void init(System.Object param)
    {
        Dictionary<string, System.Object>.ValueCollection valuecol = FennoDexApplication.getAllSpecItem<IGuildIcon>();

        DGuildMember member = FennoDexApplication.Instance.Variables["DGuildMember"] as DGuildMember;

        // With no guild there is no owned list to check, so every icon is created as not owned.
        if (member.GuildId.Equals(string.Empty))
        {
            foreach (System.Object obj in valuecol)
            {
                createIcon(obj as IGuildIcon, false);
            }
        }
        else
        {
            DGuild guild = FennoDexApplication.Instance.Variables["DGuild"] as DGuild;
            // If DGuild is missing from Variables, nothing is created.
            if (guild == null)
                return;

            foreach (System.Object obj in valuecol)
            {
                IGuildIcon spec = obj as IGuildIcon;
                if (guild.HaveIconList.Contains(spec.Id))
                {
                    createIcon(spec, true);
                }
                else
                {
                    createIcon(spec, false);
                }
            }
        }
    }

    private void createIcon(IGuildIcon spec, bool have)
    {
        GameObject obj = UnityEngine.Object.Instantiate(iconItem) as GameObject;

        // The parent is chosen by Res[1]: any non-zero value places the item under Ttrans,
        // otherwise it goes under Ltrans.
        if (spec.Res[1] != 0)
        {
            LuaUtil.initGameObject(obj, Ttrans);
        }
        else
        {
            LuaUtil.initGameObject(obj, Ltrans);
        }
        UIGuildIconTemplateItemController ctrl = obj.GetComponent<UIGuildIconTemplateItemController>();
        ctrl.setData(spec, this, have);
    }

    /// <summary>
    /// Clears the previous selection before marking the new one, so only one item shows its select
    /// marker at a time.
    /// </summary>
    public void selectIcon(UIGuildIconTemplateItemController ctrl)
    {
        if (curSelectIconItemCtrl != null)
        {
            curSelectIconItemCtrl.setSelectState(false);
        }
        curSelectIconItemCtrl = ctrl;
        ctrl.setSelectState(true);
    }

    public UIGuildIconTemplateItemController getCurSelectItem()
    {
        return curSelectIconItemCtrl;
    }
}
