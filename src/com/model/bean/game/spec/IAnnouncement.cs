namespace com.model.bean.game.spec
{
/// <summary>
/// One announcement row; FirstInit is stored as an int flag.
/// </summary>
public class IAnnouncement
{
	public IAnnouncement()
	{
	}

	public string Id
	{
		get;
		set;
	}

	/// <summary>
	/// Title.
	/// </summary>
	public string Title
	{
		get;
		set;
	}

	/// <summary>
	/// Content.
	/// </summary>
	public string Content
	{
		get;
		set;
	}

	/// <summary>
	/// FirstOpen.
	/// </summary>
	public int FirstInit
	{
		get;
		set;
	}
}
}
