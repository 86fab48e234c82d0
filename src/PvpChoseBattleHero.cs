/*
 * Puts the slot's hero into the battle lineup. It sets the hero's battle flag, shows the gou
 * marker, appends the hero data to the adjust controller's tempArenaList and calls change with
 * false.
 */
using FennoDex.Delegate;

using UnityEngine;

public class PvpChoseBattleHero : UIDelegate
{
    public UIPvpPrepareItemController rootCtrl;
	public void onClick(GameObject obj)
	{
        // A second click on a hero that is already chosen returns at the next check, so the hero
        // is not appended twice.
        if (rootCtrl.heroCtrl == null)
        {
            return;
        }
        if (rootCtrl.heroCtrl.pvpisBattle)
        {
            return;
        }
        if (rootCtrl.heroData == null)
        {
            return;
        }
        rootCtrl.heroCtrl.pvpisBattle = true;
        rootCtrl.gou.SetActive(true);

        rootCtrl.adjustCtrl.tempArenaList.Add(rootCtrl.heroData);
        rootCtrl.adjustCtrl.change(rootCtrl.heroData, false);
        
	}
}
