namespace com.model.bean.game.spec {
	/// <summary>
	/// 技能
	/// </summary>
	public class ISkill {
		/// <summary>
		/// 技能Id
		/// </summary>
		public string Id { set; get; }
		/// <summary>
		/// 攻击音效
		/// </summary>
		public string Sound1 { set; get; }
		/// <summary>
		/// 受击音效
		/// </summary>
		public string Sound2 { set; get; }
		/// <summary>
		/// 技能icon（没有返回-1）
		/// </summary>
		public string Icon { set; get; }
		/// <summary>
		/// 是否可突破（0不能1可以）
		/// </summary>
		public int CanBreak { set; get; }
		/// <summary>
		/// 等级上限
		/// </summary>
		public int MaxLevel { set; get; }
		/// <summary>
		/// 职业（0无 1近战 2法系 3远程 4奇技 5辅助 ） 
		/// </summary>
		public int Job { set; get; }
		/// <summary>
		/// 是否主动技能（0否1是）
		/// </summary>
		public int IsActive { set; get; }
		/// <summary>
		/// 攻击者
		/// </summary>
		public int Target { set; get; }
		/// <summary>
		/// 技能表功率区间系数
		/// </summary>
		public float PowerAffectRate { set; get; }
		/// <summary>
		/// 初始值影响系数类型（1,2,3）
		/// </summary>
		public int AffectType { set; get; }
		/// <summary>
		/// 初始属性影响系数
		/// </summary>
		public float AffectValue { set; get; }
		/// <summary>
		/// 初始属性影响%
		/// </summary>
		public float AffectPercent { set; get; }
		/// <summary>
		/// 技能等级属性影响系数
		/// </summary>
		public float ValueIncrease { set; get; }
		/// <summary>
		/// 消耗泡沫次数
		/// </summary>
		public int ExpendBubble { set; get; }
		/// <summary>
		/// 冷却时间(ms)
		/// </summary>
		public float Cd { set; get; }
		/// <summary>
		/// 消耗类型（0没有 1怒气 2血量）
		/// </summary>
		public int ExpendType { set; get; }
		/// <summary>
		/// 消耗值
		/// </summary>
		public float ExpendValue { set; get; }
		/// <summary>
		/// 动作
		/// </summary>
		public string Animation { set; get; }
		/// <summary>
		/// 动作特效
		/// </summary>
		public string[] AnimEffect { set; get; }
		/// <summary>
		/// Buff列表
		/// </summary>
		public string[] BuffList { set; get; }
	}
}
