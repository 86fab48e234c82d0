/*
 * Forwards a click to rootCtrl.onAutoSmellHeroChip, which does all the work.
 */
using FennoDex.Delegate;
using UnityEngine;

/// <summary>
/// 自动碎魂
/// </summary>
public class AutoSmeltHeroChipDelegate : UIDelegate
{
	public UIRebrithHeroController rootCtrl;

	public void onClick(GameObject obj)
	{
		rootCtrl.onAutoSmellHeroChip();
	}
}
