namespace com.model.bean.game.spec {
	/// <summary>
	/// 骑士团
	/// </summary>
	public class IKingdom {
		/// <summary>
		/// 队伍Id
		/// </summary>
		public string Id { set; get; }
		/// <summary>
		/// 队伍图标
		/// </summary>
		public string Icon { set; get; }
		/// <summary>
		/// 队伍最大等级
		/// </summary>
		public int MaxLevel { set; get; }
		/// <summary>
		/// 属性（1=战力,2=暴击率,3=暴击伤害,4移动速度）
		/// </summary>
		public float[] ExtendProperty { set; get; }
		/// <summary>
		/// 资源包
		/// </summary>
		public string[] Face { set; get; }
		/// <summary>
		/// 装备技能
		/// </summary>
		public string[] SkillIdList { set; get; }
		/// <summary>
		/// 配置装备
		/// </summary>
		public string[] Equip { set; get; }
		/// <summary>
		/// 动作
		/// </summary>
		public string Animation { set; get; }
		/// <summary>
		/// 前摇特效（0=脚下）
		/// </summary>
		public string[] AttackEffect1 { set; get; }
		/// <summary>
		/// 后摇特效（0=脚下）
		/// </summary>
		public string[] AttackEffect2 { set; get; }
		/// <summary>
		/// 骑士团AI计时:武将大招，团长选择释放技能
		/// </summary>
		public int TimeStartAI { set; get; }
		/// <summary>
		/// 团长技能释放计时
		/// </summary>
		public int TimeLimit { set; get; }
		/// <summary>
		/// 技能间隔
		/// </summary>
		public int[] SkillInterval { set; get; }
		/// <summary>
		/// 攻击速度
		/// </summary>
		public float AttackSpeed { set; get; }
	}
}
