using UnityEngine;

/// <summary>
/// The hero is stunned: it stops and idles (the stun buff shows its own effect) until the buff
/// that pushed the state pops it, or, when pushed with param "duration", for that many seconds.
/// </summary>
public class BattleHeroDizzinessState : HeroState
{
	private float timer;

	public BattleHeroDizzinessState()
	{
		name = "DIZZINESS";
	}

	public override void onEnter()
	{
		timer = 0f;
		// A move or run still going stops here.
		fsm.ctrl.gameObject.GetComponent<FennoDex.Action.ActionProcessor>().reset();

		fsm.ctrl.setBaseAnimation("idle", 1f);
	}

	public override void run()
	{
		if (!param.ContainsKey("duration"))
		{
			return;
		}
		timer += Time.deltaTime;
		if (timer >= (float)param["duration"])
		{
			fsm.ctrl.popState(name);
		}
	}
}
