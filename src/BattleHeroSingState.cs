using UnityEngine;

/// <summary>
/// The hero chants for param "duration" seconds: plays "yinchang" with the sing bar over it
/// (attachSingBar), then calls singCallback and pops. The bar goes whenever the state ends, also
/// when the chant is cut short (another state pushed over it, or the states cleared).
/// </summary>
public class BattleHeroSingState : HeroState
{
	private float timer;

	public BattleHeroSingState()
	{
		name = "SING";
	}

	public override void onEnter()
	{
		timer = 0f;
		BattleHeroController hero = fsm.ctrl as BattleHeroController;
		// A move or run still going stops here.
		hero.gameObject.GetComponent<FennoDex.Action.ActionProcessor>().reset();

		hero.setBaseAnimation("yinchang", 1f);
		hero.attachSingBar(hero, (float)param["duration"]);
	}

	public override void run()
	{
		timer += Time.deltaTime;
		if (timer >= (float)param["duration"])
		{
			BattleHeroController hero = fsm.ctrl as BattleHeroController;
			hero.singCallback(hero);
			hero.popState(name);
		}
	}

	public override void onExit()
	{
		(fsm.ctrl as BattleHeroController).clearSingBar();
	}
}
