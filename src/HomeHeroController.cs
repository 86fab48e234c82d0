/// <summary>
/// A hero walking in the home city or fighting in one of its dungeon layers.
/// </summary>
public class HomeHeroController : HeroController
{
	/// <summary>
	/// True while the hero is under a dungeon buff; DungeonBuffFinishAction clears it when the
	/// buff's time is over.
	/// </summary>
	public bool isInDungeonBuff { get; set; }
}
