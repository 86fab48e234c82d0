/// <summary>
/// A hero's job as the hero table stores it in IHero.Job (1 melee/warrior, 2 magic, 3 ranged/priest);
/// callers compare it as (int)HeroJob.X against that number to pick the job icon.
/// </summary>
public enum HeroJob
{
	HJ_WARRIOR = 1,
	HJ_ARMY = 2,
	HJ_PROIEST = 3,
}
