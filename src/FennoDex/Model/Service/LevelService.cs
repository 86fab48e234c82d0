namespace FennoDex.Model.Service
{
	/// <summary>
	/// Service for level data. UIDropDetailsItemController names it through a using alias but
	/// calls no member of it, so it declares none.
	/// </summary>
	public class LevelService
	{
	}
}
