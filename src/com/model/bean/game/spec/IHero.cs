namespace com.model.bean.game.spec {
	/// <summary>
	/// 玩家拥有武将
	/// </summary>
	public class IHero {
		/// <summary>
		/// 自增ID
		/// </summary>
		public string Id { set; get; }
		/// <summary>
		/// 最大等级
		/// </summary>
		public int MaxLevel { set; get; }
		/// <summary>
		/// 英雄品质（1白 2绿 3蓝 4紫 5粉）
		/// </summary>
		public int Quality { set; get; }
		/// <summary>
		/// 突破等级限制
		/// </summary>
		public int BreakLvLimit { set; get; }
		/// <summary>
		/// 英雄星数(1～5)
		/// </summary>
		public int Star { set; get; }
		/// <summary>
		/// 职业定位（1近战 2法系 3远程 4奇技 5辅助）
		/// </summary>
		public int Job { set; get; }
		/// <summary>
		/// 职业副定位（1近战 2法系 3远程 4奇技 5辅助，负数不存在）
		/// </summary>
		public int JobSub { set; get; }
		/// <summary>
		/// 能否双手持武器（0为单手，1为双手）
		/// </summary>
		public int IsBothHands { set; get; }
		/// <summary>
		/// 皇家礼遇，必出的属性组合（1=攻击,2=属性穿透,3=暴击,4=生命,5=防御,6=抗性,7=格挡,8=闪避）
		/// </summary>
		public string Gift { set; get; }
		/// <summary>
		/// 关联英雄
		/// </summary>
		public string[] Fetters { set; get; }
		/// <summary>
		/// 碎片需求数
		/// </summary>
		public int ChipNum { set; get; }
		/// <summary>
		/// 主动技能Id
		/// </summary>
		public string ActiveSkill { set; get; }
		/// <summary>
		/// 被动技能Id
		/// </summary>
		public string PassiveSkill { set; get; }
		/// <summary>
		/// 循环技能队列
		/// </summary>
		public string[] CycleSkill { set; get; }
		/// <summary>
		/// 技能出手次数
		/// </summary>
		public int CycleActCount { set; get; }
		/// <summary>
		/// 隐藏技能Id
		/// </summary>
		public string HideSkill { set; get; }
		/// <summary>
		/// 隐藏技能解锁消耗
		/// </summary>
		public string HideSkillFood { set; get; }
		/// <summary>
		/// 英雄初始怒气
		/// </summary>
		public float Mp { set; get; }
		/// <summary>
		/// 属性（1=攻击,2=属性穿透,3=暴击,4=生命,5=防御,6=抗性,7=格挡,8=闪避)
		/// </summary>
		public float[] BattleProperty { set; get; }
		/// <summary>
		/// 属性成长值(随等级提升)
		/// </summary>
		public float[] BattleIncrease { set; get; }
		/// <summary>
		/// 属性成长值(随等级和突破提升)
		/// </summary>
		public float[] BattleIncreaseby10 { set; get; }
		/// <summary>
		/// 追加属性(1=战力,2=暴击率,3=暴击伤害,4移动速度)
		/// </summary>
		public float[] ExtendProperty { set; get; }
		/// <summary>
		/// 攻击速度
		/// </summary>
		public float AttackSpeed { set; get; }
		/// <summary>
		/// 主属性（0无 1火 2冰 3雷 4聖）
		/// </summary>
		public int ElementMain { set; get; }
		/// <summary>
		/// 属性（1～4 火冰雷聖   5～8火冰雷聖克制）（1、2、3、1）
		/// </summary>
		public int[] ElementProperty { set; get; }
		/// <summary>
		/// 资源包
		/// </summary>
		public string[] Face { set; get; }
		/// <summary>
		/// 可合成时需要碎片数量
		/// </summary>
		public int NeedNum { set; get; }
		/// <summary>
		/// 配置装备
		/// </summary>
		public string[] Equip { set; get; }
		/// <summary>
		/// 碎片数量
		/// </summary>
		public int[] HeroComposePirce { set; get; }
		/// <summary>
		/// 完整宠物ID对应碎片ID
		/// </summary>
		public string[] DropHeroChip { set; get; }
		/// <summary>
		/// 头像资源
		/// </summary>
		public string Icon { set; get; }
		/// <summary>
		/// 品质战力
		/// </summary>
		public int QualityValue { set; get; }
		/// <summary>
		/// 星级战力
		/// </summary>
		public int StarValue { set; get; }
		/// <summary>
		/// 皇家礼遇战力
		/// </summary>
		public int GiftValue { set; get; }
	}
}
