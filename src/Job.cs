/// <summary>
/// The hero table's job numbers: warrior (melee) 1, magician 2, ranger 3.
/// </summary>
public static class Job
{
	public const int JOB_WARRIOR = 1;
	public const int JOB_MAGICIAN = 2;
	public const int JOB_RANGER = 3;
}
