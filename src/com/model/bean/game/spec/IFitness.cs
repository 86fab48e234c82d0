/*
 * Data record pairing a string Id with a float multiple.
 */
namespace com.model.bean.game.spec
{
public class IFitness
{
	public IFitness()
	{
	}

	public string Id
	{
		get;
		set;
	}

	/// <summary>
	/// Times.
	/// </summary>
	public float Multiple
	{
		get;
		set;
	}
}
}
