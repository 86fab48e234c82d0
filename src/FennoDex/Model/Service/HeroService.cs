namespace FennoDex.Model.Service
{
	/// <summary>
	/// Service for hero data. UIDungeonMonsterController names it through a using alias but calls
	/// no member of it, so it declares none.
	/// </summary>
	public class HeroService
	{
	}
}
