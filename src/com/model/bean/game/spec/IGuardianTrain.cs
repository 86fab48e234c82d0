/*
 * Data record keyed by Id holding diamond purchase costs and training awards as int arrays.
 */
namespace com.model.bean.game.spec
{
public class IGuardianTrain
{
	public IGuardianTrain()
	{
	}

	public string Id
	{
		get;
		set;
	}

	/// <summary>
	/// diamondrequired.
	/// </summary>
	public int[] BuyDiamond
	{
		get;
		set;
	}

	/// <summary>
	/// Tatterneekdayaward.
	/// </summary>
	public int[] TrainAward
	{
		get;
		set;
	}
}
}
