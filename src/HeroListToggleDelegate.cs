/*
 * Forwards a click to the hero list controller's ShowFiltHeroList.
 */
using FennoDex.Delegate;
using UnityEngine;
public class HeroListToggleDelegate : UIDelegate
{
    public UIHeroListController uiRootCtrl;
    public void onClick(GameObject obj)
    {
        this.uiRootCtrl.ShowFiltHeroList();
    }
}
