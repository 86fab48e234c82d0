/// <summary>
/// The hero is dead (BattleHeroController pushes this when its HP runs out, then tells the battle
/// through onBeKilled): it stops, plays "die" and loses its buffs, and after DEAD_DELAY seconds
/// "Game.IdleTiming" finishes, on which BattleHeroActionListener takes the avatar away (dead()).
/// The state stays until a revival (fuhuo) pops it.
/// </summary>
public class BattleHeroDieState : HeroState
{
	/// <summary>
	/// Seconds the death is shown before the avatar is taken away.
	/// </summary>
	private const float DEAD_DELAY = 2f;

	public BattleHeroDieState()
	{
		name = "DIE";
	}

	public override void onEnter()
	{
		BattleHeroController hero = fsm.ctrl as BattleHeroController;
		// Buffs go first: a stun ending pops its state, which enters the state below it, so the
		// death animation is set after that.
		hero.removeAllBuff();

		// A move or run still going stops here, and the timing below may fire again.
		hero.gameObject.GetComponent<FennoDex.Action.ActionProcessor>().reset();

		hero.setBaseAnimation("die", 1f);

		FennoDex.Event.GameEvent evt = FennoDex.Util.LuaUtil.createGameEvent("Game.IdleTiming");
		evt.Param.Add("delay", DEAD_DELAY);
		FennoDex.Event.EventManager.Instance.pushEventAndExcute(evt, hero.gameObject);
	}
}
