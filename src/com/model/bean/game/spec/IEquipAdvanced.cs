using System;

namespace com.model.bean.game.spec
{
/// <summary>
/// Extra attribute ratios for a job, type and quality combination.
/// </summary>
public class IEquipAdvanced
{
	public IEquipAdvanced()
	{
	}

	public string Id
	{
		get;
		set;
	}

	/// <summary>
	/// Job.
	/// </summary>
	public int Job
	{
		get;
		set;
	}

	/// <summary>
	/// Type.
	/// </summary>
	public int Type
	{
		get;
		set;
	}

	/// <summary>
	/// Quality.
	/// </summary>
	public int Quality
	{
		get;
		set;
	}

	/// <summary>
	/// Extrapropertyofadditionalratioofquality.
	/// </summary>
	public float[] QualityExtendAdvanced
	{
		get;
		set;
	}
}
}
