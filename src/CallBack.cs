/// <summary>
/// What to call when something the game waits on is done (such as a level's dialogue).
/// </summary>
public delegate void CallBack();
