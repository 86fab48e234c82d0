namespace com.model.bean.game.spec
{
	/// <summary>
	/// Indexes (from 0) into a hero's battle properties that the hero screens show and sort by:
	/// attack, defence, HP and speed; PT_MAX is how many there are.
	/// </summary>
	public enum PropertyType
	{
		PT_ATK = 0,
		PT_DEF = 1,
		PT_HP = 2,
		PT_SPEED = 3,
		PT_MAX
	}
}
