/// <summary>
/// The skill ball a hero carries on its avatar ("ball-" + gift type under the "ae-4" anchor). It is
/// an effect of the avatar like the other skill effects; PauseGameDelegate and
/// ContinueBattleDelegate pause and resume it with the battle (SkillEffectController.pause and
/// resume), since effects otherwise run on unscaled time.
/// </summary>
public class SkillBallController : SkillEffectController
{
}
