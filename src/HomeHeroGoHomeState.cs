using UnityEngine;

/// <summary>
/// A home hero runs back to its building, at param "position" (world space), as HeroRunState
/// runs. Pushed with param "jump" true (a hero just taken in at the guide NPC), it first cheers
/// ("shengli") for JUMP_TIME seconds. HomeHeroActionListener sees the run end while this state is
/// current: an assist copy is destroyed, any other hero is handed to HomeController.emitHero.
/// </summary>
public class HomeHeroGoHomeState : HeroRunState
{
	/// <summary>
	/// Seconds the cheer lasts before the run starts (the length MoveDisappearAction gives it).
	/// </summary>
	private const float JUMP_TIME = 0.85f;

	private bool jumping;
	private float timer;

	public HomeHeroGoHomeState()
	{
		name = "GO_HOME";
	}

	public override void onEnter()
	{
		object jump;
		if (param.TryGetValue("jump", out jump) && (bool)jump)
		{
			// The cheer plays once; entering again later (a state above popped) runs at once.
			param.Remove("jump");
			jumping = true;
			timer = 0f;
			// A move or run still going stops here.
			fsm.ctrl.gameObject.GetComponent<FennoDex.Action.ActionProcessor>().reset();
			fsm.ctrl.setBaseAnimation("shengli", 1f);
			return;
		}
		startRun();
	}

	public override void run()
	{
		if (!jumping)
		{
			return;
		}
		timer += Time.deltaTime;
		if (timer >= JUMP_TIME)
		{
			jumping = false;
			startRun();
		}
	}

	public override void onExit()
	{
		// A cheer cut short by another state runs on entering again.
		if (jumping)
		{
			jumping = false;
			param["jump"] = true;
		}
	}

	private void startRun()
	{
		base.onEnter();
		fsm.ctrl.playRunSmoke();
	}
}
