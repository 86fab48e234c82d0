/*
 * Data record keyed by Id that holds an array of title strings.
 */
namespace com.model.bean.game.spec
{
public class IConversionCode
{
	public IConversionCode()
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
	public string[] Title
	{
		get;
		set;
	}
}
}
