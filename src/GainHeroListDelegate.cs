/*
 * Confirm button after a ten-pull summon. It destroys the shown model in each of summonTen's slots
 * "1" to "10", then reverts the summon delegate.
 */
using UnityEngine;
using FennoDex.Network.Http.Request;
using FennoDex.Delegate;
using FennoDex.UI;
using FennoDex.Util;
using FennoDex.Event;
using FennoDex.Application;
using com.model.thrift.game;
using com.message.thrift.city;
using com.model.bean.game.spec;

/// <summary>
/// 召唤十连抽获得英雄确定按钮
/// </summary>
public class GainHeroListDelegate : UIDelegate
{
	public SummonHeroDelegate summonHero;

	public void onClick(GameObject obj)
	{
		
		// Slots are named by one-based number, so i 0 maps to "1" and i 9 to "10". Empty slots are
		// skipped.
		for (int i = 0; i < 10; i++) {
			if(this.summonHero.summonTen.transform.FindChild (""+(i+1)).childCount != 0) {
				GameObject.Destroy (this.summonHero.summonTen.transform.FindChild (""+(i+1)).GetChild (0).gameObject);
			}
		}
		this.summonHero.revert();
	}
}
