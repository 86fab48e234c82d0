/// <summary>
/// The battle's "RUN" order (to the end of a wave, or away from the monster when it turns on
/// another hero): the same run to param "position", at param "newSpeed" when given, as
/// HeroRunState; BattleHeroActionListener pops it when the run ends.
/// </summary>
public class BattleHeroRunState : HeroRunState
{
}
