namespace com.model.bean.game.spec
{
/// <summary>
/// Buff type row. The AffectedParams comment lists attribute indexes 0 to 12, while the AffectRate
/// comment stops at 6.
/// </summary>
public class IBuffType
{
	public IBuffType()
	{
	}

	public string Id
	{
		get;
		set;
	}

	/// <summary>
	/// 0:Hp, 1:Healing, 2:Defend, 3:Magicdefend, 4:physicsattack, 5:Magicenhance, 6:Skillvampirism, 7:Physicsvampirism, 8:Hitrate, 9:Dodgerate, 10:CriticalChance, 11:Criticaldamage, 12:CdCd.
	/// </summary>
	public int[] AffectedParams
	{
		get;
		set;
	}

	/// <summary>
	/// 0:Hp, 1:Healing, 2:Defend, 3:Magicdefend, 4:physicsattack, 5:Magicenhance, 6:Skillvampirism.
	/// </summary>
	public float[] AffectRate
	{
		get;
		set;
	}
}
}
