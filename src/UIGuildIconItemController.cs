/*
 * Shows one guild icon sprite, named by the string given to setData.
 */
using UnityEngine;
using FennoDex.Application;

public class UIGuildIconItemController : UIController
{
    public UISprite guildIcon;
    public void setData(string name)
    {
        guildIcon.spriteName = name;
    }
}
