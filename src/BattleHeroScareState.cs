using UnityEngine;
using FennoDex.Util;

/// <summary>
/// The hero is frightened by the monster turning on another hero: it stops and idles with the
/// scare effect (scarePrefab) over it for param "duration" seconds, or SCARE_TIME without it, then
/// pops so the run away queued under it starts.
/// </summary>
public class BattleHeroScareState : HeroState
{
	/// <summary>
	/// As long as the monster's own pause when it turns on a hero (MonsterOTState).
	/// </summary>
	private const float SCARE_TIME = 1.5f;

	private float timer;
	private GameObject effect;

	public BattleHeroScareState()
	{
		name = "SCARE";
	}

	public override void onEnter()
	{
		timer = 0f;
		BattleHeroController hero = fsm.ctrl as BattleHeroController;
		// A move or run still going stops here.
		hero.gameObject.GetComponent<FennoDex.Action.ActionProcessor>().reset();

		hero.setBaseAnimation("idle", 1f);
		// The anchors belong to the avatar, which the hero only has while it is built.
		if (hero.avatorCtrl != null)
		{
			effect = Object.Instantiate(hero.scarePrefab) as GameObject;
			LuaUtil.initGameObject(effect, hero.avatorCtrl.getComponent("ae-3").transform, "scare");
		}
	}

	public override void run()
	{
		float duration = param.ContainsKey("duration") ? (float)param["duration"] : SCARE_TIME;
		timer += Time.deltaTime;
		if (timer >= duration)
		{
			fsm.ctrl.popState(name);
		}
	}

	public override void onExit()
	{
		if (effect != null)
		{
			Object.Destroy(effect);
			effect = null;
		}
	}
}
