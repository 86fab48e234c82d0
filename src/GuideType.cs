/// <summary>
/// What the home guide NPC (GameGuideNpcController) shows and does when clicked. The city's
/// WaitHeroType is cast straight to it, so the two waiting-hero values equal the server's.
/// </summary>
public enum GuideType
{
	/// <summary>Nothing to show.</summary>
	GT_NONE = 0,
	/// <summary>A summoned hero waits to be taken into the city or the hero bag.</summary>
	GT_SUMMON_HERO = 1,
	/// <summary>A hero waits to help in one of the city's dungeons.</summary>
	GT_ASSIST_FIGHT_HERO = 2,
	/// <summary>An activity building is described; a click takes the camera to it.</summary>
	GT_ACTIVITY = 3,
	/// <summary>A daily task is finished; a click opens the task screen.</summary>
	GT_DAILY_TASK_FINISH = 4,
	/// <summary>A daily task is open; a click opens the task screen.</summary>
	GT_DAILY_TASK = 5
}
