/*
 * Toggles the assigned fetter object on each click, showing it when hidden and hiding it when
 * shown.
 */
using FennoDex.Event;
using FennoDex.Util;
using UnityEngine;

public class OpenBattlePerpareFetterDelegate : FennoDex.Delegate.UIDelegate
{
    public GameObject fetter;
    public void onClick(GameObject obj)
    {
        if(fetter.activeSelf)
        {
            fetter.SetActive(false);
        }
        else
        {
            fetter.SetActive(true);
        }
        
    }
}
