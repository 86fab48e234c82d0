namespace com.model.bean.game.spec {
	/// <summary>
	/// 宝石镶嵌
	/// </summary>
	public class IKingSuit {
		/// <summary>
		/// 套装Id
		/// </summary>
		public string Id { set; get; }
		/// <summary>
		/// 套装组成
		/// </summary>
		public string[] SuitFormula { set; get; }
		/// <summary>
		/// 全体武将属性加成，数值型属性1=攻击;2=属性穿透;3=暴击;4=生命;5=防御;6=抗性;7=格挡;8=闪避
		/// </summary>
		public float[] GiftProperty { set; get; }
		/// <summary>
		/// 全体武将属性加成，比率型属性1=攻击;2=属性穿透;3=暴击;4=生命;5=防御;6=抗性;7=格挡;8=闪避
		/// </summary>
		public float[] GiftExtend { set; get; }
		/// <summary>
		/// 骑士团团长属性加成，数值型属性1=攻击;2=属性穿透;3=暴击;4=生命;5=防御;6=抗性;7=格挡;8=闪避
		/// </summary>
		public float[] KingProperty { set; get; }
		/// <summary>
		/// 骑士团团长属性加成，比率型属性1=攻击;2=属性穿透;3=暴击;4=生命;5=防御;6=抗性;7=格挡;8=闪避
		/// </summary>
		public float[] KingExtend { set; get; }
		/// <summary>
		/// 装备技能（没有返回-1）
		/// </summary>
		public string[] SkillIdList { set; get; }
	}
}
