namespace com.model.bean.game.spec {
	/// <summary>
	/// 技能升级价格
	/// </summary>
	public class ISkillUpPrice {
		/// <summary>
		/// 经验Id
		/// </summary>
		public string Id { set; get; }
		/// <summary>
		/// 队伍的主动技能升级费用
		/// </summary>
		public int ActiveSkill { set; get; }
		/// <summary>
		/// 队伍的被动技能升级费用
		/// </summary>
		public int PassiveSkill { set; get; }
		/// <summary>
		/// 觉醒的主动技能升级费用
		/// </summary>
		public int AwakenActiveSkill { set; get; }
		/// <summary>
		/// 觉醒的被动技能升级费用
		/// </summary>
		public int AwakenPassiveSkill { set; get; }
		/// <summary>
		/// 队伍的隐藏技能升级费用
		/// </summary>
		public int HideSkill { set; get; }
	}
}
