using com.model.thrift.game;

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

	/// <summary>
	/// True for a copy of a hero sent to help in a dungeon layer; such a copy is destroyed when
	/// it gets home instead of staying in the city.
	/// </summary>
	public bool isAssist { get; set; }

	/// <summary>
	/// The dungeon layer the hero helps in.
	/// </summary>
	public DDungeon curDungeonData { get; set; }
}
