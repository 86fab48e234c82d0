namespace com.model.bean.game.spec
{
/// <summary>
/// Preset hero copied into an arena top-ten slot, with level, upgrade level and equipment.
/// </summary>
public class IArenaTenRank
{
	public IArenaTenRank()
	{
	}

	public string Id
	{
		get;
		set;
	}

	/// <summary>
	/// CopyHeroId.
	/// </summary>
	public string HeroId
	{
		get;
		set;
	}

	/// <summary>
	/// Level.
	/// </summary>
	public int Level
	{
		get;
		set;
	}
	
	/// <summary>
	/// Upgradelevel.
	/// </summary>
	public int Qhlevel
	{
		get;
		set;
	}
	
	/// <summary>
	/// Preset equipment.
	/// </summary>
	public string[] Equip
	{
		get;
		set;
	}
	
	/// <summary>
	/// Equipmentlevel.
	/// </summary>
	public int EquipLv
	{
		get;
		set;
	}
}
}
