/// <summary>
/// The slots of a kingdom row's SkillInterval: how many attacks a king makes between its skills.
/// </summary>
public enum SkillInterval
{
	SkillInterval_Times
}
