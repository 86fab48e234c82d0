/// <summary>
/// Idle: stops whatever the hero's actions were doing and loops "idle" at normal speed until
/// another state is pushed.
/// </summary>
public class BattleHeroNormalState : HeroState
{
	public BattleHeroNormalState()
	{
		name = "NORMAL";
	}

	public override void onEnter()
	{
		// A move or run still going stops here.
		fsm.ctrl.gameObject.GetComponent<FennoDex.Action.ActionProcessor>().reset();

		fsm.ctrl.setBaseAnimation("idle", 1f);
	}
}
