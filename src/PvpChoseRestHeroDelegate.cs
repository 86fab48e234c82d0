/*
 * Undoes PvpChoseBattleHero. It clears the hero's battle flag, removes the hero data from
 * tempArenaList and calls change with true.
 */
using FennoDex.Delegate;

using UnityEngine;

public class PvpChoseRestHeroDelegate : UIDelegate
{
    public UIPvpPrepareItemController rootCtrl;
    public void onClick(GameObject obj)
    {
        rootCtrl.heroCtrl.pvpisBattle = false;
        rootCtrl.adjustCtrl.tempArenaList.Remove(rootCtrl.heroData);
        
		rootCtrl.adjustCtrl.change(rootCtrl.heroData, true);
    }
}
