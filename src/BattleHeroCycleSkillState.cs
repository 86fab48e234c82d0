using System.Collections.Generic;
using FennoDex.Application;
using FennoDex.Util;
using com.model.bean.game.spec;

/// <summary>
/// The awaken skill a hero casts every spec.CycleActCount attacks, played like the active skill
/// (BattleHeroSkillState) but without pausing the battle. A hero picks one of its open awaken
/// skills (LuaUtil.releaseAwakenSkill, which may pick none); a role with no hero data (a king)
/// picks one of its cycle skills. With no skill picked the state just pops.
/// </summary>
public class BattleHeroCycleSkillState : BattleHeroSkillState
{
	public BattleHeroCycleSkillState()
	{
		name = "CYCLE_SKILL";
	}

	protected override ISkill chooseSkill()
	{
		string skillId;
		if (hero.data != null)
		{
			skillId = LuaUtil.releaseAwakenSkill(hero.data);
		}
		else
		{
			List<string> ids = new List<string>();
			if (hero.spec.CycleSkill != null)
			{
				foreach (string id in hero.spec.CycleSkill)
				{
					if (!string.IsNullOrEmpty(id) && !id.Equals("null"))
					{
						ids.Add(id);
					}
				}
			}
			skillId = ids.Count == 0 ? string.Empty : ids[UnityEngine.Random.Range(0, ids.Count)];
		}
		if (skillId.Equals(string.Empty))
		{
			return null;
		}
		return FennoDexApplication.getSpecItem<ISkill>(skillId);
	}

	/// <summary>
	/// An awaken skill's level is the open level at its place in CycleSkill; 1 otherwise.
	/// </summary>
	protected override int skillLevel()
	{
		if (hero.data == null || hero.data.AwakenSkillOpenLv == null)
		{
			return 1;
		}
		int index = System.Array.IndexOf(hero.spec.CycleSkill, skillSpec.Id);
		if (index < 0 || index >= hero.data.AwakenSkillOpenLv.Count)
		{
			return 1;
		}
		return hero.data.AwakenSkillOpenLv[index];
	}

	protected override void beginCast()
	{
	}

	protected override void endCast()
	{
	}
}
