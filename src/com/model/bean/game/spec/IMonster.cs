namespace com.model.bean.game.spec {
	/// <summary>
	/// 怪物
	/// </summary>
	public class IMonster {
		/// <summary>
		/// 怪物Id
		/// </summary>
		public string Id { set; get; }
		/// <summary>
		/// 怪物名称
		/// </summary>
		public string Type { set; get; }
		/// <summary>
		/// 队伍位置
		/// </summary>
		public int Idx { set; get; }
		/// <summary>
		/// 体型
		/// </summary>
		public int Volume { set; get; }
		/// <summary>
		/// 为Boss
		/// </summary>
		public int IsBoss { set; get; }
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
		/// 攻击次数
		/// </summary>
		public int AttackTimes { set; get; }
		/// <summary>
		/// 受击震动系数
		/// </summary>
		public float HurtPercent { set; get; }
		/// <summary>
		/// 怪物AI计时:怪物释放技能
		/// </summary>
		public int TimeStartAI { set; get; }
		/// <summary>
		/// 技能释放计时
		/// </summary>
		public int TimeLimit { set; get; }
		/// <summary>
		/// 技能间隔
		/// </summary>
		public int[] SkillInterval { set; get; }
		/// <summary>
		/// 技能ID队列
		/// </summary>
		public string[] SkillList { set; get; }
		/// <summary>
		/// 技能ID队列 新
		/// </summary>
		public string[] NewSkillList { set; get; }
		/// <summary>
		/// 属性========战力 攻击 穿透 暴击  生命  防御   抗性   格挡  闪避  全抗穿
		/// </summary>
		public int[] BattleProperty { set; get; }
		/// <summary>
		/// 追加属性(1=战力,2=最终暴击几率,3=最终抗暴几率,4=移动速度)
		/// </summary>
		public float[] ExtendProperty { set; get; }
		/// <summary>
		/// 攻击速度
		/// </summary>
		public float AttackSpeed { set; get; }
		/// <summary>
		/// 怪物星级战力
		/// </summary>
		public int MonsterFightForce { set; get; }
	}
}
