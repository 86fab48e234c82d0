/*
 * Data record keyed by Id listing the props consumed and the prices paid for an equipment
 * level-up.
 */
namespace com.model.bean.game.spec
{
public class IEquipLevelUp
{
	public IEquipLevelUp()
	{
	}

	public string Id
	{
		get;
		set;
	}

	/// <summary>
	/// Propsrequire.
	/// </summary>
	public string[] ConsumeProp
	{
		get;
		set;
	}

	/// <summary>
	/// Pricerequired.
	/// </summary>
	public int[] ReinforcementPrice
	{
		get;
		set;
	}
}
}
