/*
 * Data record pairing a string Id with a float coefficient.
 */
namespace com.model.bean.game.spec
{
public class IGuildBattlePrivateAwardC
{
	public IGuildBattlePrivateAwardC()
	{
	}

	public string Id
	{
		get;
		set;
	}

	public float Coefficient
	{
		get;
		set;
	}
}
}
