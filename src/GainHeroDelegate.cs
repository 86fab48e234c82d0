/*
 * Confirm button after a single summon. It destroys the shown hero model, the first object under
 * the UI particle root and the fireworks, raises "Game.HeroToChips" when the summon became chips,
 * then calls revert on the summon delegate.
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
using Hashtable = System.Collections.Hashtable;

/// <summary>
/// 召唤单抽获得英雄后的确定按钮
/// </summary>
public class GainHeroDelegate : UIDelegate
{
	public SummonHeroDelegate summonHero;
	
	private GameObject homeRoot;

	public void onClick(GameObject obj)
	{
		if (homeRoot == null) {
			homeRoot = FennoDexApplication.Instance.Variables ["HomeRoot"] as GameObject;
		}
		// Only the first child of slot "1" is destroyed. The count check keeps GetChild(0) from
		// running on an empty slot.
		if (this.summonHero.summonOne.transform.FindChild ("1").childCount != 0) {
			GameObject.Destroy (this.summonHero.summonOne.transform.FindChild ("1").GetChild (0).gameObject);
		}
		if (UIManager.Instance.uiPsRootAttach.childCount != 0) {
			GameObject.Destroy(UIManager.Instance.uiPsRootAttach.GetChild(0).gameObject);
		}
		UIManager.Instance.destroyFireworksEffects ();
		// The chip event is sent to the summon delegate's uiRoot before revert runs.
		if (this.summonHero.isChip) {
			GameEvent ge = LuaUtil.createGameEvent ("Game.HeroToChips");
			EventManager.Instance.pushEvent (ge, this.summonHero.uiRoot);
		}
		this.summonHero.revert ();
	}
}
