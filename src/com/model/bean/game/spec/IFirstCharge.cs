namespace com.model.bean.game.spec
{
/// <summary>
/// FirstChargeGift
/// </summary>
public class IFirstCharge
{
	public IFirstCharge()
	{
	}

	public string Id
	{
		get;
		set;
	}

	/// <summary>
	/// Contentropuslist.
	/// </summary>
	public string[] AwardList
	{
		get;
		set;
	}
}
}
