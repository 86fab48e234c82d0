/*
 * Data record pairing a string Id with a single float value.
 */
namespace com.model.bean.game.spec
{
public class IConstant
{
	public IConstant()
	{
	}

	public string Id
	{
		get;
		set;
	}

	/// <summary>
	/// Value.
	/// </summary>
	public float Value
	{
		get;
		set;
	}
}
}
