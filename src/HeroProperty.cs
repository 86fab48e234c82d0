/// <summary>
/// The 1-based battle property types a hero's attack reads (power first).
/// </summary>
public enum HeroProperty
{
	ATK = 1
}
