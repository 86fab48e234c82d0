/// <summary>
/// The battle (or the wave) is won: the hero stops and loops the victory animation "shengli".
/// </summary>
public class BattleHeroVictoryState : HeroState
{
	public BattleHeroVictoryState()
	{
		name = "Victory";
	}

	public override void onEnter()
	{
		// A move or run still going stops here.
		fsm.ctrl.gameObject.GetComponent<FennoDex.Action.ActionProcessor>().reset();

		fsm.ctrl.setBaseAnimation("shengli", 1f);
	}
}
