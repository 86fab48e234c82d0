/*
 * A UIDelegate whose constructor and onClick have empty bodies, so a click runs no code here.
 */
using UnityEngine;
using FennoDex.Delegate;
using FennoDex.UI;
using FennoDex.Util;
using FennoDex.Event;
using FennoDex.Application;

public class HeroInfoForBackpackDelegate : UIDelegate
{
    public HeroInfoForBackpackDelegate()
    {
    }

    public void onClick(GameObject obj)
    {
    }
}
