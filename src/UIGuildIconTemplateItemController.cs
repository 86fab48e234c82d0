/*
 * Renders one icon choice in the icon picker. setData keeps the spec and the picker controller,
 * creates a nested icon sprite named by spec.Id under trans, toggles the owned marker and shows
 * the cost and GuildRes bonus.
 */
using System;
using UnityEngine;
using FennoDex.Application;
using com.model.bean.game.spec;
using FennoDex.Util;

public class UIGuildIconTemplateItemController : UIController
{
    public UnityEngine.Object guildIconItem;

    public GameObject haveIcon;
    public Transform trans;
    public UISprite cornIcon;
    public UISprite selectStateIcon;
    public UILabel cornNum;
    public UILabel guildRes;

    public IGuildIcon spec { get; set;}

    public UIGuildIconController iconCtrl { get; set;}

    public void setData(IGuildIcon spec, UIGuildIconController ctrl,bool have)
    {
        this.spec = spec;
        iconCtrl = ctrl;
        create(spec);
        if(have)
        {
            haveIcon.SetActive(true);
        }else
        {
            haveIcon.SetActive(false);
        }
        // Res[0] is checked first, so when both Res values are non-zero only Res[0] is shown; when
        // both are zero the cost icon and number are hidden.
        if (spec.Res[0] != 0)
        {
            cornIcon.spriteName = "ui-icon-small-1";
            cornNum.text = spec.Res[0].ToString();
        }
        else if (spec.Res[1] != 0)
        {
            cornIcon.spriteName = "ui-icon-small-2";
            cornNum.text = spec.Res[1].ToString();
        }
        else
        {
            cornIcon.gameObject.SetActive(false);
            cornNum.gameObject.SetActive(false);
        }
        // Shown with a leading plus, e.g. "+5" for a GuildRes of 5.
        guildRes.text = "+" + spec.GuildRes.ToString();
    }

    public void setSelectState(bool state)
    {
        selectStateIcon.gameObject.SetActive(state);
    }

    private void create(IGuildIcon spec)
    {
        GameObject obj = UnityEngine.Object.Instantiate(guildIconItem) as GameObject;
        LuaUtil.initGameObject(obj, trans);
        UIGuildIconItemController ctrl = obj.GetComponent<UIGuildIconItemController>();
        ctrl.setData(spec.Id);
    }
}
